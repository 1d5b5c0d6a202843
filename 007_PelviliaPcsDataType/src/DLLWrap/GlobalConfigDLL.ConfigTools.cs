/*
 * Wraps the native config.dll exports as static methods of GlobalConfigDLL. They cover clean and
 * operation parameter lists, head layout, sensor settings, purge and spit color assignments, drive
 * parameters, preview paths, file versions, ink tank parameters and nozzle-abandon data. Most
 * wrappers pass their arguments unchanged to a Cdecl P/Invoke declared at the end of the class.
 * The list and string getters share a two-call pattern: a first call with IntPtr.Zero reports a
 * count or length, the wrapper allocates a managed array of that size and pins it with a GCHandle,
 * and a second call fills it before the pin is released. Failures come back as false, null, an
 * empty string, a default struct or, in two methods, a CustomApplicationException, and several
 * paths also log an error.
 */
namespace Pelvilia.Pcs.DataType.DLLWrap
{
    using System;
    using System.Runtime.InteropServices;
    using Pelvilia.Pcs.DataType.Config.PWC;

    public partial class GlobalConfigDLL
    {
        /// <summary>
        /// Returns the name key of the entry at subItemIndex under cleanType in the file given by
        /// fileFullPath. Both native calls must succeed and the reported length must be positive;
        /// otherwise the result is an empty string, and nothing is logged on any of these paths.
        /// </summary>
        public static string GeneralConfigTool_NameKey_Get(string fileFullPath, EPWCConfigCleanType cleanType, int subItemIndex)
        {
            string name_key = string.Empty;
            int lenOfName = 0;
            // Passing IntPtr.Zero as the buffer makes this a size query: the only output used here
            // is lenOfName, written back through the ref parameter.
            if (!GC_GeneralConfigTool_NameKey_Get(fileFullPath, cleanType, subItemIndex, IntPtr.Zero, ref lenOfName))
            {
                return name_key;
            }
            // A zero or negative length returns the empty string without a second native call, so
            // no array is allocated or pinned.
            if (lenOfName <= 0)
            {
                return name_key;
            }
            // A .NET char is two bytes, so the native side gets lenOfName two-byte units. For
            // lenOfName = 5 that is 10 bytes of writable memory at the pinned address.
            char[] buffer = new char[lenOfName];
            // Pinning stops the garbage collector from moving the array while native code writes
            // into it through the raw address passed below. An unreleased pin would keep the array
            // fixed in the heap for good.
            GCHandle bufferHandle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                // Marshal.UnsafeAddrOfPinnedArrayElement(buffer, 0) yields the address of the
                // first element, which is the start of the pinned storage. The early return inside
                // try still runs the finally block, so the pin is released on this path as well.
                if (!GC_GeneralConfigTool_NameKey_Get(fileFullPath, cleanType, subItemIndex, Marshal.UnsafeAddrOfPinnedArrayElement(buffer, 0), ref lenOfName))
                {
                    return name_key;
                }
            }
            finally
            {
                // Releasing the pin in finally covers the normal path, the early return and any
                // exception thrown from the second call.
                bufferHandle.Free();
            }

            // The loop walks the whole array, whose size was fixed by the first call; lenOfName as
            // updated by the second call is not consulted. For a buffer of {'a','b','c'} the
            // result is "abc".
            foreach (char c in buffer)
            {
                name_key += c.ToString();
            }

            return name_key;
        }

        /// <summary>
        /// Renames the clean param keyed name_key to name_key_New under cleanType. The native
        /// boolean is returned unchanged, and the General variant below does the same for the file
        /// at fileFullPath.
        /// </summary>
        public static bool PWCConfigTool_NameKey_Update(EPWCConfigCleanType cleanType, string name_key, string name_key_New)
        {
            return GC_PWCConfigTool_NameKey_Update(cleanType, name_key, name_key_New);
        }

        public static bool GeneralConfigTool_NameKey_Update(string fileFullPath, EPWCConfigCleanType cleanType, string name_key, string name_key_New)
        {
            return GC_GeneralConfigTool_NameKey_Update(fileFullPath, cleanType, name_key, name_key_New);
        }

        /// <summary>
        /// Reports whether a clean param with name_key exists under cleanType, straight from the
        /// native call with no logging.
        /// </summary>
        public static bool PWCConfigTool_CleanParam_Exist(EPWCConfigCleanType cleanType, string name_key)
        {
            return GC_PWCConfigTool_CleanParam_Exist(cleanType, name_key);
        }

        public static bool GeneralConfigTool_CleanParam_Exist(string fileFullPath, EPWCConfigCleanType cleanType, string name_key)
        {
            return GC_GeneralConfigTool_CleanParam_Exist(fileFullPath, cleanType, name_key);
        }

        /// <summary>
        /// Removal is addressed by position (subItemIndex), while MoveUp, MoveDown and Add further
        /// down address entries by their name key. Callers holding only a key can use the ByNameKey
        /// variant.
        /// </summary>
        public static bool PWCConfigTool_CleanParam_Remove(EPWCConfigCleanType cleanType, int subItemIndex)
        {
            return GC_PWCConfigTool_CleanParam_Remove(cleanType, subItemIndex);
        }

        public static bool GeneralConfigTool_CleanParam_Remove(string fileFullPath, EPWCConfigCleanType cleanType, int subItemIndex)
        {
            return GC_GeneralConfigTool_CleanParam_Remove(fileFullPath, cleanType, subItemIndex);
        }

        /// <summary>
        /// Removes a clean param by its name key by first turning the key into a position and then
        /// calling the index-based native removal.
        /// </summary>
        public static bool PWCConfigTool_CleanParam_Remove_ByNameKey(EPWCConfigCleanType cleanType, string nameKey)
        {
            // Whatever index this lookup returns goes straight into the remove call below, with no
            // check in between; the result of the whole method is the result of the remove call
            // alone.
            int subItemIndex = GC_PWCConfigTool_NameKey_2_Index(cleanType, nameKey);
            return GC_PWCConfigTool_CleanParam_Remove(cleanType, subItemIndex);
        }

        /// <summary>
        /// Moves the clean param named nameKey one place up in its cleanType list; MoveDown below
        /// moves it one place down. Both return the native result unchanged.
        /// </summary>
        public static bool PWCConfigTool_CleanParam_MoveUp(EPWCConfigCleanType cleanType, string nameKey)
        {
            return GC_PWCConfigTool_CleanParam_MoveUp(cleanType, nameKey);
        }

        public static bool GeneralConfigTool_CleanParam_MoveUp(string fileFullPath, EPWCConfigCleanType cleanType, string nameKey)
        {
            return GC_GeneralConfigTool_CleanParam_MoveUp(fileFullPath, cleanType, nameKey);
        }

        public static bool PWCConfigTool_CleanParam_MoveDown(EPWCConfigCleanType cleanType, string nameKey)
        {
            return GC_PWCConfigTool_CleanParam_MoveDown(cleanType, nameKey);
        }

        public static bool GeneralConfigTool_CleanParam_MoveDown(string fileFullPath, EPWCConfigCleanType cleanType, string nameKey)
        {
            return GC_GeneralConfigTool_CleanParam_MoveDown(fileFullPath, cleanType, nameKey);
        }

        /// <summary>
        /// Adds a clean param under the given name key and returns the native result. The General
        /// variant does the same in the file at fileFullPath.
        /// </summary>
        public static bool PWCConfigTool_CleanParam_Add(EPWCConfigCleanType cleanType, string nameKey)
        {
            return GC_PWCConfigTool_CleanParam_Add(cleanType, nameKey);
        }

        public static bool GeneralConfigTool_CleanParam_Add(string fileFullPath, EPWCConfigCleanType cleanType, string nameKey)
        {
            return GC_GeneralConfigTool_CleanParam_Add(fileFullPath, cleanType, nameKey);
        }

