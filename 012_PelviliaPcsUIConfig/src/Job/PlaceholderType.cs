/*
 * Declares an empty internal class with no members or behavior.
 */
namespace Pelvilia.Pcs.UI.Config.Job
{
    class PlaceholderType
    {
    }
}
