/*
 * Provides a test panel that asks NetworkCommonDLL.SendPacket_BandDataInfo_Check for four band and
 * frame counters and shows them in numeric boxes. Each label, box and the button is created lazily
 * by its property the first time it is read. Initialize_Layout reads all of them, so they are
 * built and placed in the grid together. The click handler fills four zeroed UInt32 locals through
 * ref parameters, shows "failure." if the call returns false, and then writes the locals into the
 * boxes either way.
 */
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Common.Tools.SendPacket
{
    public class SendPacket_BandInfo_Check : UserControl
    {
        /// <summary>
        /// Backing fields for the lazy properties below. Each stays null until its getter runs, and
        /// Initialize_Layout is what first runs every getter.
        /// </summary>
        Label _target_BandIndex_Label;
        NumericUpDown _target_BandIndex_Control;
        Label _target_FrameCount_Label;
        NumericUpDown _target_FrameCount_Control;
        Label _current_BandIndex_Label;
        NumericUpDown _current_BandIndex_Control;
        Label _current_FrameIndex_Label;
        NumericUpDown _current_FrameIndex_Control;
        Button _button_BandInfo_Check;

        public SendPacket_BandInfo_Check()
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
            // With eight columns, the four label/box pairs fill the first row and the button, as
            // the ninth cell, wraps to the start of the second row. The order of the GridData
            // lines therefore sets the visual order.
            GridLayout gl = new GridLayout(this, 8);
            gl.SetMargins(0, 0, 0, 0);
            gl.SetSpacing(4, 4);
            new GridData(Target_BandIndex_Label).Layout = gl;
            new GridData(Target_BandIndex_Control).Layout = gl;
            new GridData(Target_FrameCount_Label).Layout = gl;
            new GridData(Target_FrameCount_Control).Layout = gl;
            new GridData(Current_BandIndex_Label).Layout = gl;
            new GridData(Current_BandIndex_Control).Layout = gl;
            new GridData(Current_FrameIndex_Label).Layout = gl;
            new GridData(Current_FrameIndex_Control).Layout = gl;
            new GridData(Button_BandInfo_Check).Layout = gl;
            // This must follow every GridData line, because the preferred size is calculated only
            // from the cells registered so far.
            this.Size = gl.PreferredContainerSize;
        }

        #region Property
        public Label Target_BandIndex_Label
        {
            get
            {
                if (_target_BandIndex_Label == null)
                {
                    _target_BandIndex_Label = new Label();
                    _target_BandIndex_Label.Text = "Target_BandIndex";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_target_BandIndex_Label);
                }
                return _target_BandIndex_Label;
            }
        }

        public NumericUpDown Target_BandIndex_Control
        {
            get
            {
                if (_target_BandIndex_Control == null)
                {
                    _target_BandIndex_Control = new NumericUpDown();
                    // The range is set to the full decimal span. The handler can then assign any
                    // UInt32 (0 to 4294967295) to Value without hitting the
                    // ArgumentOutOfRangeException that NumericUpDown throws for values outside
                    // Minimum or Maximum.
                    _target_BandIndex_Control.Minimum = Decimal.MinValue;
                    _target_BandIndex_Control.Maximum = Decimal.MaxValue;
                    // Zero decimal places shows whole numbers only, which matches the integer
                    // counters written into the box.
                    _target_BandIndex_Control.DecimalPlaces = 0;
                    _target_BandIndex_Control.TextAlign = HorizontalAlignment.Center;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_target_BandIndex_Control);
                }
                return _target_BandIndex_Control;
            }
        }

        public Label Target_FrameCount_Label
        {
            get
            {
                if (_target_FrameCount_Label == null)
                {
                    _target_FrameCount_Label = new Label();
                    _target_FrameCount_Label.Text = "Target_FrameCount";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_target_FrameCount_Label);
                }
                return _target_FrameCount_Label;
            }
        }

        public NumericUpDown Target_FrameCount_Control
        {
            get
            {
                if (_target_FrameCount_Control == null)
                {
                    _target_FrameCount_Control = new NumericUpDown();
                    _target_FrameCount_Control.Minimum = Decimal.MinValue;
                    _target_FrameCount_Control.Maximum = Decimal.MaxValue;
                    _target_FrameCount_Control.DecimalPlaces = 0;
                    _target_FrameCount_Control.TextAlign = HorizontalAlignment.Center;
                    GlobalOption.Instance.SetFont_AdjustControlSize(_target_FrameCount_Control);
                }
                return _target_FrameCount_Control;
            }
        }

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

        public Button Button_BandInfo_Check
        {
            get
            {
                if (_button_BandInfo_Check == null)
                {
                    _button_BandInfo_Check = new Button();
                    _button_BandInfo_Check.Text = "BandInfo_Check";
                    GlobalOption.Instance.SetFont_AdjustControlSize( _button_BandInfo_Check);
                    // The handler is attached only inside the null check, so reading the property
                    // again does not subscribe it a second time.
                    _button_BandInfo_Check.Click += _button_BandInfo_Check_Click;
                }
                return _button_BandInfo_Check;
            }
        }

        private void _button_BandInfo_Check_Click(object sender, EventArgs e)
        {
            // The four locals start at zero because ref arguments must be definitely assigned. If
            // the native call returns without writing them, zeros are what the boxes show.
            UInt32 target_BandIndex = 0;
            UInt32 target_FrameCount = 0;
            UInt32 current_BandIndex = 0;
            UInt32 current_FrameIndex = 0;
            // SendPacket_BandDataInfo_Check takes no inputs from the boxes. It only fills the four
            // ref values and reports success as a bool.
            if (NetworkCommonDLL.SendPacket_BandDataInfo_Check(
                ref target_BandIndex,
                ref target_FrameCount,
                ref current_BandIndex,
                ref current_FrameIndex) == false)
            {
                // The message box is modal and owned by this control. Once it is dismissed, the
                // handler goes on to the assignments below.
                MessageBox.Show(this, "failure.");
            }

            // These assignments run after a failure as well as after a success. Each UInt32
            // converts to decimal implicitly, and every such value lies inside the box's range.
            Target_BandIndex_Control.Value = target_BandIndex;
            Target_FrameCount_Control.Value = target_FrameCount;
            Current_BandIndex_Control.Value = current_BandIndex;
            Current_FrameIndex_Control.Value = current_FrameIndex;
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
