/*
 * Holds the tab-control display settings (colours, font, header top spacing, corner arc radius and
 * text margins) and keeps them as XML in an AssemblyData folder under the application startup
 * path. A lazily created singleton reads that file on first access. When the file is absent it
 * builds defaults and writes them out; when the read yields nothing it uses defaults without
 * writing. Save, Serialize and Deserialize hand the whole object to CustomXmlSerializeProcessor,
 * and Deserialize adopts the TabControlParameter read from an XmlNode and then writes the file.
 * TabControlParameter is a plain property bag whose defaults come from its field initializers.
 */
using System.Reflection;
using log4net;
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using Pelvilia.Common.CustomXmlSerialize;


namespace Pelvilia.Common.UI.CustomTabControl.Horizontal_2
{
    public class CustomTabControl_Serialize_H2
    {
        #region 字段

        static ILog _log;
        /// <summary>
        /// Created on first use; GetCurrentMethod inside this getter resolves to this class, so the
        /// logger is named after its full type name.
        /// </summary>
        static ILog log
        {
            get
            {
                if (_log == null)
                {
                    _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType.ToString());
                }
                return _log;
            }
        }

        /// <summary>
        /// Set on the first read of Instance and returned unchanged on every later read.
        /// </summary>
        static CustomTabControl_Serialize_H2 m_instance;

        #endregion

        #region 公共接口和属性

