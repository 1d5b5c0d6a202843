/*
 * Empty head type, used by color lists and overlap pairs.
 */
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Calibration
{
    public class Mechanical_HeadInfo
    {
    }
}
