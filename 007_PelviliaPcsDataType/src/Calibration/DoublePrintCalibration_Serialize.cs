/*
 * Stores a double-print pattern width in an XML file under the AssemblyData folder.
 * Instance_Create loads a fresh object on every call instead of sharing one, so two callers can
 * hold separate copies that each write the same file. Setting PatternWidth writes the file
 * immediately. Deserialize(XmlNode) copies the width from a node into the current object and saves
 * once.
 */
using log4net;
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Pelvilia.Common.CustomXmlSerialize;
namespace Pelvilia.Pcs.DataType.Calibration
{
    public class DoublePrintCalibration_Serialize
    {
        private ILog _log;
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string className = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(className);
                }
                return _log;
            }
        }

        public static DoublePrintCalibration_Serialize Instance_Create()
        {
            DoublePrintCalibration_Serialize instance = null;
            // A missing file is created with the default width of 10. A file that exists but fails
            // to deserialize yields a default object, and the file is not overwritten.
            if (!File.Exists(DoublePrintCalibration_Serialize_FilePath))
            {
                instance = new DoublePrintCalibration_Serialize();
                instance.Save();
            }
            else
            {
                Type thisClassType = MethodBase.GetCurrentMethod().DeclaringType;
                instance = CustomXmlSerializeProcessor.Deserialize(DoublePrintCalibration_Serialize_FilePath, thisClassType) as DoublePrintCalibration_Serialize;
                if (instance == null)
                {
                    instance = new DoublePrintCalibration_Serialize();
                }
            }
            return instance;
        }

        public static string FileName
        {
            get
            {
                return "DoublePrintCalibration_Serialize.xml";
            }
        }

        private static string DoublePrintCalibration_Serialize_FilePath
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
                CustomXmlSerializeProcessor.Serialize(this, DoublePrintCalibration_Serialize_FilePath);
            }
            catch (Exception ex)
            {
                // Write failures are only logged, so the caller cannot tell whether the file was
                // updated.
                this.log.Error(ex);
            }
        }

        public XmlNode Serialize(XmlDocument xmlDoc)
        {
            return CustomXmlSerializeProcessor.Serialize(this, xmlDoc);
        }

        /// <summary>
        /// The deserialized values are copied into this object and then saved.
        /// </summary>
        public void Deserialize(XmlNode rootNode)
        {
            DoublePrintCalibration_Serialize loaded = CustomXmlSerializeProcessor.Deserialize(rootNode, typeof(DoublePrintCalibration_Serialize)) as DoublePrintCalibration_Serialize;
            if (loaded != null)
            {
                // The field is assigned rather than PatternWidth, which avoids a Save inside the
                // setter and leaves only the single Save below.
                this._patternWidth = loaded._patternWidth;
            }
            this.Save();
        }

        private double _patternWidth = 10;
        public double PatternWidth
        {
            get
            {
                return _patternWidth;
            }
            set
            {
                this._patternWidth = value;
                // Every assignment saves, even when the value is unchanged.
                this.Save();
            }
        }
    }
}
