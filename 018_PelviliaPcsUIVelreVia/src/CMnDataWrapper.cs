/*
 * Gives an SMnData a readable form: mnValue as at least two uppercase hex digits after 0x (10
 * prints as 0x0A), then time_us.
 */
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.VelreVia
{
    public class CMnDataWrapper
    {
        public SMnData mnData;

        public override string ToString()
        {
            string s = "mnValue = 0x" + mnData.mnValue.ToString("X2")
                + ",time_us = " + mnData.time_us.ToString();

            return s;
        }

    }
}
