/*
 * Paints a sensor indicator box: the background takes NormalColor when the param's SensorStatus is
 * Normal and WarningColor for any other status, then a border is drawn, then the param's Text is
 * centered inside the margins. The size is fixed once at construction from the measured text, the
 * param's minimum Size and the margins. The param object is the shared state: its status-changed
 * event triggers a Refresh queued to the UI thread, and painting rereads SensorStatus. A tooltip
 * is attached only when Text_ToolTip is non-empty.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Pelvilia.Common.Tools;

namespace Pelvilia.Pcs.UI.Common.Sensor
{
    public class SensorControl : UserControl
    {
        private ToolTip _customToolTip = null;

        private SensorControlParam _sensorControlParam = null;

        public SensorControl(SensorControlParam sensorControlParam)
        {
            this.InitializeComponent();

            this.SensorControlParam = sensorControlParam;
            this.Initialize();
        }

        private void Initialize()
        {
            // With UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer, all drawing happens
            // in OnPaint into an off-screen buffer. This keeps the full-surface Clear from
            // flickering on every status refresh.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.Initialize_Size();
            this.SensorControlParam.Event_SensorStatus_Changed += SensorControlParam_Event_SensorStatus_Changed;

            if (!string.IsNullOrEmpty(this.SensorControlParam.Text_ToolTip))
            {
                // The tooltip object is created on first use, so no ToolTip exists when
                // Text_ToolTip is null or empty.
                this.CustomToolTip.SetToolTip(this, this.SensorControlParam.Text_ToolTip);
            }
        }

        /// <summary>
        /// Each dimension is the larger of the measured text and the param's Size, plus the two
        /// margins on that axis. Example: text 38x15, param Size 40x12 and 2-pixel margins give a
        /// control of 44x19. The size is not recomputed if Text or Font change later.
        /// </summary>
        private void Initialize_Size()
        {
            Size graphic_Size = Size.Empty;

            using (Graphics g = this.CreateGraphics())
            {
                // As in Draw_Text, a param without a Font is measured with the control's own Font.
                SizeF t = g.MeasureString(this.SensorControlParam.Text, this.SensorControlParam.Font != null ? this.SensorControlParam.Font : this.Font);
                // Rounding up keeps a fractional measurement from clipping the text. For example,
                // 37.2 becomes 38.
                graphic_Size = new Size((int)Math.Ceiling(t.Width), (int)Math.Ceiling(t.Height));
            }

            // 两边加上适当的细节.
            this.Size = new Size(Math.Max(graphic_Size.Width, this.SensorControlParam.Size.Width) + this.SensorControlParam.Margins.Left + this.SensorControlParam.Margins.Right,
                Math.Max(graphic_Size.Height, this.SensorControlParam.Size.Height) + this.SensorControlParam.Margins.Top + this.SensorControlParam.Margins.Bottom);
        }

        private ToolTip CustomToolTip
        {
            get
            {
                if (this._customToolTip == null)
                {
                    this._customToolTip = new ToolTip();
                }

                return this._customToolTip;
            }
        }

        /// <summary>
        /// The event may be raised off the UI thread, so Refresh is queued to the control's thread.
        /// Refresh repaints at once, redrawing from the current SensorStatus.
        /// </summary>
        private void SensorControlParam_Event_SensorStatus_Changed(object sender, EventArgs e)
        {
            MethodInvoker action = () =>
                {
                    this.Refresh();
                };

            StaticHelper.BeginInvoke_Custom(this, action);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            this.OnCustomDraw(e.Graphics);
        }

        /// <summary>
        /// Clear fills the whole surface, so it has to run first. Moving it later would wipe out
        /// the border and text.
        /// </summary>
        private void OnCustomDraw(Graphics g)
        {
            this.Fill_Background(g);
            this.Draw_Border(g);
            this.Draw_Text(g);
        }

        private void Draw_Text(Graphics g)
        {
            // The text box is the client area shrunk by the margins and shifted by the left and
            // top margins. For a 44x19 client with 2-pixel margins it is 40x15 at (2,2).
            Rectangle bounds = this.ClientRectangle;
            bounds.Width -= this.SensorControlParam.Margins.Left + this.SensorControlParam.Margins.Right;
            bounds.Height -= this.SensorControlParam.Margins.Top + this.SensorControlParam.Margins.Bottom;
            bounds.Offset(this.SensorControlParam.Margins.Left, this.SensorControlParam.Margins.Top);

            StringFormat sFormat = new StringFormat();
            sFormat.Alignment = StringAlignment.Center;     // 水平轴线的相对位置
            sFormat.LineAlignment = StringAlignment.Center; // 垂直轴线的相对位置
            // Pixel units keep the drawing coordinates in the same units as ClientRectangle.
            g.PageUnit = GraphicsUnit.Pixel;
            Font font = this.SensorControlParam.Font != null ? this.SensorControlParam.Font : this.Font;
            // The text is always drawn in black, whatever the background color.
            g.DrawString(this.SensorControlParam.Text, font, Brushes.Black, bounds, sFormat);
        }

        private void Fill_Background(Graphics g)
        {
            // Every status other than Normal, whatever its value, is painted with WarningColor.
            if (this.SensorControlParam.SensorStatus == SensorStatus.Normal)
            {
                g.Clear(this.SensorControlParam.NormalColor);
            }
            else
            {
                g.Clear(this.SensorControlParam.WarningColor);
            }
        }

        private void Draw_Border(Graphics g)
        {
            Rectangle r = this.ClientRectangle;
            float thickness = this.SensorControlParam.BorderThickness;
            // The pen takes BorderColor and BorderThickness from the param and is disposed right
            // after the outline is drawn.
            using (Pen pen = new Pen(this.SensorControlParam.BorderColor, thickness))
            {
                g.DrawRectangle(pen, r);
            }
        }

        /// <summary>
        /// The setter only stores the value. A new param set after construction gets no resize, no
        /// tooltip, and no status subscription, because the constructor wired those to the first
        /// param.
        /// </summary>
        public SensorControlParam SensorControlParam
        {
            get
            {
                return this._sensorControlParam;
            }
            set
            {
                this._sensorControlParam = value;
            }
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
