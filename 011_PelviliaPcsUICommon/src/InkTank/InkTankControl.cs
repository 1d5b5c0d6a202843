/*
 * Draws a single ink tank as a bar that fills upward from the bottom, using the colours, fill
 * fractions and name held in an InkTankControlParam. The control takes its size from the larger of
 * the measured name text and the param's size, plus the margins. Each paint clears to the empty
 * colour, fills the ink part for the current status, then draws the outlined name and the border
 * on top. A status change from the param restarts or stops a repaint timer and requests a repaint.
 * The timer runs only while pumping, when the fill level steps with the system clock.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelvilia.Common;
using Pelvilia.Common.Timer;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.Option;

namespace Pelvilia.Pcs.UI.Common.InkTank
{
    /// <summary>
    /// 墨罐控制板，显示供墨状态
    /// </summary>
    public class InkTankControl : UserControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The param must be assigned before Initialize, because sizing measures its Name and
        /// Update_Timer reads its status. The setter also subscribes to the param's status-change
        /// event.
        /// </summary>
        public InkTankControl(InkTankControlParam inkTankControlParam)
        {
            InitializeComponent();
            this.InkTankControlParam = inkTankControlParam;
            this.Initialize();
        }

        private void Initialize()
        {
            this.Disposed += InkTankControl_Disposed;
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.Initialize_Size();
            this.Update_Timer();
        }

        /// <summary>
        /// Measured once at construction, so later changes to Name do not resize the control or
        /// move the centred text.
        /// </summary>
        private Size _size_Text = Size.Empty;
        private void Initialize_Size()
        {
            // The text is measured with GlobalOption.Instance.Font, while Draw_Name draws with
            // this.Font.
            _size_Text = StaticHelper.String_CalculateSize(this, this.InkTankControlParam.Name, GlobalOption.Instance.Font);

            // Example: text 30x12, param size 20x40 and all margins 2 give max(30,20)+4 = 34 wide
            // and max(12,40)+4 = 44 high.
            this.Size = new Size(
                Math.Max(_size_Text.Width, this.InkTankControlParam.Size.Width) + this.InkTankControlParam.Margins.Left + this.InkTankControlParam.Margins.Right,
                Math.Max(_size_Text.Height, this.InkTankControlParam.Size.Height) + this.InkTankControlParam.Margins.Top + this.InkTankControlParam.Margins.Bottom
                );
        }

        private void InkTankControl_Disposed(object sender,
    EventArgs e)
        {
            // Removes the subscription only from the param that is current at disposal.
            if (this._inkTankControlParam != null)
            {
                this._inkTankControlParam.Event_InkTankStatus_Changed -= _inkTankControlParam_Event_InkTankStatus_Changed;
            }
            // Reading Timer here is cheap, because Initialize already created it through
            // Update_Timer.
            this.Timer.Stop();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this.OnCustomDraw(e.Graphics);
        }

        private void OnCustomDraw(Graphics g)
        {
            // Later steps paint over earlier ones, so the area above the fill keeps this empty
            // colour, and the name and border stay on top.
            g.Clear(this.InkTankControlParam.BackgroundColor_InkEmpty);
            this.Fill_Background_HaveInk(g);

            this.Draw_Name(g);
            this.Draw_Border(g);
        }

        private void Draw_Name(Graphics g)
        {
            if (string.IsNullOrEmpty(this.InkTankControlParam.Name))
            {
                return;
            }

            // Example: a control 34 wide with text 30 wide moves the rectangle 2 pixels right.
            Rectangle rect = new Rectangle(0, 0, _size_Text.Width, _size_Text.Height);
            //得到文本居中的Rect
            rect.Offset((this.Width - _size_Text.Width) / 2, (this.Height - _size_Text.Height) / 2);

            //四角领黑色
            var rect_New = rect;
            // Four black copies, shifted one pixel left, up, right and down under the white text,
            // form a dark outline that keeps the name readable over either fill colour.
            rect_New.Offset(-1, 0);
            StaticHelper.String_Draw(g, this.InkTankControlParam.Name, this.Font, Brushes.Black, rect_New);

            rect_New = rect;
            rect_New.Offset(0, -1);
            StaticHelper.String_Draw(g, this.InkTankControlParam.Name, this.Font, Brushes.Black, rect_New);

            rect_New = rect;
            rect_New.Offset(1, 0);
            StaticHelper.String_Draw(g, this.InkTankControlParam.Name, this.Font, Brushes.Black, rect_New);

            rect_New = rect;
            rect_New.Offset(0, 1);
            StaticHelper.String_Draw(g, this.InkTankControlParam.Name, this.Font, Brushes.Black, rect_New);

            //文本为白色笔刷
            StaticHelper.String_Draw(g, this.InkTankControlParam.Name, this.Font, Brushes.White, rect);
        }

        private void Fill_Background_HaveInk(Graphics g)
        {
            // Any status not listed below leaves recth at the full client height, so the whole bar
            // is filled.
            Rectangle recth = this.Rect_InkTank;
            switch (this.InkTankControlParam.InkTankStatus)
            {
                case InkTankStatus.Empty:
                    recth.Height = (int)(Rect_InkTank.Height * this.InkTankControlParam.PercentHeight_InkEmpty);
                    break;

                case InkTankStatus.Pumping:
                    #region


                    // frameCount is the number of animation frames, rounded up by the +0.9. Example: empty
                    // 0.2, max 1.0 and step 0.25 give 0.8 / 0.25 + 0.9 = 4.1, so 4 frames at
                    // heights 0.2, 0.45, 0.7 and 0.95. A zero step leaves frameCount at 0.
                    var total_dHeight = (this.InkTankControlParam.PercentHeight_PumpMax - this.InkTankControlParam.PercentHeight_InkEmpty);
                    int frameCount = 0;
                    if (Math.Abs(this.InkTankControlParam.PercentHeight_PumpStep) > float.Epsilon)
                    {
                        frameCount = (int)(total_dHeight /
                            this.InkTankControlParam.PercentHeight_PumpStep + 0.9f);
                    }

                    int frameIndex = 0;
                    // Guards both the division by the interval and the modulo by frameCount. With either
                    // at zero, frameIndex stays 0 and the bar rests at the empty level.
                    if (this.InkTankControlParam.Millisecond_PumpInterval != 0 && frameCount != 0)
                    {
                        // The frame comes from the system clock rather than from counting timer
                        // ticks, so the timer only triggers repaints. Example: interval 250 and 4
                        // frames give frame 0 at tick 1000 and frame 1 at tick 1250.
                        frameIndex = Environment.TickCount / this.InkTankControlParam.Millisecond_PumpInterval % frameCount;
                    }

                    var dHeight = this.InkTankControlParam.PercentHeight_InkEmpty +
                       frameIndex * this.InkTankControlParam.PercentHeight_PumpStep;
                    // Keeps the level within the empty and max range. This also covers a negative
                    // step or a negative tick count, either of which can make frameIndex * step
                    // negative.
                    dHeight = Math.Min(dHeight, this.InkTankControlParam.PercentHeight_PumpMax);
                    dHeight = Math.Max(dHeight, this.InkTankControlParam.PercentHeight_InkEmpty);

                    // Casting to int truncates. Example: height 44 at 0.7 gives 30.8, drawn as 30.
                    recth.Height = (int)(Rect_InkTank.Height * dHeight);
                    #endregion
                    break;

                case InkTankStatus.Full:
                    recth.Height = (int)(Rect_InkTank.Height * this.InkTankControlParam.PercentHeight_InkFull);
                    break;

                default:
                    break;
            }
            // Pins the fill to the bottom edge. Example: client height 40 and fill height 10 give
            // Y = 30.
            recth.Y = this.Rect_InkTank.Bottom - recth.Height;

            //填充背景色
            using (var brush = new SolidBrush(this.InkTankControlParam.BackgroundColor_InkFull))
            {
                g.FillRectangle(brush, recth);
            }
        }

        private void Fill_Background_NoneInk(Graphics g)
        {
            Rectangle recth = this.Rect_InkTank;
            switch (this.InkTankControlParam.InkTankStatus)
            {
                case InkTankStatus.Empty:
                    recth.Height = Rect_InkTank.Height - (int)(Rect_InkTank.Height *
                        this.InkTankControlParam.PercentHeight_InkEmpty);
                    break;

                default:
                    recth.Height = Rect_InkTank.Height - (int)(Rect_InkTank.Height *
                        this.InkTankControlParam.PercentHeight_InkFull);
                    break;
            }

            //填充背景色
            using (var brush = new SolidBrush(this.InkTankControlParam.BackgroundColor_InkEmpty))
            {
                g.FillRectangle(brush, recth);
            }
        }

        private Rectangle Rect_InkTank
        {
            get
            {
                // The fill and the border both use the whole client area; margins only affect the
                // size set in Initialize_Size.
                return this.ClientRectangle;
            }
        }

        /// <summary>
        /// 绘制边框
        /// </summary>
        /// <param name="g"></param>
        private void Draw_Border(Graphics g)
        {
            Rectangle recth = this.Rect_InkTank;
            var thickness = this.InkTankControlParam.BorderThickness;
            using (Pen pen = new Pen(this.InkTankControlParam.BorderColor, thickness))
            {
                g.DrawRectangle(pen, recth);
            }
        }

        private InkTankControlParam _inkTankControlParam;

        public InkTankControlParam InkTankControlParam
        {
            get
            {
                // When no param has been set, a default param is created without subscribing to
                // its event.
                if (this._inkTankControlParam == null)
                {
                    _inkTankControlParam = new InkTankControlParam();
                }
                return _inkTankControlParam;
            }
            set
            {
                this._inkTankControlParam = value;
                _inkTankControlParam.Event_InkTankStatus_Changed += _inkTankControlParam_Event_InkTankStatus_Changed;
            }
        }

        private void _inkTankControlParam_Event_InkTankStatus_Changed(object sender, EventArgs e)
        {
            // Update_Timer runs first, so entering Pumping starts the timer before the repaint is
            // requested.
            Update_Timer();
            Refresh_InUIThread();
        }

        private TimerIgnoreRunTime _timer;

        public TimerIgnoreRunTime Timer
        {
            get
            {
                if (_timer == null)
                {
                    _timer = new TimerIgnoreRunTime();
                    // The interval is read only when the timer is first created, so later changes
                    // to Millisecond_PumpInterval do not affect it.
                    _timer.Interval_Milliseconds = this.InkTankControlParam.Millisecond_PumpInterval;
                    _timer.AutoReset = true;
                    _timer.Elapsed += this._timer_Elapsed;
                }
                return _timer;
            }
        }

        private void _timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            Refresh_InUIThread();
        }

        /// <summary>
        /// Status changes and the System.Timers elapsed event both call this. Neither is tied to
        /// the UI thread, so Refresh is wrapped in a delegate and passed to
        /// StaticHelper.BeginInvoke_Custom instead of being called directly.
        /// </summary>
        private void Refresh_InUIThread()
        {
            MethodInvoker runDelegate = delegate
            {
                Refresh();
            };
            StaticHelper.BeginInvoke_Custom(this, runDelegate);
        }

        /// <summary>
        /// 决定什么情况下开启Timer定时刷新
        /// </summary>
        private void Update_Timer()
        {

            // Only Pumping changes over time. Empty and Full draw a fixed level, so the timer is
            // stopped for them.
            switch (this.InkTankControlParam.InkTankStatus)
            {
                case InkTankStatus.Pumping:
                    this.Timer.Start();
                    break;

                default:
                    this.Timer.Stop();
                    break;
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

        /// <summary>
        /// Sets up the components container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
