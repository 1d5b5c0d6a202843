/*
 * Exposes settings held by the native config.dll as static C# methods, one partial slice of
 * GlobalConfigDLL. Each native entry point is declared as a Cdecl P/Invoke and paired with a
 * managed wrapper that either forwards the call unchanged or adapts the native calling style.
 * Variable-length results (strings, enum arrays, struct arrays) are fetched in two calls: first
 * with IntPtr.Zero to learn the element count, then into a pinned managed array of that size.
 * Fixed structs travel by ref, and most struct getters start from a default-initialized struct.
 * Most failures are logged or turned into empty, null or default results, while two struct reads
 * throw instead. Apart from the IsEmergency flag, the wrappers keep no state of their own.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Pelvilia.Common;
using Pelvilia.Common.Tools;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    public partial class GlobalConfigDLL
    {
        /// <summary>
        /// Returns the count straight from the native side. No range or sign check is applied, so
        /// whatever integer config.dll returns reaches callers unchanged.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_PrintWay_PrintWayTypeInfo_Count_Get();

        public static int PrintWay_PrintWayTypeInfo_Count_Get()
        {
            return GC_PrintWay_PrintWayTypeInfo_Count_Get();
        }

        /// <summary>
        /// The size-query protocol used throughout starts here. With buffer = IntPtr.Zero, the
        /// wrapper expects config.dll to report the needed element count through capability. With a
        /// real buffer, it expects the elements to be written there. The bool return uses the
        /// default 4-byte Win32 BOOL marshaling.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PrintWay_PrintWayTypeInfo_ColorInfoString_Get(int index, IntPtr buffer, ref int capability);

        /// <summary>
        /// Returns string.Empty when either native call returns false or when the reported size is
        /// zero or negative. Otherwise the string is built from the whole char buffer, so its
        /// length equals the size reported by the first call. For example, a reported capability of
        /// 4 yields a 4-character string.
        /// </summary>
        public static string PrintWay_PrintWayTypeInfo_ColorInfoString_Get(int index)
        {
            // Starts at 0 because the size query passes no buffer. The wrapper relies on the
            // native side writing the required count into it.
            int capability = 0;
            if (!GC_PrintWay_PrintWayTypeInfo_ColorInfoString_Get(index, IntPtr.Zero, ref capability))
            {
                return string.Empty;
            }

            // Guards the allocation below. A zero-length buffer could hold nothing, and new char[]
            // with a negative size throws OverflowException.
            if (capability <= 0)
            {
                return string.Empty;
            }

            // Each .NET char is a 16-bit UTF-16 unit, so the pinned block the native side receives
            // is 2 × capability bytes.
            char[] buff = new char[capability];
            string strColorInfo = string.Empty;
            // Pinning stops the garbage collector from moving buff while native code holds its
            // address. The handle must be freed afterwards, or the array stays pinned.
            GCHandle hBuff = GCHandle.Alloc(buff, GCHandleType.Pinned);
            try
            {
                // This second call passes the real buffer. capability is passed by ref again and
                // may be rewritten, but the conversion below ignores it and uses the full buffer
                // length.
                if (GC_PrintWay_PrintWayTypeInfo_ColorInfoString_Get(index, hBuff.AddrOfPinnedObject(), ref capability))
                {
                    // string.Join with an empty separator concatenates every element of buff. Any
                    // element the native side did not write keeps its default value '\0'.
                    strColorInfo = string.Join<Char>(string.Empty, buff);
                }
            }
            finally
            {
                // Freeing in finally releases the pin even if the native call throws.
                hBuff.Free();
            }

            return strColorInfo;
        }

        /// <summary>
        /// colorInfoStr is marshaled as a null-terminated ANSI string, the default for string
        /// parameters when DllImport sets no CharSet.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_PrintWay_PrintWayItemInfo_Count_Get(string colorInfoStr);

        /// <summary>
        /// Takes the same colorInfoStr that the key, color-group count and color-group edit calls
        /// below take, so those calls are all keyed by that string.
        /// </summary>
        public static int PrintWay_PrintWayItemInfo_Count_Get(string colorInfoStr)
        {
            return GC_PrintWay_PrintWayItemInfo_Count_Get(colorInfoStr);
        }

        /// <summary>
        /// Same size-query contract as the type-info getter, with colorInfoStr and an item index
        /// added ahead of the buffer arguments.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PrintWay_PrintWayKey_Get(string colorInfoStr, int index, IntPtr buffer, ref int capability);

        /// <summary>
        /// Uses the same two-call char-buffer protocol as
        /// PrintWay_PrintWayTypeInfo_ColorInfoString_Get, with colorInfoStr as the lookup key. It
        /// returns string.Empty on a failed size query or a non-positive size; otherwise the result
        /// is as long as the reported capability.
        /// </summary>
        public static string PrintWay_PrintWayKey_Get(string colorInfoStr, int index)
        {
            int capability = 0;
            if (!GC_PrintWay_PrintWayKey_Get(colorInfoStr, index, IntPtr.Zero, ref capability))
            {
                return string.Empty;
            }

            if (capability <= 0)
            {
                return string.Empty;
            }

            char[] buff = new char[capability];
            string printWayKey = string.Empty;
            // The array is pinned only for the duration of the second native call. The handle is
            // freed right after the call returns and before the result is checked; the managed
            // array stays valid after unpinning.
            var buffHandle = GCHandle.Alloc(buff, GCHandleType.Pinned);
            bool rlt = GC_PrintWay_PrintWayKey_Get(colorInfoStr, index, buffHandle.AddrOfPinnedObject(), ref capability);
            buffHandle.Free();
            // The bool from the filling call decides between the buffer contents and string.Empty,
            // so a successful size query alone does not produce a key.
            if (rlt)
            {
                printWayKey = string.Join<Char>(string.Empty, buff);
            }

            return printWayKey;
        }

        /// <summary>
        /// Counts color groups for one (colorInfoStr, printWayKey) pair. The Get, Remove, MoveUp
        /// and MoveDown calls below take the same pair plus an integer colorGroupIndex.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_PrintWay_ColorGroupCount_Get(string colorInfoStr, string printWayKey);

        public static int PrintWay_ColorGroupCount_Get(string colorInfoStr, string printWayKey)
        {
            return GC_PrintWay_ColorGroupCount_Get(colorInfoStr, printWayKey);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PrintWay_ColorGroupKey_Get(string colorInfoStr, string printWayKey, int colorGroupIndex, IntPtr buffer, ref int capability);

        /// <summary>
        /// Three-part lookup (color info, print way, group index) using the same char-buffer
        /// protocol. It returns string.Empty when the group cannot be sized or read.
        /// </summary>
        public static string PrintWay_ColorGroupKey_Get(string colorInfoStr, string printWayKey, int colorGroupIndex)
        {
            int capability = 0;
            if (!GC_PrintWay_ColorGroupKey_Get(colorInfoStr, printWayKey, colorGroupIndex, IntPtr.Zero, ref capability))
            {
                return string.Empty;
            }

            if (capability <= 0)
            {
                return string.Empty;
            }

            char[] buff = new char[capability];
            string colorGroupKey = string.Empty;
            var buffHandle = GCHandle.Alloc(buff, GCHandleType.Pinned);
            // Same arguments as the size query, now with the pinned buffer address. The returned
            // bool is checked only after the handle is freed.
            bool rlt = GC_PrintWay_ColorGroupKey_Get(colorInfoStr, printWayKey, colorGroupIndex, buffHandle.AddrOfPinnedObject(), ref capability);
            buffHandle.Free();
            if (rlt)
            {
                colorGroupKey = string.Join<Char>(string.Empty, buff);
            }

            return colorGroupKey;
        }


        /// <summary>
        /// Removes by index. Whether an out-of-range index fails or is ignored is decided by the
        /// native side and is seen here only through the returned bool.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PrintWay_ColorGroupKey_Remove(string colorInfoStr, string printWayKey, int colorGroupIndex);

        public static bool PrintWay_ColorGroupKey_Remove(string colorInfoStr, string printWayKey, int colorGroupIndex)
        {
            return GC_PrintWay_ColorGroupKey_Remove(colorInfoStr, printWayKey, colorGroupIndex);
        }


        /// <summary>
        /// Forwarded without any index check. A false result is the only signal the native side
        /// gives, and it is returned unchanged.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PrintWay_ColorGroupKey_MoveUp(string colorInfoStr, string printWayKey, int colorGroupIndex);

        public static bool PrintWay_ColorGroupKey_MoveUp(string colorInfoStr, string printWayKey, int colorGroupIndex)
        {
            return GC_PrintWay_ColorGroupKey_MoveUp(colorInfoStr, printWayKey, colorGroupIndex);
        }


        /// <summary>
        /// Same argument shape as MoveUp and Remove; the index is passed straight through.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PrintWay_ColorGroupKey_MoveDown(string colorInfoStr, string printWayKey, int colorGroupIndex);

        public static bool PrintWay_ColorGroupKey_MoveDown(string colorInfoStr, string printWayKey, int colorGroupIndex)
        {
            return GC_PrintWay_ColorGroupKey_MoveDown(colorInfoStr, printWayKey, colorGroupIndex);
        }

        /// <summary>
        /// Add takes the color group key string rather than an index, unlike Remove and the two
        /// Move calls.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PrintWay_ColorGroupKey_Add(string colorInfoStr, string printWayKey, string colorGroupKey);

        public static bool PrintWay_ColorGroupKey_Add(string colorInfoStr, string printWayKey, string colorGroupKey)
        {
            return GC_PrintWay_ColorGroupKey_Add(colorInfoStr, printWayKey, colorGroupKey);
        }

        /// <summary>
        /// Global color-group count. ColorGroup_IsContainBy and ColorGroup_Key_Get below take an
        /// int colorGroupIndex but no print-way arguments.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_ColorGroup_Count_Get();

        public static int ColorGroup_Count_Get()
        {
            return GC_ColorGroup_Count_Get();
        }


        /// <summary>
        /// Asks the native side about one group index against a color info string. The string is
        /// marshaled as ANSI, and the bool is returned unchanged.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ColorGroup_IsContainBy(int colorGroupIndex, string colorInfoString);

        public static bool ColorGroup_IsContainBy(int colorGroupIndex, string colorInfoString)
        {
            return GC_ColorGroup_IsContainBy(colorGroupIndex, colorInfoString);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ColorGroup_Key_Get(int colorGroupIndex, IntPtr buffer, ref int capability);

        /// <summary>
        /// Unlike the PrintWay getters above, this reads into a byte[] and decodes it with
        /// Encoding.ASCII, so each native byte becomes one char. Bytes above 0x7F decode to '?'
        /// under the ASCII decoder's default replacement.
        /// </summary>
        public static string ColorGroup_Key_Get(int colorGroupIndex)
        {
            int capability = 0;
            if (!GC_ColorGroup_Key_Get(colorGroupIndex, IntPtr.Zero, ref capability))
            {
                return string.Empty;
            }

            if (capability <= 0)
            {
                return string.Empty;
            }

            // capability is treated here as a byte count, not a char count, because the buffer is
            // byte[].
            byte[] buff = new byte[capability];
            string colorGroupKey = string.Empty;
            var buffHandle = GCHandle.Alloc(buff, GCHandleType.Pinned);
            bool rlt = GC_ColorGroup_Key_Get(colorGroupIndex, buffHandle.AddrOfPinnedObject(), ref capability);
            buffHandle.Free();
            if (rlt)
            {
                // GetString decodes the whole array, so a reported capability of 6 gives a
                // 6-character key whatever bytes it contains.
                colorGroupKey = Encoding.ASCII.GetString(buff);
            }

            return colorGroupKey;
        }

        /// <summary>
        /// Same size query, but the elements are EColorCode values. The pinned block holds
        /// capability elements of the enum's underlying integral type.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ColorGroup_CustomColorRipInfo_Get(string colorGroupKey, IntPtr buffer, ref int capability);

        /// <summary>
        /// Returns null, not an empty array, when the size query fails, reports no elements, or the
        /// filling call fails, so callers must null-check the result.
        /// </summary>
        public static EColorCode[] ColorGroup_CustomColorRipInfo_Get(string colorGroupKey)
        {
            int capability = 0;
            if (!GC_ColorGroup_CustomColorRipInfo_Get(colorGroupKey, IntPtr.Zero, ref capability))
            {
                return null;
            }

            if (capability <= 0)
            {
                return null;
            }

            // Enum arrays are blittable, so pinning hands the element storage itself to native
            // code without a marshaling copy.
            EColorCode[] buff = new EColorCode[capability];
            var buffHandle = GCHandle.Alloc(buff, GCHandleType.Pinned);
            bool rlt = GC_ColorGroup_CustomColorRipInfo_Get(colorGroupKey, buffHandle.AddrOfPinnedObject(), ref capability);
            buffHandle.Free();
            // A failed second call discards the buffer even if parts of it were written, so after
            // allocation the only outcomes are a full array or null.
            if (!rlt)
            {
                buff = null;
            }

            return buff;
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ColorGroup_ColorInfoString_Get(string colorGroupKey, IntPtr buffer, ref int capability);

        /// <summary>
        /// ASCII byte-buffer variant with the same shape as ColorGroup_Key_Get, but keyed by the
        /// group key string instead of an index. It returns string.Empty on failure.
        /// </summary>
        public static string ColorGroup_ColorInfoString_Get(string colorGroupKey)
        {
            int capability = 0;
            if (!GC_ColorGroup_ColorInfoString_Get(colorGroupKey, IntPtr.Zero, ref capability))
            {
                return string.Empty;
            }

            if (capability <= 0)
            {
                return string.Empty;
            }

            byte[] buff = new byte[capability];
            string colorStr = string.Empty;
            var buffHandle = GCHandle.Alloc(buff, GCHandleType.Pinned);
            bool rlt = GC_ColorGroup_ColorInfoString_Get(colorGroupKey, buffHandle.AddrOfPinnedObject(), ref capability);
            buffHandle.Free();
            if (rlt)
            {
                colorStr = Encoding.ASCII.GetString(buff);
            }

            return colorStr;
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ColorGroup_DisplayName_Get(string colorGroupKey, IntPtr buffer, ref int capability);
        /// <summary>
        /// Same flow as ColorGroup_ColorInfoString_Get, for the display name. Non-ASCII bytes come
        /// back as '?' because of the ASCII decoder.
        /// </summary>
        public static string ColorGroup_DisplayName_Get(string colorGroupKey)
        {
            int capability = 0;
            if (!GC_ColorGroup_DisplayName_Get(colorGroupKey, IntPtr.Zero, ref capability))
            {
                return string.Empty;
            }

            if (capability <= 0)
            {
                return string.Empty;
            }

            byte[] buff = new byte[capability];
            string colorStr = string.Empty;
            var buffHandle = GCHandle.Alloc(buff, GCHandleType.Pinned);
            bool rlt = GC_ColorGroup_DisplayName_Get(colorGroupKey, buffHandle.AddrOfPinnedObject(), ref capability);
            buffHandle.Free();
            if (rlt)
            {
                colorStr = Encoding.ASCII.GetString(buff);
            }

            return colorStr;
        }

        /// <summary>
        /// The two mirror flags and the Y scan direction are read per group key and forwarded
        /// unchanged. The return value is the only result; there is no separate failure channel.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ColorGroup_IsMirror_X_Get(string colorGroupKey);

        public static bool ColorGroup_IsMirror_X_Get(string colorGroupKey)
        {
            return GC_ColorGroup_IsMirror_X_Get(colorGroupKey);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ColorGroup_IsMirror_Y_Get(string colorGroupKey);

        public static bool ColorGroup_IsMirror_Y_Get(string colorGroupKey)
        {
            return GC_ColorGroup_IsMirror_Y_Get(colorGroupKey);
        }

        /// <summary>
        /// The enum return is marshaled as its underlying integer, so a native value that matches
        /// no named member of EScanDirection_Y still arrives as that number.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static EScanDirection_Y GC_ColorGroup_YScanDir_Get(string colorGroupKey);

        public static EScanDirection_Y ColorGroup_YScanDir_Get(string colorGroupKey)
        {
            return GC_ColorGroup_YScanDir_Get(colorGroupKey);
        }

        /// <summary>
        /// Parameterless; the native side decides what it compares and returns only a bool.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ColorGroup_ColorConsistency();

        public static bool ColorGroup_ColorConsistency()
        {
            return GC_ColorGroup_ColorConsistency();
        }

        //移龙点相关

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_MoveCommonParam_AxisEnableParam_Get(ref SAxisEnableParam param);
        /// <summary>
        /// Passes the caller's struct by ref so the native side works on the caller's storage. The
        /// returned bool is the only failure signal.
        /// </summary>
        public static bool MoveCommonParam_AxisEnableParam_Get(ref SAxisEnableParam param)
        {
            return GC_MoveCommonParam_AxisEnableParam_Get(ref param);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_MoveCommonParam_AxisEnableParam_Set(ref SAxisEnableParam param);
        /// <summary>
        /// By-ref passing gives the native side the struct's address rather than a by-value copy.
        /// The native bool is returned as is.
        /// </summary>
        public static bool MoveCommonParam_AxisEnableParam_Set(ref SAxisEnableParam param)
        {
            return GC_MoveCommonParam_AxisEnableParam_Set(ref param);
        }

        #region 获取当前轴使能信息
        /// <summary>
        /// Each property read performs a fresh native call. The bool from
        /// MoveCommonParam_AxisEnableParam_Get is not passed on, so the caller receives the struct
        /// as it stands after the call, which starts from default values.
        /// </summary>
        public static SAxisEnableParam AxisEnableParam
        {
            get
            {
                SAxisEnableParam pAxisParam = new SAxisEnableParam();
                MoveCommonParam_AxisEnableParam_Get(ref pAxisParam);
                return pAxisParam;
            }
        }
        #endregion

        /// <summary>
        /// Declared void, so the native side gives no success signal for this read.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void GC_MoveCommonParam_XAccTimeRange_Get(ref SXAccTimeRange param);
        /// <summary>
        /// Builds a default SXAccTimeRange and lets the native call fill it. Every property access
        /// repeats the native read, so callers that use it several times in a row can store the
        /// value once.
        /// </summary>
        public static SXAccTimeRange XAccTimeRange
        {
            get
            {
                SXAccTimeRange param = new SXAccTimeRange();
                GC_MoveCommonParam_XAccTimeRange_Get(ref param);
                return param;
            }
        }

        /// <summary>
        /// Also void. motorId is passed by value alongside the struct the native side fills.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static void GC_MoveCommonParam_AxisSpeedFreqRange_Get(EMotorIdType motorId, ref SAxisSpeedFreqRange param);
        /// <summary>
        /// Has no failure signal: the caller gets whatever param holds after the call, and param
        /// starts as a default-initialized struct.
        /// </summary>
        public static SAxisSpeedFreqRange AxisSpeedFreqRange_Get(EMotorIdType motorId)
        {
            SAxisSpeedFreqRange param = new SAxisSpeedFreqRange();
            GC_MoveCommonParam_AxisSpeedFreqRange_Get(motorId, ref param);

            return param;
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_MoveCommonParam_ZeroMotorBoardDirection_Get(ref SZeroMotorBoardDirection param);
        /// <summary>
        /// A failed read is logged through the class's log, but the struct is still returned, so a
        /// caller notices the failure only through the log.
        /// </summary>
        public static SZeroMotorBoardDirection MoveCommonParam_ZeroMotorBoardDirection_Get()
        {
            SZeroMotorBoardDirection param = new SZeroMotorBoardDirection();
            if (!GC_MoveCommonParam_ZeroMotorBoardDirection_Get(ref param))
            {
                log.Error("GC_MoveCommonParam_ZeroMotorBoardDirection_Get(...)");
            }

            return param;
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_MoveCommonParam_ZeroMotorBoardDirection_Set(ref SZeroMotorBoardDirection param);
        /// <summary>
        /// Returns the native bool without logging, unlike the matching getter above.
        /// </summary>
        public static bool MoveCommonParam_ZeroMotorBoardDirection_Set(ref SZeroMotorBoardDirection param)
        {
            return GC_MoveCommonParam_ZeroMotorBoardDirection_Set(ref param);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_MoveCommonParam_MotorOriginType_Get(ref SMotorOriginType param);
        /// <summary>
        /// The native bool is dropped without logging. The returned struct is the
        /// default-initialized one, as filled by the call.
        /// </summary>
        public static SMotorOriginType MoveCommonParam_MotorOriginType_Get()
        {
            SMotorOriginType param = new SMotorOriginType();
            GC_MoveCommonParam_MotorOriginType_Get(ref param);

            return param;
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_MoveCommonParam_MotorOriginType_Set(ref SMotorOriginType param);
        public static bool MoveCommonParam_MotorOriginType_Set(ref SMotorOriginType param)
        {
            return GC_MoveCommonParam_MotorOriginType_Set(ref param);
        }

        /// <summary>
        /// type is passed by value and the struct by ref, for the native side to fill.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_MoveCommonParam_MotorMoveParam_Get(EMotorParamType type, ref SMotorMoveParam param);
        /// <summary>
        /// Logs on failure and still returns the struct, so to the caller a failed read looks like
        /// a default-initialized SMotorMoveParam.
        /// </summary>
        public static SMotorMoveParam MoveCommonParam_MotorMoveParam_Get(EMotorParamType type)
        {
            SMotorMoveParam param = new SMotorMoveParam();
            if (!GC_MoveCommonParam_MotorMoveParam_Get(type, ref param))
            {
                log.Error("GC_MoveCommonParam_MotorMoveParam_Get(...)");
            }

            return param;
        }

        /// <summary>
        /// Number of head layout lines. The lineIndex arguments of the HeadLayoutInfo calls below
        /// are passed straight through with no range check here.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_HeadLayoutInfo_LineCount_Get();
        public static int HeadLayoutInfo_LineCount_Get()
        {
            return GC_HeadLayoutInfo_LineCount_Get();
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_HeadLayoutInfo_LineInfo_Get(int lineIndex, IntPtr pHeadLayoutInfo, ref int count);
        /// <summary>
        /// Two-call array read of SHeadLayoutInfo structs. It returns null on a failed size query,
        /// a non-positive count, or a failed filling call; only the last of these is logged. On
        /// success the list holds exactly the count from the first call, so len = 3 gives a
        /// 3-element list.
        /// </summary>
        public static List<SHeadLayoutInfo> HeadLayoutInfo_LineInfo_Get(int lineIndex)
        {
            int len = 0;
            if (!GC_HeadLayoutInfo_LineInfo_Get(lineIndex, IntPtr.Zero, ref len))
            {
                return null;
            }

            if (len <= 0)
            {
                return null;
            }

            // Pinning a struct array requires SHeadLayoutInfo to be blittable. GCHandle.Alloc
            // throws ArgumentException for arrays that contain non-blittable data.
            SHeadLayoutInfo[] param = new SHeadLayoutInfo[len];
            GCHandle hParam = GCHandle.Alloc(param, GCHandleType.Pinned);
            try
            {
                if (!GC_HeadLayoutInfo_LineInfo_Get(lineIndex, hParam.AddrOfPinnedObject(), ref len))
                {
                    log.Error("GC_HeadLayoutInfo_LineInfo_Get 3");
                    // Returning from inside try still runs the finally block, so the pin is
                    // released on this path too.
                    return null;
                }
            }
            finally
            {
                hParam.Free();
            }

            // Copies the array into a new List so callers get a resizable collection; the array
            // itself is not kept.
            List<SHeadLayoutInfo> headLayoutInfos = new List<SHeadLayoutInfo>();
            headLayoutInfos.AddRange(param);


            return headLayoutInfos;
        }

        /// <summary>
        /// Head count of one line, forwarded unchanged, including zero or negative values.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_HeadLayoutInfo_HeadCount_Get(int lineIndex);
        public static int HeadLayoutInfo_HeadCount_Get(int lineIndex)
        {
            return GC_HeadLayoutInfo_HeadCount_Get(lineIndex);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_HeadLayoutInfo_ColorName_Get(int lineIndex, int headIndex, IntPtr buffer, ref int count);
        /// <summary>
        /// ASCII byte-buffer read keyed by (lineIndex, headIndex). It returns string.Empty when the
        /// size query fails or reports no bytes; otherwise the string has one char per reported
        /// byte.
        /// </summary>
        public static string HeadLayoutInfo_ColorName_Get(int lineIndex, int headIndex)
        {
            string strColorName = string.Empty;
            int len = 0;
            if (!GC_HeadLayoutInfo_ColorName_Get(lineIndex, headIndex, IntPtr.Zero, ref len))
            {
                return strColorName;
            }

            if (len <= 0)
            {
                return strColorName;
            }

            byte[] param = new byte[len];
            // Pinned only around the filling call and released immediately after it, before
            // decoding.
            var paramHandle = GCHandle.Alloc(param, GCHandleType.Pinned);
            GC_HeadLayoutInfo_ColorName_Get(lineIndex, headIndex, paramHandle.AddrOfPinnedObject(), ref len);
            paramHandle.Free();
            strColorName = Encoding.ASCII.GetString(param);


            return strColorName;
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_HeadLayoutInfo_ColorCodeList_ByLineIndex(int lineIndex, IntPtr pHeadLayoutInfo, ref int count);
        /// <summary>
        /// Returns the enum codes of one line as a single array, or null when the size query fails
        /// or reports no elements.
        /// </summary>
        public static EColorCode[] HeadLayoutInfo_ColorCodeList_ByLineIndex(int lineIndex)
        {
            int len = 0;
            if (!GC_HeadLayoutInfo_ColorCodeList_ByLineIndex(lineIndex, IntPtr.Zero, ref len))
            {
                return null;
            }

            if (len <= 0)
            {
                return null;
            }

            EColorCode[] param = new EColorCode[len];
            var paramHandle = GCHandle.Alloc(param, GCHandleType.Pinned);
            GC_HeadLayoutInfo_ColorCodeList_ByLineIndex(lineIndex, paramHandle.AddrOfPinnedObject(), ref len);
            paramHandle.Free();


            return param;
        }

        /// <summary>
        /// Count of pattern colors. Pattern_ColorIndex_ByCode uses this value as its loop bound.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_Pattern_ColorCount_Get();
        public static int Pattern_ColorCount_Get()
        {
            return GC_Pattern_ColorCount_Get();
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_Pattern_UnitIdList_Get(int colorIndex, IntPtr buffer, ref int pCount);
        /// <summary>
        /// Int list per pattern color index. Each native failure is logged with its own message and
        /// returns null. A non-positive size also returns null, without a log entry.
        /// </summary>
        public static int[] Pattern_UnitIdList_Get(int colorIndex)
        {
            int len = 0;
            if (!GC_Pattern_UnitIdList_Get(colorIndex, IntPtr.Zero, ref len))
            {
                log.Error("GC_Pattern_UnitIdList_Get 2");
                return null;
            }

            if (len <= 0)
            {
                return null;
            }

            // int is blittable, so the pinned array reaches native code as a plain buffer of len
            // 32-bit integers.
            int[] param = new int[len];
            var paramHandle = GCHandle.Alloc(param, GCHandleType.Pinned);
            bool rlt = GC_Pattern_UnitIdList_Get(colorIndex, paramHandle.AddrOfPinnedObject(), ref len);
            paramHandle.Free();
            if (!rlt)
            {
                log.Error("GC_Pattern_UnitIdList_Get 5");
                return null;
            }

            return param;
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_Pattern_UnitId2UnitName(int unitId, IntPtr buffer, ref int len);
        /// <summary>
        /// Turns a unit id, such as an element of the array from Pattern_UnitIdList_Get, into a
        /// name through an ASCII byte buffer. Native failures are logged and return string.Empty; a
        /// zero or negative size returns string.Empty silently.
        /// </summary>
        public static string Pattern_UnitId2UnitName(int unitId)
        {
            int len = 0;
            if (!GC_Pattern_UnitId2UnitName(unitId, IntPtr.Zero, ref len))
            {
                log.Error("GC_Pattern_UnitId2UnitName 1");
                return string.Empty;
            }

            if (len <= 0)
            {
                return string.Empty;
            }

            byte[] param = new byte[len];
            var paramHandle = GCHandle.Alloc(param, GCHandleType.Pinned);
            bool rlt = GC_Pattern_UnitId2UnitName(unitId, paramHandle.AddrOfPinnedObject(), ref len);
            paramHandle.Free();
            if (!rlt)
            {
                log.Error("GC_Pattern_UnitId2UnitName 2");
                return string.Empty;
            }

            return Encoding.ASCII.GetString(param);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static EColorCode GC_Pattern_ColorCode_ByIndex(int colorIndex);
        /// <summary>
        /// Forwarded unchanged. This is the native call that the linear search in
        /// Pattern_ColorIndex_ByCode repeats for each index.
        /// </summary>
        public static EColorCode Pattern_ColorCode_ByIndex(int colorIndex)
        {
            return GC_Pattern_ColorCode_ByIndex(colorIndex);
        }

        /// <summary>
        /// The reverse of Pattern_ColorCode_ByIndex: the first pattern color index whose code is
        /// colorCode, or -1 when no pattern color has it.
        /// </summary>
        public static int Pattern_ColorIndex_ByCode(EColorCode colorCode)
        {
            // The count is read once, and each loop step then makes its own native call, so a
            // search costs up to count + 1 native calls. Example: if index 2 is the first index
            // whose code equals colorCode, the loop checks indexes 0, 1 and 2 and returns 2. If
            // the count is 0 or negative, the loop body never runs and the result is -1.
            int count = Pattern_ColorCount_Get();
            for (int i = 0; i < count; i++)
            {
                if (Pattern_ColorCode_ByIndex(i) == colorCode)
                {
                    // Returns on the first match, so a code that appears at several indexes always
                    // yields the lowest one.
                    return i;
                }
            }

            return -1;
        }



        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_Pattern_ColorName_Get(int colorIndex, IntPtr buffer, ref int len);
        /// <summary>
        /// Same ASCII byte-buffer shape as HeadLayoutInfo_ColorName_Get, keyed by the pattern color
        /// index. It returns string.Empty when the native side reports nothing to read.
        /// </summary>
        public static string Pattern_ColorName_Get(int colorIndex)
        {
            string strColorName = string.Empty;
            int len = 0;
            if (!GC_Pattern_ColorName_Get(colorIndex, IntPtr.Zero, ref len))
            {
                return strColorName;
            }

            if (len <= 0)
            {
                return strColorName;
            }

            byte[] param = new byte[len];
            var paramHandle = GCHandle.Alloc(param, GCHandleType.Pinned);
            GC_Pattern_ColorName_Get(colorIndex, paramHandle.AddrOfPinnedObject(), ref len);
            paramHandle.Free();
            strColorName = Encoding.ASCII.GetString(param);


            return strColorName;
        }


        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_Pattern_RipColorInfoList_Get(IntPtr buffer, ref int len);
        /// <summary>
        /// Parameterless enum-array read. It returns null when the size query fails or reports zero
        /// elements; otherwise it returns an EColorCode array of the reported length.
        /// </summary>
        public static EColorCode[] Pattern_RipColorInfoList_Get()
        {
            int len = 0;
            if (!GC_Pattern_RipColorInfoList_Get(IntPtr.Zero, ref len))
            {
                return null;
            }

            if (len <= 0)
            {
                return null;
            }

            EColorCode[] param = new EColorCode[len];
            var paramHandle = GCHandle.Alloc(param, GCHandleType.Pinned);
            GC_Pattern_RipColorInfoList_Get(paramHandle.AddrOfPinnedObject(), ref len);
            paramHandle.Free();


            return param;
        }

        /// <summary>
        /// Returns the native integer unchanged.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_Pattern_MaxHeadCountOfColor();
        public static int Pattern_MaxHeadCountOfColor()
        {
            return GC_Pattern_MaxHeadCountOfColor();
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_InkStripeParam_Get(ref SInkStripeParam param);
        /// <summary>
        /// This overload fills a caller-owned struct and returns the native bool.
        /// InkStripeParam_Offset_mm_Set and InkStripeParam_Width_mm_Set read through this form.
        /// </summary>
        public static bool InkStripeParam_Get(ref SInkStripeParam param)
        {
            return GC_InkStripeParam_Get(ref param);
        }
        /// <summary>
        /// This overload returns a fresh struct and logs a failed read instead of reporting it, so
        /// on failure the caller gets the default-initialized struct.
        /// </summary>
        public static SInkStripeParam InkStripeParam_Get()
        {
            SInkStripeParam pParam = new SInkStripeParam();

            if (!GC_InkStripeParam_Get(ref pParam))
            {
                log.Error("GC_InkStripeParam_Get(...)");
            }


            return pParam;
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_InkStripeParam_Set(ref SInkStripeParam param);
        public static bool InkStripeParam_Set(ref SInkStripeParam param)
        {
            return GC_InkStripeParam_Set(ref param);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_SpitSlotParam_Get(ref SSpitSlotParam param);
        /// <summary>
        /// Logs and returns the struct on failure, the same convention as the parameterless
        /// InkStripeParam_Get.
        /// </summary>
        public static SSpitSlotParam SpitSlotParam_Get()
        {
            SSpitSlotParam pParam = new SSpitSlotParam();

            if (!GC_SpitSlotParam_Get(ref pParam))
            {
                log.Error("GC_SpitSlotParam_Get(...)");
            }


            return pParam;
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_SpitSlotParam_Set(ref SSpitSlotParam param);
        /// <summary>
        /// Passes the caller's struct by ref and returns the native bool without logging.
        /// </summary>
        public static bool SpitSlotParam_Set(ref SSpitSlotParam param)
        {
            return GC_SpitSlotParam_Set(ref param);
        }

        /// <summary>
        /// Read-modify-write of one field. It reads the whole SInkStripeParam, skips the write when
        /// the stored offset is within 0.01 of the requested one, and otherwise changes only
        /// offset_mm and writes every field back. Example: stored 2.005, requested 2.0 gives a
        /// difference of 0.005, so it returns true with no Set; requested 2.02 gives 0.015, so Set
        /// is called.
        /// </summary>
        public static bool InkStripeParam_Offset_mm_Set(float offset_mm)
        {
            SInkStripeParam pParam = new SInkStripeParam();
            InkStripeParam_Get(ref pParam);

            // Inside the tolerance the method returns true without a native write, so changes
            // smaller than 0.01 are never stored through this method.
            if (Math.Abs(pParam.offset_mm - offset_mm) < 0.01)
            {
                return true;
            }

            pParam.offset_mm = offset_mm;
            return InkStripeParam_Set(ref pParam);
        }

        /// <summary>
        /// Same read-compare-write pattern as the offset setter, applied to width_mm with the same
        /// 0.01 tolerance. All other fields keep the values just read.
        /// </summary>
        public static bool InkStripeParam_Width_mm_Set(float width_mm)
        {
            SInkStripeParam pParam = new SInkStripeParam();
            InkStripeParam_Get(ref pParam);

            if (Math.Abs(pParam.width_mm - width_mm) < 0.01)
            {
                return true;
            }

            pParam.width_mm = width_mm;
            return InkStripeParam_Set(ref pParam);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCControllerParam_HeadProtectParam_Get(ref SHeadProtectParam param);
        /// <summary>
        /// Unlike most getters here, a failed read throws CustomApplicationException instead of
        /// logging, so callers must be ready to catch it.
        /// </summary>
        public static SHeadProtectParam PWCControllerParam_HeadProtectParam_Get()
        {
            SHeadProtectParam pParam = new SHeadProtectParam();
            if (!GC_PWCControllerParam_HeadProtectParam_Get(ref pParam))
            {
                throw new CustomApplicationException("GC_PWCControllerParam_HeadProtectParam_Get(...) failure.");
            }

            return pParam;
        }
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCControllerParam_HeadProtectParam_Set(ref SHeadProtectParam param, bool serialize);
        /// <summary>
        /// The extra serialize flag is passed to the native side as a marshaled bool; its effect is
        /// decided there.
        /// </summary>
        public static bool PWCControllerParam_HeadProtectParam_Set(ref SHeadProtectParam param, bool serialize)
        {
            return GC_PWCControllerParam_HeadProtectParam_Set(ref param, serialize);
        }


        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCControllerParam_ShowUI_HeadProtect_Get();
        /// <summary>
        /// Bool flag pairs: Get returns the native value and Set returns the native success bool.
        /// With default marshaling, each bool travels as a 4-byte Win32 BOOL.
        /// </summary>
        public static bool PWCControllerParam_ShowUI_HeadProtect_Get()
        {
            return GC_PWCControllerParam_ShowUI_HeadProtect_Get();
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCControllerParam_ShowUI_HeadProtect_Set(bool showUI_HeadProtect);
        public static bool PWCControllerParam_ShowUI_HeadProtect_Set(bool showUI_HeadProtect)
        {
            return GC_PWCControllerParam_ShowUI_HeadProtect_Set(showUI_HeadProtect);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCControllerParam_RunAutoHeadProtectProcessor_Get();
        /// <summary>
        /// Same Get/Set bool pairing as the head-protect UI flag above, forwarded unchanged in both
        /// directions.
        /// </summary>
        public static bool PWCControllerParam_RunAutoHeadProtectProcessor_Get()
        {
            return GC_PWCControllerParam_RunAutoHeadProtectProcessor_Get();
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCControllerParam_RunAutoHeadProtectProcessor_Set(bool run);
        public static bool PWCControllerParam_RunAutoHeadProtectProcessor_Set(bool run)
        {
            return GC_PWCControllerParam_RunAutoHeadProtectProcessor_Set(run);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_JobDataControllerParam_PrintParam_Get(ref SPrintParam printParam);
        /// <summary>
        /// Logs a failed read and still returns the struct, which then holds default values unless
        /// the native side wrote into it.
        /// </summary>
        public static SPrintParam PrintParam_Get()
        {
            SPrintParam printParam = new SPrintParam();
            if (!GC_JobDataControllerParam_PrintParam_Get(ref printParam))
            {
                log.Error("GC_JobDataControllerParam_PrintParam_Get(...)");
            }

            return printParam;
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_JobDataControllerParam_PrintParam_Set(ref SPrintParam printParam);
        public static bool PrintParam_Set(ref SPrintParam printParam)
        {
            return GC_JobDataControllerParam_PrintParam_Set(ref printParam);
        }


        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_BasicConfig_BasicCommonParam_Get(ref SBasicCommonParam param);
        /// <summary>
        /// Same log-and-return convention, so callers cannot tell a failed read from the returned
        /// value alone.
        /// </summary>
        public static SBasicCommonParam BasicConfig_BasicCommonParam_Get()
        {
            SBasicCommonParam param = new SBasicCommonParam();
            if (!GC_BasicConfig_BasicCommonParam_Get(ref param))
            {
                log.Error("GC_BasicConfig_BasicCommonParam_Get");
            }

            return param;
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_BasicConfig_BasicCommonParam_Set(ref SBasicCommonParam param);
        public static bool BasicConfig_BasicCommonParam_Set(ref SBasicCommonParam param)
        {
            return GC_BasicConfig_BasicCommonParam_Set(ref param);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_BasicConfig_OriginParam_Y_Get(ref SOriginParam_Y param);
        /// <summary>
        /// Throws CustomApplicationException on failure. This is the second struct getter here,
        /// after the head-protect parameters, that throws rather than logging.
        /// </summary>
        public static SOriginParam_Y OriginParam_Y_Get()
        {
            SOriginParam_Y param = new SOriginParam_Y();
            if (!GC_BasicConfig_OriginParam_Y_Get(ref param))
            {
                throw new CustomApplicationException("GC_OriginParam_Y_Get(...) failure.");
            }

            return param;
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_BasicConfig_OriginParam_Y_Set(ref SOriginParam_Y param);
        /// <summary>
        /// The only Set wrapper here that logs before returning false; otherwise the result matches
        /// the native bool.
        /// </summary>
        public static bool OriginParam_Y_Set(ref SOriginParam_Y param)
        {
            if (!GC_BasicConfig_OriginParam_Y_Set(ref param))
            {
                log.Error("GC_OriginParam_Y_Set(...)");
                return false;
            }

            return true;
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static EPrintSpeedMode GC_BasicConfig_PrintSpeedMode_Get();
        /// <summary>
        /// The enum is returned as its underlying integer, so values outside EPrintSpeedMode's
        /// named members pass through unchanged.
        /// </summary>
        public static EPrintSpeedMode PrintSpeedMode_Get()
        {
            return GC_BasicConfig_PrintSpeedMode_Get();
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_BasicConfig_PrintSpeedMode_Set(EPrintSpeedMode speed);
        public static bool PrintSpeedMode_Set(EPrintSpeedMode speed)
        {
            return GC_BasicConfig_PrintSpeedMode_Set(speed);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static float GC_BasicConfig_XOffset_mm_Get();
        /// <summary>
        /// The float result is returned as is; the wrapper does no rounding or conversion.
        /// </summary>
        public static float XOffset_mm_Get()
        {
            return GC_BasicConfig_XOffset_mm_Get();
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_BasicConfig_XOffset_mm_Set(float offset);
        public static bool XOffset_mm_Set(float offset)
        {
            return GC_BasicConfig_XOffset_mm_Set(offset);
        }


        /// <summary>
        /// 配合UI校准使用
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_BasicConfig_XOffset_mm_4Calibration_Set(float xOffset_mm);
        /// <summary>
        /// These are separate native entry points from XOffset_mm_Set and XOffset_mm_Get, and the
        /// wrapper does not relate the two values.
        /// </summary>
        public static bool XOffset_mm_4Calibration_Set(float xOffset_mm)
        {
            return GC_BasicConfig_XOffset_mm_4Calibration_Set(xOffset_mm);
        }

        /// <summary>
        /// 配合UI校准使用
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static float GC_BasicConfig_XOffset_mm_4Calibration_Get();
        public static float XOffset_mm_4Calibration_Get()
        {
            return GC_BasicConfig_XOffset_mm_4Calibration_Get();
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static float GC_BasicConfig_XOrigin_mm_Get();
        public static float XOrigin_mm_Get()
        {
            return GC_BasicConfig_XOrigin_mm_Get();
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_BasicConfig_XOrigin_mm_Set(float origin);
        public static bool XOrigin_mm_Set(float origin)
        {
            return GC_BasicConfig_XOrigin_mm_Set(origin);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static EScanMode_X GC_BasicConfig_XScanMode_Get();
        public static EScanMode_X XScanMode_Get()
        {
            return GC_BasicConfig_XScanMode_Get();
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_BasicConfig_XScanMode_Set(EScanMode_X xScanMode);
        public static bool XScanMode_Set(EScanMode_X xScanMode)
        {
            return GC_BasicConfig_XScanMode_Set(xScanMode);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_BasicConfig_SimulatePrint_Step_Get();
        /// <summary>
        /// The int step is forwarded in both directions without range checks.
        /// </summary>
        public static int BasicConfig_SimulatePrint_Step_Get()
        {
            return GC_BasicConfig_SimulatePrint_Step_Get();
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_BasicConfig_SimulatePrint_Step_Set(int step);
        public static bool BasicConfig_SimulatePrint_Step_Set(int step)
        {
            return GC_BasicConfig_SimulatePrint_Step_Set(step);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static float GC_BasicConfig_AddJobHeight_Head_mm_Get();
        /// <summary>
        /// The head and tail values are separate native settings, each with its own Get and Set
        /// pair below.
        /// </summary>
        public static float BasicConfig_AddJobHeight_Head_mm_Get()
        {
            return GC_BasicConfig_AddJobHeight_Head_mm_Get();
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_BasicConfig_AddJobHeight_Head_mm_Set(float headValue_mm);
        public static bool BasicConfig_AddJobHeight_Head_mm_Set(float headValue_mm)
        {
            return GC_BasicConfig_AddJobHeight_Head_mm_Set(headValue_mm);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static float GC_BasicConfig_AddJobHeight_Tail_mm_Get();
        public static float BasicConfig_AddJobHeight_Tail_mm_Get()
        {
            return GC_BasicConfig_AddJobHeight_Tail_mm_Get();
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_BasicConfig_AddJobHeight_Tail_mm_Set(float tailValue_mm);
        public static bool BasicConfig_AddJobHeight_Tail_mm_Set(float tailValue_mm)
        {
            return GC_BasicConfig_AddJobHeight_Tail_mm_Set(tailValue_mm);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_BasicConfig_EnableUV_Get();
        /// <summary>
        /// Bool Get/Set pairs forwarded unchanged, using the same BOOL marshaling as the other
        /// flags.
        /// </summary>
        public static bool BasicConfig_EnableUV_Get()
        {
            return GC_BasicConfig_EnableUV_Get();
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_BasicConfig_EnableUV_Set(bool enableUV);
        public static bool BasicConfig_EnableUV_Set(bool enableUV)
        {
            return GC_BasicConfig_EnableUV_Set(enableUV);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_BasicConfig_UseRipFileSetting_Get();
        public static bool BasicConfig_UseRipFileSetting_Get()
        {
            return GC_BasicConfig_UseRipFileSetting_Get();
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_BasicConfig_UseRipFileSetting_Set(bool useRipFileSetting);
        public static bool BasicConfig_UseRipFileSetting_Set(bool useRipFileSetting)
        {
            return GC_BasicConfig_UseRipFileSetting_Set(useRipFileSetting);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_ColorDensityParam_ColorDensity_Get(EColorCode colorInfo);
        /// <summary>
        /// Density is looked up per EColorCode, and the native int is returned unchanged.
        /// </summary>
        public static int ColorDensity_Get(EColorCode colorInfo)
        {
            return GC_ColorDensityParam_ColorDensity_Get(colorInfo);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ColorDensityParam_ColorDensity_Set(EColorCode colorInfo, int density);
        /// <summary>
        /// Passes the color code and density by value and returns the native success bool.
        /// </summary>
        public static bool ColorDensity_Set(EColorCode colorInfo, int density)
        {
            return GC_ColorDensityParam_ColorDensity_Set(colorInfo, density);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ColorDensityParam_InkSize_Get(ref SInkSize param);
        /// <summary>
        /// Log-and-return convention: a failed read still yields an SInkSize, starting from default
        /// values.
        /// </summary>
        public static SInkSize ColorDensityParam_InkSize_Get()
        {
            SInkSize pParam = new SInkSize();

            if (!GC_ColorDensityParam_InkSize_Get(ref pParam))
            {
                log.Error("GC_ColorDensityParam_InkSize_Get");
            }


            return pParam;
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ColorDensityParam_InkSize_Set(ref SInkSize param);
        public static bool ColorDensityParam_InkSize_Set(ref SInkSize param)
        {
            return GC_ColorDensityParam_InkSize_Set(ref param);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCAutoClean_AutoCleanParam_BeforePrint_Get(ref SAutoCleanParam_BeforePrint param);
        /// <summary>
        /// The before-print and when-print clean parameters are separate structs, each with its own
        /// logged Get and pass-through Set.
        /// </summary>
        public static SAutoCleanParam_BeforePrint PWCAutoClean_AutoCleanParam_BeforePrint_Get()
        {
            SAutoCleanParam_BeforePrint cleanParam = new SAutoCleanParam_BeforePrint();
            if (!GC_PWCAutoClean_AutoCleanParam_BeforePrint_Get(ref cleanParam))
            {
                log.Error("GC_PWCAutoClean_AutoCleanParam_BeforePrint_Get");
            }

            return cleanParam;
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCAutoClean_AutoCleanParam_BeforePrint_Set(ref SAutoCleanParam_BeforePrint param);
        public static bool PWCAutoClean_AutoCleanParam_BeforePrint_Set(ref SAutoCleanParam_BeforePrint param)
        {
            return GC_PWCAutoClean_AutoCleanParam_BeforePrint_Set(ref param);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCAutoClean_AutoCleanParam_WhenPrint_Get(ref SAutoCleanParam_WhenPrint param);
        public static SAutoCleanParam_WhenPrint PWCAutoClean_AutoCleanParam_WhenPrint_Get()
        {
            SAutoCleanParam_WhenPrint pParam = new SAutoCleanParam_WhenPrint();

            if (!GC_PWCAutoClean_AutoCleanParam_WhenPrint_Get(ref pParam))
            {
                log.Error("GC_PWCAutoClean_AutoCleanParam_WhenPrint_Get(...)");
            }


            return pParam;
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCAutoClean_AutoCleanParam_WhenPrint_Set(ref SAutoCleanParam_WhenPrint param);
        public static bool PWCAutoClean_AutoCleanParam_WhenPrint_Set(ref SAutoCleanParam_WhenPrint param)
        {
            return GC_PWCAutoClean_AutoCleanParam_WhenPrint_Set(ref param);
        }
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PrinterProperty_PrinterSubType_Current_Get(IntPtr buffer, ref int len);
        /// <summary>
        /// ASCII byte-buffer read of the current subtype. It returns string.Empty when the size
        /// query fails or reports no bytes.
        /// </summary>
        public static string PrinterSubType_Current_Get()
        {
            string printerSubType = string.Empty;
            int len = 0;
            if (!GC_PrinterProperty_PrinterSubType_Current_Get(IntPtr.Zero, ref len))
            {
                return printerSubType;
            }

            if (len <= 0)
            {
                return printerSubType;
            }

            byte[] param = new byte[len];
            var paramHandle = GCHandle.Alloc(param, GCHandleType.Pinned);
            GC_PrinterProperty_PrinterSubType_Current_Get(paramHandle.AddrOfPinnedObject(), ref len);
            paramHandle.Free();
            printerSubType = Encoding.ASCII.GetString(param);


            return printerSubType;
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PrinterProperty_PrinterSubType_Current_Set(string eleBuffer);
        /// <summary>
        /// Sent as a null-terminated ANSI copy, so any '\0' inside the .NET string ends the value
        /// as the native side sees it.
        /// </summary>
        public static bool PrinterSubType_Current_Set(string eleBuffer)
        {
            return GC_PrinterProperty_PrinterSubType_Current_Set(eleBuffer);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_PrinterProperty_PrinterSubType_SupportCount_Get();
        /// <summary>
        /// Count of supported subtypes; PrinterSubType_Support_Get takes an index as its first
        /// argument.
        /// </summary>
        public static int PrinterSubType_SupportCount_Get()
        {
            return GC_PrinterProperty_PrinterSubType_SupportCount_Get();
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PrinterProperty_PrinterSubType_Support_Get(int index, IntPtr buffer, ref int len);

        /// <summary>
        /// Same ASCII two-call read as PrinterSubType_Current_Get, with an index added to both
        /// calls.
        /// </summary>
        public static string PrinterSubType_Support_Get(int index)
        {
            string strSubType = string.Empty;
            int len = 0;
            if (!GC_PrinterProperty_PrinterSubType_Support_Get(index, IntPtr.Zero, ref len))
            {
                return strSubType;
            }

            if (len <= 0)
            {
                return strSubType;
            }

            byte[] param = new byte[len];
            var paramHandle = GCHandle.Alloc(param, GCHandleType.Pinned);
            GC_PrinterProperty_PrinterSubType_Support_Get(index, paramHandle.AddrOfPinnedObject(), ref len);
            paramHandle.Free();
            strSubType = Encoding.ASCII.GetString(param);


            return strSubType;
        }

        /// <summary>
        /// Process-wide flag kept only in managed memory.
        /// </summary>
        private static bool _isEmergency;

        /// <summary>
        /// The property makes no native call and takes no lock, so access from different threads is
        /// plain field access.
        /// </summary>
        public static bool IsEmergency
        {
            get
            {
                return _isEmergency;
            }
            set
            {
                _isEmergency = value;
            }
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_AutoVoltage_Enable_Get();
        /// <summary>
        /// Bool read forwarded unchanged.
        /// </summary>
        public static bool AutoVoltage_Enable_Get()
        {
            return GC_AutoVoltage_Enable_Get();
        }


        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_AutoVoltage_UseVoltageCurve_Get();
        public static bool AutoVoltage_UseVoltageCurve_Get()
        {
            return GC_AutoVoltage_UseVoltageCurve_Get();
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_AutoVoltage_UseVoltageCurve_Set(bool useVoltageCurve);
        public static bool AutoVoltage_UseVoltageCurve_Set(bool useVoltageCurve)
        {
            return GC_AutoVoltage_UseVoltageCurve_Set(useVoltageCurve);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_AutoVoltage_HeadBaseVoltage_Set(int headId, IntPtr voltageParam, int pointCount);
        /// <summary>
        /// Rejects null or empty input before pinning and returns false without a native call.
        /// Otherwise it pins the caller's array and passes its Length as pointCount, so a 5-element
        /// array sends pointCount = 5. The array is pinned rather than copied, so native code reads
        /// the caller's elements in place during the call.
        /// </summary>
        public static bool AutoVoltage_HeadBaseVoltage_Set(int headId, SVoltage_VS_Offset[] voltageParam)
        {
            if (null == voltageParam || 0 == voltageParam.Length)
            {
                return false;
            }

            var voltageParamHandle = GCHandle.Alloc(voltageParam, GCHandleType.Pinned);
            bool rlt = GC_AutoVoltage_HeadBaseVoltage_Set(headId, voltageParamHandle.AddrOfPinnedObject(), voltageParam.Length);
            voltageParamHandle.Free();
            return rlt;
        }


        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_AutoVoltage_HeadBaseVoltage_Get(int headId, IntPtr buffer, ref int pointCount);

        /// <summary>
        /// Two-call read of the point array for headId. Either native failure is logged and returns
        /// null; a zero or negative count returns null without a log entry.
        /// </summary>
        public static SVoltage_VS_Offset[] AutoVoltage_HeadBaseVoltage_Get(int headId)
        {
            int count = 0;
            if (!GC_AutoVoltage_HeadBaseVoltage_Get(headId, IntPtr.Zero, ref count))
            {
                log.Error("GC_AutoVoltage_HeadBaseVoltage_Get(...) failure.");
                return null;
            }

            if (0 >= count)
            {
                return null;
            }

            // The array is sized from the first call's count, and that size is what the caller
            // receives.
            SVoltage_VS_Offset[] voltageParam = new SVoltage_VS_Offset[count];
            var voltageParamHandle = GCHandle.Alloc(voltageParam, GCHandleType.Pinned);
            bool rlt = GC_AutoVoltage_HeadBaseVoltage_Get(headId, voltageParamHandle.AddrOfPinnedObject(), ref count);
            voltageParamHandle.Free();
            if (!rlt)
            {
                log.Error("GC_AutoVoltage_HeadBaseVoltage_Get(...) failure.");
                return null;
            }


            return voltageParam;
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCConfigTool_ShowUI();
        /// <summary>
        /// Parameterless entry point; the native bool is returned unchanged.
        /// </summary>
        public static bool PWCConfigTool_ShowUI()
        {
            return GC_PWCConfigTool_ShowUI();
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCConfigTool_AdjustHeadHeight(int adjust_pulse);
        /// <summary>
        /// adjust_pulse is forwarded as is; its sign and range are handled by the native side.
        /// </summary>
        public static bool PWCConfigTool_AdjustHeadHeight(int adjust_pulse)
        {
            return GC_PWCConfigTool_AdjustHeadHeight(adjust_pulse);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCConfigTool_AvailableOperationList_Get(IntPtr buffer, ref int count);
        /// <summary>
        /// Enum-array read using the same two-call protocol. Both native failures are logged and
        /// return null; a non-positive count returns null silently.
        /// </summary>
        public static EPWCOperationType[] PWCConfigTool_AvailableOperationList_Get()
        {
            int len = 0;
            if (!GC_PWCConfigTool_AvailableOperationList_Get(IntPtr.Zero, ref len))
            {
                log.Error("GC_PWCConfigTool_AvailableOperationList_Get(...) failure.");
                return null;
            }

            if (0 >= len)
            {
                return null;
            }

            EPWCOperationType[] operationTypes = new EPWCOperationType[len];
            var operationTypesHandle = GCHandle.Alloc(operationTypes, GCHandleType.Pinned);
            bool rlt = GC_PWCConfigTool_AvailableOperationList_Get(operationTypesHandle.AddrOfPinnedObject(), ref len);
            operationTypesHandle.Free();
            if (!rlt)
            {
                log.Error("GC_PWCConfigTool_AvailableOperationList_Get(...) failure.");
                return null;
            }


            return operationTypes;
        }


        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_GeneralConfigTool_AvailableOperationList_Get([MarshalAs(UnmanagedType.LPStr)] string fileFullPath, IntPtr buffer, ref int count);
        /// <summary>
        /// Same as PWCConfigTool_AvailableOperationList_Get, but fileFullPath is passed on both
        /// calls. The explicit LPStr marshals the path as a null-terminated ANSI string, so on
        /// Windows, characters outside the system ANSI code page cannot be passed intact.
        /// </summary>
        public static EPWCOperationType[] GeneralConfigTool_AvailableOperationList_Get(string fileFullPath)
        {
            int len = 0;
            if (!GC_GeneralConfigTool_AvailableOperationList_Get(fileFullPath, IntPtr.Zero, ref len))
            {
                log.Error("GC_GeneralConfigTool_AvailableOperationList_Get(...) failure.");
                return null;
            }

            if (0 >= len)
            {
                return null;
            }

            EPWCOperationType[] operationTypes = new EPWCOperationType[len];
            var operationTypesHandle = GCHandle.Alloc(operationTypes, GCHandleType.Pinned);
            bool rlt = GC_GeneralConfigTool_AvailableOperationList_Get(fileFullPath, operationTypesHandle.AddrOfPinnedObject(), ref len);
            operationTypesHandle.Free();
            if (!rlt)
            {
                log.Error("GC_GeneralConfigTool_AvailableOperationList_Get(...) failure.");
                return null;
            }


            return operationTypes;
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_PWCConfigTool_NameKey_2_Index(EPWCConfigCleanType cleanType, [MarshalAs(UnmanagedType.LPStr)] string nameKey);
        /// <summary>
        /// MarshalAs on a managed method's parameter has no effect. nameKey is marshaled at the
        /// extern declaration, which carries the same attribute.
        /// </summary>
        public static int PWCConfigTool_NameKey_2_Index(EPWCConfigCleanType cleanType, [MarshalAs(UnmanagedType.LPStr)] string nameKey)
        {
            return GC_PWCConfigTool_NameKey_2_Index(cleanType, nameKey);
        }

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCConfigTool_NameKey_Get(EPWCConfigCleanType cleanType, int subItemIndex, IntPtr buffer, ref int len);
        /// <summary>
        /// Uses a char[] buffer joined into a string, like the PrintWay getters, rather than the
        /// ASCII byte form. It returns string.Empty on either native failure or a non-positive
        /// length.
        /// </summary>
        public static string PWCConfigTool_NameKey_Get(EPWCConfigCleanType cleanType, int subItemIndex)
        {
            string picKey = string.Empty;

            int len = 0;
            if (!GC_PWCConfigTool_NameKey_Get(cleanType, subItemIndex, IntPtr.Zero, ref len))
            {
                return picKey;
            }

            if (0 >= len)
            {
                return picKey;
            }

            // Allocated with the length from the size query. Each char is 2 bytes, so the pinned
            // block is 2 × len bytes.
            char[] buff = new char[len];
            var buffHandle = GCHandle.Alloc(buff, GCHandleType.Pinned);
            bool rlt = GC_PWCConfigTool_NameKey_Get(cleanType, subItemIndex, buffHandle.AddrOfPinnedObject(), ref len);
            buffHandle.Free();
            if (!rlt)
            {
                return picKey;
            }

            // Joins every element of the buffer, so the key's length equals the length the size
            // query reported.
            picKey = string.Join<char>(string.Empty, buff);
            return picKey;
        }


    }
}
