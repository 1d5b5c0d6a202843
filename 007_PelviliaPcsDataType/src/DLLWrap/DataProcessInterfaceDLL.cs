/*
 * Wraps the native DataProcessInterface library: RIP file creation and validation, the print
 * lifecycle (begin, pause, resume, abort, end) and two queries that fill managed arrays. Before a
 * print starts, Print_Begin rewrites the shared calibration pattern config held by GlobalConfigDLL
 * so that its resolution, speed and bit depth fit the chosen pattern type. The array queries use
 * two calls: the first, with a null buffer, reports the needed length, and the second fills a
 * pinned managed array of that length. Most other methods forward their arguments and return the
 * native bool.
 */
using log4net;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    public class DataProcessInterfaceDLL
    {
        public static bool TestFunc(int param)
        {
            return DPI_TestFunc(param);
        }

        public static bool CreateRipFile(string fileFullPath)
        {
            return DPI_CreateRipFile(fileFullPath);
        }

        /// <summary>
        /// Reads the current calibration pattern config, resets bitsPerPixel to 1, sets xResolution
        /// and speed according to the print type, stores the config back and then starts the native
        /// print. Types absent from the switch keep the stored resolution and speed but still get 1
        /// bpp.
        /// </summary>
        public static bool Print_Begin(EPrintType printType, IntPtr detailParam)
        {
            SCaliPatternConfig caliConfig = GlobalConfigDLL.CaliConfig_Pattern_CaliPatternConfig_Get();
            caliConfig.bitsPerPixel = 1;
            // Test, CheckNozzle, Step_Basic and Step_Normal take the maximum fire resolution.
            // Step_Prepare, HeadVertical, ColorAlignment and both HeadAlignment types take the
            // maximum printer resolution. Every listed type except Bidirection uses the job's
            // selected speed.
            switch(printType)
            {
                case EPrintType.Pattern_Test:
                    caliConfig.xResolution = GlobalConfigDLL.XFireResolution_Max_Get();
                    caliConfig.speed = GlobalConfigDLL.SpeedValue_Selected_Job();
                    break;
                case EPrintType.Pattern_CheckNozzle:
                    caliConfig.xResolution = GlobalConfigDLL.XFireResolution_Max_Get();
                    caliConfig.speed = GlobalConfigDLL.SpeedValue_Selected_Job();
                    EPrinterSupportBits printerSupportBit = GlobalConfigDLL.DPOption_PrinterSupportBits_Get();
                    // Example: a printer that reports 2-bit or multiple-bit support gets a 2 bpp
                    // check-nozzle pattern; any other value keeps the 1 bpp set above.
                    if(printerSupportBit == EPrinterSupportBits._2 || printerSupportBit == EPrinterSupportBits._Multiple)
                    {
                        caliConfig.bitsPerPixel = 2;// The pattern should 2 bpp
                    }
                    break;
                case EPrintType.Pattern_Step_Prepare:
                    caliConfig.xResolution = GlobalConfigDLL.XPrinterResolution_Max_Get();
                    caliConfig.speed = GlobalConfigDLL.SpeedValue_Selected_Job();
                    break;
                case EPrintType.Pattern_Step_Basic:
                    caliConfig.xResolution = GlobalConfigDLL.XFireResolution_Max_Get();
                    caliConfig.speed = GlobalConfigDLL.SpeedValue_Selected_Job();
                    break;
                case EPrintType.Pattern_Step_Normal:
                    caliConfig.xResolution = GlobalConfigDLL.XFireResolution_Max_Get();
                    caliConfig.speed = GlobalConfigDLL.SpeedValue_Selected_Job();
                    break;
                case EPrintType.Pattern_Bidirection:
                    // Bidirection hands its preparation to PrepareParamHelper and changes neither
                    // resolution nor speed here. The caliConfig read above is still written back,
                    // with bitsPerPixel 1.
                    Pelvilia.Pcs.DataType.Tools.PrepareParamHelper.PrepareParam_Bidirection();
                    break;
                case EPrintType.Pattern_HeadVertical:
                    caliConfig.xResolution = GlobalConfigDLL.XPrinterResolution_Max_Get();
                    caliConfig.speed = GlobalConfigDLL.SpeedValue_Selected_Job();
                    break;
                case EPrintType.Pattern_ColorAlignment:
                    caliConfig.xResolution = GlobalConfigDLL.XPrinterResolution_Max_Get();
                    caliConfig.speed = GlobalConfigDLL.SpeedValue_Selected_Job();
                    break;
                case EPrintType.Pattern_HeadAlignmentH:
                    caliConfig.xResolution = GlobalConfigDLL.XPrinterResolution_Max_Get();
                    caliConfig.speed = GlobalConfigDLL.SpeedValue_Selected_Job();
                    break;
                case EPrintType.Pattern_HeadAlignmentV:
                    caliConfig.xResolution = GlobalConfigDLL.XPrinterResolution_Max_Get();
                    caliConfig.speed = GlobalConfigDLL.SpeedValue_Selected_Job();
                    break;
            }

            // The config is stored before DPI_Print_Begin, so the adjusted values are already in
            // the global config when the native print starts.
            GlobalConfigDLL.CaliConfig_Pattern_CaliPatternConfig_Set(ref caliConfig);

            return DPI_Print_Begin(printType, detailParam);
        }

        public static bool Print_Abort()
        {
            return DPI_Print_Abort();
        }

        public static bool Print_IsAbort_Get()
        {
            return DPI_Print_IsAbort_Get();
        }

        public static bool Print_Pause()
        {
            return DPI_Print_Pause();
        }

        public static bool Print_Resume()
        {
            return DPI_Print_Resume();
        }

        public static bool Print_End()
        {
            return DPI_Print_End();
        }

        /// <summary>
        /// Returns empty when the size query fails or reports no bytes. The second call writes into
        /// a pinned array, so the GC cannot move it mid-write. The whole array is decoded as ASCII,
        /// so any terminating zero bytes the native side includes stay in the string as '\0'
        /// characters.
        /// </summary>
        public static string PrintWayKeySeparatorString_Get()
        {
            int bufferLen = 0;
            if (!DPI_PrintWayKeySeparatorString_Get(IntPtr.Zero, ref bufferLen))
            {
                return string.Empty;
            }
            if (bufferLen <= 0)
            {
                return string.Empty;
            }

            byte[] byteArray = new byte[bufferLen];
            GCHandle gch = GCHandle.Alloc(byteArray, GCHandleType.Pinned);
            string retString = string.Empty;
            if (DPI_PrintWayKeySeparatorString_Get(gch.AddrOfPinnedObject(), ref bufferLen))
            {
                retString = Encoding.ASCII.GetString(byteArray);
            }

            gch.Free();
            return retString;
        }

        /// <summary>
        /// The path is passed as a UTF-16 string; the timeout and exitContext pass through
        /// unchanged.
        /// </summary>
        public static bool IsValidRipFile(string ripFileFullPath, uint millisecondTimeout, IntPtr exitContext)
        {
            return DPI_IsValidRipFile(ripFileFullPath, millisecondTimeout, exitContext);
        }

        /// <summary>
        /// Uses the same two-call pattern but counts EColorCode elements, not bytes: if the first
        /// call reports 3, a three-element array is pinned and filled. Returns null when either
        /// call fails or the count is zero or negative, so callers must check for null rather than
        /// for an empty array.
        /// </summary>
        public static EColorCode[] RipColorInfoList_Get(string ripFileFullPath)
        {
            int len = 0;
            if (!DPI_RipColorInfoList_Get(ripFileFullPath, IntPtr.Zero, ref len))
            {// Get len...
                return null;
            }
            if (len <= 0)
            {
                return null;
            }

            EColorCode[] ecolorCodeList = new EColorCode[len];
            GCHandle gch = GCHandle.Alloc(ecolorCodeList, GCHandleType.Pinned);
            if (!DPI_RipColorInfoList_Get(ripFileFullPath, gch.AddrOfPinnedObject(), ref len))
            {// Get the color array...
                ecolorCodeList = null;
            }

            gch.Free();
            return ecolorCodeList;
        }

        #region P/Invoke

        [DllImport("DataProcessInterface.DLL", EntryPoint = "DPI_TestFunc", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool DPI_TestFunc(int param);

        /// <summary>
        /// String paths in these imports are marshaled as UTF-16 (LPWStr), and bool results as one
        /// byte.
        /// </summary>
        [DllImport("DataProcessInterface.DLL", EntryPoint = "DPI_CreateRipFile", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool DPI_CreateRipFile([MarshalAs(UnmanagedType.LPWStr)] string fileFullPath);

        [DllImport("DataProcessInterface.DLL", EntryPoint = "DPI_Print_Begin", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool DPI_Print_Begin(EPrintType printType, IntPtr detailParam);

        [DllImport("DataProcessInterface.DLL", EntryPoint = "DPI_Print_Abort", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool DPI_Print_Abort();

        [DllImport("DataProcessInterface.DLL", EntryPoint = "DPI_Print_IsAbort_Get", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool DPI_Print_IsAbort_Get();

        [DllImport("DataProcessInterface.DLL", EntryPoint = "DPI_Print_Pause", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool DPI_Print_Pause();

        [DllImport("DataProcessInterface.DLL", EntryPoint = "DPI_Print_Resume", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool DPI_Print_Resume();

        [DllImport("DataProcessInterface.DLL", EntryPoint = "DPI_Print_End", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool DPI_Print_End();

        /// <summary>
        /// eleBufferLen is passed by reference, so the size query can read the required length back
        /// from it.
        /// </summary>
        [DllImport("DataProcessInterface.DLL", EntryPoint = "DPI_PrintWayKeySeparatorString_Get", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool DPI_PrintWayKeySeparatorString_Get(IntPtr eleBuffer, ref int eleBufferLen);

        [DllImport("DataProcessInterface.DLL", EntryPoint = "DPI_IsValidRipFile", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool DPI_IsValidRipFile([MarshalAs(UnmanagedType.LPWStr)] string ripFileFullPath, [MarshalAs(UnmanagedType.U4)] uint millisecondTimeout, IntPtr exitContext);

        [DllImport("DataProcessInterface.DLL", EntryPoint = "DPI_RipColorInfoList_Get", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern private bool DPI_RipColorInfoList_Get([MarshalAs(UnmanagedType.LPWStr)] string ripFileFullPath, IntPtr infoBuffer, ref int infoBufferLen);

        #endregion

        #region log4net

        private static ILog _log;

        /// <summary>
        /// Created on first access and named after the declaring type.
        /// </summary>
        private static ILog log
        {
            get
            {
                if (_log == null)
                {
                    _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString());
                }
                return _log;
            }
        }

        #endregion
    }
}
