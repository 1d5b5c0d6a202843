/*
 * Exposes configuration values held by the native FirstConfig.dll: font name and size, length
 * unit, language, software MAC address and mode, an authorization structure, and localized string
 * resources. Most public methods forward a single native call and return its value or success flag
 * unchanged. Methods that return strings use a two-call pattern: ask for the length with a null
 * buffer, allocate and pin a buffer of that size, let native code fill it, then convert it to a
 * .NET string. A failed size query yields an empty string rather than an exception. A failed
 * authorization read is logged and the structure is still returned.
 */
using log4net;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Common.Tools;

namespace Pelvilia.Pcs.DataType.DLLWrap
{
    public class FirstConfigDLL
    {
        /// <summary>
        /// Created lazily on first access and named after the declaring class, FirstConfigDLL.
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

        #region Option-Basic

        /// <summary>
        /// Called with IntPtr.Zero so that eleBufferLen is set to the required length, then again
        /// with a buffer of that length.
        /// </summary>
        [DllImport("FirstConfig.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FC_OptionBasic_FontName_Get")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool FC_OptionBasic_FontName_Get(
            IntPtr eleBuffer,
            ref int eleBufferLen);

        /// <summary>
        /// LPWStr sends the string as a null-terminated UTF-16 pointer.
        /// </summary>
        [DllImport("FirstConfig.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FC_OptionBasic_FontName_Set")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool FC_OptionBasic_FontName_Set(
           [MarshalAs(UnmanagedType.LPWStr)] string fontName);

        [DllImport("FirstConfig.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FC_OptionBasic_FontSize_Get")]
        private static extern float FC_OptionBasic_FontSize_Get();

        [DllImport("FirstConfig.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FC_OptionBasic_FontSize_Set")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool FC_OptionBasic_FontSize_Set(float fontSize);

        /// <summary>
        /// The enum is marshalled as a four-byte integer, so the native values must match
        /// ELengthUnit's numeric values.
        /// </summary>
        [DllImport("FirstConfig.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FC_OptionBasic_LengthUnit_Get")]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern ELengthUnit FC_OptionBasic_LengthUnit_Get();

        [DllImport("FirstConfig.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FC_OptionBasic_LengthUnit_Set")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool FC_OptionBasic_LengthUnit_Set(
            [MarshalAs(UnmanagedType.I4)] ELengthUnit unit);

        #endregion

        #region None-import Property

        [DllImport("FirstConfig.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FC_NoneImportProperty_LanguageType_Get")]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern ELanguageType FC_NoneImportProperty_LanguageType_Get();

        [DllImport("FirstConfig.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FC_NoneImportProperty_LanguageType_Set")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool FC_NoneImportProperty_LanguageType_Set(ELanguageType type);

        #endregion

        #region Network-Common

        [DllImport("FirstConfig.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FC_NetworkCommon_SoftwareMac_Address_Get")]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern EMacAddress FC_NetworkCommon_SoftwareMac_Address_Get();

        [DllImport("FirstConfig.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FC_NetworkCommon_SoftwareMac_Address_Set")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool FC_NetworkCommon_SoftwareMac_Address_Set(EMacAddress address);

        /// <summary>
        /// Whether the MAC address comes from the software setting or from the board.
        /// </summary>
        [DllImport("FirstConfig.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FC_NetworkCommon_SoftwareMac_Mode_Get")]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern ESoftwareMacMode FC_NetworkCommon_SoftwareMac_Mode_Get();

        [DllImport("FirstConfig.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FC_NetworkCommon_SoftwareMac_Mode_Set")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool FC_NetworkCommon_SoftwareMac_Mode_Set(ESoftwareMacMode mode);

        #endregion

        #region Common-Basic

        /// <summary>
        /// The structure is passed by reference, so native code writes straight into the caller's
        /// SAuthorizationConfig.
        /// </summary>
        [DllImport("FirstConfig.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FC_CommonBasic_AuthorizationConfig_Get")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool FC_CommonBasic_AuthorizationConfig_Get(
            ref SAuthorizationConfig config);

        #endregion

        #region Local-String

        /// <summary>
        /// The narrow variant: FC_LocalString_StringResource_Get fills a byte buffer, and its
        /// length is counted in bytes.
        /// </summary>
        [DllImport("FirstConfig.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FC_LocalString_StringResource_Get")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool FC_LocalString_StringResource_Get(
            EStringResourceId resourceId,
            IntPtr buffer,
            ref int bufferLen);

        /// <summary>
        /// The wide variant: the length is treated as a count of UTF-16 chars, since the caller
        /// allocates char[bufferLen].
        /// </summary>
        [DllImport("FirstConfig.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FC_LocalString_StringResource_Get_W")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool FC_LocalString_StringResource_Get_W(
            EStringResourceId resourceId,
            IntPtr buffer,
            ref int bufferLen);
        #endregion

        #region Option-Basic

        /// <summary>
        /// Returns string.Empty if the size query fails or reports a non-positive length.
        /// </summary>
        public static string FontName_Get()
        {
            string ret = string.Empty;
            int arraySize = 0;
            if (!FC_OptionBasic_FontName_Get(IntPtr.Zero, ref arraySize))
            {
                return ret;
            }
            if (arraySize <= 0)
            {
                return ret;
            }
            char[] param = new char[arraySize];
            GCHandle pinArray = GCHandle.Alloc(param, GCHandleType.Pinned);
            // The result of the fill call is not checked. The char array starts zeroed, so if this
            // call fails, Array2String receives an all-zero buffer.
            FC_OptionBasic_FontName_Get(pinArray.AddrOfPinnedObject(), ref arraySize);
            pinArray.Free();
            ret = StaticHelper.Array2String(param, string.Empty);
            return ret;
        }

        /// <summary>
        /// The managed string is marshalled to UTF-16 as the import declares. The native success
        /// flag is returned unchanged.
        /// </summary>
        public static bool FontName_Set(string fontName)
        {
            return FC_OptionBasic_FontName_Set(fontName);
        }

        public static float FontSize_Get()
        {
            return FC_OptionBasic_FontSize_Get();
        }

        public static bool FontSize_Set(float fontSize)
        {
            return FC_OptionBasic_FontSize_Set(fontSize);
        }

        public static ELengthUnit LengthUnit_Get()
        {
            return FC_OptionBasic_LengthUnit_Get();
        }

        public static bool LengthUnit_Set(ELengthUnit unit)
        {
            return FC_OptionBasic_LengthUnit_Set(unit);
        }


        #endregion

        #region None-import Property

        public static ELanguageType LanguageType_Get()
        {
            return FC_NoneImportProperty_LanguageType_Get();
        }

        public static bool LanguageType_Set(ELanguageType type)
        {
            return FC_NoneImportProperty_LanguageType_Set(type);
        }

        #endregion

        #region Network-Common

        public static EMacAddress NetworkCommon_SoftwareMac_Address_Get()
        {
            return FC_NetworkCommon_SoftwareMac_Address_Get();
        }

        public static bool NetworkCommon_SoftwareMac_Address_Set(EMacAddress address)
        {
            return FC_NetworkCommon_SoftwareMac_Address_Set(address);
        }

        public static ESoftwareMacMode NetworkCommon_SoftwareMac_Mode_Get()
        {
            return FC_NetworkCommon_SoftwareMac_Mode_Get();
        }

        public static bool NetworkCommon_SoftwareMac_Mode_Set(ESoftwareMacMode mode)
        {
            return FC_NetworkCommon_SoftwareMac_Mode_Set(mode);
        }

        #endregion

        #region Common-Basic

        /// <summary>
        /// A failed native read is only logged. The structure is returned either way, holding
        /// defaults or whatever native code wrote, so callers cannot tell a failure from a real
        /// value.
        /// </summary>
        public static SAuthorizationConfig CommonBasic_AuthorizationConfig_Get()
        {
            SAuthorizationConfig ret = new SAuthorizationConfig();
            if (!FC_CommonBasic_AuthorizationConfig_Get(ref ret))
            {
                log.Error($"FC_CommonBasic_AuthorizationConfig_Get(...)");
            }
            return ret;
        }

        #endregion

        #region Local-String

        /// <summary>
        /// Returns string.Empty if the size query fails, the length is non-positive, or the fill
        /// call fails.
        /// </summary>
        public static string LocalString_StringResource_Get(EStringResourceId resourceId)
        {
            int bufferLen = 0;
            if (!FC_LocalString_StringResource_Get(resourceId, IntPtr.Zero, ref bufferLen))
            {
                return string.Empty;
            }
            if (bufferLen <= 0)
            {
                return string.Empty;
            }

            // The buffer size is the byte count the native side reported in the first call.
            byte[] dataBuff = new byte[bufferLen];

            string ret = string.Empty;

            GCHandle pinArray = GCHandle.Alloc(dataBuff, GCHandleType.Pinned);
            if (FC_LocalString_StringResource_Get(resourceId, pinArray.AddrOfPinnedObject(), ref bufferLen))
            {
                // Every byte is decoded, including any terminating zeros. For example, a 6-byte
                // buffer holding "Hello" and a zero byte gives "Hello\0". ASCII decoding turns
                // bytes above 127 into '?'.
                ret  = System.Text.Encoding.ASCII.GetString(dataBuff);
            }
            pinArray.Free();

            return ret;
        }

        /// <summary>
        /// Same flow as the narrow version, but on a char buffer sized by the reported char count.
        /// </summary>
        public static string LocalString_StringResource_Get_W(EStringResourceId resourceId)
        {
            int bufferLen = 0;
            if (!FC_LocalString_StringResource_Get_W(resourceId, global::System.IntPtr.Zero, ref bufferLen))
            {
                return string.Empty;
            }
            if (bufferLen <= 0)
            {
                return string.Empty;
            }
            global::System.Char[] dataBuff = new System.Char[bufferLen];

            string ret = string.Empty;

            GCHandle pinArray = GCHandle.Alloc(dataBuff, GCHandleType.Pinned);
            if (FC_LocalString_StringResource_Get_W(resourceId, pinArray.AddrOfPinnedObject(), ref bufferLen))
            {
                // string.Join joins each char of the array with no separator. Like the byte
                // version, it keeps every element, so trailing '\0' chars stay in the result.
                ret = string.Join(string.Empty, dataBuff);
            }
            pinArray.Free();

            return ret;
        }

        #endregion
    }
}
