/*
 * Checks the rules the C# DLL wrappers add over the native calls. These cover lists fetched by
 * size and then filled, string look-ups, the error raised for an unsupported resolution,
 * little-endian EEPROM words, and the colour index search. Each test calls the wrappers directly
 * and compares with values it has just stored or with lists the wrappers return, so no form is
 * involved.
 */
using System;
using System.Linq;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;
using Xunit;

namespace Pelvilia.Tests.DataType
{
    /// <summary>
    /// The DLL wrappers over the native stand-ins: size-then-fill lists, string look-ups and the
    /// rules the wrappers add over the native calls.
    /// </summary>
    public class DLLWrapTests
    {
        [Fact]
        public void SizeThenFillListGivesBackTheNozzlesStoredForEachUnit()
        {
            // Two units are stored with lists of different lengths, so each Get must size its
            // result per unit and give back 3 and 1 elements.
            Assert.True(GlobalConfigDLL.CaliConfig_NozzleAbandon_UNA_Param_Set(5, new[] { 3, 7, 11 }, false));
            Assert.True(GlobalConfigDLL.CaliConfig_NozzleAbandon_UNA_Param_Set(6, new[] { 2 }, false));

            Assert.Equal(new[] { 3, 7, 11 }, GlobalConfigDLL.CaliConfig_NozzleAbandon_UNA_Param_Get(5));
            Assert.Equal(new[] { 2 }, GlobalConfigDLL.CaliConfig_NozzleAbandon_UNA_Param_Get(6));
        }

        [Fact]
        public void PassNumListIsGivenForSupportedResolutionsAndRefusedForAnUnsupportedOne()
        {
            int[] xList = GlobalConfigDLL.XJobResolution_SupportList_Get();
            int[] yList = GlobalConfigDLL.YJobResolution_SupportList_Get();
            Assert.NotEmpty(xList);
            Assert.NotEmpty(yList);

            int[] passNumList = GlobalConfigDLL.SupportPassNumList_Get(xList[0], yList[0]);
            Assert.NotNull(passNumList);
            Assert.NotEmpty(passNumList);

            // One more than the largest supported Y is certain to be outside the list.
            int unsupportedY = yList.Max() + 1;
            var ex = Assert.Throws<CustomApplicationException>(() => GlobalConfigDLL.SupportPassNumList_Get(xList[0], unsupportedY));
            // The message names the axis, the rejected value and the supported list joined by
            // commas; for a list of 300 and 600 it contains (Y)= 601 (300,600).
            Assert.Contains("(Y)= " + unsupportedY + " (" + string.Join(",", yList) + ")", ex.Message);
        }

        [Fact]
        public void StringLookUpGivesTheTextOfTheId()
        {
            string job = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Job);
            string resolution = FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Resolution);

            // The text must contain the id's number, and the wide-string variant must hold no NUL
            // character and equal the other variant's result.
            Assert.Contains(((int)EStringResourceId.Job).ToString(), job);
            Assert.DoesNotContain("\0", job);
            Assert.Equal(job, FirstConfigDLL.LocalString_StringResource_Get(EStringResourceId.Job));
            Assert.NotEqual(job, resolution);
        }

        [Fact]
        public void EEpromUInt32IsStoredLowByteFirst()
        {
            // 0x12345678 written at address 37 occupies addresses 37 to 40: 0x78 at 37, 0x56 at
            // 38, 0x34 at 39 and 0x12 at 40. Reading the first and last bytes shows the order.
            Assert.True(Command_CommonDLL.EEprom_Write_LittleEndian_UInt32(37, 0x12345678u, 1000, IntPtr.Zero));

            byte low, high;
            Assert.True(Command_CommonDLL.EEprom_Read(37, 1000, IntPtr.Zero, out low));
            Assert.True(Command_CommonDLL.EEprom_Read(40, 1000, IntPtr.Zero, out high));
            Assert.Equal(0x78, low);
            Assert.Equal(0x12, high);

            uint value;
            Assert.True(Command_CommonDLL.EEprom_Read_LittleEndian_UInt32(37, out value, 1000, IntPtr.Zero));
            Assert.Equal(0x12345678u, value);
        }

        [Fact]
        public void PatternColorIndexIsTheFirstIndexOfTheCodeOrMinusOne()
        {
            int count = GlobalConfigDLL.Pattern_ColorCount_Get();
            Assert.True(count > 0);
            // Builds the list of codes by index. A code that appears twice must map to its first
            // index, which is what IndexOf gives.
            var codes = Enumerable.Range(0, count).Select(GlobalConfigDLL.Pattern_ColorCode_ByIndex).ToList();

            foreach (EColorCode code in codes)
            {
                Assert.Equal(codes.IndexOf(code), GlobalConfigDLL.Pattern_ColorIndex_ByCode(code));
            }

            // Any enum value missing from the pattern list must give -1. First needs at least one
            // such value to exist.
            EColorCode absent = Enum.GetValues(typeof(EColorCode)).Cast<EColorCode>().First(c => !codes.Contains(c));
            Assert.Equal(-1, GlobalConfigDLL.Pattern_ColorIndex_ByCode(absent));
        }
    }
}
