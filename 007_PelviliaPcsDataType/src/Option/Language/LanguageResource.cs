/*
 * Fetches localized strings from FirstConfigDLL by resource id. It also joins string lists for
 * display, with spaces between the parts except when the UI language is Chinese.
 */
using System.Collections.Generic;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Common.Data;

namespace Pelvilia.Pcs.DataType.Option.Language
{
    public class LanguageResource
    {
        public static string GetResourceString(EStringResourceId resourceId)
        {
            return FirstConfigDLL.LocalString_StringResource_Get_W(resourceId);
        }

        #region other

        /// <summary>
        /// Any configured language other than English and Simplified Chinese falls back to English.
        /// The Chinese_Traditional check in StringConnect therefore never matches through this
        /// mapping.
        /// </summary>
        private static EnumCultureInfoId_UI EnumCultureInfoId_UI 
        {
            get
            {
                EnumCultureInfoId_UI value = EnumCultureInfoId_UI.English;
                switch (FirstConfigDLL.LanguageType_Get())
                {
                    case ELanguageType.English:
                        value = EnumCultureInfoId_UI.English;
                        break;
                    case ELanguageType.Chinese_Simplified:
                        value = EnumCultureInfoId_UI.Chinese_Simplified;
                        break;
                    default:
                        break;
                }

                return value;
            }
        }

        public static string StringConnect(List<string> strList)
        {
            // A null list gives an empty string, and an empty list does too, through the loop
            // below.
            if (strList == null)
            {
                return string.Empty;
            }

            string resString = string.Empty;
            foreach (string str in strList)
            {
                // The language is read again for each item. Example: ["Print", "Done"] gives
                // "Print Done" in English and "PrintDone" in Simplified Chinese. No space is
                // placed before the first part.
                if (resString.Length>0 && EnumCultureInfoId_UI != EnumCultureInfoId_UI.Chinese_Simplified
                    && EnumCultureInfoId_UI != EnumCultureInfoId_UI.Chinese_Traditional)
                {
                    resString += " ";
                }

                resString += str;
            }

            return resString;
        }

        #endregion
    }
}
