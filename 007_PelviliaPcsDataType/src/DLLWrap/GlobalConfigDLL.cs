/*
 * Wraps the native config.dll configuration library and exposes each of its GC_ exports through a
 * public static method that returns managed values, arrays or structs. Scalar calls are forwarded
 * directly. Struct calls pass the struct by reference so the native side fills or reads it in
 * place. List-valued exports use a two-call protocol: a first call with a null buffer reports the
 * element count, then a managed array of that size is pinned, filled by a second call and
 * unpinned. Each method reports failure in its own way: a false or null return, an empty string, a
 * log4net error entry, or a CustomApplicationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using log4net;
using System.Security;
using System.Security.Permissions;

using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.Option.Language;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    public partial class GlobalConfigDLL
    {
        /// <summary>
        /// Logger for the failure messages the wrappers below write; it is created on first read
        /// and cached in _log, so no static constructor is involved.
        /// </summary>
        static ILog log
        {
            get
            {
                if (_log == null)
                {
                    // GetCurrentMethod() here returns the property getter, whose declaring type is
                    // GlobalConfigDLL, so the logger is named after this class's full type name.
                    _log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString());
                }
                return _log;
            }
        }

        /// <summary>
        /// Backing field for log; it stays null until the getter first runs.
        /// </summary>
        private static ILog _log;

        /// <summary>
        /// 加载文件
        /// </summary>
        public static bool Initialize()
        {
            // Forwards to the native GC_Initialize and returns its result unchanged; nothing in
            // this class checks that it succeeded before the other wrappers are called.
            return GC_Initialize();
        }
        /// <summary>
        /// 卸载文件
        /// </summary>
        public static bool UnInitialize()
        {
            // Forwards to GC_UnInitialize and returns its result; like Initialize, it keeps no
            // managed state of its own.
            return GC_UnInitialize();
        }

        #region
        /// <summary>
        /// 获取支持的多次打印列表
        /// </summary>
        public static int[] SupportPassNumList_Get(int xJobResolution, int yJobResolution)
        {
            // The Y resolution is checked against the native list first, so when both axes are
            // unsupported the exception names only the Y value.
            int[] yResolutionList = GlobalConfigDLL.YJobResolution_SupportList_Get();
            if (!yResolutionList.Contains(yJobResolution))
            {
                // The message label is built from two localized resources, Job and Resolution,
                // fetched through FirstConfigDLL and joined by LanguageResource.StringConnect.
                List<string> list = new List<string> {
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Job),
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Resolution)
                };
                // The message appends the axis marker, the rejected value and the supported values
                // joined by StaticHelper.Array2String with commas; for yJobResolution 300 against
                // a list of 360 and 720 the tail reads (Y)= 300 (360,720).
                throw new CustomApplicationException(Pelvilia.Pcs.DataType.Option.Language.LanguageResource.StringConnect(list) + "(Y)= " + yJobResolution + " (" + StaticHelper.Array2String(yResolutionList, ",") + ")");
            }
            // The X check mirrors the Y check and is only reached once the Y value has passed.
            int[] xResolutionList = GlobalConfigDLL.XJobResolution_SupportList_Get();
            GlobalConfigDLL.XFireResolution_Min_Get();
            if (!xResolutionList.Contains(xJobResolution))
            {
                List<string> list = new List<string>() {
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Job),
                    FirstConfigDLL.LocalString_StringResource_Get_W(EStringResourceId.Resolution)
                };
                // Same message shape as the Y case, with the (X) marker and the X list in
                // parentheses.
                throw new CustomApplicationException(Pelvilia.Pcs.DataType.Option.Language.LanguageResource.StringConnect(list) + "(X) = " + xJobResolution + " (" + StaticHelper.Array2String(xResolutionList, ",") + ")");
            }

            int count = 0;
            // The first call with IntPtr.Zero is the size query: the native side receives no
            // buffer and reports through count how many pass counts exist for this resolution
            // pair.
            if (!GC_SupportPassNumList_Get(xJobResolution, yJobResolution, IntPtr.Zero, ref count))
            {
                return null;
            }
            // A zero or negative count yields null rather than an empty array, so callers must
            // test for null.
            if (count <= 0)
            {
                return null;
            }

            // The array is sized exactly to the reported count; a count of 4 gives four int slots
            // for the second call to fill.
            int[] list2 = new int[count];

            // Pinning keeps the garbage collector from moving the array while native code writes
            // through the raw address it is given.
            var list2Handle = GCHandle.Alloc(list2, GCHandleType.Pinned);

            bool rlt = GC_SupportPassNumList_Get(xJobResolution, yJobResolution, list2Handle.AddrOfPinnedObject(), ref count);
            // The handle is freed right after the call, so the array is unpinned; the values
            // written into list2 remain.
            list2Handle.Free();
            // If the fill call reports failure, the array is dropped and null is returned, the
            // same as for a failed size query.
            if (!rlt)
            {
                return null;
            }

            return list2;
        }

        /// <summary>
        /// 获取配置文件的版本号
        /// </summary>
        /// <param name="fileFullPath"></param>
        public static int ConfigFileVersion_Get(string fileFullPath)
        {
            // The path string is marshaled with the DllImport default ANSI character set; the int
            // result is returned without interpretation.
            return GC_ConfigFileVersion_Get(fileFullPath);
        }

        /// <summary>
        ///获取打印机通用的参数
        /// </summary>
        public static SPrinterCommonInfo DPOption_PrinterCommonInfo_Get()
        {
            // A default struct is passed by ref so the native call can fill it in place.
            SPrinterCommonInfo param = new SPrinterCommonInfo();
            // On failure an error is logged and the struct is still returned, holding whatever
            // state it had after the call.
            if (!GC_DPOption_PrinterCommonInfo_Get(ref param))
            {
                log.Error("GC_DPOption_PrinterCommonInfo_Get(...)");
            }
            return param;
        }

        /// <summary>
        /// 设置打印机通用的参数
        /// </summary>
        /// <param name="param"></param>
        public static bool DPOption_PrinterCommonInfo_Set(ref SPrinterCommonInfo param)
        {
            // The struct goes by ref, so any fields the native side writes back are visible to the
            // caller after the call.
            return GC_DPOption_PrinterCommonInfo_Set(ref param);
        }

        /// <summary>
        /// 获取打印机的名称 
        /// </summary>
        public static string PrinterName_Get()
        {
            // Size query: with a null buffer the native call reports the needed byte count. A
            // failed call and a count of zero or less both give string.Empty.
            int count = 0;
            if (!GC_PrinterName_Get(IntPtr.Zero, ref count) || count <= 0)
            {
                return string.Empty;
            }

            // The byte buffer holds count bytes, one per ASCII character of the name.
            byte[] array = new byte[count];
            string result = string.Empty;
            // Pinned so the native side can write the name bytes through a fixed address.
            var arrayHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
            bool rlt = GC_PrinterName_Get(arrayHandle.AddrOfPinnedObject(), ref count);
            arrayHandle.Free();
            if (rlt)
            {
                // Every byte of the buffer is decoded; a zero byte becomes a '\0' character in the
                // result instead of ending the string.
                result = Encoding.ASCII.GetString(array);
            }
            // string.Empty is also returned when the fill call fails, matching the size-query
            // failure case.
            return result;
        }

        /// <summary>
        /// 获取打印机支持的打印数据类型
        /// </summary>
        public static int[] JobBit_SupportList_Get()
        {
            // Receives the count of supported job data types from the size query below.
            int nPrinterCount = 0;
            //获取数量
            if (!GC_JobBit_SupportList_Get(IntPtr.Zero, ref nPrinterCount))
            {
                return null;
            }

            // Null rather than an empty array for a zero or negative count.
            if (nPrinterCount <= 0)
            {
                return null;
            }
            int[] array = new int[nPrinterCount];

            var arrayHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
            // The second call fills the pinned array; nPrinterCount may be written again, but the
            // array length stays at the first reported count.
            bool rlt = GC_JobBit_SupportList_Get(arrayHandle.AddrOfPinnedObject(), ref nPrinterCount);
            arrayHandle.Free();
            // A failed fill yields null, so a non-null result here always comes from two
            // successful calls.
            if (!rlt)
            {
                return null;
            }

            return array;
        }

        /// <summary>
        /// 获取打印机支持特点
        /// </summary>
        public static EPrinterSupportBits DPOption_PrinterSupportBits_Get()
        {
            // Returns the native EPrinterSupportBits value as is; the conversion to the enum type
            // does no checking.
            return GC_DPOption_PrinterSupportBits_Get();
        }

        /// <summary>
        /// 获取颜色值
        /// </summary>
        public static int[] ColorCount_SupportList_Get()
        {
            // Starts as null and is returned unchanged when the size query fails or reports no
            // entries.
            int[] array = null;
            //获取支持的有效墨水数量信息
            int num = 0;
            if (!GC_DPOption_ColorCount_SupportList_Get(IntPtr.Zero, ref num))
            {
                return array;
            }

            if (num <= 0)
            {
                return array;
            }

            // Allocated from the count the native side reported; a count of 6 gives six slots.
            array = new int[num];

            var arrayHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
            // The fill call's result is not examined; the array is returned with whatever the call
            // wrote, and any slot it left untouched stays 0.
            GC_DPOption_ColorCount_SupportList_Get(arrayHandle.AddrOfPinnedObject(), ref num);
            arrayHandle.Free();
            return array;
        }

        /// <summary>
        /// 获取Y方向支持的Y轴位置
        /// </summary>
        public static EAxisPosition[] DPOption_YAxisPosition_SupportList_Get()
        {
            // Unlike several list getters here, this one logs a failure of either native call
            // before returning null.
            EAxisPosition[] array = null;
            int num = 0;
            //获取数量
            if (!GC_DPOption_YAxisPosition_SupportList_Get(IntPtr.Zero, ref num))
            {
                log.Error("GC_DPOption_YAxisPosition_SupportList_Get");
                return null;
            }

            if (num <= 0)
            {
                return array;
            }

            // The enum array is pinned directly, so the native side writes raw enum values into
            // slots sized by EAxisPosition's underlying type.
            array = new EAxisPosition[num];

            var arrayHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
            bool rlt = GC_DPOption_YAxisPosition_SupportList_Get(arrayHandle.AddrOfPinnedObject(), ref num);
            arrayHandle.Free();
            if (!rlt)
            {
                log.Error("GC_DPOption_YAxisPosition_SupportList_Get");
                return null;
            }
            return array;
        }

        /// <summary>
        /// 获取默认的波形列表
        /// </summary>
        public static EWaveformMode[] DPOption_WaveFormList_Get()
        {
            // Follows the same two-call protocol as the Y axis list: either failed call is logged,
            // and a zero count gives null.
            EWaveformMode[] array = null;
            int num = 0;
            //获取数量
            if (!GC_DPOption_WaveFormList_Get(IntPtr.Zero, ref num))
            {
                log.Error("GC_DPOption_WaveFormList_Get");
                return null;
            }

            if (num <= 0)
            {
                return array;
            }

            // Allocated once from the reported count and filled in place by the second call.
            array = new EWaveformMode[num];

            var arrayHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
            bool rlt = GC_DPOption_WaveFormList_Get(arrayHandle.AddrOfPinnedObject(), ref num);
            arrayHandle.Free();
            if (!rlt)
            {
                log.Error("GC_DPOption_WaveFormList_Get");
                return null;
            }

            return array;
        }

        /// <summary>
        /// 获取用户可以选择的波形列表
        /// </summary>
        public static EWaveformMode[] DPOption_UIWaveFormList_Get()
        {
            // Same protocol as DPOption_WaveFormList_Get, except that failures are not logged.
            EWaveformMode[] array = null;
            int num = 0;
            //获取数量
            if (!GC_DPOption_UIWaveFormList_Get(IntPtr.Zero, ref num))
            {
                return array;
            }

            if (num <= 0)
            {
                return array;
            }

            array = new EWaveformMode[num];

            var arrayHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
            // The fill call's result is ignored; any slot it leaves untouched keeps the default
            // enum value 0.
            GC_DPOption_UIWaveFormList_Get(arrayHandle.AddrOfPinnedObject(), ref num);
            arrayHandle.Free();
            return array;
        }

        /// <summary>
        /// 获取最小速度取值
        /// </summary>
        /// <returns>速度值,0:表示无设置</returns>
        public static int SpeedValue_SpeedMin_Get()
        {
            // Passes the native minimum speed through unchanged.
            return GC_SpeedValue_SpeedMin_Get();
        }

        /// <summary>
        /// 获最大速度取值
        /// </summary>
        /// <returns>速度值,0:表示无设置</returns>
        public static int SpeedValue_SpeedMax_Get()
        {
            return GC_SpeedValue_SpeedMax_Get();
        }

        /// <summary>
        ///打印机JOB参考的速度值
        /// </summary>
        /// <returns>速度值,0:表示无设置</returns>
        public static int SpeedValue_Selected_Job()
        {
            return GC_SpeedValue_Selected_Job();
        }

        /// <summary>
        /// 获取打印机的速度值
        /// </summary>
        /// <param name="speedMode">模式</param>
        /// <returns>速度值</returns>
        public static int SpeedValue_Selected_Get(EPrintSpeedMode speedMode)
        {
            // The speed mode is passed as its enum integer value, and the returned speed is not
            // validated.
            return GC_SpeedValue_Selected_Get(speedMode);
        }

        /// <summary>
        /// 设置打印机的速度值
        /// </summary>
        /// <param name="speedMode">模式</param>
        /// <param name="speedValue">速度值</param>
        public static bool SpeedValue_Selected_Set(EPrintSpeedMode speedMode, int speedValue)
        {
            // Forwards both arguments and returns the native success flag; there is no range check
            // against the min and max speeds here.
            return GC_SpeedValue_Selected_Set(speedMode, speedValue);
        }

        /// <summary>
        /// 子喷头支持种类的数量
        /// </summary>
        public static int HeadSubType_Count_Get()
        {
            // The native count is returned as is; a zero or negative value gets no special
            // handling.
            return GC_HeadSubType_Count_Get();
        }

        /// <summary>
        /// 获取子喷头名称
        /// </summary>
        /// <param name="index"></param>
        /// <param name="name"></param>
        public static bool HeadSubType_Name_Get(int index, out string name)
        {
            // name is set to empty first so that it is assigned on every return path, including
            // the early failures.
            name = string.Empty;

            int count = 0;
            // Size query for the name of the sub type at index; if it fails, false is returned and
            // name stays empty.
            if (!GC_HeadSubType_Name_Get(index, IntPtr.Zero, ref count))
            {
                return false;
            }

            // A negative count is treated as failure.
            if (count < 0)
            {
                return false;
            }
            // A zero count means an empty name, which counts as success: true is returned without
            // a second call.
            if (count == 0)
            {
                return true;
            }

            // Buffer for count ASCII bytes, pinned while the native call writes into it.
            byte[] array = new byte[count];
            var arrayHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
            bool flag = GC_HeadSubType_Name_Get(index, arrayHandle.AddrOfPinnedObject(), ref count);
            arrayHandle.Free();
            // The name is decoded before the flag is checked, so after a failed fill call name
            // holds whatever the buffer contains, with zero bytes as '\0' characters.
            name = Encoding.ASCII.GetString(array);
            // Returns the fill call's own result.
            return flag;
        }

        /// <summary>
        /// 获取当前子喷头名称
        /// </summary>
        public static string HeadSubType_Name_Current()
        {
            string rlt = string.Empty;

            // The index comes from GC_HeadSubType_SelectedIndex_Get and the lookup's bool is
            // discarded, so a failed lookup yields an empty string or the decoded buffer contents.
            HeadSubType_Name_Get(HeadSubType_SelectedIndex_Get(), out rlt);

            return rlt;
        }


        /// <summary>
        /// 获取当前使用的子喷头类型
        /// </summary>
        public static int HeadSubType_SelectedIndex_Get()
        {
            // Returns the native selected index unchanged.
            return GC_HeadSubType_SelectedIndex_Get();
        }

        /// <summary>
        /// 子喷头切换
        /// </summary>
        /// <param name="index">子喷头索引</param>
        public static bool HeadSubType_SelectedIndex_Set(int index)
        {
            // Switches the sub type by index and returns the native result; the index is not range
            // checked here.
            return GC_HeadSubType_SelectedIndex_Set(index);
        }

        /// <summary>
        /// 获取羽化模式
        /// </summary>
        public static EFeatherMode FeatherMode_Get()
        {
            // Returns the native feather mode as an EFeatherMode value.
            return GC_FeatherMode_Get();
        }

        /// <summary>
        /// 设置羽化模式
        /// </summary>
        /// <param name="mode"></param>
        public static bool FeatherMode_Set(EFeatherMode mode)
        {
            // Forwards the mode and returns the native flag; it is not compared with
            // FeatherMode_SupportList_Get here.
            return GC_FeatherMode_Set(mode);
        }

        /// <summary>
        /// 获取支持的羽化模式列表
        /// </summary>
        public static EFeatherMode[] FeatherMode_SupportList_Get()
        {
            // Size query for the supported feather modes; null is returned on failure or on a
            // count of zero or less.
            int count = 0;
            if (!GC_FeatherMode_SupportList_Get(IntPtr.Zero, ref count))
            {
                return null;
            }

            if (count <= 0)
            {
                return null;
            }

            // The native side fills plain ints, so the buffer is an int array and each entry is
            // cast to EFeatherMode afterwards.
            int[] array = new int[count];

            var arrayHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
            bool rlt = GC_FeatherMode_SupportList_Get(arrayHandle.AddrOfPinnedObject(), ref count);
            arrayHandle.Free();
            if (!rlt)
            {
                return null;
            }

            List<EFeatherMode> list = new List<EFeatherMode>();
            // Each int is converted by a plain enum cast, so a value with no named EFeatherMode
            // member is kept as is, not rejected.
            foreach (int i in array)
            {
                list.Add((EFeatherMode)i);
            }

            // The list is copied into a new array in the order the native side wrote the values.
            return list.ToArray();
        }

        /// <summary>
        /// 获取使用的喷嘴信息
        /// </summary>
        public static EFeatherNozzleType FeatherNozzleType_Get()
        {
            // Returns the native nozzle type enum value unchanged.
            return GC_FeatherNozzleType_Get();
        }

        /// <summary>
        /// 设置使用的喷嘴信息
        /// </summary>
        /// <param name="type"></param>
        public static bool FeatherNozzleType_Set(EFeatherNozzleType type)
        {
            // Forwards the type and returns the native flag without checking it against the
            // supported list.
            return GC_FeatherNozzleType_Set(type);
        }

        /// <summary>
        /// 获取支持的喷嘴信息
        /// </summary>
        public static EFeatherNozzleType[] FeatherNozzleType_SupportList_Get()
        {
            // Same int-buffer-then-cast pattern as FeatherMode_SupportList_Get, producing
            // EFeatherNozzleType values.
            int count = 0;
            if (!GC_FeatherNozzleType_SupportList_Get(IntPtr.Zero, ref count))
            {
                return null;
            }

            if (count <= 0)
            {
                return null;
            }

            int[] array = new int[count];

            var arrayHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
            bool rlt = GC_FeatherNozzleType_SupportList_Get(arrayHandle.AddrOfPinnedObject(), ref count);
            arrayHandle.Free();
            if (!rlt)
            {
                return null;
            }

            List<EFeatherNozzleType> list = new List<EFeatherNozzleType>();
            // Values are cast without validation, in the order the native side wrote them.
            foreach (int i in array)
            {
                list.Add((EFeatherNozzleType)i);
            }

            return list.ToArray();
        }

        /// <summary>
        /// 获取当前羽化设置的百分比
        /// </summary>
        public static int FeatherNozzlePercent_Get()
        {
            // Returns the feather percent as reported; no range is enforced here.
            return GC_FeatherNozzlePercent_Get();
        }

        /// <summary>
        /// 设置羽化的百分比
        /// </summary>
        public static bool FeatherNozzlePercent_Set(int percent)
        {
            // The percent is forwarded unchecked; FeatherNozzlePercent_SupportList_Get gives the
            // values the native side offers.
            return GC_FeatherNozzlePercent_Set(percent);
        }

        /// <summary>
        /// 获取羽化支持参数列表
        /// </summary>
        public static int[] FeatherNozzlePercent_SupportList_Get()
        {
            // A failed size query, or a count of zero or less, returns null without logging.
            int count = 0;
            if (!GC_FeatherNozzlePercent_SupportList_Get(IntPtr.Zero, ref count))
            {
                return null;
            }

            if (count <= 0)
            {
                return null;
            }

            int[] array = new int[count];

            var arrayHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
            bool rlt = GC_FeatherNozzlePercent_SupportList_Get(arrayHandle.AddrOfPinnedObject(), ref count);
            arrayHandle.Free();
            // Only a failure of the second call is logged; the message marks it as the second
            // failure point.
            if (!rlt)
            {
                log.Error("GC_FeatherNozzlePercent_SupportList_Get failure 2");
                return null;
            }

            return array;
        }

        /// <summary>
        /// X方向支持的最小打印分辨率
        /// </summary>
        public static int XFireResolution_Min_Get()
        {
            // Returns the native minimum X fire resolution unchanged.
            return GC_XFireResolution_Min_Get();
        }

        /// <summary>
        /// X方向支持的最大分辨
        /// </summary>
        public static int XFireResolution_Max_Get()
        {
            // Returns the native maximum X fire resolution unchanged.
            return GC_XFireResolution_Max_Get();
        }

        /// <summary>
        /// 设置X方向支持的最大分辨
        /// </summary>
        /// <param name="res"></param>
        public static bool XFireResolution_Max_Set(int res)
        {
            // Forwards the new maximum; whether it appears in XFireResolution_Max_SupportList_Get
            // is not checked here.
            return GC_XFireResolution_Max_Set(res);
        }

        /// <summary>
        ///  获取支持的x分辨率列表
        /// </summary>
        public static int[] XFireResolution_Max_SupportList_Get()
        {
            // Null when the size query fails or reports no entries.
            int[] array = null;
            int num = 0;
            if (!GC_XFireResolution_Max_SupportList_Get(IntPtr.Zero, ref num))
            {
                return array;
            }

            if (num <= 0)
            {
                return array;
            }

            array = new int[num];

            var arrayHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
            // The fill result is not checked; the array is returned with any unwritten slots left
            // at zero.
            GC_XFireResolution_Max_SupportList_Get(arrayHandle.AddrOfPinnedObject(), ref num);
            arrayHandle.Free();
            return array;
        }

        /// <summary>
        /// 获取x方向支持的打印的最大分辨率
        /// </summary>
        public static int XPrinterResolution_Max_Get()
        {
            // Returns the native maximum X printer resolution as an int.
            return GC_XPrinterResolution_Max_Get();
        }
       
        /// <summary>
        /// 获取X方向支持最小的打印分辨率
        /// </summary>
        public static int XPrinterResolution_Min_Get()
        {
            return GC_XPrinterResolution_Min_Get();
        }

        /// <summary>
        /// X方向支持的最小分辨率
        /// </summary>
        /// <param name="xMinResolution"></param>
        public static bool XPrinterResolution_Min_Set(int xMinResolution)
        {
            // Forwards the minimum and returns the native flag; it is not checked against the
            // current maximum here.
            return GC_XPrinterResolution_Min_Set(xMinResolution);
        }

        /// <summary>
        /// X方向支持最大的打印分辨率
        /// </summary>
        /// <param name="xMaxResolution"></param>
        public static bool XPrinterResolution_Max_Set(int xMaxResolution)
        {
            // Forwards the maximum and returns the native flag with no check against the minimum.
            return GC_XPrinterResolution_Max_Set(xMaxResolution);
        }

        /// <summary>
        /// X方向当次打印的分辨率
        /// </summary>
        public static int[] XJobResolution_SupportList_Get()
        {
            // SupportPassNumList_Get uses this list to validate the X job resolution, so a null
            // here reaches its Contains call.
            int[] array = null;
            int num = 0;
            if (!GC_XJobResolution_SupportList_Get(IntPtr.Zero, ref num))
            {
                return array;
            }

            if (num <= 0)
            {
                return array;
            }

            array = new int[num];

            var arrayHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
            // The fill result is not checked, as in the other resolution lists.
            GC_XJobResolution_SupportList_Get(arrayHandle.AddrOfPinnedObject(), ref num);
            arrayHandle.Free();
            return array;
        }

        /// <summary>
        /// 获取y方向支持的打印一次的分辨率 
        /// </summary>
        public static int[] YJobResolution_SupportList_Get()
        {
            // Supplies the Y values that SupportPassNumList_Get checks against; it returns null on
            // a failed or empty size query.
            int[] array = null;
            int num = 0;
            if (!GC_YJobResolution_SupportList_Get(IntPtr.Zero, ref num))
            {
                return array;
            }

            if (num <= 0)
            {
                return array;
            }

            array = new int[num];

            var arrayHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
            GC_YJobResolution_SupportList_Get(arrayHandle.AddrOfPinnedObject(), ref num);
            arrayHandle.Free();
            return array;
        }

        /// <summary>
        /// 检查喷嘴的参数信息
        /// </summary>
        public static SCaliParam_CheckNozzle CaliConfig_CheckNozzle_CheckNozzleParam_Get()
        {
            // Unlike most struct getters here, a failure throws a CustomApplicationException
            // carrying the native function name instead of logging.
            SCaliParam_CheckNozzle param = new SCaliParam_CheckNozzle();

            if (!GC_CaliConfig_CheckNozzle_CheckNozzleParam_Get(ref param))
            {
                throw new CustomApplicationException("GC_CaliConfig_CheckNozzle_CheckNozzleParam_Get(...)");
            }

            return param;
        }

        /// <summary>
        /// Passes the struct by ref and returns the native result.
        /// </summary>
        public static bool CaliConfig_CheckNozzle_CheckNozzleParam_Set(ref SCaliParam_CheckNozzle param)
        {
            return GC_CaliConfig_CheckNozzle_CheckNozzleParam_Set(ref param);
        }

        /// <summary>
        /// 校准喷嘴色块
        /// </summary>
        public static int[] ColorAlignment_ColorIndexList_Get()
        {
            // Two-call list of color indexes; null when the size query fails or reports no
            // entries.
            int[] array = null;

            //获取支持的色块数量信息
            int num = 0;
            if (!GC_Mechanical_ColorAlignment_ColorIndexList_Get(IntPtr.Zero, ref num))
            {
                return array;
            }

            if (num <= 0)
            {
                return array;
            }

            array = new int[num];
            var arrayHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
            // The fill call's result is not examined.
            GC_Mechanical_ColorAlignment_ColorIndexList_Get(arrayHandle.AddrOfPinnedObject(), ref num);
            arrayHandle.Free();
            return array;
        }

        /// <summary>
        /// 获取色块校准的图像信息
        /// </summary>
        public static bool Mechanical_ColorAlignment_ImageConfig_Get(out SColorAlignment_Image imageConfig)
        {
            // The native import takes the struct as out, so the marshaled result replaces this
            // default value.
            imageConfig = new SColorAlignment_Image();
            return GC_Mechanical_ColorAlignment_ImageConfig_Get(out imageConfig);
        }
        /// <summary>
        /// 设置色块校准的图像信息
        /// </summary>
        public static bool Mechanical_ColorAlignment_ImageConfig_Set(ref SColorAlignment_Image imageConfig)
        {
            // The struct goes by ref, and the native flag is returned unchanged.
            return GC_Mechanical_ColorAlignment_ImageConfig_Set(ref imageConfig);
        }

        /// <summary>
        /// 获取同平度校准配置信息
        /// </summary>
        public static SSurfaceParallel_Image Mechanical_SurfaceParallel_ImageConfig_Get()
        {
            // Failure is logged, and the struct is returned either way.
            SSurfaceParallel_Image imageConfig = new SSurfaceParallel_Image();

            if (!GC_Mechanical_SurfaceParallel_ImageConfig_Get(ref imageConfig))
            {
                log.Error("GC_Mechanical_SurfaceParallel_ImageConfig_Get(...) failure.");
            }

            return imageConfig;
        }

        /// <summary>
        /// Pass-through setter; the caller decides what to do with a false result.
        /// </summary>
        public static bool Mechanical_SurfaceParallel_ImageConfig_Set(ref SSurfaceParallel_Image imageConfig)
        {
            return GC_Mechanical_SurfaceParallel_ImageConfig_Set(ref imageConfig);
        }

        /// <summary>
        /// 同平度校准打印速度
        /// </summary>
        public static EPrintSpeedMode[] Mechanical_SurfaceParallel_PrintSpeedList_Get()
        {
            // Two-call list of print speed modes for surface parallel calibration; null on a
            // failed or empty size query.
            EPrintSpeedMode[] array = null;
            int num = 0;
            if (!GC_Mechanical_SurfaceParallel_PrintSpeedList_Get(IntPtr.Zero, ref num))
            {
                return array;
            }

            if (num <= 0)
            {
                return array;
            }

            array = new EPrintSpeedMode[num];
            var arrayHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
            bool rlt = GC_Mechanical_SurfaceParallel_PrintSpeedList_Get(arrayHandle.AddrOfPinnedObject(), ref num);
            arrayHandle.Free();
            // A failed fill is logged, but the array is still returned rather than null, unlike
            // DPOption_YAxisPosition_SupportList_Get.
            if (!rlt)
            {
                log.Error("GC_Mechanical_SurfaceParallel_PrintSpeedList_Get(..)");
            }

            return array;
        }
        /// <summary>
        /// 同平度校准打印速度
        /// </summary>
        public static EPrintSpeedMode Mechanical_SurfaceParallel_PrintSpeed_Get()
        {
            // Returns the native EPrintSpeedMode value unchanged.
            return GC_Mechanical_SurfaceParallel_PrintSpeed_Get();
        }
        /// <summary>
        /// 同平度校准打印速度
        /// </summary>
        public static bool Mechanical_SurfaceParallel_PrintSpeed_Set(EPrintSpeedMode mode)
        {
            // Forwards the mode and returns the native flag without checking the speed list.
            return GC_Mechanical_SurfaceParallel_PrintSpeed_Set(mode);
        }

        /// <summary>
        /// 同平度校准的分辨率
        /// </summary>
        public static int[] Mechanical_SurfaceParallel_ResolutionList_Get()
        {
            // Same as the speed list: null on a failed or empty size query, and the array is still
            // returned after a logged fill failure.
            int[] array = null;
            int num = 0;
            if (!GC_Mechanical_SurfaceParallel_ResolutionList_Get(IntPtr.Zero, ref num))
            {
                return array;
            }

            if (num <= 0)
            {
                return array;
            }

            array = new int[num];
            var arrayHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
            bool rlt = GC_Mechanical_SurfaceParallel_ResolutionList_Get(arrayHandle.AddrOfPinnedObject(), ref num);
            arrayHandle.Free();
            if (!rlt)
            {
                log.Error("GC_Mechanical_SurfaceParallel_ResolutionList_Get(..)");
            }
            return array;
        }
        /// <summary>
        /// 同平度校准的分辨率
        /// </summary>
        public static int Mechanical_SurfaceParallel_Resolution_Get()
        {
            // Returns the native int unchanged.
            return GC_Mechanical_SurfaceParallel_Resolution_Get();
        }
        /// <summary>
        /// 同平度校准的分辨率
        /// </summary>
        public static bool Mechanical_SurfaceParallel_Resolution_Set(int mode)
        {
            // Forwards the int argument unchanged and returns the native result.
            return GC_Mechanical_SurfaceParallel_Resolution_Set(mode);
        }

        /// <summary>
        /// 相对打印底面的垂直校准 获取图像的配置信息
        /// </summary>
        public static SHeadVertical_Image Mechanical_HeadVertical_ImageConfig_Get()
        {
            // A failure of the native call is logged, and the struct is returned regardless.
            SHeadVertical_Image imageConfig = new SHeadVertical_Image();

            if (!GC_Mechanical_HeadVertical_ImageConfig_Get(ref imageConfig))
            {
                log.Error("GC_Mechanical_HeadVertical_ImageConfig_Get(...) failure.");
            }

            return imageConfig;
        }

        public static bool Mechanical_HeadVertical_ImageConfig_Set(ref SHeadVertical_Image imageConfig)
        {
            // The struct goes by ref, and the native flag is returned.
            return GC_Mechanical_HeadVertical_ImageConfig_Set(ref imageConfig);
        }

        /// <summary>
        /// HACH是否使能
        /// </summary>
        public static bool Mechanical_HACH_Enable_Get()
        {
            // Returns the native enable flag, marshaled from a 4-byte BOOL.
            return GC_Mechanical_HACH_Enable_Get();
        }

        /// <summary>
        /// 获取HACH基准喷头
        /// </summary>
        public static int Mechanical_HACH_BaseHeadIndex_Get(int lineIndex)
        {
            // lineIndex is forwarded without a range check, and the returned int is passed
            // through.
            return GC_Mechanical_HACH_BaseHeadIndex_Get(lineIndex);
        }

        /// <summary>
        /// 设置HACH的基准喷头
        /// </summary>
        /// <param name="lineIndex"></param>
        /// <param name="baseHeadIndex"></param>
        public static bool Mechanical_HACH_BaseHeadIndex_Set(int lineIndex, int baseHeadIndex)
        {
            // Both indexes are forwarded unchecked; the native flag is the only result.
            return GC_Mechanical_HACH_BaseHeadIndex_Set(lineIndex, baseHeadIndex);
        }

        /// <summary>
        /// 获取图像信息
        /// </summary>
        public static SHACH_Image Mechanical_HACH_Image_Get()
        {
            // Logs and still returns the struct when the native call fails.
            SHACH_Image imageConfig = new SHACH_Image();

            if (!GC_Mechanical_HACH_Image_Get(ref imageConfig))
            {
                log.Error("GC_Mechanical_HACH_Image_Get(...) failure.");
            }

            return imageConfig;
        }

        /// <summary>
        /// 设置图像信息
        /// </summary>
        public static bool Mechanical_HACH_Image_Set(ref SHACH_Image config)
        {
            return GC_Mechanical_HACH_Image_Set(ref config);
        }

        /// <summary>
        /// 获取垂直同平度的图像信息
        /// </summary>
        public static SHACV_Image Mechanical_HACV_Image_Get()
        {
            // Same log-and-return behavior as Mechanical_HACH_Image_Get.
            SHACV_Image imageConfig = new SHACV_Image();
            if (!GC_Mechanical_HACV_Image_Get(ref imageConfig))
            {
                log.Error("GC_Mechanical_HACV_Image_Get(...) failure.");
            }

            return imageConfig;
        }

        /// <summary>
        /// 设置图像信息
        /// </summary>
        public static bool Mechanical_HACV_Image_Set(ref SHACV_Image config)
        {
            // Pass-through setter by ref, returning the native flag.
            return GC_Mechanical_HACV_Image_Set(ref config);
        }

        /// <summary>
        /// 校正pattern的参数信息获取
        /// </summary>
        /// <param name="param"></param>
        public static bool CaliConfig_Pattern_CaliPatternConfig_Get(ref SCaliPatternConfig param)
        {
            // The ref form returns the native flag and leaves failure handling to the caller.
            return GC_CaliConfig_Pattern_CaliPatternConfig_Get(ref param);
        }

        /// <summary>
        /// The parameterless overload builds a default struct, delegates to the ref overload and
        /// throws on failure, so a struct it returns always comes from a successful call.
        /// </summary>
        public static SCaliPatternConfig CaliConfig_Pattern_CaliPatternConfig_Get()
        {
            SCaliPatternConfig param = new SCaliPatternConfig();

            if (!CaliConfig_Pattern_CaliPatternConfig_Get(ref param))
            {
                throw new CustomApplicationException("GlobalConfigDLL.CaliConfig_Pattern_CaliPatternConfig_Get(..) failure.");
            }

            return param;
        }

        /// <summary>
        /// Pass-through setter by ref.
        /// </summary>
        public static bool CaliConfig_Pattern_CaliPatternConfig_Set(ref SCaliPatternConfig param)
        {
            return GC_CaliConfig_Pattern_CaliPatternConfig_Set(ref param);
        }

        /// <summary>
        /// Dot size mode for pattern calibration, returned as the native enum value.
        /// </summary>
        public static EDotSizeMode CaliConfig_Pattern_DotSizeMode_Get()
        {
            return GC_CaliConfig_Pattern_DotSizeMode_Get();
        }

        public static bool CaliConfig_Pattern_DotSizeMode_Set(EDotSizeMode mode)
        {
            return GC_CaliConfig_Pattern_DotSizeMode_Set(mode);
        }

        /// <summary>
        /// Two-call list of pattern dot size modes; a failed fill is logged, but the array is still
        /// returned.
        /// </summary>
        public static EDotSizeMode[] CaliConfig_Pattern_DotSizeMode_SupportList_Get()
        {
            EDotSizeMode[] array = null;
            int num = 0;
            if (!GC_CaliConfig_Pattern_DotSizeMode_SupportList_Get(IntPtr.Zero, ref num))
            {
                return array;
            }

            if (num <= 0)
            {
                return array;
            }

            array = new EDotSizeMode[num];

            var arrayHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
            bool rlt = GC_CaliConfig_Pattern_DotSizeMode_SupportList_Get(arrayHandle.AddrOfPinnedObject(), ref num);
            arrayHandle.Free();
            if (!rlt)
            {
                log.Error("GC_CaliConfig_Pattern_DotSizeMode_SupportList_Get(...)");
            }

            return array;
        }

        /// <summary>
        /// 步进执行准备阶段的参数信息
        /// </summary>
        public static bool CaliConfig_Step_Prepare_Get(ref SStepConfig_Prepare prepareConfig)
        {
            // Pass-through with the struct by ref; the caller checks the returned flag.
            return GC_CaliConfig_Step_Prepare_Get(ref prepareConfig);
        }

        public static bool CaliConfig_Step_Prepare_Set(ref SStepConfig_Prepare prepareConfig)
        {
            return GC_CaliConfig_Step_Prepare_Set(ref prepareConfig);
        }

        /// <summary>
        /// 步进执行正常阶段的参数信息
        /// </summary>
        public static bool CaliConfig_Step_Normal_Get(ref SStepConfig_Normal param)
        {
            // Same pass-through shape as the prepare-stage getter.
            return GC_CaliConfig_Step_Normal_Get(ref param);
        }

        public static bool CaliConfig_Step_Normal_Set(ref SStepConfig_Normal param)
        {
            return GC_CaliConfig_Step_Normal_Set(ref param);
        }

        /// <summary>
        /// 步进执行公共的参数信息
        /// </summary>
        public static SStepConfig_CommonParam CaliConfig_Step_Common_Get()
        {
            // Logs on failure and returns the struct either way.
            SStepConfig_CommonParam param = new SStepConfig_CommonParam();

            if (!GC_CaliConfig_Step_Common_Get(ref param))
            {
                log.Error("GC_CaliConfig_Step_Common_Get");
            }

            return param;
        }
        public static bool CaliConfig_Step_Common_Set(ref SStepConfig_CommonParam param)
        {
            return GC_CaliConfig_Step_Common_Set(ref param);
        }

        /// <summary>
        /// 标准颜色喷嘴数量
        /// </summary>
        public static int CaliConfig_Step_ColorNozzleCount()
        {
            // Returns the native count unchanged.
            return GC_CaliConfig_Step_ColorNozzleCount();
        }

        /// <summary>
        /// 获取当前设置的基准喷射段的单色喷嘴数量 最大数量
        /// </summary>
        public static int CaliConfig_Step_BaseStepHeadNozzleCount_Max()
        {
            // Returns the native maximum, which is not compared with the current value here.
            return GC_CaliConfig_Step_BaseStepHeadNozzleCount_Max();
        }

        /// <summary>
        /// 获取当前设置的基准喷射段的单色喷嘴数量
        /// </summary>
        public static int CaliConfig_Step_BaseStepHeadNozzleCount_Current()
        {
            // Returns the native current count unchanged.
            return GC_CaliConfig_Step_BaseStepHeadNozzleCount_Current();
        }

        /// <summary>
        /// Unlike most list getters, a failure of either native call throws
        /// CustomApplicationException, while a zero or negative count still returns null.
        /// </summary>
        public static int[] CaliConfig_Step_CaliPassNum_SupportList_Get()
        {
            int[] array = null;
            int num = 0;
            if (!GC_CaliConfig_Step_CaliPassNum_SupportList_Get(IntPtr.Zero, ref num))
            {
                throw new CustomApplicationException("GC_CaliConfig_Step_CaliPassNum_SupportList_Get(...)");
            }

            if (num <= 0)
            {
                return array;
            }

            array = new int[num];
            var arrayHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
            bool rlt = GC_CaliConfig_Step_CaliPassNum_SupportList_Get(arrayHandle.AddrOfPinnedObject(), ref num);
            arrayHandle.Free();
            if (!rlt)
            {
                throw new CustomApplicationException("GC_CaliConfig_Step_CaliPassNum_SupportList_Get(...)");
            }
            return array;
        }


        /// <summary>
        /// 基准喷嘴步进的参数信息
        /// </summary>
        public static SSingleStepParam CaliInfo_Step_BaseStepParam_Get()
        {
            // Logs on failure and returns the struct either way.
            SSingleStepParam singleStepParam = new SSingleStepParam();

            if (!GC_CaliInfo_Step_BaseStepParam_Get(ref singleStepParam))
            {
                log.Error("GC_CaliInfo_Step_BaseStepParam_Get(...)");
            }

            return singleStepParam;
        }

        public static bool CaliInfo_Step_BaseStepParam_Set(ref SSingleStepParam param)
        {
            return GC_CaliInfo_Step_BaseStepParam_Set(ref param);
        }

        /// <summary>
        /// 获取某个喷嘴的步进信息
        /// </summary>
        /// <param name="headNozzle"></param>
        /// <param name="singleStepParam"></param>
        public static bool CaliInfo_Step_StepParam_Get(int headNozzle, ref SSingleStepParam singleStepParam)
        {
            // headNozzle selects the entry, and the native side fills singleStepParam by ref.
            return GC_CaliInfo_Step_StepParam_Get(headNozzle, ref singleStepParam);
        }
        /// <summary>
        /// 设置对应的喷嘴信息
        /// </summary>
        /// <param name="singleStepParam"></param>
        public static bool CaliInfo_Step_StepParam_Set(ref SSingleStepParam singleStepParam)
        {
            // Takes only the struct, so which entry is written depends on the struct's contents,
            // not on a separate argument.
            return GC_CaliInfo_Step_StepParam_Set(ref singleStepParam);
        }

        /// <summary>
        /// 恢复某个喷嘴参数的出厂值
        /// </summary>
        /// <param name="headNozzle"></param>
        public static bool CaliInfo_Step_StepParam_Reset(int headNozzle)
        {
            // Resets the entry for headNozzle and returns the native flag.
            return GC_CaliInfo_Step_StepParam_Reset(headNozzle);
        }

        /// <summary>
        /// 获取每Inch的脉冲数
        /// </summary>
        public static double CaliInfo_Step_PulsePerInch()
        {
            // Returned as a double, matching the native return type.
            return GC_CaliInfo_Step_PulsePerInch();
        }

        /// <summary>
        /// 水平对齐的参数信息
        /// </summary>
        public static bool CaliConfig_Horizon_Param_Get(ref SCaliParam_Horizontal param)
        {
            // Pass-through by ref; the caller handles a false result.
            return GC_CaliConfig_Horizon_Param_Get(ref param);
        }
        public static bool CaliConfig_Horizon_Param_Set(ref SCaliParam_Horizontal param)
        {
            return GC_CaliConfig_Horizon_Param_Set(ref param);
        }

        /// <summary>
        /// 设置用户选择的那几联的墨仓需要校准
        /// </summary>
        /// <param name="unitIdArray"></param>
        public static bool CaliConfig_Horizon_SelectedUnitIdList_Set(int[] unitIdArray)
        {
            // A null or empty array returns false before any native call, so this wrapper never
            // sends the native side a zero count.
            if (unitIdArray == null || unitIdArray.Length == 0)
            {
                return false;
            }

            // The caller's own array is pinned, not a copy, and its address is passed with Length
            // as the count; {1, 3} is sent as a pointer plus 2.
            var unitIdHandle = GCHandle.Alloc(unitIdArray, GCHandleType.Pinned);
            bool rlt = GC_CaliConfig_Horizon_SelectedUnitIdList_Set(unitIdHandle.AddrOfPinnedObject(), unitIdArray.Length);
            // Freed right after the call, so the address is only fixed for the duration of that
            // call.
            unitIdHandle.Free();
            return rlt;
        }

        /// <summary>
        /// 基准对齐的墨仓
        /// </summary>
        public static int CaliConfig_Horizon_BaseDrawUnitId_Get()
        {
            // Returns the native unit id unchanged.
            return GC_CaliConfig_Horizon_BaseDrawUnitId_Get();
        }

        /// <summary>
        /// 双向校准 获取墨点大小模式
        /// </summary>
        public static EDotSizeMode CaliConfig_Bidirection_DotSizeMode_Get()
        {
            // Returns the bidirectional dot size mode as the native enum value.
            return GC_CaliConfig_Bidirection_DotSizeMode_Get();
        }

        /// <summary>
        /// 双向校准 设置墨点大小模式
        /// </summary>
        /// <param name="mode"></param>
        public static bool CaliConfig_Bidirection_DotSizeMode_Set(EDotSizeMode mode)
        {
            // Forwards the mode and returns the native flag without checking the supported list.
            return GC_CaliConfig_Bidirection_DotSizeMode_Set(mode);
        }
        /// <summary>
        /// 双向校准 获取支持的墨点大小模式列表
        /// </summary>
        public static EDotSizeMode[] CaliConfig_Bidirection_DotSizeMode_SupportList_Get()
        {
            // Same shape as the pattern dot size list: null on a failed or empty size query, and
            // the array is still returned after a logged fill failure.
            EDotSizeMode[] array = null;
            int num = 0;
            if (!GC_CaliConfig_Bidirection_DotSizeMode_SupportList_Get(IntPtr.Zero, ref num))
            {
                return array;
            }

            if (num <= 0)
            {
                return array;
            }

            array = new EDotSizeMode[num];

            var arrayHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
            bool rlt = GC_CaliConfig_Bidirection_DotSizeMode_SupportList_Get(arrayHandle.AddrOfPinnedObject(), ref num);
            arrayHandle.Free();
            if (!rlt)
            {
                log.Error("GC_CaliConfig_Bidirection_DotSizeMode_SupportList_Get(...)");
            }

            return array;
        }


        /// <summary>
        /// 根据某联墨仓的联号 当前设置的增量值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="info"></param>
        public static void CaliInfo_Horizon_UnitInfo_Get_ByUnitId(ref SHorizonCaliInfo_Key key, ref SHorizonCaliInfo_Unit info)
        {
            // Throws on failure; on success the results come back through the by-ref key and info
            // structs, so the method itself returns nothing.
            if (!GC_CaliInfo_Horizon_UnitInfo_Get_ByUnitId(ref key, ref info))
            {
                throw new CustomApplicationException("GC_CaliInfo_Horizon_UnitInfo_Get_ByUnitId(...)");
            }
        }

        /// <summary>
        /// 更新某联墨仓的增量值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="unitId"></param>
        /// <param name="left2Right_Increase"></param>
        /// <param name="right2Left_Increase"></param>
        public static bool CaliInfo_Horizon_UnitInfo_Update_ByUnitId(ref SHorizonCaliInfo_Key key, int unitId, int left2Right_Increase, int right2Left_Increase)
        {
            // Forwards the key and both increase values; the native flag is returned without
            // further checks.
            return GC_CaliInfo_Horizon_UnitInfo_Update_ByUnitId(ref key, unitId, left2Right_Increase, right2Left_Increase);
        }

        /// <summary>
        /// 更新双向校准的左到右的校准值
        /// </summary>
        public static bool CaliInfo_Horizon_BiDir_Left2Right_Update(ref SHorizonCaliInfo_Key key, float biDir_Increase)
        {
            // The increase is passed as a 32-bit float.
            return GC_CaliInfo_Horizon_BiDir_Left2Right_Update(ref key, biDir_Increase);
        }

        /// <summary>
        /// 获取双向校准的左到右的校准值
        /// </summary>
        /// <param name="key"></param>
        public static float CaliInfo_Horizon_BiDir_Left2Right_Get(ref SHorizonCaliInfo_Key key)
        {
            // Returns the native float directly; this method has no separate failure signal.
            return GC_CaliInfo_Horizon_BiDir_Left2Right_Get(ref key);
        }

        /// <summary>
        /// 墨仓喷头的基本信息
        /// </summary>
        public static SCartHeadBaseInfo CartInfo_CartHeadBaseInfo_Get()
        {
            // Logs on failure and still returns the struct.
            SCartHeadBaseInfo info = new SCartHeadBaseInfo();

            if (!GC_CartInfo_CartHeadBaseInfo_Get(ref info))
            {
                log.Error("GC_CartInfo_CartHeadBaseInfo_Get(...)");
            }

            return info;
        }

        /// <summary>
        /// 根据联号获取某个墨仓的信息
        /// </summary>
        /// <param name="unitId"></param>
        public static SCartUnitInfo CartInfo_Get_ByUnitId(int unitId)
        {
            SCartUnitInfo info = new SCartUnitInfo();

            // unitId is written into the struct before the call because the struct is the only
            // argument the native function receives.
            info.unitId = unitId;
            if (!GC_CartInfo_Get_ByUnitId(ref info))
            {
                log.Error("GC_CartInfo_Get_ByUnitId(...)");
            }

            return info;
        }

        /// <summary>
        /// 根据联号获取某联墨仓的颜色代号
        /// </summary>
        /// <param name="unitId"></param>
        public static EColorCode CartInfo_ColorCode_ByUnitId(int unitId)
        {
            // Returns the native EColorCode value for unitId; the id is not validated here.
            return GC_CartInfo_ColorCode_ByUnitId(unitId);
        }

        /// <summary>
        /// 设置某联墨仓的颜色代号
        /// </summary>
        /// <param name="unitId"></param>
        /// <param name="code"></param>
        /// <param name="save2File"></param>
        public static bool CartInfo_ColorCode_Set(int unitId, EColorCode code, bool save2File)
        {
            // save2File is marshaled as a 4-byte BOOL and passed through with the unit id and
            // color code.
            return GC_CartInfo_ColorCode_Set(unitId, code, save2File);
        }

        /// <summary>
        /// 保存墨仓基础数据
        /// </summary>
        public static bool CartInfo_Save2File()
        {
            // Returns the native save result.
            return GC_CartInfo_Save2File();
        }

        /// <summary>
        /// 墨仓在X轴方向的最大偏移量
        /// </summary>
        public static double CartInfo_MaxOffset_X_mm_Get()
        {
            // Returns the native double unchanged.
            return GC_CartInfo_MaxOffset_X_mm_Get();
        }
        /// <summary>
        /// Y方向的喷嘴密度
        /// </summary>
        public static int CartInfo_HeadResolution_Y_Get()
        {
            // Returns the native int unchanged.
            return GC_CartInfo_HeadResolution_Y_Get();
        }

        /// <summary>
        /// 获取所有的联号
        /// </summary>
        public static int[] CartInfo_AllUnitId_Get()
        {
            // Two-call list of every unit id; null on a failed or empty size query.
            int[] array = null;

            int num = 0;
            if (!GC_CartInfo_AllUnitId_Get(IntPtr.Zero, ref num))
            {
                return array;
            }

            if (num <= 0)
            {
                return array;
            }

            array = new int[num];
            var arrayHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
            bool rlt = GC_CartInfo_AllUnitId_Get(arrayHandle.AddrOfPinnedObject(), ref num);
            arrayHandle.Free();
            // A failed fill is logged, but the array is still returned.
            if (!rlt)
            {
                log.Error("GC_CartInfo_AllUnitId_Get(...)");
            }
            return array;
        }


        /// <summary>
        /// 序列化PrintWay
        /// </summary>
        public static bool PrintWay_Serialize()
        {
            // Forwards to GC_PrintWay_Serialize and returns its flag.
            return GC_PrintWay_Serialize();
        }

        #endregion

        #region config.dll

        /// <summary>
        /// Raw entry points into config.dll. The runtime loads the library on the first call and
        /// throws DllNotFoundException or EntryPointNotFoundException at that point if the library
        /// or an export is missing; Cdecl must match the native exports.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static EDotSizeMode GC_CaliConfig_Bidirection_DotSizeMode_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_Bidirection_DotSizeMode_Set(EDotSizeMode mode);

        /// <summary>
        /// Buffer-style export: the wrapper calls it once with IntPtr.Zero to learn num, then again
        /// with a pinned array of num elements.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_Bidirection_DotSizeMode_SupportList_Get(IntPtr buffer, ref int num);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_CheckNozzle_CheckNozzleParam_Get(ref SCaliParam_CheckNozzle param);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_CheckNozzle_CheckNozzleParam_Set(ref SCaliParam_CheckNozzle param);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_CaliConfig_Horizon_BaseDrawUnitId_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_Horizon_Param_Get(ref SCaliParam_Horizontal param);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_Horizon_Param_Set(ref SCaliParam_Horizontal param);

        /// <summary>
        /// Receives a pinned int array and its length; the wrapper above only calls it with a
        /// non-empty array.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_Horizon_SelectedUnitIdList_Set(IntPtr buffer, int count);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_Pattern_CaliPatternConfig_Get(ref SCaliPatternConfig param);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_Pattern_CaliPatternConfig_Set(ref SCaliPatternConfig param);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static EDotSizeMode GC_CaliConfig_Pattern_DotSizeMode_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_Pattern_DotSizeMode_Set(EDotSizeMode mode);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_Pattern_DotSizeMode_SupportList_Get(IntPtr buffer, ref int num);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_CaliConfig_Step_BaseStepHeadNozzleCount_Current();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_CaliConfig_Step_BaseStepHeadNozzleCount_Max();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_Step_CaliPassNum_SupportList_Get(IntPtr buffer, ref int num);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_CaliConfig_Step_ColorNozzleCount();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_Step_Common_Get(ref SStepConfig_CommonParam param);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_Step_Common_Set(ref SStepConfig_CommonParam param);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_Step_Normal_Get(ref SStepConfig_Normal param);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_Step_Normal_Set(ref SStepConfig_Normal param);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_Step_Prepare_Get(ref SStepConfig_Prepare prepareConfig);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_Step_Prepare_Set(ref SStepConfig_Prepare prepareConfig);

        /// <summary>
        /// Returns a 32-bit float for the given key.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static float GC_CaliInfo_Horizon_BiDir_Left2Right_Get(ref SHorizonCaliInfo_Key key);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliInfo_Horizon_BiDir_Left2Right_Update(ref SHorizonCaliInfo_Key key, float biDir_Increase);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliInfo_Horizon_UnitInfo_Get_ByUnitId(ref SHorizonCaliInfo_Key key, ref SHorizonCaliInfo_Unit info);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliInfo_Horizon_UnitInfo_Update_ByUnitId(ref SHorizonCaliInfo_Key key, int unitId, int left2Right_Increase, int right2Left_Increase);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliInfo_Step_BaseStepParam_Get(ref SSingleStepParam singleStepParam);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliInfo_Step_BaseStepParam_Set(ref SSingleStepParam param);

        /// <summary>
        /// Returns a double, marshaled directly.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static double GC_CaliInfo_Step_PulsePerInch();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliInfo_Step_StepParam_Get(int headNozzle, ref SSingleStepParam singleStepParam);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliInfo_Step_StepParam_Reset(int headNozzle);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliInfo_Step_StepParam_Set(ref SSingleStepParam singleStepParam);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CartInfo_AllUnitId_Get(IntPtr buffer, ref int num);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CartInfo_CartHeadBaseInfo_Get(ref SCartHeadBaseInfo info);

        /// <summary>
        /// Returns the color code for unitId as an EColorCode value.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static EColorCode GC_CartInfo_ColorCode_ByUnitId(int unitId);

        /// <summary>
        /// The bool parameter is marshaled as a 4-byte BOOL by default.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CartInfo_ColorCode_Set(int unitId, EColorCode code, bool save2File);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CartInfo_Get_ByUnitId(ref SCartUnitInfo info);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_CartInfo_HeadResolution_Y_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static double GC_CartInfo_MaxOffset_X_mm_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CartInfo_Save2File();

        /// <summary>
        /// The string parameter is marshaled as a null-terminated ANSI string, the DllImport
        /// default character set.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_ConfigFileVersion_Get(string fileFullPath);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPOption_ColorCount_SupportList_Get(IntPtr buffer, ref int num);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPOption_PrinterCommonInfo_Get(ref SPrinterCommonInfo param);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPOption_PrinterCommonInfo_Set(ref SPrinterCommonInfo param);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static EPrinterSupportBits GC_DPOption_PrinterSupportBits_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPOption_UIWaveFormList_Get(IntPtr buffer, ref int num);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPOption_WaveFormList_Get(IntPtr buffer, ref int num);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPOption_YAxisPosition_SupportList_Get(IntPtr buffer, ref int num);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static EFeatherMode GC_FeatherMode_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_FeatherMode_Set(EFeatherMode mode);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_FeatherMode_SupportList_Get(IntPtr buffer, ref int count);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_FeatherNozzlePercent_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_FeatherNozzlePercent_Set(int percent);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_FeatherNozzlePercent_SupportList_Get(IntPtr buffer, ref int count);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static EFeatherNozzleType GC_FeatherNozzleType_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_FeatherNozzleType_Set(EFeatherNozzleType type);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_FeatherNozzleType_SupportList_Get(IntPtr buffer, ref int count);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_HeadSubType_Count_Get();

        /// <summary>
        /// Byte-count protocol: with a null buffer, count receives the name length; a pinned byte
        /// buffer of that size is then passed to be filled.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_HeadSubType_Name_Get(int index, IntPtr buffer, ref int count);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_HeadSubType_SelectedIndex_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_HeadSubType_SelectedIndex_Set(int index);

        /// <summary>
        /// Public alongside Initialize, which only forwards to it.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_Initialize();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_JobBit_SupportList_Get(IntPtr buffer, ref int nPrinterCount);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_Mechanical_ColorAlignment_ColorIndexList_Get(IntPtr buffer, ref int num);

        /// <summary>
        /// The only import here that takes its struct as out rather than ref.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_Mechanical_ColorAlignment_ImageConfig_Get(out SColorAlignment_Image imageConfig);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_Mechanical_ColorAlignment_ImageConfig_Set(ref SColorAlignment_Image imageConfig);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_Mechanical_HACH_BaseHeadIndex_Get(int lineIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_Mechanical_HACH_BaseHeadIndex_Set(int lineIndex, int baseHeadIndex);

        /// <summary>
        /// Boolean return, marshaled from a 4-byte BOOL.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_Mechanical_HACH_Enable_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_Mechanical_HACH_Image_Get(ref SHACH_Image imageConfig);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_Mechanical_HACH_Image_Set(ref SHACH_Image config);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_Mechanical_HACV_Image_Get(ref SHACV_Image imageConfig);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_Mechanical_HACV_Image_Set(ref SHACV_Image config);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_Mechanical_HeadVertical_ImageConfig_Get(ref SHeadVertical_Image imageConfig);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_Mechanical_HeadVertical_ImageConfig_Set(ref SHeadVertical_Image imageConfig);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_Mechanical_SurfaceParallel_ImageConfig_Get(ref SSurfaceParallel_Image imageConfig);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_Mechanical_SurfaceParallel_ImageConfig_Set(ref SSurfaceParallel_Image imageConfig);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_Mechanical_SurfaceParallel_PrintSpeedList_Get(IntPtr buffer, ref int num);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static EPrintSpeedMode GC_Mechanical_SurfaceParallel_PrintSpeed_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_Mechanical_SurfaceParallel_PrintSpeed_Set(EPrintSpeedMode mode);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_Mechanical_SurfaceParallel_ResolutionList_Get(IntPtr buffer, ref int num);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_Mechanical_SurfaceParallel_Resolution_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_Mechanical_SurfaceParallel_Resolution_Set(int mode);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PrintWay_Serialize();

        /// <summary>
        /// count is passed by ref so the native side can report the name length during the size
        /// query.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PrinterName_Get(IntPtr buffer, ref int count);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_SpeedValue_Selected_Get(EPrintSpeedMode speedMode);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_SpeedValue_Selected_Job();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_SpeedValue_Selected_Set(EPrintSpeedMode speedMode, int speedValue);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_SpeedValue_SpeedMax_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_SpeedValue_SpeedMin_Get();

        /// <summary>
        /// Takes the resolution pair plus the buffer and count used by the two-call protocol in
        /// SupportPassNumList_Get.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_SupportPassNumList_Get(int xJobResolution, int yJobResolution, IntPtr buffer, ref int count);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_UnInitialize();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_XFireResolution_Max_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_XFireResolution_Max_Set(int res);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_XFireResolution_Max_SupportList_Get(IntPtr buffer, ref int num);

        /// <summary>
        /// Reached through XFireResolution_Min_Get, which SupportPassNumList_Get also calls.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_XFireResolution_Min_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_XJobResolution_SupportList_Get(IntPtr buffer, ref int num);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_XPrinterResolution_Max_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_XPrinterResolution_Max_Set(int xMaxResolution);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_XPrinterResolution_Min_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_XPrinterResolution_Min_Set(int xMinResolution);

        /// <summary>
        /// Last of the buffer-style exports; YJobResolution_SupportList_Get drives it with the
        /// two-call protocol.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_YJobResolution_SupportList_Get(IntPtr buffer, ref int num);
        #endregion
    }
}
