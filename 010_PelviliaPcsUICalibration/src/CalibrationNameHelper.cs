/*
 * Declares an empty public calibration helper class with only a parameterless constructor, and no
 * state or behaviour yet.
 */
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Calibration
{
    public class CalibrationNameHelper
    {
        public CalibrationNameHelper()
        {
        }
    }
}
