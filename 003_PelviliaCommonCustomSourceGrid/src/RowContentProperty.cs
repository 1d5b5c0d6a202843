/*
 * Holds one grid row's cell values in column order, plus a back color and a free Tag. The grid
 * manager stores each instance in its grid row's Tag, so cell edits write back into RowContent and
 * selection reports return this same object. It derives from EventArgs so it can serve directly as
 * the selection event's argument.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace Pelvilia.Common.CustomSourceGrid
{
    public class RowContentProperty : EventArgs
    {
        #region log
        private static ILog log;
        private static void Initialize_logger()
        {
            string name = System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.ToString();
            log = LogManager.GetLogger(name);
        }
        #endregion

        /// <summary>
        /// White unless set; the row's cells share a cached view for this color.
        /// </summary>
        private Color _backColor = Color.White;
        List<object> _rowContent;

        static RowContentProperty()
        {
            Initialize_logger();
        }

        public RowContentProperty()
        {

        }

        public RowContentProperty(List<object> rowContent)
        {
            RowContent = rowContent;
        }

        /// <summary>
        /// The getter never returns null: a missing list is replaced by an empty one on read.
        /// </summary>
        public List<object> RowContent
        {
            get
            {
                if (_rowContent == null)
                    _rowContent = new List<object>();

                return _rowContent;
            }
            set { _rowContent = value; }
        }

        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        Object _tag;
        public Object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
    }
}
