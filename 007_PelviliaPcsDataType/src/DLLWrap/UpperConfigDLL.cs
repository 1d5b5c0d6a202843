/*
 * Wraps a native job-configuration library for managed callers through P/Invoke: private extern
 * declarations bind to the library's cdecl exports, and public static methods forward to them,
 * most of them one-to-one. A job is an opaque IntPtr handle obtained from JobInformation_Add or
 * JobInformation_Get(index) and passed back as the first argument of every per-job getter and
 * setter. Strings and arrays are read in two calls: first with a null buffer to learn the element
 * count, then into a pinned managed buffer of that size. Failures reach callers as false,
 * String.Empty, an empty list or null, depending on the method. The struct getters and the
 * color-array fill also log failures through a lazily created log4net logger, which is the class's
 * only managed state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using log4net;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// Every member is static, so there is no per-instance state. Job data lives on the native side
    /// behind IntPtr handles, and the only managed field is the cached logger.
    /// </summary>
    public class UpperConfigDLL
    {
        /// <summary>
        /// Cached logger filled in by the log property on first access. Only failure paths read
        /// that property, so this stays null until a struct or array read fails.
        /// </summary>
        private static ILog _log;//日志类

        #region DLL Coll

        /// <summary>
        /// Every import names the same native module and the cdecl convention, which has to match
        /// how the exports are declared natively. The I1 return marshaling reads a one-byte bool
        /// rather than the four-byte Win32 BOOL that bool uses by default.
        /// </summary>
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_Initialize();

        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_UnInitialize();

        // List
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformationList_Serialize();

        /// <summary>
        /// The path is converted from the UTF-16 .NET string to a single-byte ANSI (LPStr) string.
        /// The returned IntPtr is the job handle that the per-job imports below take as their first
        /// argument.
        /// </summary>
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr UC_JobInformation_Add([MarshalAs(UnmanagedType.LPStr)] string jobFileFullPath, [MarshalAs(UnmanagedType.I1)] bool serialize);

        /// <summary>
        /// Takes a handle previously obtained from Add or Get; the serialize flag crosses the
        /// boundary as a one-byte bool.
        /// </summary>
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_Remove(IntPtr jobInformation, [MarshalAs(UnmanagedType.I1)] bool serialize);

        /// <summary>
        /// Together with UC_JobInformation_Get this lets a caller walk the native job list by
        /// position.
        /// </summary>
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        static extern int UC_JobInformation_Count_Get();

        /// <summary>
        /// Returns a job handle for the given position; nothing on the managed side checks the
        /// index against the count.
        /// </summary>
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr UC_JobInformation_Get([MarshalAs(UnmanagedType.I4)] int index);

        // Job File
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_FileFullPath_Get(IntPtr jobInformation, IntPtr elementBuffer, ref int elementBufferCount);

        // 打印次数
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        static extern int UC_JobInformation_PassNum_Get(IntPtr jobInformation);

        /// <summary>
        /// This is the only per-job setter in the class that takes a serialize flag; PrintTimes,
        /// ScanMode and the other setters below take just the handle and the value.
        /// </summary>
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_PassNum_Set(IntPtr jobInformation, [MarshalAs(UnmanagedType.I4)] int passNum, [MarshalAs(UnmanagedType.I1)] bool serialize);

        // 打印遍数
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        static extern int UC_JobInformation_PrintTimes_Get(IntPtr jobInformation);

        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_PrintTimes_Set(IntPtr jobInformation, int printTimes);

        // X向扫描模式
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        static extern EScanMode_X UC_JobInformation_ScanMode_X_Get(IntPtr jobInformation);

        /// <summary>
        /// EScanMode_X is passed by value and crosses as its underlying integral value, so the
        /// native enum must use the same numbering.
        /// </summary>
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_ScanMode_X_Set(IntPtr jobInformation, EScanMode_X scanMode_X);

        // 墨量倍数
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        static extern int UC_JobInformation_InkMultiples_Get(IntPtr jobInformation);

        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_InkMultiples_Set(IntPtr jobInformation, int inkMultiples);

        // 打印时间
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        static extern int UC_JobInformation_PrintUsedTime_ms_Get(IntPtr jobInformation);

        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_PrintUsedTime_ms_Set(IntPtr jobInformation, int printUsedTime_ms);

        // 打印效率
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.R8)]
        static extern double UC_JobInformation_Efficiency_M2_Per_Minute_Get(IntPtr jobInformation);

        /// <summary>
        /// Efficiency is exchanged as an eight-byte double in both directions, matching the R8
        /// return marshaling of the getter.
        /// </summary>
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_Efficiency_M2_Per_Minute_Set(IntPtr jobInformation, double efficiency_M2_Per_Minute);

        // 是否是已打印文件
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_IsPrinted_Get(IntPtr jobInformation);

        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_IsPrinted_Set(IntPtr jobInformation, bool isPrinted);

        /// <summary>
        /// Fills a caller-supplied SRipJobInfo through a ref parameter, so the managed struct
        /// layout must match the native definition field for field.
        /// </summary>
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_RipJobInfo_Get(IntPtr jobInformation, ref SRipJobInfo ripJobInfo);

        // 加载的rip文件的宽高
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.R4)]
        static extern float UC_JobInformation_Width_mm_Get(IntPtr jobInformation);

        /// <summary>
        /// Width and height come back as four-byte floats (R4), unlike the integer resolution and
        /// bit-depth getters that follow.
        /// </summary>
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.R4)]
        static extern float UC_JobInformation_Height_mm_Get(IntPtr jobInformation);

        // 此barConfig下加载的rip文件的分辨率
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        static extern int UC_JobInformation_Resolution_X_Get(IntPtr jobInformation);

        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        static extern int UC_JobInformation_Resolution_Y_Get(IntPtr jobInformation);

        // 配置的位深
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        static extern int UC_JobInformation_BitsPerPixel_Get(IntPtr jobInformation);

        // 描红
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_RegionConfig_Get(IntPtr jobInformation, ref SRegionConfig param);

        /// <summary>
        /// The struct is passed by ref to the setter too, so the native side receives a pointer to
        /// the caller's struct rather than a copy of its fields.
        /// </summary>
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_RegionConfig_Set(IntPtr jobInformation, ref SRegionConfig param);

        // 拷贝系数
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_CopyConfig_Get(IntPtr jobInformation, ref SCopyConfig param);

        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_CopyConfig_Set(IntPtr jobInformation, ref SCopyConfig param);

        // 打印方式
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_SelectPrintWayName_Get(IntPtr jobInformation, IntPtr eleBuffer, ref int eleBufferLen);

        /// <summary>
        /// Key and name getters take a raw buffer pointer plus a ref element count. Their wrappers
        /// call them twice: with IntPtr.Zero to learn the count, then with a pinned char array of
        /// that size.
        /// </summary>
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_SelectPrintWayKey_Get(IntPtr jobInformation, IntPtr eleBuffer, ref int eleBufferLen);

        /// <summary>
        /// The selected key is sent as a UTF-16 (LPWStr) string, while the colorGroupKey parameters
        /// further down are sent as ANSI (LPStr).
        /// </summary>
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_SelectPrintWayKey_Set(IntPtr jobInformation, [MarshalAs(UnmanagedType.LPWStr)] string eleBuffer);

        /// <summary>
        /// Returns every supported key joined into one buffer. The wrapper splits that buffer with
        /// a separator string obtained from DataProcessInterfaceDLL.
        /// </summary>
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_SupportPrintWayKeyList_Get(IntPtr jobInformation, IntPtr eleBuffer, ref int eleBufferLen);

        /// <summary>
        /// The count and the index-based getters below are a second route to the same data: each
        /// index yields one key, one name and one enabled flag.
        /// </summary>
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        static extern int UC_JobInformation_SupportPrintWayCount_Get(IntPtr jobInformation);

        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_SupportPrintWayKey_Get(IntPtr jobInformation, int index, IntPtr eleBuffer, ref int eleBufferLen);

        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_SupportPrintWayName_Get(IntPtr jobInformation, int index, IntPtr eleBuffer, ref int eleBufferLen);

        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_SupportPrintWayEnable_Get(IntPtr jobInformation, int index);

        // 颜色Num
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        static extern int UC_JobInformation_ColorGroupCount_Get(IntPtr jobInformation);

        /// <summary>
        /// Index-based like the print-way getters; its wrapper uses the same two-call buffer
        /// sequence.
        /// </summary>
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_ColorGroupKey_Get(IntPtr jobInformation, int index, IntPtr eleBuffer, ref int eleBufferLen);

        // 每个通道是否镜像打印
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_IsMirror_X_Get(IntPtr jobInformation, [MarshalAs(UnmanagedType.LPStr)] string colorGroupKey);

        /// <summary>
        /// Mirror flags are addressed by job handle plus color group key, so each group is read and
        /// written with its own call.
        /// </summary>
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_IsMirror_X_Set(IntPtr jobInformation, [MarshalAs(UnmanagedType.LPStr)] string colorGroupKey, [MarshalAs(UnmanagedType.I1)] bool isMirror_X);

        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_IsMirror_Y_Get(IntPtr jobInformation, [MarshalAs(UnmanagedType.LPStr)] string colorGroupKey);

        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_IsMirror_Y_Set(IntPtr jobInformation, [MarshalAs(UnmanagedType.LPStr)] string colorGroupKey, [MarshalAs(UnmanagedType.I1)] bool isMirror_Y);

        // 自定义颜色分组
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        static extern ECustomColorOperation UC_JobInformation_CustomColorParam_Operation_Get(IntPtr jobInformation, [MarshalAs(UnmanagedType.LPStr)] string colorGroupKey, EColorCode originRipColorInfo);

        /// <summary>
        /// Custom color settings are addressed by three values: job handle, color group key and an
        /// EColorCode. One group can therefore hold separate operation, dot size, ink and
        /// color-list settings for each code.
        /// </summary>
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_CustomColorParam_Operation_Set(IntPtr jobInformation, [MarshalAs(UnmanagedType.LPStr)] string colorGroupKey, EColorCode originRipColorInfo, [MarshalAs(UnmanagedType.I4)] ECustomColorOperation operation);

        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        static extern EDotSizeMode UC_JobInformation_CustomColorParam_DotSizeMode_Get(IntPtr jobInformation, string colorGroupKey, EColorCode originRipColorInfo);

        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_CustomColorParam_DotSizeMode_Set(IntPtr jobInformation, [MarshalAs(UnmanagedType.LPStr)] string colorGroupKey, EColorCode originRipColorInfo, [MarshalAs(UnmanagedType.I4)] EDotSizeMode dotSizeMode);

        /// <summary>
        /// ripColorInfo points to an array of EColorCode values and ripColorInfoCount holds its
        /// element count, read and written through ref. The wrapper again queries with a null
        /// pointer first.
        /// </summary>
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_CustomColorParam_RipColorInfo_Get(IntPtr jobInformation, [MarshalAs(UnmanagedType.LPStr)] string colorGroupKey, EColorCode originRipColorInfo, IntPtr ripColorInfo, ref int ripColorInfoCount);

        /// <summary>
        /// Here the count is passed by value, since this setter only reads the array the pointer
        /// refers to.
        /// </summary>
        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_CustomColorParam_RipColorInfo_Set(IntPtr jobInformation, [MarshalAs(UnmanagedType.LPStr)] string colorGroupKey, EColorCode originRipColorInfo, IntPtr ripColorInfo, [MarshalAs(UnmanagedType.I4)] int ripColorInfoCount);

        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        static extern int UC_JobInformation_CustomColorParam_InkMultiples_Get(IntPtr jobInformation, [MarshalAs(UnmanagedType.LPStr)] string colorGroupKey, EColorCode originRipColorInfo);

        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_CustomColorParam_InkMultiples_Set(IntPtr jobInformation, [MarshalAs(UnmanagedType.LPStr)] string colorGroupKey, EColorCode originRipColorInfo, int inkMultiples);

        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        static extern int UC_JobInformation_CustomColorParam_InkPercent_Get(IntPtr jobInformation, [MarshalAs(UnmanagedType.LPStr)] string colorGroupKey, EColorCode originRipColorInfo);

        [DllImport("UpperConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool UC_JobInformation_CustomColorParam_InkPercent_Set(IntPtr jobInformation, [MarshalAs(UnmanagedType.LPStr)] string colorGroupKey, EColorCode originRipColorInfo, int inkMultiples);
        #endregion

        #region private method

        /// <summary>
        /// Creates the logger on first access and caches it in _log. The name comes from the
        /// declaring type of this getter, so entries are filed under the full type name of
        /// UpperConfigDLL.
        /// </summary>
        static ILog log
        {
            get { return _log ?? (_log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.ToString())); }
        }
        #endregion

        #region public method
        /// <summary>
        /// Returns the native result unchanged and sets no managed state.
        /// </summary>
        public static bool Initialize()
        {
            return UC_Initialize();
        }

        public static bool UnInitialize()
        {
            return UC_UnInitialize();
        }

        // List
        public static bool JobInformationList_Serialize()
        {
            // Add, Remove and PassNum_Set each take their own serialize flag, which they hand
            // straight to their native calls; this method triggers serialization of the whole list
            // on its own.
            return UC_JobInformationList_Serialize();
        }

        public static IntPtr JobInformation_Add(string jobFileFullPath, bool serialize)
        {
            // The handle is returned unchecked and is the value every per-job method below expects
            // as jobInformation.
            return UC_JobInformation_Add(jobFileFullPath, serialize);
        }

        public static bool JobInformation_Remove(IntPtr jobInformation, bool serialize)
        {
            return UC_JobInformation_Remove(jobInformation, serialize);
        }

        public static int JobInformation_Count_Get()
        {
            return UC_JobInformation_Count_Get();
        }

        public static IntPtr JobInformation_Get(int index)
        {
            // index goes to native code as is, with no comparison against
            // JobInformation_Count_Get; what an out-of-range index yields depends on the native
            // side.
            return UC_JobInformation_Get(index);
        }

        // Job File
        public static string JobInformation_FileFullPath_Get(IntPtr jobInformation)
        {
            // Starts at 0 and is overwritten by the size-only first call with the number of
            // characters the path needs.
            int eleBufferCount = 0;
            // A failed size query gives String.Empty rather than null or an exception.
            if (!UC_JobInformation_FileFullPath_Get(jobInformation, IntPtr.Zero, ref eleBufferCount))
            {
                return String.Empty;
            }

            // A count of zero or less also gives String.Empty. This keeps a negative count from
            // reaching new char[], where it would throw OverflowException.
            if (eleBufferCount <= 0)
            {
                return String.Empty;
            }

            // Second call of the two-call pattern: the first call, with a null buffer, only
            // reports the element count; this call fills a buffer of that size. The char array is
            // pinned for the duration of the call, so the garbage collector cannot move it while
            // native code writes to it.
            char[] c = new char[eleBufferCount];
            String str = String.Empty;
            // The handle is released in the finally block, so the array is unpinned even if the
            // native call throws; a pinned handle left allocated would keep the array fixed in
            // memory.
            GCHandle h = GCHandle.Alloc(c, GCHandleType.Pinned);
            try
            {
                if (UC_JobInformation_FileFullPath_Get(jobInformation, Marshal.UnsafeAddrOfPinnedArrayElement(c, 0), ref eleBufferCount))
                {
                    // String.Join with an empty separator concatenates every element of the
                    // buffer, so the string is as long as the first call's count: a count of 12
                    // gives a 12-character string.
                    str = String.Join(string.Empty, c);
                }
            }
            finally
            {
                h.Free();
            }

            // If the second call reports failure, str still holds the String.Empty it was
            // initialised with.
            return str;
        }

        // 打印次数
        public static int JobInformation_PassNum_Get(IntPtr jobInformation)
        {
            return UC_JobInformation_PassNum_Get(jobInformation);
        }

        public static bool JobInformation_PassNum_Set(IntPtr jobInformation, int passNum, bool serialize)
        {
            return UC_JobInformation_PassNum_Set(jobInformation, passNum, serialize);
        }

        // 打印遍数
        public static int JobInformation_PrintTimes_Get(IntPtr jobInformation)
        {
            return UC_JobInformation_PrintTimes_Get(jobInformation);
        }

        public static bool JobInformation_PrintTimes_Set(IntPtr jobInformation, int printTimes)
        {
            return UC_JobInformation_PrintTimes_Set(jobInformation, printTimes);
        }

        // X向扫描模式
        public static EScanMode_X JobInformation_ScanMode_X_Get(IntPtr jobInformation)
        {
            // The value is returned as received; nothing checks that it is a defined EScanMode_X
            // member.
            return UC_JobInformation_ScanMode_X_Get(jobInformation);
        }

        public static bool JobInformation_ScanMode_X_Set(IntPtr jobInformation, EScanMode_X scanMode_X)
        {
            return UC_JobInformation_ScanMode_X_Set(jobInformation, scanMode_X);
        }

        // 墨量倍数
        public static int JobInformation_InkMultiples_Get(IntPtr jobInformation)
        {
            return UC_JobInformation_InkMultiples_Get(jobInformation);
        }

        public static bool JobInformation_InkMultiples_Set(IntPtr jobInformation, int inkMultiples)
        {
            return UC_JobInformation_InkMultiples_Set(jobInformation, inkMultiples);
        }

        // 打印时间
        public static int JobInformation_PrintUsedTime_ms_Get(IntPtr jobInformation)
        {
            return UC_JobInformation_PrintUsedTime_ms_Get(jobInformation);
        }

        public static bool JobInformation_PrintUsedTime_ms_Set(IntPtr jobInformation, int printUsedTime_ms)
        {
            return UC_JobInformation_PrintUsedTime_ms_Set(jobInformation, printUsedTime_ms);
        }

        // 打印效率
        public static double JobInformation_Efficiency_M2_Per_Minute_Get(IntPtr jobInformation)
        {
            return UC_JobInformation_Efficiency_M2_Per_Minute_Get(jobInformation);
        }

        public static bool JobInformation_Efficiency_M2_Per_Minute_Set(IntPtr jobInformation,
            double efficiency_M2_Per_Minute)
        {
            return UC_JobInformation_Efficiency_M2_Per_Minute_Set(jobInformation, efficiency_M2_Per_Minute);
        }

        // 是否是已打印文件
        public static bool JobInformation_IsPrinted_Get(IntPtr jobInformation)
        {
            return UC_JobInformation_IsPrinted_Get(jobInformation);
        }

        public static bool JobInformation_IsPrinted_Set(IntPtr jobInformation, bool isPrinted)
        {
            return UC_JobInformation_IsPrinted_Set(jobInformation, isPrinted);
        }

        /// <summary>
        /// Starts from a default SRipJobInfo that the native call fills through ref. On failure an
        /// error is logged and the struct is still returned, so callers get its contents after the
        /// call rather than an exception.
        /// </summary>
        public static SRipJobInfo JobInformation_RipJobInfo_Get(IntPtr jobInformation)
        {
            SRipJobInfo c = new SRipJobInfo();
            if (!UC_JobInformation_RipJobInfo_Get(jobInformation, ref c))
            {
                log.Error("UC_JobInformation_RipJobInfo_Get(...)");
            }
            return c;
        }

        // 加载的rip文件的宽高
        public static float JobInformation_Width_mm_Get(IntPtr jobInformation)
        {
            return UC_JobInformation_Width_mm_Get(jobInformation);
        }
        public static float JobInformation_Height_mm_Get(IntPtr jobInformation)
        {
            return UC_JobInformation_Height_mm_Get(jobInformation);
        }

        // 此barConfig下加载的rip文件的分辨率
        public static int JobInformation_Resolution_X_Get(IntPtr jobInformation)
        {
            return UC_JobInformation_Resolution_X_Get(jobInformation);
        }
        public static int JobInformation_Resolution_Y_Get(IntPtr jobInformation)
        {
            return UC_JobInformation_Resolution_Y_Get(jobInformation);
        }

        // 配置的位深
        public static int JobInformation_BitsPerPixel_Get(IntPtr jobInformation)
        {
            return UC_JobInformation_BitsPerPixel_Get(jobInformation);
        }

        // 描红
        public static SRegionConfig JobInformation_RegionConfig_Get(IntPtr jobInformation)
        {
            // Follows the RipJobInfo getter: default struct, native fill through ref, error logged
            // on failure, struct returned either way.
            SRegionConfig regionConfig = new SRegionConfig();
            if (!UC_JobInformation_RegionConfig_Get(jobInformation, ref regionConfig))
            {
                log.Error("UC_JobInformation_RegionConfig_Get");
            }
            return regionConfig;
        }
        /// <summary>
        /// Because param is by ref, any change the native setter makes to the struct is visible to
        /// the caller after the call.
        /// </summary>
        public static bool JobInformation_RegionConfig_Set(IntPtr jobInformation, ref SRegionConfig param)
        {
            return UC_JobInformation_RegionConfig_Set(jobInformation, ref param);
        }

        // 拷贝系数
        public static SCopyConfig JobInformation_CopyConfig_Get(IntPtr jobInformation)
        {
            // Same default-struct, log-on-failure sequence as the region getter above.
            SCopyConfig copyConfig = new SCopyConfig();
            if (!UC_JobInformation_CopyConfig_Get(jobInformation, ref copyConfig))
            {
                log.Error("UC_JobInformation_CopyConfig_Get");
            }
            return copyConfig;
        }

        public static bool JobInformation_CopyConfig_Set(IntPtr jobInformation, ref SCopyConfig param)
        {
            return UC_JobInformation_CopyConfig_Set(jobInformation, ref param);
        }

        // 打印方式
        public static string JobInformation_SelectPrintWayName_Get(IntPtr jobInformation)
        {
            // Same two-call sequence as JobInformation_FileFullPath_Get: a size query with
            // IntPtr.Zero, then a pinned char buffer of that size, with String.Empty on any
            // failure.
            int eleBufferCount = 0;
            if (!UC_JobInformation_SelectPrintWayName_Get(jobInformation, IntPtr.Zero, ref eleBufferCount))
            {
                return String.Empty;
            }

            if (eleBufferCount <= 0)
            {
                return String.Empty;
            }
            String str = String.Empty;
            char[] c = new char[eleBufferCount];
            GCHandle h = GCHandle.Alloc(c, GCHandleType.Pinned);
            try
            {
                if (UC_JobInformation_SelectPrintWayName_Get(jobInformation, Marshal.UnsafeAddrOfPinnedArrayElement(c, 0), ref eleBufferCount))
                {
                    str = String.Join(string.Empty, c);
                }
            }
            finally
            {
                h.Free();
            }
            return str;
        }
        public static string JobInformation_SelectPrintWayKey_Get(IntPtr jobInformation)
        {
            // Same shape as the name getter above; only the native entry point differs.
            int eleBufferCount = 0;
            if (!UC_JobInformation_SelectPrintWayKey_Get(jobInformation, IntPtr.Zero, ref eleBufferCount))
            {
                return String.Empty;
            }

            if (eleBufferCount <= 0)
            {
                return String.Empty;
            }
            char[] c = new char[eleBufferCount];
            String str = String.Empty;
            GCHandle h = GCHandle.Alloc(c, GCHandleType.Pinned);
            try
            {
                if (UC_JobInformation_SelectPrintWayKey_Get(jobInformation, Marshal.UnsafeAddrOfPinnedArrayElement(c, 0), ref eleBufferCount))
                {
                    str = String.Join(string.Empty, c);
                }
            }
            finally
            {
                h.Free();
            }
            return str;
        }
        /// <summary>
        /// The key goes to the native setter as a UTF-16 string; a null key is marshaled as a null
        /// pointer.
        /// </summary>
        public static bool JobInformation_SelectPrintWayKey_Set(IntPtr jobInformation, String eleBuffer)
        {
            return UC_JobInformation_SelectPrintWayKey_Set(jobInformation, eleBuffer);
        }
        public static List<String> JobInformation_SupportPrintWayKeyList_Get(IntPtr jobInformation)
        {
            // The list is created before any native call, so every early exit returns an empty
            // list rather than null.
            List<String> list = new List<String>();
            int eleBufferCount = 0;
            if (!UC_JobInformation_SupportPrintWayKeyList_Get(jobInformation, IntPtr.Zero, ref eleBufferCount))
            {
                return list;
            }

            if (eleBufferCount <= 0)
            {
                return list;
            }
            char[] c = new char[eleBufferCount];
            GCHandle h = GCHandle.Alloc(c, GCHandleType.Pinned);
            try
            {
                if (UC_JobInformation_SupportPrintWayKeyList_Get(jobInformation, Marshal.UnsafeAddrOfPinnedArrayElement(c, 0), ref eleBufferCount))
                {
                    String str = String.Join(string.Empty, c);
                    // The separator is fetched from DataProcessInterfaceDLL on each call rather
                    // than from this library, so splitting depends on that second module being
                    // loaded.
                    String separator = DataProcessInterfaceDLL.PrintWayKeySeparatorString_Get();
                    // RemoveEmptyEntries drops empty pieces. With a separator of ";" the buffer
                    // "A;;B;" yields the two keys A and B.
                    String[] strings = str.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries);
                    list.AddRange(strings);
                }
            }
            finally
            {
                h.Free();
            }
            return list;
        }
        public static int JobInformation_SupportPrintWayCount_Get(IntPtr jobInformation)
        {
            return UC_JobInformation_SupportPrintWayCount_Get(jobInformation);
        }

        public static string JobInformation_SupportPrintWayKey_Get(IntPtr jobInformation, int index)
        {
            int eleBufferCount = 0;
            // The same index goes to both the size query and the fill call, so both refer to the
            // same supported entry.
            if (!UC_JobInformation_SupportPrintWayKey_Get(jobInformation, index, IntPtr.Zero, ref eleBufferCount))
            {
                return String.Empty;
            }

            if (eleBufferCount <= 0)
            {
                return String.Empty;
            }

            char[] c = new char[eleBufferCount];
            String str = String.Empty;
            GCHandle h = GCHandle.Alloc(c, GCHandleType.Pinned);
            try
            {
                if (UC_JobInformation_SupportPrintWayKey_Get(jobInformation, index, Marshal.UnsafeAddrOfPinnedArrayElement(c, 0), ref eleBufferCount))
                {
                    str = String.Join(string.Empty, c);
                }
            }
            finally
            {
                h.Free();
            }

            return str;
        }

        public static string JobInformation_SupportPrintWayName_Get(IntPtr jobInformation, int index)
        {
            int eleBufferCount = 0;
            // Mirrors the key getter above, with the name export in place of the key export.
            if (!UC_JobInformation_SupportPrintWayName_Get(jobInformation, index, IntPtr.Zero, ref eleBufferCount))
            {
                return String.Empty;
            }

            if (eleBufferCount <= 0)
            {
                return String.Empty;
            }

            char[] c = new char[eleBufferCount];
            String str = String.Empty;
            GCHandle h = GCHandle.Alloc(c, GCHandleType.Pinned);
            try
            {
                if (UC_JobInformation_SupportPrintWayName_Get(jobInformation, index, Marshal.UnsafeAddrOfPinnedArrayElement(c, 0), ref eleBufferCount))
                {
                    str = String.Join(string.Empty, c);
                }
            }
            finally
            {
                h.Free();
            }

            return str;
        }

        /// <summary>
        /// Returns the native flag for the entry at index, again without a managed range check.
        /// </summary>
        public static bool JobInformation_SupportPrintWayEnable_Get(IntPtr jobInformation, int index)
        {
            return UC_JobInformation_SupportPrintWayEnable_Get(jobInformation, index);
        }

        // 颜色分组
        public static int JobInformation_ColorGroupCount_Get(IntPtr jobInformation)
        {
            return UC_JobInformation_ColorGroupCount_Get(jobInformation);
        }
        public static String JobInformation_ColorGroupKey_Get(IntPtr jobInformation, int index)
        {
            int eleBufferCount = 0;
            // Two-call read of the key at index; an empty string comes back when either call fails
            // or the count is not positive.
            if (!UC_JobInformation_ColorGroupKey_Get(jobInformation, index, IntPtr.Zero, ref eleBufferCount))
            {
                return String.Empty;
            }

            if (eleBufferCount <= 0)
            {
                return String.Empty;
            }

            char[] c = new char[eleBufferCount];
            String str = String.Empty;
            GCHandle h = GCHandle.Alloc(c, GCHandleType.Pinned);
            try
            {
                if (UC_JobInformation_ColorGroupKey_Get(jobInformation, index, Marshal.UnsafeAddrOfPinnedArrayElement(c, 0), ref eleBufferCount))
                {
                    str = String.Join(string.Empty, c);
                }
            }
            finally
            {
                h.Free();
            }

            return str;
        }

        // 打印方向 X向镜像 Y向镜像
        public static bool JobInformation_IsMirror_X_Get(IntPtr jobInformation, String colorGroupKey)
        {
            // The key is converted to ANSI on each call and looked up on the native side; the
            // wrapper adds no caching.
            return UC_JobInformation_IsMirror_X_Get(jobInformation, colorGroupKey);
        }
        public static bool JobInformation_IsMirror_X_Set(IntPtr jobInformation, String colorGroupKey, bool isMirror_X)
        {
            return UC_JobInformation_IsMirror_X_Set(jobInformation, colorGroupKey, isMirror_X);
        }
        public static bool JobInformation_IsMirror_Y_Get(IntPtr jobInformation, String colorGroupKey)
        {
            return UC_JobInformation_IsMirror_Y_Get(jobInformation, colorGroupKey);
        }
        public static bool JobInformation_IsMirror_Y_Set(IntPtr jobInformation, String colorGroupKey, bool isMirror_Y)
        {
            return UC_JobInformation_IsMirror_Y_Set(jobInformation, colorGroupKey, isMirror_Y);
        }

        // 自定义颜色分组

        public static ECustomColorOperation JobInformation_CustomColorParam_Operation_Get(IntPtr jobInformation, String colorGroupKey, EColorCode originRipColorInfo)
        {
            // The operation comes back as a 32-bit value typed as ECustomColorOperation, with no
            // check that it is a defined member.
            return UC_JobInformation_CustomColorParam_Operation_Get(jobInformation, colorGroupKey, originRipColorInfo);
        }
        public static bool JobInformation_CustomColorParam_Operation_Set(IntPtr jobInformation, String colorGroupKey, EColorCode originRipColorInfo, ECustomColorOperation operation)
        {
            return UC_JobInformation_CustomColorParam_Operation_Set(jobInformation, colorGroupKey, originRipColorInfo, operation);
        }
        public static EDotSizeMode JobInformation_CustomColorParam_DotSizeMode_Get(IntPtr jobInformation, String colorGroupKey, EColorCode originRipColorInfo)
        {
            return UC_JobInformation_CustomColorParam_DotSizeMode_Get(jobInformation, colorGroupKey, originRipColorInfo);
        }
        public static bool JobInformation_CustomColorParam_DotSizeMode_Set(IntPtr jobInformation, String colorGroupKey, EColorCode originRipColorInfo, EDotSizeMode dotSizeMode)
        {
            return UC_JobInformation_CustomColorParam_DotSizeMode_Set(jobInformation, colorGroupKey, originRipColorInfo, dotSizeMode);
        }
        /// <summary>
        /// Unlike the string getters, this returns null rather than an empty value on failure, and
        /// a failed fill call is also logged.
        /// </summary>
        public static EColorCode[] JobInformation_CustomColorParam_RipColorInfo_Get(IntPtr jobInformation, String colorGroupKey, EColorCode originRipColorInfo)
        {
            int eleBufferCount = 0;
            if (!UC_JobInformation_CustomColorParam_RipColorInfo_Get(jobInformation, colorGroupKey, originRipColorInfo, IntPtr.Zero, ref eleBufferCount))
            {
                return null;
            }

            // A reported count of zero or less returns null too, so callers see null both for a
            // failed query and for an empty color list.
            if (eleBufferCount <= 0)
            {
                return null;
            }

            // The array is sized from the first call's count; a count of 3 gives three EColorCode
            // slots for the native side to write into.
            EColorCode[] values = new EColorCode[eleBufferCount];
            GCHandle h = GCHandle.Alloc(values, GCHandleType.Pinned);
            try
            {
                if (!UC_JobInformation_CustomColorParam_RipColorInfo_Get(jobInformation, colorGroupKey, originRipColorInfo, Marshal.UnsafeAddrOfPinnedArrayElement(values, 0), ref eleBufferCount))
                {
                    log.Error("UC_JobInformation_CustomColorParam_RipColorInfo_Get");
                    // Returning inside try still runs the finally block, so the pinned handle is
                    // released on this path too.
                    return null;
                }
            }
            finally
            {
                h.Free();
            }

            // The array length always equals the first call's count, whatever the second call
            // writes back into eleBufferCount.
            return values;
        }
        public static bool JobInformation_CustomColorParam_RipColorInfo_Set(IntPtr jobInformation, String colorGroupKey, EColorCode originRipColorInfo, EColorCode[] ripColorInfo_Array)
        {
            // These defaults describe empty input: a null pointer with count 0, which is what gets
            // sent when the array is null or has no elements.
            IntPtr destPtr = IntPtr.Zero;
            int eleBufferCount = 0;
            // A default GCHandle reports IsAllocated as false, which lets the finally block tell
            // whether pinning took place.
            GCHandle h = new GCHandle();
            if (ripColorInfo_Array != null && ripColorInfo_Array.Length != 0)
            {
                // Pinning keeps the array at a fixed address while the native setter reads from
                // it.
                h = GCHandle.Alloc(ripColorInfo_Array, GCHandleType.Pinned);
                destPtr = Marshal.UnsafeAddrOfPinnedArrayElement(ripColorInfo_Array, 0);
                eleBufferCount = ripColorInfo_Array.Length;
            }
            try
            {
                // With a 4-element array, destPtr points at element 0 and the count is 4; with
                // null or empty input the native side gets IntPtr.Zero and 0.
                return UC_JobInformation_CustomColorParam_RipColorInfo_Set(jobInformation, colorGroupKey, originRipColorInfo, destPtr, eleBufferCount);
            }
            finally
            {
                if (h.IsAllocated)
                {
                    h.Free();
                }
            }
        }

        /// <summary>
        /// The ink multiple for one color code inside one group, addressed the same way as the
        /// operation and dot-size calls above.
        /// </summary>
        public static int JobInformation_CustomColorParam_InkMultiples_Get(IntPtr jobInformation, String colorGroupKey, EColorCode originRipColorInfo)
        {
            return UC_JobInformation_CustomColorParam_InkMultiples_Get(jobInformation, colorGroupKey, originRipColorInfo);
        }
        public static bool JobInformation_CustomColorParam_InkMultiples_Set(IntPtr jobInformation, String colorGroupKey, EColorCode originRipColorInfo, int inkMultiples)
        {
            return UC_JobInformation_CustomColorParam_InkMultiples_Set(jobInformation, colorGroupKey, originRipColorInfo, inkMultiples);
        }

        /// <summary>
        /// Percent values use the same key-and-code addressing as the ink multiples, and both come
        /// back as plain 32-bit ints.
        /// </summary>
        public static int JobInformation_CustomColorParam_InkPercent_Get(IntPtr jobInformation, String colorGroupKey, EColorCode originRipColorInfo)
        {
            return UC_JobInformation_CustomColorParam_InkPercent_Get(jobInformation, colorGroupKey, originRipColorInfo);
        }
        public static bool JobInformation_CustomColorParam_InkPercent_Set(IntPtr jobInformation, String colorGroupKey, EColorCode originRipColorInfo, int inkPercent)
        {
            return UC_JobInformation_CustomColorParam_InkPercent_Set(jobInformation, colorGroupKey, originRipColorInfo, inkPercent);
        }
        #endregion
    }
}
