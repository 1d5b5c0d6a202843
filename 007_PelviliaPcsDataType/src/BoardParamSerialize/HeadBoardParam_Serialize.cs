/*
 * Mirrors head-board parameters between an XML file and the board. HeadBoardParam_Serialize either
 * loads itself from the file at FileFullPath or, when that file is missing, writes a fresh empty
 * one. LoadParam_FromBoard then fills CommonHeadParamArray from the board through
 * Command_CommonDLL, and SaveParam_ToBoard sends each entry back. Each CommonHeadParam holds one
 * head's raw parameter bytes, keyed by type and head id. MainBoardEEpromParam holds one main-board
 * EEPROM byte and its address for MainBoardParam_Serialize.
 */
namespace Pelvilia.Pcs.DataType.BoardParamSerialize
{
    using Common.CustomXmlSerialize;
    using DataType.DLLWrap;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Xml;
    using Tools;

    /// <summary>
    /// One head's parameters as the board hands them over: the exported type, the head id and the
    /// raw bytes, which are passed through here without being interpreted.
    /// </summary>
    public class CommonHeadParam
    {
        private int _headType;
        private int _headId;
        /// <summary>
        /// After LoadParam_FromBoard this stays null when the board reports no bytes for the head,
        /// because CommonHeadParam_Get then leaves the array as it was.
        /// </summary>
        private Byte[] _buffer;

        public CommonHeadParam()
        {
        }

        public int HeadType { get => _headType; set => _headType = value; }
        public int HeadId { get => _headId; set => _headId = value; }
        public byte[] Buffer { get => _buffer; set => _buffer = value; }
    }

    public class HeadBoardParam_Serialize
    {
        private static log4net.ILog _log;
        /// <summary>
        /// Null on a new instance; SaveParam_ToBoard treats null as nothing to send.
        /// </summary>
        private CommonHeadParam[] _commonHeadParamArray;

        public HeadBoardParam_Serialize()
        {
        }

