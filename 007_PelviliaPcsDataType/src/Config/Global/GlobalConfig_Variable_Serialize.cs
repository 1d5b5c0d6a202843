/*
 * Persists the directory used for adding jobs in an XML file under the variable folder of the
 * current head board type and printer subtype. Instance_Create reads that file. When the file is
 * missing or cannot be read, it writes a default whose directory is the startup path. Changing
 * AddJobDirectory saves at once. The static Deserialize(XmlNode) writes a node's content to the
 * file without touching any object already created.
 */
using log4net;
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Pelvilia.Common.CustomXmlSerialize;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;
namespace Pelvilia.Pcs.DataType.Config.Global
{
    public class GlobalConfig_Variable_Serialize
    {
        private static ILog _log;
        private static ILog log
        {
            get
            {
                if (_log == null)
                {
                    _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.ToString());
                }
                return _log;
            }
        }

        public static GlobalConfig_Variable_Serialize Instance_Create()
        {
            GlobalConfig_Variable_Serialize result = null;
            // Unlike the similar loaders, a file that exists but fails to deserialize is replaced
            // by the saved defaults, and its content is lost.
            if (File.Exists(GlobalConfig_Variable_Serialize_FilePath))
            {
                Type thisClassType = MethodBase.GetCurrentMethod().DeclaringType;
                result = CustomXmlSerializeProcessor.Deserialize(GlobalConfig_Variable_Serialize_FilePath, thisClassType) as GlobalConfig_Variable_Serialize;
            }
            if (result == null)
            {
                result = new GlobalConfig_Variable_Serialize();
                result.Save();
            }
            return result;
        }

        public static string FileName
        {
            get
            {
                return "GlobalConfig_Variable_Serialize.xml";
            }
        }

        private static string GlobalConfig_Variable_Serialize_FilePath
        {
            get
            {
                return Path.Combine(Path.Combine(System.Windows.Forms.Application.StartupPath, @"AssemblyData\Variable\") + StaticHelper_Pcs.HeadBoardTypeStr_Get() + "\\" + GlobalConfigDLL.PrinterSubType_Current_Get(),
                                    FileName);
            }
        }

        public void Save()
        {
            // There is no exception handling, so a failed write propagates to the caller,
            // including calls from the AddJobDirectory setter.
            CustomXmlSerializeProcessor.Serialize(this, GlobalConfig_Variable_Serialize_FilePath);
        }

        public XmlNode Serialize(XmlDocument xmlDoc)
        {
            return CustomXmlSerializeProcessor.Serialize(this, xmlDoc);
        }

        /// <summary>
        /// Objects returned earlier by Instance_Create keep their old values; callers must call
        /// Instance_Create again to see the imported directory.
        /// </summary>
        public static void Deserialize(XmlNode rootNode)
        {
            (CustomXmlSerializeProcessor.Deserialize(rootNode, typeof(GlobalConfig_Variable_Serialize)) as GlobalConfig_Variable_Serialize).Save();
        }

        private string _addJobDirectory = System.Windows.Forms.Application.StartupPath;
        public string AddJobDirectory
        {
            get
            {
                return _addJobDirectory;
            }
            set
            {
                this._addJobDirectory = value;
                this.Save();
            }
        }
    }
}
