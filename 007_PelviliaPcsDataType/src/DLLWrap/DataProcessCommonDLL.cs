/*
 * Exposes one native calculation from DataProcessCommon.dll as a static call. It takes a color
 * nozzle count, a pass number and a feather percentage, and returns the native int unchanged.
 */
using log4net;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    public class DataProcessCommonDLL
    {
        public static int StepHeadNozzle_Get(int colorNozzleCount, int passNum, float feather_NozzlePercent)
        {
            return DPC_StepHeadNozzle_Get(colorNozzleCount, passNum, feather_NozzlePercent);
        }

        #region P/Invoke

        /// <summary>
        /// Arguments are marshaled under cdecl as 32-bit ints and a 32-bit float, so the native
        /// signature must match those sizes exactly.
        /// </summary>
        [DllImport("DataProcessCommon.dll", EntryPoint = "DPC_StepHeadNozzle_Get", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        static extern private int DPC_StepHeadNozzle_Get([MarshalAs(UnmanagedType.I4)] int colorNozzleCount, [MarshalAs(UnmanagedType.I4)] int passNum, [MarshalAs(UnmanagedType.R4)] float feather_NozzlePercent);

        #endregion

        #region log4net

        private static ILog _log;

        private static ILog log
        {
            get
            {
                if (_log == null)
                {
                    _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString());
                }
                return _log;
            }
        }

        #endregion
    }
}
