/*
 * Builds a group box for the ink-exist sensor with two drop-down lists. One sets the trigger type
 * (None, Low, High) and the other picks the sensor input, listed as S1, S2 and so on from the
 * indexes the configuration reports. Both lists start from the stored ink-exist sensor parameters.
 * Each change fetches those parameters, replaces one field and writes them back at once. The
 * sensor-input list is enabled only while the stored trigger type is not None, and that state is
 * set when the control loads and again after every trigger-type change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;

namespace Pelvilia.Pcs.UI.Config.Global
{
	public class InkExist_SensorConfigControl : UserControl
    {
        public InkExist_SensorConfigControl()
        {
            // Designer setup comes first so that Initialize can rely on components and the
            // font-based AutoScaleMode.
            this.InitializeComponent();
            this.Initialize();
        }

        private void Initialize()
        {
            //******font****
            {
                this.Font = GlobalOption.Instance.Font;
            }

            //******event****
            {
                this.Load += new System.EventHandler(InkExist_SensorConfigControl_Load);
                this.Disposed += new System.EventHandler(InkExist_SensorConfigControl_Disposed);
            }

            //******layout****
            this.Initialize_Layout();
        }

        void InkExist_SensorConfigControl_Disposed(object sender, System.EventArgs e)
        {
        }

        void InkExist_SensorConfigControl_Load(object sender, System.EventArgs e)
        {
            // By Load time Initialize_Layout has already created Sensor_Control, so this call only
            // sets its Enabled state from the stored trigger type.
            this.UpdateSensorControl_Enable();
        }

        private void Initialize_Layout()
        {
            GroupBox groupBox = new GroupBox();
            groupBox.Font = GlobalOption.Instance.Font;
            groupBox.Text = LanguageResource.StringConnect(new List<string>() { 
                FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eTitle_InkExist),
                FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Sensor)
            });

            // Each GridData below attaches one control to ggp through its Layout initializer and
            // is not kept afterwards.
            GridLayout ggp = new GridLayout(groupBox, 2);
            ggp.SetSpacing(4, 4);
            ggp.SetMargins(8, 8, 8, 8);

            new GridData(SensorType_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true) { Layout = ggp };
            new GridData(SensorType_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true) { Layout = ggp };
            new GridData(Sensor_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true) { Layout = ggp };
            new GridData(Sensor_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true) { Layout = ggp };

            // The group box takes the grid's preferred client size, and the user control takes the
            // box's outer size.
            groupBox.ClientSize = ggp.PreferredContainerSize;
            this.Size = groupBox.Size;
            this.Controls.Add(groupBox);
        }

        #region --------------------SensorType_Label--------

        Label _sensorType_Label = null;
        public Label SensorType_Label
        {
            get
            {
                // The first read creates and localizes the label, and later reads return the same
                // instance. The other control properties here follow the same pattern.
                if (_sensorType_Label == null)
                {
                    _sensorType_Label = new Label();
                    _sensorType_Label.Text = LanguageResource.StringConnect(new List<string>() { 
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Sensor),
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eTitleTrigger_Sensor),
                    });
                    GlobalOption.Instance.SetFont_AdjustControlSize(_sensorType_Label);
                }
                return _sensorType_Label;
            }
        }

        #endregion--------------------SensorType_Label--------

        #region --------------------SensorType_Control--------

        ComboBoxEx _sensorType_Control = null;
        public ComboBoxEx SensorType_Control
        {
            get
            {
                if (_sensorType_Control == null)
                {
                    _sensorType_Control = new ComboBoxEx();
                    _sensorType_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    // The items are added in the order None, Low, High, at indexes 0, 1 and 2,
                    // each pairing the enum value with localized text.
                    ESensorTriggerType type = ESensorTriggerType.None;
                    type = ESensorTriggerType.None;
                    _sensorType_Control.Items.Add(new Value_vs_DisplayName(type, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Not_Use)));
                    type = ESensorTriggerType.Low;
                    _sensorType_Control.Items.Add(new Value_vs_DisplayName(type, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Low)));
                    type = ESensorTriggerType.High;
                    _sensorType_Control.Items.Add(new Value_vs_DisplayName(type, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.High)));
                    GlobalOption.Instance.SetFont_AdjustControlSize(_sensorType_Control);

                    var param = GlobalConfigDLL.SensorConfig_SensorParam_ExistInk_Get();
                    // SelectedItem looks this new instance up with Items.IndexOf, so it is matched
                    // through Value_vs_DisplayName's equality, and if nothing matches no item is
                    // selected. The handler is attached afterwards so that loading does not write
                    // the value back.
                    _sensorType_Control.SelectedItem = new Value_vs_DisplayName(param.sensorSignalType, null);
                    _sensorType_Control.SelectedIndexChanged += new EventHandler(_sensorType_Control_SelectedIndexChanged);
                }
                return _sensorType_Control;
            }
        }

        void _sensorType_Control_SelectedIndexChanged(object sender, EventArgs e)
        {
            var param = GlobalConfigDLL.SensorConfig_SensorParam_ExistInk_Get();
            // Only sensorSignalType is replaced, and bottomSensorIndex and the other fields are
            // written back as fetched. A missing selection, or a value that is not an
            // ESensorTriggerType, throws before the write.
            param.sensorSignalType = ((SensorType_Control.SelectedItem as Value_vs_DisplayName).Value as ESensorTriggerType?).Value;
            GlobalConfigDLL.SensorConfig_SensorParam_ExistInk_Set(ref param);

            // This runs after the write, so it reads the trigger type that was just stored.
            this.UpdateSensorControl_Enable();   
        }

        #endregion--------------------SensorType_Control--------

        #region --------------------Sensor_Label--------

        Label _sensor_Label = null;
        public Label Sensor_Label
        {
            get
            {
                if (_sensor_Label == null)
                {
                    _sensor_Label = new Label();
                    _sensor_Label.Text = LanguageResource.StringConnect(new List<string>() { 
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Sensor),
                    });
                    GlobalOption.Instance.SetFont_AdjustControlSize(_sensor_Label);
                }
                return _sensor_Label;
            }
        }

        #endregion--------------------Sensor_Label--------

        #region --------------------Sensor_Control--------

        ComboBoxEx _sensor_Control = null;
        public ComboBoxEx Sensor_Control
        {
            get
            {
                if (_sensor_Control == null)
                {
                    _sensor_Control = new ComboBoxEx();
                    _sensor_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    // A null array leaves the list empty, and the stored index then matches no
                    // item.
                    int[] sensorIndexs = GlobalConfigDLL.SensorConfig_SensorIndex_Get();
                    if (sensorIndexs != null)
                    {
                        foreach (var item in sensorIndexs)
                        {
                            // Names are one-based: index 0 is shown as S1 and index 3 as S4. The
                            // value kept in the item stays the zero-based index that is written
                            // back.
                            var sensorName = "S"+(item+1).ToString();
                            _sensor_Control.Items.Add(new Value_vs_DisplayName(item, sensorName));
                        }
                    }
                    GlobalOption.Instance.SetFont_AdjustControlSize(_sensor_Control);

                    var param = GlobalConfigDLL.SensorConfig_SensorParam_ExistInk_Get();
                    // A bottomSensorIndex that is not among the reported indexes leaves the list
                    // without a selection. The handler is attached after this so that the initial
                    // selection is not written back.
                    _sensor_Control.SelectedItem = new Value_vs_DisplayName(param.bottomSensorIndex, null);
                    _sensor_Control.SelectedIndexChanged += new EventHandler(_sensor_Control_SelectedIndexChanged);
                }
                return _sensor_Control;
            }
        }

        void _sensor_Control_SelectedIndexChanged(object sender, EventArgs e)
        {
            var param = GlobalConfigDLL.SensorConfig_SensorParam_ExistInk_Get();
            // Only bottomSensorIndex changes, and the trigger type is written back as fetched. If
            // the selected item holds no int, the as int? cast yields null and .Value throws
            // before the write.
            param.bottomSensorIndex = ((Sensor_Control.SelectedItem as Value_vs_DisplayName).Value as int?).Value;
            GlobalConfigDLL.SensorConfig_SensorParam_ExistInk_Set(ref param);
        }

        #endregion--------------------Sensor_Control--------

        /// <summary>
        /// The state comes from the stored parameters, not from the combo box, so it matches what
        /// was last written. With None the sensor input cannot be changed.
        /// </summary>
        private void UpdateSensorControl_Enable()
        {
            var param = GlobalConfigDLL.SensorConfig_SensorParam_ExistInk_Get();
            Sensor_Control.Enabled = param.sensorSignalType != ESensorTriggerType.None;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
