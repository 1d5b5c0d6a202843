/*
 * Declares an empty class in the option namespace.
 */
namespace Pelvilia.Pcs.Option
{
    public class OptionPlaceholder
    {
    }
}
