/*
 * Shows a title label and a value label, each centered in a GridLayout built on this control. Both
 * labels are created lazily on first access, and Initialize_Layout reads both during construction,
 * so they exist once the constructor returns. Callers supply text through the write-only
 * TitleContent and ValueContent properties. These do not set the text inline: they wrap the
 * assignment in a delegate handed to StaticHelper.BeginInvoke_Custom.
 */
using Pelvilia.Common.Tools;
using Pelvilia.Common.UI.Layout;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Common
{
    public class TitleValueControl : UserControl
    {
        private Label _titleControl;
        private Label _valueControl;

        private IContainer components;

        public TitleValueControl()
        {
            // InitializeComponent runs before Initialize, so components exists and AutoScaleMode
            // is set by the time the layout is built.
            InitializeComponent();

            Initialize();
        }
        private void Initialize()
        {
            Initialize_Layout();
        }
        private void Initialize_Layout()
        {
            GridLayout gLayout = new GridLayout(this, 2, true);

            {
                // A GridData joins the layout when its Layout property is set. The title is
                // registered before the value, so it comes first in the grid's order.
                GridData data = new GridData(this.TitleControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, true);
                data.Layout = gLayout;
            }
            {
                GridData data = new GridData(this.ValueControl, GridLayoutHAlignment.Center, GridLayoutVAlignment.Center, true, true);
                data.Layout = gLayout;
            }
        }

        public string TitleContent
        {
            set
            {
                // The delegate captures value, so the text applied is the one passed to this
                // setter even if the delegate runs later.
                MethodInvoker method = delegate
                {
                    this.TitleControl.Text = value;
                };
                StaticHelper.BeginInvoke_Custom(this, method);
            }
        }
        public string ValueContent
        {
            set
            {
                MethodInvoker method = delegate
                {
                    this.ValueControl.Text = value;
                };
                StaticHelper.BeginInvoke_Custom(this, method);
            }
        }



        public Label TitleControl
        {
            get
            {
                // The same Label instance is returned on every call, so a caller's changes to it
                // persist.
                if(_titleControl == null)
                {
                    _titleControl = new Label();
                }
                return _titleControl;
            }
        }

        public Label ValueControl
        {
            get
            {
                if (_valueControl == null)
                {
                    _valueControl = new Label();
                }
                return _valueControl;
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
        }
    }
}