        /// <summary>
        /// Returns the native count directly; this layer has no separate failure signal, so any
        /// value the native side uses for an error reaches the caller as a count.
        /// </summary>
        public static int PWCConfigTool_CleanParam_Count(EPWCConfigCleanType cleanType)
        {
            return GC_PWCConfigTool_CleanParam_Count(cleanType);
        }

        public static int GeneralConfigTool_CleanParam_Count(string fileFullPath, EPWCConfigCleanType cleanType)
        {
            return GC_GeneralConfigTool_CleanParam_Count(fileFullPath, cleanType);
        }

        /// <summary>
        /// Operations are nested one level below clean params: cleanParamIndex picks the clean
        /// param within cleanType, and this returns how many operations it holds.
        /// </summary>
        public static int PWCConfigTool_OperationParam_Count(EPWCConfigCleanType cleanType, int cleanParamIndex)
        {
            return GC_PWCConfigTool_OperationParam_Count(cleanType, cleanParamIndex);
        }

        public static int GeneralConfigTool_OperationParam_Count(string fileFullPath, EPWCConfigCleanType cleanType, int cleanParamIndex)
        {
            return GC_GeneralConfigTool_OperationParam_Count(fileFullPath, cleanType, cleanParamIndex);
        }

        /// <summary>
        /// Copies the clean param at cleanParamIndex_src in cleanType_src into the list for
        /// cleanType_dst. Source and destination types are passed separately, so a copy within one
        /// type is also possible.
        /// </summary>
        public static bool PWCConfigTool_CleanParam_Copy(EPWCConfigCleanType cleanType_src, int cleanParamIndex_src, EPWCConfigCleanType cleanType_dst)
        {
            return GC_PWCConfigTool_CleanParam_Copy(cleanType_src, cleanParamIndex_src, cleanType_dst);
        }

        public static bool GeneralConfigTool_CleanParam_Copy(string fileFullPath, EPWCConfigCleanType cleanType_src, int cleanParamIndex_src, EPWCConfigCleanType cleanType_dst)
        {
            return GC_GeneralConfigTool_CleanParam_Copy(fileFullPath, cleanType_src, cleanParamIndex_src, cleanType_dst);
        }

        /// <summary>
        /// Removes the operation at operationIndex inside the clean param at cleanParamIndex; both
        /// indexes are forwarded untouched.
        /// </summary>
        public static bool PWCConfigTool_OperationParam_Remove(EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex)
        {
            return GC_PWCConfigTool_OperationParam_Remove(cleanType, cleanParamIndex, operationIndex);
        }

        public static bool GeneralConfigTool_OperationParam_Remove(string fileFullPath, EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex)
        {
            return GC_GeneralConfigTool_OperationParam_Remove(fileFullPath, cleanType, cleanParamIndex, operationIndex);
        }

        /// <summary>
        /// Reads one operation's type and raw parameter bytes. A single native call returns a
        /// pointer to the native bytes together with their length, and those bytes are then copied
        /// into a new managed array. On failure param is left as the caller passed it and false is
        /// returned.
        /// </summary>
        public static bool PWCConfigTool_OperationParam_Get(EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex, ref PWCSubOperationParam param)
        {
            EPWCOperationType type = EPWCOperationType.None;
            IntPtr paramBuffer = IntPtr.Zero;
            int paramBufferLen = 0;
            // type, paramBuffer and paramBufferLen are all outputs here. paramBuffer receives an
            // address owned on the native side, unlike the General variant, which passes in a
            // managed buffer.
            if (!GC_PWCConfigTool_OperationParam_Get(cleanType, cleanParamIndex, operationIndex, ref type, ref paramBuffer, ref paramBufferLen))
            {
                log.Error("GC_PWCConfigTool_OperationParam_Get(...)");
                return false;
            }

            // param is replaced only after the native call succeeds, so a caller never sees a
            // half-filled object from a failed read.
            param = new PWCSubOperationParam();
            param.Type = type;
            // Both the pointer and the length have to be usable before copying. With a null
            // pointer or a zero length, ParamBuffer is not assigned on the new object.
            if (paramBuffer != IntPtr.Zero && paramBufferLen > 0)
            {
                param.ParamBuffer = new byte[paramBufferLen];
                // Marshal.Copy copies paramBufferLen bytes, e.g. 12 bytes into a 12-element array,
                // so the returned object holds its own copy rather than the native address.
                Marshal.Copy(paramBuffer, param.ParamBuffer, 0, paramBufferLen);
            }

            return true;
        }

