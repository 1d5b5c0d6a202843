/*
 * Lets the user set the step pulse count for the prepare step of calibration, print its pattern,
 * and turn a measured distance into a base step parameter. Pulse edits are written straight to the
 * prepare-step config. Apply converts the measured distance to head pulses and derives the base
 * step pulse from the ratio of configured to physical pulses. The control subscribes to the shared
 * message processor on Load and unsubscribes on Disposed. Each printer-status message, and one
 * status read at Load, ends in enabling or disabling both buttons. Child controls are created
 * lazily by their properties the first time the layout reaches them.
 */
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Preference;
using Pelvilia.Pcs.DataType.Tools;
using System;
using System.Linq;
using System.Windows.Forms;
using log4net;

namespace Pelvilia.Pcs.UI.Calibration
{
    public partial class CalibrationControl_Step_Prepare : UserControl
    {
        private ILog _log = null;
        /// <summary>
        /// Created on first use and named after the declaring class, so every instance uses the
        /// same class-named logger.
        /// </summary>
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string loggerName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(loggerName);
                }
                return _log;
            }
        }

        public CalibrationControl_Step_Prepare()
        {
            InitializeComponent();

            Initialize();
        }

        private void Initialize()
        {
            // Subscription to the message processor waits for Load and is removed on Disposed, so
            // the shared event stops calling into this control once it is disposed.
            this.Load += new EventHandler(CalibrationControl_Step_Prepare_Load);
            this.Disposed += new EventHandler(CalibrationControl_Step_Prepare_Disposed);

            this.Initialize_Layout();
        }

        #region Event handler

        void CalibrationControl_Step_Prepare_Disposed(object sender, EventArgs e)
        {
            // A new delegate over the same method and target compares equal to the one added in
            // Load, so this removal matches it.
            Pelvilia.Pcs.DataType.Tools.MsgProcessor.Instance.Event_Message -= new Pelvilia.Pcs.DataType.DLLWrap.CM_Callback(Instance_Event_Message);
        }

        void CalibrationControl_Step_Prepare_Load(object sender, EventArgs e)
        {
            Pelvilia.Pcs.DataType.Tools.MsgProcessor.Instance.Event_Message += new Pelvilia.Pcs.DataType.DLLWrap.CM_Callback(Instance_Event_Message);

            // Reads the current status once, so the buttons are set before any status message
            // arrives.
            this.PrinterStatusChanged(PrinterStatusDLL.PrinterStatus_Get());
        }

        /// <summary>
        /// Always returns true and leaves filtering by message id to MessageProc.
        /// </summary>
        private bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            this.MessageProc(messageId, messageBuffer, messageBufferLen);

            return true;
        }

        private int MessageProc(EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            // Only printer-status messages are handled; any other id falls through and returns 0.
            if (messageId == EMessageIdType.PrinterStatus)
            {
                // The buffer is copied into an SPrinterStatusData structure according to its
                // marshalled layout.
                SPrinterStatusData detailInfo = (SPrinterStatusData)System.Runtime.InteropServices.Marshal.PtrToStructure(messageBuffer, typeof(SPrinterStatusData));
                this.PrinterStatusChanged(ref detailInfo);
            }

            return 0;
        }

        #region PrinterStatusChanged

        public EPrinterStatus PrinterStatusType
        {
            get { return _printerStatusType; }
            set { _printerStatusType = value; }
        }
        private EPrinterStatus _printerStatusType;

        /// <summary>
        /// Both overloads store the status and queue the same UI refresh; this one takes the
        /// marshalled message structure, the other a plain status value read at Load.
        /// </summary>
        private int PrinterStatusChanged(ref SPrinterStatusData detailInfo)
        {
            this.PrinterStatusType = detailInfo.printerStatus;

            MethodInvoker method = new MethodInvoker(delegate
            {
                this.UpdateUI_PrinterStatusChanged();
            });
            // The refresh goes through BeginInvoke_Custom rather than running inline, since this
            // path is reached from the message callback.
            this.BeginInvoke_Custom(method);

            return 0;
        }

        private int PrinterStatusChanged(EPrinterStatus printerStatus)
        {
            this.PrinterStatusType = printerStatus;

            MethodInvoker method = new MethodInvoker(delegate
            {
                this.UpdateUI_PrinterStatusChanged();
            });
            this.BeginInvoke_Custom(method);

            return 0;
        }

        #endregion

        #endregion

        private void UpdateUI_PrinterStatusChanged()
        {
            // Button state comes from CanPrint_Get, not from the stored PrinterStatusType.
            bool canPrint = PWCControllerDLL.CanPrint_Get();
            Button_Print.Enabled = canPrint;
            Button_Apply.Enabled = canPrint;
        }

        #region Layout

        private void Initialize_Layout()
        {
            // The grid has two columns; each label is followed by its input, and each button is
            // added with a span of 2 by 1.
            GridLayout layout = new GridLayout(this, 2);
            layout.SetSpacing(4, 4);

            new GridData(Pulse_Label).Layout = layout;
            new GridData(Pulse_Control).Layout = layout;

            new GridData(this.Button_Print, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, false, false, 2, 1).Layout = layout;
            new GridData(ActualDistance_Label).Layout = layout;
            new GridData(ActualDistance_Control).Layout = layout;

            new GridData(this.Button_Apply, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, false, false, 2, 1).Layout = layout;


            this.Size = layout.PreferredContainerSize;
        }

        public Label Pulse_Label
        {
            get
            {
                if (_pulse_Label == null)
                {
                    _pulse_Label = new Label();
                    _pulse_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(Pcs.DataType.Option.Language.EStringResourceId.LeftPulseCountStr);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_pulse_Label);
                }
                return _pulse_Label;
            }
        }
        private Label _pulse_Label;

        public NumericUpDown Pulse_Control
        {
            get
            {
                if (_pulse_Control == null)
                {
                    _pulse_Control = new NumericUpDown();
                    _pulse_Control.TextAlign = HorizontalAlignment.Center;
                    // The range runs from 1000 up to int.MaxValue with no decimals, so casting
                    // Value to int in the ValueChanged handler cannot overflow.
                    _pulse_Control.Minimum = (decimal)1e3;
                    this.Pulse_Control.Maximum = (decimal)int.MaxValue;
                    this.Pulse_Control.DecimalPlaces = 0;

                    SStepConfig_Prepare pulseConfig = new SStepConfig_Prepare();
                    // The handler is attached only after the stored value is loaded, so loading it
                    // does not write it straight back to the config.
                    GlobalConfigDLL.CaliConfig_Step_Prepare_Get(ref pulseConfig);
                    _pulse_Control.Value = pulseConfig.stepPulse;
                    _pulse_Control.ValueChanged += new EventHandler(_pulse_Control_ValueChanged);
                }
                return _pulse_Control;
            }
        }
        private NumericUpDown _pulse_Control;

        private void _pulse_Control_ValueChanged(object sender, EventArgs e)
        {
            SStepConfig_Prepare pulseConfig = new SStepConfig_Prepare();
            // Reads the whole prepare-step config and replaces only stepPulse, so other fields
            // keep their stored values; a failed read throws instead of writing defaults.
            if (!GlobalConfigDLL.CaliConfig_Step_Prepare_Get(ref pulseConfig))
            {
                throw new CustomApplicationException("");
            }
            else
            {
                pulseConfig.stepPulse = (int)Pulse_Control.Value;
                // A non-positive pulse throws before the Set call, leaving the stored config
                // unchanged.
                if(pulseConfig.stepPulse<=0)
                {
                    throw new CustomApplicationException("Pulse cannot be smaller than zero.");
                }
                GlobalConfigDLL.CaliConfig_Step_Prepare_Set(ref pulseConfig);
            }
        }

        public Button Button_Print
        {
            get
            {
                if (_button_Print == null)
                {
                    _button_Print = new Button();
                    _button_Print.Text = FirstConfigDLL.LocalString_StringResource_Get_W(Pcs.DataType.Option.Language.EStringResourceId.Print);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Print);
                    _button_Print.Click += new EventHandler(_button_Print_Click);
                }
                return _button_Print;
            }
        }
        private Button _button_Print;

        /// <summary>
        /// Overwrites only the pulse of the stored base step parameter, writes it back, then queues
        /// the prepare-step pattern.
        /// </summary>
        private void _button_Print_Click(object sender, EventArgs e)
        {
            SSingleStepParam baseParam = GlobalConfigDLL.CaliInfo_Step_BaseStepParam_Get();
            baseParam.pulse = 10;
            GlobalConfigDLL.CaliInfo_Step_BaseStepParam_Set(ref baseParam);
            PrintQueueManager.Instance.PrintPattern(EPrintType.Pattern_Step_Prepare);
        }

        public Label ActualDistance_Label
        {
            get
            {
                if (_actualDistance_Label == null)
                {
                    _actualDistance_Label = new Label();
                    // Appends the abbreviation of the current length unit, which is the unit Apply
                    // reads the distance in.
                    _actualDistance_Label.Text = FirstConfigDLL.LocalString_StringResource_Get_W(Pcs.DataType.Option.Language.EStringResourceId.ActualDistance) + "(" + LengthUnitHelper.Abbreviation_Of_CurLengthUnit + ")";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_actualDistance_Label);
                }
                return _actualDistance_Label;
            }
        }
        private Label _actualDistance_Label;

        public NumericUpDown ActualDistance_Control
        {
            get
            {
                if (_actualDistance_Control == null)
                {
                    _actualDistance_Control = new NumericUpDown();
                    _actualDistance_Control.TextAlign = HorizontalAlignment.Center;
                    // A value of 0 is accepted here and rejected only in Apply.
                    _actualDistance_Control.DecimalPlaces = 2;
                    _actualDistance_Control.Minimum = 0;
                    _actualDistance_Control.Maximum = decimal.MaxValue;
                }
                return _actualDistance_Control;
            }
        }
        private NumericUpDown _actualDistance_Control;

        public Button Button_Apply
        {
            get
            {
                if (_button_Apply == null)
                {
                    _button_Apply = new Button();
                    _button_Apply.Text = FirstConfigDLL.LocalString_StringResource_Get_W(Pcs.DataType.Option.Language.EStringResourceId.Apply);
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_Apply);
                    _button_Apply.Click += new EventHandler(_button_Apply_Click);
                }
                return _button_Apply;
            }
        }
        private Button _button_Apply;

        private void _button_Apply_Click(object sender, EventArgs e)
        {
            // Converts the entry from the current length unit to millimetres, then to inches by
            // dividing by 25.4.
            float actualDistance_mm = LengthUnitHelper.CurrentUnitValue_2_Millimeter((float)ActualDistance_Control.Value);
            float actualDistance_inch = actualDistance_mm / 25.4f;

            int headResolution = GlobalConfigDLL.CartInfo_HeadResolution_Y_Get();

            // Inches times the head's Y resolution, truncated toward zero and clamped at 0; for
            // example 50.8 mm is 2 inches, and at a resolution of 600 that gives 1200 pulses.
            int physical_pule = Math.Max(0, (int)(actualDistance_inch * headResolution));

            // A zero distance, or one under a single pulse, shows a warning and stops before
            // anything is written.
            if (physical_pule <= 0)
            {
                MessageBox.Show(this, FirstConfigDLL.LocalString_StringResource_Get_W(Pcs.DataType.Option.Language.EStringResourceId.Alert_RightParamValue), "Tip", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            double multiple = 0;
            if (physical_pule > 0)
            {
                // Configured pulses per physical pulse; with Pulse_Control at 2400 and 1200
                // physical pulses this is 2.0.
                multiple = (double)Pulse_Control.Value / physical_pule;
            }

            SSingleStepParam stepInfo = new SSingleStepParam();
            stepInfo.correctDetailNozzle = 0;
            stepInfo.headNozzle = GlobalConfigDLL.CaliConfig_Step_BaseStepHeadNozzleCount_Max();
            // Scales the maximum head nozzle count by that ratio and truncates; 180 nozzles at 2.0
            // gives a pulse of 360.
            stepInfo.pulse = (int)(stepInfo.headNozzle * multiple);
            // A rejected Set shows the same warning as an invalid distance.
            if (!GlobalConfigDLL.CaliInfo_Step_BaseStepParam_Set(ref stepInfo))
            {
                MessageBox.Show(this, FirstConfigDLL.LocalString_StringResource_Get_W(Pcs.DataType.Option.Language.EStringResourceId.Alert_RightParamValue), "Tip", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }
        #endregion
    }
}
