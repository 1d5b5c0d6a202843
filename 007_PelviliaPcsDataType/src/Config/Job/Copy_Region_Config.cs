/*
 * Declares an empty configuration class with no fields or methods.
 */
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Common.Tools;


namespace Pelvilia.Pcs.DataType.Config.Job
{
    public class Copy_Region_Config
    {
    }
}
