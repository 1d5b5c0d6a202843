/*
 * Exposes native UV lamp settings as static methods, each with a get and a set: lamp mode, left
 * and right lamp offsets, preheating and delay distances, and head maximum offset. Every public
 * method forwards its arguments unchanged to a matching private P/Invoke declaration and returns
 * the native bool. No validation, conversion or error handling happens on the managed side. The
 * milliseconds and exitContext arguments are passed straight through as the caller gives them.
 */
using System;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    public class UVRelativeDLL
    {
        /// <summary>
        /// Every declaration uses the cdecl convention and marshals the native bool return as one
        /// byte (I1), because the default marshaling for bool is a four-byte value.
        /// </summary>
        [DllImport("UVRelative.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UVR_UvLampMode_Get([MarshalAs(UnmanagedType.I4)]ref EUvLampMode mode, UInt32 milliseconds, IntPtr exitContext);

        [DllImport("UVRelative.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UVR_UvLampMode_Set([MarshalAs(UnmanagedType.I4)]EUvLampMode mode, UInt32 milliseconds, IntPtr exitContext);

        [DllImport("UVRelative.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UVR_UvOffset_LeftLamp_Set([MarshalAs(UnmanagedType.R4)]float offset_mm, UInt32 milliseconds, IntPtr exitContext);

        [DllImport("UVRelative.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UVR_UvOffset_LeftLamp_Get(UInt32 milliseconds, IntPtr exitContext, [MarshalAs(UnmanagedType.R4)]ref float offset_mm);

        [DllImport("UVRelative.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UVR_UvOffset_RightLamp_Set([MarshalAs(UnmanagedType.R4)]float offset_mm, UInt32 milliseconds, IntPtr exitContext);

        [DllImport("UVRelative.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UVR_UvOffset_RightLamp_Get(UInt32 milliseconds, IntPtr exitContext, [MarshalAs(UnmanagedType.R4)]ref float offset_mm);


        [DllImport("UVRelative.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UVR_UvLamp_PreheatingDistance_Set([MarshalAs(UnmanagedType.R4)]float distance_mm, UInt32 milliseconds, IntPtr exitContext);

        [DllImport("UVRelative.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UVR_UvLamp_PreheatingDistance_Get(UInt32 milliseconds, IntPtr exitContext, [MarshalAs(UnmanagedType.R4)]ref float distance_mm);

        [DllImport("UVRelative.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UVR_UvLamp_DelayDistance_Set([MarshalAs(UnmanagedType.R4)]float distance_mm, UInt32 milliseconds, IntPtr exitContext);

        [DllImport("UVRelative.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UVR_UvLamp_DelayDistance_Get(UInt32 milliseconds, IntPtr exitContext, [MarshalAs(UnmanagedType.R4)]ref float distance_mm);


        [DllImport("UVRelative.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UVR_HeadMaxOffset_Set([MarshalAs(UnmanagedType.R4)]float offset_mm, UInt32 milliseconds, IntPtr exitContext);

        [DllImport("UVRelative.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UVR_HeadMaxOffset_Get(UInt32 milliseconds, IntPtr exitContext, [MarshalAs(UnmanagedType.R4)]ref float offset_mm);

        public static bool UvLampMode_Get(ref EUvLampMode mode, UInt32 milliseconds, IntPtr exitContext)
        {
            // Check the return value before relying on mode, which holds whatever the native side
            // left in it.
            return UVR_UvLampMode_Get(ref mode, milliseconds, exitContext);
        }

        public static bool UvLampMode_Set(EUvLampMode mode, UInt32 milliseconds, IntPtr exitContext)
        {
            return UVR_UvLampMode_Set(mode, milliseconds, exitContext);
        }

        public static bool UvOffset_LeftLamp_Set(float offset_mm, UInt32 milliseconds, IntPtr exitContext)
        {
            return UVR_UvOffset_LeftLamp_Set(offset_mm, milliseconds, exitContext);
        }

        public static bool UvOffset_LeftLamp_Get(UInt32 milliseconds, IntPtr exitContext, ref float offset_mm)
        {
            // The argument order differs from the setter: milliseconds and exitContext come before
            // the ref output.
            return UVR_UvOffset_LeftLamp_Get(milliseconds, exitContext, ref offset_mm);
        }

        public static bool UvOffset_RightLamp_Set(float offset_mm, UInt32 milliseconds, IntPtr exitContext)
        {
            return UVR_UvOffset_RightLamp_Set(offset_mm, milliseconds, exitContext);
        }

        public static bool UvOffset_RightLamp_Get(UInt32 milliseconds, IntPtr exitContext, ref float offset_mm)
        {
            return UVR_UvOffset_RightLamp_Get(milliseconds, exitContext, ref offset_mm);
        }

        public static bool UvLamp_PreheatingDistance_Set(float distance_mm, UInt32 milliseconds, IntPtr exitContext)
        {
            return UVR_UvLamp_PreheatingDistance_Set(distance_mm, milliseconds, exitContext);
        }

        public static bool UvLamp_PreheatingDistance_Get(UInt32 milliseconds, IntPtr exitContext, ref float distance_mm)
        {
            // Returns the native bool directly; distance_mm carries the value the native side
            // wrote.
            return UVR_UvLamp_PreheatingDistance_Get(milliseconds, exitContext, ref distance_mm);
        }

        public static bool UvLamp_DelayDistance_Set(float distance_mm, UInt32 milliseconds, IntPtr exitContext)
        {
            return UVR_UvLamp_DelayDistance_Set(distance_mm, milliseconds, exitContext);
        }

        public static bool UvLamp_DelayDistance_Get(UInt32 milliseconds, IntPtr exitContext, ref float distance_mm)
        {
            return UVR_UvLamp_DelayDistance_Get(milliseconds, exitContext, ref distance_mm);
        }


        public static bool HeadMaxOffset_Set(float offset_mm, UInt32 milliseconds, IntPtr exitContext)
        {
            // Like the other wrappers, this applies no range rule to the offset before the native
            // call.
            return UVR_HeadMaxOffset_Set(offset_mm, milliseconds, exitContext);
        }

        public static bool HeadMaxOffset_Get(UInt32 milliseconds, IntPtr exitContext, ref float offset_mm)
        {
            return UVR_HeadMaxOffset_Get(milliseconds, exitContext, ref offset_mm);
        }
    }
}
