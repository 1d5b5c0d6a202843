/*
 * An empty class with no members or behavior.
 */
namespace Pelvilia.Common.CustomSourceGrid
{
    public class GridPlaceholder
    {
    }
}
