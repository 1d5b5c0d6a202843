/*
 * Declares an empty internal class with no fields or methods.
 */
using System.Windows.Forms;

namespace Pelvilia.Common.UI.CustomContainer
{
    class Class1
    {
    }
}
