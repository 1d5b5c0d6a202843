/*
 * Holds the voltage of one head unit, located by an SWaveDataLocation, through a lazily created
 * label, a numeric box and a Set button. The numeric box spans -100.0 to 100.0 with one decimal.
 * SetValueToBoard sends its value through VelreViaDLL.WriteVoltage_OneUnit and, on failure, shows
 * an error naming the head and unit indices. Two helpers hand enable-state and voltage updates to
 * StaticHelper.BeginInvoke_Custom. Initialize_Layout attaches no children, so the label, box and
 * button appear only where other code places them.
 */
namespace Pelvilia.Pcs.UI.HeadSetting
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    using log4net;

    using Pelvilia.Common.Tools;
    using Pelvilia.Common.UI.Layout;
    using Pelvilia.Pcs.DataType.DLLWrap;
    using Pelvilia.Pcs.DataType.Option;

    public class UnitControl_RalvirixVoltage : UserControl
    {
        private ILog _log;
        private Button _button_Set = null;
        private Label _voltage_Label = null;
        private NumericUpDown _voltage_Control = null;
        private SWaveDataLocation _waveDataLocation;
        private IContainer components;

        /// <summary>
        /// WaveDataLocation is assigned before Initialize; the label text and every board write
        /// read it.
        /// </summary>
        public UnitControl_RalvirixVoltage(SWaveDataLocation waveDataLocation)
        {
            this.InitializeComponent();
            this.WaveDataLocation = waveDataLocation;
            this.Initialize();
        }

        private ILog log => this._log ?? (this._log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.ToString()));

        private void Initialize()
        {
            this.AutoScaleMode = AutoScaleMode.None;
            this.Font = GlobalOption.Instance.Font;
            this.Load += this.UnitControl_RalvirixVoltage_Load;
            this.Disposed += this.UnitControl_RalvirixVoltage_Disposed;
            this.Initialize_Layout();
        }

        private void UnitControl_RalvirixVoltage_Disposed(object sender, EventArgs e)
        {
        }

        private void UnitControl_RalvirixVoltage_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// No child is attached to this layout here.
        /// </summary>
        private void Initialize_Layout()
        {
            var borderLayout = new BorderLayout(this);
            borderLayout.SetSpacing(4, 4);
            borderLayout.SetMargins(0, 0, 0, 0);
            this.Size = borderLayout.PreferredContainerSize;
        }

        public Button Button_Set
        {
            get
            {
                if (this._button_Set == null)
                {
                    this._button_Set = new Button();
                    this._button_Set.Text = FirstConfigDLL.LocalString_StringResource_Get_W(DataType.Option.Language.EStringResourceId.Set);
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._button_Set);
                    this._button_Set.Click += this._button_Set_Click;
                }

                return this._button_Set;
            }
        }
        /// <summary>
        /// The button stays disabled while the synchronous write runs and is re-enabled once it
        /// returns. The returned flag is unused here, since SetValueToBoard reports failures
        /// itself.
        /// </summary>
        private void _button_Set_Click(object sender, EventArgs e)
        {
            this.Button_Set.Enabled = false;
            this.SetValueToBoard();
            this.Button_Set.Enabled = true;
        }

        public Label Voltage_Label
        {
            get
            {
                if (this._voltage_Label == null)
                {
                    this._voltage_Label = new Label();
                    // Text is the unit's name looked up from unitId, followed by "(V)".
                    this._voltage_Label.Text = GlobalConfigDLL.Pattern_UnitId2UnitName(this.WaveDataLocation.unitId) + "(V)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._voltage_Label);
                }

                return this._voltage_Label;
            }
        }
        public NumericUpDown Voltage_Control
        {
            get
            {
                if (this._voltage_Control == null)
                {
                    this._voltage_Control = new NumericUpDown();
                    // One decimal place over -100.0..100.0; SetValueToBoard casts this decimal to
                    // float.
                    this._voltage_Control.DecimalPlaces = 1;
                    this._voltage_Control.Minimum = -100;
                    this._voltage_Control.Maximum = 100;
                    this._voltage_Control.TextAlign = HorizontalAlignment.Center;
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._voltage_Control);
                }

                return this._voltage_Control;
            }
        }

        /// <summary>
        /// Only Voltage_Control's Enabled changes; the passed control is just handed to
        /// StaticHelper.BeginInvoke_Custom along with the delegate.
        /// </summary>
        public void UpdateEnable_UIThread(Control control, bool enable)
        {
            MethodInvoker method = () =>
            {
                this.Voltage_Control.Enabled = enable;
            };

            StaticHelper.BeginInvoke_Custom(control, method);
        }

        /// <summary>
        /// The float is cast to decimal inside the delegate; for example 12.5f becomes 12.5m before
        /// NumericUpDown_SetValue is called.
        /// </summary>
        public void UpdateVoltage_UIThread(Control control, float voltage)
        {
            MethodInvoker method = () =>
            {
                this.Voltage_Control.NumericUpDown_SetValue((decimal)voltage);
            };

            StaticHelper.BeginInvoke_Custom(control, method);
        }

        public SWaveDataLocation WaveDataLocation
        {
            get
            {
                return this._waveDataLocation;
            }
            set
            {
                this._waveDataLocation = value;
            }
        }

        /// <summary>
        /// Sends the box value as float with the head and unit indices from WaveDataLocation, plus
        /// 8000 and IntPtr.Zero. A false result shows, for example, "… : HeadIndex = 0 , UnitIndex
        /// = 1"; the result is returned either way.
        /// </summary>
        public bool SetValueToBoard()
        {
            var ret = true;
            ret = VelreViaDLL.WriteVoltage_OneUnit(this.WaveDataLocation.headIndex, this.WaveDataLocation.unitIndex, (float)this.Voltage_Control.Value, 8000, IntPtr.Zero);

            if (!ret)
            {
                var msg = FirstConfigDLL.LocalString_StringResource_Get_W(DataType.Option.Language.EStringResourceId.ELSRID_SetParamError)
                    + " : HeadIndex = " + this.WaveDataLocation.headIndex + " , UnitIndex = " + this.WaveDataLocation.unitIndex;
                MessageBox.Show(this, msg, "Tip", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return ret;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
