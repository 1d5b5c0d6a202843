/*
 * Shows a group box for the emergency-stop sensor with a drop-down of trigger types: Low, High,
 * and a disabled entry that maps to ESensorTriggerType.None. The combo box starts on the signal
 * type stored in GlobalConfigDLL's emergency sensor parameter. Each change the user makes fetches
 * that parameter again, replaces only its signal type and writes it back at once, so there is no
 * separate save step. A log4net logger named after the class is created on first use.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;

using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.CustomListView;
using System.Collections.Generic;

namespace Pelvilia.Pcs.UI.Config.Global.Sensor
{
    public class EmergencySensorConfigControl : UserControl
    {
        private log4net.ILog _log;
        /// <summary>
        /// Created once on first read, and named after the declaring type's full name, which here
        /// is the namespace-qualified class name.
        /// </summary>
        private log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    string fullName = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();

                    _log = log4net.LogManager.GetLogger(fullName);

                }
                return _log;
            }
        }

        public EmergencySensorConfigControl()
        {
            InitializeComponent();

            Initialize();
        }

        private void Initialize()
        {
            // The font is set before the layout runs, so the control uses the global font from the
            // start.
            Font = GlobalOption.Instance.Font;

            Load += new EventHandler(EmergencySensorConfigControl_Load);
            Disposed += new EventHandler(EmergencySensorConfigControl_Disposed);

            Initialize_Layout();
        }

        void EmergencySensorConfigControl_Disposed(object sender, EventArgs e)
        {

        }

        void EmergencySensorConfigControl_Load(object sender, EventArgs e)
        {
            UpdateSensorControl_Enable();
        }

        private void Initialize_Layout()
        {
            GroupBox _groupBox = new GroupBox();
            _groupBox.Font = GlobalOption.Instance.Font;
            // The caption joins the localized "Emergency Stop" and "Sensor" strings.
            _groupBox.Text = LanguageResource.StringConnect(new List<string> { 
                FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Emergency_Stop),
                FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Sensor)
            });

            // Two columns put the label and the combo box in a single row, with 8-pixel margins
            // inside the group box.
            GridLayout _groupBox_Layout = new GridLayout(_groupBox, 2);
            _groupBox_Layout.SetSpacing(4, 4);
            _groupBox_Layout.SetMargins(8, 8, 8, 8);

            (new GridData(SensorType_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, true)).Layout = _groupBox_Layout;

            (new GridData(SensorType_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, true)).Layout = _groupBox_Layout;

            // The group box gets the layout's preferred size, and the control takes the group
            // box's resulting size so the box fills it.
            _groupBox.ClientSize = _groupBox_Layout.PreferredContainerSize;
            this.Size = _groupBox.Size;
            this.Controls.Add(_groupBox);
        }

        
        public Label SensorType_Label
        {
            get
            {
                if (_sensorType_Label == null)
                {
                    _sensorType_Label = new Label();
                    _sensorType_Label.Text = LanguageResource.StringConnect
                    (
                        new List<string>
                        { 
                            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Sensor),
                            FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Type)
                        }
                    );

                    GlobalOption.Instance.SetFont_AdjustControlSize(_sensorType_Label);
                }

                return _sensorType_Label;
            }
        }

        private Label _sensorType_Label;

        public ComboBoxEx SensorType_Control
        {
            get
            {
                if (_sensorType_Control == null)
                {
                    _sensorType_Control = new ComboBoxEx();
                    _sensorType_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    ESensorTriggerType _value = ESensorTriggerType.Low;
                    _value = ESensorTriggerType.Low;
                    // Each item pairs an enum value with its localized text, shown in the order
                    // Low, High, disabled.
                    _sensorType_Control.Items.Add(new Value_vs_DisplayName(_value, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Low)));

                    _value = ESensorTriggerType.High;
                    _sensorType_Control.Items.Add(new Value_vs_DisplayName(_value, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.High)));

                    _value = ESensorTriggerType.None;
                    _sensorType_Control.Items.Add(new Value_vs_DisplayName(_value, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eStr_UI_Disable)));

                    GlobalOption.Instance.SetFont_AdjustControlSize(_sensorType_Control);

                    SCertainSensorParam _sensorParam = GlobalConfigDLL.SensorConfig_SensorParam_Emergency_Get();
                    // ComboBox matches SelectedItem against its items by Equals, so this probe
                    // with a null display name selects an entry only if Value_vs_DisplayName
                    // compares by value; otherwise nothing is selected.
                    _sensorType_Control.SelectedItem = new Value_vs_DisplayName(_sensorParam.sensorSignalType, null);

                    // Subscribed after the initial selection, so loading the stored value does not
                    // write it straight back.
                    _sensorType_Control.SelectedIndexChanged += new EventHandler(_sensorType_Control_SelectedIndexChanged);
                }

                return _sensorType_Control;
            }
        }

        private ComboBoxEx _sensorType_Control;

        private void _sensorType_Control_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Read-modify-write: the full current parameter is fetched so its other fields keep
            // their stored values, and only sensorSignalType changes before it is passed back by
            // ref.
            SCertainSensorParam _sensorParam = GlobalConfigDLL.SensorConfig_SensorParam_Emergency_Get();

            _sensorParam.sensorSignalType = (ESensorTriggerType)((SensorType_Control.SelectedItem as Value_vs_DisplayName).Value);

            GlobalConfigDLL.SensorConfig_SensorParam_Emergency_Set(ref _sensorParam);

            UpdateSensorControl_Enable();
        }

        private void UpdateSensorControl_Enable()
        {
        }

        private void UpdateSensorControl_Enable_UIThread()
        {
            MethodInvoker callInUI = delegate()
            {
                UpdateSensorControl_Enable();
            };
            this.BeginInvoke_Custom(callInUI);
        }


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose() rather than from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

        private IContainer components;
    }
}
