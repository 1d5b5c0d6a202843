/*
 * Holds the layout, colour and font settings of a horizontal custom tab control and keeps them in
 * an XML file in an AssemblyData folder under the application's startup path. Instance builds one
 * shared object on first use: if the file is missing it creates defaults and writes them at once,
 * otherwise it reads the file through CustomXmlSerializeProcessor and falls back to defaults when
 * that yields nothing. Serialize and Deserialize let the same settings travel inside a larger XML
 * document, and Deserialize writes the file again after copying the loaded values.
 * TabControlParameter carries the individual values with their defaults and derives the size of
 * one tab header from them.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.Reflection;
using Pelvilia.Common.CustomXmlSerialize;
using log4net;

namespace Pelvilia.Common.UI.CustomTabControl.Horizontal_1
{
    public class CustomTabControl_Serialize_H1
    {
        #region log4net
        private static ILog _log;
        /// <summary>
        /// The logger is created on first access and is named after the declaring type, which
        /// reflection finds from the getter.
        /// </summary>
        private static ILog log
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
        #endregion

        #region 单例操作
        static CustomTabControl_Serialize_H1()
        {
        }

        private static CustomTabControl_Serialize_H1 m_instance;

        public static CustomTabControl_Serialize_H1 Instance
        {
            get
            {
                // Nothing is loaded until the first read of Instance; later reads return the same
                // object without touching the file.
                if (m_instance == null)
                {
                    if (!File.Exists(CustomTabControl_Serialize_H1_FilePath))
                    {
                        m_instance = new CustomTabControl_Serialize_H1();
                        // Saving the fresh defaults straight away means the file exists on the
                        // next start, so later runs take the deserialize branch.
                        m_instance.Save();
                    }
                    else
                    {
                        // Inside this getter the declaring type is this class, so the processor is
                        // asked to build a CustomTabControl_Serialize_H1.
                        Type type_Control = MethodInfo.GetCurrentMethod().DeclaringType;
                        m_instance = CustomXmlSerializeProcessor.Deserialize(CustomTabControl_Serialize_H1_FilePath, type_Control) as CustomTabControl_Serialize_H1;

                        // The "as" cast gives null both when deserialization returns null and when
                        // it returns another type; defaults are then used but not written back
                        // here.
                        if (m_instance == null)
                        {
                            m_instance = new CustomTabControl_Serialize_H1();
                        }
                    }
                }
                return m_instance;
            }
        }
        #endregion

        public static string FileName
        {
            get { return "CustomTabControl_Serialize_H1.xml"; }
        }

        private static string CustomTabControl_Serialize_H1_FilePath
        {
            get
            {
                // The file always sits in a subfolder named AssemblyData of the startup folder,
                // named by FileName, for example
                // <startup>\AssemblyData\CustomTabControl_Serialize_H1.xml.
                return Path.Combine(Path.Combine(Application.StartupPath, "AssemblyData"), FileName);
            }
        }

        public void Save()
        {
            // Any exception from writing is logged and swallowed, so a caller of Save gets no sign
            // that the file was not written.
            try
            {
                CustomXmlSerializeProcessor.Serialize(this, CustomTabControl_Serialize_H1_FilePath);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        public XmlNode Serialize(XmlDocument xmlDoc)
        {
            // Builds a node from this object in the given document; the settings file is not
            // touched.
            return CustomXmlSerializeProcessor.Serialize(this, xmlDoc);
        }

        public void Deserialize(XmlNode rootNode)
        {
            // Only TabControlParameter is taken from the loaded object; other state of this
            // instance stays as it was.
            CustomTabControl_Serialize_H1 loaded = CustomXmlSerializeProcessor.Deserialize(rootNode, typeof(CustomTabControl_Serialize_H1)) as CustomTabControl_Serialize_H1;
            if (loaded != null)
            {
                this.TabControlParameter = loaded.TabControlParameter;
            }
            // Save runs even when nothing was loaded, so the file is rewritten with the current
            // values in either case.
            this.Save();
        }




        /// <summary>
        /// Starts with the defaults set by TabControlParameter's field initializers; the setter
        /// replaces the whole block and does not check for null.
        /// </summary>
        TabControlParameter _tabControlParameter = new TabControlParameter();
        public TabControlParameter TabControlParameter
        {
            get
            {
                return this._tabControlParameter;
            }
            set
            {
                this._tabControlParameter = value;
            }
        }


    }



    /// <summary>
    /// Plain property bag of header metrics, colours and font; the CustomCommentAttribute on some
    /// fields attaches descriptive text that the custom serializer can use.
    /// </summary>
    public class TabControlParameter
    {
        [CustomCommentAttribute("标签到控件内容之间的距离")]
        int _distance_Of_Header2Content = 8;
        public int Distance_Of_Header2Content
        {
            get
            {
                return _distance_Of_Header2Content;
            }
            set
            {
                _distance_Of_Header2Content = value;
            }
        }

        /// <summary>
        /// The three header colours default to greys: 219 for the selected text background, 162 for
        /// the border and 199 for the header background.
        /// </summary>
        Color _tabPageHeader_selectedTextBkColor = Color.FromArgb(219, 219, 219);
        public Color TabPageHeader_selectedTextBkColor
        {
            get
            {
                return _tabPageHeader_selectedTextBkColor;
            }
            set
            {
                this._tabPageHeader_selectedTextBkColor = value;
            }
        }

        Color _tabPageHeader_BorderColor = Color.FromArgb(162, 162, 162);
        public Color TabPageHeader_BorderColor
        {
            get
            {
                return _tabPageHeader_BorderColor;
            }
            set
            {
                this._tabPageHeader_BorderColor = value;
            }
        }

        Color _tabPageHeader_Background = Color.FromArgb(199, 199, 199);
        public Color TabPageHeader_Background
        {
            get
            {
                return _tabPageHeader_Background;
            }
            set
            {
                this._tabPageHeader_Background = value;
            }
        }

        [CustomCommentAttribute("两个三角的边，和关闭符号叉的颜色")]
        Color _tabPageHeader_ButtonColor = Color.FromArgb(157, 157, 157);
        public Color TabPageHeader_ButtonColor
        {
            get
            {
                return _tabPageHeader_ButtonColor;
            }
            set
            {
                this._tabPageHeader_ButtonColor = value;
            }
        }

        [CustomCommentAttribute("两个三角和关闭按钮控件的  宽度")]
        int _tabPageHeader_ButtonWidth = 8;
        public int TabPageHeader_ButtonWidth
        {
            get
            {
                return _tabPageHeader_ButtonWidth;
            }
            set
            {
                this._tabPageHeader_ButtonWidth = value;
            }
        }

        [CustomCommentAttribute("两个三角和关闭按钮控件的  高度")]
        int _tabPageHeader_ButtonHeight = 10;
        public int TabPageHeader_ButtonHeight
        {
            get
            {
                return _tabPageHeader_ButtonHeight;
            }
            set
            {
                this._tabPageHeader_ButtonHeight = value;
            }
        }

        [CustomCommentAttribute("两个三角和关闭按钮控件的  横向间距")]
        int _tabPageHeader_ButtonHorizontalSpace = 8;
        public int TabPageHeader_ButtonHorizontalSpace
        {
            get
            {
                return _tabPageHeader_ButtonHorizontalSpace;
            }
            set
            {
                this._tabPageHeader_ButtonHorizontalSpace = value;
            }
        }

        [CustomCommentAttribute("两个三角的边，和关闭符号叉的  厚度")]
        int _tabPageHeader_PenWidth = 1;
        public int TabPageHeader_PenWidth
        {
            get
            {
                return _tabPageHeader_PenWidth;
            }
            set
            {
                this._tabPageHeader_PenWidth = value;
            }
        }

        [CustomCommentAttribute("三角阴影的尺寸")]
        Size _tabPageHeader_ShadowSize = new Size(8, 20);
        public Size TabPageHeader_ShadowSize
        {
            get
            {
                return _tabPageHeader_ShadowSize;
            }
            set
            {
                this._tabPageHeader_ShadowSize = value;
            }
        }

        [CustomCommentAttribute("文字区域尺寸")]
        Size _tabPageHeader_TextAreaSize = new Size(90, 30);
        public Size TabPageHeader_TextAreaSize
        {
            get
            {
                return _tabPageHeader_TextAreaSize;
            }
            set
            {
                this._tabPageHeader_TextAreaSize = value;
            }
        }

        [CustomCommentAttribute("文字区域顶端预留的高度")]
        int _tabPageHeader_TopReserveHeight = 12;
        public int TabPageHeader_TopReserveHeight
        {
            get
            {
                return _tabPageHeader_TopReserveHeight;
            }
            set
            {
                this._tabPageHeader_TopReserveHeight = value;
            }
        }

        /// <summary>
        /// Font size and name are kept separately rather than as a Font object, with size 13 and a
        /// named default typeface.
        /// </summary>
        float _fontSize = 13f;
        public float FontSize
        {
            get
            {
                return this._fontSize;
            }
            set
            {
                this._fontSize = value;
            }
        }

        string _fontName = "宋体";
        public string FontName
        {
            get
            {
                return this._fontName;
            }
            set
            {
                this._fontName = value;
            }
        }

        Color _fontColor = Color.FromArgb(0, 0, 0);
        public Color FontColor
        {
            get
            {
                return this._fontColor;
            }
            set
            {
                this._fontColor = value;
            }
        }


        //其他
        public Size OneTabPageHeaderSize
        {
            // Derived on every read and never stored; with the defaults the width is 90 + 8 = 98
            // and the height is 12 + 30 = 42, so a change to any of those three properties changes
            // the header size.
            get
            {
                Size size = Size.Empty;
                size.Width = TabPageHeader_TextAreaSize.Width + TabPageHeader_ShadowSize.Width;
                size.Height = TabPageHeader_TopReserveHeight + TabPageHeader_TextAreaSize.Height;

                return size;
            }
        }


    }
}
