/*
 * Declares an empty internal class that has only a parameterless constructor.
 */
namespace Pelvilia.Common.UI.CurveLine
{
    class CurveLinePlaceholder
    {
        public CurveLinePlaceholder()
        {
        }
    }
}
