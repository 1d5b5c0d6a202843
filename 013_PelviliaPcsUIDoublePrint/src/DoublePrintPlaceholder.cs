/*
 * An empty public class in the double-print UI namespace.
 */
namespace Pelvilia.Pcs.UI.DoublePrint
{
    public class DoublePrintPlaceholder {
    }
}
