/*
 * Holds the color entries of one mechanical group in a list created with the object.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Calibration
{
    public class Mechanical_GroupInfo
    {
        private List<Mechanical_ColorInfo> _colorNameList = new List<Mechanical_ColorInfo>();
        /// <summary>
        /// Read-only, so callers fill this same list rather than replacing it.
        /// </summary>
        public List<Mechanical_ColorInfo> ColorNameList
        {
            get { return _colorNameList; }
        }
    }
}
