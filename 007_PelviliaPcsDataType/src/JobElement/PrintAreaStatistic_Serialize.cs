/*
 * Keeps ink area totals per print resolution in an XML file under the application folder, and
 * sends each addition to the board through BoardInfoDLL. The file's subfolder is chosen by head
 * board type and printer subtype. Instance_Create loads the file, or creates and saves an empty
 * instance when the file is absent or does not deserialize to this type. Area_Add sends the
 * amounts to the board first, then merges them into AreaParam_Array. Assigning AreaParam_Array
 * writes the whole object to disk, so each successful addition is saved at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelvilia.Common.CustomXmlSerialize;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using log4net;
using System.Reflection;
using Pelvilia.Pcs.DataType.Tools;
using Pelvilia.Pcs.DataType.DLLWrap;

namespace Pelvilia.Pcs.DataType.JobElement
{
    [XmlRootAttribute(ElementName = "PrintAreaStatistic_Serialize")]
    public class PrintAreaStatistic_Serialize
    {
        private static ILog log { get { if (_log == null) { _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.ToString()); } return _log; } }
        private static ILog _log;

        public static PrintAreaStatistic_Serialize Instance_Create()
        {
            PrintAreaStatistic_Serialize instance = null;

            if (File.Exists(PrintAreaStatistic_Serialize_FilePath))
            {
                Type type = MethodBase.GetCurrentMethod().DeclaringType;
                // The result is cast with "as", so content that is not this type gives null and
                // falls through to a fresh instance.
                instance = CustomXmlSerializeProcessor.Deserialize(PrintAreaStatistic_Serialize_FilePath, type) as PrintAreaStatistic_Serialize;
            }

            if (instance == null)
            {
                instance = new PrintAreaStatistic_Serialize();
                // Saving the empty instance creates the file, so later loads find it.
                instance.Save();
            }

            return instance;
        }

        public static string FileName
        {
            get
            {
                return "PrintAreaStatistic_Serialize.xml";
            }
        }

        private static string PrintAreaStatistic_Serialize_FilePath
        {
            get
            {
                // The path is StartupPath\AssemblyData\Variable\<head board type>\<printer
                // subtype>\PrintAreaStatistic_Serialize.xml. The inner literal ends in a
                // backslash, so plain concatenation of the next parts still gives a valid path.
                return Path.Combine(Path.Combine(Application.StartupPath, @"AssemblyData\Variable\") + StaticHelper_Pcs.HeadBoardTypeStr_Get() + "\\" + GlobalConfigDLL.PrinterSubType_Current_Get(), PrintAreaStatistic_Serialize.FileName);
            }
        }

        public void Save()
        {
            CustomXmlSerializeProcessor.Serialize(this, PrintAreaStatistic_Serialize_FilePath);
        }

        #region IXmlSerializable Members
        public XmlNode Serialize(XmlDocument xmlDoc)
        {
            return CustomXmlSerializeProcessor.Serialize(this, xmlDoc);
        }

        public static void Deserialize(XmlNode rootNode)
        {
            // The deserialized object is not returned. It is only saved over the file at the
            // current path, replacing the stored statistics.
            PrintAreaStatistic_Serialize preferenceSerialize = CustomXmlSerializeProcessor.Deserialize(rootNode, typeof(PrintAreaStatistic_Serialize)) as PrintAreaStatistic_Serialize;
            preferenceSerialize.Save();
        }
        #endregion

        public PrintAreaParam[] AreaParam_Array
        {
            get
            {
                return _areaParam_Array;
            }
            set
            {
                _areaParam_Array = value;
                // Only assigning the property saves. Changing a PrintAreaParam inside the array in
                // place is not written until the next assignment.
                Save();
            }
        }
        private PrintAreaParam[] _areaParam_Array;

        public static ushort Address_Of_CancelArea
        {
            get
            {
                return 0x041C;
            }
        }

        public static ushort Address_Of_CompleteArea
        {
            get
            {
                return 0x0417;
            }
        }

        /// <summary>
        /// 将印墨面积进行统计;
        /// </summary>
        public bool Area_Add(int xRes, int yRes, double area_Complete, double area_Cancel)
        {
            // The board is updated before local state. Either failure returns false and leaves
            // AreaParam_Array unchanged. If the cancel add succeeds and the complete add then
            // fails, the cancel amount has already reached the board.
            if (!BoardInfoDLL.PrintArea_Cancel_Add(area_Cancel))
            {
                return false;
            }
            if (!BoardInfoDLL.PrintArea_Complete_Add(area_Complete))
            {
                return false;
            }

            // The list holds the same PrintAreaParam objects as the array, so a matching entry is
            // updated in place. Only new entries need the append.
            List<PrintAreaParam> printAreaParams = new List<PrintAreaParam>();
            if (AreaParam_Array != null)
            {
                printAreaParams.AddRange(AreaParam_Array);
            }

            bool isFind = false;
            // Example: an entry for 720x600 holds cancel 1.5. Area_Add(720, 600, 3.0, 0.5) makes
            // cancel 2.0 and adds 3.0 to complete. A call for 720x1200 appends a new entry
            // instead.
            foreach (PrintAreaParam singleParam in printAreaParams)
            {
                if (singleParam.XResolution == xRes
                    && singleParam.YResolution == yRes)
                {
                    singleParam.Area_Cancel += area_Cancel;
                    singleParam.Area_Complete += area_Complete;
                    isFind = true;
                    break;
                }
            }

            if (!isFind)
            {
                PrintAreaParam addParam = new PrintAreaParam();
                addParam.XResolution = xRes;
                addParam.YResolution = yRes;
                addParam.Area_Cancel = area_Cancel;
                addParam.Area_Complete = area_Complete;
                printAreaParams.Add(addParam);
            }

            // Assigning through the setter triggers Save, which persists the merged totals.
            AreaParam_Array = printAreaParams.ToArray();
            return true;
        }
    }
}
