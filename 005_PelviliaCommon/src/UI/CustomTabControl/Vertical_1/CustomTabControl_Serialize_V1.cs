/*
 * Keeps one shared set of vertical tab control settings (a TabControlParameter) and stores it as
 * an XML file in an AssemblyData folder under the application's startup path. The Instance getter
 * builds the object on first use. If the file is missing, it writes defaults to disk. Otherwise it
 * reads the file through CustomXmlSerializeProcessor and uses defaults when that yields no object
 * of this type. Save writes the current state back to the same file and logs failures instead of
 * throwing. Serialize and Deserialize exchange the settings with a node of a larger XML document,
 * and Deserialize also saves afterwards.
 */
using log4net;
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using Pelvilia.Common.CustomXmlSerialize;

namespace Pelvilia.Common.UI.CustomTabControl.Vertical_1
{
    /// <summary>
    /// 垂直系列的Tab Control版本1，序列化参数文件
    /// </summary>
    public class CustomTabControl_Serialize_V1
    {
        /// <summary>
        /// log
        /// </summary>
        private static ILog _log;
        /// <summary>
        /// log
        /// </summary>
        private static ILog log
        {
            get
            {
                // The logger is created on first read and then reused.
                if (_log == null)
                {
                    // Inside this getter, GetCurrentMethod returns the getter itself, so
                    // DeclaringType is this class and its full name becomes the logger name.
                    _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.ToString());
                }

                return _log;
            }
        }

        /// <summary>
        /// Tab控件的参数
        /// </summary>
        private TabControlParameter _tabControlParameter = new TabControlParameter();

        /// <summary>
        /// Tab控件的参数
        /// </summary>
        public TabControlParameter TabControlParameter
        {
            get { return _tabControlParameter; }
            set { _tabControlParameter = value; }
        }

        #region 单例模式

        /// <summary>
        /// 单例
        /// </summary>
        private static CustomTabControl_Serialize_V1 m_instance;
        
        /// <summary>
        /// 获取单例
        /// </summary>
        public static CustomTabControl_Serialize_V1 Instance
        {
            get
            {
                // The instance is built once and reused by every later call, so edits made to the
                // file after that point are not picked up while the program runs.
                if (m_instance == null)//内存没有实例对象
                {
                    if (!File.Exists(CustomTabControl_Serialize_V1_FilePath))//文件不存在
                    {
                        m_instance = new CustomTabControl_Serialize_V1();
                        // Writing the defaults creates the file, so the next start takes the
                        // deserialize branch.
                        m_instance.Save();
                    }
                    else
                    {//反序列化
                        Type thisType = MethodBase.GetCurrentMethod().DeclaringType;
                        m_instance = CustomXmlSerializeProcessor.Deserialize(CustomTabControl_Serialize_V1_FilePath, thisType) as CustomTabControl_Serialize_V1;
                        // The as cast gives null when deserialization returns null or an object of
                        // another type. Defaults are then used in memory, but the file is left
                        // unchanged.
                        if (m_instance == null)
                        {
                            m_instance = new CustomTabControl_Serialize_V1();
                        }
                    }
                }

                return m_instance;
            }
        }
        #endregion


        #region 属性
        /// <summary>
        /// 参数文件名称
        /// </summary>
        public static string FileName
        {
            get
            {
                return "CustomTabControl_Serialize_V1.xml";
            }
        }

        /// <summary>
        /// 文件路径
        /// </summary>
        private static string CustomTabControl_Serialize_V1_FilePath
        {
            get
            {
                // For example, a startup path of C:\App gives
                // C:\App\AssemblyData\CustomTabControl_Serialize_V1.xml.
                return Path.Combine(Path.Combine(Application.StartupPath, @"AssemblyData"), FileName);
            }
        }
        #endregion


        #region 方法

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            try
            {
                CustomXmlSerializeProcessor.Serialize(this, CustomTabControl_Serialize_V1_FilePath);
            }
            catch (Exception ex)
            {
                // The exception is swallowed, so callers, including the first-run branch of
                // Instance, carry on with the in-memory values.
                log.Error(ex);
            }
        }
        
        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        public XmlNode Serialize(XmlDocument xmlDoc)
        {
            return CustomXmlSerializeProcessor.Serialize(this, xmlDoc);
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="rootNode"></param>
        public void Deserialize(XmlNode rootNode)
        {
            // The node's contents replace this instance's values; the save below then writes them.
            CustomTabControl_Serialize_V1 result = CustomXmlSerializeProcessor.Deserialize(rootNode, typeof(CustomTabControl_Serialize_V1)) as CustomTabControl_Serialize_V1;
            // Only TabControlParameter is copied across. When the node yields nothing usable, the
            // current values stay and are still saved.
            if (result != null)
            {
                this.TabControlParameter = result.TabControlParameter;
            }

            this.Save();
        }
        #endregion
    }
}
