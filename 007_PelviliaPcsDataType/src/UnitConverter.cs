/*
 * Converts lengths to and from millimetres for millimetre, centimetre, metre, inch and foot. It
 * uses fixed factors of 10, 1000, 25.4 and 304.8 millimetres per unit. The two methods use the
 * same factors in opposite directions. Each throws ApplicationException naming the unit for any
 * other enum value.
 */
using System;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.DataType
{
    public class UnitConverter
    {
        /// <summary>
        /// Multiplies by the unit's size in millimetres: 2 inches gives 2 × 25.4 = 50.8 mm.
        /// </summary>
        public static float ConvertUnit_To_Millimeter(ELengthUnit srcUnit, float srcValue)
        {
            float ret = 0;
            switch (srcUnit)
            {
                case ELengthUnit.Millimeter:
                    {
                        ret = srcValue;
                        break;
                    }
                case ELengthUnit.Centimeter:
                    {
                        ret = srcValue*10;
                        break;
                    }
                case ELengthUnit.Meter:
                    {
                        ret = srcValue*1000;
                        break;
                    }
                case ELengthUnit.Inch:
                    {
                        ret = srcValue * 25.4f;
                        break;
                    }
                case ELengthUnit.Feet:
                    {
                        ret = srcValue * 304.8f;
                        break;
                    }
                default:
                    {
                        // Any other unit throws rather than returning 0, the initial value of ret.
                        throw new ApplicationException("ELengthUnit = " + srcUnit.ToString());
                    }
            }

            return ret;
        }

        /// <summary>
        /// Divides by the same factors, so 609.6 mm gives 609.6 / 304.8 = 2 feet. Results are
        /// float, so a round trip may differ in the last digits.
        /// </summary>
        public static float ConvertUnit_From_Millimeter(float srcValue, ELengthUnit destUnit)
        {
            float ret = 0;
            switch (destUnit)
            {
                case ELengthUnit.Millimeter:
                    {
                        ret = srcValue;
                        break;
                    }
                case ELengthUnit.Centimeter:
                    {
                        ret = srcValue / 10;
                        break;
                    }
                case ELengthUnit.Meter:
                    {
                        ret = srcValue / 1000;
                        break;
                    }
                case ELengthUnit.Inch:
                    {
                        ret = srcValue / 25.4f;
                        break;
                    }
                case ELengthUnit.Feet:
                    {
                        ret = srcValue / 304.8f;
                        break;
                    }
                default:
                    {
                        // Unknown target units throw, with the unit's name in the message.
                        throw new ApplicationException("ELengthUnit = " + destUnit.ToString());
                    }
            }

            return ret;
        }
    }
}