        /// <summary>
        /// Three outcomes on first read: no file gives defaults plus a newly written file; a
        /// readable file gives its stored values; an unreadable result gives defaults with the file
        /// left as it is.
        /// </summary>
        public static CustomTabControl_Serialize_H2 Instance
        {
            get
            {
                if (m_instance == null)
                {
                    if (!File.Exists(CustomTabControl_Serialize_H2_FilePath))
                    {
                        m_instance = new CustomTabControl_Serialize_H2();
                        m_instance.Save();// 生成配置文件。
                    }
                    else
                    {
                        // The getter's declaring type is this class, so the deserializer is asked
                        // for CustomTabControl_Serialize_H2.
                        Type type = MethodInfo.GetCurrentMethod().DeclaringType;
                        m_instance = CustomXmlSerializeProcessor.Deserialize(CustomTabControl_Serialize_H2_FilePath, type) as CustomTabControl_Serialize_H2;
                        // The defaults stay in memory only, so the existing file is not
                        // overwritten here.
                        if (m_instance == null)// 使用默认值。
                        {
                            m_instance = new CustomTabControl_Serialize_H2();
                        }
                    }
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Starts with TabControlParameter's own defaults; Deserialize and the setter replace the
        /// whole object rather than editing it.
        /// </summary>
        private TabControlParameter _tabControlParameter = new TabControlParameter(); // 显示区域参数。

        public static string FileName { get { return "CustomTabControl_Serialize_H2.xml"; } }
        static string CustomTabControl_Serialize_H2_FilePath
        {
            get
            {
                // With a startup path of C:\App this gives
                // C:\App\AssemblyData\CustomTabControl_Serialize_H2.xml.
                return Path.Combine(Path.Combine(Application.StartupPath, "AssemblyData"), FileName);
            }
        }

        /// <summary>
        /// Any exception from writing is logged and swallowed, so callers get no signal that the
        /// file was not written.
        /// </summary>
        public void Save()
        {
            try
            {
                CustomXmlSerializeProcessor.Serialize(this, CustomTabControl_Serialize_H2_FilePath);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Builds a node inside the caller's document and returns it; nothing is written to disk.
        /// </summary>
        public XmlNode Serialize(XmlDocument xmlDoc)
        {
            return CustomXmlSerializeProcessor.Serialize(this, xmlDoc);
        }

        public void Deserialize(XmlNode rootNode)
        {
            // The settings read from the node replace this instance's values; the save that
            // follows writes them to the file.
            CustomTabControl_Serialize_H2 loaded = CustomXmlSerializeProcessor.Deserialize(rootNode, typeof(CustomTabControl_Serialize_H2)) as CustomTabControl_Serialize_H2;
            // When the node yields no instance, the current values are kept, but the save below
            // still runs and writes them.
            if (loaded != null)
            {
                _tabControlParameter = loaded.TabControlParameter;
            }
            this.Save(); //保存
        }

        public TabControlParameter TabControlParameter
        {
            set { _tabControlParameter = value; }
            get { return _tabControlParameter; }
        }

        #endregion

    }

    /// <summary>
    /// Every member is a field with a default plus a get/set property, so a new instance already
    /// carries the full default appearance.
    /// </summary>
    public class TabControlParameter
    {
        #region 公共接口和属性
        /// <summary>
        /// 文本颜色
        /// </summary>
        private Color _selectedTextColor = Color.FromArgb(86, 92, 206);
        /// <summary>
        /// 文本颜色
        /// </summary>
        public Color SelectedTextColor
        {
            get { return _selectedTextColor; }
            set { _selectedTextColor = value; }
        }

        /// <summary>
        /// 文本背景颜色
        /// </summary>
        private Color _selectedTextBkColor = Color.FromArgb(232, 236, 239);
        /// <summary>
        /// 文本背景颜色
        /// </summary>
        public Color SelectedTextBkColor
        {
            get { return _selectedTextBkColor; }
            set { _selectedTextBkColor = value; }
        }

        /// <summary>
        /// 分隔线
        /// </summary>
        private Color _separatorLineColor = Color.FromArgb(86, 92, 206);
        /// <summary>
        /// 分隔线
        /// </summary>
        public Color SeparatorLineColor
        {
            get { return _separatorLineColor; }
            set { _separatorLineColor = value; }
        }

        private Color _tabPageHeader_Background = Color.FromArgb(232, 236, 239);
        public Color TabPageHeader_Background
        {
            get { return _tabPageHeader_Background; }
            set { _tabPageHeader_Background = value; }
        }

        /// <summary>
        /// 字体大小
        /// </summary>
        private float _fontSize = 9;
        /// <summary>
        /// 字体大小
        /// </summary>
        public float FontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; }
        }

        /// <summary>
        /// 字体类型
        /// </summary>
        private string _fontName = "宋体";
        /// <summary>
        /// 字体类型
        /// </summary>
        public string FontName
        {
            get { return _fontName; }
            set { _fontName = value; }
        }

        /// <summary>
        /// 字体颜色
        /// </summary>
        private Color _fontColor = Color.FromArgb(0, 0, 0);
        /// <summary>
        /// 字体颜色
        /// </summary>
        public Color FontColor
        {
            get { return _fontColor; }
            set { _fontColor = value; }
        }


        /// <summary>
        /// 文字区域顶端预留的高度
        /// </summary>
        [CustomComment("文字区域顶端预留的高度")]
        private int _tabPageHeader_TopReserveHeight = 10;
        /// <summary>
        /// 文字区域顶端预留的高度
        /// </summary>
        public int TabPageHeader_TopReserveHeight
        {
            set { _tabPageHeader_TopReserveHeight = value; }
            get { return _tabPageHeader_TopReserveHeight; }
        }


        /// <summary>
        /// 文字背景的圆弧维度
        /// </summary>
        private int _roundArcRadius = 5;
        /// <summary>
        /// 文字背景的圆弧维度
        /// </summary>
        public int RoundArcRadius
        {
            get { return _roundArcRadius; }
            set { _roundArcRadius = value; }
        }

        /// <summary>
        /// 文本左右的空隙
        /// </summary>
        private Margins _textMargins = new Margins(14, 14, 4, 4);
        /// <summary>
        /// 文本左右的空隙
        /// </summary>
        public Margins TextMargins
        {
            get { return _textMargins; }
            set { _textMargins = value; }
        }
        #endregion

    }
}
