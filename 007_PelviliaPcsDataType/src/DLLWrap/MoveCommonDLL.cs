/*
 * Forwards the MoveCommon.dll exports one to one: initialization, reading and writing a motor's
 * move parameters, turning a general direction into a motor's own direction value, distance moves,
 * returns to origin for Y and Z, and continuous moves with their stops. Every wrapper returns the
 * native one-byte success flag except MotorMoveParam_Get, which logs a failed read and returns the
 * struct anyway. The only state kept is a logger created on first use.
 */
using log4net;
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// Static wrapper over MoveCommon.dll, the moves of every motor but X (which MoveRelative_X.dll
    /// drives). The move calls take runInBackgroundThread, an exit context, for some a timeout in
    /// milliseconds, and whether the printer status follows the move.
    /// </summary>
    public static class MoveCommonDLL
    {
        /// <summary>
        /// Created on first read, not at type load; the name comes from reflection on this getter,
        /// whose declaring type is MoveCommonDLL, so log entries are grouped under this class.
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

        /// <summary>
        /// Backing field for log; null until the getter first runs, then reused for every later
        /// call.
        /// </summary>
        private static ILog _log;

        public static bool Initialize()
        {
            return MC_Initialize();
        }

        /// <summary>
        /// A failed read is logged and the default struct is returned.
        /// </summary>
        public static SMotorMoveParam MotorMoveParam_Get(EMotorParamType type)
        {
            // Starts with every field at its default and goes by reference, so native code fills
            // the caller's copy in place.
            SMotorMoveParam param = new SMotorMoveParam();
            if (!MC_MotorMoveParam_Get(type, ref param))
            {
                // The log line holds only the call name, and the caller gets only the struct back,
                // so this log entry is the one record of the failure.
                log.Error("MC_MotorMoveParam_Get(...)");
            }

            return param;
        }

        /// <summary>
        /// param goes by reference, so native code can read and also write the caller's struct.
        /// </summary>
        public static bool MotorMoveParam_Set(EMotorParamType type, ref SMotorMoveParam param)
        {
            return MC_MotorMoveParam_Set(type, ref param);
        }

        /// <summary>
        /// Turns a general forward or backward into the direction value of the given motor.
        /// </summary>
        public static bool MotorDir_General2Certain(EMotorIdType motorId, EDirectionGeneralType generalDir, ref UDirectionType dir)
        {
            // The result is written through dir; it is the same UDirectionType that the move and
            // start methods below take.
            return MC_MotorDir_General2Certain(motorId, generalDir, ref dir);
        }

        /// <summary>
        /// Unlike the start methods, both motorParam and dir go by reference here, so native code
        /// works on the caller's variables.
        /// </summary>
        public static bool MotorMoveByAbsDistance(ref SMotorParam motorParam, ref UDirectionType dir, bool runInBackgroundThread, IntPtr exitContext, UInt32 milliseconds, bool updatePrinterStatus)
        {
            return MC_MotorMoveByAbsDistance(ref motorParam, ref dir, runInBackgroundThread, exitContext, milliseconds, updatePrinterStatus);
        }

        /// <summary>
        /// Takes no timeout, while the Z return to origin does; the argument order differs between
        /// the two and follows each export.
        /// </summary>
        public static bool Motor2Origin_Y(bool runInBackgroundThread, IntPtr exitContext, bool updatePrinterStatus)
        {
            return MC_Motor2Origin_Y(runInBackgroundThread, exitContext, updatePrinterStatus);
        }

        /// <summary>
        /// Here milliseconds comes before exitContext; MotorMoveByAbsDistance has them the other
        /// way round.
        /// </summary>
        public static bool Motor2Origin_Z(bool runInBackgroundThread, UInt32 milliseconds, IntPtr exitContext, bool updatePrinterStatus)
        {
            return MC_Motor2Origin_Z(runInBackgroundThread, milliseconds, exitContext, updatePrinterStatus);
        }

        /// <summary>
        /// Starts a continuous move of the motor that type names; it runs until MotorMoveStop.
        /// </summary>
        public static bool MotorMoveStart(bool runInBackgroundThread, EMotorParamType type, UDirectionType dir, IntPtr exitContext, bool updatePrinterStatus)
        {
            // type is marshalled as a four-byte int; dir is copied, so the caller's value stays as
            // it was.
            return MC_MotorMoveStart(runInBackgroundThread, type, dir, exitContext, updatePrinterStatus);
        }

        public static bool MotorMoveStart_Y(bool runInBackgroundThread, EMotorParamType type, UDirectionType dir, IntPtr exitContext, bool updatePrinterStatus)
        {
            return MC_MotorMoveStart_Y(runInBackgroundThread, type, dir, exitContext, updatePrinterStatus);
        }

        public static bool MotorMoveStart_Z(bool runInBackgroundThread, EMotorParamType type, UDirectionType dir, IntPtr exitContext, bool updatePrinterStatus)
        {
            return MC_MotorMoveStart_Z(runInBackgroundThread, type, dir, exitContext, updatePrinterStatus);
        }

        /// <summary>
        /// Takes no argument, so which move it ends is decided inside native code; the Y and Z
        /// variants below take none either.
        /// </summary>
        public static bool MotorMoveStop()
        {
            return MC_MotorMoveStop();
        }

        public static bool MotorMoveStop_Y()
        {
            return MC_MotorMoveStop_Y();
        }

        public static bool MotorMoveStop_Z()
        {
            return MC_MotorMoveStop_Z();
        }

        #region P/Invoke

        /// <summary>
        /// Cdecl must match the exports: the caller clears the arguments off the stack, and a
        /// mismatch corrupts the stack on return.
        /// </summary>
        [DllImport("MoveCommon.dll", EntryPoint = "MC_Initialize", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MC_Initialize();

        /// <summary>
        /// Enums cross as four-byte ints (I4), so the native side sees each enum's numeric value.
        /// </summary>
        [DllImport("MoveCommon.dll", EntryPoint = "MC_MotorMoveParam_Get", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MC_MotorMoveParam_Get([MarshalAs(UnmanagedType.I4)] EMotorParamType type, ref SMotorMoveParam param);

        [DllImport("MoveCommon.dll", EntryPoint = "MC_MotorMoveParam_Set", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MC_MotorMoveParam_Set([MarshalAs(UnmanagedType.I4)] EMotorParamType type, ref SMotorMoveParam param);

        [DllImport("MoveCommon.dll", EntryPoint = "MC_MotorDir_General2Certain", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MC_MotorDir_General2Certain([MarshalAs(UnmanagedType.I4)] EMotorIdType motorId, [MarshalAs(UnmanagedType.I4)] EDirectionGeneralType generalDir, ref UDirectionType dir);

        /// <summary>
        /// bool arguments are marked I1 so each crosses as one byte; the default would send a
        /// four-byte BOOL.
        /// </summary>
        [DllImport("MoveCommon.dll", EntryPoint = "MC_MotorMoveByAbsDistance", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MC_MotorMoveByAbsDistance(ref SMotorParam motorParam, ref UDirectionType dir, [MarshalAs(UnmanagedType.I1)] bool runInBackgroundThread, IntPtr exitContext, UInt32 milliseconds, [MarshalAs(UnmanagedType.I1)] bool updatePrinterStatus);

        [DllImport("MoveCommon.dll", EntryPoint = "MC_Motor2Origin_Y", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MC_Motor2Origin_Y([MarshalAs(UnmanagedType.I1)] bool runInBackgroundThread, IntPtr exitContext, [MarshalAs(UnmanagedType.I1)] bool updatePrinterStatus);

        [DllImport("MoveCommon.dll", EntryPoint = "MC_Motor2Origin_Z", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MC_Motor2Origin_Z([MarshalAs(UnmanagedType.I1)] bool runInBackgroundThread, UInt32 milliseconds, IntPtr exitContext, [MarshalAs(UnmanagedType.I1)] bool updatePrinterStatus);

        /// <summary>
        /// UDirectionType crosses by value with its type's default marshalling, since no MarshalAs
        /// is given here.
        /// </summary>
        [DllImport("MoveCommon.dll", EntryPoint = "MC_MotorMoveStart", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MC_MotorMoveStart([MarshalAs(UnmanagedType.I1)] bool runInBackgroundThread, [MarshalAs(UnmanagedType.I4)] EMotorParamType type, UDirectionType dir, IntPtr exitContext, [MarshalAs(UnmanagedType.I1)] bool updatePrinterStatus);

        [DllImport("MoveCommon.dll", EntryPoint = "MC_MotorMoveStart_Y", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MC_MotorMoveStart_Y([MarshalAs(UnmanagedType.I1)] bool runInBackgroundThread, [MarshalAs(UnmanagedType.I4)] EMotorParamType type, UDirectionType dir, IntPtr exitContext, [MarshalAs(UnmanagedType.I1)] bool updatePrinterStatus);

        [DllImport("MoveCommon.dll", EntryPoint = "MC_MotorMoveStart_Z", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MC_MotorMoveStart_Z([MarshalAs(UnmanagedType.I1)] bool runInBackgroundThread, [MarshalAs(UnmanagedType.I4)] EMotorParamType type, UDirectionType dir, IntPtr exitContext, [MarshalAs(UnmanagedType.I1)] bool updatePrinterStatus);

        [DllImport("MoveCommon.dll", EntryPoint = "MC_MotorMoveStop", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MC_MotorMoveStop();

        [DllImport("MoveCommon.dll", EntryPoint = "MC_MotorMoveStop_Y", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MC_MotorMoveStop_Y();

        [DllImport("MoveCommon.dll", EntryPoint = "MC_MotorMoveStop_Z", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MC_MotorMoveStop_Z();

        #endregion
    }
}
