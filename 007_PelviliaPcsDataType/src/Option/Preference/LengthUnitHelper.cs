/*
 * Converts lengths between millimetres and the length unit currently set in FirstConfigDLL, and
 * supplies that unit's abbreviation for labels.
 */
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Preference;

namespace Pelvilia.Pcs.DataType.Option.Preference
{
    public class LengthUnitHelper
    {
        /// <summary>
        /// The unit is read from configuration on every access, so conversions and labels follow a
        /// unit change immediately.
        /// </summary>
        public static ELengthUnit CurLengthUnit { get { return FirstConfigDLL.LengthUnit_Get(); } }

        public static float CurrentUnitValue_2_Millimeter(float srcValue)
        {
            // UnitConverter takes the unit first here but the value first in the reverse call
            // below.
            return UnitConverter.ConvertUnit_To_Millimeter(CurLengthUnit, srcValue);
        }
        public static float Millimeter_2_CurrentUnitValue(float srcValue)
        {
            return UnitConverter.ConvertUnit_From_Millimeter(srcValue, CurLengthUnit);
        }

        /// <summary>
        /// Example: with Centimeter set, "Width" becomes "Width(cm)".
        /// </summary>
        public static string AddCurrentUniAbbreviation(string srcText)
        {
            return srcText + "(" + Unit_2_Abbreviation(CurLengthUnit) + ")";
        }

        public static string  Abbreviation_Of_CurLengthUnit
        {
            get
            {
                return LengthUnitHelper.Unit_2_Abbreviation(CurLengthUnit);
            }
        }

        /// <summary>
        /// Units outside the five listed give an empty string, so AddCurrentUniAbbreviation would
        /// produce "Width()".
        /// </summary>
        public static string Unit_2_Abbreviation(ELengthUnit unit)
        {
            string abbreviation = string.Empty;
            switch (unit)
            {
                case ELengthUnit.Millimeter:
                    abbreviation = "mm";
                    break;
                case ELengthUnit.Centimeter:
                    abbreviation = "cm";
                    break;
                case ELengthUnit.Meter:
                    abbreviation = "m";
                    break;
                case ELengthUnit.Inch:
                    abbreviation = "inch";
                    break;
                case ELengthUnit.Feet:
                    abbreviation = "feet";
                    break;
                default:
                    break;
            }

            return abbreviation;
        }
    }
}
