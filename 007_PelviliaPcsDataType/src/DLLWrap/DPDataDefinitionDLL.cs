/*
 * Forwards seven DPDataDefinition.dll exports unchanged: a setter for the job information handle,
 * a cache clear, a progress read, and get/set pairs for a left-to-right bidirectional correction
 * and a step-correction nozzle. The setters and the clear return the native one-byte success flag.
 * The getters return the value itself with no failure flag. Nothing is cached here, so each getter
 * call goes to native code.
 */
using System;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// Static wrapper over DPDataDefinition.dll, which holds the data the data process shares
    /// while printing: the job being printed, its progress and the corrections it applies.
    /// </summary>
    public static class DPDataDefinitionDLL
    {
        /// <summary>
        /// Hands the data process the job information handle of the job about to print.
        /// </summary>
        public static bool PrintParam_JobInformation_Set(IntPtr jobInformation)
        {
            // The handle is passed as a pointer-size value; this wrapper neither allocates nor
            // frees what it points to.
            return DPD_PrintParam_JobInformation_Set(jobInformation);
        }

        public static bool PrintParam_PrintDataCache_Clear()
        {
            // Returns only the success flag; the wrapper keeps no cache of its own to clear.
            return DPD_PrintParam_PrintDataCache_Clear();
        }

        /// <summary>
        /// Progress of the current print, in percent.
        /// </summary>
        public static float PrintParam_PrintPercent_Get()
        {
            // The float is returned as-is, so 37.5 means 37.5 percent, not a fraction of one.
            return DPD_PrintParam_PrintPercent_Get();
        }

        public static float BiDirCali_Left2Right_Get()
        {
            // Passes and returns the float without conversion; it maps to a four-byte single on
            // both sides.
            return DPD_BiDirCali_Left2Right_Get();
        }

        public static bool BiDirCali_Left2Right_Set(float value)
        {
            return DPD_BiDirCali_Left2Right_Set(value);
        }

        public static int StepCorrectDetailNozzle_Get()
        {
            // The nozzle number crosses as a plain int in both directions, with no range check
            // here.
            return DPD_StepCorrectDetailNozzle_Get();
        }

        public static bool StepCorrectDetailNozzle_Set(int nozzle)
        {
            return DPD_StepCorrectDetailNozzle_Set(nozzle);
        }

        #region P/Invoke

        /// <summary>
        /// Every bool-returning export here carries I1 to read a one-byte native bool; the float
        /// and int returns need no MarshalAs.
        /// </summary>
        [DllImport("DPDataDefinition.dll", EntryPoint = "DPD_PrintParam_JobInformation_Set", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool DPD_PrintParam_JobInformation_Set(IntPtr jobInformation);

        [DllImport("DPDataDefinition.dll", EntryPoint = "DPD_PrintParam_PrintDataCache_Clear", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool DPD_PrintParam_PrintDataCache_Clear();

        [DllImport("DPDataDefinition.dll", EntryPoint = "DPD_PrintParam_PrintPercent_Get", CallingConvention = CallingConvention.Cdecl)]
        static extern private float DPD_PrintParam_PrintPercent_Get();

        [DllImport("DPDataDefinition.dll", EntryPoint = "DPD_BiDirCali_Left2Right_Get", CallingConvention = CallingConvention.Cdecl)]
        static extern private float DPD_BiDirCali_Left2Right_Get();

        [DllImport("DPDataDefinition.dll", EntryPoint = "DPD_BiDirCali_Left2Right_Set", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool DPD_BiDirCali_Left2Right_Set(float value);

        [DllImport("DPDataDefinition.dll", EntryPoint = "DPD_StepCorrectDetailNozzle_Get", CallingConvention = CallingConvention.Cdecl)]
        static extern private int DPD_StepCorrectDetailNozzle_Get();

        [DllImport("DPDataDefinition.dll", EntryPoint = "DPD_StepCorrectDetailNozzle_Set", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool DPD_StepCorrectDetailNozzle_Set(int nozzle);

        #endregion
    }
}
