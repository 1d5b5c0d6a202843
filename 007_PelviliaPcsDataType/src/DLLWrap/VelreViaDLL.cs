/*
 * Exposes VelreVia.dll as static methods that write, read, import and export wave and Mn data,
 * read and write voltages, and set or get fire offset and division count, addressed by head index
 * and unit index. Managed arrays are pinned with GCHandle only for the length of one native call
 * and then released. The native side receives their addresses and element counts. Reads of
 * variable-length data call the native function twice: first with a null buffer to learn the
 * count, then with a pinned array of that size. The voltage list is instead copied into a block of
 * unmanaged memory. Failures come back as false or null, and the read helpers also log them.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
	public class VelreViaDLL
	{
		/// <summary>
		/// The native side gets the address and element count of each buffer. The wrapper pins both
		/// arrays, so neither moves during the call.
		/// </summary>
		[DllImport("VelreVia.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool RW_WriteWave_Start(IntPtr waveDataBuffer, int waveDataCount, IntPtr headIndexBuffer, int headIndexCount);

		[DllImport("VelreVia.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool RW_WriteWave_Abort();

		[DllImport("VelreVia.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool RW_WriteWave_IsRunning();

		[DllImport("VelreVia.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool RW_WriteWave_WaitExit(UInt32 millisecondTimeout);

		[DllImport("VelreVia.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool RW_WriteWave_OneUnit(IntPtr waveDataBuffer, int waveDataCount, int headIndex, int unitIndex);

		/// <summary>
		/// The count is passed by reference. The wrapper first calls with a zero pointer and reads
		/// the count back, then calls again with a buffer of that size.
		/// </summary>
		[DllImport("VelreVia.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool RW_ReadWave_OneUnit([MarshalAs(UnmanagedType.I4)]int headIndex, [MarshalAs(UnmanagedType.I4)]int unitIndex, IntPtr waveDataBuffer, [MarshalAs(UnmanagedType.I4)]ref int waveDataCount, UInt32 millisecondTimeout, IntPtr exitContext);

		[DllImport("VelreVia.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool RW_ReadVoltage_OneUnit([MarshalAs(UnmanagedType.I4)]int headIndex, [MarshalAs(UnmanagedType.I4)]int unitIndex, ref float voltage, [MarshalAs(UnmanagedType.U4)]uint millisecondTimeout, IntPtr exitContext);

		[DllImport("VelreVia.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool RW_WriteVoltage_OneUnit([MarshalAs(UnmanagedType.I4)]int headIndex, [MarshalAs(UnmanagedType.I4)]int unitIndex, [MarshalAs(UnmanagedType.R4)]float voltage, [MarshalAs(UnmanagedType.U4)]uint millisecondTimeout, IntPtr exitContext);

		[DllImport("VelreVia.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool RW_WriteVoltage_OneHead(int headIndex, IntPtr unitVoltageBuffer, [MarshalAs(UnmanagedType.I4)]int unitVoltageCount, [MarshalAs(UnmanagedType.U4)]uint millisecondTimeout, IntPtr exitContext);

		[DllImport("VelreVia.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool RW_WriteMnData(int headIndex, IntPtr mnDataBuffer, int mnDataCount);

		[DllImport("VelreVia.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool RW_ReadMnData(int headIndex, IntPtr mnDataBuffer, ref int mnDataCount);

		/// <summary>
		/// Import and export take the XML path as an ANSI string (LPStr), while
		/// RipFileInkQuantity.dll takes its path as UTF-16. Import also has no timeout or
		/// exit-context arguments.
		/// </summary>
		[DllImport("VelreVia.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool RW_WaveAndMnData_Import(int headIndex, [MarshalAs(UnmanagedType.LPStr)]string xmlFileFullPath);

		[DllImport("VelreVia.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool RW_WaveAndMnData_Export([MarshalAs(UnmanagedType.I4)]int headIndex, [MarshalAs(UnmanagedType.LPStr)]string xmlFileFullPath, [MarshalAs(UnmanagedType.U4)]uint millisecondTimeout, IntPtr exitContext);

		[DllImport("VelreVia.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool RW_FireOffset_Set([MarshalAs(UnmanagedType.I4)]int headIndex, [MarshalAs(UnmanagedType.I4)]int fireOffset, [MarshalAs(UnmanagedType.U4)]uint millisecondTimeout, IntPtr exitContext);

		[DllImport("VelreVia.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool RW_FireOffset_Get([MarshalAs(UnmanagedType.I4)]int headIndex, [MarshalAs(UnmanagedType.I4)]ref int fireOffset, [MarshalAs(UnmanagedType.U4)]uint millisecondTimeout, IntPtr exitContext);

		[DllImport("VelreVia.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool RW_DivisionCount_Set([MarshalAs(UnmanagedType.I4)]int headIndex, [MarshalAs(UnmanagedType.I4)]int divisionCount, [MarshalAs(UnmanagedType.U4)]uint millisecondTimeout, IntPtr exitContext);

		[DllImport("VelreVia.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool RW_DivisionCount_Get([MarshalAs(UnmanagedType.I4)]int headIndex, [MarshalAs(UnmanagedType.I4)]ref int divisionCount, [MarshalAs(UnmanagedType.U4)]uint millisecondTimeout, IntPtr exitContext);


		private static log4net.ILog _log;
		/// <summary>
		/// The logger is created lazily on first access, in the same way as in the ink-quantity
		/// wrapper.
		/// </summary>
		private static log4net.ILog log
		{
			get {
				if (_log == null)
					_log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString());
				return _log;
			}
		}


		public static bool WriteWave_Start(SWaveData[] waveDataBuffer, int[] headIndexBuffer)
		{
			// Pinning stops the garbage collector from moving either array while native code reads
			// from the raw addresses. Both handles are freed as soon as the call returns, so the
			// arrays are no longer pinned after that point.
			var waveDataBufferHandle = GCHandle.Alloc(waveDataBuffer, GCHandleType.Pinned);
			var headIndexBufferHandle = GCHandle.Alloc(headIndexBuffer, GCHandleType.Pinned);
			// Element counts come from the array lengths, not byte sizes. For example, 4 SWaveData
			// entries and 2 head indices pass 4 and 2.
			bool rlt = RW_WriteWave_Start(waveDataBufferHandle.AddrOfPinnedObject(), waveDataBuffer.Length,
			                              headIndexBufferHandle.AddrOfPinnedObject(), headIndexBuffer.Length);
			waveDataBufferHandle.Free();
			headIndexBufferHandle.Free();
			return rlt;
		}

		public static bool WriteWave_Abort()
		{
			return RW_WriteWave_Abort();
		}


		public static bool WriteWave_IsRunning()
		{
			return RW_WriteWave_IsRunning();
		}

		public static bool WriteWave_WaitExit(UInt32 millisecondTimeout)
		{
			return RW_WriteWave_WaitExit(millisecondTimeout);
		}


		public static bool WriteWave_OneUnit(SWaveData[] waveDataBuffer, int headIndex, int unitIndex)
		{
			// This pins only the wave array, because the head and unit are plain integers.
			var waveDataBufferHandle = GCHandle.Alloc(waveDataBuffer, GCHandleType.Pinned);
			bool rlt = RW_WriteWave_OneUnit(waveDataBufferHandle.AddrOfPinnedObject(), waveDataBuffer.Length, headIndex, unitIndex);
			waveDataBufferHandle.Free();
			return rlt;
		}


		public static SWaveData[] ReadWave_OneUnit(int headIndex, int unitIndex, UInt32 millisecondTimeout, IntPtr exitContext)
		{
			int count = 0;
			// This first call passes IntPtr.Zero as the buffer, so it only asks for the element
			// count. For example, if count comes back as 3, three SWaveData entries are allocated
			// and filled by the second call.
			if (RW_ReadWave_OneUnit(headIndex, unitIndex, IntPtr.Zero, ref count, millisecondTimeout, exitContext) == false)
			{
				log.Error("RW_ReadWave_OneUnit(...) failure.");
				return null;
			}
			else if (count <= 0)
				return null;

			SWaveData[] buffer = new SWaveData[count];
			var bufferHandle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
			// The second call uses the same timeout and exit context as the first, so the whole
			// read can wait up to twice the timeout.
			bool rlt = RW_ReadWave_OneUnit(headIndex, unitIndex, bufferHandle.AddrOfPinnedObject(), ref count, millisecondTimeout, exitContext);
			bufferHandle.Free();
			if (rlt == false)
			{
				log.Error("RW_ReadWave_OneUnit(...) failure.");
				return null;
			}

			return buffer;
		}


		public static bool ReadVoltage_OneUnit(int headIndex, int unitIndex, ref float voltage, UInt32 millisecondTimeout, IntPtr exitContext)
		{
			return RW_ReadVoltage_OneUnit(headIndex, unitIndex, ref voltage, millisecondTimeout, exitContext);
		}


		/// <summary>
		/// This forwards to the native single-unit setter. The float is marshalled as a four-byte
		/// real (R4).
		/// </summary>
		public static bool WriteVoltage_OneUnit(int headIndex, int unitIndex, float voltage, UInt32 millisecondTimeout, IntPtr exitContext)
		{
			return RW_WriteVoltage_OneUnit(headIndex, unitIndex, voltage, millisecondTimeout, exitContext);
		}


		public static bool WriteVoltage_OneHead(int headIndex, List<SUnitVoltage_Ralvirix> unitVoltageList, UInt32 millisecondTimeout, IntPtr exitContext)
		{
			// A null or empty list is treated as success, and no native call is made.
			if (unitVoltageList == null || unitVoltageList.Count <= 0)
				return true;

			// This allocates one contiguous unmanaged block sized as struct size times count. For
			// example, with an 8-byte struct and 3 entries it allocates 24 bytes, and the entries
			// are written at offsets 0, 8 and 16.
			IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SUnitVoltage_Ralvirix)) * unitVoltageList.Count);
			for(int i = 0; i < unitVoltageList.Count; i++)
				Marshal.StructureToPtr(unitVoltageList[i], ptr + i * Marshal.SizeOf(typeof(SUnitVoltage_Ralvirix)), false);
			
			bool retVal = RW_WriteVoltage_OneHead(headIndex, ptr, unitVoltageList.Count, millisecondTimeout, exitContext);
			// The block is freed straight after the native call, so native code must not keep the
			// pointer.
			Marshal.FreeHGlobal(ptr);
			
			return retVal;
		}


		public static bool WriteMnData(int headIndex, SMnData[] mnDataBuffer)
		{
			// Unlike the wave writers, a null or empty array returns false without calling native
			// code.
			if (mnDataBuffer == null || mnDataBuffer.Length == 0)
				return false;

			// This is the same pin, call and free pattern as the wave writers. The count passed is
			// mnDataBuffer.Length.
			var mnDataBufferHandle = GCHandle.Alloc(mnDataBuffer, GCHandleType.Pinned);
			bool rlt = RW_WriteMnData(headIndex, mnDataBufferHandle.AddrOfPinnedObject(), mnDataBuffer.Length);
			mnDataBufferHandle.Free();
			return rlt;
		}


		public static SMnData[] ReadMnData(int headIndex)
		{
			int count = 0;
			// This is the same two-call pattern as ReadWave_OneUnit: a zero pointer first to get
			// the count, then a pinned array of that size.
			if (RW_ReadMnData(headIndex, IntPtr.Zero, ref count) == false)
			{
				log.Error("RW_ReadMnData(...) failure.");
				return null;
			}
			else if (count <= 0)
				return null;

			SMnData[] buffer = new SMnData[count];
			var bufferHandle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
			bool rlt = RW_ReadMnData(headIndex, bufferHandle.AddrOfPinnedObject(), ref count);
			bufferHandle.Free();
			if (rlt == false)
			{
				log.Error("RW_ReadMnData(...) failure.");
				return null;
			}

			return buffer; 
		}


		public static bool WaveAndMnData_Import(int headIndex, string xmlFileFullPath)
		{
			return RW_WaveAndMnData_Import(headIndex, xmlFileFullPath);
		}


		public static bool WaveAndMnData_Export(int headIndex, string xmlFileFullPath, UInt32 millisecondTimeout, IntPtr exitContext)
		{
			return RW_WaveAndMnData_Export(headIndex, xmlFileFullPath, millisecondTimeout, exitContext);
		}


		/// <summary>
		/// The fire offset and division count pairs forward to their native setters and getters.
		/// Each getter fills its ref argument, which the caller should use only when the call
		/// returns true.
		/// </summary>
		public static bool FireOffset_Set(int headIndex, int fireOffset, UInt32 millisecondTimeout, IntPtr exitContext)
		{
			return RW_FireOffset_Set(headIndex, fireOffset, millisecondTimeout, exitContext);
		}

		public static bool FireOffset_Get(int headIndex, ref int fireOffset, UInt32 millisecondTimeout, IntPtr exitContext)
		{
			return RW_FireOffset_Get(headIndex, ref fireOffset, millisecondTimeout, exitContext);
		}


		public static bool DivisionCount_Set(int headIndex, int divisionCount, UInt32 millisecondTimeout, IntPtr exitContext)
		{
			return RW_DivisionCount_Set(headIndex, divisionCount, millisecondTimeout, exitContext);
		}

		public static bool DivisionCount_Get(int headIndex, ref int divisionCount, UInt32 millisecondTimeout, IntPtr exitContext)
		{
			return RW_DivisionCount_Get(headIndex, ref divisionCount, millisecondTimeout, exitContext);
		}

	}
}
