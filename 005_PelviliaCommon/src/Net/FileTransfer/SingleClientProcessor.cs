using System;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Pelvilia.Common.Tools;
using log4net;

namespace Pelvilia.Common.Net.FileTransfer
{
    /// <summary>
    /// Server side of one FileTransferClient connection: answers the login, reads the file's name,
    /// size and write time, replies with the offset it already holds, then writes the data blocks
    /// until the end flag and the quit. Codes are those of ECommandValue.
    /// </summary>
    public class SingleClientProcessor : ThreadBase
    {
        #region 公共成员
        /// <summary>
        /// 接收文件的目录; by default the folder "ReceivedFiles" beside the program.
        /// </summary>
        public static string ReceiveDirectory { get { return _receiveDirectory; } set { _receiveDirectory = value; } }
        /// <summary>
        /// 接收到的文件的完整路径; empty until the file name has been received.
        /// </summary>
        public string FileFullPath_Received { get { return _fileFullPath_Received; } private set { _fileFullPath_Received = value; } }
        public TcpClient Client { get { return _client; } private set { _client = value; } }
        #endregion
        #region 私有成员
        private static string _receiveDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReceivedFiles");
        private ILog _log;
        private TcpClient _client;
        private string _fileFullPath_Received = string.Empty;
        private long _fileSize;
        private long _lastWriteTime_ticks;
        private FileStream _fileStream;
        private BinaryReader _reader;
        private BinaryWriter _writer;
        #endregion
        #region 构造函数
        public SingleClientProcessor(TcpClient client)
        {
            this.Client = client;
        }
        #endregion
        #region 私有属性
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string strClassName = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(strClassName);
                }
                return _log;
            }
        }
        private BinaryReader Reader { get { if (_reader == null) _reader = new BinaryReader(Client.GetStream()); return _reader; } }
        private BinaryWriter Writer { get { if (_writer == null) _writer = new BinaryWriter(Client.GetStream()); return _writer; } }
        #endregion
        #region 客户函数
        /// <summary>
        /// Reads one command and handles it; false ends the loop (quit, or a code out of order).
        /// </summary>
        protected override bool OneLoop()
        {
            if (false == base.OneLoop())
                return false;
            ECommandValue command = (ECommandValue)Reader.ReadInt32();
            switch (command)
            {
                case ECommandValue.Login_Request:
                    Writer.Write((int)ECommandValue.Login_Reply);
                    Writer.Flush();
                    return true;
                case ECommandValue.FileFullPath:
                    return Receive_FileFullPath();
                case ECommandValue.FileSize:
                    _fileSize = Reader.ReadInt64();
                    return true;
                case ECommandValue.LastWriteTime_ticks:
                    _lastWriteTime_ticks = Reader.ReadInt64();
                    return Send_FileOffset();
                case ECommandValue.FileDataBlock:
                    return Receive_FileDataBlock();
                case ECommandValue.FileEndFlag:
                    CloseFile();
                    IsExecuteSuccess = true;
                    return true;
                case ECommandValue.Quit_Request:
                    return true;
                case ECommandValue.Quit_Reply:
                    // The client ends with code 10 of its own and closes; nothing more comes.
                    return false;
                default:
                    log.Error("Unexpected command : " + command);
                    return false;
            }
        }
        /// <summary>
        /// An unfinished file is closed too, stamped with the sender's write time, so that the
        /// next transfer of the same file resumes at its length.
        /// </summary>
        protected override void Finally()
        {
            try
            {
                CloseFile();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            this.Client.Close();
            base.Finally();
        }
        #endregion
        #region 私有函数
        private bool Receive_FileFullPath()
        {
            int byteCount = Reader.ReadInt32();
            string senderPath = Encoding.Unicode.GetString(Reader.ReadBytes(byteCount));
            // Only the file name is kept: the sender's folders mean nothing on this side. The
            // sender may use either separator.
            string fileName = senderPath.Substring(senderPath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
            Directory.CreateDirectory(ReceiveDirectory);
            FileFullPath_Received = Path.Combine(ReceiveDirectory, fileName);
            return true;
        }
        /// <summary>
        /// A file already here with the sender's write time and no more than its size is a part
        /// received before: the transfer goes on from its length. Anything else starts at zero.
        /// </summary>
        private bool Send_FileOffset()
        {
            long offset = 0;
            FileInfo fileInfo = new FileInfo(FileFullPath_Received);
            if (fileInfo.Exists && fileInfo.LastWriteTime.Ticks == _lastWriteTime_ticks && fileInfo.Length <= _fileSize)
            {
                offset = fileInfo.Length;
            }
            _fileStream = new FileStream(FileFullPath_Received, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read);
            _fileStream.SetLength(offset);
            _fileStream.Seek(offset, SeekOrigin.Begin);

            Writer.Write((int)ECommandValue.FileOffset);
            Writer.Write(offset);
            Writer.Flush();
            return true;
        }
        private bool Receive_FileDataBlock()
        {
            int count = Reader.ReadInt32();
            byte[] data = Reader.ReadBytes(count);
            if (_fileStream == null || data.Length != count)
            {
                log.Error("File data out of order or cut short.");
                return false;
            }
            _fileStream.Write(data, 0, data.Length);
            return true;
        }
        private void CloseFile()
        {
            if (_fileStream == null)
                return;
            _fileStream.Close();
            _fileStream = null;
            File.SetLastWriteTime(FileFullPath_Received, new DateTime(_lastWriteTime_ticks));
        }
        #endregion
    }
}
