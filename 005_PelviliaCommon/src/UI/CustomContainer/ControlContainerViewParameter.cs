/*
 * Pairs a child control with a scroll-bar style for a container view. Both properties simply read
 * and write their backing fields without checks, so the control may be null and the style keeps
 * its default until set.
 */
namespace Pelvilia.Common.UI.CustomContainer
{
    public class ControlContainerViewParameter
    {
        System.Windows.Forms.Control _childControl;
        /// <summary>
        /// 子控件
        /// </summary>
        public System.Windows.Forms.Control ChildControl
        {
            get { return _childControl; }
            set { _childControl = value; }
        }

        ControlContainerScrollBarStyle _scrollBarStyle;
        /// <summary>
        /// 滚动条风格
        /// </summary>
        public ControlContainerScrollBarStyle ScrollBarStyle
        {
            get { return _scrollBarStyle; }
            set { _scrollBarStyle = value; }
        }
    }
}
