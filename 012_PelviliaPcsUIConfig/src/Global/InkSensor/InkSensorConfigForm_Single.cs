/*
 * Modal dialog for choosing one ink tank parameter: a colour code from every EColorCode value and
 * a sensor index from 0 to 9, shown as 1 to 10. Reading InkTankParam turns the current selections
 * into a new SInkTankParam and fills in defaults when nothing is chosen. Setting it selects the
 * matching items. The OK button sets DialogResult to OK, which closes the dialog and tells the
 * caller to take the value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Tools.Value_VS_Name;

namespace Pelvilia.Pcs.UI.Config.Global.InkSensor
{
    public class InkSensorConfigForm_Single : Form
    {
        private Label _color_Label;
        private ComboBoxEx _color_Control;
        private Label _inkSensor_Label;
        private ComboBoxEx _sensorIndex_Control;
        private Button _button_OK;
        private System.ComponentModel.IContainer components = null;

        #region Construction

        ILog _log;
        /// <summary>
        /// Created on first use and named after this class, because GetCurrentMethod inside the
        /// getter is a member of this class.
        /// </summary>
        ILog log { get { if (this._log == null) { String typeName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString(); 
                                                  this._log = LogManager.GetLogger(typeName); } return this._log; } }
        
        public InkSensorConfigForm_Single()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Fixed-size choice dialog, opened centred on the window passed to ShowDialog.
        /// </summary>
        private void Initialize()
        {
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;

            Initialize_Layout();
        }

        #region Layout

        private void Initialize_Layout()
        {
            // Two columns, so each label sits beside its combo box: colour on the first row,
            // sensor index on the second, and the OK button below at the right.
            GridLayout layout = new GridLayout(this, 2);
            layout.SetSpacing(4, 4);
            layout.SetMargins(8, 8, 8, 8);

            new GridData(Color_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(Color_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(InkSensor_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(SensorIndex_Control, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center).Layout = layout;
            new GridData(Button_OK, GridLayoutHAlignment.Right, GridLayoutVAlignment.Center, true, true, 2, 1).Layout = layout;

            this.Size = layout.PreferredContainerSize;

        }

        #endregion 

        #endregion

        public Label Color_Label
        {
            get
            {
                if (this._color_Label == null)
                {
                    this._color_Label = new Label();
                    this._color_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Color);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._color_Label);
                }

                return this._color_Label;
            }
        }

        public ComboBoxEx Color_Control
        {
            get
            {
                if (this._color_Control == null)
                {
                    this._color_Control = new ComboBoxEx();
                    this._color_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    // Items are the enum values themselves, so InkTankParam can cast SelectedItem
                    // straight back to EColorCode and the setter can select by value.
                    foreach (EColorCode colorCode in Enum.GetValues(typeof(EColorCode)))
                    {
                        this._color_Control.Items.Add(colorCode);
                    }

                    GlobalOption.Instance.SetFont_AdjustControlSize(this._color_Control);
                }

                return this._color_Control;
            }
        }

        public Label InkSensor_Label
        {
            get
            {
                if (this._inkSensor_Label == null)
                {
                    this._inkSensor_Label = new Label();
                    this._inkSensor_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.eText_InkSensor_InkSensorSerialIndex);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._inkSensor_Label);
                }

                return this._inkSensor_Label;
            }
        }

        public ComboBoxEx SensorIndex_Control
        {
            get
            {
                if (this._sensorIndex_Control == null)
                {
                    this._sensorIndex_Control = new ComboBoxEx();
                    this._sensorIndex_Control.DropDownStyle = ComboBoxStyle.DropDownList;

                    // Offers values 0 to 9 shown as 1 to 10; a stored index outside that range has
                    // no entry to select.
                    Int32 maxIndex = 10;
                    for (Int32 i = 0; i < maxIndex; ++i)
                    {
                        this._sensorIndex_Control.Items.Add(new Value_vs_DisplayName(i, (i + 1).ToString()));
                    }

                    GlobalOption.Instance.SetFont_AdjustControlSize(this._sensorIndex_Control);
                }

                return this._sensorIndex_Control;
            }
        }

        public Button Button_OK
        {
            get
            {
                if (this._button_OK == null)
                {
                    this._button_OK = new Button();
                    this._button_OK.Text = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.OK);

                    // OK does no validation; selections left empty fall back to defaults in the
                    // InkTankParam getter.
                    this._button_OK.Click += new EventHandler(_button_OK_Click);
                }

                return this._button_OK;
            }
        }

        void _button_OK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK;
            // closing through the title bar returns Cancel, which the callers treat as no change.
            this.DialogResult = DialogResult.OK;
        }

        public SInkTankParam InkTankParam
        {
            // Builds a fresh value from the current selections each time it is read. No sensor
            // selected gives sensorIndex -1, and no colour selected gives EColorCode.K.
            get
            {
                SInkTankParam param = new SInkTankParam();

                Value_vs_DisplayName value_Display = this.SensorIndex_Control.SelectedItem as Value_vs_DisplayName;
                if (value_Display != null)
                {
                    param.sensorIndex = (Int32)value_Display.Value;
                }
                else
                {
                    param.sensorIndex = -1;
                }

                if (this.Color_Control.SelectedItem != null)
                {
                    param.colorCode = (EColorCode)this.Color_Control.SelectedItem;
                }
                else
                {
                    param.colorCode = EColorCode.K;
                }

                return param;
            }
            set
            {
                // Before the window handle exists the combo boxes are set directly; once it exists
                // the update is handed to StaticHelper.BeginInvoke_Custom.
                if (this.IsHandleCreated)
                {
                    this.Update_InkTankParam_2_UI_UIThread(value);
                }
                else
                {
                    this.Update_InkTankParam_2_UI(value);
                }
            }
        }

        void Update_InkTankParam_2_UI(SInkTankParam param)
        {
            this.Color_Control.SelectedItem = param.colorCode;
            // The combo box finds the item by equality, so this selects a listed entry only if
            // Value_vs_DisplayName compares by Value; the display text is left null for this
            // lookup.
            this.SensorIndex_Control.SelectedItem = new Value_vs_DisplayName(param.sensorIndex, null);
        }

        void Update_InkTankParam_2_UI_UIThread(SInkTankParam param)
        {
            MethodInvoker method = new MethodInvoker(() =>
                 {
                     Update_InkTankParam_2_UI(param);
                 });
            StaticHelper.BeginInvoke_Custom(this, method);
        }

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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "InkSensorConfigForm_Single";
        }
    }
}
