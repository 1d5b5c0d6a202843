using System.Windows.Forms;

namespace Pelvilia.Common.UI.CustomContainer
{
    /// <summary>
    /// 控件容器视图：承载一个子控件，子控件比容器大时显示滚动条。
    /// </summary>
    public class ControlContainerView : UserControl
    {
        private ControlContainerViewParameter _parameter;

        /// <summary>
        /// The view takes the child's size, so placed in a large enough space it shows no scroll bar.
        /// </summary>
        public ControlContainerView(ControlContainerViewParameter parameter)
        {
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Parameter = parameter;
            Initialize();
        }

        /// <summary>
        /// 以默认参数（两个方向都可滚动）包装子控件
        /// </summary>
        public static ControlContainerView CreateControlContainerView(Control childControl)
        {
            ControlContainerViewParameter parameter = new ControlContainerViewParameter();
            parameter.ChildControl = childControl;
            parameter.ScrollBarStyle = ControlContainerScrollBarStyle.Both;
            return new ControlContainerView(parameter);
        }

        private void Initialize()
        {
            Control child = this.Parameter.ChildControl;
            this.AutoScroll = true;
            child.Location = new System.Drawing.Point(0, 0);
            this.Size = child.Size;

            // With one direction only, the child follows the view's size in the other direction,
            // so no scroll bar is needed there.
            switch (this.Parameter.ScrollBarStyle)
            {
                case ControlContainerScrollBarStyle.Horizontal:
                    child.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom;
                    break;
                case ControlContainerScrollBarStyle.Vertical:
                    child.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                    break;
                default:
                    child.Anchor = AnchorStyles.Left | AnchorStyles.Top;
                    break;
            }
            this.Controls.Add(child);
        }

        /// <summary>
        /// 参数
        /// </summary>
        public ControlContainerViewParameter Parameter
        {
            get { return _parameter; }
            private set { _parameter = value; }
        }
    }
}
