/*
 * Wraps the native Command_Normal.dll exports that write and read per-head temperature, voltage
 * and pulse-width arrays of floats. Setters reject null or empty arrays, pin the caller's array,
 * log its values and pass the pinned address with the element count. Getters call the native
 * function twice: first with a null pointer so it reports the element count, then with a pinned
 * array of that size to be filled. The *_ALL setters apply a list of head parameters in order and
 * stop at the first failure. The *_ALL getters probe head IDs upward from 1 until a read fails.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace Pelvilia.Pcs.DataType.DLLWrap
{
    public class Command_NormalDLL
    {
        /// <summary>
        /// The logger is created on first use. Inside this getter, GetCurrentMethod().DeclaringType
        /// is Command_NormalDLL, so the logger is named after this class.
        /// </summary>
        private static ILog log
        {
            get
            {
                if (_log == null)
                {
                    _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.ToString());
                }

                return _log;
            }
        }

        private static ILog _log;

        /// <summary>
        /// The native bool comes back as a single byte (I1), so the return value is marshalled from
        /// one byte rather than the default four-byte Win32 BOOL.
        /// </summary>
        [DllImport("Command_Normal.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CmdN_TemperatureSet")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool CmdN_TemperatureSet(
            [MarshalAs(UnmanagedType.I4)]  int  headId,
                                           IntPtr temperature,
            [MarshalAs(UnmanagedType.I4)]  int  temperatureCount);

        /// <summary>
        /// exitContext is passed by reference, so the native side reads and can write the caller's
        /// own variable for the length of the call.
        /// </summary>
        [DllImport("Command_Normal.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CmdN_VoltageSet")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool CmdN_VoltageSet(
            [MarshalAs(UnmanagedType.I4)] int     headId,
                                          IntPtr  voltage,
            [MarshalAs(UnmanagedType.I4)] int     voltageCount,
            [MarshalAs(UnmanagedType.I4)] int     waitMillSec,
                                          ref bool exitContext);

        /// <summary>
        /// 获取脉宽参数
        /// </summary>
        [DllImport("Command_Normal.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CmdN_PulseWidth_Get")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool CmdN_PulseWidth_Get(
                                          int     headId,
                                          IntPtr  paramArray,
                                          ref int paramArraySize);

        [DllImport("Command_Normal.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CmdN_PulseWidthSet")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool CmdN_PulseWidthSet(int headId,
                                          IntPtr  pulseWidth,
                                          int     pulseWidthCount);

        /// <summary>
        /// The head ID is declared as uint here and in the two "Actual" reads, while the other
        /// imports use int. The public wrappers keep the same types.
        /// </summary>
        [DllImport("Command_Normal.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CmdN_VoltageTarget_Get")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool CmdN_VoltageTarget_Get(
                                          uint    headId,
                                          IntPtr  paramArray,
                                          ref int paramArraySize);

        [DllImport("Command_Normal.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CmdN_VoltageActual_Get")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool CmdN_VoltageActual_Get(
                                          uint   headId,
                                          IntPtr paramArray,
                                          ref int paramArraySize);

        [DllImport("Command_Normal.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CmdN_TemperatureTarget_Get")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool CmdN_TemperatureTarget_Get(
                                          int    headId,
                                          IntPtr  paramArray,
                                          ref int paramArraySize);


        [DllImport("Command_Normal.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CmdN_TemperatureActual_Get")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool CmdN_TemperatureActual_Get(
                                          uint   headId,
                                          IntPtr paramArray,
                                          ref int paramArraySize);
        /// <summary>
        /// Returns false when the array is null or empty, without calling native code. Otherwise it
        /// returns the native result, or false if the call throws.
        /// </summary>
        public static bool TemperatureSet(int headId, float[] temperature)
        {
            if (temperature == null || temperature.Length == 0)
            {
                return false;
            }
            bool ret = false;
            // The array is pinned so the garbage collector cannot move it while native code reads
            // from its address.
            GCHandle pinArray = GCHandle.Alloc(temperature, GCHandleType.Pinned);
            try
            {
                // Builds a log line such as "HeadId = 1; temperature = 25.5,30," for {25.5f, 30f},
                // ending with a trailing comma. Number formatting follows the current culture.
                string logStr = $"HeadId = {headId}; temperature = ";
                foreach (float f in temperature)
                {
                    logStr += f.ToString() + ",";
                }
                log.Info(logStr);
                // The count passed is the number of floats, not bytes.
                ret = CmdN_TemperatureSet(headId, pinArray.AddrOfPinnedObject(), temperature.Length);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            // This runs after the catch, so the handle is released whether the native call
            // returned or threw.
            pinArray.Free();
            return ret;
        }

        /// <summary>
        /// Returns true for an empty array. When one head fails, the heads before it keep their new
        /// values and the heads after it are not attempted. A null element throws, because its
        /// fields are read outside any try.
        /// </summary>
        public static bool TemperatureSet_ALL(HeadParam_Base[] param)
        {
            if (param == null)
            {
                log.Error($"param == null");
                return false;
            }
            foreach (var p in param)
            {
                if (!TemperatureSet(p.m_headId, p.m_value))
                {
                    log.Error($"temperature set : failure.");
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Works like TemperatureSet, and also passes waitMillSec and the caller's exitContext
        /// through. It has no try/catch, so an exception from the native call reaches the caller.
        /// </summary>
        public static bool VoltageSet(int headId, float[] voltage, int waitMillSec, ref bool exitContext)
        {
            if (voltage == null || voltage.Length == 0)
            {
                return false;
            }
            GCHandle pinArray = GCHandle.Alloc(voltage, GCHandleType.Pinned);

            string logStr = $"HeadId = {headId}; voltage = ";
            foreach (float f in voltage)
            {
                logStr += f.ToString() + ",";
            }
            log.Info(logStr);
            bool ret = CmdN_VoltageSet(headId, pinArray.AddrOfPinnedObject(), voltage.Length, waitMillSec, ref exitContext);
            pinArray.Free();
            return ret;
        }


        //获取脉宽参数
        public static bool PulseWidth_Get(int headId, out float[] paramArray)
        {
            // paramArray stays null on every early return.
            paramArray = null;
            int paramArraySize = 0;
            // First call: a null buffer asks the native side only for the element count, written
            // into paramArraySize.
            bool result = CmdN_PulseWidth_Get(headId, IntPtr.Zero, ref paramArraySize);
            if (result == false)
            {
                return result;
            }
            if (paramArraySize <= 0)
            {
                return false;
            }
            // For example, if the count reported is 4, a float[4] is allocated and pinned for the
            // second call. The array is handed out even if that second call returns false, so
            // callers must check the result.
            paramArray = new float[paramArraySize];
            GCHandle pinArray = GCHandle.Alloc(paramArray, GCHandleType.Pinned);
            result = CmdN_PulseWidth_Get(headId, pinArray.AddrOfPinnedObject(), ref paramArraySize);
            pinArray.Free();
            return result;
        }

        //获取脉宽参数
        public static List<HeadParam_Base> PulseWidth_Get_ALL()
        {
            List<HeadParam_Base> result = new List<HeadParam_Base>();
            int headId = 1;
            while (true)
            {
                float[] param;
                if (!PulseWidth_Get(headId, out param))
                {
                    break;
                }
                HeadParam_Base tmp = new HeadParam_Base();
                tmp.m_headId = headId;
                tmp.m_value = param;
                result.Add(tmp);
                headId++;
            }
            return result;
        }
        /// <summary>
        /// Same contract as TemperatureSet_ALL: stops at the first failing head, returns true for
        /// an empty array, and throws on a null element.
        /// </summary>
        public static bool PulseWidthSet_ALL(HeadParam_Base[] param)
        {
            if (param == null)
            {
                log.Error($"param == null");
                return false;
            }
            foreach (var p in param)
            {
                if (!PulseWidthSet(p.m_headId, p.m_value))
                {
                    log.Error($"pulse width set : failure.");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Same pattern as TemperatureSet: rejects null or empty input, pins and logs the array,
        /// catches and logs exceptions, and frees the handle afterwards.
        /// </summary>
        public static bool PulseWidthSet(int headId, float[] pulseWidth)
        {
            if (pulseWidth == null || pulseWidth.Length == 0)
            {
                return false;
            }
            bool ret = false;
            GCHandle pinArray = GCHandle.Alloc(pulseWidth, GCHandleType.Pinned);
            try
            {
                string logStr = $"HeadId = {headId}; pulseWidth = ";
                foreach(float f in pulseWidth)
                {
                    logStr += f.ToString() + ",";
                }
                log.Info(logStr);
                ret = CmdN_PulseWidthSet(headId, pinArray.AddrOfPinnedObject(), pulseWidth.Length);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            pinArray.Free();
            return ret;
        }

        /// <summary>
        /// Two-call read as in PulseWidth_Get. The filled array is assigned to paramArray after the
        /// second call whatever that call returns.
        /// </summary>
        public static bool VoltageTarget_Get(uint headId, out float[] paramArray)
        {
            paramArray = null;
            int paramArraySize = 0;

            if (!CmdN_VoltageTarget_Get(headId, IntPtr.Zero, ref paramArraySize))
            {
                return false;
            }
            if (paramArraySize <= 0)
            {
                return false;
            }
            float[] param = new float[paramArraySize];
            GCHandle pinArray = GCHandle.Alloc(param, GCHandleType.Pinned);
            bool ret = CmdN_VoltageTarget_Get(headId, pinArray.AddrOfPinnedObject(), ref paramArraySize);
            pinArray.Free();
            paramArray = param;
            return ret;
        }

        /// <summary>
        /// Same two-call read as VoltageTarget_Get, against the actual-voltage export.
        /// </summary>
        public static bool VoltageActual_Get(uint headId, out float[] paramArray)
        {
            paramArray = null;
            int paramArraySize = 0;

            if (!CmdN_VoltageActual_Get(headId, IntPtr.Zero, ref paramArraySize))
            {
                return false;
            }
            if (paramArraySize <= 0)
            {
                return false;
            }
            float[] param = new float[paramArraySize];
            GCHandle pinArray = GCHandle.Alloc(param, GCHandleType.Pinned);
            bool ret = CmdN_VoltageActual_Get(headId, pinArray.AddrOfPinnedObject(), ref paramArraySize);
            pinArray.Free();
            paramArray = param;
            return ret;
        }

        /// <summary>
        /// Same two-call read as VoltageTarget_Get, but takes an int head ID, which lets
        /// TemperatureTarget_Get_ALL count heads with an int.
        /// </summary>
        public static bool TemperatureTarget_Get(int headId, out float[] paramArray)
        {
            paramArray = null;
            int paramArraySize = 0;

            if (!CmdN_TemperatureTarget_Get(headId, IntPtr.Zero, ref paramArraySize))
            {
                return false;
            }
            if (paramArraySize <= 0)
            {
                return false;
            }
            float[] param = new float[paramArraySize];
            GCHandle pinArray = GCHandle.Alloc(param, GCHandleType.Pinned);
            bool ret = CmdN_TemperatureTarget_Get(headId, pinArray.AddrOfPinnedObject(), ref paramArraySize);
            pinArray.Free();
            paramArray = param;
            return ret;
        }

        /// <summary>
        /// Scans head IDs from 1 exactly as PulseWidth_Get_ALL does, stopping at the first failed
        /// temperature-target read.
        /// </summary>
        public static List<HeadParam_Base> TemperatureTarget_Get_ALL()
        {
            List<HeadParam_Base> result = new List<HeadParam_Base>();
            int headId = 1;
            while (true)
            {
                float[] param;
                if (!TemperatureTarget_Get(headId, out param))
                {
                    break;
                }
                HeadParam_Base tmp = new HeadParam_Base();
                tmp.m_headId = headId;
                tmp.m_value = param;
                result.Add(tmp);
                headId++;
            }
            return result;
        }

        /// <summary>
        /// Same two-call read as VoltageActual_Get, against the actual-temperature export.
        /// </summary>
        public static bool TemperatureActual_Get(uint headId, out float[] paramArray)
        {
            paramArray = null;
            int paramArraySize = 0;

            if (!CmdN_TemperatureActual_Get(headId, IntPtr.Zero, ref paramArraySize))
            {
                return false;
            }
            if (paramArraySize <= 0)
            {
                return false;
            }
            float[] param = new float[paramArraySize];
            GCHandle pinArray = GCHandle.Alloc(param, GCHandleType.Pinned);
            bool ret = CmdN_TemperatureActual_Get(headId, pinArray.AddrOfPinnedObject(), ref paramArraySize);
            pinArray.Free();
            paramArray = param;
            return ret;
        }
    }
}