        /// <summary>
        /// Reads one operation from the file at fileFullPath using the two-call pattern: the first
        /// call yields the type and the byte length, and the second fills a pinned managed array of
        /// that length.
        /// </summary>
        public static bool GeneralConfigTool_OperationParam_Get(string fileFullPath, EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex, ref PWCSubOperationParam param)
        {
            EPWCOperationType type = EPWCOperationType.None;
            int paramBufferLen = 0;
            // With IntPtr.Zero as the buffer, this call writes only type and paramBufferLen.
            if (!GC_GeneralConfigTool_OperationParam_Get(fileFullPath, cleanType, cleanParamIndex, operationIndex, ref type, IntPtr.Zero, ref paramBufferLen))
            {
                log.Error("GC_GeneralConfigTool_OperationParam_Get(...)");
                return false;
            }

            param = new PWCSubOperationParam();
            // The operation type is taken from the first call. The second call also writes through
            // ref type, but only into the local variable, which is not copied to param again.
            param.Type = type;
            // A length of zero or less skips the second call and returns true with ParamBuffer
            // unassigned.
            if (paramBufferLen > 0)
            {
                param.ParamBuffer = new byte[paramBufferLen];
                // The array is allocated directly on param, so the second call writes straight
                // into the object returned to the caller.
                var paramBufferHandle = GCHandle.Alloc(param.ParamBuffer, GCHandleType.Pinned);
                bool rlt = GC_GeneralConfigTool_OperationParam_Get(fileFullPath, cleanType, cleanParamIndex, operationIndex, ref type, paramBufferHandle.AddrOfPinnedObject(), ref paramBufferLen);
                // The pin is released before the result is checked, so it is freed on the failure
                // path too. By then param has already been replaced even when false is returned.
                paramBufferHandle.Free();
                if (!rlt)
                {
                    log.Error("GC_GeneralConfigTool_OperationParam_Get(...)");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Overwrites one operation with param's type and bytes. Unlike the General variant, a null
        /// ParamBuffer is rejected with a CustomApplicationException before any native call is
        /// made.
        /// </summary>
        public static bool PWCConfigTool_OperationParam_Set(EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex, PWCSubOperationParam param)
        {
            if (param.ParamBuffer == null)
            {
                throw new Pelvilia.Common.Tools.CustomApplicationException("Wrong param : PWCConfigTool_OperationParam_Set");
            }
            // AddrOfPinnedObject on a pinned array returns the address of its first element, the
            // same address that UnsafeAddrOfPinnedArrayElement(array, 0) gives elsewhere in this
            // class.
            var paramBufferHandle = GCHandle.Alloc(param.ParamBuffer, GCHandleType.Pinned);
            // The length sent is the full array length in bytes; for a 16-byte ParamBuffer the
            // native side receives 16.
            bool rlt = GC_PWCConfigTool_OperationParam_Set(cleanType, cleanParamIndex, operationIndex, param.Type, paramBufferHandle.AddrOfPinnedObject(), param.ParamBuffer.Length);
            paramBufferHandle.Free();
            return rlt;
        }

        /// <summary>
        /// Writes one operation into the file at fileFullPath. A null ParamBuffer is allowed and is
        /// sent as IntPtr.Zero with length 0 instead of throwing.
        /// </summary>
        public static bool GeneralConfigTool_OperationParam_Set(string fileFullPath, EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex, PWCSubOperationParam param)
        {
            IntPtr paramBuf = IntPtr.Zero;
            int paramBufLen = 0;
            // A default GCHandle is not allocated, which lets the single cleanup line below tell
            // whether a pin was actually taken.
            GCHandle paramBufferHandle = new GCHandle();
            if (param.ParamBuffer != null)
            {
                paramBufLen = param.ParamBuffer.Length;
                paramBufferHandle = GCHandle.Alloc(param.ParamBuffer, GCHandleType.Pinned);
                paramBuf = Marshal.UnsafeAddrOfPinnedArrayElement(param.ParamBuffer, 0);
            }
            bool rlt = GC_GeneralConfigTool_OperationParam_Set(fileFullPath, cleanType, cleanParamIndex, operationIndex, param.Type, paramBuf, paramBufLen);
            // GCHandle.Free throws InvalidOperationException on a handle that was never allocated,
            // so the IsAllocated check is what makes the null-buffer path work.
            if (paramBufferHandle.IsAllocated) paramBufferHandle.Free();
            return rlt;
        }

        /// <summary>
        /// Appends an operation to the clean param at cleanParamIndex. A null ParamBuffer becomes
        /// IntPtr.Zero and length 0, and a pin is taken only when there is an array to pin.
        /// </summary>
        public static bool PWCConfigTool_OperationParam_Add(EPWCConfigCleanType cleanType, int cleanParamIndex, PWCSubOperationParam param)
        {
            GCHandle paramBufferHandle = param.ParamBuffer != null ? GCHandle.Alloc(param.ParamBuffer, GCHandleType.Pinned) : new GCHandle();
            IntPtr paramBuffer = param.ParamBuffer != null ? Marshal.UnsafeAddrOfPinnedArrayElement(param.ParamBuffer, 0) : IntPtr.Zero;
            int paramBufferLen = param.ParamBuffer != null ? param.ParamBuffer.Length : 0;
            bool rlt = GC_PWCConfigTool_OperationParam_Add(cleanType, cleanParamIndex, param.Type, paramBuffer, paramBufferLen);
            if (paramBufferHandle.IsAllocated) paramBufferHandle.Free();
            return rlt;
        }

        /// <summary>
        /// Same null handling and pin lifetime as the PWCConfigTool add above, with fileFullPath
        /// forwarded as the first argument.
        /// </summary>
        public static bool GeneralConfigTool_OperationParam_Add(string fileFullPath, EPWCConfigCleanType cleanType, int cleanParamIndex, PWCSubOperationParam param)
        {
            GCHandle paramBufferHandle = param.ParamBuffer != null ? GCHandle.Alloc(param.ParamBuffer, GCHandleType.Pinned) : new GCHandle();
            IntPtr paramBuffer = param.ParamBuffer != null ? Marshal.UnsafeAddrOfPinnedArrayElement(param.ParamBuffer, 0) : IntPtr.Zero;
            int paramBufferLen = param.ParamBuffer != null ? param.ParamBuffer.Length : 0;
            bool rlt = GC_GeneralConfigTool_OperationParam_Add(fileFullPath, cleanType, cleanParamIndex, param.Type, paramBuffer, paramBufferLen);
            if (paramBufferHandle.IsAllocated) paramBufferHandle.Free();
            return rlt;
        }

        /// <summary>
        /// Operations are moved by position inside their clean param, while clean params themselves
        /// are moved by name key above.
        /// </summary>
        public static bool PWCConfigTool_OperationParam_MoveUp(EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex)
        {
            return GC_PWCConfigTool_OperationParam_MoveUp(cleanType, cleanParamIndex, operationIndex);
        }

        public static bool GeneralConfigTool_OperationParam_MoveUp(string fileFullPath, EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex)
        {
            return GC_GeneralConfigTool_OperationParam_MoveUp(fileFullPath, cleanType, cleanParamIndex, operationIndex);
        }

        public static bool PWCConfigTool_OperationParam_MoveDown(EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex)
        {
            return GC_PWCConfigTool_OperationParam_MoveDown(cleanType, cleanParamIndex, operationIndex);
        }

        public static bool GeneralConfigTool_OperationParam_MoveDown(string fileFullPath, EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex)
        {
            return GC_GeneralConfigTool_OperationParam_MoveDown(fileFullPath, cleanType, cleanParamIndex, operationIndex);
        }
        #region 毛毛虫

        /// <summary>
        /// Returns the native head index list, or null when either call fails or the count is zero
        /// or negative. Null is therefore the result both for a failure and for an empty list, and
        /// only the failures are logged.
        /// </summary>
        public static int[] VelreVia_HeadIndexList_Get()
        {
            int count = 0;
            // The size query only fills count; no array exists yet.
            if (!GC_VelreVia_HeadIndexList_Get(IntPtr.Zero, ref count))
            {
                log.Error("GC_VelreVia_HeadIndexList_Get(...) failure.");
                return null;
            }

            if (count <= 0)
            {
                return null;
            }

            // The array holds exactly count ints, 4 bytes each, so the native side may write count
            // × 4 bytes; count = 3 gives 12 bytes.
            int[] buffer = new int[count];
            var bufferHandle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            bool rlt = GC_VelreVia_HeadIndexList_Get(bufferHandle.AddrOfPinnedObject(), ref count);
            // The pin is dropped straight after the call and before the result check, so it is
            // freed whether or not the call succeeded.
            bufferHandle.Free();
            if (!rlt)
            {
                log.Error("GC_VelreVia_HeadIndexList_Get(...) failure.");
                return null;
            }

            return buffer;
        }

        /// <summary>
        /// Same two-call pattern as the head list, scoped to headIndex: it returns the unit indexes
        /// under that head, or null on failure or when there are none.
        /// </summary>
        public static int[] VelreVia_UnitIndexList_Get(int headIndex)
        {
            int count = 0;
            if (!GC_VelreVia_UnitIndexList_Get(headIndex, IntPtr.Zero, ref count))
            {
                log.Error("GC_VelreVia_UnitIndexList_Get(...) failure.");
                return null;
            }

            if (count <= 0)
            {
                return null;
            }

            int[] buffer = new int[count];
            var bufferHandle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            bool rlt = GC_VelreVia_UnitIndexList_Get(headIndex, bufferHandle.AddrOfPinnedObject(), ref count);
            bufferHandle.Free();
            if (!rlt)
            {
                log.Error("GC_VelreVia_UnitIndexList_Get(...) failure.");
                return null;
            }

            return buffer;
        }

        /// <summary>
        /// Maps a head index and a unit index, as returned by the two list getters above, to a unit
        /// id by a direct native lookup.
        /// </summary>
        public static int VelreVia_UnitId_Get(int headIndex, int unitIndex)
        {
            return GC_VelreVia_UnitId_Get(headIndex, unitIndex);
        }

        public static bool VelreVia_ShowUI()
        {
            return GC_VelreVia_ShowUI();
        }

        /// <summary>
        /// The voltage and time limits are returned as the native floats, with no conversion; the
        /// _v and _us suffixes carry the units.
        /// </summary>
        public static float VelreVia_MinVoltage_v()
        {
            return GC_VelreVia_MinVoltage_v();
        }

        public static float VelreVia_MaxVoltage_v()
        {
            return GC_VelreVia_MaxVoltage_v();
        }

        public static float VelreVia_MaxTime_us()
        {
            return GC_VelreVia_MaxTime_us();
        }

        #endregion 毛毛虫

        #region 喷头示意图

        /// <summary>
        /// The layout getters form a hierarchy: the group count, then heads per group, then units
        /// per head, then the unit id at a group/head/unit position. Callers walk these indexes
        /// from the counts down.
        /// </summary>
        public static bool ActualHeadLayout_ShowUIHeadSpace()
        {
            return GC_ActualHeadLayout_ShowUIHeadSpace();
        }

        public static int ActualHeadLayout_GroupCount_Get()
        {
            return GC_ActualHeadLayout_GroupCount_Get();
        }

        public static int ActualHeadLayout_HeadCount_Get(int groupIndex)
        {
            return GC_ActualHeadLayout_HeadCount_Get(groupIndex);
        }

        public static int ActualHeadLayout_UnitCount_Get(int groupIndex, int headIndex)
        {
            return GC_ActualHeadLayout_UnitCount_Get(groupIndex, headIndex);
        }

        public static int ActualHeadLayout_UnitId_Get(int groupIndex, int headIndex, int unitIndex)
        {
            return GC_ActualHeadLayout_UnitId_Get(groupIndex, headIndex, unitIndex);
        }

        /// <summary>
        /// Spacing values are per group and travel as doubles in millimetres. HeadSpace and
        /// GroupSpace each have a setter returning the native boolean and a getter returning the
        /// value directly.
        /// </summary>
        public static bool ActualHeadLayout_HeadSpace_mm_Set(int groupIndex, double space_mm)
        {
            return GC_ActualHeadLayout_HeadSpace_mm_Set(groupIndex, space_mm);
        }

        public static double ActualHeadLayout_HeadSpace_mm_Get(int groupIndex)
        {
            return GC_ActualHeadLayout_HeadSpace_mm_Get(groupIndex);
        }

        public static bool ActualHeadLayout_GroupSpace_mm_Set(int groupIndex, double space_mm)
        {
            return GC_ActualHeadLayout_GroupSpace_mm_Set(groupIndex, space_mm);
        }

        public static double ActualHeadLayout_GroupSpace_mm_Get(int groupIndex)
        {
            return GC_ActualHeadLayout_GroupSpace_mm_Get(groupIndex);
        }

        /// <summary>
        /// Returns the layout info for unitId, and is one of the two methods here that throw on
        /// native failure; the other getters fall back to a default value.
        /// </summary>
        public static SActualHeadLayoutInfo_Unit ActualHeadLayout_UnitInfo_Get(int unitId)
        {
            SActualHeadLayoutInfo_Unit unit_data = new SActualHeadLayoutInfo_Unit();
            // The struct is passed by reference, so the native side fills the caller's local copy
            // in place; its default contents are only the starting state.
            if (!GC_ActualHeadLayout_UnitInfo_Get(unitId, ref unit_data))
            {
                string errorMessage = "GC_ActualHeadLayout_UnitInfo_Get(...) failure.";
                log.Error("GC_ActualHeadLayout_UnitInfo_Get");
                // The exception carries the full failure message, while the log line holds only
                // the function name.
                throw new Pelvilia.Common.Tools.CustomApplicationException(errorMessage);
            }
            return unit_data;
        }

        #endregion 喷头示意图

        #region 传感器

        /// <summary>
        /// Returns the sensor indexes, or null on failure or when the count is zero or negative,
        /// using the same two-call pattern and logging as the other index lists.
        /// </summary>
        public static int[] SensorConfig_SensorIndex_Get()
        {
            int sensorCount = 0;
            if (!GC_SensorConfig_SensorIndex_Get(IntPtr.Zero, ref sensorCount))
            {
                log.Error("GC_SensorConfig_SensorIndex_Get(...) failure.");
                return null;
            }

            if (sensorCount <= 0)
            {
                return null;
            }

            int[] buffer = new int[sensorCount];
            var bufferHandle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            bool rlt = GC_SensorConfig_SensorIndex_Get(bufferHandle.AddrOfPinnedObject(), ref sensorCount);
            bufferHandle.Free();
            if (!rlt)
            {
                log.Error("GC_SensorConfig_SensorIndex_Get(...) failure.");
                return null;
            }

            return buffer;
        }

        /// <summary>
        /// Returns every sensor's configuration struct in one array. Pinning a struct array
        /// requires a blittable element type; otherwise GCHandle.Alloc throws ArgumentException
        /// before the second native call.
        /// </summary>
        public static SSensorConfigParam[] SensorConfig_SensorConfigParam_Get()
        {
            int sensorCount = 0;
            if (!GC_SensorConfig_SensorConfigParam_Get(IntPtr.Zero, ref sensorCount))
            {
                log.Error("GC_SensorConfig_SensorConfigParam_Get(...) failure.");
                return null;
            }

            if (sensorCount <= 0)
            {
                return null;
            }

            // The native side writes sensorCount structs back to back at the pinned address, so
            // SSensorConfigParam's managed layout has to match the native one element for element.
            SSensorConfigParam[] persistentParamBuffer = new SSensorConfigParam[sensorCount];
            var persistentParamBufferHandle = GCHandle.Alloc(persistentParamBuffer, GCHandleType.Pinned);
            bool rlt = GC_SensorConfig_SensorConfigParam_Get(persistentParamBufferHandle.AddrOfPinnedObject(), ref sensorCount);
            persistentParamBufferHandle.Free();
            if (!rlt)
            {
                log.Error("GC_SensorConfig_SensorConfigParam_Get(...) failure.");
                return null;
            }

            return persistentParamBuffer;
        }

        /// <summary>
        /// Reads a single sensor's configuration into the caller's struct by reference and reports
        /// success as a boolean, unlike the array getter, which returns null on failure.
        /// </summary>
        public static bool SensorConfig_SensorConfigParam_Get_Single(int sensorIndex, ref SSensorConfigParam param)
        {
            return GC_SensorConfig_SensorConfigParam_Get_Single(sensorIndex, ref param);
        }

        /// <summary>
        /// The struct is passed by reference, so the native side reads the caller's values and may
        /// also write back into the same variable.
        /// </summary>
        public static bool SensorConfig_SensorConfigParam_Update(ref SSensorConfigParam param)
        {
            return GC_SensorConfig_SensorConfigParam_Update(ref param);
        }

        /// <summary>
        /// On native failure this logs and still returns the default-constructed struct, so a
        /// caller cannot tell a failed read from stored default values. The PrintStart, ExistInk
        /// and Emergency getters below behave the same way.
        /// </summary>
        public static SCertainSensorParam SensorParam_ExistMedia_Get()
        {
            SCertainSensorParam retParam = new SCertainSensorParam();
            if (!GC_SensorConfig_SensorParam_ExistMedia_Get(ref retParam))
            {
                log.Error("GC_JobDataControllerParam_SensorParam_ExistMedia_Get(...) failure.");
            }

            return retParam;
        }

        /// <summary>
        /// The setters for these sensor parameters take the struct by reference and return the
        /// native boolean without logging.
        /// </summary>
        public static bool SensorParam_ExistMedia_Set(ref SCertainSensorParam param)
        {
            return GC_SensorConfig_SensorParam_ExistMedia_Set(ref param);
        }

        public static SCertainSensorParam SensorParam_PrintStart_Get()
        {
            SCertainSensorParam retParam = new SCertainSensorParam();
            if (!GC_SensorConfig_SensorParam_PrintStart_Get(ref retParam))
            {
                log.Error("GC_SensorConfig_SensorParam_PrintStart_Get(...) failure.");
            }

            return retParam;
        }

        public static bool SensorParam_PrintStart_Set(ref SCertainSensorParam param)
        {
            return GC_SensorConfig_SensorParam_PrintStart_Set(ref param);
        }

        public static SCertainSensorParam SensorConfig_SensorParam_ExistInk_Get()
        {
            SCertainSensorParam retParam = new SCertainSensorParam();
            if (!GC_SensorConfig_SensorParam_ExistInk_Get(ref retParam))
            {
                log.Error("GC_SensorConfig_SensorParam_ExistInk_Get(...) failure.");
            }

            return retParam;
        }

        public static bool SensorConfig_SensorParam_ExistInk_Set(ref SCertainSensorParam param)
        {
            return GC_SensorConfig_SensorParam_ExistInk_Set(ref param);
        }

        public static SCertainSensorParam SensorConfig_SensorParam_Emergency_Get()
        {
            SCertainSensorParam retParam = new SCertainSensorParam();
            if (!GC_SensorConfig_SensorParam_Emergency_Get(ref retParam))
            {
                log.Error("GC_SensorConfig_SensorParam_Emergency_Get(...) failure.");
            }

            return retParam;
        }

        public static bool SensorConfig_SensorParam_Emergency_Set(ref SCertainSensorParam param)
        {
            return GC_SensorConfig_SensorParam_Emergency_Set(ref param);
        }

        /// <summary>
        /// Same fallback rule as the sensor getters: a failed read is logged and a default
        /// SAutoMediaPositionParam is returned.
        /// </summary>
        public static SAutoMediaPositionParam SensorConfig_AutoMediaPositionParam_Get()
        {
            SAutoMediaPositionParam param = new SAutoMediaPositionParam();
            if (!GC_SensorConfig_AutoMediaPositionParam_Get(ref param))
            {
                log.Error("GC_SensorConfig_AutoMediaPositionParam_Get(...)");
            }
            return param;
        }

        public static bool SensorConfig_AutoMediaPositionParam_Set(ref SAutoMediaPositionParam param)
        {
            return GC_SensorConfig_AutoMediaPositionParam_Set(ref param);
        }

        #endregion 传感器

        #region 排墨选择

        /// <summary>
        /// Returns the color codes offered for purging, or null on failure or when there are none,
        /// using the two-call pattern on an enum array.
        /// </summary>
        public static EColorCode[] PurgeInk_ColorCodeList_Get()
        {
            int count = 0;
            if (!GC_PurgeInk_ColorCodeList_Get(IntPtr.Zero, ref count))
            {
                log.Error("GC_PurgeInk_ColorCodeList_Get(...) failure.");
                return null;
            }

            if (count <= 0)
            {
                return null;
            }

            // Each element occupies the size of EColorCode's underlying type, and the native side
            // writes count of them into the pinned array.
            EColorCode[] retColorCodeList = new EColorCode[count];
            var retColorCodeListHandle = GCHandle.Alloc(retColorCodeList, GCHandleType.Pinned);
            bool rlt = GC_PurgeInk_ColorCodeList_Get(retColorCodeListHandle.AddrOfPinnedObject(), ref count);
            retColorCodeListHandle.Free();
            if (!rlt)
            {
                log.Error("GC_PurgeInk_ColorCodeList_Get(...) failure.");
                return null;
            }
            return retColorCodeList;
        }

        /// <summary>
        /// Links a color code to a control device index. The two getters below read that link in
        /// either direction, passing back whatever the native lookup returns.
        /// </summary>
        public static bool PurgeInk_PurgeInfo_Update(EColorCode colorCode, int controlDeviceIndex)
        {
            return GC_PurgeInk_PurgeInfo_Update(colorCode, controlDeviceIndex);
        }

        public static int PurgeInk_ControlDeviceIndex_Get(EColorCode colorCode)
        {
            return GC_PurgeInk_ControlDeviceIndex_Get(colorCode);
        }

        public static EColorCode PurgeInk_ColorCode_Get(int controlDeviceIndex)
        {
            return GC_PurgeInk_ColorCode_Get(controlDeviceIndex);
        }

        /// <summary>
        /// Returns the display name for a color code, or an empty string if either call fails or
        /// the length is not positive. Unlike the list getters, this one writes no log entry on
        /// failure.
        /// </summary>
        public static string PurgeInk_DisplayName_Get(EColorCode colorCode)
        {
            int displayNameLen = 0;
            if (!GC_PurgeInk_DisplayName_Get(colorCode, IntPtr.Zero, ref displayNameLen))
            {
                return string.Empty;
            }

            if (displayNameLen <= 0)
            {
                return string.Empty;
            }

            // This buffer holds single bytes, unlike the char buffers used for name keys and
            // preview paths, so displayNameLen counts bytes here.
            byte[] displayNameBuffer = new byte[displayNameLen];
            string displayName = string.Empty;
            var displayNameBufferHandle = GCHandle.Alloc(displayNameBuffer, GCHandleType.Pinned);
            // The second call is made even though its result is checked only after the pin is
            // released, so the buffer is unpinned on both outcomes.
            bool rlt = GC_PurgeInk_DisplayName_Get(colorCode, displayNameBufferHandle.AddrOfPinnedObject(), ref displayNameLen);
            displayNameBufferHandle.Free();
            if (rlt)
            {
                // Encoding.ASCII decodes the whole buffer: bytes above 0x7F become '?' and zero
                // bytes become '\0' characters in the string. For the bytes 0x43 0x00 the result
                // is "C\0", two characters long.
                displayName = System.Text.Encoding.ASCII.GetString(displayNameBuffer);
            }

            return displayName;
        }

        #endregion 排墨选择

        #region 墨水流动

        /// <summary>
        /// Returns the native flag for showing drive parameters as a check box, with no failure
        /// case of its own.
        /// </summary>
        public static bool DeviceDriveParam_DisplayAsCheckBox_Get()
        {
            return GC_DeviceDriveParam_DisplayAsCheckBox_Get();
        }

        /// <summary>
        /// Same two-call, byte-buffer and ASCII-decoding scheme as the purge display name, but with
        /// no key argument; empty string on failure or zero length.
        /// </summary>
        public static string DeviceDriveParam_GroupName_Get()
        {
            int displayNameLen = 0;
            if (!GC_DeviceDriveParam_GroupName_Get(IntPtr.Zero, ref displayNameLen))
            {
                return string.Empty;
            }

            if (displayNameLen <= 0)
            {
                return string.Empty;
            }

            byte[] displayNameBuffer = new byte[displayNameLen];
            string displayName = string.Empty;
            var displayNameBufferHandle = GCHandle.Alloc(displayNameBuffer, GCHandleType.Pinned);
            bool rlt = GC_DeviceDriveParam_GroupName_Get(displayNameBufferHandle.AddrOfPinnedObject(), ref displayNameLen);
            displayNameBufferHandle.Free();
            if (rlt)
            {
                displayName = System.Text.Encoding.ASCII.GetString(displayNameBuffer);
            }

            return displayName;
        }

        /// <summary>
        /// Column count straight from native, with no failure value of its own.
        /// </summary>
        public static int DeviceDriveParam_ControlColumnCount_Get()
        {
            return GC_DeviceDriveParam_ControlColumnCount_Get();
        }

        /// <summary>
        /// Returns the drive parameter indexes, or null on failure or when the count is not
        /// positive; the log text's trailing 1 or 2 tells which call failed.
        /// </summary>
        public static int[] DeviceDriveParam_DriveParamIndexList_Get()
        {
            int count = 0;
            if (!GC_DeviceDriveParam_DriveParamIndexList_Get(IntPtr.Zero, ref count))
            {
                log.Error("GC_DeviceDriveParam_DriveParamIndexList_Get 1");
                return null;
            }

            if (count <= 0)
            {
                return null;
            }
            int[] retBuffer = new int[count];
            var retBufferHandle = GCHandle.Alloc(retBuffer, GCHandleType.Pinned);
            bool rlt = GC_DeviceDriveParam_DriveParamIndexList_Get(retBufferHandle.AddrOfPinnedObject(), ref count);
            retBufferHandle.Free();
            if (!rlt)
            {
                log.Error("GC_DeviceDriveParam_DriveParamIndexList_Get 2");
                return null;
            }
            return retBuffer;
        }

        /// <summary>
        /// Turns a drive index, such as one from the list above, into its display name using the
        /// same byte-buffer and ASCII scheme; empty string on failure.
        /// </summary>
        public static string DeviceDriveParam_DriveIndex_2_DisplayName(int driveIndex)
        {
            int displayNameLen = 0;
            if (!GC_DeviceDriveParam_DriveIndex_2_DisplayName(driveIndex, IntPtr.Zero, ref displayNameLen))
            {
                return string.Empty;
            }

            if (displayNameLen <= 0)
            {
                return string.Empty;
            }

            byte[] displayNameBuffer = new byte[displayNameLen];
            string displayName = string.Empty;
            var displayNameBufferHandle = GCHandle.Alloc(displayNameBuffer, GCHandleType.Pinned);
            bool rlt = GC_DeviceDriveParam_DriveIndex_2_DisplayName(driveIndex, displayNameBufferHandle.AddrOfPinnedObject(), ref displayNameLen);
            displayNameBufferHandle.Free();
            if (rlt)
            {
                displayName = System.Text.Encoding.ASCII.GetString(displayNameBuffer);
            }

            return displayName;
        }

        /// <summary>
        /// The printing-signal output is stored as a device index, read and written through these
        /// two wrappers.
        /// </summary>
        public static int DeviceDriveParam_PrintingSignal_output_Get()
        {
            return GC_DeviceDriveParam_PrintingSignal_output_Get();
        }

        public static bool DeviceDriveParam_PrintingSignal_output_Set(int deviceIndex)
        {
            return GC_DeviceDriveParam_PrintingSignal_output_Set(deviceIndex);
        }
        #endregion 墨水流动

        #region 缩略图生成
        /// <summary>
        /// Returns the preview file path for ripFilePath, or an empty string when either call fails
        /// or the length is not positive. The buffer is a char array, so the length counts two-byte
        /// chars, not bytes.
        /// </summary>
        public static string PreviewFilePath_Get(string ripFilePath)
        {
            int lenOfRealFullPath = 0;
            if (!GC_PreviewFilePath_Get(ripFilePath, IntPtr.Zero, ref lenOfRealFullPath))
            {
                return string.Empty;
            }

            if (lenOfRealFullPath <= 0)
            {
                return string.Empty;
            }

            char[] bufferPath = new char[lenOfRealFullPath];
            string previewRealFullPath = string.Empty;
            var bufferPathHandle = GCHandle.Alloc(bufferPath, GCHandleType.Pinned);
            bool rlt = GC_PreviewFilePath_Get(ripFilePath, bufferPathHandle.AddrOfPinnedObject(), ref lenOfRealFullPath);
            bufferPathHandle.Free();
            if (rlt)
            {
                // With a char array this resolves to the generic string.Join over
                // IEnumerable<char>, which joins every element with no separator; {'a','/','b'}
                // gives "a/b", and the whole array is used whatever length the second call
                // reports.
                previewRealFullPath = string.Join(string.Empty, bufferPath);
            }

            return previewRealFullPath;
        }

        /// <summary>
        /// Removes the preview tied to ripFilePath and returns the native result.
        /// </summary>
        public static bool PreviewFilePath_Remove(string ripFilePath)
        {
            return GC_PreviewFilePath_Remove(ripFilePath);
        }
        #endregion

        #region 版本
         /// <summary>
         /// Sets or reads a version number for the file named fileName in the folder dirFullPath;
         /// the maximum version comes back as an int without a separate failure signal.
         /// </summary>
         public static bool FileVersion_SetVersion(string dirFullPath, string fileName, int version)
        {
            return GC_FileVersion_SetVersion(dirFullPath, fileName, version);
        }

        public static int FileVersion_GetMaxVersion(string dirFullPath, string fileName)
        {
            return GC_FileVersion_GetMaxVersion(dirFullPath, fileName);
        }
        #endregion


        #region 墨捆传感器

        /// <summary>
        /// Returns the sub-tank ink tank parameters. Failure of the first call and a non-positive
        /// count both return null without logging.
        /// </summary>
        public static SInkTankParam[] InkSensor_SubTank_InkTankParamList_Get()
        {
            int count = 0;
            if (!GC_InkSensor_SubTank_InkTankParamList_Get(IntPtr.Zero, ref count))
            {
                return null;
            }

            if (count <= 0)
            {
                return null;
            }

            SInkTankParam[] retParamBuffer = new SInkTankParam[count];
            var retParamBufferHandle = GCHandle.Alloc(retParamBuffer, GCHandleType.Pinned);
            // The logged failure of this second call does not change the return value; the array
            // allocated above is returned either way.
            bool rlt = GC_InkSensor_SubTank_InkTankParamList_Get(retParamBufferHandle.AddrOfPinnedObject(), ref count);
            retParamBufferHandle.Free();
            if (!rlt)
            {
                log.Error("GC_InkSensor_SubTank_InkTankParamList_Get(...)");
            }

            return retParamBuffer;
        }

        /// <summary>
        /// Sends the whole array to native. A null or empty array is sent as IntPtr.Zero with
        /// length 0 and no pin, so that case still reaches the native call.
        /// </summary>
        public static bool InkSensor_SubTank_InkTankParamList_Set(SInkTankParam[] paramBuffer)
        {
            IntPtr buf = IntPtr.Zero;
            int len = 0;
            GCHandle paramBufferHandle = new GCHandle();
            if (paramBuffer != null && paramBuffer.Length > 0)
            {
                paramBufferHandle = GCHandle.Alloc(paramBuffer, GCHandleType.Pinned);
                buf = Marshal.UnsafeAddrOfPinnedArrayElement(paramBuffer, 0);
                // len is the element count, not a byte count: three SInkTankParam entries send 3.
                len = paramBuffer.Length;
            }
            bool rlt = GC_InkSensor_SubTank_InkTankParamList_Set(buf, len);
            if (paramBufferHandle.IsAllocated) paramBufferHandle.Free();
            return rlt;
        }

        #endregion 墨捆传感器

        #region 排墨选择

        /// <summary>
        /// Mirrors the purge color list, but for spit modes: null on failure or when there are
        /// none, with failures logged.
        /// </summary>
        public static EColorCode[] SpitModeInfo_ColorCodeList_Get()
        {
            int count = 0;
            if (!GC_SpitModeInfo_ColorCodeList_Get(IntPtr.Zero, ref count))
            {
                log.Error("GC_SpitModeInfo_ColorCodeList_Get(...) failure.");
                return null;
            }

            if (count <= 0)
            {
                return null;
            }

            EColorCode[] retColorCodeList = new EColorCode[count];
            var retColorCodeListHandle = GCHandle.Alloc(retColorCodeList, GCHandleType.Pinned);
            bool rlt = GC_SpitModeInfo_ColorCodeList_Get(retColorCodeListHandle.AddrOfPinnedObject(), ref count);
            retColorCodeListHandle.Free();
            if (!rlt)
            {
                log.Error("GC_SpitModeInfo_ColorCodeList_Get(...) failure.");
                return null;
            }
            return retColorCodeList;
        }

        /// <summary>
        /// Links a color code to a spit mode index. The two getters below read that link in either
        /// direction.
        /// </summary>
        public static bool SpitModeInfo_SpitModeInfo_Update(EColorCode colorCode, int spitModeIndex)
        {
            return GC_SpitModeInfo_SpitModeInfo_Update(colorCode, spitModeIndex);
        }

        public static int SpitModeInfo_SpitModeIndex_Get(EColorCode colorCode)
        {
            return GC_SpitModeInfo_SpitModeIndex_Get(colorCode);
        }

        public static EColorCode SpitModeInfo_ColorCode_Get(int spitModeIndex)
        {
            return GC_SpitModeInfo_ColorCode_Get(spitModeIndex);
        }

        /// <summary>
        /// Same byte-buffer and ASCII-decoding scheme as the purge display name: empty string on
        /// failure or zero length, with no logging.
        /// </summary>
        public static string SpitModeInfo_DisplayName_Get(EColorCode colorCode)
        {
            int displayNameLen = 0;
            if (!GC_SpitModeInfo_DisplayName_Get(colorCode, IntPtr.Zero, ref displayNameLen))
            {
                return string.Empty;
            }

            if (displayNameLen <= 0)
            {
                return string.Empty;
            }

            byte[] displayNameBuffer = new byte[displayNameLen];
            string displayName = string.Empty;
            var displayNameBufferHandle = GCHandle.Alloc(displayNameBuffer, GCHandleType.Pinned);
            bool rlt = GC_SpitModeInfo_DisplayName_Get(colorCode, displayNameBufferHandle.AddrOfPinnedObject(), ref displayNameLen);
            displayNameBufferHandle.Free();
            if (rlt)
            {
                displayName = System.Text.Encoding.ASCII.GetString(displayNameBuffer);
            }

            return displayName;
        }
        #endregion

        #region 清零操作

        // 序列化 组喷弃墨索引绝对值和UNA之间关系
        public static bool CaliConfig_NozzleAbandon_Serialize()
        {
            return GC_CaliConfig_NozzleAbandon_Serialize();
        }

        // 返回组喷弃墨索引绝对值和UNA之间关系的UNA数量
        public static int CaliConfig_NozzleAbandon_UNA_UnitCount_Get()
        {
            return GC_CaliConfig_NozzleAbandon_UNA_UnitCount_Get();
        }

        // 组喷弃墨索引绝对值和UNA之间关系缓冲区的索引转成UNA的编号
        public static int CaliConfig_NozzleAbandon_UNA_Index2UnitId(int index)
        {
            return GC_CaliConfig_NozzleAbandon_UNA_Index2UnitId(index);
        }

        // 组喷弃墨索引绝对值和UNA之间关系缓冲区的索引获取具体的喷嘴索引列表
        public static int[] CaliConfig_NozzleAbandon_UNA_Index2AbandonNozzleIndex(int index)
        {
            // Returns the nozzle indexes for buffer position index, using the two-call pattern. A
            // failed first call or a non-positive count returns null.
            int count = 0;
            if (!GC_CaliConfig_NozzleAbandon_UNA_Index2AbandonNozzleIndex(index, IntPtr.Zero, ref count))
            {
                return null;
            }

            if (count <= 0)
            {
                return null;
            }

            int[] retBuffer = new int[count];
            var retBufferHandle = GCHandle.Alloc(retBuffer, GCHandleType.Pinned);
            bool rlt = GC_CaliConfig_NozzleAbandon_UNA_Index2AbandonNozzleIndex(index, retBufferHandle.AddrOfPinnedObject(), ref count);
            retBufferHandle.Free();
            if (!rlt)
            {
                // After a failed second call this logs and returns the allocated array anyway, so
                // callers get an array in that case, not null.
                log.Error("GC_CaliConfig_NozzleAbandon_UNA_Index2AbandonNozzleIndex(...) failure: 2");
            }
            return retBuffer;
        }

        /// <summary>
        /// Forwards the serialize flag unchanged and returns the native result.
        /// </summary>
        public static bool CaliConfig_NozzleAbandon_UNA_Param_Clear(bool serialize)
        {
            return GC_CaliConfig_NozzleAbandon_UNA_Param_Clear(serialize);
        }

        // UNA范围弃墨喷嘴
        public static int[] CaliConfig_NozzleAbandon_UNA_Param_Get(int unitId)
        {
            // Same two-call pattern as the index-based lookup, keyed by unitId: null on a failed
            // first call or a non-positive count.
            int count = 0;
            if (!GC_CaliConfig_NozzleAbandon_UNA_Param_Get(unitId, IntPtr.Zero, ref count))
            {
                return null;
            }

            if (count <= 0)
            {
                return null;
            }

            int[] retBuffer = new int[count];
            var retBufferHandle = GCHandle.Alloc(retBuffer, GCHandleType.Pinned);
            bool rlt = GC_CaliConfig_NozzleAbandon_UNA_Param_Get(unitId, retBufferHandle.AddrOfPinnedObject(), ref count);
            retBufferHandle.Free();
            if (!rlt)
            {
                log.Error("GC_CaliConfig_NozzleAbandon_UNA_Index2AbandonNozzleIndex(...) failure: 2");
            }
            return retBuffer;
        }
        #endregion


        #region config.dll

        /// <summary>
        /// Every import below uses Cdecl, so the caller clears the stack and each signature has to
        /// match the native export exactly. With no CharSet given, string arguments are marshaled
        /// as null-terminated ANSI strings, and bool results are read as a four-byte Win32 BOOL.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_ActualHeadLayout_GroupCount_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static double GC_ActualHeadLayout_GroupSpace_mm_Get(int groupIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ActualHeadLayout_GroupSpace_mm_Set(int groupIndex, double space_mm);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_ActualHeadLayout_HeadCount_Get(int groupIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static double GC_ActualHeadLayout_HeadSpace_mm_Get(int groupIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ActualHeadLayout_HeadSpace_mm_Set(int groupIndex, double space_mm);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ActualHeadLayout_ShowUIHeadSpace();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_ActualHeadLayout_UnitCount_Get(int groupIndex, int headIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_ActualHeadLayout_UnitId_Get(int groupIndex, int headIndex, int unitIndex);

        /// <summary>
        /// The ref struct is marshaled by address, so SActualHeadLayoutInfo_Unit's field layout has
        /// to match the native structure.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_ActualHeadLayout_UnitInfo_Get(int unitId, ref SActualHeadLayoutInfo_Unit unit_data);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_NozzleAbandon_Serialize();

        /// <summary>
        /// The buffer/count pairs in this block follow one convention: IntPtr.Zero asks for the
        /// count, and a real address receives up to count elements.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_NozzleAbandon_UNA_Index2AbandonNozzleIndex(int index, IntPtr buffer, ref int count);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_CaliConfig_NozzleAbandon_UNA_Index2UnitId(int index);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_NozzleAbandon_UNA_Param_Clear(bool serialize);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_CaliConfig_NozzleAbandon_UNA_Param_Get(int unitId, IntPtr buffer, ref int count);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_CaliConfig_NozzleAbandon_UNA_UnitCount_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_DeviceDriveParam_ControlColumnCount_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DeviceDriveParam_DisplayAsCheckBox_Get();

        /// <summary>
        /// Here displayNameLen counts bytes, since the wrappers pass byte arrays as the buffer.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DeviceDriveParam_DriveIndex_2_DisplayName(int driveIndex, IntPtr buffer, ref int displayNameLen);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DeviceDriveParam_DriveParamIndexList_Get(IntPtr buffer, ref int count);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DeviceDriveParam_GroupName_Get(IntPtr buffer, ref int displayNameLen);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_DeviceDriveParam_PrintingSignal_output_Get();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_DeviceDriveParam_PrintingSignal_output_Set(int deviceIndex);

        /// <summary>
        /// Both strings go out as ANSI copies; the native side never sees the managed strings
        /// themselves.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_FileVersion_GetMaxVersion(string dirFullPath, string fileName);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_FileVersion_SetVersion(string dirFullPath, string fileName, int version);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_GeneralConfigTool_CleanParam_Add(string fileFullPath, EPWCConfigCleanType cleanType, string nameKey);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_GeneralConfigTool_CleanParam_Copy(string fileFullPath, EPWCConfigCleanType cleanType_src, int cleanParamIndex_src, EPWCConfigCleanType cleanType_dst);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_GeneralConfigTool_CleanParam_Count(string fileFullPath, EPWCConfigCleanType cleanType);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_GeneralConfigTool_CleanParam_Exist(string fileFullPath, EPWCConfigCleanType cleanType, string name_key);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_GeneralConfigTool_CleanParam_MoveDown(string fileFullPath, EPWCConfigCleanType cleanType, string nameKey);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_GeneralConfigTool_CleanParam_MoveUp(string fileFullPath, EPWCConfigCleanType cleanType, string nameKey);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_GeneralConfigTool_CleanParam_Remove(string fileFullPath, EPWCConfigCleanType cleanType, int subItemIndex);

        /// <summary>
        /// The buffer is filled with two-byte chars by the wrapper's convention, and lenOfName
        /// counts chars, not bytes.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_GeneralConfigTool_NameKey_Get(string fileFullPath, EPWCConfigCleanType cleanType, int subItemIndex, IntPtr buffer, ref int lenOfName);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_GeneralConfigTool_NameKey_Update(string fileFullPath, EPWCConfigCleanType cleanType, string name_key, string name_key_New);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_GeneralConfigTool_OperationParam_Add(string fileFullPath, EPWCConfigCleanType cleanType, int cleanParamIndex, EPWCOperationType type, IntPtr paramBuffer, int paramBufferLen);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_GeneralConfigTool_OperationParam_Count(string fileFullPath, EPWCConfigCleanType cleanType, int cleanParamIndex);

        /// <summary>
        /// The buffer is an address supplied by the caller, so this variant needs the size query
        /// before the fill, unlike the PWCConfigTool read below.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_GeneralConfigTool_OperationParam_Get(string fileFullPath, EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex, ref EPWCOperationType type, IntPtr buffer, ref int paramBufferLen);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_GeneralConfigTool_OperationParam_MoveDown(string fileFullPath, EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_GeneralConfigTool_OperationParam_MoveUp(string fileFullPath, EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_GeneralConfigTool_OperationParam_Remove(string fileFullPath, EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex);

        /// <summary>
        /// A zero address with a zero length is how the wrapper sends an operation that has no
        /// parameter bytes.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_GeneralConfigTool_OperationParam_Set(string fileFullPath, EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex, EPWCOperationType type, IntPtr paramBuf, int paramBufLen);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_InkSensor_SubTank_InkTankParamList_Get(IntPtr buffer, ref int count);

        /// <summary>
        /// len is an element count of SInkTankParam structs, matching the array length sent by the
        /// wrapper.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_InkSensor_SubTank_InkTankParamList_Set(IntPtr buf, int len);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCConfigTool_CleanParam_Add(EPWCConfigCleanType cleanType, string nameKey);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCConfigTool_CleanParam_Copy(EPWCConfigCleanType cleanType_src, int cleanParamIndex_src, EPWCConfigCleanType cleanType_dst);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_PWCConfigTool_CleanParam_Count(EPWCConfigCleanType cleanType);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCConfigTool_CleanParam_Exist(EPWCConfigCleanType cleanType, string name_key);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCConfigTool_CleanParam_MoveDown(EPWCConfigCleanType cleanType, string nameKey);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCConfigTool_CleanParam_MoveUp(EPWCConfigCleanType cleanType, string nameKey);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCConfigTool_CleanParam_Remove(EPWCConfigCleanType cleanType, int subItemIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCConfigTool_NameKey_Update(EPWCConfigCleanType cleanType, string name_key, string name_key_New);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCConfigTool_OperationParam_Add(EPWCConfigCleanType cleanType, int cleanParamIndex, EPWCOperationType type, IntPtr paramBuffer, int paramBufferLen);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_PWCConfigTool_OperationParam_Count(EPWCConfigCleanType cleanType, int cleanParamIndex);

        /// <summary>
        /// ref IntPtr makes the native side hand back its own address in one call, and the wrapper
        /// copies from that address rather than supplying a buffer.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCConfigTool_OperationParam_Get(EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex, ref EPWCOperationType type, ref IntPtr paramBuffer, ref int paramBufferLen);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCConfigTool_OperationParam_MoveDown(EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCConfigTool_OperationParam_MoveUp(EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCConfigTool_OperationParam_Remove(EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex);

        /// <summary>
        /// The buffer must stay pinned for the whole call; the wrapper frees the handle only after
        /// this returns.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PWCConfigTool_OperationParam_Set(EPWCConfigCleanType cleanType, int cleanParamIndex, int operationIndex, EPWCOperationType type, IntPtr buffer, int paramBufferLen);

        /// <summary>
        /// lenOfRealFullPath counts chars, since the wrapper's buffer is a char array.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PreviewFilePath_Get(string ripFilePath, IntPtr buffer, ref int lenOfRealFullPath);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PreviewFilePath_Remove(string ripFilePath);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PurgeInk_ColorCodeList_Get(IntPtr buffer, ref int count);

        /// <summary>
        /// The enum return is marshaled as its underlying integer, so any native value comes back
        /// as an EColorCode, named or not.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static EColorCode GC_PurgeInk_ColorCode_Get(int controlDeviceIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_PurgeInk_ControlDeviceIndex_Get(EColorCode colorCode);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PurgeInk_DisplayName_Get(EColorCode colorCode, IntPtr buffer, ref int displayNameLen);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_PurgeInk_PurgeInfo_Update(EColorCode colorCode, int controlDeviceIndex);

        /// <summary>
        /// ref struct parameters are passed by address in both directions, letting the Get import
        /// fill the caller's struct and the Set import read it.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_SensorConfig_AutoMediaPositionParam_Get(ref SAutoMediaPositionParam param);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_SensorConfig_AutoMediaPositionParam_Set(ref SAutoMediaPositionParam param);

        /// <summary>
        /// sensorCount counts whole structs, so the native side writes sensorCount × the struct
        /// size in bytes.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_SensorConfig_SensorConfigParam_Get(IntPtr buffer, ref int sensorCount);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_SensorConfig_SensorConfigParam_Get_Single(int sensorIndex, ref SSensorConfigParam param);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_SensorConfig_SensorConfigParam_Update(ref SSensorConfigParam param);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_SensorConfig_SensorIndex_Get(IntPtr buffer, ref int sensorCount);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_SensorConfig_SensorParam_Emergency_Get(ref SCertainSensorParam retParam);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_SensorConfig_SensorParam_Emergency_Set(ref SCertainSensorParam param);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_SensorConfig_SensorParam_ExistInk_Get(ref SCertainSensorParam retParam);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_SensorConfig_SensorParam_ExistInk_Set(ref SCertainSensorParam param);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_SensorConfig_SensorParam_ExistMedia_Get(ref SCertainSensorParam retParam);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_SensorConfig_SensorParam_ExistMedia_Set(ref SCertainSensorParam param);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_SensorConfig_SensorParam_PrintStart_Get(ref SCertainSensorParam retParam);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_SensorConfig_SensorParam_PrintStart_Set(ref SCertainSensorParam param);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_SpitModeInfo_ColorCodeList_Get(IntPtr buffer, ref int count);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static EColorCode GC_SpitModeInfo_ColorCode_Get(int spitModeIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_SpitModeInfo_DisplayName_Get(EColorCode colorCode, IntPtr buffer, ref int displayNameLen);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_SpitModeInfo_SpitModeIndex_Get(EColorCode colorCode);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_SpitModeInfo_SpitModeInfo_Update(EColorCode colorCode, int spitModeIndex);

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_VelreVia_HeadIndexList_Get(IntPtr buffer, ref int count);

        /// <summary>
        /// float returns come back as single-precision values, in the units shown by the name
        /// suffixes.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static float GC_VelreVia_MaxTime_us();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static float GC_VelreVia_MaxVoltage_v();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static float GC_VelreVia_MinVoltage_v();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_VelreVia_ShowUI();

        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int GC_VelreVia_UnitId_Get(int headIndex, int unitIndex);

        /// <summary>
        /// The headIndex selects which head's unit list is counted or copied, following the
        /// buffer/count convention above.
        /// </summary>
        [DllImport("config.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static bool GC_VelreVia_UnitIndexList_Get(int headIndex, IntPtr buffer, ref int count);
        #endregion
    }
}
