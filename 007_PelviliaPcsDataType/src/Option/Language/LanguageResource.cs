using System.Collections.Generic;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Common.Data;
using Pelvilia.Pcs.DataType.Option.HeadBoardOption;

namespace Pelvilia.Pcs.DataType.Option.Language
{
    public class LanguageResource
    {
        public static string GetResourceString(EStringResourceId resourceId)
        {
            return FirstConfigDLL.LocalString_StringResource_Get_W(resourceId);
        }

        #region other

        private static EnumCultureInfoId_UI EnumCultureInfoId_UI 
        {
            get
            {
                EnumCultureInfoId_UI value = EnumCultureInfoId_UI.en;
                switch (FirstConfigDLL.LanguageType_Get())
                {
                    case ELanguageType.English:
                        value = EnumCultureInfoId_UI.en;
                        break;
                    case ELanguageType.Chinese_Simplified:
                        value = EnumCultureInfoId_UI.zh_CHS;
                        break;
                    default:
                        break;
                }

                return value;
            }
        }

        public static string StringConnect(List<string> strList)
        {
            if (strList == null)
            {
                return string.Empty;
            }

            string resString = string.Empty;
            foreach (string str in strList)
            {
                if (resString.Length>0 && EnumCultureInfoId_UI != EnumCultureInfoId_UI.zh_CHS
                    && EnumCultureInfoId_UI != EnumCultureInfoId_UI.zh_CHT)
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
