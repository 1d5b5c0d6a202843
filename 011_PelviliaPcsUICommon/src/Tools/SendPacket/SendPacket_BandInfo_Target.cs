/*
 * Provides a test panel that sends a target band index and frame count, entered in two numeric
 * boxes, through NetworkCommonDLL.SendPacket_BandDataInfo_Target. The labels, boxes and button are
 * created lazily by their properties and are first built when Initialize_Layout reads them. On a
 * click, the handler casts both box values to UInt32 and passes them with four zeroed ref locals;
 * if the call returns false, it shows "failure.".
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
    public class SendPacket_BandInfo_Target : UserControl
    {
        Label _target_BandIndex_Label;
        NumericUpDown _target_BandIndex_Control;
        Label _target_FrameCount_Label;
        NumericUpDown _target_FrameCount_Control;
        Button _button_SetBandInfoTarget;

        public SendPacket_BandInfo_Target()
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
            // With four columns, the two label/box pairs fill the first row and the button wraps
            // alone onto the second row.
            GridLayout gl = new GridLayout(this, 4);
            gl.SetMargins(0, 0, 0, 0);
            gl.SetSpacing(4, 4);
            new GridData(Target_BandIndex_Label).Layout = gl;
            new GridData(Target_BandIndex_Control).Layout = gl;
            new GridData(Target_FrameCount_Label).Layout = gl;
            new GridData(Target_FrameCount_Control).Layout = gl;
            new GridData(Button_SetBandInfoTarget).Layout = gl;
            // The size is taken only after all five cells are registered, because the preferred
            // size covers only cells added so far.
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
                    // The box accepts the full decimal range, but the click handler casts its
                    // value to UInt32. Only 0 to 4294967295 can be sent: for example, -1 makes the
                    // explicit decimal conversion throw OverflowException before any packet goes
                    // out.
                    _target_BandIndex_Control.Minimum = Decimal.MinValue;
                    _target_BandIndex_Control.Maximum = Decimal.MaxValue;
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

        public Button Button_SetBandInfoTarget
        {
            get
            {
                if (_button_SetBandInfoTarget == null)
                {
                    _button_SetBandInfoTarget = new Button();
                    _button_SetBandInfoTarget.Text = "SetBandInfoTarget";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_SetBandInfoTarget);
                    // The handler is subscribed inside the null check, so it is attached once no
                    // matter how often the property is read.
                    _button_SetBandInfoTarget.Click += _button_SetBandInfoTarget_Click;
                }
                return _button_SetBandInfoTarget;
            }
        }

        private void _button_SetBandInfoTarget_Click(object sender, EventArgs e)
        {
            // The ref arguments must be definitely assigned, so all four start at zero before the
            // call.
            UInt32 target_BandIndex = 0;
            UInt32 target_FrameCount = 0;
            UInt32 current_BandIndex = 0;
            UInt32 current_FrameIndex = 0;
            // Both casts run before the native call. A value outside the UInt32 range throws here,
            // and then neither the call nor the failure message happens.
            if (NetworkCommonDLL.SendPacket_BandDataInfo_Target(
                (UInt32)Target_BandIndex_Control.Value,
                (UInt32)Target_FrameCount_Control.Value,
                ref target_BandIndex,
                ref target_FrameCount,
                ref current_BandIndex,
                ref current_FrameIndex) == false)
            {
                // This is the only feedback from the handler; it appears when the native call
                // returns false.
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
