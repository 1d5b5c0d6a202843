/*
 * Declares an empty public class whose constructor does nothing.
 */
namespace Pelvilia.Pcs.UI.HeadSetting
{
    public class Class1
    {
        public Class1()
        {

        }
    }
}
