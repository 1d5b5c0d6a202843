/*
 * Tests LengthUnitHelper, which converts through the length unit stored in FirstConfigDLL, and
 * UnitConverter, which converts any unit to and from millimetres and refuses units that have no
 * millimetre length.
 */
using System;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Preference;
using Xunit;

namespace Pelvilia.Tests.DataType
{
    public class LengthUnitTests
    {
        [Fact]
        public void ConvertsThroughTheLengthUnitChosenInThePreferences()
        {
            // The unit is a global preference, so it is saved here and restored in finally.
            ELengthUnit saved = FirstConfigDLL.LengthUnit_Get();
            try
            {
                FirstConfigDLL.LengthUnit_Set(ELengthUnit.Inch);
                // 2 inches × 25.4 = 50.8 mm, compared to 3 decimal places.
                Assert.Equal(50.8f, LengthUnitHelper.CurrentUnitValue_2_Millimeter(2f), 3);
                Assert.Equal(2f, LengthUnitHelper.Millimeter_2_CurrentUnitValue(50.8f), 3);
                Assert.Equal("Width(inch)", LengthUnitHelper.AddCurrentUniAbbreviation("Width"));

                FirstConfigDLL.LengthUnit_Set(ELengthUnit.Centimeter);
                // 2.5 cm × 10 = 25 mm.
                Assert.Equal(25f, LengthUnitHelper.CurrentUnitValue_2_Millimeter(2.5f), 3);
                Assert.Equal("cm", LengthUnitHelper.Abbreviation_Of_CurLengthUnit);
            }
            finally
            {
                FirstConfigDLL.LengthUnit_Set(saved);
            }
        }

        [Fact]
        public void EachUnitGoesThroughMillimetres()
        {
            Assert.Equal(304.8f, UnitConverter.ConvertUnit_To_Millimeter(ELengthUnit.Feet, 1f), 3);
            Assert.Equal(1500f, UnitConverter.ConvertUnit_To_Millimeter(ELengthUnit.Meter, 1.5f), 3);
            // 50.8 mm ÷ 304.8 mm per foot = 1/6 foot.
            Assert.Equal(1f / 6f, UnitConverter.ConvertUnit_From_Millimeter(50.8f, ELengthUnit.Feet), 4);
            Assert.Equal(0.25f, UnitConverter.ConvertUnit_From_Millimeter(250f, ELengthUnit.Meter), 4);
        }

        [Fact]
        public void AUnitWithoutALengthInMillimetresIsRefused()
        {
            // Dot and Pixel have no fixed length in millimetres, so both directions throw
            // ApplicationException.
            Assert.Throws<ApplicationException>(() => UnitConverter.ConvertUnit_To_Millimeter(ELengthUnit.Dot, 1f));
            Assert.Throws<ApplicationException>(() => UnitConverter.ConvertUnit_From_Millimeter(1f, ELengthUnit.Pixel));
            // Unit_2_Abbreviation does not throw for such a unit; it returns an empty string.
            Assert.Equal(string.Empty, LengthUnitHelper.Unit_2_Abbreviation(ELengthUnit.Dot));
        }
    }
}
