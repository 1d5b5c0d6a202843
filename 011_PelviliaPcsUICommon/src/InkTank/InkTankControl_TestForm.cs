/*
 * Shows a single InkTankControl on a form for manual checking. Each click on the form moves the
 * shared param through Empty, Pumping and Full in turn. The control was built with the same param
 * object, so every click reaches it through the param's status-change event and repaints it.
 */
using System;
using System.ComponentModel;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;
using System.Drawing;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Common.InkTank
{
    /// <summary>
    /// 墨罐控制板，显示供墨状态
    /// </summary>
    public class InkTankControl_TestForm : Form
    {
        private IContainer components;

        public InkTankControl_TestForm()
        {
            InitializeComponent();
            this.Initialize();
        }

        private void Initialize()
        {
            this.StartPosition = FormStartPosition.CenterParent;

            // Reading InkTankControlParam here creates the default param. The control starts in
            // Pumping, so its animation timer runs straight away.
            InkTankControl control = new InkTankControl(this.InkTankControlParam);
            control.Location = new Point(20, 20);
            this.Controls.Add(control);

            this.Click += InkTankControl_TestForm_Click;
        }

        /// <summary>
        /// Only clicks on the form's own surface raise this event. Clicks on the child tank control
        /// do not.
        /// </summary>
        private void InkTankControl_TestForm_Click(object sender, EventArgs e)
        {
            switch (this.InkTankControlParam.InkTankStatus)
            {
                case InkTankStatus.Empty:
                    this.InkTankControlParam.InkTankStatus = InkTankStatus.Pumping;
                    break;

                case InkTankStatus.Pumping:
                    this.InkTankControlParam.InkTankStatus = InkTankStatus.Full;
                    break;

                case InkTankStatus.Full:
                    this.InkTankControlParam.InkTankStatus = InkTankStatus.Empty;
                    break;

                default:
                    break;
            }
        }

        private InkTankControlParam _inkTankControlParam;

        public InkTankControlParam InkTankControlParam
        {
            get
            {
                if (this._inkTankControlParam == null)
                {
                    _inkTankControlParam = new InkTankControlParam();
                    // A border thickness of 2 and a green fill make the test tank easy to see.
                    // "K1" gives Draw_Name text to measure and draw.
                    _inkTankControlParam.BorderThickness = 2;
                    _inkTankControlParam.BackgroundColor_InkFull = Color.Green;
                    _inkTankControlParam.InkTankStatus = InkTankStatus.Pumping;
                    _inkTankControlParam.Name = "K1";
                }
                return _inkTankControlParam;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "InkTankControl_TestForm";
        }
    }
}
