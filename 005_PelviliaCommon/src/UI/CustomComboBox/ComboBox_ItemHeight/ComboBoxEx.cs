/*
 * Switches to owner-drawn, fixed-height items and keeps ItemHeight at the font height plus 4,
 * recomputing it when the font changes. OnDrawItem then draws each item's text left-aligned,
 * vertically centred on one line and cut with an ellipsis.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelvilia.Common.UI.CustomComboBox.ComboBox_ItemHeight
{
    /// <summary>
    /// 下拉列表项高度随字体变化的组合框：列表项自绘，行高取字体高度加上下边距。
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        /// <summary>
        /// 列表项上下边距之和（像素）
        /// </summary>
        private const int c_ItemPadding = 4;

        public ComboBoxEx()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
            // Set in the constructor as well as in OnFontChanged, so the starting font also gets
            // the padding; a 15-pixel font gives 19-pixel items.
            this.ItemHeight = this.Font.Height + c_ItemPadding;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            this.ItemHeight = this.Font.Height + c_ItemPadding;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // Index -1 is the empty edit area when nothing is selected.
            if (e.Index >= 0 && e.Index < this.Items.Count)
            {
                string text = this.GetItemText(this.Items[e.Index]);
                TextRenderer.DrawText(e.Graphics, text, e.Font, e.Bounds, e.ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
