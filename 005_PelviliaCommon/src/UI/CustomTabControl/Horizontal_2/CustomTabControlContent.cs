/*
 * Plain container that CustomTabControl fills with the active page's SubControl. It turns on user
 * painting with double buffering so redraws go through OnPaint without flicker. Its own
 * CustomPaint draws nothing, so only base painting and child controls are visible.
 */
#region Using Directives

using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Pelvilia.Common.UI.CustomTabControl.Horizontal_2
{
    public class CustomTabControlContent : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public CustomTabControlContent()
        {
            InitializeComponent();
            Initialize();
        }



        private void Initialize()
        {
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint |
                          System.Windows.Forms.ControlStyles.AllPaintingInWmPaint |
                          System.Windows.Forms.ControlStyles.DoubleBuffer,
                true);
            this.UpdateStyles();
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // Custom drawing runs before base.OnPaint, so any Paint event handlers draw on top of
            // it.
            CustomPaint(e.Graphics);

            base.OnPaint(e);
        }
        private void CustomPaint(System.Drawing.Graphics g)
        {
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
