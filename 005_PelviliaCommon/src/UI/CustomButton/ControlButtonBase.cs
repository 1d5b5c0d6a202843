/*
 * Folds the mouse position, the left button and the Enabled flag into one BmpButtonState. Its
 * protected setter invalidates only on a real change, so repeated events with the same outcome
 * cause no extra repaint.
 */
using System;
using System.Windows.Forms;

namespace Pelvilia.Common.UI.CustomButton
{
    /// <summary>
    /// 自绘按钮基类：跟踪鼠标与可用状态，得到 BmpButtonState，状态改变时重绘。
    /// 派生类在 OnPaint 中按 BmpButtonState 绘制。
    /// </summary>
    public class ControlButtonBase : UserControl
    {
        private BmpButtonState _bmpButtonState = BmpButtonState.Normal;
        /// <summary>
        /// Kept apart from the state so that re-enabling while the pointer is over the button
        /// returns to Hover rather than Normal.
        /// </summary>
        private bool _isMouseInside = false;

        public ControlButtonBase()
        {
        }

        /// <summary>
        /// 当前绘制状态。Disabled whenever Enabled is false; else Pressed while the left button is
        /// held, Hover while the mouse is over the button, Normal otherwise.
        /// </summary>
        public BmpButtonState BmpButtonState
        {
            get { return _bmpButtonState; }
            // Assigning the current value again does nothing, so there is no Invalidate and no
            // repaint.
            protected set
            {
                if (_bmpButtonState != value)
                {
                    _bmpButtonState = value;
                    this.Invalidate();
                }
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.BmpButtonState = this.Enabled ? (_isMouseInside ? BmpButtonState.Hover : BmpButtonState.Normal) : BmpButtonState.Disabled;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _isMouseInside = true;
            if (this.Enabled)
            {
                this.BmpButtonState = BmpButtonState.Hover;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // The flag is updated even while disabled, so OnEnabledChanged later picks the right
            // state; the Disabled state itself is left alone here.
            _isMouseInside = false;
            if (this.Enabled)
            {
                this.BmpButtonState = BmpButtonState.Normal;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only the left button presses the button; right or middle clicks leave the state as
            // it was.
            if (this.Enabled && e.Button == MouseButtons.Left)
            {
                this.BmpButtonState = BmpButtonState.Pressed;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (this.Enabled)
            {
                // Released outside the button goes back to Normal.
                this.BmpButtonState = this.ClientRectangle.Contains(e.Location) ? BmpButtonState.Hover : BmpButtonState.Normal;
            }
        }
    }
}
