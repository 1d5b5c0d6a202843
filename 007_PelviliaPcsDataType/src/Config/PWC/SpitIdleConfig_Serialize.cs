/*
 * Persists a single flag for spraying while idle in
 * AssemblyData\Variable\SpitIdleConfig_Serialize.xml under the startup folder. Unlike the
 * per-printer settings files, the path does not depend on head board type or printer subtype.
 * Instance_Create loads the file or writes defaults when it is missing, and the flag's setter
 * writes the file on each assignment. Serialize and Deserialize exchange the setting through an
 * external XML document.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

using Pelvilia.Common.CustomXmlSerialize;

namespace Pelvilia.Pcs.DataType.Config.PWC
{
    /// <summary>
    /// 空闲情况下配置
    /// </summary>
    public class SpitIdleConfig_Serialize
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
                return SpitIdleConfig_Serialize._log;
            }
        }

        public static SpitIdleConfig_Serialize Instance_Create()
        {
            SpitIdleConfig_Serialize obj = null;
            if (!File.Exists(SpitIdleConfig_Serialize_FilePath))
            {
                obj = new SpitIdleConfig_Serialize();
                obj.Save();
            }
            else
            {
                Type type = MethodInfo.GetCurrentMethod().DeclaringType;
                // Nothing replaces a null result here, so callers receive null when the file does
                // not deserialize into this type.
                obj = CustomXmlSerializeProcessor.Deserialize(SpitIdleConfig_Serialize_FilePath, type) as SpitIdleConfig_Serialize;
            }
            return obj;
        }

        public static string FileName
        {
            get { return "SpitIdleConfig_Serialize.xml"; }
        }
        static string SpitIdleConfig_Serialize_FilePath
        {
            get
            {
                return Path.Combine(Path.Combine(Application.StartupPath, @"AssemblyData\Variable"), FileName);
            }
        }

        public void Save()
        {
            try
            {
                // Failures are logged and swallowed, so a setter call still returns normally if
                // the file cannot be written.
                CustomXmlSerializeProcessor.Serialize(this, SpitIdleConfig_Serialize_FilePath);
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }


        public System.Xml.XmlNode Serialize(System.Xml.XmlDocument xmlDoc)
        {
            return CustomXmlSerializeProcessor.Serialize(this, xmlDoc);
        }

        public static void Deserialize(System.Xml.XmlNode rootNode)
        {
            SpitIdleConfig_Serialize obj = CustomXmlSerializeProcessor.Deserialize(rootNode, typeof(SpitIdleConfig_Serialize)) as SpitIdleConfig_Serialize;
            // 此次反序列化之后再保存一次，防止一些已经修改过的参数因为重新加载而丢失
            obj.Save();
        }


        bool _sprayWhenIdle = true;
        public bool SprayWhenIdle
        {
            get { return _sprayWhenIdle; }
            set
            {
                // Saves even if the new value equals the current one; the default value is true.
                _sprayWhenIdle = value;
                this.Save();
            }
        }
    }
}
