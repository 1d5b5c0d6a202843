/*
 * Keeps the appearance settings of a horizontal tab control in an XML file and shares one instance
 * of them. The file is named by FileName and sits in an AssemblyData folder under the
 * application's startup path. The Instance getter loads that object lazily: it reads the file if
 * it exists, or builds defaults and writes them out if it does not. Save writes the whole object
 * to the file through CustomXmlSerializeProcessor. Serialize and Deserialize let the same object
 * be stored inside a larger XML document, and Deserialize also saves the result back to the file.
 * TabControlParameter holds the colors, font, top reserve height and text margins, each with a
 * default value.
 */
using System;
using log4net;
using System.Reflection;
using Pelvilia.Common.CustomXmlSerialize;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Pelvilia.Common;
using System.Xml;
using System.Drawing;

namespace Pelvilia.Common.UI.CustomTabControl.Horizontal_3
{
    public class CustomTabControl_Serialize_H3
    {
        private static ILog _log;
        /// <summary>
        /// Creates the logger on first use and names it after the declaring type.
        /// </summary>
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

        #region 单例
        private static CustomTabControl_Serialize_H3 m_instance = null;

        public static CustomTabControl_Serialize_H3 Instance
        {
            get
            {
                // Only the first access reads or writes the disk; later calls return the cached
                // object.
                if (m_instance == null)
                {
                    //当文件名不存在则创建一个新的对象
                    if (File.Exists(CustomTabControl_Serialize_H3_FilePath) == false)
                    {
                        m_instance = new CustomTabControl_Serialize_H3();
                        // A missing file is written at once with the default values, so the next
                        // start can load it.
                        m_instance.Save();
                    }
                    else
                    {
                        // DeclaringType here is this class, which gives the type the deserializer
                        // should produce.
                        Type tp =MethodBase.GetCurrentMethod().DeclaringType;
                        m_instance = CustomXmlSerializeProcessor.Deserialize(CustomTabControl_Serialize_H3_FilePath, tp) as CustomTabControl_Serialize_H3;
                        // The as-cast yields null if the file cannot be turned into this type;
                        // defaults are then used in memory and the file is left unchanged.
                        if (m_instance == null)
                        {
                            m_instance = new CustomTabControl_Serialize_H3();
                        }
                    }
                }
                return m_instance;
            }
        }
        #endregion  单例结束------------------

        #region 属性变量
        public static string FileName
        {
            get { return "CustomTabControl_Serialize_H3.xml"; }
        }

        private static string CustomTabControl_Serialize_H3_FilePath
        {
            get
            {
                // For example, a startup path of C:\App gives
                // C:\App\AssemblyData\CustomTabControl_Serialize_H3.xml.
                return Path.Combine(Path.Combine(Application.StartupPath, "AssemblyData"), FileName);
            }
        }
        #endregion

        #region 构造函数
        static CustomTabControl_Serialize_H3() { }
        #endregion

        #region 序列化/反序列化
        /// <summary>
        /// 保存、序列化
        /// </summary>
        public void Save()
        {
            // Any exception is logged and swallowed, so callers cannot tell whether the write
            // succeeded.
            try
            {
                CustomXmlSerializeProcessor.Serialize(this, CustomTabControl_Serialize_H3_FilePath);
            }
            catch (Exception ex)
            {
                CustomTabControl_Serialize_H3.log.Error(ex);
            }
        }

        /// <summary>
        /// Builds a node in the given document and writes nothing to the settings file.
        /// </summary>
        public XmlNode Serialize(XmlDocument xmlDoc)
        {
            return CustomXmlSerializeProcessor.Serialize(this, xmlDoc);
        }

        public void Deserialize(XmlNode rootNode)
        {
            CustomTabControl_Serialize_H3 loaded = CustomXmlSerializeProcessor.Deserialize(rootNode, typeof(CustomTabControl_Serialize_H3)) as CustomTabControl_Serialize_H3;
            // Only the parameter object is replaced. If the node cannot be read, the current
            // values stay, but Save still rewrites the file.
            if (loaded != null)
            {
                _tabControlParameter = loaded._tabControlParameter;
            }
            Save();
        }
        #endregion 反序列化结束------------------

        public TabControlParameter TabControlParameter
        {
            get { return _tabControlParameter; }
            set { _tabControlParameter = value; }
        }
        /// <summary>
        /// Initialized with defaults, so a new instance always has a complete set of settings
        /// before anything is loaded.
        /// </summary>
        TabControlParameter _tabControlParameter = new TabControlParameter();
    }

    public class TabControlParameter
    {
        /// <summary>
        /// This field has no initializer, so the top reserve height defaults to 0.
        /// </summary>
        [CustomCommentAttribute("文字区域顶端预留的高度")]
        int _tabPageHeader_TopReserveHeight;

        public Color SelectedTextColor
        {
            get { return _selectedTextColor; }
            set { _selectedTextColor = value; }
        }
        Color _selectedTextColor = Color.FromArgb(0, 0, 0);

        public Color SelectedTextBkColor
        {
            get { return _selectedTextBkColor; }
            set { _selectedTextBkColor = value; }
        }
        Color _selectedTextBkColor = Color.FromArgb(232, 233, 254);

        public Color SeparatorLineColor
        {
            get { return _separatorLineColor; }
            set { _separatorLineColor = value; }
        }
        Color _separatorLineColor = Color.FromArgb(86, 92, 206);

        public Color TabPageHeader_Background
        {
            get { return _tabPageHeader_Background; }
            set { _tabPageHeader_Background = value; }
        }
        Color _tabPageHeader_Background = Color.FromArgb(202, 214, 254);

        public float FontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; }
        }
        float _fontSize = 9;

        public string FontName
        {
            get { return _fontName; }
            set { _fontName = value; }
        }
        string _fontName = "宋体";

        public Color FontColor
        {
            get { return _fontColor; }
            set { _fontColor = value; }
        }
        Color _fontColor = Color.FromArgb(0, 0, 0);

        public int TabPageHeader_TopReserveHeight
        {
            get { return _tabPageHeader_TopReserveHeight; }
            set { _tabPageHeader_TopReserveHeight = value; }
        }

        public Margins TextMargins
        {
            get { return _textMargins; }
            set { _textMargins = value; }
        }
        /// <summary>
        /// Margins takes left, right, top and bottom, so the text gets 8 on each side and 4 above
        /// and below.
        /// </summary>
        Margins _textMargins = new Margins(8, 8, 4, 4);
    }
}
