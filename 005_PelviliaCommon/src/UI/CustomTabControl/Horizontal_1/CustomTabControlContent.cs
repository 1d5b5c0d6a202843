/*
 * A blank control that paints itself with double buffering: the constructor runs the designer
 * setup and then enables user painting, and each paint goes through CustomPaint before the base
 * OnPaint runs. CustomPaint's body is empty.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Pelvilia.Common.UI.CustomTabControl.Horizontal_1
{
    public partial class CustomTabControlContent : UserControl
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public CustomTabControlContent()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// 初始化方法
        /// 从// 设定自己绘制 到 设定自己绘制结束
        /// 一定要写,否则不能自己重绘
        /// </summary>
        private void Initialize()
        {
            //从// 设定自己绘制
            SetStyle(ControlStyles.UserPaint, true);
            //双缓冲
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            // UpdateStyles applies the flags set just above, so the three SetStyle calls have to
            // come before it.
            UpdateStyles(); // 设定自己绘制结束
        }
        #endregion

        #region 重载事件

        protected override void OnPaint(PaintEventArgs e)
        {
            CustomPaint(e.Graphics);
            base.OnPaint(e);
        }

        private void CustomPaint(Graphics g)
        {
        }
        #endregion
    }
}
