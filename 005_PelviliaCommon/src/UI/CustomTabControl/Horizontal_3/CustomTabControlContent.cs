/*
 * A double-buffered, user-painted panel that holds the active tab page's control; it draws nothing
 * of its own beyond the background, and base.OnPaint still raises Paint for any subscribers.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;

namespace Pelvilia.Common.UI.CustomTabControl.Horizontal_3
{
    public class CustomTabControlContent : UserControl
    {
        public CustomTabControlContent()
        {
            InitializeComponent();

            Initialize();
        }

        private void Initialize()
        {
            // With UserPaint, AllPaintingInWmPaint and DoubleBuffer, background and content render
            // into one buffer during WM_PAINT, which avoids flicker when the hosted control is
            // swapped; UpdateStyles applies the change.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            CustomPaint(e.Graphics);
            base.OnPaint(e);
        }

        private void CustomPaint(Graphics g)
        {
        }

        #region - Designer -
        private System.ComponentModel.IContainer components = null;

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
        #endregion
    }
}