        /// <summary>
        /// Logger created on first use and named after the declaring type.
        /// </summary>
        private static log4net.ILog log => _log ?? (_log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.ToString()));
        /// <summary>
        /// Returns the parameters for the current head-board type and printer subtype. When
        /// FileFullPath does not exist, a new empty instance is written to disk at once; otherwise
        /// the instance is read back from that file.
        /// </summary>
        public static HeadBoardParam_Serialize Instance_Create()
        {
            HeadBoardParam_Serialize instance = null;
            if (!File.Exists(FileFullPath))
            {
                instance = new HeadBoardParam_Serialize();
                instance.Save();
            }
            else
            {
                instance = Deserialize();
            }

            return instance;
        }
        public static string FileName => "HeadBoardParam_Serialize.xml";
        /// <summary>
        /// Rebuilt on each access from the startup folder, AssemblyData\Variable, the head-board
        /// type string and the current printer subtype, so the file moves when either of those
        /// changes; MainBoardParam_Serialize.xml sits in the same folder.
        /// </summary>
        public static string FileFullPath => Path.Combine(Path.Combine(Application.StartupPath, "AssemblyData\\Variable\\") + StaticHelper_Pcs.HeadBoardTypeStr_Get() + "\\" + GlobalConfigDLL.PrinterSubType_Current_Get(), FileName);
        public void Save()
        {
            CustomXmlSerializeProcessor.Serialize(this, FileFullPath);
        }
        /// <summary>
        /// Writes the same file as Save.
        /// </summary>
        public void Serialize()
        {
            CustomXmlSerializeProcessor.Serialize(this, FileFullPath);
        }
        /// <summary>
        /// Takes no path and returns the node the serialize processor builds for this object within
        /// xmlDoc.
        /// </summary>
        public XmlNode Serialize(XmlDocument xmlDoc)
        {
            return CustomXmlSerializeProcessor.Serialize(this, xmlDoc);
        }
        public static HeadBoardParam_Serialize Deserialize()
        {
            // Resolves to HeadBoardParam_Serialize, the type the processor is asked to build.
            Type type = MethodBase.GetCurrentMethod().DeclaringType;
            object xmlObj = CustomXmlSerializeProcessor.Deserialize(FileFullPath, type);
            // The as cast yields null, not an exception, when the object read is not a
            // HeadBoardParam_Serialize.
            HeadBoardParam_Serialize configData = xmlObj as HeadBoardParam_Serialize;
            return configData;
        }
        /// <summary>
        /// Walks the exported types, then each type's head ids, and reads one byte buffer per pair
        /// into a new list. Any failed board call returns false at once and leaves
        /// CommonHeadParamArray as it was; only a complete pass replaces it. Example: types [1, 2],
        /// with heads [0, 1] for type 1 and none for type 2, give two entries, (1,0) and (1,1).
        /// </summary>
        public bool LoadParam_FromBoard()
        {
            List<CommonHeadParam> globalParamList = new List<CommonHeadParam>();

            int[] exportedType_Array = null;
            if (!Command_CommonDLL.CommonHeadParam_ExportedType_Get(ref exportedType_Array))
                return false;

            // With no exported types the getter leaves the array null, and the entries already
            // held are kept.
            if (exportedType_Array == null)
                return true;

            foreach (int exportedType in exportedType_Array)
            {
                int[] headIdArray = null;
                if (!Command_CommonDLL.CommonHeadParam_HeadId_Get(exportedType, ref headIdArray))
                    return false;

                // A type with no heads leaves headIdArray null and is skipped.
                if (headIdArray == null)
                    continue;

                foreach (int headId in headIdArray)
                {
                    byte[] bufferArray = null;
                    if (!Command_CommonDLL.CommonHeadParam_Get(exportedType, headId, ref bufferArray))
                        return false;

                    CommonHeadParam headParam = new CommonHeadParam();
                    headParam.HeadType = exportedType;
                    headParam.HeadId = headId;
                    headParam.Buffer = bufferArray;
                    globalParamList.Add(headParam);
                }
            }

            this.CommonHeadParamArray = globalParamList.ToArray();
            return true;

        }
        /// <summary>
        /// Sends every entry in array order, each with a 1000 ms timeout and no exit context. It
        /// stops with false at the first failure, and the entries sent before it stay on the board.
        /// </summary>
        public bool SaveParam_ToBoard()
        {
            if (CommonHeadParamArray == null)
                return true;

            foreach (CommonHeadParam headParam in CommonHeadParamArray)
            {
                SCommonHeadParam commonHeadParam = new SCommonHeadParam
                {
                    headType = headParam.HeadType,
                    headId = headParam.HeadId
                };

                // Pinned because the struct carries only the buffer's address; the handle is freed
                // right after the call returns.
                GCHandle bufferHandle = GCHandle.Alloc(headParam.Buffer, GCHandleType.Pinned);
                commonHeadParam.buffer = bufferHandle.AddrOfPinnedObject();
                commonHeadParam.bufferLen = headParam.Buffer.Length;
                bool setResult = Command_CommonDLL.CommonHeadParam_Set(ref commonHeadParam, 1000u, IntPtr.Zero);
                bufferHandle.Free();
                if (!setResult)
                    return false;
            }

            return true;
        }
        public CommonHeadParam[] CommonHeadParamArray { get => _commonHeadParamArray; set => _commonHeadParamArray = value; }
    }

    /// <summary>
    /// One main-board EEPROM byte and its address, as read or written by MainBoardParam_Serialize.
    /// </summary>
    public class MainBoardEEpromParam
    {
        private ushort _address;
        private byte _value;

        public MainBoardEEpromParam()
        {
        }

        public MainBoardEEpromParam(ushort address)
        {
            Address = address;
        }
        
        public ushort Address { get => _address; set => _address = value; }
        public byte Value { get => _value; set => _value = value; }
    }
}
