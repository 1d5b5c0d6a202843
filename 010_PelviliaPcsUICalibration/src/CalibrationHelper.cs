/*
 * Declares a public helper class that has no members or state.
 */
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.UI.Calibration
{
    public class CalibrationHelper
    {
    }
}
