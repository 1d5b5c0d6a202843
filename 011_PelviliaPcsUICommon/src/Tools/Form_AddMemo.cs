/*
 * Dialog that hosts one AddMemoControl. Its title comes from the AddMemo string resource, and it
 * opens centered on its parent. Clicking OK or Cancel on the inner control sets the form's
 * DialogResult. In WinForms this closes a form shown with ShowDialog and returns that result.
 * After the dialog closes, the caller can still read the typed memo through
 * AddMemoControl.Memo_Control.
 */
using log4net;
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Common.Tools
{
    public class Form_AddMemo : Form
    {
        private ILog _log;
        private AddMemoControl _addMemoControl;

        private IContainer components;

        public Form_AddMemo()
        {
            InitializeComponent();

            Initialize();
        }

        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    // The logger is named after the declaring type and is created only on first
                    // use of this property.
                    string name = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(name);
                }
                return _log;
            }
        }

        private void Initialize()
        {
            // This runs after InitializeComponent, so the localized title replaces the
            // "Form_AddMemo" text set there.
            this.Text = DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.EStringResourceId_AddMemo);
            this.StartPosition = FormStartPosition.CenterParent;
            Initialize_Layout();
        }
        private void Initialize_Layout()
        {
            GridLayout gLayout = new GridLayout(this, 1);

            {
                GridData data = new GridData(this.AddMemoControl);
                data.Layout = gLayout;
            }

            // The layout's preferred size replaces the 284 by 262 ClientSize set in
            // InitializeComponent.
            this.Size = gLayout.PreferredContainerSize;
        }

        public AddMemoControl AddMemoControl
        {
            get
            {
                if(_addMemoControl == null)
                {
                    _addMemoControl = new AddMemoControl();
                    // The handlers are attached only inside the lazy-creation branch, so repeated
                    // reads of this property never subscribe twice.
                    _addMemoControl.Button_OK.Click += Button_OK_Click;
                    _addMemoControl.Button_Cancel.Click += Button_Cancel_Click;
                }
                return _addMemoControl;
            }
        }

        private void Button_Cancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modally shown form closes it, and ShowDialog returns this
            // value.
            this.DialogResult = DialogResult.Cancel;
        }

        private void Button_OK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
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
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_AddMemo";
            this.Text = "Form_AddMemo";
            this.ResumeLayout(false);
        }
    }
}
