/*
 * Keeps the cross-flag display settings, a mode and four millimetre sizes, in an XML file inside
 * the variable folder of the current head board type and printer subtype. Instance_Create either
 * writes a default file or reads the existing one through the static Deserialize. Each property
 * setter saves the whole object, but only when its value actually changes. Save has no error
 * handling, so a failed write reaches whoever called the setter.
 */
using log4net;
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Pelvilia.Common.CustomXmlSerialize;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Tools;
namespace Pelvilia.Pcs.DataType.Config.Global
{
    public class CrossFlagParam_Serialize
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

        public static CrossFlagParam_Serialize Instance_Create()
        {
            CrossFlagParam_Serialize instance = null;
            // The file path is rebuilt on every call from the current board and subtype, so a
            // change of printer type points this at a different file.
            if (!File.Exists(FileFullPath))
            {
                instance = new CrossFlagParam_Serialize();
                instance.Save();
            }
            else
            {
                // A file that exists but does not deserialize into this type returns null here; no
                // default object is substituted.
                instance = CrossFlagParam_Serialize.Deserialize();
            }
            return instance;
        }

        public static string FileName
        {
            get
            {
                return "CrossFlagParam_Serialize.xml";
            }
        }

        public static string FileFullPath
        {
            get
            {
                // Example: startup C:\App, board string B and subtype S give
                // C:\App\AssemblyData\Variable\B\S\CrossFlagParam_Serialize.xml.
                return Path.Combine(Path.Combine(System.Windows.Forms.Application.StartupPath, @"AssemblyData\Variable\") + StaticHelper_Pcs.HeadBoardTypeStr_Get() + "\\" + GlobalConfigDLL.PrinterSubType_Current_Get(),
                                    FileName);
            }
        }

        public void Save()
        {
            CustomXmlSerializeProcessor.Serialize(this, CrossFlagParam_Serialize.FileFullPath);
        }

        public XmlNode Serialize(XmlDocument xmlDoc)
        {
            return CustomXmlSerializeProcessor.Serialize(this, xmlDoc);
        }

        public static CrossFlagParam_Serialize Deserialize()
        {
            Type thisClassType = MethodBase.GetCurrentMethod().DeclaringType;
            return CustomXmlSerializeProcessor.Deserialize(CrossFlagParam_Serialize.FileFullPath, thisClassType) as CrossFlagParam_Serialize;
        }

        private ECrossFlagShowMode _showMode;
        public ECrossFlagShowMode ShowMode
        {
            get
            {
                return _showMode;
            }
            set
            {
                // Assigning the same value skips the write. The float properties below compare
                // exactly, so any tiny difference triggers a save.
                if (_showMode != value)
                {
                    this._showMode = value;
                    this.Save();
                }
            }
        }

        private float _width_mm = 10;
        public float Width_mm
        {
            get
            {
                return _width_mm;
            }
            set
            {
                if (_width_mm != value)
                {
                    this._width_mm = value;
                    this.Save();
                }
            }
        }

        private float _height_mm = 10;
        public float Height_mm
        {
            get
            {
                return _height_mm;
            }
            set
            {
                if (_height_mm != value)
                {
                    this._height_mm = value;
                    this.Save();
                }
            }
        }

        private float _interval_mm = 10;
        public float Interval_mm
        {
            get
            {
                return _interval_mm;
            }
            set
            {
                if (_interval_mm != value)
                {
                    this._interval_mm = value;
                    this.Save();
                }
            }
        }

        private float _margin_mm = 10;
        public float Margin_mm
        {
            get
            {
                return _margin_mm;
            }
            set
            {
                if (_margin_mm != value)
                {
                    this._margin_mm = value;
                    this.Save();
                }
            }
        }
    }
}
