/*
 * Holds the settings for a check box collection: font, whether a group box wraps the boxes, its
 * title and the column count. Each property reads and writes its backing field directly, with no
 * checks.
 */
using System.Drawing;

namespace Pelvilia.Common.UI.CustomCheckBoxSet
{
    /// <summary>
    /// 复选框集合控件参数
    /// </summary>
    public class CheckBoxCollectionControlParam
    {
        Font _font;
        /// <summary>
        /// 控件及分组框的字体
        /// </summary>
        public Font Font
        {
            get { return _font; }
            set { _font = value; }
        }

        bool _useContainer_GroupBox;
        /// <summary>
        /// 是否用分组框包围复选框
        /// </summary>
        public bool UseContainer_GroupBox
        {
            get { return _useContainer_GroupBox; }
            set { _useContainer_GroupBox = value; }
        }

        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        string _groupBox_Text = string.Empty;
        /// <summary>
        /// 分组框标题
        /// </summary>
        public string GroupBox_Text
        {
            get { return _groupBox_Text; }
            set { _groupBox_Text = value; }
        }

        /// <summary>
        /// Defaults to 1, so a fresh param puts one box per row, in a single column.
        /// </summary>
        int _columnCount = 1;
        /// <summary>
        /// 每行的复选框个数 (the grid's column count; at least 1).
        /// </summary>
        public int ColumnCount
        {
            get { return _columnCount; }
            set { _columnCount = value; }
        }
    }
}
