/*
 * Holds the color entries of one vertical group in a list created with the object.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Calibration
{
    public class Vertical_GroupInfo
    {
        private List<Vertical_ColorInfo> _colorInfoList = new List<Vertical_ColorInfo>();
        /// <summary>
        /// Read-only: callers change the contents, not the list itself.
        /// </summary>
        public List<Vertical_ColorInfo> ColorInfoList
        {
            get { return _colorInfoList; }
        }
    }
}
