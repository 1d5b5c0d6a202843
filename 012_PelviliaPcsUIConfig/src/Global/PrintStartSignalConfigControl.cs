/*
 * Lets the user choose how the print-start signal is triggered and which sensor supplies it, using
 * two drop-down lists in a titled group box. Both lists are built lazily during Initialize_Layout
 * and preselect the values read from GlobalConfigDLL.SensorParam_PrintStart_Get. Each change
 * handler reads the whole parameter block, changes one field and writes it back, so the other
 * fields are kept. The sensor list is enabled or disabled from the stored trigger type; this is
 * checked once when the control loads and again after every trigger-type change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;
using Pelvilia.Pcs.UI.Common;

namespace Pelvilia.Pcs.UI.Config.Global
{
    public class PrintStartSignalConfigControl : UserControl
    {
        private log4net.ILog _log;

        private Label _sensorType_Label;
        private ComboBoxEx _sensorType_Control;

        private Label _sensor_Label;
        private ComboBoxEx _sensor_Control;

        private IContainer components;

        public PrintStartSignalConfigControl()
        {
            InitializeComponent();
            Initialize();
        }

        #region property
        /// <summary>
        /// The logger is created on first use and named after this control's full type name.
        /// </summary>
        private log4net.ILog log
        {
            get
            {
                if (this._log == null)
                {
                    string loggerName = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    this._log = log4net.LogManager.GetLogger(loggerName);
                }
                return this._log;
            }
        }

        #endregion

        #region Initialize
        /// <summary>
        /// The Load and Disposed handlers are hooked before layout. Setting the enabled state waits
        /// for Load, by which time both lists exist.
        /// </summary>
        private void Initialize()
        {
            this.Font = GlobalOption.Instance.Font;
            this.Load += PrintStartSignalConfigControl_Load;
            this.Disposed += PrintStartSignalConfigControl_Disposed;
            Initialize_Layout();
        }

        private void PrintStartSignalConfigControl_Disposed(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Sets the sensor list's enabled state from the stored configuration when the control
        /// loads.
        /// </summary>
        void PrintStartSignalConfigControl_Load(object sender, EventArgs e)
        {
            UpdateSensorControl_Enable();
        }

        private void Initialize_Layout()
        {
            GroupBox gb_Container = new GroupBox();
            gb_Container.Font = GlobalOption.Instance.Font;
            List<string> strL = new List<string>();
            strL.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Print));
            strL.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Signal));
            strL.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Start));
            gb_Container.Text = LanguageResource.StringConnect(strL);
            // Two columns put the trigger-type label and list on the first row and the sensor
            // label and list on the second.
            GridLayout gl_MainContainer = new GridLayout(gb_Container, 2);
            gl_MainContainer.SetSpacing(4, 4);
            gl_MainContainer.SetMargins(8, 8, 8, 8);
            new GridData(this.SensorType_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, true).Layout = gl_MainContainer;
            new GridData(this.SensorType_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, true).Layout = gl_MainContainer;
            new GridData(this.Sensor_Label, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, true).Layout = gl_MainContainer;
            new GridData(this.Sensor_Control, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, true).Layout = gl_MainContainer;
            // The control takes the group box's outer size. Unlike the speed control, the box is
            // not docked, so it keeps this size.
            gb_Container.ClientSize = gl_MainContainer.PreferredContainerSize;
            this.Size = gb_Container.Size;
            this.Controls.Add(gb_Container);
        }

        #endregion

        #region private control event

        public Label SensorType_Label
        {
            get
            {
                if (this._sensorType_Label == null)
                {
                    this._sensorType_Label = new Label();
                    List<string> strL = new List<string>();
                    strL.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Sensor));
                    strL.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.EStringResourceId_TriggerType));
                    this._sensorType_Label.Text = LanguageResource.StringConnect(strL);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._sensorType_Label);
                }
                return this._sensorType_Label;
            }
        }

        /// <summary>
        /// Each item carries an ESensorTriggerType as its value and a localized name as its text,
        /// and the handler casts that value back.
        /// </summary>
        public ComboBoxEx SensorType_Control
        {
            get
            {
                if (this._sensorType_Control == null)
                {
                    this._sensorType_Control = new ComboBoxEx();
                    this._sensorType_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    // The item order fixes the list as falling edge, rising edge, level. There is
                    // no entry for None, so that value cannot be chosen here.
                    ESensorTriggerType type = ESensorTriggerType.Low;
                    type = ESensorTriggerType.Low;
                    this._sensorType_Control.Items.Add(new Value_vs_DisplayName(type, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.EStringResourceId_DropEdge)));
                    type = ESensorTriggerType.High;
                    this._sensorType_Control.Items.Add(new Value_vs_DisplayName(type, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.EStringResourceId_RisingEdge)));
                    type = ESensorTriggerType.Level;
                    this._sensorType_Control.Items.Add(new Value_vs_DisplayName(type, FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Level)));

                    GlobalOption.Instance.SetFont_AdjustControlSize(this._sensorType_Control);
                    var param = GlobalConfigDLL.SensorParam_PrintStart_Get();
                    // Selection uses a new item with only the value set. ComboBox looks it up by
                    // equality among the existing items, so this depends on Value_vs_DisplayName
                    // comparing by value. The change handler is attached afterwards, so the
                    // preselection does not write back.
                    this._sensorType_Control.SelectedItem = new Value_vs_DisplayName(param.sensorSignalType, null);
                    this._sensorType_Control.SelectedIndexChanged += new EventHandler(_sensorType_Control_SelectedIndexChanged);
                }
                return this._sensorType_Control;
            }
        }

        /// <summary>
        /// Reads the full print-start parameters, replaces only the trigger type and writes them
        /// back by reference. It then updates the sensor list's enabled state to match.
        /// </summary>
        private void _sensorType_Control_SelectedIndexChanged(object sender, EventArgs e)
        {
            var param = GlobalConfigDLL.SensorParam_PrintStart_Get();
            param.sensorSignalType = (ESensorTriggerType)(this.SensorType_Control.SelectedItem as Value_vs_DisplayName).Value;
            GlobalConfigDLL.SensorParam_PrintStart_Set(ref param);
            UpdateSensorControl_Enable();
        }

        public Label Sensor_Label
        {
            get
            {
                if (this._sensor_Label == null)
                {
                    this._sensor_Label = new Label();
                    List<string> strL= new List<string>();
                    strL.Add(FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Sensor));
                    this._sensor_Label.Text = LanguageResource.StringConnect(strL);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._sensor_Label);
                }
                return this._sensor_Label;
            }
        }

        /// <summary>
        /// There is one item per index returned by the DLL, shown one-based, so index 0 appears as
        /// S1. A null array leaves the list empty.
        /// </summary>
        public ComboBoxEx Sensor_Control
        {
            get
            {
                if (this._sensor_Control == null)
                {
                    this._sensor_Control = new ComboBoxEx();
                    this._sensor_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    int[] sensorIndexL = GlobalConfigDLL.SensorConfig_SensorIndex_Get();
                    if (sensorIndexL != null)
                    {
                        foreach (int index in sensorIndexL)
                        {
                            string display = "S" + (index + 1).ToString();
                            this._sensor_Control.Items.Add(new Value_vs_DisplayName(index, display));
                        }
                    }

                    GlobalOption.Instance.SetFont_AdjustControlSize(this._sensor_Control);
                    var param = GlobalConfigDLL.SensorParam_PrintStart_Get();
                    // Preselects the stored bottomSensorIndex in the same way as the trigger type.
                    // The handler is attached afterwards, so nothing is written when the list is
                    // created.
                    this._sensor_Control.SelectedItem = new Value_vs_DisplayName(param.bottomSensorIndex, null);
                    this._sensor_Control.SelectedIndexChanged += new EventHandler(_sensor_Control_SelectedIndexChanged);
                }
                return this._sensor_Control;
            }
        }

        /// <summary>
        /// Stores the chosen sensor index in bottomSensorIndex and keeps the trigger type and other
        /// fields as they were read.
        /// </summary>
        private void _sensor_Control_SelectedIndexChanged(object sender, EventArgs e)
        {
            var param = GlobalConfigDLL.SensorParam_PrintStart_Get();
            param.bottomSensorIndex = (int)(this.Sensor_Control.SelectedItem as Value_vs_DisplayName).Value;
            GlobalConfigDLL.SensorParam_PrintStart_Set(ref param);
        }

        /// <summary>
        /// The sensor list is enabled for any stored trigger type other than None.
        /// </summary>
        private void UpdateSensorControl_Enable()
        {
            var param = GlobalConfigDLL.SensorParam_PrintStart_Get();
            this.Sensor_Control.Enabled = (param.sensorSignalType != ESensorTriggerType.None);
        }

        /// <summary>
        /// Queues the same update through StaticHelper.BeginInvoke_Custom with this control as the
        /// target, instead of calling it directly.
        /// </summary>
        private void UpdateSensorControl_Enable_UIThread()
        {
            MethodInvoker method = new MethodInvoker(() =>
            {
                UpdateSensorControl_Enable();
            });
            StaticHelper.BeginInvoke_Custom(this, method);
        }
        #endregion

        /// <summary>
        /// The designer container is released only on explicit disposal. The group box and lists
        /// are children of this control and are disposed by the base class.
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
    }
}
