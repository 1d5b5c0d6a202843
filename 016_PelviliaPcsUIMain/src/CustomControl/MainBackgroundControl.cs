/*
 * Fills its whole client area with a vertical white-to-black gradient using double-buffered
 * painting, and offers a lazily created shared instance through Instance.
 */
using System.Windows.Forms;
using Pelvilia.Common.Tools;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Pelvilia.Pcs.UI.Main.CustomControl
{
    public class MainBackgroundControl : UserControl
    {
        #region Singleton

        static MainBackgroundControl _instance;

        #endregion

        System.ComponentModel.IContainer components;

        public MainBackgroundControl()
        {
            InitializeComponent();
            Initialize();
        }

        public static MainBackgroundControl Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MainBackgroundControl();
                }
                return _instance;
            }
        }

        void Initialize()
        {
            // UpdateStyles applies the new style bits at once; together they send all painting
            // through OnPaint into an off-screen buffer, which avoids flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();

            Initialize_Layout();
        }

        void Initialize_Layout()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The gradient is drawn before base.OnPaint, so Paint event handlers draw on top of
            // it.
            CustomPaint(e.Graphics);
            base.OnPaint(e);
        }
        void CustomPaint(Graphics g)
        {
            // LinearGradientBrush throws for a rectangle with zero width or height, which a
            // minimized or collapsed control can have, so painting is skipped then.
            if (this.ClientRectangle.Width <= 0 || this.ClientRectangle.Height <= 0)
            {
                return;
            }
            Color startColor = Color.White;
            Color endColor = Color.Black;
            // The brush wraps a GDI+ object, so it is disposed after each fill.
            using (LinearGradientBrush brush = new LinearGradientBrush(this.ClientRectangle, startColor, endColor, LinearGradientMode.Vertical))
            {
                g.FillRectangle(brush, this.ClientRectangle);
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

        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
