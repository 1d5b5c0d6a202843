/*
 * Tracks the printer status and drives one centered label from it. On Load the status is read once
 * from the printer status DLL, and the control then subscribes to the message processor, which
 * delivers later changes as PrinterStatus messages. Every status assignment goes through
 * PrinterStatusType's setter, which queues the label update through the invoke helper. The
 * subscription is removed when the control is disposed.
 */
using System;
using System.Windows.Forms;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using System.Drawing;
using Pelvilia.Pcs.DataType.Tools;
using System.Runtime.InteropServices;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;

namespace Pelvilia.Pcs.UI.Main.CustomControl
{
    /// <summary>
    /// Shows the board's MAC address once the printer reports Ready, and clears it when the
    /// printer starts printing.
    /// </summary>
    public class MacIdControl : UserControl
    {
        System.ComponentModel.IContainer components;

        public MacIdControl()
        {
            InitializeComponent();
            this.Initialize();
        }

        void Initialize()
        {
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;

            Load += MacIdControl_Load;
            // Unsubscribing on Disposed stops the shared message processor from calling into a
            // disposed control and from keeping it referenced.
            Disposed += MacIdControl_Disposed;

            Initialize_Layout();
        }

        void MacIdControl_Load(object sender, EventArgs e)
        {
            PrinterStatusType = PrinterStatusDLL.PrinterStatus_Get();

            MsgProcessor.Instance.Event_Message += Instance_Event_Message;
        }

        void MacIdControl_Disposed(object sender, EventArgs e)
        {
            MsgProcessor.Instance.Event_Message -= Instance_Event_Message;
        }

        #region Message

        /// <summary>
        /// Returns true for every message; MessageProc does the work and its return value is
        /// ignored.
        /// </summary>
        bool Instance_Event_Message(IntPtr customParam, EMessageIdType messageId, IntPtr messageBuffer, UInt32 messageBufferLen)
        {
            MessageProc(messageId, messageBuffer, messageBufferLen);
            return true;
        }

        int MessageProc(EMessageIdType messageId, IntPtr messageBuffer, UInt32 messageBufferLen)
        {
            switch (messageId)
            {
                case EMessageIdType.PrinterStatus:
                    {
                        // Copies the unmanaged buffer into a managed SPrinterStatusData; only
                        // PrinterStatus messages are read, and every other ID falls through
                        // unchanged.
                        SPrinterStatusData detailInfo = (SPrinterStatusData)(Marshal.PtrToStructure(messageBuffer, typeof(SPrinterStatusData)));
                        PrinterStatusChanged(detailInfo);
                    }
                    break;
            }
            return 0;
        }

        int PrinterStatusChanged(SPrinterStatusData detailInfo)
        {
            PrinterStatusType = detailInfo.printerStatus;
            return 0;
        }

        #endregion


        EPrinterStatus _printerStatusType;
        /// <summary>
        /// Setting the status, even to the same value, always queues a content update.
        /// </summary>
        public EPrinterStatus PrinterStatusType
        {
            get
            {
                return _printerStatusType;
            }
            set
            {
                _printerStatusType = value;
                UpdateContent_UIThread();
            }
        }

        /// <summary>
        /// Passes the update to StaticHelper.BeginInvoke_Custom with this control, so the label
        /// changes through the control's invoke path rather than directly on the thread that set
        /// the status.
        /// </summary>
        void UpdateContent_UIThread()
        {
            MethodInvoker invoker = new MethodInvoker(() =>
            {
                UpdateContent();
            });
            StaticHelper.BeginInvoke_Custom(this, invoker);
        }

        /// <summary>
        /// Ready shows the MAC and Printing clears the label; any other status leaves the last text
        /// in place.
        /// </summary>
        void UpdateContent()
        {
            if (PrinterStatusType == EPrinterStatus.Ready)
            {
                byte[] macId = NetworkCommonDLL.BoardMac_Address_Get();
                // BitConverter.ToString writes each byte as two uppercase hex digits joined by
                // hyphens, so bytes 0x0A and 0xFF give 0A-FF.
                Content_Label.Text = BitConverter.ToString(macId);
                // The layouts keep this control at the size of its first text; the address is
                // longer, so the control is kept at least as large as the address needs.
                this.MinimumSize = Content_Label.GetPreferredSize(Size.Empty);
                return;
            }
            if (PrinterStatusType == EPrinterStatus.Printing)
            {
                Content_Label.Text = "";
                return;
            }
        }

        void Initialize_Layout()
        {
            // A single column whose one cell lets the label fill and grow in both directions.
            GridLayout layout = new GridLayout(this, 1);
            layout.SetSpacing(4, 4);

            new GridData(Content_Label, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Fill, true, true).Layout = layout;

            this.Size = layout.PreferredContainerSize;
        }

        #region Font

        System.Drawing.Font _customFont;
        /// <summary>
        /// Created once and passed to the label's font-based sizing.
        /// </summary>
        public System.Drawing.Font CustomFont
        {
            get
            {
                if (_customFont == null)
                {
                    _customFont = new Font("黑体", 15.00f, FontStyle.Regular);
                }
                return _customFont;
            }
        }

        #endregion


        #region Content

        Label _content_Label;
        public Label Content_Label
        {
            get
            {
                if (_content_Label == null)
                {
                    _content_Label = new Label();
                    _content_Label.TextAlign = ContentAlignment.MiddleCenter;
                    // Placeholder shown until the first Ready status arrives.
                    _content_Label.Text = "_Mac_XX_";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_content_Label, CustomFont);
                }
                return _content_Label;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
