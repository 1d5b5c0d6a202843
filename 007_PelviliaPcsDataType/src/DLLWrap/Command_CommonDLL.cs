/*
 * Each public method forwards to a Cdecl entry point of Command_Common.dll and adds only what the
 * native side needs around the call. Buffers handed over by address are pinned with GCHandle for
 * the length of the call and freed right after. The three head-parameter queries use two native
 * calls: the first, with a null pointer, returns the count, and the second fills a pinned array of
 * that size. The EEPROM helpers build four-byte values out of single-byte reads and writes. The
 * bottom-device helpers convert between device indexes and bit masks.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// Static wrapper over Command_Common.dll, the commands every board type answers: board type
    /// and firmware, EEPROM, motor positions, sensors, bottom devices and the settings kept on
    /// the board. The board calls take a timeout in milliseconds and an exit context; paths are
    /// passed as UTF-16 strings.
    /// </summary>
    public static class Command_CommonDLL
    {
        /// <summary>
        /// Created on first use and named after the declaring type. It is used for the error lines
        /// of the EEPROM and head-parameter helpers.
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

        private static ILog _log;

        #region Board

        /// <summary>
        /// Returns the native result as it is; no managed state is set here.
        /// </summary>
        public static bool Initialize()
        {
            return CmdC_Initialize();
        }

        /// <summary>
        /// Returns the raw 16-bit board type with no success flag.
        /// </summary>
        public static UInt16 HeadBoardType_Get()
        {
            return CmdC_HeadBoardType_Get();
        }

        /// <summary>
        /// Answers without a timeout or exit context, like the other board queries that take no
        /// arguments.
        /// </summary>
        public static bool BoardIni_ConnectFlag_Get()
        {
            return CmdC_BoardIni_ConnectFlag_Get();
        }

        /// <summary>
        /// firmwareVersion is filled in place by the native call.
        /// </summary>
        public static bool FirmwareVersion_Get(ref SFirmwareVersion firmwareVersion)
        {
            return CmdC_FirmwareVersion_Get(ref firmwareVersion);
        }

        /// <summary>
        /// The language crosses as a four-byte int, its ordinal in ELanguageType, so English is 1.
        /// </summary>
        public static bool LanguageType_Set(ELanguageType languageType, UInt32 milliseconds, IntPtr exitContext)
        {
            return CmdC_LanguageType_Set(languageType, milliseconds, exitContext);
        }

        /// <summary>
        /// mac is passed by reference as a four-byte int and overwritten with the value read.
        /// </summary>
        public static bool BoardMac_Read(ref EMacAddress mac, UInt32 milliseconds, IntPtr exitContext)
        {
            return CmdC_BoardMac_Read(ref mac, milliseconds, exitContext);
        }

        /// <summary>
        /// mac goes by value as a four-byte int, its EMacAddress ordinal.
        /// </summary>
        public static bool BoardMac_Write(EMacAddress mac, UInt32 milliseconds, IntPtr exitContext)
        {
            return CmdC_BoardMac_Write(mac, milliseconds, exitContext);
        }

        public static bool ExistAutoReportPacket(UInt32 milliseconds, IntPtr exitContext)
        {
            return CmdC_ExistAutoReportPacket(milliseconds, exitContext);
        }

        /// <summary>
        /// Reads the configuration data kept on the board into the file fileFullPath.
        /// </summary>
        public static bool ConfigData_Read_2_File(string fileFullPath, UInt32 milliseconds, IntPtr exitContext)
        {
            return CmdC_ConfigData_Read_2_File(fileFullPath, milliseconds, exitContext);
        }

        /// <summary>
        /// Writes configuration data to the board. The bytes are pinned for the call; null or
        /// empty data returns false without a native call.
        /// </summary>
        public static bool ConfigData_Write(byte[] data, UInt32 milliseconds, IntPtr exitContext)
        {
            // Rejected before pinning, so the native side is never called with a null or
            // zero-length buffer.
            if (data == null || data.Length == 0)
            {
                return false;
            }

            // Pinned so the garbage collector cannot move the array while native code reads it
            // through the raw address.
            GCHandle pinArray = GCHandle.Alloc(data, GCHandleType.Pinned);
            bool ret = CmdC_ConfigData_Write(pinArray.AddrOfPinnedObject(), data.Length, milliseconds, exitContext);
            // Freed only after the call returns; freeing it earlier would let the array move under
            // the native read.
            pinArray.Free();
            return ret;
        }

        #endregion

        #region EEprom

        public static bool EEprom_Read(UInt16 address, UInt32 milliseconds, IntPtr exitContext, out byte value)
        {
            // Set before the call because a ref argument must be definitely assigned; it also
            // means a failed read gives 0 if the native side leaves the byte alone.
            value = 0;
            return CmdC_EEprom_Read(address, milliseconds, exitContext, ref value);
        }

        public static bool EEprom_Write(UInt16 address, byte value, UInt32 milliseconds, IntPtr exitContext)
        {
            return CmdC_EEprom_Write(address, value, milliseconds, exitContext);
        }

        /// <summary>
        /// Reads the four bytes from startAddress as a little-endian UInt32: the byte at
        /// startAddress is the lowest. The first failed read returns false and value 0.
        /// </summary>
        public static bool EEprom_Read_LittleEndian_UInt32(UInt16 startAddress, out UInt32 value, UInt32 milliseconds, IntPtr exitContext)
        {
            value = 0;
            for (int i = 0; i < 4; i++)
            {
                byte oneByte;
                // The UInt16 cast wraps in the default unchecked context, so a startAddress of
                // 65534 reads 65534, 65535, 0 and 1.
                if (!EEprom_Read((UInt16)(startAddress + i), milliseconds, exitContext, out oneByte))
                {
                    log.Error("EEprom_Read(" + (startAddress + i) + ")");
                    // Cleared so that a failure never returns the bytes read before it.
                    value = 0;
                    return false;
                }
                // Byte i lands in bits 8i to 8i+7. Example: the bytes 0x78, 0x56, 0x34 and 0x12 at
                // startAddress through startAddress+3 give 0x12345678.
                value |= (UInt32)oneByte << (8 * i);
            }

            return true;
        }

        /// <summary>
        /// Writes value as four little-endian bytes from startAddress, lowest byte first. The
        /// first failed write returns false; the bytes before it stay written.
        /// </summary>
        public static bool EEprom_Write_LittleEndian_UInt32(UInt16 startAddress, UInt32 value, UInt32 milliseconds, IntPtr exitContext)
        {
            for (int i = 0; i < 4; i++)
            {
                // The cast keeps the low eight bits of value shifted right by 8i. Example:
                // 0x12345678 writes 0x78, 0x56, 0x34 and 0x12 to four ascending addresses.
                if (!EEprom_Write((UInt16)(startAddress + i), (byte)(value >> (8 * i)), milliseconds, exitContext))
                {
                    log.Error("EEprom_Write(" + (startAddress + i) + ")");
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Common head param

        /// <summary>
        /// Size-then-fill. On success with no types, true is returned and the array is left as
        /// it was.
        /// </summary>
        public static bool CommonHeadParam_ExportedType_Get(ref int[] exportedTypeArray)
        {
            int count = 0;
            // The null buffer asks the native side only for the count.
            if (!CmdC_CommonHeadParam_ExportedType_Get(IntPtr.Zero, ref count))
            {
                log.Error("CmdC_CommonHeadParam_ExportedType_Get(...) 1");
                return false;
            }

            // A count of zero or less is treated as an empty success, and the caller's array is
            // left untouched.
            if (count <= 0)
            {
                return true;
            }

            int[] buffer = new int[count];
            // Pinned so the native side can write through the raw address without the array
            // moving.
            var bufferHandle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            // count goes in again by reference. The array keeps the length from the first call,
            // whatever the second call puts into count.
            bool rlt = CmdC_CommonHeadParam_ExportedType_Get(bufferHandle.AddrOfPinnedObject(), ref count);
            bufferHandle.Free();
            if (!rlt)
            {
                log.Error("CmdC_CommonHeadParam_ExportedType_Get(...) 2");
                return false;
            }

            // Assigned only on full success, so a failure leaves the caller's array as it was.
            exportedTypeArray = buffer;
            return true;
        }

        /// <summary>
        /// Size-then-fill: the head ids that have parameters of exportedType. On success with no
        /// heads, true is returned and the array is left as it was.
        /// </summary>
        public static bool CommonHeadParam_HeadId_Get(int exportedType, ref int[] headIdArray)
        {
            // Same two-call pattern as CommonHeadParam_ExportedType_Get, with exportedType passed
            // to both calls.
            int count = 0;
            if (!CmdC_CommonHeadParam_HeadId_Get(exportedType, IntPtr.Zero, ref count))
            {
                log.Error("CmdC_CommonHeadParam_HeadId_Get(...) 1");
                return false;
            }

            if (count <= 0)
            {
                return true;
            }

            int[] buffer = new int[count];
            var bufferHandle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            bool rlt = CmdC_CommonHeadParam_HeadId_Get(exportedType, bufferHandle.AddrOfPinnedObject(), ref count);
            bufferHandle.Free();
            if (!rlt)
            {
                log.Error("CmdC_CommonHeadParam_HeadId_Get(...) 2");
                return false;
            }

            headIdArray = buffer;
            return true;
        }

        /// <summary>
        /// Size-then-fill: the parameter bytes of one head. On success with no bytes, true is
        /// returned and the array is left as it was.
        /// </summary>
        public static bool CommonHeadParam_Get(int exportedType, int headId, ref byte[] bufferArray)
        {
            // Same two calls; here count is a length in bytes, because the buffer is a byte array.
            int count = 0;
            if (!CmdC_CommonHeadParam_Get(exportedType, headId, IntPtr.Zero, ref count))
            {
                log.Error("CmdC_CommonHeadParam_Get(...) 1");
                return false;
            }

            if (count <= 0)
            {
                return true;
            }

            byte[] buffer = new byte[count];
            var bufferHandle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            bool rlt = CmdC_CommonHeadParam_Get(exportedType, headId, bufferHandle.AddrOfPinnedObject(), ref count);
            bufferHandle.Free();
            if (!rlt)
            {
                log.Error("CmdC_CommonHeadParam_Get(...) 2");
                return false;
            }

            // Assigned only after the second call succeeds.
            bufferArray = buffer;
            return true;
        }

        /// <summary>
        /// The buffer that param points to must stay pinned until the call returns.
        /// </summary>
        public static bool CommonHeadParam_Set(ref SCommonHeadParam param, UInt32 milliseconds, IntPtr exitContext)
        {
            // Forwarded unchanged. The wrapper does not pin anything itself, because the struct
            // carries only the buffer's address and length.
            return CmdC_CommonHeadParam_Set(ref param, milliseconds, exitContext);
        }

        #endregion

        #region Motor

        /// <summary>
        /// Acceleration distance of X, in pixels.
        /// </summary>
        public static float AccelerateDistance_Get()
        {
            return CmdC_AccelerateDistance_Get();
        }

        /// <summary>
        /// Returns the float itself, with no success flag, timeout or exit context. The X position
        /// getters and the Z pulse getter below return their values in the same way.
        /// </summary>
        public static float AccelerateDistance_mm_Get()
        {
            return CmdC_AccelerateDistance_mm_Get();
        }

        /// <summary>
        /// Takes an exit context but no timeout, unlike the board setters around it.
        /// </summary>
        public static bool AccelerateDistance_Set(int distance, int accelerate, IntPtr exitContext)
        {
            return CmdC_AccelerateDistance_Set(distance, accelerate, exitContext);
        }

        /// <summary>
        /// A larger acceleration distance used while calibrating; 0 goes back to the normal one.
        /// </summary>
        public static bool AccDistance_pixel_4Calibration_Set(int distance_pixel)
        {
            // Takes neither a timeout nor an exit context.
            return CmdC_AccDistance_pixel_4Calibration_Set(distance_pixel);
        }

        public static bool MotorPosition_Get(ref int position, EMotorIdType motorId)
        {
            // motorId crosses as a four-byte int, its ordinal in EMotorIdType (X is 1), and
            // position is written in place.
            return CmdC_MotorPosition_Get(ref position, motorId);
        }

        /// <summary>
        /// Position of X in pulses; readFromBoard false answers from the cached value.
        /// </summary>
        public static bool MotorPosition_X_Get(ref int position, bool readFromBoard, UInt32 milliseconds, IntPtr exitContext)
        {
            return CmdC_MotorPosition_X_Get(ref position, readFromBoard, milliseconds, exitContext);
        }

        public static bool MotorPosition_Y_Get(ref int position, bool readFromBoard, UInt32 milliseconds, IntPtr exitContext)
        {
            // Same contract as MotorPosition_X_Get, for the Y axis.
            return CmdC_MotorPosition_Y_Get(ref position, readFromBoard, milliseconds, exitContext);
        }

        public static float MotorPosition_X_mm_Get()
        {
            return CmdC_MotorPosition_X_mm_Get();
        }

        public static int MotorPosition_X_pixel_Get()
        {
            return CmdC_MotorPosition_X_pixel_Get();
        }

        public static int MotorPosition_Z_Pulse_Get()
        {
            return CmdC_MotorPosition_Z_Pulse_Get();
        }

        /// <summary>
        /// End point of X in pulses; readFromBoard false answers from the cached value.
        /// </summary>
        public static bool LimitPosition_X_Get(ref int position, bool readFromBoard, UInt32 milliseconds, IntPtr exitContext)
        {
            return CmdC_LimitPosition_X_Get(ref position, readFromBoard, milliseconds, exitContext);
        }

        public static bool LimitPosition_X_2_EEprom(int position, UInt32 milliseconds, IntPtr exitContext)
        {
            // position is handed over as a plain int, with the given timeout and exit context;
            // nothing is kept on the managed side.
            return CmdC_LimitPosition_X_2_EEprom(position, milliseconds, exitContext);
        }

        /// <summary>
        /// The speed Z goes to its origin with, apart from the move parameters of the other moves.
        /// </summary>
        public static bool MotorSpeed_Z_GotoOrigin_Get(ref int freq, UInt32 milliseconds, IntPtr exitContext)
        {
            return CmdC_MotorSpeed_Z_GotoOrigin_Get(ref freq, milliseconds, exitContext);
        }

        public static bool MotorSpeed_Z_GotoOrigin_Set(int freq, UInt32 milliseconds, IntPtr exitContext)
        {
            // freq goes across as a plain int with no range check here;
            // MotorSpeed_Z_GotoOrigin_Get reads it back through a ref.
            return CmdC_MotorSpeed_Z_GotoOrigin_Set(freq, milliseconds, exitContext);
        }

        #endregion

        #region Sensor

        public static bool BottomSensorExistSignal(int sensorIndex)
        {
            // sensorIndex is passed through unchecked, and the answer comes back with no timeout.
            // InkSensorExistSignal has the same shape.
            return CmdC_BottomSensorExistSignal(sensorIndex);
        }

        public static bool InkSensorExistSignal(int sensorIndex)
        {
            return CmdC_InkSensorExistSignal(sensorIndex);
        }

        public static bool ExistMedia()
        {
            // Takes no arguments and returns the native answer directly.
            return CmdC_ExistMedia();
        }

        /// <summary>
        /// Whether the media sensor is over media now.
        /// </summary>
        public static bool IsMediaArea_Get()
        {
            return CmdC_IsMediaArea_Get();
        }

        #endregion

        #region Bottom device

        /// <summary>
        /// The bottom devices are addressed one bit each: device index i is bit i of a combine
        /// value, so the value of several devices is the OR of their values.
        /// </summary>
        public static UInt32 ControlBottomDevice_Index_2_Value(int index)
        {
            // C# keeps only the low five bits of a 32-bit shift count. So index 3 gives 8, while
            // index 32 gives 1 again, the same as index 0.
            return (UInt32)1 << index;
        }

        /// <summary>
        /// The device indexes whose bits are set in combineValue, lowest first; an empty array
        /// for 0.
        /// </summary>
        public static int[] ControlBottomDevice_CombineValue_2_Index(UInt32 combineValue)
        {
            List<int> indexList = new List<int>();
            // Tests all 32 bits against the single-bit masks. Example: 0x0A has bits 1 and 3 set
            // and gives [1, 3].
            for (int i = 0; i < 32; i++)
            {
                if ((combineValue & ControlBottomDevice_Index_2_Value(i)) != 0)
                {
                    indexList.Add(i);
                }
            }

            return indexList.ToArray();
        }

        public static bool ControlBottomDevice_Single(int index, UInt32 milliseconds, IntPtr exitContext)
        {
            // Takes the device index itself, not its bit value.
            return CmdC_ControlBottomDevice_Single(index, milliseconds, exitContext);
        }

        /// <summary>
        /// Drives the devices of combineValue together.
        /// </summary>
        public static bool ControlBottomDevice_Multiple(UInt32 combineValue, UInt32 milliseconds, IntPtr exitContext)
        {
            return CmdC_ControlBottomDevice_Multiple(combineValue, milliseconds, exitContext);
        }

        public static bool ControlBottomDevice_Release_All(UInt32 milliseconds, IntPtr exitContext)
        {
            // Takes no device argument; the one native call covers every device.
            return CmdC_ControlBottomDevice_Release_All(milliseconds, exitContext);
        }

        #endregion

        #region Spit

        public static bool SpitParam_Get(out SSpitParam param)
        {
            // Starts from a default struct because the native call takes it by reference and fills
            // it in.
            param = new SSpitParam();
            return CmdC_SpitParam_Get(ref param);
        }

        public static bool SpitParam_Set(ref SSpitParam param)
        {
            // param is passed by reference, so the native side may write back into it.
            return CmdC_SpitParam_Set(ref param);
        }

        #endregion

        #region P/Invoke

        /// <summary>
        /// Every import here uses Cdecl. Each bool return is marshalled as one byte instead of the
        /// four-byte Win32 BOOL that bool uses by default.
        /// </summary>
        [DllImport("Command_Common.dll", EntryPoint = "CmdC_Initialize", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_Initialize();

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_HeadBoardType_Get", CallingConvention = CallingConvention.Cdecl)]
        static extern private UInt16 CmdC_HeadBoardType_Get();

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_BoardIni_ConnectFlag_Get", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_BoardIni_ConnectFlag_Get();

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_FirmwareVersion_Get", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_FirmwareVersion_Get(ref SFirmwareVersion firmwareVersion);

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_LanguageType_Set", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_LanguageType_Set([MarshalAs(UnmanagedType.I4)] ELanguageType languageType, UInt32 milliseconds, IntPtr exitContext);

        /// <summary>
        /// The enum is marshalled as I4 even when passed by reference, so the native side sees a
        /// pointer to a four-byte int.
        /// </summary>
        [DllImport("Command_Common.dll", EntryPoint = "CmdC_BoardMac_Read", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_BoardMac_Read([MarshalAs(UnmanagedType.I4)] ref EMacAddress mac, UInt32 milliseconds, IntPtr exitContext);

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_BoardMac_Write", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_BoardMac_Write([MarshalAs(UnmanagedType.I4)] EMacAddress mac, UInt32 milliseconds, IntPtr exitContext);

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_ExistAutoReportPacket", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_ExistAutoReportPacket(UInt32 milliseconds, IntPtr exitContext);

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_ConfigData_Read_2_File", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_ConfigData_Read_2_File([MarshalAs(UnmanagedType.LPWStr)] string fileFullPath, UInt32 milliseconds, IntPtr exitContext);

        /// <summary>
        /// data is a raw address that the caller keeps pinned, and dataLen is its length in bytes.
        /// </summary>
        [DllImport("Command_Common.dll", EntryPoint = "CmdC_ConfigData_Write", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_ConfigData_Write(IntPtr data, int dataLen, UInt32 milliseconds, IntPtr exitContext);

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_EEprom_Read", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_EEprom_Read(UInt16 address, UInt32 milliseconds, IntPtr exitContext, ref byte value);

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_EEprom_Write", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_EEprom_Write(UInt16 address, byte value, UInt32 milliseconds, IntPtr exitContext);

        /// <summary>
        /// buffer may be IntPtr.Zero to ask for the count only; the wrappers above use this for
        /// their first call.
        /// </summary>
        [DllImport("Command_Common.dll", EntryPoint = "CmdC_CommonHeadParam_ExportedType_Get", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_CommonHeadParam_ExportedType_Get(IntPtr buffer, ref int count);

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_CommonHeadParam_HeadId_Get", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_CommonHeadParam_HeadId_Get(int exportedType, IntPtr buffer, ref int count);

        /// <summary>
        /// bufferLen is in and out: the first call reports the byte count, and the second call gets
        /// it back with the buffer.
        /// </summary>
        [DllImport("Command_Common.dll", EntryPoint = "CmdC_CommonHeadParam_Get", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_CommonHeadParam_Get(int exportedType, int headId, IntPtr buffer, ref int bufferLen);

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_CommonHeadParam_Set", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_CommonHeadParam_Set(ref SCommonHeadParam param, UInt32 milliseconds, IntPtr exitContext);

        /// <summary>
        /// Returns a bare float with no success flag; the int position getters below follow the
        /// same shape.
        /// </summary>
        [DllImport("Command_Common.dll", EntryPoint = "CmdC_AccelerateDistance_Get", CallingConvention = CallingConvention.Cdecl)]
        static extern private float CmdC_AccelerateDistance_Get();

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_AccelerateDistance_mm_Get", CallingConvention = CallingConvention.Cdecl)]
        static extern private float CmdC_AccelerateDistance_mm_Get();

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_AccelerateDistance_Set", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_AccelerateDistance_Set(int distance, int accelerate, IntPtr exitContext);

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_AccDistance_pixel_4Calibration_Set", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_AccDistance_pixel_4Calibration_Set(int distance_pixel);

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_MotorPosition_Get", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_MotorPosition_Get(ref int position, [MarshalAs(UnmanagedType.I4)] EMotorIdType motorId);

        /// <summary>
        /// readFromBoard is a one-byte bool on the native side as well.
        /// </summary>
        [DllImport("Command_Common.dll", EntryPoint = "CmdC_MotorPosition_X_Get", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_MotorPosition_X_Get(ref int position, [MarshalAs(UnmanagedType.I1)] bool readFromBoard, UInt32 milliseconds, IntPtr exitContext);

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_MotorPosition_Y_Get", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_MotorPosition_Y_Get(ref int position, [MarshalAs(UnmanagedType.I1)] bool readFromBoard, UInt32 milliseconds, IntPtr exitContext);

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_MotorPosition_X_mm_Get", CallingConvention = CallingConvention.Cdecl)]
        static extern private float CmdC_MotorPosition_X_mm_Get();

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_MotorPosition_X_pixel_Get", CallingConvention = CallingConvention.Cdecl)]
        static extern private int CmdC_MotorPosition_X_pixel_Get();

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_MotorPosition_Z_Pulse_Get", CallingConvention = CallingConvention.Cdecl)]
        static extern private int CmdC_MotorPosition_Z_Pulse_Get();

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_LimitPosition_X_Get", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_LimitPosition_X_Get(ref int position, [MarshalAs(UnmanagedType.I1)] bool readFromBoard, UInt32 milliseconds, IntPtr exitContext);

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_LimitPosition_X_2_EEprom", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_LimitPosition_X_2_EEprom(int position, UInt32 milliseconds, IntPtr exitContext);

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_MotorSpeed_Z_GotoOrigin_Get", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_MotorSpeed_Z_GotoOrigin_Get(ref int freq, UInt32 milliseconds, IntPtr exitContext);

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_MotorSpeed_Z_GotoOrigin_Set", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_MotorSpeed_Z_GotoOrigin_Set(int freq, UInt32 milliseconds, IntPtr exitContext);

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_BottomSensorExistSignal", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_BottomSensorExistSignal(int sensorIndex);

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_InkSensorExistSignal", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_InkSensorExistSignal(int sensorIndex);

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_ExistMedia", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_ExistMedia();

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_IsMediaArea_Get", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_IsMediaArea_Get();

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_ControlBottomDevice_Single", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_ControlBottomDevice_Single(int index, UInt32 milliseconds, IntPtr exitContext);

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_ControlBottomDevice_Multiple", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_ControlBottomDevice_Multiple(UInt32 combineValue, UInt32 milliseconds, IntPtr exitContext);

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_ControlBottomDevice_Release_All", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_ControlBottomDevice_Release_All(UInt32 milliseconds, IntPtr exitContext);

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_SpitParam_Get", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_SpitParam_Get(ref SSpitParam param);

        [DllImport("Command_Common.dll", EntryPoint = "CmdC_SpitParam_Set", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool CmdC_SpitParam_Set(ref SSpitParam param);

        #endregion
    }
}
