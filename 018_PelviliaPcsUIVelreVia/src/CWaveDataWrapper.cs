/*
 * Formats an SWaveData as text: each voltage gets two decimals and is left-padded to five
 * characters, so 3.5 becomes " 3.50", followed by time_us.
 */
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.UI.VelreVia
{
    public class CWaveDataWrapper
    {
        public SWaveData waveData;

        public override string ToString()
        {
            string s = "startVoltage = " + waveData.startVoltage.ToString("F2").PadLeft(5)   
                + ",endVoltage = " + waveData.endVoltage.ToString("F2").PadLeft(5) 
                + ",time_us = " + waveData.time_us.ToString();

            return s;
        }
    }
}
