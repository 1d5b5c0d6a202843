/*
 * Exposes four native functions from RipFileInkQuantity.dll as static methods for an ink-quantity
 * calculation on a RIP file: start it for a file path with a sub-thread count, abort it, wait for
 * it to exit within a timeout, and read the result into an SCalculateInkQuantity. Each public
 * method forwards straight to its import, so the order of calls is left to the caller and the
 * native library.
 */
using System.Runtime.InteropServices;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
	public class RipFileInkQuantityDLL
	{
		/// <summary>
		/// The I1 return marshalling reads the native result as a one-byte bool instead of the
		/// default four-byte Win32 BOOL. The path is passed as a UTF-16 string.
		/// </summary>
		[DllImport("RipFileInkQuantity.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool RFIQ_CalculateInkQuantity_Start([MarshalAs(UnmanagedType.LPWStr)]string ripFileFullPath, [MarshalAs(UnmanagedType.I4)]int subThreadCount);

		[DllImport("RipFileInkQuantity.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool RFIQ_CalculateInkQuantity_Abort();

		[DllImport("RipFileInkQuantity.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool RFIQ_CalculateInkQuantity_WaitExit([MarshalAs(UnmanagedType.U4)]uint timeout_ms);

		[DllImport("RipFileInkQuantity.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool RFIQ_CalculateInkQuantity_Get(ref SCalculateInkQuantity result);


		private static log4net.ILog _log;
		/// <summary>
		/// The logger is created on first use and named after the declaring type, which is found by
		/// reflection.
		/// </summary>
		private static log4net.ILog log
		{
			get {
				if (_log == null)
					_log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString());
				return _log;
			}
		}


		public static bool CalculateInkQuantity_Start(string ripFileFullPath, int subThreadCount)
		{
			return RFIQ_CalculateInkQuantity_Start(ripFileFullPath, subThreadCount);
		}


		public static bool CalculateInkQuantity_Abort()
		{
			return RFIQ_CalculateInkQuantity_Abort();
		}

		public static bool CalculateInkQuantity_WaitExit(uint timeout_ms)
		{
			return RFIQ_CalculateInkQuantity_WaitExit(timeout_ms);
		}

		public static SCalculateInkQuantity CalculateInkQuantity_Get()
		{
			SCalculateInkQuantity result = new SCalculateInkQuantity();
			// On failure only an error is logged and the default-initialised struct is still
			// returned, so the return value alone cannot tell a failed read from an all-default
			// result.
			if (RFIQ_CalculateInkQuantity_Get(ref result) == false)
				log.Error("RFIQ_CalculateInkQuantity_Get(...) failure.");
			return result;
		}
	}
}
