/*
 * Holds spray settings, namely the interval value type and the spray count, as a lazily loaded
 * singleton stored as XML. The file sits in a folder chosen by the current head board type and
 * printer subtype. The first Instance read loads the file, or creates defaults and saves them.
 * Each property setter writes the whole object back to disk whenever its value actually changes.
 * Deserialize swaps in an object read from an XmlNode of a larger document and saves it to that
 * folder.
 */
using System;
using System.Xml;
using Pelvilia.Common.CustomXmlSerialize;
using System.Windows.Forms;
using System.IO;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType;
using Pelvilia.Pcs.DataType.DLLWrap;
using log4net;
using System.Reflection;

namespace Pelvilia.Pcs.DataType
{
    // 喷射参数
    public class SpitParamSetting_Serialize
    {
        #region [....Log....]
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
        #endregion [....Log....]

        public SpitParamSetting_Serialize( )
        {

        }

        #region [....单例....]
        // 单例
        private static SpitParamSetting_Serialize m_instance = null;
        public static SpitParamSetting_Serialize Instance
        {
            get
            {
                if (m_instance == null)
                {
                    if (!File.Exists(SpitParamSetting_Serialize_FilePath))
                    {
                        // 文件不存在的情况
                        m_instance = new SpitParamSetting_Serialize();
                        // Save here has no try/catch, so a write failure during first creation
                        // propagates out of the Instance getter.
                        m_instance.Save();
                    }
                    else
                    {
                        Type type = MethodBase.GetCurrentMethod().DeclaringType;
                        m_instance = CustomXmlSerializeProcessor.Deserialize(SpitParamSetting_Serialize_FilePath, type) as SpitParamSetting_Serialize;
                        if (m_instance == null)
                        {
                            m_instance = new SpitParamSetting_Serialize();
                        }
                    }
                }
                return m_instance;
            }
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
                return "SpitParamSetting_Serialize.xml";
            }
        }

        # region [....序列化相关代码....]
		// 存储路径
		private static string SpitParamSetting_Serialize_FilePath
		{
			get
			{
                // Built on every call, as <startup>\AssemblyData\Variable\<head board
                // string>\<subtype>\SpitParamSetting_Serialize.xml. Save therefore writes to the
                // folder for the values current at save time, and the cached Instance is not
                // reloaded when those values change.
                return Path.Combine(Path.Combine(Application.StartupPath, "AssemblyData\\Variable\\") + StaticHelper_Pcs.HeadBoardTypeStr_Get() + "\\" + GlobalConfigDLL.PrinterSubType_Current_Get(), FileName);
			}
		}

		/// <summary>
		/// Unlike the other settings classes, exceptions from writing are not caught here, so they
		/// reach the caller, including the property setters.
		/// </summary>
		public void Save()
		{
            CustomXmlSerializeProcessor.Serialize(this, SpitParamSetting_Serialize_FilePath);
		}

		public XmlNode Serialize(XmlDocument xmlDoc)
		{
            return CustomXmlSerializeProcessor.Serialize(this, xmlDoc);
		}

		public static void Deserialize(XmlNode rootNode)
		{
			Instance = CustomXmlSerializeProcessor.Deserialize(rootNode, typeof(SpitParamSetting_Serialize)) as SpitParamSetting_Serialize;
			Instance.Save();
		}
		#endregion [....序列化相关代码....]

        /// <summary>
        /// 喷射间隔类型
        /// </summary>
        private SpitIntervalValueType _spitIntervalValueType = SpitIntervalValueType.Frequency_Hz;
        public SpitIntervalValueType SpitIntervalValueType
        {
            get
            {
                return _spitIntervalValueType;
            }
            set
            {
                // Saving only on change avoids a disk write when the same value is assigned again.
                if (_spitIntervalValueType != value)
                {
                    _spitIntervalValueType = value;
                    Save();
                }
            }
        }

        /// <summary>
        /// 喷射次数
        /// </summary>
        private int _spitTimes = 50;
        public int SpitTimes
        {
            get
            {
                return _spitTimes;
            }
            set
            {
                // Default is 50. Assigning 50 again does nothing, while assigning 60 stores it and
                // rewrites the file.
                if (_spitTimes != value)
                {
                    _spitTimes = value;
                    Save();
                }
            }
        }
    }
}
