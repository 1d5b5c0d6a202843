/*
 * Declares an empty public class with no members and no behavior.
 */
using System.Windows.Forms;

namespace Pelvilia.Pcs.UI.Common
{
    public class Class1
    {
    }
}
