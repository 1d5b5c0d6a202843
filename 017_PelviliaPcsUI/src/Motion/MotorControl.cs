/*
 * Lays out four motion-test panels side by side and listens for printer messages from the shared
 * MsgProcessor. The constructor applies the designer defaults, then Initizlize sets the font,
 * creates the panels through their lazy properties while arranging them in a horizontal row, and
 * hooks Load and Disposed. The message handler is attached on Load and detached on Disposed, so
 * the singleton only calls in while the control is alive. Incoming messages are filtered by id and
 * only printer status is decoded.
 */
namespace Pelvilia.Pcs.UI.Motion
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    // For Logger
    using log4net;

    // For Log
    using Pelvilia.Pcs.DataType.Tools;
    using Pelvilia.Pcs.DataType.Option.Language;
    using Pelvilia.Pcs.DataType.DLLWrap;
    using Pelvilia.Pcs.UI.MotionTester;

    // For Layout
    using Pelvilia.Common.UI.Layout;
    using Pelvilia.Pcs.DataType.Option;

    public class MotorControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        #region Constructor

        public MotorControl()
        {
            InitializeComponent();
            Initizlize();

        }

        #endregion

        #region Log

        private ILog _log = null;

        /// <summary>
        /// Logger resolved on first use; GetCurrentMethod inside this getter gives MotorControl as
        /// the declaring type, so the logger is named after this class's full name.
        /// </summary>
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string classFullName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(classFullName);
                }
                return _log;
            }
        }

        #endregion

        #region Initizlize
        void Initizlize()
        {
            this.Font = GlobalOption.Instance.Font;

            Initialize_Layout();

            Load += new EventHandler(MotorControl_Load);
            Disposed += new EventHandler(MotorControl_Disposed);
        }

        void Initialize_Layout()
        {
            RowLayout layout = new RowLayout(this, Orientation.Horizontal);
            layout.SetSpacing(4, 4);
            layout.SetMargins(8, 8, 8, 8);

            // Reading each panel property here is what first creates that panel and hands it to
            // the row layout.
            new RowData(this.MotorMoveControl).Layout = layout;
            new RowData(this.CheckMotorPositionControl).Layout = layout;
            new RowData(this.GearRatioControl).Layout = layout;
            new RowData(this.SimulatePrintControl).Layout = layout;
            // The client size follows the layout's preferred size, overriding the designer's
            // 908x354; MotionTesterForm then sizes itself from this.
            this.ClientSize = layout.PreferredContainerSize;
        }
        #endregion

        #region Form Event

        void MotorControl_Load(object sender, EventArgs e)
        {
            // Subscribing on Load rather than in the constructor means no messages are handled
            // before the control is first shown.
            MsgProcessor.Instance.Event_Message += Instance_Event_Message;
        }

        void MotorControl_Disposed(object sender, EventArgs e)
        {
            // Detaching from the singleton stops it holding a reference to this control and
            // calling into it after disposal.
            MsgProcessor.Instance.Event_Message -= Instance_Event_Message;
            this.Disposed -= MotorControl_Disposed;
        }
        #endregion

        #region Event Callback

        /// <summary>
        /// Always reports the message as handled with true, whatever MessageProc returns.
        /// </summary>
        bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            MessageProc(messageId, messageBuffer, messageBufferLen);

            return true;
        }



        /// <summary>
        /// Only PrinterStatus is decoded: the unmanaged buffer is copied into an SPrinterStatusData
        /// struct with Marshal.PtrToStructure; every other id falls to default and is ignored.
        /// Returns 0 in every case.
        /// </summary>
        int MessageProc(EMessageIdType messageId, IntPtr messageBuffer, uint messageBufferLen)
        {
            switch (messageId)
            {
                case EMessageIdType.PrinterStatus:
                    SPrinterStatusData detailInfo = (SPrinterStatusData)System.Runtime.InteropServices.Marshal.PtrToStructure(messageBuffer, typeof(SPrinterStatusData));
                    PrinterStatusChanged(detailInfo);
                    break;
                default:
                    break;
            }

            return 0;
        }

        int PrinterStatusChanged(SPrinterStatusData detailInfo)
        {
            return 0;
        }
        #endregion

        #region MotorMoveControl
        /// <summary>
        /// Each panel field is filled lazily by its property; Initialize_Layout reads all four, so
        /// all of them exist after construction.
        /// </summary>
        private MotorMoveControl _motorMoveControl = null;

        public MotorMoveControl MotorMoveControl
        {
            get
            {
                if (_motorMoveControl == null)
                {
                    _motorMoveControl = new MotorMoveControl();
                }
                return _motorMoveControl;
            }
        }
        #endregion

        #region GearRatioControl
        private GearRatioControl _gearRatioControl = null;

        public GearRatioControl GearRatioControl
        {
            get
            {
                if (_gearRatioControl == null)
                {
                    _gearRatioControl = new GearRatioControl();
                }
                return _gearRatioControl;
            }
        }
        #endregion

        #region CheckMotorPositionControl
        private CheckMotorPositionControl _checkMotorPositionControl = null;

        public CheckMotorPositionControl CheckMotorPositionControl
        {
            get
            {
                if (_checkMotorPositionControl == null)
                {
                    _checkMotorPositionControl = new CheckMotorPositionControl();
                }
                return _checkMotorPositionControl;
            }
        }
        #endregion

        #region SimulatePrintControl
        private SimulatePrintControl _simulatePrintControl = null;

        public SimulatePrintControl SimulatePrintControl
        {
            get
            {
                if (_simulatePrintControl == null)
                {
                    _simulatePrintControl = new SimulatePrintControl();
                }
                return _simulatePrintControl;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MotorControl";
            this.Size = new System.Drawing.Size(908, 354);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
