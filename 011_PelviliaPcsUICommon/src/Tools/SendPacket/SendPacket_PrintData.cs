/*
 * Provides a test panel that sends one print-data packet through
 * NetworkCommonDLL.SendPacket_PrintData. The packet carries a band index and a frame index from
 * two numeric boxes, a byte array parsed from hex text, and the state of a checksum check box.
 * Every control is created lazily by its property, and Initialize_Layout first builds them all by
 * reading each one. The click handler parses all the text first and only then calls the native
 * function; if the call returns false, it shows "failure.".
 */
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Common.Tools.SendPacket
{
    public class SendPacket_PrintData : UserControl
    {
        Label _current_BandIndex_Label;
        NumericUpDown _current_BandIndex_Control;
        Label _current_FrameIndex_Label;
        NumericUpDown _current_FrameIndex_Control;
        Label _bandData_Label;
        TextBox _bandData_Control;
        CheckBox _correctCheckSum_CheckBox;
        Button _button_SendPrintData;

        public SendPacket_PrintData()
        {
            InitializeComponent();

            Initialize();
        }

        private void Initialize()
        {
            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // With four columns, the first row holds the two label/box pairs. The band-data label
            // and its text box, which spans three columns, fill the second row; the check box
            // takes a full row; and the button sits alone on the last row.
            GridLayout gl = new GridLayout(this, 4);
            gl.SetMargins(0, 0, 0, 0);
            gl.SetSpacing(4, 4);
            new GridData(Current_BandIndex_Label).Layout = gl;
            new GridData(Current_BandIndex_Control).Layout = gl;
            new GridData(Current_FrameIndex_Label).Layout = gl;
            new GridData(Current_FrameIndex_Control).Layout = gl;
            new GridData(BandData_Label).Layout = gl;
            // The text box spans the three columns to the right of its label, so the label and the
            // box together make exactly one four-column row.
            new GridData(BandData_Control, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 3, 1).Layout = gl;
            new GridData(CorrectCheckSum_CheckBox, GridLayoutHAlignment.Fill, GridLayoutVAlignment.Center, true, false, 4, 1).Layout = gl;
            new GridData(Button_SendPrintData).Layout = gl;
            this.Size = gl.PreferredContainerSize;
        }

        #region Property
        public Label Current_BandIndex_Label
        {
            get
            {
                if (_current_BandIndex_Label == null)
                {
                    _current_BandIndex_Label = new Label();
                    _current_BandIndex_Label.Text = "Current_BandIndex";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_current_BandIndex_Label);
                }
                return _current_BandIndex_Label;
            }
        }

        public NumericUpDown Current_BandIndex_Control
        {
            get
            {
                if (_current_BandIndex_Control == null)
                {
                    _current_BandIndex_Control = new NumericUpDown();
                    // The full decimal range lets any number be typed, but the click handler's
                    // UInt32 cast accepts only 0 to 4294967295 and throws OverflowException for
                    // anything outside that.
                    _current_BandIndex_Control.Minimum = Decimal.MinValue;
                    _current_BandIndex_Control.Maximum = Decimal.MaxValue;
                    _current_BandIndex_Control.DecimalPlaces = 0;
                    _current_BandIndex_Control.TextAlign = HorizontalAlignment.Center;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_current_BandIndex_Control);
                }
                return _current_BandIndex_Control;
            }
        }

        public Label Current_FrameIndex_Label
        {
            get
            {
                if (_current_FrameIndex_Label == null)
                {
                    _current_FrameIndex_Label = new Label();
                    _current_FrameIndex_Label.Text = "Target_FrameIndex";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_current_FrameIndex_Label);
                }
                return _current_FrameIndex_Label;
            }
        }

        public NumericUpDown Current_FrameIndex_Control
        {
            get
            {
                if (_current_FrameIndex_Control == null)
                {
                    _current_FrameIndex_Control = new NumericUpDown();
                    _current_FrameIndex_Control.Minimum = Decimal.MinValue;
                    _current_FrameIndex_Control.Maximum = Decimal.MaxValue;
                    _current_FrameIndex_Control.DecimalPlaces = 0;
                    _current_FrameIndex_Control.TextAlign = HorizontalAlignment.Center;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_current_FrameIndex_Control);
                }
                return _current_FrameIndex_Control;
            }
        }

        public Label BandData_Label
        {
            get
            {
                if (_bandData_Label == null)
                {
                    _bandData_Label = new Label();
                    _bandData_Label.Text = "BandData";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_bandData_Label);
                }
                return _bandData_Label;
            }
        }

        public TextBox BandData_Control
        {
            get
            {
                if (_bandData_Control == null)
                {
                    _bandData_Control = new TextBox();
                }
                return _bandData_Control;
            }
        }

        public CheckBox CorrectCheckSum_CheckBox
        {
            get
            {
                if (_correctCheckSum_CheckBox == null)
                {
                    _correctCheckSum_CheckBox = new CheckBox();
                    _correctCheckSum_CheckBox.Text = "Correct CheckSum";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_correctCheckSum_CheckBox);
                }
                return _correctCheckSum_CheckBox;
            }
        }

        public Button Button_SendPrintData
        {
            get
            {
                if (_button_SendPrintData == null)
                {
                    _button_SendPrintData = new Button();
                    _button_SendPrintData.Text = "SendPrintData";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_SendPrintData);
                    // Subscribed only when the button is created, so repeated reads of the
                    // property do not add duplicate click handlers.
                    _button_SendPrintData.Click += _button_SendPrintData_Click;
                }
                return _button_SendPrintData;
            }
        }

        private void _button_SendPrintData_Click(object sender, EventArgs e)
        {
            // (1)Convert the entered hex text into the bytes to be sent.
            string[] strArr = BandData_Control.Text.Trim().Split(" ,".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            // Bytes are collected in the order they were typed, so that order is the order in the
            // sent array.
            List<byte> dByteList = new List<byte>();
            foreach (string str in strArr)
            {
                // The text is trimmed and split on spaces and commas, with empty pieces dropped,
                // so "0A, ff 3" gives tokens "0A", "ff" and "3", which parse to 0x0A, 0xFF and
                // 0x03. A token such as "1FF" throws OverflowException, and a "0x" prefix or a tab
                // inside a token throws FormatException. Either exception leaves this handler
                // before any packet is sent.
                byte data = Byte.Parse(str, NumberStyles.HexNumber);
                dByteList.Add(data);
            }
            // If the text is empty or contains only separators, this produces an empty array, and
            // the packet is still sent with no band bytes.
            byte[] bands = dByteList.ToArray();

            // (2)Send packet for Print Data.
            if (NetworkCommonDLL.SendPacket_PrintData(
                (UInt32)Current_BandIndex_Control.Value,
                (UInt32)Current_FrameIndex_Control.Value,
                bands,
                CorrectCheckSum_CheckBox.Checked) == false)
            {
                // The message appears only when the native call returns false. Parse or cast
                // exceptions raised earlier never reach this point.
                MessageBox.Show(this, "failure.");
            }
        }
        #endregion

        #region Component Designer generated code
        private IContainer components = null;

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
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
        #endregion
    }
}
