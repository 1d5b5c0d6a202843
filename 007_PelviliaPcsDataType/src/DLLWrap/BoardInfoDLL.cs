/*
 * Exposes the native BoardInfo.dll to managed code as one static class whose public methods mostly
 * forward to a private Cdecl import of the same name with a BI_ prefix. Calls that hand byte data
 * to the library pin the caller's array with a GCHandle for the length of the call. Calls that
 * return variable-length data call the import twice: first with a null pointer to learn the
 * length, then with a pinned array of that size. Date and hex helpers add string work on top, and
 * failed date conversions are written to a lazily created log4net logger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Pelvilia.Common.Tools;
using System.Reflection;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    /// <summary>
    /// DLL的调用类，不可以添加业务性方法
    /// </summary>
    public class BoardInfoDLL
    {
        /// <summary>
        /// Backing field for log; stays null until the getter is first read, then holds the one
        /// logger this class writes to.
        /// </summary>
        private static log4net.ILog _log;
        private static log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    // The getter is declared inside BoardInfoDLL, so DeclaringType resolves to
                    // this class and the logger is named by its full type name.
                    _log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.ToString());
                }
                return _log;
            }
        }

        /// <summary>
        /// UnmanagedType.I1 makes the marshaller read the native return as a one-byte bool; without
        /// it .NET assumes a four-byte Win32 BOOL and could misread the result. The other imports
        /// below use the same rule.
        /// </summary>
        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_TestFunc();
        public static bool TestFunc()
        {
            return BI_TestFunc();
        }

        public static void Output_UserId_EncryptValue()
        {
            Array it = Enum.GetValues(typeof(EUserId));
            foreach (object t in it)
            {
                EUserId temp = (EUserId)t;
            }
        }

        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_Initialize();
        public static bool Initialize()
        {
            return BI_Initialize();
        }

        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_UnInitialize();
        public static bool UnInitialize()
        {
            return BI_UnInitialize();
        }

        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_PasswordInfo_Get(out SPasswordInfoALL passwordInfo);
        /// <summary>
        /// out makes the struct an output-only parameter that the library fills; the bool only
        /// reports whether the call succeeded, so check it before reading passwordInfo.
        /// </summary>
        public static bool PasswordInfo_Get(out SPasswordInfoALL passwordInfo)
        {
            return BI_PasswordInfo_Get(out passwordInfo);
        }

        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_PasswordInfo_IsValid();
        public static bool PasswordInfo_IsValid()
        {
            return BI_PasswordInfo_IsValid();
        }

        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_PasswordInfo_Reset();
        public static bool PasswordInfo_Reset()
        {
            return BI_PasswordInfo_Reset();
        }

        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_Password2_Reset_IsPermitted();
        public static bool Password2_Reset_IsPermitted()
        {
            return BI_Password2_Reset_IsPermitted();
        }

        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_Password_Init_F1(IntPtr passwordBuffer, int passwordBufferLen);
        public static bool Password_Init_F1(byte[] password)
        {
            // Pinning stops the garbage collector from moving the array while the library reads
            // through the raw pointer; the handle is freed as soon as the call returns, so the
            // pointer is valid only during that call.
            GCHandle hContent = GCHandle.Alloc(password, GCHandleType.Pinned);
            bool result = BI_Password_Init_F1(hContent.AddrOfPinnedObject(), password.Length);
            hContent.Free();
            return result;
        }

        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_Password1_Init_F2(ref SPwdFixedData fixedData);
        /// <summary>
        /// ref makes the struct an in/out parameter, so the caller's values go in and the library's
        /// writes come back to the same variable.
        /// </summary>
        public static bool Password1_Init_F2(ref SPwdFixedData fixedData)
        {
            return BI_Password1_Init_F2(ref fixedData);
        }

        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_Password2_Init_F2(ref SPwdFixedData fixedData);
        public static bool Password2_Init_F2(ref SPwdFixedData fixedData)
        {
            return BI_Password2_Init_F2(ref fixedData);
        }

        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_Password2_Reset();
        public static bool Password2_Reset()
        {
            return BI_Password2_Reset();
        }

        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_Password_InputDataALL_Fixed_Get(IntPtr buffer, ref int bufferLen);
        public static bool Password_InputDataALL_Fixed_Get(out byte[] inputFixed)
        {
            inputFixed = null;
            int bufferLen = 0;
            // Sizing call: a null pointer with bufferLen 0 lets the library report the required
            // length through bufferLen; if it fails, the method returns false with inputFixed
            // still null.
            if (!BI_Password_InputDataALL_Fixed_Get(IntPtr.Zero, ref bufferLen))
            {
                return false;
            }
            // The array is sized from the first call and keeps that length even if the second call
            // writes back a different bufferLen, so the caller sees exactly the size the library
            // first reported.
            inputFixed = new byte[bufferLen];
            GCHandle hContent = GCHandle.Alloc(inputFixed, GCHandleType.Pinned);
            bool result = BI_Password_InputDataALL_Fixed_Get(hContent.AddrOfPinnedObject(), ref bufferLen);
            hContent.Free();
            return result;
        }
        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_Password_InputDataALL_Fixed_Parse(IntPtr buffer, int bufferLen, ref SPwdFixedDataALL fixedData);
        /// <summary>
        /// Raw-pointer form kept private so callers go through the byte[] overload below, which
        /// pins the buffer and supplies its length.
        /// </summary>
        private static bool Password_InputDataALL_Fixed_Parse(IntPtr buffer, int bufferLen, ref SPwdFixedDataALL fixedData)
        {
            return BI_Password_InputDataALL_Fixed_Parse(buffer, bufferLen, ref fixedData);
        }
        public static bool Password_InputDataALL_Fixed_Parse(byte[] inputFixedBuffer, ref SPwdFixedDataALL fixedData)
        {
            // The whole array is pinned and its full Length is passed, so the library parses every
            // byte the caller supplies.
            GCHandle hContent = GCHandle.Alloc(inputFixedBuffer, GCHandleType.Pinned);
            bool result = Password_InputDataALL_Fixed_Parse(hContent.AddrOfPinnedObject(), inputFixedBuffer.Length, ref fixedData);
            hContent.Free();
            return result;
        }
        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int BI_InputDataALL_ByteCount_Get();
        public static int InputDataALL_ByteCount_Get()
        {
            return BI_InputDataALL_ByteCount_Get();
        }
        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_Password1_Generate(IntPtr inputFixedBuffer, int inputFixedBufferLen, uint increaseHour, IntPtr passwordBuffer, ref int passwordBufferLen);
        /// <summary>
        /// Same two-call pattern as Password_InputDataALL_Fixed_Get, but the input buffer and
        /// increaseHour are passed on both calls so the reported length matches the password
        /// actually produced.
        /// </summary>
        public static bool Password1_Generate(byte[] inputFixedBuffer, uint increaseHour, out byte[] password)
        {
            password = null;
            int bufferLen = 0;
            // The input buffer is pinned once and the same address is reused for the sizing call
            // and the filling call.
            GCHandle hInputFixedBuffer = GCHandle.Alloc(inputFixedBuffer, GCHandleType.Pinned);
            bool result = false;
            // If the sizing call fails, result stays false and password stays null; no output
            // array is allocated.
            if (BI_Password1_Generate(hInputFixedBuffer.AddrOfPinnedObject(), inputFixedBuffer.Length, increaseHour, IntPtr.Zero, ref bufferLen))
            {
                password = new byte[bufferLen];
                GCHandle hContent = GCHandle.Alloc(password, GCHandleType.Pinned);
                result = BI_Password1_Generate(hInputFixedBuffer.AddrOfPinnedObject(), inputFixedBuffer.Length, increaseHour, hContent.AddrOfPinnedObject(), ref bufferLen);
                hContent.Free();
            }
            // Released on both paths, whether or not the sizing call succeeded, so the input
            // buffer is never left pinned after return.
            hInputFixedBuffer.Free();
            return result;
        }

        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_Password2_Generate(IntPtr inputFixedBuffer, int inputFixedBufferLen, uint increaseHour, IntPtr passwordBuffer, ref int passwordBufferLen);
        /// <summary>
        /// Mirrors Password1_Generate step for step, calling BI_Password2_Generate instead; keep
        /// the two in step when changing either.
        /// </summary>
        public static bool Password2_Generate(byte[] inputFixedBuffer, uint increaseHour, out byte[] password)
        {
            password = null;
            int bufferLen = 0;
            GCHandle hInputFixedBuffer = GCHandle.Alloc(inputFixedBuffer, GCHandleType.Pinned);
            bool result = false;
            if (BI_Password2_Generate(hInputFixedBuffer.AddrOfPinnedObject(), inputFixedBuffer.Length, increaseHour, IntPtr.Zero, ref bufferLen))
            {
                password = new byte[bufferLen];
                GCHandle hContent = GCHandle.Alloc(password, GCHandleType.Pinned);
                result = BI_Password2_Generate(hInputFixedBuffer.AddrOfPinnedObject(), inputFixedBuffer.Length, increaseHour, hContent.AddrOfPinnedObject(), ref bufferLen);
                hContent.Free();
            }
            hInputFixedBuffer.Free();
            return result;
        }

        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_Password1_Generate_F2(ref SPasswordInfo pwdInfo, IntPtr passwordBuffer, ref int passwordBufferLen);
        /// <summary>
        /// pwdInfo is passed by ref to both the sizing call and the filling call, so any change the
        /// library makes on the first call is what the second call receives.
        /// </summary>
        public static bool Password1_Generate_F2(ref SPasswordInfo pwdInfo, out byte[] password)
        {
            password = null;
            int bufferLen = 0;
            // Returning here leaves password null, which callers can use to tell a failed sizing
            // call from an empty result.
            if (!BI_Password1_Generate_F2(ref pwdInfo, IntPtr.Zero, ref bufferLen))
            {
                return false;
            }
            password = new byte[bufferLen];
            GCHandle hContent = GCHandle.Alloc(password, GCHandleType.Pinned);
            bool result = BI_Password1_Generate_F2(ref pwdInfo, hContent.AddrOfPinnedObject(), ref bufferLen);
            hContent.Free();
            return result;
        }

        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_Password2_Generate_F2(ref SPasswordInfo pwdInfo, IntPtr passwordBuffer, ref int passwordBufferLen);
        /// <summary>
        /// Mirrors Password1_Generate_F2, calling BI_Password2_Generate_F2; the null-pointer sizing
        /// call comes first, then the pinned buffer of the reported length.
        /// </summary>
        public static bool Password2_Generate_F2(ref SPasswordInfo pwdInfo, out byte[] password)
        {
            password = null;
            int bufferLen = 0;
            if (!BI_Password2_Generate_F2(ref pwdInfo, IntPtr.Zero, ref bufferLen))
            {
                return false;
            }
            password = new byte[bufferLen];
            GCHandle hContent = GCHandle.Alloc(password, GCHandleType.Pinned);
            bool result = BI_Password2_Generate_F2(ref pwdInfo, hContent.AddrOfPinnedObject(), ref bufferLen);
            hContent.Free();
            return result;
        }

        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_Password_Add(IntPtr passwordBuffer, int passwordBufferLen);
        public static bool Password_Add(byte[] password)
        {
            // Pinned only for the duration of BI_Password_Add; the whole array length is passed as
            // the password length.
            GCHandle hContent = GCHandle.Alloc(password, GCHandleType.Pinned);
            bool result = BI_Password_Add(hContent.AddrOfPinnedObject(), password.Length);
            hContent.Free();
            return result;
        }


        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_DateTime2FormatDate(int year, int month, int day, ref uint formatDate);
        public static bool DateTime2FormatDate(int year, int month, int day, ref uint formatDate)
        {
            return BI_DateTime2FormatDate(year, month, day, ref formatDate);
        }
        /// <summary>
        /// Convenience overload that never reports failure to the caller: it logs an error and
        /// returns formatDate as left after the call, which is 0 if the library did not write it.
        /// </summary>
        public static uint DateTime2FormatDate(DateTime dateTime)
        {
            uint formatDate = 0;
            if (!DateTime2FormatDate(dateTime.Year, dateTime.Month, dateTime.Day, ref formatDate))
            {
                log.Error("DateTime2FormatDate(...)");
            }
            return formatDate;
        }
        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_FormatDate2DateTime(uint formatDate, ref int year, ref int month, ref int day);
        public static bool FormatDate2DateTime(uint formatDate, ref int year, ref int month, ref int day)
        {
            return BI_FormatDate2DateTime(formatDate, ref year, ref month, ref day);
        }
        public static string FormatDate2DateTimeString(uint formatDate)
        {
            int year = 0;
            int month = 0;
            int day = 0;
            // On failure only an error is logged; the fields keep whatever the library left, so if
            // it wrote nothing the string is "0-0-0".
            if (!FormatDate2DateTime(formatDate, ref year, ref month, ref day))
            {
                log.Error("FormatDate2DateTime");
            }
            // Parts are not zero-padded: year 1, month 3, day 5 give "1-3-5", not "0001-03-05".
            return year.ToString() + "-" + month.ToString() + "-" + day.ToString();
        }

        /// <summary>
        /// 将字节数组转化为字符串
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string ByteArray2HexString(byte[] password)
        {
            // Each byte becomes two upper-case hex digits, so {0x0A, 0xFF} gives "0AFF"; an empty
            // array gives an empty string, and a null array throws NullReferenceException from the
            // foreach.
            string result = string.Empty;
            foreach (Byte item in password)
            {
                result += item.ToString("X2");
            }
            return result;
        }

        /// <summary>
        /// Inverse of ByteArray2HexString: "0AFF" becomes {0x0A, 0xFF}. Null or empty input throws
        /// CustomApplicationException, an odd length throws ArgumentException, and a pair that is
        /// not hex makes byte.Parse throw FormatException.
        /// </summary>
        public static byte[] HexString2ByteArray(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                throw new CustomApplicationException("Null or Empty");
            }
            if (str.Length % 2 != 0)
            {
                throw new ArgumentException("Param length is invalid.");
            }
            List<byte> bytesList = new List<byte>();
            while (str.Length > 0)
            {
                // Consumes two characters per loop and shortens str by the same two, so the loop
                // ends after Length / 2 bytes; the even-length check above guarantees Substring(0,
                // 2) never runs past the end.
                string byteString = str.Substring(0, 2);
                bytesList.Add(byte.Parse(byteString, System.Globalization.NumberStyles.HexNumber));
                str = str.Substring(2);
            }
            return bytesList.ToArray();
        }

        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_SpecialOperate_IsMatch();
        public static bool SpecialOperate_IsMatch()
        {
            return BI_SpecialOperate_IsMatch();
        }

        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_CurrentPasswordTime_IsAvailable();
        public static bool CurrentPasswordTime_IsAvailable()
        {
            return BI_CurrentPasswordTime_IsAvailable();
        }

        /// <summary>
        /// U4 marks the native return as an unsigned 32-bit value, matching the uint the wrapper
        /// hands back.
        /// </summary>
        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U4)]
        private static extern uint BI_UnlimitedPassword_AuthorizationHour_Get();
        public static uint UnlimitedPassword_AuthorizationHour_Get()
        {
            return BI_UnlimitedPassword_AuthorizationHour_Get();
        }

        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_PrintArea_Complete_Get(out double area);
        /// <summary>
        /// The bool reports success; area should be read only when it is true.
        /// </summary>
        public static bool PrintArea_Complete_Get(out double area)
        {
            return BI_PrintArea_Complete_Get(out area);
        }

        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_PrintArea_Complete_Clear();
        public static bool PrintArea_Complete_Clear()
        {
            return BI_PrintArea_Complete_Clear();
        }

        /// <summary>
        /// R8 passes area_Add to the library as an 8-byte floating-point value, the same width as a
        /// C# double.
        /// </summary>
        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_PrintArea_Complete_Add([MarshalAs(UnmanagedType.R8)] double area_Add);
        public static bool PrintArea_Complete_Add(double area_Add)
        {
            return BI_PrintArea_Complete_Add(area_Add);
        }

        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_PrintArea_Cancel_Get(out double area);
        /// <summary>
        /// Read side of the cancel counter; it pairs with PrintArea_Cancel_Clear and
        /// PrintArea_Cancel_Add below in the same way the Complete methods pair above.
        /// </summary>
        public static bool PrintArea_Cancel_Get(out double area)
        {
            return BI_PrintArea_Cancel_Get(out area);
        }

        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_PrintArea_Cancel_Clear();
        public static bool PrintArea_Cancel_Clear()
        {
            return BI_PrintArea_Cancel_Clear();
        }

        [DllImport("BoardInfo.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool BI_PrintArea_Cancel_Add([MarshalAs(UnmanagedType.R8)] double area_Add);
        /// <summary>
        /// Forwards the value unchanged; any check on negative or non-finite amounts is left to the
        /// library.
        /// </summary>
        public static bool PrintArea_Cancel_Add(double area_Add)
        {
            return BI_PrintArea_Cancel_Add(area_Add);
        }
    }
}
