/*
 * Reads and writes the block that opens an exported configuration package: the format version, the
 * head board type and an integer marker, each a 32-bit integer. Write emits this instance's
 * version and board type along with the shared marker. Read loads the three values and throws if
 * the stream is too short or the marker differs. Checking the version and board type is left to
 * the caller.
 */
using log4net;
using System;
using System.IO;
using System.Reflection;
using Pelvilia.Common.Tools;
using Pelvilia.Pcs.DataType.DLLWrap;
using Pelvilia.Pcs.DataType.Option.Language;
namespace Pelvilia.Pcs.DataType.ConfigFile
{
    public class ConfigFileVersionInfo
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
        public static Int32 Version_Static
        {
            // Changing this value makes packages written with the previous value fail the version
            // check in ConfigFileInOut.
            get { return 8; }
        }

        private Int32 _version = ConfigFileVersionInfo.Version_Static;
        public Int32 Version
        {
            set { _version = value; }
            get { return _version; }
        }

        /// <summary>
        /// This is 65535 until the writer assigns the running board's type.
        /// </summary>
        private Int32 _headBoardType = ushort.MaxValue;
        public Int32 HeadBoardType
        {
            set { _headBoardType = value; }
            get { return _headBoardType; }
        }

        private static string _identify = "ATPcsConfigFilesExport";
        public static String Identify
        {
            get { return ConfigFileVersionInfo._identify; }
            set { ConfigFileVersionInfo._identify = value; }
        }

        private static Int32 _identify_Int32 = 0x01020304;
        public static Int32 Identify_Int32
        {
            get { return ConfigFileVersionInfo._identify_Int32; }
            set { ConfigFileVersionInfo._identify_Int32 = value; }
        }

        public void Write(FileStream fs)
        {
            BinaryWriter bw = new BinaryWriter(fs);

            // The field order here must match Read: version, board type, marker.
            bw.Write(this.Version);
            bw.Write(this.HeadBoardType);
            bw.Write(ConfigFileVersionInfo.Identify_Int32);
        }

        public void Read(FileStream fs)
        {
            // The reader is not disposed, so fs stays open for the entries that follow.
            BinaryReader br = new BinaryReader(fs);

            // The block is read from the start of the package and takes 12 bytes.
            if (br.BaseStream.Length < 12)
            {
                String error = "File Format Error";
                this.log.Info(error);
                throw new CustomApplicationException(error);
            }

            this.Version = br.ReadInt32();
            this.HeadBoardType = br.ReadInt32();

            Int32 identify = br.ReadInt32();
            // The marker is checked after the version and board type are read, so a wrong marker
            // rejects the file even when those two values look valid.
            if (identify != ConfigFileVersionInfo.Identify_Int32)
            {
                String error = "File Format Mismatch. identify = " + identify + ",Origin = " + ConfigFileVersionInfo.Identify_Int32;
                this.log.Error(error);
                throw new CustomApplicationException(error);
            }
        }
    }
}
