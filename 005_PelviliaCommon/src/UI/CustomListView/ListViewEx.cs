/*
 * Extends the list view so that selected rows take a configurable back colour, row height follows
 * the font, and removing a selected item moves the selection to a neighbour. Each selection change
 * queues a pass over all items through StaticHelper.BeginInvoke_Custom, which paints selected rows
 * in SelectedRowBackColor and the others in the control's BackColor. Each font change replaces the
 * state image list with one sized from measured text height.
 */
using System;
using System.Collections.Generic;
using Pelvilia.Common.Tools;

namespace Pelvilia.Common.UI.CustomListView
{
    public class ListViewEx : System.Windows.Forms.ListView
    {
        #region 构造函数
        public ListViewEx()
        {
            this.Initialize();
        }

        private void Initialize()
        {
            this.FullRowSelect = true;

            this.FontChanged += new EventHandler(CustomListView_FontChanged);

            this.SelectedIndexChanged += new EventHandler(CustomListView_SelectedIndexChanged);
        }
        #endregion

        #region 公开成员

        #region 方法
        public void RemoveItem(System.Windows.Forms.ListViewItem item)
        {
            // Removing an item that is not in the list throws instead of being ignored.
            if (!this.Items.Contains(item))
            {
                throw new ApplicationException();
            }
            int index = -1;
            // A successor is chosen only when the removed item was selected. It keeps the same
            // index, which holds the next item after removal, or the previous one if it was last.
            // With 5 items, removing selected index 4 selects index 3. Removing the only item
            // gives -1, so nothing is selected.
            if (this.SelectedItems.Contains(item))
            {
                index = Items.IndexOf(item);
                if (index == this.Items.Count - 1)
                {
                    index--;
                }
            }
            this.Items.Remove(item);
            if (index >= 0)
            {
                this.Items[index].Selected = true;
            }
        }
        #endregion

        /// <summary>
        /// White is used until a caller sets another colour.
        /// </summary>
        System.Drawing.Color _selectedRowBackColor = System.Drawing.Color.White;
        /// <summary>
        /// 选中的行背景颜色
        /// </summary>
        public System.Drawing.Color SelectedRowBackColor 
        {
            get { return _selectedRowBackColor; }
            set { this._selectedRowBackColor = value; }
        }
        #endregion

        #region 私有成员
        /// <summary>
        /// SelectedIndexChanged 委托事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CustomListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateItemBackColor_UIThread();
        }

        /// <summary>
        /// 更新项目背景颜色 在UI线程上执行
        /// </summary>
        void UpdateItemBackColor_UIThread()
        {
            System.Windows.Forms.MethodInvoker dele = delegate()
            {
                UpdateItemBackColor();
            };
            // The colour pass is handed to the helper rather than run inline in the event handler.
            StaticHelper.BeginInvoke_Custom(this, dele);
        }

        /// <summary>
        /// 更新项目背景颜色
        /// </summary>
        void UpdateItemBackColor()
        {
            foreach (System.Windows.Forms.ListViewItem item in this.Items)
            {
                // Each item is checked against the current selection at the time the queued pass
                // runs.
                if (this.SelectedItems.Contains(item))
                {
                    item.BackColor = this.SelectedRowBackColor;
                }
                else
                {
                    item.BackColor = this.BackColor;
                }
            }
        }

        void CustomListView_FontChanged(object sender, EventArgs e)
        {
            StateImageList = new System.Windows.Forms.ImageList();
            System.Drawing.Size size = StaticHelper.String_CalculateSize(this, "Test文本", this.Font);
            // The image is 1 pixel wide, and its height is 1.3 times the sample text height, so
            // 20-pixel text gives 26.
            StateImageList.ImageSize = new System.Drawing.Size(1, (int)(size.Height * 1.3));
        }
        #endregion
    }
}
