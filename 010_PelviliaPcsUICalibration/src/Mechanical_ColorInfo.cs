/*
 * Holds the heads of one color in a list created with the object.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Calibration
{
    public class Mechanical_ColorInfo
    {
        private List<Mechanical_HeadInfo> _headInfoList = new List<Mechanical_HeadInfo>();
        /// <summary>
        /// No setter: the list instance is fixed, though heads can be added or removed.
        /// </summary>
        public List<Mechanical_HeadInfo> HeadInfoList
        {
            get { return _headInfoList; }
        }
    }
}
