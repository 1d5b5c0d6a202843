/*
 * Wraps configuration functions exported by config.dll as static methods of the partial class
 * GlobalConfigDLL. They cover nozzle exclusion lists, display and print flags, the hot folder
 * path, config type names, Z axis parameters, print history records, ink channel layout, LCD mode
 * and vertical calibration offsets. Most wrappers pass their arguments straight to the matching
 * GC_ import and return its result unchanged. The string getters share one two-call pattern: a
 * first call with IntPtr.Zero asks for a length, a pinned managed buffer of that size is filled by
 * a second call, and the buffer becomes the string, with string.Empty on failure. The hot folder
 * path goes out through StaticHelper.RelativeDir_Get against Application.StartupPath, and the
 * value read back is joined onto that same folder.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Pelvilia.Common.Tools;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    public partial class GlobalConfigDLL
    {
        /// <summary>
        /// 設定要排除的噴頭列表
        /// </summary>
        public static bool CaliConfig_NozzleAbandon_UNA_Param_Set(int unitId, int[] abandonIndex, bool serialize)
        {
            // length stays 0 and the pointer stays IntPtr.Zero when abandonIndex is null or empty,
            // so in that case the native call gets a null list with a count of 0 instead of an
            // exception being thrown here.
            int length = 0;
            IntPtr ptrNozzleAbandonList = IntPtr.Zero;
            // A default GCHandle is not allocated, so the finally block's IsAllocated check frees
            // only a handle that the branch below really created, and an empty or null array needs
            // no cleanup.
            GCHandle pinned = new GCHandle();
            if (abandonIndex != null && abandonIndex.Length > 0)
            {
                // Pinning stops the garbage collector from moving the array while native code
                // reads it through a raw address, and the handle must be freed afterwards or the
                // array stays pinned until it is.
                pinned = GCHandle.Alloc(abandonIndex, GCHandleType.Pinned);
                // UnsafeAddrOfPinnedArrayElement does not pin the array itself; the handle above
                // keeps it where it is in memory for the duration of the native call.
                ptrNozzleAbandonList = Marshal.UnsafeAddrOfPinnedArrayElement(abandonIndex, 0);
                // The count passed is the number of ints, not bytes: for {3, 7, 12} length is 3
                // and the pointer is the address of the element holding 3.
                length = abandonIndex.Length;
            }

            // The native call sits inside try so the pin is released even if the call throws, for
            // example when config.dll or the entry point cannot be loaded.
            try
            {
                return GC_CaliConfig_NozzleAbandon_UNA_Param_Set(unitId, ptrNozzleAbandonList, length, serialize);
            }
            finally
            {
                if (pinned.IsAllocated) { pinned.Free(); }
            }
        }

        /// <summary>
        /// 對指定的噴頭組 UNA，新增一個要排除的噴頭
        /// </summary>
        public static bool CaliConfig_NozzleAbandon_UNA_Param_NozzleIndex_Add(int unitId, int nozzleIndex, bool serialize)
        {
            // Unlike CaliConfig_NozzleAbandon_UNA_Param_Set, which sends a whole array, this sends
            // one index, and needs no pinning because only ints cross the boundary; serialize goes
            // to the native call unchanged.
            return GC_CaliConfig_NozzleAbandon_UNA_Param_NozzleIndex_Add(unitId, nozzleIndex, serialize);
        }

        /// <summary>
        /// 對指定的噴頭組 UNA，移除一個要排除的噴頭
        /// </summary>
        public static bool CaliConfig_NozzleAbandon_UNA_Param_NozzleIndex_Remove(int unitId, int nozzleIndex, bool serialize)
        {
            // No check on unitId or nozzleIndex happens here; the result is the native bool as is.
            return GC_CaliConfig_NozzleAbandon_UNA_Param_NozzleIndex_Remove(unitId, nozzleIndex, serialize);
        }

        /// <summary>
        /// 判斷噴頭是否 在噴頭組 UNA 的排除列表中
        /// </summary>
        public static bool CaliConfig_NozzleAbandon_UNA_Param_NozzleIndex_Contain(int unitId, int nozzleIndex)
        {
            // Only reads, so unlike Add and Remove it takes no serialize flag.
            return GC_CaliConfig_NozzleAbandon_UNA_Param_NozzleIndex_Contain(unitId, nozzleIndex);
        }

        /// <summary>
        /// 根據成員屬性更新對應的 XML 檔案
        /// </summary>
        public static bool DPConfig_Serialize()
        {
            return GC_DPConfig_Serialize();
        }

        /// <summary>
        /// Hot Folder 路徑, e.g. ("Job")
        /// </summary>
        public static string HotFolderPath_Get()
        {
            // bufferLength starts at 0 and is passed by ref; the first call, with IntPtr.Zero as
            // the buffer, is only a size query, and the value it leaves in bufferLength sizes the
            // byte buffer below.
            int bufferLength = 0;
            if (!GC_DPConfig_HotFolderPath_Get(IntPtr.Zero, ref bufferLength))
            {
                // Both early returns give string.Empty rather than the startup folder, while a
                // failed second call below still reaches Path.Combine with an empty value and so
                // gives the startup folder itself.
                return string.Empty;
            }

            if (bufferLength <= 0)
            {
                return string.Empty;
            }

            // One byte per unit of bufferLength, since this text is read as ANSI bytes and not as
            // 2-byte chars.
            Byte[] buffer = new Byte[bufferLength];
            string value = string.Empty;
            // Pinned so the address handed to native code stays valid until the finally block
            // frees it.
            GCHandle pinned = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                // The second call fills the pinned buffer and may update bufferLength again, but
                // the decoding below uses buffer.Length, the size reported by the first call.
                if (GC_DPConfig_HotFolderPath_Get(Marshal.UnsafeAddrOfPinnedArrayElement(buffer, 0), ref bufferLength))
                {
                    // The bytes are decoded as the ANSI string HotFolderPath_Set passes. Any trailing
                    // terminator byte in the buffer is kept in the string.
                    value = Marshal.PtrToStringAnsi(pinned.AddrOfPinnedObject(), buffer.Length);
                }
            }
            finally
            {
                pinned.Free();
            }

            // Path.Combine makes the stored relative value absolute: a value of "Job" gives the
            // startup folder joined with Job. If value is already rooted, Path.Combine returns
            // value alone and the startup folder is dropped.
            return Path.Combine(Application.StartupPath, value);
        }
        /// <summary>
        /// Counterpart of HotFolderPath_Get: a null folder is treated as empty, the folder is
        /// turned into a value relative to Application.StartupPath by StaticHelper.RelativeDir_Get,
        /// and that string goes to config.dll with its length.
        /// </summary>
        public static bool HotFolderPath_Set(string hotFolder)
        {
            if (hotFolder == null) { hotFolder = string.Empty; }
            // HotFolderPath_Get joins the stored value onto Application.StartupPath, so this uses
            // the same base folder to keep a set and a later get consistent.
            string hotRelativeDir = StaticHelper.RelativeDir_Get(hotFolder, Application.StartupPath);
            // The string is marshalled as ANSI, the default for a DllImport with no CharSet, and
            // len is its length in .NET chars, which for non-ASCII text is not always the ANSI
            // byte count.
            return GC_DPConfig_HotFolderPath_Set(hotRelativeDir, hotRelativeDir.Length);
        }

        /// <summary>
        /// 列印結束後, X 軸是否回原點
        /// </summary>
        public static bool DPConfig_XGotoOrigion_WhenEndPrint_Get()
        {
            return GC_DPConfig_XGotoOrigion_WhenEndPrint_Get();
        }
        /// <summary>
        /// Each Set wrapper in this class returns the native bool as is, and none of them calls
        /// DPConfig_Serialize itself.
        /// </summary>
        public static bool DPConfig_XGotoOrigion_WhenEndPrint_Set(bool xGotoOrigion_WhenEndPrint)
        {
            return GC_DPConfig_XGotoOrigion_WhenEndPrint_Set(xGotoOrigion_WhenEndPrint);
        }

        /// <summary>
        /// 是否要顯示墨水 使用量相對於總墨水使用量的百分比？
        /// </summary>
        public static bool DPConfig_Show_InkMultiple_Of_AllInk_Get()
        {
            // This flag is read only through this class; no setter is wrapped or imported for it.
            return GC_DPConfig_Show_InkMultiple_Of_AllInk_Get();
        }

        /// <summary>
        /// 列印是 1 pass 或是 noprint
        /// </summary>
        public static bool DPConfig_IsOnePass_Get()
        {
            // Also read only here, with no setter in this class.
            return GC_DPConfig_IsOnePass_Get();
        }

        /// <summary>
        /// 是否要顯示校正量的編輯介面
        /// </summary>
        public static bool DPConfig_ShowUI_StepCorrection_Get()
        {
            return GC_DPConfig_ShowUI_StepCorrection_Get();
        }
        /// <summary>
        /// show is passed straight through; the returned bool is the native result.
        /// </summary>
        public static bool DPConfig_ShowUI_StepCorrection_Set(bool show)
        {
            return GC_DPConfig_ShowUI_StepCorrection_Set(show);
        }
        /// <summary>
        /// Same Get and Set shape as the StepCorrection pair above, for the BidirCorrection flag.
        /// </summary>
        public static bool DPConfig_ShowUI_BidirCorrection_Get()
        {
            return GC_DPConfig_ShowUI_BidirCorrection_Get();
        }
        public static bool DPConfig_ShowUI_BidirCorrection_Set(bool show)
        {
            return GC_DPConfig_ShowUI_BidirCorrection_Set(show);
        }

        /// <summary>
        /// 步進式(Stepping)列印時，在 print height 列印到底後，是否跳躍到最後一格
        /// </summary>
        public static bool DPConfig_StepJobLastWhite_Get()
        {
            return GC_DPConfig_StepJobLastWhite_Get();
        }
        /// <summary>
        /// jump is passed straight to the native setter with no other state touched.
        /// </summary>
        public static bool DPConfig_StepJobLastWhite_Set(bool jump)
        {
            return GC_DPConfig_StepJobLastWhite_Set(jump);
        }

        /// <summary>
        /// 是否要顯示 MediaType on 重要設定(正常列印試紙重要設定)
        /// </summary>
        public static bool DPConfig_MediaTypeOnImportantSetting_Get()
        {
            return GC_DPConfig_MediaTypeOnImportantSetting_Get();
        }
        public static bool DPConfig_MediaTypeOnImportantSetting_Set(bool show)
        {
            return GC_DPConfig_MediaTypeOnImportantSetting_Set(show);
        }

        /// <summary>
        /// OEM 廠商名稱
        /// </summary>
        public static string DPConfig_OemCompanyName_Get()
        {
            // Same two-call pattern as HotFolderPath_Get, but bufferLength here is used as a count
            // of chars, not bytes, and the result is not combined with any folder.
            int bufferLength = 0;
            if (!GC_DPConfig_OemCompanyName_Get(IntPtr.Zero, ref bufferLength))
            {
                return string.Empty;
            }

            if (bufferLength <= 0)
            {
                return string.Empty;
            }

            // A char[] of bufferLength elements takes twice that many bytes, since each .NET char
            // is two bytes.
            char[] buffer = new char[bufferLength];
            string value = string.Empty;
            GCHandle pinned = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                if (GC_DPConfig_OemCompanyName_Get(Marshal.UnsafeAddrOfPinnedArrayElement(buffer, 0), ref bufferLength))
                {
                    // String.Join with an empty separator concatenates every char of the buffer,
                    // so the result has exactly buffer.Length chars, including any trailing zero
                    // chars the native side leaves there.
                    value = String.Join(String.Empty, buffer);
                }
            }
            finally
            {
                pinned.Free();
            }

            // string.Empty here means the size query failed, the size was not positive, or the
            // second call failed; callers cannot tell these apart.
            return value;
        }

        /// <summary>
        /// 顯示 Special Axis 的設定選項
        /// </summary>
        public static bool DPConfig_ShowSpecialAxis_Get()
        {
            return GC_DPConfig_ShowSpecialAxis_Get();
        }
        /// <summary>
        /// Private, so only code inside GlobalConfigDLL can change this flag, while the getter
        /// above is public.
        /// </summary>
        private static bool DPConfig_ShowSpecialAxis_Set(bool show)
        {
            return GC_DPConfig_ShowSpecialAxis_Set(show);
        }

        /// <summary>
        /// 跟印列印完是否自動刪除列印檔案。
        /// </summary>
        public static bool DPConfig_DeleteFileAfterPrint_Get()
        {
            return GC_DPConfig_DeleteFileAfterPrint_Get();
        }
        public static bool DPConfig_DeleteFileAfterPrint_Set(bool enable)
        {
            // enable is passed through unchanged to the native setter.
            return GC_DPConfig_DeleteFileAfterPrint_Set(enable);
        }

        /// <summary>
        /// 線性校正 是否顯示介面
        /// </summary>
        public static bool CaliConfig_LineLocation_ShowUI_LineLocation_Get()
        {
            // Only a getter is wrapped for this flag.
            return GC_CaliConfig_LineLocation_ShowUI_LineLocation_Get();
        }

        /// <summary>
        /// 線性校正 的原始標準噴頭組
        /// </summary>
        public static bool CaliConfig_LineLocation_UnitId_Standard_Set(int unitId)
        {
            // unitId is a plain int with no range check here; which ids are valid is left to
            // config.dll.
            return GC_CaliConfig_LineLocation_UnitId_Standard_Set(unitId);
        }

        /// <summary>
        /// 線性校正 的標準噴頭組
        /// </summary>
        public static bool CaliConfig_LineLocation_UnitId_Calibration_Set(int unitId)
        {
            // Same shape as the Standard setter, writing the other of the two unit ids.
            return GC_CaliConfig_LineLocation_UnitId_Calibration_Set(unitId);
        }

        /// <summary>
        /// 線性校正 的噴頭組數量
        /// </summary>
        /// <param name="unitNozzleCount_adjust">要調整的組數</param>
        public static bool CaliConfig_LineLocation_Update(double unitNozzleCount_adjust)
        {
            // unitNozzleCount_adjust is a double, so fractional adjustments reach the native side
            // unchanged.
            return GC_CaliConfig_LineLocation_Update(unitNozzleCount_adjust);
        }

        /// <summary>
        /// 支援的 ConfigType 數量
        /// </summary>
        public static int ConfigType_Support_Count_Get()
        {
            // Returned as a plain int, with no separate failure flag.
            return GC_ConfigType_Support_Count_Get();
        }

        /// <summary>
        /// 取得第 幾個的 Config 名稱
        /// </summary>
        public static string ConfigType_Support_Name_Get(int index)
        {
            // The same char-buffer pattern serves the config type names, the current config name,
            // print history job paths and ink config names, and stringLength counts chars in each
            // of them.
            int stringLength = 0;
            // This first call passes IntPtr.Zero with the same index, so only stringLength comes
            // back.
            if (!GC_ConfigType_Support_Name_Get(index, IntPtr.Zero, ref stringLength))
            {
                return string.Empty;
            }

            if (stringLength <= 0)
            {
                return string.Empty;
            }

            char[] buffer = new char[stringLength];
            string value = string.Empty;
            GCHandle pinned = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                if (GC_ConfigType_Support_Name_Get(index, Marshal.UnsafeAddrOfPinnedArrayElement(buffer, 0), ref stringLength))
                {
                    value = String.Join(String.Empty, buffer);
                }
            }
            finally
            {
                pinned.Free();
            }

            // Same empty-string rules as DPConfig_OemCompanyName_Get: a failed query, a
            // non-positive length or a failed fill all give string.Empty.
            return value;
        }

        /// <summary>
        /// 檢查 Config 名稱是否存在
        /// </summary>
        public static bool ConfigType_Support_Name_Exist(string name)
        {
            // name is marshalled as an ANSI string by the import's default CharSet.
            return GC_ConfigType_Support_Name_Exist(name);
        }

        /// <summary>
        /// 加到 最後
        /// </summary>
        public static bool ConfigType_Support_Name_Add(string name)
        {
            return GC_ConfigType_Support_Name_Add(name);
        }

        /// <summary>
        /// 刪除指定的 Config
        /// </summary>
        public static bool ConfigType_Support_Name_Remove(string name)
        {
            // Remove, MoveUp and MoveDown identify the entry by name, while
            // ConfigType_Support_Name_Get reads it by index.
            return GC_ConfigType_Support_Name_Remove(name);
        }

        /// <summary>
        /// 調整順序
        /// </summary>
        public static bool ConfigType_Support_Name_MoveUp(string name)
        {
            return GC_ConfigType_Support_Name_MoveUp(name);
        }

        /// <summary>
        /// 調整順序
        /// </summary>
        public static bool ConfigType_Support_Name_MoveDown(string name)
        {
            return GC_ConfigType_Support_Name_MoveDown(name);
        }

        /// <summary>
        /// 查詢/設定目前的墨水config type
        /// </summary>
        public static string ConfigType_Current_Name_Get()
        {
            // Same pattern once more, with no index argument because there is one current name.
            int stringLength = 0;
            if (!GC_ConfigType_Current_Name_Get(IntPtr.Zero, ref stringLength))
            {
                return string.Empty;
            }

            if (stringLength <= 0)
            {
                return string.Empty;
            }

            char[] buffer = new char[stringLength];
            string value = string.Empty;
            GCHandle pinned = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                if (GC_ConfigType_Current_Name_Get(Marshal.UnsafeAddrOfPinnedArrayElement(buffer, 0), ref stringLength))
                {
                    value = String.Join(String.Empty, buffer);
                }
            }
            finally
            {
                pinned.Free();
            }

            return value;
        }
        /// <summary>
        /// The setter sends a managed string marshalled as ANSI, while the getter above reads
        /// 2-byte chars into a buffer.
        /// </summary>
        public static bool ConfigType_Current_Name_Set(string elementBuffer)
        {
            return GC_ConfigType_Current_Name_Set(elementBuffer);
        }

        /// <summary>
        /// The Z axis getters and setters below map one to one onto GC_ZAxisParam_ imports of the
        /// same names.
        /// </summary>
        public static bool ZAxisParam_Exist_HeadUpDown_Get()
        {
            return GC_ZAxisParam_Exist_HeadUpDown_Get();
        }
        public static bool ZAxisParam_Exist_HeadUpDown_Set(bool exist)
        {
            return GC_ZAxisParam_Exist_HeadUpDown_Set(exist);
        }

        /// <summary>
        /// 列印前要移動 Z 軸
        /// </summary>
        public static bool ZAxisParam_MoveZBeforePrint_Get()
        {
            return GC_ZAxisParam_MoveZBeforePrint_Get();
        }
        public static bool ZAxisParam_MoveZBeforePrint_Set(bool moveZBeforePrint)
        {
            return GC_ZAxisParam_MoveZBeforePrint_Set(moveZBeforePrint);
        }

        /// <summary>
        /// Head up / head down 之後的定位脈波數, 原點位置 (unit:pulse)
        /// </summary>
        public static int ZAxisParam_OriginPos_pulse_Get()
        {
            // Returned in pulses as an int; no conversion to mm happens in this class.
            return GC_ZAxisParam_OriginPos_pulse_Get();
        }
        public static bool ZAxisParam_OriginPos_pulse_Set(int originPos_pulse)
        {
            return GC_ZAxisParam_OriginPos_pulse_Set(originPos_pulse);
        }

        /// <summary>
        /// 最高量測高度 (unit:mm)
        /// </summary>
        public static float ZAxisParam_MaximumPos_mm_Get()
        {
            // A float passed through as is; nothing here converts between mm and pulses.
            return GC_ZAxisParam_MaximumPos_mm_Get();
        }
        public static bool ZAxisParam_MaximumPos_mm_Set(float maxPos_mm)
        {
            return GC_ZAxisParam_MaximumPos_mm_Set(maxPos_mm);
        }

        /// <summary>
        /// 列印高度 (unit:mm)
        /// </summary>
        public static float ZAxisParam_PrintHeight_mm_Get()
        {
            return GC_ZAxisParam_PrintHeight_mm_Get();
        }
        public static bool ZAxisParam_PrintHeight_mm_Set(float printHeight_mm)
        {
            return GC_ZAxisParam_PrintHeight_mm_Set(printHeight_mm);
        }

        /// <summary>
        /// 每 1 inch, Z 軸 馬達轉了幾圈
        /// </summary>
        public static int ZAxisParam_PulsePerInch_Z_Get()
        {
            // An int here, so no fractional value can be read or set through these wrappers.
            return GC_ZAxisParam_PulsePerInch_Z_Get();
        }
        public static bool ZAxisParam_PulsePerInch_Z_Set(int pulsePerInch)
        {
            return GC_ZAxisParam_PulsePerInch_Z_Set(pulsePerInch);
        }

        /// <summary>
        /// 量測高度時，X 軸要移動到的位置偏移量 (unit:mm)
        /// </summary>
        public static float ZAxisParam_MeasureHeight_Position_Offset_X_mm_Get()
        {
            return GC_ZAxisParam_MeasureHeight_Position_Offset_X_mm_Get();
        }
        /// <summary>
        /// offset goes through as a float with no clamping here.
        /// </summary>
        public static bool ZAxisParam_MeasureHeight_Position_Offset_X_mm_Set(float offset)
        {
            return GC_ZAxisParam_MeasureHeight_Position_Offset_X_mm_Set(offset);
        }

        /// <summary>
        /// 量測高度時，Y 軸要移動到的位置偏移量 (unit:mm)
        /// </summary>
        public static float ZAxisParam_MeasureHeight_Position_Offset_Y_mm_Get()
        {
            return GC_ZAxisParam_MeasureHeight_Position_Offset_Y_mm_Get();
        }
        public static bool ZAxisParam_MeasureHeight_Position_Offset_Y_mm_Set(float offset)
        {
            return GC_ZAxisParam_MeasureHeight_Position_Offset_Y_mm_Set(offset);
        }


        /// <summary>
        /// 列印記錄的列印數量
        /// </summary>
        public static int PrintHistory_RecordCount_Get()
        {
            // Returned as a plain int, with no separate failure flag.
            return GC_PrintHistory_RecordCount_Get();
        }

        /// <summary>
        /// 新增一筆 列印記錄
        /// </summary>
        /// <param name="jobFullPath">模式檔路徑</param>
        /// <param name="passNum">幾 pass 列印完成</param>
        /// <param name="isCancelled">列印 是否是中途中斷的</param>
        /// <param name="printedArea_m2">已列印面積 (單位是 平方公尺)</param>
        /// <param name="printedLength_m">目前 已列印長度 (單位是 公尺)</param>
        public static bool PrintHistory_Record_Add(string jobFullPath,
                int passNum, bool isCancelled, float printedArea_m2, float printedLength_m)
        {
            // jobFullPath is marshalled as ANSI, while PrintHistory_Property_JobFullPath_Get reads
            // the stored path back into a char buffer.
            return GC_PrintHistory_Record_Add(jobFullPath,
                passNum, isCancelled, printedArea_m2, printedLength_m);
        }

        /// <summary>
        /// 列印完成的 年, 月, 日, 時, 分 秒 (24hr制)
        /// </summary>
        public static int PrintHistory_Property_PrintTime_Year_Get(int recordIndex)
        {
            // A full print time takes six separate native calls with the same recordIndex, one for
            // each field, and each returns a plain int.
            return GC_PrintHistory_Property_PrintTime_Year_Get(recordIndex);
        }
        public static int PrintHistory_Property_PrintTime_Month_Get(int recordIndex)
        {
            return GC_PrintHistory_Property_PrintTime_Month_Get(recordIndex);
        }
        public static int PrintHistory_Property_PrintTime_Day_Get(int recordIndex)
        {
            return GC_PrintHistory_Property_PrintTime_Day_Get(recordIndex);
        }
        public static int PrintHistory_Property_PrintTime_Hour_Get(int recordIndex)
        {
            return GC_PrintHistory_Property_PrintTime_Hour_Get(recordIndex);
        }
        public static int PrintHistory_Property_PrintTime_Minute_Get(int recordIndex)
        {
            return GC_PrintHistory_Property_PrintTime_Minute_Get(recordIndex);
        }
        public static int PrintHistory_Property_PrintTime_Second_Get(int recordIndex)
        {
            return GC_PrintHistory_Property_PrintTime_Second_Get(recordIndex);
        }


        /// <summary>
        /// 模式檔路徑
        /// </summary>
        public static string PrintHistory_Property_JobFullPath_Get(int recordIndex)
        {
            // A failed size query and a reported length of 0 both give string.Empty, so an empty
            // result does not tell which happened.
            int stringLength = 0;
            if (!GC_PrintHistory_Property_JobFullPath_Get(recordIndex, IntPtr.Zero, ref stringLength))
            {
                return string.Empty;
            }

            if (stringLength <= 0)
            {
                return string.Empty;
            }

            // The job path is read as 2-byte chars, not the ANSI bytes used for the hot folder
            // path.
            char[] buffer = new char[stringLength];
            string value = string.Empty;
            GCHandle pinned = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                if (GC_PrintHistory_Property_JobFullPath_Get(recordIndex, Marshal.UnsafeAddrOfPinnedArrayElement(buffer, 0), ref stringLength))
                {
                    value = String.Join(String.Empty, buffer);
                }
            }
            finally
            {
                pinned.Free();
            }

            return value;
        }

        /// <summary>
        /// 幾 pass 列印完成
        /// </summary>
        public static int PrintHistory_Property_PassNum_Get(int recordIndex)
        {
            // recordIndex is passed through with no check here.
            return GC_PrintHistory_Property_PassNum_Get(recordIndex);
        }

        /// <summary>
        /// 列印 是否是中途中斷的
        /// </summary>
        public static bool PrintHistory_Property_Cancelled_Get(int recordIndex)
        {
            return GC_PrintHistory_Property_Cancelled_Get(recordIndex);
        }

        /// <summary>
        /// 已列印面積 (單位是 平方公尺)
        /// </summary>
        public static float PrintHistory_Property_PrintedArea_m2_Get(int recordIndex)
        {
            return GC_PrintHistory_Property_PrintedArea_m2_Get(recordIndex);
        }

        /// <summary>
        /// 目前 已列印長度 (單位是 公尺)
        /// </summary>
        public static float PrintHistory_Property_PrintedLength_m_Get(int recordIndex)
        {
            return GC_PrintHistory_Property_PrintedLength_m_Get(recordIndex);
        }

        /// <summary>
        /// 墨水的 Config 數量
        /// </summary>
        public static int InkChannelConfig_ConfigCount_Get()
        {
            // The ink channel wrappers below pass configIndex, headIndex and unitIndex as plain
            // ints; none of them checks those values against the counts.
            return GC_InkChannelConfig_ConfigCount_Get();
        }

        /// <summary>
        /// Same char-buffer pattern as ConfigType_Support_Name_Get, keyed by configIndex.
        /// </summary>
        public static string InkChannelConfig_ConfigName_Get(int configIndex)
        {
            int stringLength = 0;
            if (!GC_InkChannelConfig_ConfigName_Get(configIndex, IntPtr.Zero, ref stringLength))
            {
                return string.Empty;
            }

            if (stringLength <= 0)
            {
                return string.Empty;
            }

            char[] buffer = new char[stringLength];
            string value = string.Empty;
            GCHandle pinned = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                if (GC_InkChannelConfig_ConfigName_Get(configIndex, Marshal.UnsafeAddrOfPinnedArrayElement(buffer, 0), ref stringLength))
                {
                    value = String.Join(String.Empty, buffer);
                }
            }
            finally
            {
                pinned.Free();
            }

            return value;
        }

        public static int InkChannelConfig_HeadCount_Get(int configIndex)
        {
            return GC_InkChannelConfig_HeadCount_Get(configIndex);
        }

        /// <summary>
        /// 指定 Config, 和 Head 後, 取得 UnitCount 數量
        /// 用來 new (類別陣列)SHeadInfo[HeadCount], 建立 Head 資訊列表
        ///    每筆 SHeadInfo 有 N 個 Unit, N = UnitCount
        /// </summary>
        public static int InkChannelConfig_UnitCount_Get(int configIndex, int headIndex)
        {
            return GC_InkChannelConfig_UnitCount_Get(configIndex, headIndex);
        }

        /// <summary>
        /// The three indexes are passed in the same order as the count getters above take them:
        /// configIndex, headIndex, unitIndex.
        /// </summary>
        public static SInkChannelInfo InkChannelConfig_InkChannelInfo_Get(int configIndex, int headIndex, int unitIndex)
        {
            SInkChannelInfo value = new SInkChannelInfo();
            // value is passed by ref for the native call to fill; if the call returns false an
            // error is logged and value is still returned, so the caller gets no failure signal.
            if (!GC_InkChannelConfig_InkChannelInfo_Get(configIndex, headIndex, unitIndex,
                ref value))
            {
                // The log line holds only the native function name, not the indexes that were
                // used.
                log.Error("GC_InkChannelConfig_InkChannelInfo_Get(...)");
            }

            return value;
        }

        /// <summary>
        /// Lcd Mode
        /// </summary>
        public static ELcdMode LCDConfig_LcdMode_Get()
        {
            // ELcdMode crosses the boundary as the enum's underlying integer value.
            return GC_LCDConfig_LcdMode_Get();
        }

        public static bool LCDConfig_LcdMode_Set(ELcdMode lcdMode)
        {
            return GC_LCDConfig_LcdMode_Set(lcdMode);
        }

        /// <summary>
        /// 噴頭資訊, 垂直校正 Y 軸 Offset 量, 噴頭組由前 -> 後烈印 的 Offset 量 (單位：mm)
        /// </summary>
        public static double CaliInfo_Vertical_YOffset_F2B_mm_Get(int unitId)
        {
            // A double read per unitId and returned unchanged.
            return GC_CaliInfo_Vertical_YOffset_F2B_mm_Get(unitId);
        }

        /// <summary>
        /// 刪除所有噴頭組的 Offset 量
        /// </summary>
        public static bool CaliInfo_Vertical_ClearAll()
        {
            return GC_CaliInfo_Vertical_ClearAll();
        }

        #region config.dll

        /// <summary>
        /// Every import in this region is Cdecl with no CharSet, so string parameters go out as
        /// ANSI and bool parameters and returns use the default 4-byte Win32 BOOL marshalling.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_LineLocation_ShowUI_LineLocation_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_LineLocation_UnitId_Calibration_Set(int unitId);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_LineLocation_UnitId_Standard_Set(int unitId);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_LineLocation_Update(double unitNozzleCount_adjust);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_NozzleAbandon_UNA_Param_NozzleIndex_Add(int unitId, int nozzleIndex, bool serialize);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_NozzleAbandon_UNA_Param_NozzleIndex_Contain(int unitId, int nozzleIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_NozzleAbandon_UNA_Param_NozzleIndex_Remove(int unitId, int nozzleIndex, bool serialize);

        /// <summary>
        /// ptrNozzleAbandonList is a raw pointer, so the caller must keep the array pinned for the
        /// whole call, as the wrapper above does.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_NozzleAbandon_UNA_Param_Set(int unitId, IntPtr ptrNozzleAbandonList, int length, bool serialize);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliInfo_Vertical_ClearAll();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static double GC_CaliInfo_Vertical_YOffset_F2B_mm_Get(int unitId);

        /// <summary>
        /// buffer is a raw IntPtr so the wrapper controls allocation and pinning, and stringLength
        /// is passed by ref so the native side can report a size.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ConfigType_Current_Name_Get(IntPtr buffer, ref int stringLength);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ConfigType_Current_Name_Set(string elementBuffer);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_ConfigType_Support_Count_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ConfigType_Support_Name_Add(string name);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ConfigType_Support_Name_Exist(string name);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ConfigType_Support_Name_Get(int index, IntPtr buffer, ref int stringLength);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ConfigType_Support_Name_MoveDown(string name);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ConfigType_Support_Name_MoveUp(string name);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ConfigType_Support_Name_Remove(string name);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPConfig_DeleteFileAfterPrint_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPConfig_DeleteFileAfterPrint_Set(bool enable);

        /// <summary>
        /// Same buffer-and-length shape as the name getters, but its wrapper treats bufferLength as
        /// a byte count.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPConfig_HotFolderPath_Get(IntPtr buffer, ref int bufferLength);

        /// <summary>
        /// len goes with the string as a separate int.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPConfig_HotFolderPath_Set(string hotRelativeDir, int len);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPConfig_IsOnePass_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPConfig_MediaTypeOnImportantSetting_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPConfig_MediaTypeOnImportantSetting_Set(bool show);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPConfig_OemCompanyName_Get(IntPtr buffer, ref int bufferLength);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPConfig_Serialize();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPConfig_ShowSpecialAxis_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPConfig_ShowSpecialAxis_Set(bool show);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPConfig_ShowUI_BidirCorrection_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPConfig_ShowUI_BidirCorrection_Set(bool show);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPConfig_ShowUI_StepCorrection_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPConfig_ShowUI_StepCorrection_Set(bool show);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPConfig_Show_InkMultiple_Of_AllInk_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPConfig_StepJobLastWhite_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPConfig_StepJobLastWhite_Set(bool jump);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPConfig_XGotoOrigion_WhenEndPrint_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DPConfig_XGotoOrigion_WhenEndPrint_Set(bool xGotoOrigion_WhenEndPrint);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_InkChannelConfig_ConfigCount_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_InkChannelConfig_ConfigName_Get(int configIndex, IntPtr buffer, ref int stringLength);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_InkChannelConfig_HeadCount_Get(int configIndex);

        /// <summary>
        /// ref SInkChannelInfo lets the native side write into the value the caller passes in.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_InkChannelConfig_InkChannelInfo_Get(int configIndex, int headIndex, int unitIndex, ref SInkChannelInfo value);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_InkChannelConfig_UnitCount_Get(int configIndex, int headIndex);

        /// <summary>
        /// The enum return and the setter's enum parameter both marshal as the underlying integer.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static ELcdMode GC_LCDConfig_LcdMode_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_LCDConfig_LcdMode_Set(ELcdMode lcdMode);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PrintHistory_Property_Cancelled_Get(int recordIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PrintHistory_Property_JobFullPath_Get(int recordIndex, IntPtr buffer, ref int stringLength);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_PrintHistory_Property_PassNum_Get(int recordIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_PrintHistory_Property_PrintTime_Day_Get(int recordIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_PrintHistory_Property_PrintTime_Hour_Get(int recordIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_PrintHistory_Property_PrintTime_Minute_Get(int recordIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_PrintHistory_Property_PrintTime_Month_Get(int recordIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_PrintHistory_Property_PrintTime_Second_Get(int recordIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_PrintHistory_Property_PrintTime_Year_Get(int recordIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static float GC_PrintHistory_Property_PrintedArea_m2_Get(int recordIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static float GC_PrintHistory_Property_PrintedLength_m_Get(int recordIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_PrintHistory_RecordCount_Get();

        /// <summary>
        /// The string parameter is marshalled as ANSI; the floats and int go by value.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PrintHistory_Record_Add(string jobFullPath, int passNum, bool isCancelled, float printedArea_m2, float printedLength_m);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ZAxisParam_Exist_HeadUpDown_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ZAxisParam_Exist_HeadUpDown_Set(bool exist);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static float GC_ZAxisParam_MaximumPos_mm_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ZAxisParam_MaximumPos_mm_Set(float maxPos_mm);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static float GC_ZAxisParam_MeasureHeight_Position_Offset_X_mm_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ZAxisParam_MeasureHeight_Position_Offset_X_mm_Set(float offset);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static float GC_ZAxisParam_MeasureHeight_Position_Offset_Y_mm_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ZAxisParam_MeasureHeight_Position_Offset_Y_mm_Set(float offset);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ZAxisParam_MoveZBeforePrint_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ZAxisParam_MoveZBeforePrint_Set(bool moveZBeforePrint);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_ZAxisParam_OriginPos_pulse_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ZAxisParam_OriginPos_pulse_Set(int originPos_pulse);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static float GC_ZAxisParam_PrintHeight_mm_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ZAxisParam_PrintHeight_mm_Set(float printHeight_mm);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_ZAxisParam_PulsePerInch_Z_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ZAxisParam_PulsePerInch_Z_Set(int pulsePerInch);
        #endregion
    }
}
