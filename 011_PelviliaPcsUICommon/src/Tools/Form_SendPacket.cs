/*
 * Form that stacks a BandInfoClear button and three SendPacket panels in a GridLayout built with
 * 1. They are registered in this order: button, BandInfo_Target, BandInfo_Check, PrintData. What
 * each panel sends is defined in its own class. The button's handler calls
 * NetworkCommonDLL.SendPacket_BandDataInfo_Clear with four zeroed UInt32 arguments and reports
 * only a false return.
 */
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.UI.Common.Tools.SendPacket;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Common.Tools
{
    public class Form_SendPacket : Form
    {
        private SendPacket_PrintData _sendPacket_PrintData;
        private SendPacket_BandInfo_Check _sendPacket_BandInfo_Check;
        private SendPacket_BandInfo_Target _sendPacket_BandInfo_Target;
        private Button _button_BandInfoClear;

        private IContainer components;

        public Form_SendPacket()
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
            // There is an 8-pixel margin on every side and 4-pixel spacing between the stacked
            // children.
            GridLayout gLayout = new GridLayout(this, 1);
            gLayout.SetMargins(8, 8, 8, 8);
            gLayout.SetSpacing(4, 4);
            {
                GridData data = new GridData(this.Button_BandInfoClear);
                data.Layout = gLayout;
            }
            {
                GridData data = new GridData(this.SendPacket_BandInfo_Target);
                data.Layout = gLayout;
            }
            {
                GridData data = new GridData(this.SendPacket_BandInfo_Check);
                data.Layout = gLayout;
            }
            {
                GridData data = new GridData(this.SendPacket_PrintData);
                data.Layout = gLayout;
            }
            // The form's Size is computed after all four children are registered, so it accounts
            // for each of them.
            this.Size = gLayout.PreferredContainerSize;
        }

        public SendPacket_PrintData SendPacket_PrintData
        {
            get
            {
                if (_sendPacket_PrintData == null)
                {
                    // Created lazily like the other panels. Initialize_Layout reads all four
                    // children, so they exist after construction.
                    _sendPacket_PrintData = new SendPacket_PrintData();
                }
                return _sendPacket_PrintData;
            }
        }
        public SendPacket_BandInfo_Check SendPacket_BandInfo_Check
        {
            get
            {
                if (_sendPacket_BandInfo_Check == null)
                {
                    _sendPacket_BandInfo_Check = new SendPacket_BandInfo_Check();
                }
                return _sendPacket_BandInfo_Check;
            }
        }
        public SendPacket_BandInfo_Target SendPacket_BandInfo_Target
        {
            get
            {
                if (_sendPacket_BandInfo_Target == null)
                {
                    _sendPacket_BandInfo_Target = new SendPacket_BandInfo_Target();
                }
                return _sendPacket_BandInfo_Target;
            }
        }

        public Button Button_BandInfoClear
        {
            get
            {
                if(_button_BandInfoClear == null)
                {
                    _button_BandInfoClear = new Button();
                    // The caption is a fixed English string. The buttons in the other forms here
                    // get their captions from FirstConfigDLL string resources.
                    _button_BandInfoClear.Text = "BandInfoClear";
                    GlobalOption.Instance.SetFont_AdjustControlSize(_button_BandInfoClear);
                    // The click handler is attached only when the button is first created, so it
                    // is subscribed once.
                    _button_BandInfoClear.Click += _button_BandInfoClear_Click;
                }
                return _button_BandInfoClear;
            }
        }

        private void _button_BandInfoClear_Click(object sender, EventArgs e)
        {
            // All four values start at 0 and are passed by ref, so the native call may write back
            // into them. None are read afterwards.
            UInt32 unit_Group = 0;
            UInt32 unit_Start = 0;
            UInt32 unit_End = 0;
            UInt32 channel = 0;
            // A true return produces no feedback. Only false shows a message.
            if (!DataType.DLLWrap.NetworkCommonDLL.SendPacket_BandDataInfo_Clear(ref unit_Group, ref unit_Start, ref unit_End, ref channel))
            {
                // The message box is owned by this form, so it appears over it.
                MessageBox.Show(this, "failure.");
                return;
            }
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Form_SendPacket";
        }
    }
}
