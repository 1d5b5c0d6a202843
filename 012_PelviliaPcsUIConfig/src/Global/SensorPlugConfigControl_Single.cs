/*
 * Edits one sensor configuration: which sensor input it uses and whether it triggers on high, low
 * or both logic levels. The parameter passed to the constructor is kept as the current state. A
 * label and two drop-downs are built lazily from it and laid out in a three-column row. Each
 * drop-down handler reads the parameter into a local, changes one field, stores it back, and then
 * passes it to SensorConfig_SensorConfigParam_Update. A container may also take the three controls
 * and place them in its own layout.
 */
using log4net;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using Pelvilia.Common.UI.Layout;

namespace Pelvilia.Pcs.UI.Config.Global
{
    /// <summary>
    /// 感应器接插设置控件
    /// </summary>
    public class SensorPlugConfigControl_Single : UserControl
    {
        private  ILog _log = null;
        private ComboBoxEx _sensorTriggerType_Control = null;
        private Label _sensor_Label = null;
        private ComboBoxEx _sensorIndex_Control = null;
        private SSensorConfigParam _sensorConfigParam;
       
        private IContainer components = null;

        public SensorPlugConfigControl_Single(SSensorConfigParam param)
        {
            this.InitializeComponent();
            // SensorConfigParam must be set before Initialize, because the lazy getters read it
            // while Initialize_Layout first creates them.
            SensorConfigParam = param;
            this.Initialize();
        }

        private ILog log
        {
            get
            {
                if (null == _log)
                {
                    String className = (MethodBase.GetCurrentMethod().DeclaringType.ToString());
                    _log = LogManager.GetLogger(className);
                }
                return _log;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            Font = GlobalOption.Instance.Font;
            Load += new System.EventHandler(this.SensorPlugConfigControl_Single_Load);
            Disposed += new System.EventHandler(this.SensorPlugConfigControl_Single_Disposed);
            this.Initialize_Layout();
        }

        private void SensorPlugConfigControl_Single_Disposed(object sender, EventArgs e)
        {
        }

        private void SensorPlugConfigControl_Single_Load(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// 界面初始化
        /// </summary>
        private void Initialize_Layout()
        {
            // Reading the three properties here is what first creates the label and drop-downs.
            // Later reads by a container return these same instances.
            GridLayout gridLayout_SensorConfigControl = new GridLayout(this, 3);
            gridLayout_SensorConfigControl.SetSpacing(4, 4);
            gridLayout_SensorConfigControl.SetMargins(0,0,0,0);
                   
                    new GridData(Sensor_Label, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true)
                     .Layout = gridLayout_SensorConfigControl;

                    new GridData(SensorIndex_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true)
                     .Layout = gridLayout_SensorConfigControl;

                    new GridData(SensorTriggerType_Control, GridLayoutHAlignment.Left, GridLayoutVAlignment.Center, true, true)
                     .Layout = gridLayout_SensorConfigControl;

            // The control takes the grid's preferred size once all three cells are placed.
            this.Size = gridLayout_SensorConfigControl.PreferredContainerSize;
        }

        public ComboBoxEx SensorTriggerType_Control
        {
            get
            {
                // Built once on first read. Items are added in the fixed order High, Low, Both,
                // each paired with its localized positive-, negative- or both-logic name.
                if (null == _sensorTriggerType_Control)
                {
                    _sensorTriggerType_Control = new ComboBoxEx();
                    _sensorTriggerType_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    ESensorTriggerType triggerType;

                    triggerType =   ESensorTriggerType.High;
                    _sensorTriggerType_Control.Items.Add(new Value_vs_DisplayName(triggerType, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.DLLCommon_PositiveLogic)));

                    triggerType = ESensorTriggerType.Low;
                    _sensorTriggerType_Control.Items.Add(new Value_vs_DisplayName(triggerType, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.DLLCommon_NegativeLogic)));

                     triggerType = ESensorTriggerType.Both;
                     _sensorTriggerType_Control.Items.Add(new Value_vs_DisplayName(triggerType, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.DLLCommon_BothLogic)));

                     GlobalOption.Instance.SetFont_AdjustControlSize(_sensorTriggerType_Control);

                     // The stored trigger type is selected by matching a fresh pair against the
                     // items through their equality. This happens before the handler is attached,
                     // so the initial selection causes no update call.
                     _sensorTriggerType_Control.SelectedItem = new Value_vs_DisplayName(SensorConfigParam.triggerType, null);

                     _sensorTriggerType_Control.SelectedIndexChanged += _sensorTriggerType_Control_SelectedIndexChanged;
                }
                return _sensorTriggerType_Control;
            }
        }

