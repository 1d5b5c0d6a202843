/*
 * Holds two UI sizes in an XML file under a folder chosen by the current head board type and
 * printer subtype. Instance_Create reads that file, or writes a default object first when the file
 * is missing. Serialize and Deserialize move the same settings through a larger XML document, and
 * Deserialize writes them to the file. Unlike the other settings files, Save here does not catch
 * exceptions.
 */
using System;
using System.Reflection;
using System.IO;
using System.Windows.Forms;

using Pelvilia.Common.CustomXmlSerialize;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.DataType.Config.Other
{
    /// <summary>
    /// 全局的一些配置
    /// </summary>
    public class GlobalUIOtherConfig_Serialize
    {
        static log4net.ILog _log;
        static log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    _log = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.ToString());
                }
                return GlobalUIOtherConfig_Serialize._log;
            }
        }

        public static GlobalUIOtherConfig_Serialize Instance_Create()
        {
            GlobalUIOtherConfig_Serialize obj = null;
            if (!File.Exists(GlobalUIOtherConfig_Serialize_FilePath))
            {
                obj = new GlobalUIOtherConfig_Serialize();
                obj.Save();
            }
            else
            {
                Type type = MethodInfo.GetCurrentMethod().DeclaringType;
                obj = CustomXmlSerializeProcessor.Deserialize(GlobalUIOtherConfig_Serialize_FilePath, type) as GlobalUIOtherConfig_Serialize;
            }
            return obj;
        }

        public static string FileName
        {
            get { return "GlobalUIOtherConfig_Serialize.xml"; }
        }
        static string GlobalUIOtherConfig_Serialize_FilePath
        {
            get
            {
                // Resolves to <startup>\AssemblyData\Variable\<head board type>\<printer
                // subtype>\GlobalUIOtherConfig_Serialize.xml.
                return Path.Combine(Path.Combine(Application.StartupPath,
                    @"AssemblyData\Variable\" + StaticHelper_Pcs.HeadBoardTypeStr_Get() + "\\" + GlobalConfigDLL.PrinterSubType_Current_Get()),
                    FileName);
            }
        }

        public void Save()
        {
            // With no try/catch, IO or serialization errors reach the caller. That includes the
            // Height_Of_JobPreview_JobInfo setter and Instance_Create when it writes a new file.
            CustomXmlSerializeProcessor.Serialize(this, GlobalUIOtherConfig_Serialize_FilePath);
        }


        public System.Xml.XmlNode Serialize(System.Xml.XmlDocument xmlDoc)
        {
            return CustomXmlSerializeProcessor.Serialize(this, xmlDoc);
        }

        public static void Deserialize(System.Xml.XmlNode rootNode)
        {
            GlobalUIOtherConfig_Serialize obj = CustomXmlSerializeProcessor.Deserialize(rootNode, typeof(GlobalUIOtherConfig_Serialize)) as GlobalUIOtherConfig_Serialize;
            // 此次反序列化之后再保存一次，防止一些已经修改过的参数因为重新加载而丢失
            obj.Save();
        }

        int _logoControlHeight = 50;
        public int LogoControlHeight
        {
            get { return _logoControlHeight; }
            // Assigning this value does not save it; it reaches the file only when Save runs for
            // another reason.
            set { _logoControlHeight = value; }
        }

        int _height_Of_JobPreview_JobInfo = 500;
        public int Height_Of_JobPreview_JobInfo
        {
            get { return _height_Of_JobPreview_JobInfo; }
            set
            {
                // Saves on every assignment, even when the value is unchanged.
                _height_Of_JobPreview_JobInfo = value;
                Save();
            }
        }
    }
}
