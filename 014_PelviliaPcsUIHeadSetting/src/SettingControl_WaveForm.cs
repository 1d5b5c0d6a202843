/*
 * Edits a pulse width percentage from 0 to 100 with a numeric box and a track bar that mirror each
 * other. The numeric box loads its first value from Command_EpsonDLL.PulseWidth_Get when it is
 * created. Every later value change is sent at once through PulseWidth_Set. Moving the track bar
 * changes the numeric box, which then performs the write; the Set button's handler is empty.
 */
namespace Pelvilia.Pcs.UI.HeadSetting
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Pelvilia.Common.Tools;
    using Pelvilia.Common.UI.Layout;
    using Pelvilia.Pcs.DataType.DLLWrap;
    using Pelvilia.Pcs.DataType.Option;

    public class SettingControl_WaveForm : UserControl
    {
        private Button _button_Set = null;
        private Label _waveValue_Label = null;
        private NumericUpDown _waveValue_NumericUpDown = null;
        private TrackBar _trackBarControl = null;
        private IContainer components;

        public SettingControl_WaveForm()
        {
            this.InitializeComponent();
            this.Initialize();
        }

        private void Initialize()
        {
            this.Initialize_Layout();
        }
        private void Initialize_Layout()
        {
            // Two columns: label and numeric box share the first row. The track bar and the button
            // each span both columns, through the last argument 2; the track bar fills the width
            // and the button sits at the right.
            var gridLayout = new GridLayout(this, 2);
            gridLayout.SetSpacing(4, 4);
            gridLayout.SetMargins(8, 8, 8, 8);
            // Order matters: the numeric box getter runs before TrackBarControl, so the box is
            // created and loaded from the device first, and the track bar then copies its value.
            new GridData(this.WaveValue_Label, GridLayoutHAlignment.Center, GridLayoutVAlignment.Top) { Layout = gridLayout };
            new GridData(this.WaveValue_NumericUpDown, GridLayoutHAlignment.Center, GridLayoutVAlignment.Top) { Layout = gridLayout };
            new GridData(this.TrackBarControl, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Top, true, false, 2) { Layout = gridLayout };
            new GridData(this.Button_Set, GridLayoutHAlignment.Right, GridLayoutVAlignment.Top, true, false, 2) { Layout = gridLayout };
            this.Size = gridLayout.PreferredContainerSize;
        }

        public Button Button_Set
        {
            get
            {
                if (this._button_Set == null)
                {
                    this._button_Set = new Button();
                    this._button_Set.Text = FirstConfigDLL.LocalString_StringResource_Get_W(DataType.Option.Language.EStringResourceId.Set);
                    this._button_Set.Click += this._button_Set_Click;
                }

                return this._button_Set;
            }
        }

        /// <summary>
        /// Left empty; values are already written to the device as they change.
        /// </summary>
        private void _button_Set_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The getter casts the decimal Value to int, which drops any fraction; the setter goes
        /// through the NumericUpDown_SetValue helper.
        /// </summary>
        public int PulseWidth_UI
        {
            get
            {
                return (int)this.WaveValue_NumericUpDown.Value;
            }
            set
            {
                this.WaveValue_NumericUpDown.NumericUpDown_SetValue(value);
            }
        }
        public Label WaveValue_Label
        {
            get
            {
                if (this._waveValue_Label == null)
                {
                    this._waveValue_Label = new Label();
                    this._waveValue_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(DataType.Option.Language.EStringResourceId.Value) + "(%)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(this._waveValue_Label);
                }

                return this._waveValue_Label;
            }
        }
        public NumericUpDown WaveValue_NumericUpDown
        {
            get
            {
                if (this._waveValue_NumericUpDown == null)
                {
                    this._waveValue_NumericUpDown = new NumericUpDown();
                    this._waveValue_NumericUpDown.TextAlign = HorizontalAlignment.Center;

                    // The range is set and the device value loaded before ValueChanged is
                    // attached, so this first load does not call PulseWidth_Set.
                    this._waveValue_NumericUpDown.Minimum = 0;
                    this._waveValue_NumericUpDown.Maximum = 100;
                    this.PulseWidth_UI = Command_EpsonDLL.PulseWidth_Get();

                    this._waveValue_NumericUpDown.ValueChanged += this._waveValue_NumericUpDown_ValueChanged;
                }

                return this._waveValue_NumericUpDown;
            }
        }

        /// <summary>
        /// Writes every change to the device, then mirrors it to the track bar only if the values
        /// differ. That check ends the loop: typing 40 with the bar at 30 sends 40, sets the bar to
        /// 40, and the bar's handler then finds equal values and stops.
        /// </summary>
        private void _waveValue_NumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            Command_EpsonDLL.PulseWidth_Set(this.PulseWidth_UI);
            if ((int)this.WaveValue_NumericUpDown.Value != this.TrackBarControl.Value)
            {
                this.TrackBarControl.Value = (int)this.WaveValue_NumericUpDown.Value;
            }
        }
        public TrackBar TrackBarControl
        {
            get
            {
                if (this._trackBarControl == null)
                {
                    this._trackBarControl = new TrackBar();
                    this._trackBarControl.Minimum = 0;
                    this._trackBarControl.Maximum = 100;
                    // Both controls share the 0..100 range, so the copied value always fits the
                    // track bar.
                    this._trackBarControl.Value = (int)this.WaveValue_NumericUpDown.Value;
                    this._trackBarControl.ValueChanged += this._trackBarControl_ValueChanged;
                }

                return this._trackBarControl;
            }
        }

        /// <summary>
        /// Assigning the numeric box fires its ValueChanged handler, which does the device write.
        /// For example, dragging to 55 sets the box to 55, and PulseWidth_Set(55) follows.
        /// </summary>
        private void _trackBarControl_ValueChanged(object sender, EventArgs e)
        {
            if ((int)this.WaveValue_NumericUpDown.Value != this.TrackBarControl.Value)
            {
                this.WaveValue_NumericUpDown.Value = this.TrackBarControl.Value;
            }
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