        private void _sensorTriggerType_Control_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The parameter is read into a local, its trigger type replaced, and then stored back
            // before the DLL update. The cached parameter therefore already holds the new value
            // when the update runs, and all other fields are sent unchanged.
            SSensorConfigParam param = SensorConfigParam;
            param.triggerType =(ESensorTriggerType)(((_sensorTriggerType_Control).SelectedItem as Value_vs_DisplayName).Value);
            SensorConfigParam = param;
            GlobalConfigDLL.SensorConfig_SensorConfigParam_Update(ref param);
        }

        public Label Sensor_Label
        {
            get
            {
                // Built once on first read. The text starts with the motor id. A limit-position
                // sensor then adds the DLLCommon_Top and Set strings, and any other position type
                // adds the Position string. LanguageResource.StringConnect joins the parts.
                if (null == _sensor_Label)
                {
                    _sensor_Label = new Label();

                    List<String> guiTextList = new List<string>();
                    guiTextList.Add(SensorConfigParam.motorId.ToString());
                    if (SensorConfigParam.positionType == ESensorPositionType.ESensorPositionType_Limit)
                    {
                        guiTextList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.DLLCommon_Top));
                        guiTextList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Set));
                    }
                    else
                    {
                        guiTextList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Position));
                    }
                    _sensor_Label.Text = LanguageResource.StringConnect(guiTextList);

                    GlobalOption.Instance.SetFont_AdjustControlSize(_sensor_Label);
                }
                return _sensor_Label;
            }
        }

        public ComboBoxEx SensorIndex_Control
        {
            get
            {
                if (null == _sensorIndex_Control)
                {
                    _sensorIndex_Control = new ComboBoxEx();
                    _sensorIndex_Control.DropDownStyle = ComboBoxStyle.DropDownList;
                    // Each sensor index is shown one-based with an S prefix, so index 0 appears as
                    // S1 and index 3 as S4. The item keeps the zero-based value, and that value is
                    // what gets saved. A null list leaves the drop-down empty.
                    int[] sensorIndexList = GlobalConfigDLL.SensorConfig_SensorIndex_Get();
                    if (null != sensorIndexList)
                    {
                        foreach (int index in sensorIndexList)
                        {
                            String displayName = "S" + (index + 1).ToString();
                            _sensorIndex_Control.Items.Add(new Value_vs_DisplayName(index, displayName));
                        }
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_sensorIndex_Control);

                    // The stored index is selected before the handler is attached, so building the
                    // control triggers no update.
                    _sensorIndex_Control.SelectedItem = new Value_vs_DisplayName(SensorConfigParam.sensorIndex, null);

                    _sensorIndex_Control.SelectedIndexChanged += _sensor_Control_SelectedIndexChanged;
                }
                return _sensorIndex_Control;
            }
        }

        private void _sensor_Control_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the same read, edit, store and update sequence as the trigger type handler.
            // Only sensorIndex changes; motorId, positionType and triggerType are passed through
            // as they are.
            SSensorConfigParam param = SensorConfigParam;
            param.sensorIndex = (int)(((SensorIndex_Control).SelectedItem as Value_vs_DisplayName).Value);
            SensorConfigParam = param;
            GlobalConfigDLL.SensorConfig_SensorConfigParam_Update(ref param);
        }

        /// <summary>
        /// The current parameter for this row. The handlers replace it whole after each edit, and
        /// the lazy getters read it when they build their controls.
        /// </summary>
        public SSensorConfigParam SensorConfigParam
        {
            get
            {
                return _sensorConfigParam;
            }
            set
            {
                this._sensorConfigParam = value;
            }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Frees the container created in InitializeComponent before the base class cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }


}
