/*
 * Shows the voltage-correction panel in a dialog window centered over its parent. The constructor
 * builds the panel for heads 1 through 8 and sizes the client area to fit it. Loading the window
 * calls NetworkCommonDLL.Initialize after the panel already exists. Disposal detaches the form's
 * own event handlers.
 */
namespace Pelvilia.Pcs.UI.HeadSetting.CorrectVoltage
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Pelvilia.Common.Tools;
    using Pelvilia.Pcs.DataType.DLLWrap;

    public class CorrectVoltageForm : Form
    {
        private IContainer components;

        /// <summary>
        /// InitializeComponent must run first, so that components exists before Initialize wires
        /// the events and adds the panel.
        /// </summary>
        public CorrectVoltageForm()
        {
            this.InitializeComponent();
            this.Initialize();
        }

        private void Initialize()
        {
            this.StartPosition = FormStartPosition.CenterParent;
            // These three subscriptions are removed again in CorrectVoltageForm_Disposed.
            this.Load += this.CorrectVoltageForm_Load;
            this.FormClosed += this.CorrectVoltageForm_FormClosed;
            this.Disposed += this.CorrectVoltageForm_Disposed;
            this.Initialize_Layout();
        }

        private void CorrectVoltageForm_Disposed(object sender, EventArgs e)
        {
            this.Load -= this.CorrectVoltageForm_Load;
            this.FormClosed -= this.CorrectVoltageForm_FormClosed;
            this.Disposed -= this.CorrectVoltageForm_Disposed;
        }
        private void CorrectVoltageForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void CorrectVoltageForm_Load(object sender, EventArgs e)
        {
            // Runs once, when the form is first shown, after the constructor has already built
            // every head row.
            NetworkCommonDLL.Initialize();
        }

        private void Initialize_Layout()
        {
            // Head ids start at 1 here: the list holds 1, 2, … 8, so the panel gets eight head
            // rows.
            var headIdList = new List<int>();
            for (var i = 1; i <= 8; i++)
            {
                headIdList.Add(i);
            }

            var control = new CorrectVoltageUserControl(headIdList);
            // The panel computes its preferred size in its own constructor, so the window takes
            // exactly that size; the panel is not docked.
            this.ClientSize = control.Size;
            this.Controls.Add(control);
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
            this.Text = "CorrectVoltageForm";
        }
    }
}
