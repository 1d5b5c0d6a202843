/*
 * Keeps main-board EEPROM bytes in an XML file and moves them to and from the board.
 * Instance_Create loads the file at FileFullPath or writes a default one.
 * MainBoardEEpromParamArray builds its address list on first read. LoadParam_FromBoard reads each
 * address into Value, and SaveParam_ToBoard writes each Value back, one byte per call with a 1000
 * ms timeout and no exit context.
 */
namespace Pelvilia.Pcs.DataType.BoardParamSerialize
{
    using Common.CustomXmlSerialize;
    using DataType.DLLWrap;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml;
    using Tools;

    public class MainBoardParam_Serialize
    {
        private static log4net.ILog _log;
        private MainBoardEEpromParam[] _mainBoardEEpromParamArray;

        public MainBoardParam_Serialize()
        {
        }

        private static log4net.ILog log => _log ?? (_log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.ToString()));
        /// <summary>
        /// Same create-or-load rule as HeadBoardParam_Serialize.Instance_Create: a missing file is
        /// written from a new instance, and an existing one is read back.
        /// </summary>
        public static MainBoardParam_Serialize Instance_Create()
        {
            MainBoardParam_Serialize instance = null;
            if (!File.Exists(FileFullPath))
            {
                instance = new MainBoardParam_Serialize();
                instance.Save();
            }
            else
            {
                instance = Deserialize();
            }

            return instance;
        }
        public static string FileName => "MainBoardParam_Serialize.xml";
        /// <summary>
        /// Same folder as the head-board file; only FileName differs.
        /// </summary>
        public static string FileFullPath => Path.Combine(Path.Combine(Application.StartupPath, "AssemblyData\\Variable\\") + StaticHelper_Pcs.HeadBoardTypeStr_Get() + "\\" + GlobalConfigDLL.PrinterSubType_Current_Get(), FileName);
        public void Save()
        {
            CustomXmlSerializeProcessor.Serialize(this, FileFullPath);
        }
        public void Serialize()
        {
            Serialize(FileFullPath);
        }
        /// <summary>
        /// Writes to any given path; the parameterless overload and Save both target FileFullPath.
        /// </summary>
        public void Serialize(string configFile_FullPath)
        {
            CustomXmlSerializeProcessor.Serialize(this, configFile_FullPath);
        }
        public XmlNode Serialize(XmlDocument xmlDoc)
        {
            return CustomXmlSerializeProcessor.Serialize(this, xmlDoc);
        }
        /// <summary>
        /// The as cast returns null when the object read is not a MainBoardParam_Serialize.
        /// </summary>
        public static MainBoardParam_Serialize Deserialize(string configFile_FullPath)
        {
            Type type = MethodBase.GetCurrentMethod().DeclaringType;
            object xmlObj = CustomXmlSerializeProcessor.Deserialize(configFile_FullPath, type);
            MainBoardParam_Serialize configData = xmlObj as MainBoardParam_Serialize;
            return configData;
        }
        public static MainBoardParam_Serialize Deserialize()
        {
            return Deserialize(FileFullPath);
        }
        /// <summary>
        /// Reads the addresses in array order. On the first failed read it logs the address and
        /// returns false. Items already read hold their new byte, and the later ones keep their old
        /// Value.
        /// </summary>
        public bool LoadParam_FromBoard()
        {
            if (MainBoardEEpromParamArray == null)
                return true;

            bool result = true;
            foreach (MainBoardEEpromParam paramItem in MainBoardEEpromParamArray)
            {
                byte readValue = 0;
                bool onceResult = Command_CommonDLL.EEprom_Read(paramItem.Address, 1000u, IntPtr.Zero, out readValue);
                if (!onceResult)
                {
                    log.Error("read main board EEprom failure. address = " + paramItem.Address);
                    result = false;
                    break;
                }

                paramItem.Value = readValue;
            }

            return result;
        }
        /// <summary>
        /// Writes each Value to its address in array order and stops at the first failure; the
        /// bytes written before it stay on the board.
        /// </summary>
        public bool SaveParam_ToBoard()
        {
            if (MainBoardEEpromParamArray == null)
                return true;

            bool result = true;
            foreach (MainBoardEEpromParam paramItem in MainBoardEEpromParamArray)
            {
                bool onceResult = Command_CommonDLL.EEprom_Write(paramItem.Address, paramItem.Value, 1000u, IntPtr.Zero);
                if (!onceResult)
                {
                    log.Error("read main board EEprom failure. address = " + paramItem.Address);
                    result = false;
                    break;
                }
            }

            return result;
        }
        /// <summary>
        /// Created on first read with one item per address from 0 through 45, 46 in all, each Value
        /// 0. There is no setter, so the list can only be changed through its items.
        /// </summary>
        public MainBoardEEpromParam[] MainBoardEEpromParamArray
        {
            get
            {
                if (_mainBoardEEpromParamArray == null)
                {
                    List<MainBoardEEpromParam> paramList = new List<MainBoardEEpromParam>();
                    for (ushort i = 0; i <= 45; i++)
                        paramList.Add(new MainBoardEEpromParam(i));

                    _mainBoardEEpromParamArray = paramList.ToArray();
                }

                return _mainBoardEEpromParamArray;
            }
        }
    }
}
