/*
 * Keeps one process-wide instance that is read from an XML file under the startup folder the first
 * time it is requested. When the file is absent, a default instance is created and written out at
 * once. When the file exists, the custom XML serializer rebuilds the object from it. Save writes
 * the current instance back to the same path.
 */
using System;
using Pelvilia.Common.CustomXmlSerialize;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Design;

using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;

namespace Pelvilia.Pcs.DataType.Config.Job
{
    /// <summary>
    /// 序列化工况基本配置
    /// </summary>
    public class JobBasicConfig_Serialize
    {
        static log4net.ILog _log;
        static log4net.ILog log
        {
            get
            {
                if (_log == null)
                {
                    // The getter's declaring type is this class, so the logger is named after the
                    // class's full type name.
                    _log = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.ToString());
                }
                return JobBasicConfig_Serialize._log;
            }
        }

        static JobBasicConfig_Serialize m_instance;
        public static JobBasicConfig_Serialize Instance
        {
            get
            {
                if (m_instance == null)
                {
                    // Only the first access touches the disk; later accesses return the cached
                    // object.
                    if (!File.Exists(JobBasicConfig_Serialize_FilePath))
                    {
                        m_instance = new JobBasicConfig_Serialize();
                        m_instance.Save();
                    }
                    else
                    {
                        Type type = MethodInfo.GetCurrentMethod().DeclaringType;
                        m_instance = CustomXmlSerializeProcessor.Deserialize(JobBasicConfig_Serialize_FilePath, type) as JobBasicConfig_Serialize;
                        // The cast yields null if deserialization gives nothing of this type, and
                        // a default object is used instead. That default is not saved, so the file
                        // keeps its existing contents.
                        if (m_instance == null)
                        {
                            m_instance = new JobBasicConfig_Serialize();
                        }
                    }
                }
                return m_instance;
            }
        }

        static string JobBasicConfig_Serialize_FilePath
        {
            get
            {
                string path1 = Path.Combine(Application.StartupPath, "AssemblyData");
                return Path.Combine(path1, "JobBasicConfig_Serialize.xml");
            }
        }

        public void Save()
        {
            try
            {
                // Write errors are logged rather than thrown, so a caller cannot tell from this
                // method whether the file was written.
                CustomXmlSerializeProcessor.Serialize(this, JobBasicConfig_Serialize_FilePath);
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
        }
    }
}
