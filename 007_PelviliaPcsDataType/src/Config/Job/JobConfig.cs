/*
 * Supplies a lazily created single instance backed by AssemblyData\JobConfig.xml in the
 * application's startup folder. The first read of Instance creates and saves defaults when the
 * file is missing, and otherwise deserializes the file. If that gives nothing usable, it falls
 * back to an unsaved default. Save writes back to the same file.
 */
using System;
using Pelvilia.Common.CustomXmlSerialize;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Design;


namespace Pelvilia.Pcs.DataType.Config.Job
{
    /// <summary>
    /// 序列化工况相关配置
    /// </summary>
    public class JobConfig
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
                return JobConfig._log;
            }
        }

        static JobConfig m_instance;
        public static JobConfig Instance
        {
            get
            {
                if (m_instance == null)
                {
                    if (!File.Exists(JobConfig_FilePath))
                    {
                        m_instance = new JobConfig();
                        // Saving immediately makes the file exist, so the next process start takes
                        // the deserialize branch.
                        m_instance.Save();
                    }
                    else
                    {
                        Type type = MethodInfo.GetCurrentMethod().DeclaringType;
                        m_instance = CustomXmlSerializeProcessor.Deserialize(JobConfig_FilePath, type) as JobConfig;
                        if (m_instance == null)
                        {
                            m_instance = new JobConfig();
                        }
                    }
                }
                return m_instance;
            }
        }

        static string JobConfig_FilePath
        {
            get
            {
                string path1 = Path.Combine(Application.StartupPath, "AssemblyData");
                // Resolves to <startup folder>\AssemblyData\JobConfig.xml, the same path for every
                // read and write.
                return Path.Combine(path1, "JobConfig.xml");
            }
        }

        public void Save()
        {
            try
            {
                CustomXmlSerializeProcessor.Serialize(this, JobConfig_FilePath);
            }
            catch (Exception exc)
            {
                // Exceptions are logged and swallowed, including those raised when Instance writes
                // the file on first use.
                log.Error(exc);
            }
        }
    }
}
