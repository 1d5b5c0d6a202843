/*
 * A single tab in the vertical header: a fixed-size, user-painted control that draws its Text and,
 * while Selected, a filled highlight outlined with rounded arcs. All geometry and colors come from
 * TabControlParameter and are read again on every paint, so replacing the parameter changes the
 * drawing but not the size set at construction. The owning header toggles Selected, and the setter
 * repaints only when the value actually changes. SubControl is only stored here; the tab control
 * places it into its content panel when this page becomes active.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Pelvilia.Common.UI.Layout;

namespace Pelvilia.Common.UI.CustomTabControl.Vertical_1
{
    public class CustomTabPage : UserControl
    {
        public CustomTabPage(string text, TabControlParameter tabControlParameter)
        {
            InitializeComponent();

            Text = text;

            // Assigned before Initialize, because Initialize_Layout reads OneTabPageHeaderSize
            // from it.
            TabControlParameter = tabControlParameter;

            Initialize();
        }

        #region - TabControlParameter -
        private TabControlParameter _tabControlParameter;
        public TabControlParameter TabControlParameter
        {
            get
            {
                return _tabControlParameter;
            }
            set
            {
                _tabControlParameter = value;
            }
        }
        #endregion

        private void Initialize()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();

            Initialize_Layout();
        }

        private void Initialize_Layout()
        {
            // The size is taken once; a later change to the parameter or its header size does not
            // resize an existing page.
            this.Size = TabControlParameter.OneTabPageHeaderSize;
        }

        #region - Text -
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
        #endregion

        #region - SubControl -
        private System.Windows.Forms.Control _subControl;
        public System.Windows.Forms.Control SubControl
        {
            get
            {
                return _subControl;
            }
            set
            {
                _subControl = value;
            }
        }
        #endregion

        #region - Selected -
        private bool _selected;

        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                if (_selected != value)
                {
                    _selected = value;
                    // Before the handle exists there is nothing on screen to refresh, and the
                    // first paint after creation already uses the new value.
                    if (this.IsHandleCreated)
                    {
                        Refresh();
                    }
                }
            }
        }
        #endregion

        #region - CustomPaint -
        protected override void OnPaint(PaintEventArgs e)
        {
            CustomPaint(e.Graphics);
            base.OnPaint(e);
        }

        private void CustomPaint(Graphics g)
        {
            // The background is drawn first so the text lands on top of the highlight.
            Draw_Background(g);
            Draw_Text(g);
        }

        private void Draw_Text(Graphics g)
        {
            // The text box is inset by Radius on both axes and sized to
            // TabPageHeader_TextAreaSize; with Radius 5 and a 100 x 20 area it spans x 5 to 105
            // and y 5 to 25.
            Rectangle r = new Rectangle(TabControlParameter.Radius, TabControlParameter.Radius, TabControlParameter.TabPageHeader_TextAreaSize.Width, TabControlParameter.TabPageHeader_TextAreaSize.Height);

            using (Brush brush = new SolidBrush(TabControlParameter.FontColor))
            {
                StringFormat stringFormat = new StringFormat();
                stringFormat.Alignment = TabControlParameter.TextAlignment_Horizontal;
                stringFormat.LineAlignment = TabControlParameter.TextAlignment_Vertical;
                g.DrawString(Text, this.Font, brush, r, stringFormat);
            }
        }

        private void Draw_Background(Graphics g)
        {
            // Clearing to the header color first makes an unselected page blend into the header,
            // and it erases the old highlight when a page loses selection.
            g.Clear(TabControlParameter.TabPageHeader_Background);

            if (!Selected)
            {
                return;
            }

            // The outline joins four quarter arcs, each in a square of side Radius * 2, with
            // straight lines, and CloseFigure links the last point back to the first. With Radius
            // 5 and a 100 x 20 text area, the first arc's bounds run from x 100 to 110 and y -5 to
            // 5, so part of it lies above the top edge, where drawing is clipped.
            using (GraphicsPath list = new GraphicsPath())
            {
                list.AddArc(TabControlParameter.TabPageHeader_TextAreaSize.Width, -TabControlParameter.Radius, TabControlParameter.Radius * 2, TabControlParameter.Radius * 2, 0, 90);
                list.AddLine(TabControlParameter.Radius + TabControlParameter.TabPageHeader_TextAreaSize.Width, TabControlParameter.Radius, TabControlParameter.Radius, TabControlParameter.Radius);

                list.AddArc(0, TabControlParameter.Radius, TabControlParameter.Radius * 2, TabControlParameter.Radius * 2, 180, 90);
                list.AddLine(0, TabControlParameter.Radius * 2, 0, TabControlParameter.TabPageHeader_TextAreaSize.Height);

                list.AddArc(0, TabControlParameter.TabPageHeader_TextAreaSize.Height - TabControlParameter.Radius, TabControlParameter.Radius * 2, TabControlParameter.Radius * 2, 90, 90);
                list.AddLine(TabControlParameter.Radius, TabControlParameter.TabPageHeader_TextAreaSize.Height + TabControlParameter.Radius
                                , TabControlParameter.TabPageHeader_TextAreaSize.Width + TabControlParameter.Radius, TabControlParameter.TabPageHeader_TextAreaSize.Height + TabControlParameter.Radius);

                list.AddArc(TabControlParameter.TabPageHeader_TextAreaSize.Width, TabControlParameter.TabPageHeader_TextAreaSize.Height + TabControlParameter.Radius, TabControlParameter.Radius * 2, TabControlParameter.Radius * 2, 270, 90);

                list.CloseFigure();

                // Filled with the same color that the tab control gives its content panel.
                using (Brush brush = new SolidBrush(TabControlParameter.TabPageHeader_selectedTextBkColor))
                {
                    g.FillPath(brush, list);
                }
            }
        }
        #endregion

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
