/*
 * Keeps one process-wide settings object stored as XML at AssemblyData\Base_Serialize_Static.xml
 * under the startup folder. The Instance getter loads it lazily on first read and caches it in a
 * static field. It reads the file if present, or builds defaults and saves them at once. Save
 * writes the current object back and only logs errors. Deserialize replaces the cached object from
 * an XmlNode of a larger document and then rewrites the file.
 */
using System;
using System.Xml;
using Pelvilia.Common.CustomXmlSerialize;
using System.Windows.Forms;
using System.IO;
using Pelvilia.Pcs.DataType;
using log4net;
using System.Reflection;

namespace Pelvilia.Pcs.DataType
{
    public class Base_Serialize_Static
    {
		#region [....Log....]
		private static ILog _log;
		/// <summary>
		/// Static logger, so one logger is shared by every caller of this class.
		/// </summary>
		protected static ILog log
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
		#endregion [....Log....]

        public Base_Serialize_Static( )
        {
        }

        #region [....单例....]
        // 单例
        private static Base_Serialize_Static m_instance = null;
        public static Base_Serialize_Static Instance
        {
            get
            {
                if (m_instance == null)
                {
                    if (!File.Exists(Base_Serialize_Static_FilePath))
                    {
                        // 文件不存在的情况
                        m_instance = new Base_Serialize_Static();
                        m_instance.Save();                        
                    }
                    else
                    {
                        Type type = MethodBase.GetCurrentMethod().DeclaringType;
                        m_instance = CustomXmlSerializeProcessor.Deserialize(Base_Serialize_Static_FilePath, type) as Base_Serialize_Static;
                        // A failed or mistyped read yields defaults in memory without touching the
                        // file.
                        if (m_instance == null)
                        {
                            m_instance = new Base_Serialize_Static();
                        }
                    }
                }
                return m_instance;
            }
            // Setting null makes the next read reload from the file or from defaults.
            set
            {
                m_instance = value;
            }
        }
        #endregion [....单例....]

        // 文件名
        public static string FileName
        {
            get
            {
                return "Base_Serialize_Static.xml";
            }
        }

        # region [....序列化相关代码....]
		// 存储路径
		private static string Base_Serialize_Static_FilePath
		{
			get
			{
                return Path.Combine(Path.Combine(Application.StartupPath, "AssemblyData"), FileName);
			}
		}

		public void Save()
		{
			try
			{
                CustomXmlSerializeProcessor.Serialize(this, Base_Serialize_Static_FilePath);
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}
		}

		public XmlNode Serialize(XmlDocument xmlDoc)
		{
            return CustomXmlSerializeProcessor.Serialize(this, xmlDoc);
		}

		public static void Deserialize(XmlNode rootNode)
		{
			// If the node does not yield this type, Instance becomes null. The following Instance
			// read then reloads from the file or from defaults before Save runs.
			Instance = CustomXmlSerializeProcessor.Deserialize(rootNode, typeof(Base_Serialize_Static)) as Base_Serialize_Static;
			Instance.Save();
		}
		#endregion [....序列化相关代码....]
    }
}
