/*
 * Empty command class with no members, data or behavior.
 */
namespace Pelvilia.Pcs.DataType.Tools
{
    public class PrintJobCommand
    {
    }
}
