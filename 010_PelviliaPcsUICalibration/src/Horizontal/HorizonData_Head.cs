/*
 * Holds only a head index, which stays -1 until a caller sets it. The constructor does nothing.
 */
namespace Pelvilia.Pcs.UI.Calibration.Horizontal
{
    public class HorizonData_Head
    {
        public HorizonData_Head()
        {
        }
        private int _headIndex = -1;
        public int HeadIndex
        {
            get
            {
                return _headIndex;
            }
            set
            {
                _headIndex = value;
            }
        }
    }
}
