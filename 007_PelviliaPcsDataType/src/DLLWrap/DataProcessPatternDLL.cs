/*
 * Forwards four DataProcessPattern.dll exports, one per mechanical calibration pattern. Each takes
 * no arguments and returns the float job width straight from native code. None returns a success
 * flag and nothing is cached, so each call asks native code again.
 */
using System;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// Static wrapper over DataProcessPattern.dll, which builds the mechanical calibration
    /// patterns. Each getter gives the width in millimetres of the job its pattern prints.
    /// </summary>
    public static class DataProcessPatternDLL
    {
        /// <summary>
        /// The width comes back in millimetres as it is, for example 210.5 meaning 210.5 mm, so
        /// convert it before comparing it with dot-based positions.
        /// </summary>
        public static float Mechanical_HACH_JobWidth_mm_Get()
        {
            return DPP_Mechanical_HACH_JobWidth_mm_Get();
        }

        public static float Mechanical_HACV_JobWidth_mm_Get()
        {
            return DPP_Mechanical_HACV_JobWidth_mm_Get();
        }

        public static float Mechanical_HeadVertical_JobWidth_mm_Get()
        {
            return DPP_Mechanical_HeadVertical_JobWidth_mm_Get();
        }

        public static float Mechanical_SurfaceParallel_JobWidth_mm_Get()
        {
            return DPP_Mechanical_SurfaceParallel_JobWidth_mm_Get();
        }

        #region P/Invoke

        /// <summary>
        /// No MarshalAs on the float return: a four-byte float comes back by value under Cdecl and
        /// needs no conversion.
        /// </summary>
        [DllImport("DataProcessPattern.dll", EntryPoint = "DPP_Mechanical_HACH_JobWidth_mm_Get", CallingConvention = CallingConvention.Cdecl)]
        static extern private float DPP_Mechanical_HACH_JobWidth_mm_Get();

        [DllImport("DataProcessPattern.dll", EntryPoint = "DPP_Mechanical_HACV_JobWidth_mm_Get", CallingConvention = CallingConvention.Cdecl)]
        static extern private float DPP_Mechanical_HACV_JobWidth_mm_Get();

        [DllImport("DataProcessPattern.dll", EntryPoint = "DPP_Mechanical_HeadVertical_JobWidth_mm_Get", CallingConvention = CallingConvention.Cdecl)]
        static extern private float DPP_Mechanical_HeadVertical_JobWidth_mm_Get();

        [DllImport("DataProcessPattern.dll", EntryPoint = "DPP_Mechanical_SurfaceParallel_JobWidth_mm_Get", CallingConvention = CallingConvention.Cdecl)]
        static extern private float DPP_Mechanical_SurfaceParallel_JobWidth_mm_Get();

        #endregion
    }
}
