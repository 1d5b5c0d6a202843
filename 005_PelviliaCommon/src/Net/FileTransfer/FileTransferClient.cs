/*
 * Sends one file to a TCP server as a step-by-step protocol that runs on the ThreadBase worker
 * thread. Each OneLoop call dispatches on ProcessStep to one step method. That step writes or
 * reads a few values on the socket and usually moves ProcessStep to the next step; returning false
 * ends the thread. The order is: connect, login request and reply, file path, size and last-write
 * ticks, the resume offset read from the server, data blocks from that offset, an end flag, then
 * the quit exchange. The file stream opens lazily at the received offset, so the offset must
 * arrive before any data is read; Finally closes both socket and stream.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime;
using System.Net;
using System.Net.Sockets;
using Pelvilia.Common.Tools;
using System.Reflection;
using log4net;
using System.Threading;
namespace Pelvilia.Common.Net.FileTransfer
{
    public class FileTransferClient:ThreadBase
    {
        #region 公共成员
        /// <summary>
        /// Set from the server's FileOffset reply. It is applied only when the file stream is first
        /// opened, so a later change does not move an already open stream.
        /// </summary>
        public long FileOffset_Received { get { return _fileOffset_Received; } set { _fileOffset_Received = value; } }
        /// <summary>
        /// Created on first read and reused for every step of the run; Finally closes it.
        /// </summary>
        public TcpClient SendFile_Client { get { if (_sendFile_Client == null) _sendFile_Client = new TcpClient(); return _sendFile_Client; } }
        public IPEndPoint ServerIpEndPoint { get { return _serverIpEndPoint; } set { _serverIpEndPoint = value; } }
        public string SendFileFullPath { get { return _sendFileFullPath; } set { _sendFileFullPath = value; } }
        #endregion
        #region 私有成员
        private ILog _log;
        /// <summary>
        /// Steps of the transfer, in the order the step methods hand over to one another; None does
        /// nothing in OneLoop and ends the thread.
        /// </summary>
        private enum EThreadState{
            None=0,
            Initialize=1,
            Send_Login_Request=2,
            Receive_Login_Reply=3,
            Send_FileName=4,
            Send_FileSize=5,
            Send_LastWriteTime_ticks=6,
            Receive_FileOffset=7,
            Send_FileData=8,
            Send_FileEndFlag = 9,
            Send_Quit_Request=10,
            Receive_Quit_Reply=11
        };
        private EThreadState _processStep;
        private FileStream _fileStream;
        private long _fileOffset_Received;
        private TcpClient _sendFile_Client;
        private IPEndPoint _serverIpEndPoint;
        private string _sendFileFullPath;
        #endregion
        #region 构造函数
        public FileTransferClient(IPEndPoint serverIpEndPoint, string sendFileFullPath)
        {
            this.ServerIpEndPoint = serverIpEndPoint;
            this.SendFileFullPath = sendFileFullPath;
        }
        #endregion
        #region 私有属性
        /// <summary>
        /// Opens the file read-only on first use, letting other processes keep reading and writing
        /// it, and seeks to FileOffset_Received. A server reply of 1000 makes the first block start
        /// at byte 1000. Reset to null only in Finally.
        /// </summary>
        private FileStream FileStream
        {
            get
            {
                if (_fileStream == null)
                {
                    _fileStream = new FileStream(SendFileFullPath
                        , FileMode.Open
                        , FileAccess.Read
                        , FileShare.ReadWrite);
                    _fileStream.Seek(FileOffset_Received, SeekOrigin.Begin);
                }
                return _fileStream;
            }
        }
        private log4net.ILog log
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
        private EThreadState ProcessStep { get { return _processStep; } set { _processStep = value; } }
        #endregion
        #region 客户函数
        /// <summary>
        /// Runs one step per call. A false from base.OneLoop ends the loop before any step runs,
        /// and None or an unknown step leaves ret false, which stops the thread.
        /// </summary>
        protected override bool OneLoop()
        {
            if (false == base.OneLoop())
                return false;
            bool ret = false;
            switch (ProcessStep)
            {
                case EThreadState.Initialize:
                    ret = Initialize();
                    break;
                case EThreadState.Send_Login_Request:
                    ret = Send_Login_Request();
                    break;
                case EThreadState.Receive_Login_Reply:
                    ret = Receive_Login_Reply();
                    break;
                case EThreadState.Send_FileName:
                    ret = Send_FileName();
                    break;
                case EThreadState.Send_FileSize:
                    ret = Send_FileSize();
                    break;
                case EThreadState.Send_LastWriteTime_ticks:
                    ret = Send_LastWriteTime_ticks();
                    break;
                case EThreadState.Receive_FileOffset:
                    ret = Receive_FileOffset();
                    break;
                case EThreadState.Send_FileData:
                    ret = Send_FileData();
                    break;
                case EThreadState.Send_FileEndFlag:
                    ret = Send_FileEndFlag();
                    break;
                case EThreadState.Send_Quit_Request:
                    ret = Send_Quit_Request();
                    break;
                case EThreadState.Receive_Quit_Reply:
                    ret = Receive_Quit_Reply();
                    break;
                case EThreadState.None:
                default:
                    break;
            }
            return ret;
        }
        protected override bool Prepare()
        {
            // Set on every run, so a restarted client begins again from the connection step rather
            // than where the last run stopped.
            ProcessStep = EThreadState.Initialize;
            return base.Prepare();
        }
        /// <summary>
        /// Closes the socket whether the transfer succeeded or not. The file stream, if opened, is
        /// closed here too.
        /// </summary>
        protected override void Finally()
        {
            this.SendFile_Client.Close();
            if (_fileStream != null) { _fileStream.Close(); _fileStream = null; }
            // base.Finally drops the worker thread, so a later Start builds a new one.
            base.Finally();
        }
        #endregion
        #region 私有成员
        /// <summary>
        /// Connection errors are swallowed and retried. While unconnected, the step stays
        /// Initialize and sleeps one second, so OneLoop keeps calling it until a connect succeeds
        /// or Stop is called.
        /// </summary>
        private bool Initialize()
        {
            try
            {
                SendFile_Client.Connect(ServerIpEndPoint);
            }
            catch (Exception)
            {
            }
            if (SendFile_Client.Connected)
                this.ProcessStep = EThreadState.Send_Login_Request;
            else
                Thread.Sleep(1000);
            return true;
        }
        private bool Send_Login_Request()
        {
            // Every command goes out as a 4-byte int from BitConverter, in the machine's byte
            // order.
            byte[] msg = BitConverter.GetBytes((int)ECommandValue.Login_Request);
            SendFile_Client.GetStream().Write(msg, 0, msg.Length);

            ProcessStep = EThreadState.Receive_Login_Reply;
            return true;
        }
        private bool Receive_Login_Reply()
        {
            // Blocks until four bytes arrive; a closed connection throws here, and ThreadBase logs
            // the exception before running Finally.
            BinaryReader reader = new BinaryReader(SendFile_Client.GetStream());
            int request = reader.ReadInt32();

            ProcessStep = EThreadState.Send_FileName;
            // The step advances before the check, but a reply other than Login_Reply returns false and
            // ends the thread.
            return (request == (int)ECommandValue.Login_Reply);
        }
        private bool Send_FileName()
        {
            byte[] msg = null;
            msg = BitConverter.GetBytes((int)ECommandValue.FileFullPath);
            SendFile_Client.GetStream().Write(msg, 0, msg.Length);

            // The path goes out as UTF-16 bytes preceded by their byte count, not the character
            // count: a path of 8 characters is sent as length 16 followed by 16 bytes.
            byte[] bFileName = Encoding.Unicode.GetBytes(SendFileFullPath);
            msg = BitConverter.GetBytes(bFileName.Length);
            SendFile_Client.GetStream().Write(msg, 0, msg.Length);
            SendFile_Client.GetStream().Write(bFileName, 0, bFileName.Length);

            ProcessStep = EThreadState.Send_FileSize;
            return true;
        }
        private bool Send_FileSize()
        {
            bool ret = false;
            try
            {
                byte[] msg = null;
                msg = BitConverter.GetBytes((int)ECommandValue.FileSize);
                SendFile_Client.GetStream().Write(msg, 0, msg.Length);

                // The length is sent as an 8-byte long. If reading the file info or writing fails,
                // the exception is swallowed and false ends the transfer.
                FileInfo fileInfo = new FileInfo(SendFileFullPath);

                msg = BitConverter.GetBytes(fileInfo.Length);
                SendFile_Client.GetStream().Write(msg, 0, msg.Length);
                ProcessStep = EThreadState.Send_LastWriteTime_ticks;
                ret = true;
            }
            catch (Exception) { }
            return ret;
        }
        private bool Send_LastWriteTime_ticks()
        {
            bool ret = false;
            try
            {
                byte[] msg = null;
                msg = BitConverter.GetBytes((int)ECommandValue.LastWriteTime_ticks);
                SendFile_Client.GetStream().Write(msg, 0, msg.Length);

                FileInfo fileInfo = new FileInfo(SendFileFullPath);

                // Sends the last-write time in local time as an 8-byte tick count; on any
                // exception the step returns false.
                msg = BitConverter.GetBytes(fileInfo.LastWriteTime.Ticks);
                SendFile_Client.GetStream().Write(msg, 0, msg.Length);
                ProcessStep = EThreadState.Receive_FileOffset;
                ret = true;
            }
            catch (Exception) { }
            return ret;
        }
        private bool Receive_FileOffset()
        {
            bool ret = false;
            try
            {
                BinaryReader reader = new BinaryReader(SendFile_Client.GetStream());
                // Any code other than FileOffset, or a read failure, returns false and ends the
                // transfer.
                if (reader.ReadInt32() != (int)ECommandValue.FileOffset)
                    return false;
                // Stored before the file stream is first touched, so the stream opens already
                // positioned here.
                FileOffset_Received = reader.ReadInt64();
                ProcessStep = EThreadState.Send_FileData;
                ret = true;
            }
            catch (Exception) { }
            return ret;
        }
        private bool Send_FileData()
        {
            // Once the position reaches the end, the step moves on to the end flag. Until then
            // ProcessStep stays Send_FileData and OneLoop calls this once per block.
            if (FileStream.Position >= FileStream.Length)
            {
                ProcessStep = EThreadState.Send_FileEndFlag;
                return true;
            }

            const int Count = 1024;
            // Blocks are at most 1024 bytes: with 2500 bytes left from position 0, successive
            // calls send 1024, 1024 and 452, and the next call sees the end.
            int readCount = (int)Math.Min(Count, FileStream.Length - FileStream.Position);
            Byte[] fileBytes = new BinaryReader(FileStream).ReadBytes(readCount);
            BinaryWriter writer = new BinaryWriter(this.SendFile_Client.GetStream());
            // Each block is framed as command, byte count and then the bytes; BinaryWriter writes
            // the ints little-endian.
            writer.Write((int)ECommandValue.FileDataBlock);
            writer.Write(fileBytes.Length);
            writer.Write(fileBytes);
            return true;
        }
        /// <summary>
        /// Marks the end of the data with the command alone, with no length or payload.
        /// </summary>
        private bool Send_FileEndFlag()
        {
            BinaryWriter writer = new BinaryWriter(this.SendFile_Client.GetStream());
            writer.Write((int)ECommandValue.FileEndFlag);
            this.ProcessStep = EThreadState.Send_Quit_Request;
            return true;
        }
        private bool Send_Quit_Request()
        {
            BinaryWriter writer = new BinaryWriter(this.SendFile_Client.GetStream());
            writer.Write((int)ECommandValue.Quit_Request);
            ProcessStep = EThreadState.Receive_Quit_Reply;
            return true;
        }
        private bool Receive_Quit_Reply()
        {
            BinaryWriter writer = new BinaryWriter(this.SendFile_Client.GetStream());
            // Writes Quit_Reply rather than reading the server's reply, then marks success and stops.
            writer.Write((int)ECommandValue.Quit_Reply);
            // IsExecuteSuccess is set only in this step, so a run that ends at any earlier step
            // reports failure; Stop ends the loop after this call returns.
            IsExecuteSuccess = true;
            Stop();
            return true;
        }
        #endregion
    }
}
