/*
 * Generic dialog that shows a caller-supplied control above a localized OK button, with the title
 * passed in by the caller. Clicking OK sets DialogResult.OK, which closes a form shown with
 * ShowDialog. The sub-control is stored before Initialize runs, because Initialize_Layout
 * registers it. The form is a sizable tool window centered on its parent and has no minimize or
 * maximize box.
 */
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Common.UI.Layout;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Common.Tools
{
    public class OneSubControlForm_WithOK : Form
    {
        private Button _button_OK;
        private Control _subControl;
        private IContainer components;
        public OneSubControlForm_WithOK(string formTitle, Control subControl)
        {
            InitializeComponent();
            // This runs after InitializeComponent, so the caller's title replaces the
            // "OneSubControlForm_WithOK" text set there.
            this.Text = formTitle;
            this.SubControl = subControl;
            Initialize();
        }
        private void Initialize()
        {
            this.ShowInTaskbar = false;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;

            Initialize_Layout();
        }
        private void Initialize_Layout()
        {
            GridLayout gLayout = new GridLayout(this, 1);
            {
                gLayout.SetMargins(8, 8, 8, 8);
                gLayout.SetSpacing(4, 4);
            }
            {
                // The sub-control is registered before the button, so it comes first in the grid's
                // order. The button is placed right and bottom aligned.
                GridData data = new GridData(this.SubControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, true);
                data.Layout = gLayout;
            }
            {
                GridData data = new GridData(this.Button_OK, GridLayoutHAlignment.Right, GridLayoutVAlignment.Bottom, true, false);
                data.Layout = gLayout;
            }
            // The size is computed from the sub-control's size at construction time.
            this.Size = gLayout.PreferredContainerSize;
        }


        public Button Button_OK
        {
            get
            {
                if(_button_OK == null)
                {
                    _button_OK = new Button();
                    // Unlike the buttons in AddMemoControl, this button is not passed to
                    // SetFont_AdjustControlSize, so it keeps the default font and size.
                    _button_OK.Text = DataType.DLLWrap.FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.OK);
                    // The handler is attached only when the button is first created, so it is
                    // subscribed once.
                    _button_OK.Click += _button_OK_Click;
                }
                return _button_OK;
            }
        }

        private void _button_OK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        public Control SubControl
        {
            get
            {
                return _subControl;
            }
            // Setting this only replaces the stored reference. The layout built in the constructor
            // keeps the original control.
            set
            {
                _subControl = value;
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
            this.Text = "OneSubControlForm_WithOK";
        }
    }
}
