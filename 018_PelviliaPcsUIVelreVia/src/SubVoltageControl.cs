/*
 * Edits one voltage segment of a wave: start and end voltage as percentages of a standard voltage,
 * plus a duration in microseconds, all backed by the SWaveData held in a CWaveDataWrapper. Each
 * box is created and seeded from the wrapper's waveData the first time its property is read, and
 * the layout pass in the constructor makes those first reads. Editing a percent recomputes the
 * matching voltage box, which is disabled for direct input. UpdateWaveData_2_UI_UIThread copies
 * waveData into the voltage and duration boxes. UpdateUI_2_WaveData writes those boxes back as a
 * new SWaveData, with the duration snapped to 0.05 steps.
 */
using System;
using System.Windows.Forms;

using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using log4net;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.VelreVia
{
    public partial class SubVoltageControl : UserControl
    {
        ILog _log;
        Label _label_EndPercent;
        Label _label_EndVoltage;
        NumericUpDown _control_EndVoltage;
        Label _label_Duration;
        Label _label_StartVoltage;
        Label _label_StartPercent;
        NumericUpDown _control_Duration;
        NumericUpDown _control_StartPercent;
        NumericUpDown _control_EndPercent;
        NumericUpDown _control_StartVoltage;

        Label _label_Main;
        string _mainName;

        public CWaveDataWrapper _waveDataWrapper;

        /// <summary>
        /// Divisor for the initial percent values and factor in the percent handlers; it is -1 only
        /// until the constructor assigns the caller's value.
        /// </summary>
        private float _standardVoltage = -1;


        public SubVoltageControl(CWaveDataWrapper waveDataWrapper,float standardVoltage)
        {
            InitializeComponent();

            // Both assignments must come before Initialize, because the layout's first access to
            // the percent and voltage properties builds those boxes from WaveDataWrapper.waveData
            // and StandardVoltage. A null wrapper is replaced by a new CWaveDataWrapper through
            // the property getter.
            WaveDataWrapper = waveDataWrapper;
            StandardVoltage = standardVoltage;

            Initialize();
        }

        /// <summary>
        /// Creates the logger on the first call, named after the type that declares this property,
        /// and reuses it afterwards.
        /// </summary>
        ILog log
        {
            get
            {
                if (_log == null)
                {
                    string className = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(className);
                }

                return _log;
            }
        }

        private void Initialize()
        {
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // Cells are added in reading order, each label followed by its box, all with Fill
            // alignment and horizontal grab so the boxes widen with the control; the duration pair
            // comes last. Size is read from the layout only after all ten cells are in, so the
            // preferred size covers every one of them.
            GridLayout layout = new GridLayout(this, 4);
            layout.SetSpacing(4, 4);

            new GridData(this.Label_StartPercent, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = layout;
            new GridData(this.Control_StartPercent, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = layout;
            new GridData(this.Label_StartVoltage, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = layout;
            new GridData(this.Control_StartVoltage, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = layout;

            new GridData(Label_EndPercent, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = layout;
            new GridData(this.Control_EndPercent, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = layout;
            new GridData(Label_EndVoltage, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = layout;
            new GridData(Control_EndVoltage, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = layout;

            new GridData(this.Label_Duration, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = layout;
            new GridData(this.Control_Duration, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false).Layout = layout;

            this.Size = layout.PreferredContainerSize;
        }

        public Label Label_EndPercent
        {
            get
            {
                if (_label_EndPercent == null)
                {
                    _label_EndPercent = new Label();
                    _label_EndPercent.Text = "End Percent(%)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_label_EndPercent);
                }
                return _label_EndPercent;
            }
        }

        public Label Label_EndVoltage
        {
            get
            {
                if (_label_EndVoltage == null)
                {
                    _label_EndVoltage = new Label();
                    _label_EndVoltage.Text = "End Voltage(V)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_label_EndVoltage);
                }
                return _label_EndVoltage;
            }
        }

        public NumericUpDown Control_EndVoltage
        {
            get
            {
                if (_control_EndVoltage == null)
                {
                    _control_EndVoltage = new NumericUpDown();
                    _control_EndVoltage.Minimum = 0;
                    // Holds 0 to 1000 volts with two decimals; a seeded or derived value outside
                    // that range makes the Value assignment throw ArgumentOutOfRangeException.
                    _control_EndVoltage.Maximum = 1000;
                    _control_EndVoltage.DecimalPlaces = 2;
                    _control_EndVoltage.TextAlign = HorizontalAlignment.Center;
                    _control_EndVoltage.Value = (decimal)WaveDataWrapper.waveData.endVoltage;
                    _control_EndVoltage.Enabled = false;                    //后面会根据百分比来动态调整
                    GlobalOption.Instance.SetFont_AdjustControlSize(_control_EndVoltage);
                }
                return _control_EndVoltage;
            }
        }

        public Label Label_Duration
        {
            get
            {
                if (_label_Duration == null)
                {
                    _label_Duration = new Label();
                    _label_Duration.Text = "Duration(us)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_label_Duration);
                }
                return _label_Duration;
            }
        }

        public Label Label_StartVoltage
        {
            get
            {
                if (_label_StartVoltage == null)
                {
                    _label_StartVoltage = new Label();
                    _label_StartVoltage.Text = "Start Voltage(V)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_label_StartVoltage);
                }
                return _label_StartVoltage;
            }
        }

        public Label Label_StartPercent
        {
            get
            {
                if (_label_StartPercent == null)
                {
                    _label_StartPercent = new Label();
                    _label_StartPercent.Text = "Start Percent(%)";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_label_StartPercent);
                }
                return _label_StartPercent;
            }
        }

        public NumericUpDown Control_Duration
        {
            get
            {
                if (_control_Duration == null)
                {
                    _control_Duration = new NumericUpDown();
                    _control_Duration.Minimum = 0;
                    // Holds 0 to 1000 microseconds with two decimals and starts from
                    // waveData.time_us unchanged; snapping to 0.05 happens only when WaveData is
                    // read.
                    _control_Duration.Maximum = 1000;
                    _control_Duration.DecimalPlaces = 2;
                    _control_Duration.TextAlign = HorizontalAlignment.Center;
                    _control_Duration.Value = (decimal)WaveDataWrapper.waveData.time_us;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_control_Duration);
                }
                return _control_Duration;
            }
        }

        public NumericUpDown Control_StartPercent
        {
            get
            {
                if (_control_StartPercent == null)
                {
                    _control_StartPercent = new NumericUpDown();
                    _control_StartPercent.Minimum = 0;
                    _control_StartPercent.Maximum = 100;
                    _control_StartPercent.DecimalPlaces = 2;
                    _control_StartPercent.TextAlign = HorizontalAlignment.Center;
                    // The starting percent is startVoltage / StandardVoltage * 100, computed in
                    // float, so 12 V over a 24 V standard gives 50. The result must fall between 0
                    // and 100 or the assignment throws.
                    _control_StartPercent.Value = (decimal)(WaveDataWrapper.waveData.startVoltage/StandardVoltage * 100);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_control_StartPercent);
                    // The handler is attached after Value is seeded, so setting the initial
                    // percent does not rewrite the start voltage box.
                    _control_StartPercent.ValueChanged += _control_StartPercent_ValueChanged;
                }
                return _control_StartPercent;
            }
        }

        void _control_StartPercent_ValueChanged(object sender, EventArgs e)
        {
            
            // Derives the start voltage from the percent in decimal arithmetic: with a 24 V
            // standard, 75 percent gives 24 * 75 / 100 = 18. Reading Control_StartVoltage here
            // creates that box if it does not exist yet.
            Control_StartVoltage.Value = (decimal)(StandardVoltage) * Control_StartPercent.Value /100;
        }

        public NumericUpDown Control_EndPercent
        {
            get
            {
                if (_control_EndPercent == null)
                {
                    _control_EndPercent = new NumericUpDown();
                    _control_EndPercent.Minimum = 0;
                    _control_EndPercent.Maximum = 100;
                    _control_EndPercent.DecimalPlaces = 2;
                    _control_EndPercent.TextAlign = HorizontalAlignment.Center;
                    // Uses the same derivation as the start percent, applied to endVoltage: 18 V
                    // over a 24 V standard gives 75.
                    _control_EndPercent.Value = (decimal)(WaveDataWrapper.waveData.endVoltage / StandardVoltage * 100);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_control_EndPercent);
                    _control_EndPercent.ValueChanged += _control_EndPercent_ValueChanged;
                }
                return _control_EndPercent;
            }
        }

        void _control_EndPercent_ValueChanged(object sender, EventArgs e)
        {
            // Uses the same formula as the start handler, so 40 percent of a 24 V standard sets
            // the end voltage box to 9.6.
            Control_EndVoltage.Value = (decimal)(StandardVoltage) * Control_EndPercent.Value / 100;
        }

        public NumericUpDown Control_StartVoltage
        {
            get
            {
                if (_control_StartVoltage == null)
                {
                    _control_StartVoltage = new NumericUpDown();
                    _control_StartVoltage.Minimum = 0;
                    // Holds 0 to 100 volts with two decimals; the seeded waveData.startVoltage and
                    // every value pushed by the start percent handler must stay inside that range.
                    _control_StartVoltage.Maximum = 100;
                    _control_StartVoltage.DecimalPlaces = 2;
                    _control_StartVoltage.TextAlign = HorizontalAlignment.Center;
                    _control_StartVoltage.Value = (decimal)WaveDataWrapper.waveData.startVoltage;
                    _control_StartVoltage.Enabled = false;                    //后面会根据百分比来动态调整
                    GlobalOption.Instance.SetFont_AdjustControlSize(_control_StartVoltage);
                    _control_StartVoltage.ValueChanged += _control_StartVoltage_ValueChanged;
                }
                return _control_StartVoltage;
            }
        }

        void _control_StartVoltage_ValueChanged(object sender, EventArgs e)
        {
           
        }

        public Label Label_Main
        {
            get
            {
                if (_label_Main == null)
                {
                    _label_Main = new Label();
                    // The text is copied from MainName once, when the label is created; setting
                    // MainName afterwards leaves an existing label unchanged.
                    _label_Main.Text = MainName;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_label_Main);
                }
                return _label_Main;
            }
        }

        public string MainName
        {
            get
            {
                return _mainName;
            }

            set
            {
                _mainName = value;
            }
        }
        #region 数据相关的


        private void UpdateWaveData_2_UI()
        {
            // Copies only the two voltages and the duration. The percent boxes keep their previous
            // values, because setting a voltage box does not feed back into them.
            Control_StartVoltage.Value = (decimal)WaveDataWrapper.waveData.startVoltage;
            Control_EndVoltage.Value = (decimal)WaveDataWrapper.waveData.endVoltage;
            Control_Duration.Value = (decimal)WaveDataWrapper.waveData.time_us;

        }

        public void UpdateWaveData_2_UI_UIThread()
        {
            // Wraps UpdateWaveData_2_UI in a MethodInvoker and hands it to BeginInvoke_Custom
            // instead of calling it directly.
            MethodInvoker invoker = new MethodInvoker(
                   delegate
                   {
                       UpdateWaveData_2_UI();
                   }
               );

            this.BeginInvoke_Custom(invoker);
        }

        public void UpdateUI_2_WaveData()
        {
            // Replaces the whole waveData with a fresh SWaveData from the WaveData getter. Only
            // start voltage, end voltage and time_us come from the UI; every other member keeps
            // what new SWaveData() gives it.
            WaveDataWrapper.waveData = WaveData;
        }

  
        #endregion

        public float StandardVoltage
        {
            get
            {
                return _standardVoltage;
            }

            set
            {
                _standardVoltage = value;
            }
        }

        public CWaveDataWrapper WaveDataWrapper
        {
            get
            {
                // The getter never returns null: a missing wrapper is replaced by a new
                // CWaveDataWrapper and kept until the setter swaps it out.
                if (_waveDataWrapper == null)
                {
                    _waveDataWrapper = new CWaveDataWrapper();
                }
                return _waveDataWrapper;
            }

            set
            {
                _waveDataWrapper = value;
            }
        }

        private SWaveData WaveData
        {
            get
            {
                // Builds a new SWaveData from the three boxes on every read, so callers get a
                // snapshot rather than a live link.
                SWaveData data = new SWaveData();

                data.startVoltage = (float)Control_StartVoltage.Value;
                data.endVoltage = (float)Control_EndVoltage.Value;
                data.time_us = (float)Control_Duration.Value;

                // The clamp raises anything below 0.05, including 0, to 0.05 before rounding.
                data.time_us = Math.Max(data.time_us, 0.05f);
                // Rounds to the nearest multiple of 0.05. For 1.23: 1.23 / 0.05 = 24.6, plus 0.5
                // gives 25.1, truncated to 25, times 0.05 gives 1.25.
                data.time_us = (float)((int)(data.time_us / 0.05 + 0.5) * 0.05);

                return data;
            }
            set
            {
                // The setter writes the three boxes directly; the percent boxes are not
                // recalculated from the new voltages.
                Control_StartVoltage.Value = (decimal)value.startVoltage;
                Control_EndVoltage.Value = (decimal)value.endVoltage;
                Control_Duration.Value = (decimal)value.time_us;
            }
        }

       
    }
}
