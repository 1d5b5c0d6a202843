/*
 * Holds one calibration setting, the horizontal base colour name, as a single object shared by the
 * whole process and backed by an XML file in the AssemblyData folder under the startup directory.
 * The Instance getter builds this object on first use. A missing file produces defaults that are
 * written out at once. An unreadable file falls back to defaults without being rewritten. Save and
 * Deserialize(XmlNode) both write through CustomXmlSerializeProcessor, and Save logs failures
 * instead of throwing, so a failed write leaves the in-memory value as it was.
 */
using log4net;
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Pelvilia.Common.CustomXmlSerialize;
namespace Pelvilia.Pcs.DataType.Calibration
{
    public class CalibrationGlobalConfig_Serialize
    {
        private static ILog _log;
        private static ILog log
        {
            get
            {
                if (_log == null)
                {
                    // GetCurrentMethod inside this getter returns the getter itself, so
                    // DeclaringType is this class and the logger is named after it.
                    _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.ToString());
                }
                return _log;
            }
        }

        private static CalibrationGlobalConfig_Serialize m_instance;
        public static CalibrationGlobalConfig_Serialize Instance
        {
            get
            {
                if (m_instance == null)
                {
                    // The object is cached in m_instance, which has no setter, so the file is read
                    // at most once per process and later edits made directly to the file are not
                    // seen.
                    if (!File.Exists(CalibrationGlobalConfig_Serialize_FilePath))
                    {
                        m_instance = new CalibrationGlobalConfig_Serialize();
                        m_instance.Save();
                    }
                    else
                    {
                        Type thisClassType = MethodBase.GetCurrentMethod().DeclaringType;
                        m_instance = CustomXmlSerializeProcessor.Deserialize(CalibrationGlobalConfig_Serialize_FilePath, thisClassType) as CalibrationGlobalConfig_Serialize;
                        if (m_instance == null)
                        {
                            m_instance = new CalibrationGlobalConfig_Serialize();
                        }
                    }
                }
                return m_instance;
            }
        }

        public static string FileName
        {
            get
            {
                return "CalibrationGlobalConfig_Serialize.xml";
            }
        }

        private static string CalibrationGlobalConfig_Serialize_FilePath
        {
            get
            {
                // Example: with a startup directory of C:\App, the path is
                // C:\App\AssemblyData\CalibrationGlobalConfig_Serialize.xml.
                return Path.Combine(Path.Combine(System.Windows.Forms.Application.StartupPath, "AssemblyData"), FileName);
            }
        }

        public void Save()
        {
            try
            {
                CustomXmlSerializeProcessor.Serialize(this, CalibrationGlobalConfig_Serialize_FilePath);
            }
            catch (Exception ex)
            {
                CalibrationGlobalConfig_Serialize.log.Error(ex);
            }
        }

        public XmlNode Serialize(XmlDocument xmlDoc)
        {
            return CustomXmlSerializeProcessor.Serialize(this, xmlDoc);
        }

        /// <summary>
        /// The deserialized values are copied into this instance, which is then saved.
        /// </summary>
        public void Deserialize(XmlNode rootNode)
        {
            // Only _baseColorName_Horizontal is copied, so this stays the object returned by
            // Instance. If the node does not yield an object of this type, the current value is
            // kept and is still saved.
            CalibrationGlobalConfig_Serialize loaded = CustomXmlSerializeProcessor.Deserialize(rootNode, typeof(CalibrationGlobalConfig_Serialize)) as CalibrationGlobalConfig_Serialize;
            if (loaded != null)
            {
                this._baseColorName_Horizontal = loaded._baseColorName_Horizontal;
            }
            this.Save();
        }

        private string _baseColorName_Horizontal = "_k1-1";
        public string BaseColorName_Horizontal
        {
            set { _baseColorName_Horizontal = value; }
            get { return _baseColorName_Horizontal; }
        }
    }
}
