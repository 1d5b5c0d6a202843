/*
 * Forwards the MoveRelative_X.dll exports one to one for the X motor: return to origin, automatic
 * origin setting, end point search, a continuous move and its stop, fixed jog moves left and
 * right, simulated printing start and stop, a CleanConfig_AdjustHeadHeight call, and the gear
 * ratio check and measurement. Each wrapper passes its arguments unchanged in the export's own
 * order and returns the native one-byte success flag. No state is kept here, so any sequencing
 * between calls rests with the caller and native code.
 */
using System;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// Static wrapper over MoveRelative_X.dll, the moves of the X (carriage) motor: go to origin,
    /// continuous and distance moves, the end point, simulated printing and the gear ratio
    /// routines.
    /// </summary>
    public static class MoveRelative_XDLL
    {
        /// <summary>
        /// Unlike MoveCommonDLL.Motor2Origin_Z, milliseconds comes after exitContext here; type is
        /// marshalled as a four-byte int.
        /// </summary>
        public static bool Motor2Origin_X(EMotorParamType type, bool runInBackgroundThread, IntPtr exitContext, UInt32 milliseconds, bool updatePrinterStatus)
        {
            return MRX_Motor2Origin_X(type, runInBackgroundThread, exitContext, milliseconds, updatePrinterStatus);
        }

        /// <summary>
        /// Finds the X origin automatically and stores it.
        /// </summary>
        public static bool AutoSetOrigin_X(bool runInBackgroundThread, IntPtr exitContext, UInt32 milliseconds, bool updatePrinterStatus)
        {
            // Takes no motor parameter type, unlike Motor2Origin_X; the timeout and exitContext go
            // through unchanged.
            return MRX_AutoSetOrigin_X(runInBackgroundThread, exitContext, milliseconds, updatePrinterStatus);
        }

        /// <summary>
        /// Searches the end point of the X axis; read it afterwards with
        /// Command_CommonDLL.LimitPosition_X_Get.
        /// </summary>
        public static bool FindEndPoint_X(EMotorParamType type, bool runInBackgroundThread, IntPtr exitContext, bool updatePrinterStatus)
        {
            // Takes no milliseconds argument, unlike the two origin calls above.
            return MRX_FindEndPoint_X(type, runInBackgroundThread, exitContext, updatePrinterStatus);
        }

        /// <summary>
        /// Starts a continuous X move; it runs until MotorMoveStop_X.
        /// </summary>
        public static bool MotorMoveStart_X(bool runInBackgroundThread, EMotorParamType type, UDirectionType dir, IntPtr exitContext, bool updatePrinterStatus)
        {
            // Same argument order as MoveCommonDLL.MotorMoveStart, so a dir from
            // MotorDir_General2Certain has the type this call expects.
            return MRX_MotorMoveStart_X(runInBackgroundThread, type, dir, exitContext, updatePrinterStatus);
        }

        /// <summary>
        /// Takes no argument; this X stop is a separate export from MoveCommonDLL.MotorMoveStop.
        /// </summary>
        public static bool MotorMoveStop_X()
        {
            return MRX_MotorMoveStop_X();
        }

        /// <summary>
        /// Moves X left by the jog distance.
        /// </summary>
        public static bool MotorMove_X_Distance_Left()
        {
            // No argument carries the distance or speed, so both are held on the native side.
            return MRX_MotorMove_X_Distance_Left();
        }

        /// <summary>
        /// Moves X right by the jog distance.
        /// </summary>
        public static bool MotorMove_X_Distance_Right()
        {
            return MRX_MotorMove_X_Distance_Right();
        }

        /// <summary>
        /// Start and Stop take no arguments, so which run Stop ends is decided natively.
        /// </summary>
        public static bool SimulatePrint_Start()
        {
            return MRX_SimulatePrint_Start();
        }

        public static bool SimulatePrint_Stop()
        {
            return MRX_SimulatePrint_Stop();
        }

        /// <summary>
        /// Takes no arguments; all its inputs come from native settings.
        /// </summary>
        public static bool CleanConfig_AdjustHeadHeight()
        {
            return MRX_CleanConfig_AdjustHeadHeight();
        }

        /// <summary>
        /// Checks the stored gear ratio by a move at maxFreq; permitDiffer is the deviation
        /// allowed.
        /// </summary>
        public static bool AutoCheckGearRatio(UInt32 maxFreq, bool runInBackgroundThread, int permitDiffer)
        {
            // permitDiffer is a signed int while maxFreq is unsigned; runInBackgroundThread sits
            // between them, matching the export's order.
            return MRX_AutoCheckGearRatio(maxFreq, runInBackgroundThread, permitDiffer);
        }

        /// <summary>
        /// Measures the gear ratio by a move of pwmCount pulses at maxFreq and stores it.
        /// </summary>
        public static bool AutoSetGearRatio(UInt32 maxFreq, int pwmCount, bool runInBackgroundThread)
        {
            // Here pwmCount follows maxFreq and runInBackgroundThread comes last, unlike its place
            // in AutoCheckGearRatio; keep the extern in the export's order, since arguments are
            // matched by position.
            return MRX_AutoSetGearRatio(maxFreq, pwmCount, runInBackgroundThread);
        }

        #region P/Invoke

        /// <summary>
        /// Cdecl with I4 enums, I1 bools and an I1 return, as in MoveCommonDLL; the four-byte BOOL
        /// default would misread the one-byte native results.
        /// </summary>
        [DllImport("MoveRelative_X.dll", EntryPoint = "MRX_Motor2Origin_X", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MRX_Motor2Origin_X([MarshalAs(UnmanagedType.I4)] EMotorParamType type, [MarshalAs(UnmanagedType.I1)] bool runInBackgroundThread, IntPtr exitContext, UInt32 milliseconds, [MarshalAs(UnmanagedType.I1)] bool updatePrinterStatus);

        /// <summary>
        /// milliseconds sits between exitContext and updatePrinterStatus in both the wrapper and
        /// the extern; keep the two in step.
        /// </summary>
        [DllImport("MoveRelative_X.dll", EntryPoint = "MRX_AutoSetOrigin_X", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MRX_AutoSetOrigin_X([MarshalAs(UnmanagedType.I1)] bool runInBackgroundThread, IntPtr exitContext, UInt32 milliseconds, [MarshalAs(UnmanagedType.I1)] bool updatePrinterStatus);

        [DllImport("MoveRelative_X.dll", EntryPoint = "MRX_FindEndPoint_X", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MRX_FindEndPoint_X([MarshalAs(UnmanagedType.I4)] EMotorParamType type, [MarshalAs(UnmanagedType.I1)] bool runInBackgroundThread, IntPtr exitContext, [MarshalAs(UnmanagedType.I1)] bool updatePrinterStatus);

        /// <summary>
        /// UDirectionType crosses by value with its type's default marshalling.
        /// </summary>
        [DllImport("MoveRelative_X.dll", EntryPoint = "MRX_MotorMoveStart_X", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MRX_MotorMoveStart_X([MarshalAs(UnmanagedType.I1)] bool runInBackgroundThread, [MarshalAs(UnmanagedType.I4)] EMotorParamType type, UDirectionType dir, IntPtr exitContext, [MarshalAs(UnmanagedType.I1)] bool updatePrinterStatus);

        [DllImport("MoveRelative_X.dll", EntryPoint = "MRX_MotorMoveStop_X", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MRX_MotorMoveStop_X();

        [DllImport("MoveRelative_X.dll", EntryPoint = "MRX_MotorMove_X_Distance_Left", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MRX_MotorMove_X_Distance_Left();

        [DllImport("MoveRelative_X.dll", EntryPoint = "MRX_MotorMove_X_Distance_Right", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MRX_MotorMove_X_Distance_Right();

        /// <summary>
        /// Parameterless exports need only the I1 return mapping.
        /// </summary>
        [DllImport("MoveRelative_X.dll", EntryPoint = "MRX_SimulatePrint_Start", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MRX_SimulatePrint_Start();

        [DllImport("MoveRelative_X.dll", EntryPoint = "MRX_SimulatePrint_Stop", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MRX_SimulatePrint_Stop();

        [DllImport("MoveRelative_X.dll", EntryPoint = "MRX_CleanConfig_AdjustHeadHeight", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MRX_CleanConfig_AdjustHeadHeight();

        /// <summary>
        /// maxFreq is a UInt32 and permitDiffer a four-byte int; both are blittable and cross
        /// unchanged.
        /// </summary>
        [DllImport("MoveRelative_X.dll", EntryPoint = "MRX_AutoCheckGearRatio", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MRX_AutoCheckGearRatio(UInt32 maxFreq, [MarshalAs(UnmanagedType.I1)] bool runInBackgroundThread, int permitDiffer);

        /// <summary>
        /// pwmCount is a signed int, and a negative count is passed on as it is, with no check
        /// here.
        /// </summary>
        [DllImport("MoveRelative_X.dll", EntryPoint = "MRX_AutoSetGearRatio", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool MRX_AutoSetGearRatio(UInt32 maxFreq, int pwmCount, [MarshalAs(UnmanagedType.I1)] bool runInBackgroundThread);

        #endregion
    }
}
