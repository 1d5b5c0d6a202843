/*
 * Declares an empty public class whose constructor does nothing.
 */
namespace Pelvilia.Pcs.UI.Calibration
{
    public class Class1
    {
        public Class1()
        {
        }
    }
}
