using log4net;
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// Static wrapper over NetworkCommon.dll, the packet layer between the PC and the boards:
    /// the board's MAC address, test packets of print data and band information, and the
    /// voltage correction of a head.
    /// </summary>
    public static class NetworkCommonDLL
    {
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

        public static bool Initialize()
        {
            return NC_Initialize();
        }

        /// <summary>
        /// Size-then-fill: the first call asks only for the length. Null when either call fails
        /// or the board reports no address.
        /// </summary>
        public static byte[] BoardMac_Address_Get()
        {
            int len = 0;
            if (!NC_BoardMac_Address_Get(IntPtr.Zero, ref len))
            {
                log.Error("NC_BoardMac_Address_Get(...) 1");
                return null;
            }

            if (len <= 0)
            {
                return null;
            }

            byte[] address = new byte[len];
            var addressHandle = GCHandle.Alloc(address, GCHandleType.Pinned);
            bool rlt = NC_BoardMac_Address_Get(addressHandle.AddrOfPinnedObject(), ref len);
            addressHandle.Free();
            if (!rlt)
            {
                log.Error("NC_BoardMac_Address_Get(...) 2");
                return null;
            }

            return address;
        }

        /// <summary>
        /// Sends one packet of print data for the given band and frame. The bytes are pinned for
        /// the call; an empty array is sent as a null pointer with length 0.
        /// </summary>
        public static bool SendPacket_PrintData(UInt32 bandIndex, UInt32 frameIndex, byte[] data, bool correctCheckSum)
        {
            if (data == null || data.Length == 0)
            {
                return NC_SendPacket_PrintData(bandIndex, frameIndex, IntPtr.Zero, 0, correctCheckSum);
            }

            GCHandle pinArray = GCHandle.Alloc(data, GCHandleType.Pinned);
            bool ret = NC_SendPacket_PrintData(bandIndex, frameIndex, pinArray.AddrOfPinnedObject(), data.Length, correctCheckSum);
            pinArray.Free();
            return ret;
        }

        /// <summary>
        /// Sets the target band and frame count; the four refs come back with the board's target
        /// and current values.
        /// </summary>
        public static bool SendPacket_BandDataInfo_Target(UInt32 bandIndex, UInt32 frameCount,
            ref UInt32 target_BandIndex, ref UInt32 target_FrameCount, ref UInt32 current_BandIndex, ref UInt32 current_FrameIndex)
        {
            return NC_SendPacket_BandDataInfo_Target(bandIndex, frameCount, ref target_BandIndex, ref target_FrameCount, ref current_BandIndex, ref current_FrameIndex);
        }

        public static bool SendPacket_BandDataInfo_Check(ref UInt32 target_BandIndex, ref UInt32 target_FrameCount, ref UInt32 current_BandIndex, ref UInt32 current_FrameIndex)
        {
            return NC_SendPacket_BandDataInfo_Check(ref target_BandIndex, ref target_FrameCount, ref current_BandIndex, ref current_FrameIndex);
        }

        public static bool SendPacket_BandDataInfo_Clear(ref UInt32 unit_Group, ref UInt32 unit_Start, ref UInt32 unit_End, ref UInt32 channel)
        {
            return NC_SendPacket_BandDataInfo_Clear(ref unit_Group, ref unit_Start, ref unit_End, ref channel);
        }

        /// <summary>
        /// Writes the correction factors of both voltage channels of one head.
        /// </summary>
        public static bool VoltageCorrect(UInt32 headId, UInt32 a, UInt16 b, UInt32 c, UInt16 d)
        {
            return NC_VoltageCorrect(headId, a, b, c, d);
        }

        #region P/Invoke

        [DllImport("NetworkCommon.dll", EntryPoint = "NC_Initialize", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool NC_Initialize();

        [DllImport("NetworkCommon.dll", EntryPoint = "NC_BoardMac_Address_Get", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool NC_BoardMac_Address_Get(IntPtr buffer, ref int bufferLen);

        [DllImport("NetworkCommon.dll", EntryPoint = "NC_SendPacket_PrintData", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool NC_SendPacket_PrintData(UInt32 bandIndex, UInt32 frameIndex, IntPtr data, int dataLen, [MarshalAs(UnmanagedType.I1)] bool correctCheckSum);

        [DllImport("NetworkCommon.dll", EntryPoint = "NC_SendPacket_BandDataInfo_Target", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool NC_SendPacket_BandDataInfo_Target(UInt32 bandIndex, UInt32 frameCount,
            ref UInt32 target_BandIndex, ref UInt32 target_FrameCount, ref UInt32 current_BandIndex, ref UInt32 current_FrameIndex);

        [DllImport("NetworkCommon.dll", EntryPoint = "NC_SendPacket_BandDataInfo_Check", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool NC_SendPacket_BandDataInfo_Check(ref UInt32 target_BandIndex, ref UInt32 target_FrameCount, ref UInt32 current_BandIndex, ref UInt32 current_FrameIndex);

        [DllImport("NetworkCommon.dll", EntryPoint = "NC_SendPacket_BandDataInfo_Clear", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool NC_SendPacket_BandDataInfo_Clear(ref UInt32 unit_Group, ref UInt32 unit_Start, ref UInt32 unit_End, ref UInt32 channel);

        [DllImport("NetworkCommon.dll", EntryPoint = "NC_VoltageCorrect", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool NC_VoltageCorrect(UInt32 headId, UInt32 a, UInt16 b, UInt32 c, UInt16 d);

        #endregion
    }
}
