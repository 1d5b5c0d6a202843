/*
 * Holds the double-print adjustment values, a scale mode and four offsets, as one shared object
 * backed by an XML file under AssemblyData. The Instance getter loads or creates this object on
 * first use. Its setter lets Deserialize(XmlNode) replace the shared object completely before
 * saving it. None of the property setters save, so callers that change values must call Save
 * themselves. StepValue turns the chosen scale mode into a numeric step.
 */
using log4net;
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Pelvilia.Common.CustomXmlSerialize;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;
using Pelvilia.Pcs.DataType.Param;
namespace Pelvilia.Pcs.DataType.Config.Global
{
    public class DoublePrintConfig_Serialize
    {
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

        private static DoublePrintConfig_Serialize m_instance;
        public static DoublePrintConfig_Serialize Instance
        {
            get
            {
                // A missing file is created with defaults and written. An unreadable file yields
                // defaults and is not rewritten.
                if (m_instance == null)
                {
                    if (!File.Exists(DoublePrintConfig_Serialize_FilePath))
                    {
                        m_instance = new DoublePrintConfig_Serialize();
                        m_instance.Save();
                    }
                    else
                    {
                        Type thisClassType = MethodBase.GetCurrentMethod().DeclaringType;
                        m_instance = CustomXmlSerializeProcessor.Deserialize(DoublePrintConfig_Serialize_FilePath, thisClassType) as DoublePrintConfig_Serialize;
                        if (m_instance == null)
                        {
                            m_instance = new DoublePrintConfig_Serialize();
                        }
                    }
                }
                return m_instance;
            }
            set
            {
                // Assigning null clears the cache, so the next read loads again from the file.
                m_instance = value;
            }
        }

        public static string FileName
        {
            get
            {
                return "DoublePrintConfig_Serialize.xml";
            }
        }

        private static string DoublePrintConfig_Serialize_FilePath
        {
            get
            {
                return Path.Combine(Path.Combine(System.Windows.Forms.Application.StartupPath, "AssemblyData"), FileName);
            }
        }

        public void Save()
        {
            try
            {
                CustomXmlSerializeProcessor.Serialize(this, DoublePrintConfig_Serialize_FilePath);
            }
            catch (Exception ex)
            {
                DoublePrintConfig_Serialize.log.Error(ex);
            }
        }

        public XmlNode Serialize(XmlDocument xmlDoc)
        {
            return CustomXmlSerializeProcessor.Serialize(this, xmlDoc);
        }

        public static void Deserialize(XmlNode rootNode)
        {
            // If the node does not produce an object of this type, Instance is set to null. The
            // getter on the next line then reloads from the file, or falls back to defaults, and
            // that is what gets saved.
            DoublePrintConfig_Serialize.Instance = CustomXmlSerializeProcessor.Deserialize(rootNode, typeof(DoublePrintConfig_Serialize)) as DoublePrintConfig_Serialize;
            DoublePrintConfig_Serialize.Instance.Save();
        }

        private ScaleMode _scaleMode = ScaleMode.Scale_1;
        public ScaleMode ScaleMode
        {
            set { _scaleMode = value; }
            get { return _scaleMode; }
        }

        public float StepValue
        {
            get
            {
                // Example: Scale_0_Dot_1 gives 0.1 and Scale_10 gives 10. Any other mode is logged
                // and falls back to 1.
                float result = 1;
                switch (this.ScaleMode)
                {
                    case ScaleMode.Scale_0_Dot_1:
                        result = 0.1f;
                        break;
                    case ScaleMode.Scale_1:
                        result = 1f;
                        break;
                    case ScaleMode.Scale_10:
                        result = 10;
                        break;
                    default:
                        DoublePrintConfig_Serialize.log.Error("ScaleMode = " + this._scaleMode.ToString());
                        break;
                }
                return result;
            }
        }

        public bool Reset_Value()
        {
            // Clears the four offsets in memory only. ScaleMode is kept, nothing is written until
            // Save is called, and the result is always true.
            this.Horizontal = 0f;
            this.Vertical = 0f;
            this.Left = 0f;
            this.Right = 0f;
            return true;
        }

        private float _horizontal;
        public float Horizontal
        {
            get { return _horizontal; }
            set { _horizontal = value; }
        }

        private float _vertical;
        public float Vertical
        {
            get { return _vertical; }
            set { _vertical = value; }
        }

        private float _left;
        public float Left
        {
            get { return _left; }
            set { _left = value; }
        }

        private float _right;
        public float Right
        {
            get { return _right; }
            set { _right = value; }
        }
    }
}
