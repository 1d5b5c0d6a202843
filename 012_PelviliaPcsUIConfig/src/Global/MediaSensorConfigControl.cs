/*
 * Edits two fields of the sensor parameter struct read and written through
 * GlobalConfigDLL.SensorParam_ExistMedia_Get and SensorParam_ExistMedia_Set: the signal trigger
 * type and the sensor index. Two lazily built label and combo pairs sit in a two-column grid
 * inside a captioned group box, and each combo takes its first selection from the stored struct.
 * Each selection change fetches the whole struct again, changes one field and writes it back, so
 * the other field keeps its stored value. A change of trigger type, and the Load event, both
 * re-check whether the sensor combo is enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;

using log4net;
using Pelvilia.Pcs.UI.Common;

namespace Pelvilia.Pcs.UI.Config.Global {
    public class MediaSensorConfigControl : UserControl {

        #region Log

        /// <summary>
        /// Logger cache, created on first use of the log property and named after the type that
        /// declares the getter.
        /// </summary>
        private ILog _log = null;
        private ILog log {
            get {
                if (this._log == null) {
                    string typeName = MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    this._log = LogManager.GetLogger(typeName);
                }

                return this._log;
            }
        }

        #endregion



        #region Declare

        private Label _sensorType_Label;
        private ComboBoxEx _sensorType_Control;



        private Label _sensor_Label;
        private ComboBoxEx _sensor_Control;

        #endregion



        #region Initialize

        /// <summary>
        /// InitializeComponent runs first so the container and font auto-scaling exist before
        /// Initialize sets the font and builds the layout.
        /// </summary>
        public MediaSensorConfigControl() {
            InitializeComponent();

            Initialize();
        }

        private void Initialize() {
            this.Font = GlobalOption.Instance.Font;

            // Enabling is deferred to Load, which runs after the combos have been built and given
            // their stored selections.
            this.Load += MediaSensorConfigControl_Load;
            this.Disposed += MediaSensorConfigControl_Disposed;

            Initialize_Layout();
        }

        private void MediaSensorConfigControl_Disposed(object sender, EventArgs e) {
        }

        private void MediaSensorConfigControl_Load(object sender, EventArgs e) {
            UpdateSensorControl_Enable();
        }

        /// <summary>
        /// Builds the group box caption by joining two localized strings with
        /// LanguageResource.StringConnect, then sizes the box to its grid and this control to the
        /// box.
        /// </summary>
        private void Initialize_Layout() {
            GroupBox panel = new GroupBox();
            panel.Font = GlobalOption.Instance.Font;
            List<string> strList = new List<string>();
            strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eSensorParam));
            strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Use));
            panel.Text = LanguageResource.StringConnect(strList);

            GridLayout layout = new GridLayout(panel, 2);
            layout.SetSpacing(4, 4);
            layout.SetMargins(8, 8, 8, 8);

            // The four GridData objects are attached in label, combo, label, combo order, matching
            // the two columns given to the GridLayout.
            new GridData(this.SensorType_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true) {
                Layout = layout
            };
            new GridData(this.SensorType_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true) {
                Layout = layout
            };

            new GridData(this.Sensor_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true) {
                Layout = layout
            };
            new GridData(this.Sensor_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, true) {
                Layout = layout
            };

            // The panel must be sized before this.Size copies it; reversing the two steps would
            // size the control to the panel's old size.
            panel.ClientSize = layout.PreferredContainerSize;

            this.Size = panel.Size;

            this.Controls.Add(panel);
        }

        #endregion



        #region SensorType_Label   _sensorType_Control

        /// <summary>
        /// Built on first access, so the layout code in Initialize_Layout is what creates it; the
        /// text joins two localized strings.
        /// </summary>
        public Label SensorType_Label {
            get {
                if (this._sensorType_Label == null) {
                    this._sensorType_Label = new Label();

                    List<string> strList = new List<string>();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Use));
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eSensorSignalType));
                    this._sensorType_Label.Text = LanguageResource.StringConnect(strList);

                    GlobalOption.Instance.SetFont_AdjustControlSize(this._sensorType_Label);
                }

                return this._sensorType_Label;
            }
        }

        public ComboBoxEx SensorType_Control {
            get {
                if (this._sensorType_Control == null) {
                    this._sensorType_Control = new ComboBoxEx();
                    this._sensorType_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    // Items go in None, Low, High order, each pairing the enum value with its
                    // localized display text.
                    ESensorTriggerType value = ESensorTriggerType.None;
                    value = ESensorTriggerType.None;
                    this._sensorType_Control.Items.Add(new Value_vs_DisplayName(
                        value,
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Not_Use)
                    ));
                    value = ESensorTriggerType.Low;
                    this._sensorType_Control.Items.Add(new Value_vs_DisplayName(
                        value,
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Low_Signal_Enable)
                    ));
                    value = ESensorTriggerType.High;
                    this._sensorType_Control.Items.Add(new Value_vs_DisplayName(
                        value,
                        FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.High_Signal_Enable)
                    ));

                    GlobalOption.Instance.SetFont_AdjustControlSize(this._sensorType_Control);

                    // The display text is null in this probe item, so selecting it relies on
                    // Value_vs_DisplayName matching items by the stored value.
                    SCertainSensorParam sensorParam = GlobalConfigDLL.SensorParam_ExistMedia_Get();
                    this._sensorType_Control.SelectedItem = new Value_vs_DisplayName(sensorParam.sensorSignalType, null);
                    // The handler is attached after the initial selection so that loading the
                    // stored value does not trigger a write back to the configuration.
                    this._sensorType_Control.SelectedIndexChanged += _sensorType_Control_SelectedIndexChanged;
                }

                return this._sensorType_Control;
            }
        }

        void _sensorType_Control_SelectedIndexChanged(object sender, EventArgs e) {
            SCertainSensorParam sensorParam = GlobalConfigDLL.SensorParam_ExistMedia_Get();
            // Read-modify-write: only sensorSignalType changes, and bottomSensorIndex is written
            // back as it was read.
            sensorParam.sensorSignalType = (ESensorTriggerType)(this.SensorType_Control.SelectedItem as Value_vs_DisplayName).Value;
            GlobalConfigDLL.SensorParam_ExistMedia_Set(ref sensorParam);

            // Runs after the Set call because UpdateSensorControl_Enable reads the value back from
            // the configuration, not from the combo.
            UpdateSensorControl_Enable();
        }

        #endregion



        #region Sensor_Label   _sensor_Control

        public Label Sensor_Label {
            get {
                if (this._sensor_Label == null) {
                    this._sensor_Label = new Label();

                    List<string> strList = new List<string>();
                    strList.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Use));
                    this._sensor_Label.Text = LanguageResource.StringConnect(strList);

                    GlobalOption.Instance.SetFont_AdjustControlSize(this._sensor_Label);
                }

                return this._sensor_Label;
            }
        }

        /// <summary>
        /// Lists the sensor indexes reported by GlobalConfigDLL and selects the stored
        /// bottomSensorIndex.
        /// </summary>
        public ComboBoxEx Sensor_Control {
            get {
                if (this._sensor_Control == null) {
                    this._sensor_Control = new ComboBoxEx();

                    this._sensor_Control.DropDownStyle = ComboBoxStyle.DropDownList;



                    // A null array leaves the list empty; otherwise each index becomes one item,
                    // in the order returned.
                    int[] indexSet = GlobalConfigDLL.SensorConfig_SensorIndex_Get();
                    if (indexSet != null) {
                        foreach (int idx in indexSet) {
                            // Display names are one-based while the stored value is zero-based,
                            // for example index 0 shows as S1 and index 3 as S4.
                            string display = "S" + (idx + 1).ToString();
                            this._sensor_Control.Items.Add(new Value_vs_DisplayName(idx, display));
                        }
                    }

                    GlobalOption.Instance.SetFont_AdjustControlSize(this._sensor_Control);

                    SCertainSensorParam sensorParam = GlobalConfigDLL.SensorParam_ExistMedia_Get();
                    // Same value-based match as the trigger type combo, here on the integer index.
                    this._sensor_Control.SelectedItem = new Value_vs_DisplayName(sensorParam.bottomSensorIndex, null);
                    // Attached only after the initial selection, for the same reason as the
                    // trigger type handler.
                    this._sensor_Control.SelectedIndexChanged += _sensor_Control_SelectedIndexChanged;
                }

                return this._sensor_Control;
            }
        }

        void _sensor_Control_SelectedIndexChanged(object sender, EventArgs e) {
            SCertainSensorParam sensorParam = GlobalConfigDLL.SensorParam_ExistMedia_Get();
            // Only bottomSensorIndex changes; the signal type is written back as read.
            sensorParam.bottomSensorIndex = (int)(this.Sensor_Control.SelectedItem as Value_vs_DisplayName).Value;
            GlobalConfigDLL.SensorParam_ExistMedia_Set(ref sensorParam);
        }

        #endregion



        /// <summary>
        /// Reads the stored signal type rather than the combo's selection, so it reflects what was
        /// last written to the configuration.
        /// </summary>
        private void UpdateSensorControl_Enable() {
            SCertainSensorParam sensorParam = GlobalConfigDLL.SensorParam_ExistMedia_Get();
            // Only Low and High enable the sensor choice. None disables it but leaves
            // the stored index unchanged.
            this.Sensor_Control.Enabled = sensorParam.sensorSignalType != ESensorTriggerType.None;
        }

        /// <summary>
        /// Hands UpdateSensorControl_Enable to StaticHelper.BeginInvoke_Custom with this control,
        /// for callers that may be running on a thread other than the one that owns it.
        /// </summary>
        private void UpdateSensorControl_Enable_UIThread() {
            MethodInvoker method = () => {
                UpdateSensorControl_Enable();
            };

            StaticHelper.BeginInvoke_Custom(this, method);
        }


        #region  Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;



        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Managed components are released only on an explicit Dispose, not from the finalizer
            // path.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the component container that Dispose releases and makes the control scale with
        /// its font.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }


}
