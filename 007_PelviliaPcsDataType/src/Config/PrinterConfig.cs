/*
 * Declares an empty configuration class with no fields or methods.
 */
namespace Pelvilia.Pcs.DataType.Config
{
    public class PrinterConfig
    {
    }
}
