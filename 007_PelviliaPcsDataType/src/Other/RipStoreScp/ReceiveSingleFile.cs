/*
 * Writes one RIP file that arrives in chunks to a new .prt file under the application's
 * AssemblyData\HotFolder folder. Incoming bytes are buffered until a whole SRipFileHeadInfo_AT_1
 * header is present. The header gives the expected total size; the output file is then opened and
 * the buffered bytes are written first. Later chunks go straight to the file. When the received
 * count reaches the total, resources are released and Event_AllFileCompleted fires. Finally
 * releases everything when the stream ends early. Release_Resource nulls each object, so calling
 * it again does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelvilia.Pcs.DataType.DLLWrap;
using System.Runtime.InteropServices;
using System.IO.MemoryMappedFiles;
using log4net;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using Pelvilia.Common.Tools;

namespace Pelvilia.Pcs.DataType.Other.RipStoreScp
{
    internal class ReceiveSingleFile
    {
        private ILog log { get { if (_log == null) { string fullName = MethodBase.GetCurrentMethod().DeclaringType.ToString(); _log = LogManager.GetLogger(fullName); } return _log; } }
        private ILog _log;

        public ReceiveSingleFile()
        {

        }

        private void Prepare()
        {
            // The name is the current local time down to seconds with a .prt extension, and
            // FileMode.Create replaces any file with the same name.
            string targetFilePath = "AssemblyData\\HotFolder\\" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".prt";
            string prtPath = Path.Combine(Application.StartupPath, targetFilePath);
            FileInfo fileInfo = new FileInfo(prtPath);
            if (!Directory.Exists(fileInfo.DirectoryName))
            {
                Directory.CreateDirectory(fileInfo.DirectoryName);
            }

            // FileShare.Read lets other readers open the file while it is still being written.
            Custom_FileStream = new FileStream(prtPath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
            
            // With the default of false, writes go through a BinaryWriter. The mapped branch sizes
            // the mapping to FileSize_ALL, so FileSize_ALL must be computed before Prepare runs.
            if (UseMemoryMappedFile)
            {
                // leaveOpen is true, so disposing the mapping leaves Custom_FileStream open;
                // Release_Resource closes the stream separately.
                Custom_MemoryMappedFile = System.IO.MemoryMappedFiles.MemoryMappedFile.CreateFromFile(Custom_FileStream, "ATPcsOnlineRipFile",FileSize_ALL, MemoryMappedFileAccess.ReadWrite, null, System.IO.HandleInheritability.Inheritable, true);
                Custom_MemoryMappedViewStream = Custom_MemoryMappedFile.CreateViewStream();
            }
            else
            {
                Custom_BinaryWriter = new BinaryWriter(Custom_FileStream);
            }
        }

        public void ReceiveData(byte[] buffer, int validByteCount)
        {
            // Rejected chunks are logged and not counted toward FileSize_Received.
            if (buffer == null || validByteCount <= 0 || validByteCount > buffer.Length)
            {
                log.Error("Empty data");
                return;
            }

            if (!IsHeadInfo_OK)
            {
                // Only the valid part is copied, because the caller reuses the buffer for its next
                // read.
                byte[] tempArray = new byte[validByteCount];
                Array.Copy(buffer, tempArray, validByteCount);
                AddBuffer_2_HeaderInfo(tempArray);
            }
            else
            {
                WriteDataToFile(buffer, validByteCount);
            }

            // Header bytes are counted too, which matches FileSize_ALL including the header size.
            FileSize_Received += validByteCount;
            // Completion is checked only after the chunk is written, so any bytes past
            // FileSize_ALL in the last chunk are still written to the file.
            if (IsHeadInfo_OK && FileSize_Received >= FileSize_ALL)
            {
                // Resources are released before the event is raised, so the file is closed when
                // handlers run.
                Release_Resource();
                Invoke_Event_AllFileCompleted();
            }
        }

        public void Finally()
        {
            Release_Resource();
        }

        public event EventHandler Event_HeaderInfo_Received;
        private void Invoke_Event_HeaderInfo_Received()
        {
            if (Event_HeaderInfo_Received != null)
            {
                Event_HeaderInfo_Received.Invoke(this,EventArgs.Empty);
            }
        }

        public event EventHandler Event_AllFileCompleted;
        private void Invoke_Event_AllFileCompleted()
        {
            if (Event_AllFileCompleted != null)
            {
                Event_AllFileCompleted.Invoke(this, EventArgs.Empty);
            }
        }

        private void AddBuffer_2_HeaderInfo(byte[] buffer)
        {
            HeaderInfo_List.AddRange(buffer);
            int currentCount = HeaderInfo_List.Count;
            // The header may span several chunks, so nothing is parsed until enough bytes have
            // accumulated.
            int needCount = Marshal.SizeOf(typeof(SRipFileHeadInfo_AT_1));
            if (currentCount >= needCount)
            {
                byte[] dataArray = HeaderInfo_List.ToArray();
                SRipFileHeadInfo_AT_1 headInfo = (SRipFileHeadInfo_AT_1)Pelvilia.Common.Tools.StaticHelper.BytesToStruct(dataArray, typeof(SRipFileHeadInfo_AT_1));
                // Example: 1000 bytes per line, height 10 and colorCount 4 give 40000 image bytes
                // plus the header struct size. The long casts keep the product from overflowing
                // int for large images.
                FileSize_ALL = (long)headInfo.byteCountPerLine * (long)headInfo.height * headInfo.colorCount + Marshal.SizeOf(typeof(SRipFileHeadInfo_AT_1));
                IsHeadInfo_OK = true;
                // Prepare needs FileSize_ALL already set.
                Prepare();

                // Writes every accumulated byte, including image bytes that arrived in the same
                // chunks as the header.
                WriteDataToFile(dataArray, dataArray.Length);

                Invoke_Event_HeaderInfo_Received();
            }
        }

        public long FileSize_Received { get { return _fileSize_Received; } set { _fileSize_Received = value; } }
        private long _fileSize_Received;

        public long FileSize_ALL { get { return _fileSize_All; } set { _fileSize_All = value; } }
        private long _fileSize_All;

        public bool IsHeadInfo_OK { get { return _isHeadInfo_OK; } set { _isHeadInfo_OK = value; } }
        private bool _isHeadInfo_OK;

        public List<Byte> HeaderInfo_List { get { if (_headerInfo_List == null) { _headerInfo_List = new List<byte>(); } return _headerInfo_List; } }
        private List<Byte> _headerInfo_List;

        /// <summary>
        /// The view and the mapping are closed before the writer and stream beneath them.
        /// </summary>
        private void Release_Resource()
        {
            if (Custom_MemoryMappedViewStream != null)
            {
                Custom_MemoryMappedViewStream.Close();
                Custom_MemoryMappedViewStream.Dispose();
                Custom_MemoryMappedViewStream = null;
            }

            if (Custom_MemoryMappedFile != null)
            {
                Custom_MemoryMappedFile.Dispose();
                Custom_MemoryMappedFile = null;
            }

            if (Custom_BinaryWriter != null)
            {
                Custom_BinaryWriter.Close();
                Custom_BinaryWriter = null;
            }

            if (Custom_FileStream != null)
            {
                Custom_FileStream.Close();
                Custom_FileStream = null;
            }
        }

        private bool WriteDataToFile(byte[] buffer, int validByteCount)
        {
            if (buffer == null || validByteCount <= 0 || validByteCount > buffer.Length)
            {
                return false;
            }

            // After Prepare exactly one sink exists. With neither, for example after release, the
            // data is dropped and an error is logged.
            if (Custom_BinaryWriter != null)
            {
                Custom_BinaryWriter.Write(buffer, 0, validByteCount);
            }
            else if (Custom_MemoryMappedViewStream != null)
            {
                Custom_MemoryMappedViewStream.Write(buffer, 0, validByteCount);
            }
            else
            {
                log.Error("Abnormal");
                return false;
            }

            return true;
        }

        private FileStream Custom_FileStream
        {
            get
            {
                return _custom_FileStream;
            }
            set
            {
                _custom_FileStream = value;
            }
        }
        private FileStream _custom_FileStream;

        private bool UseMemoryMappedFile { get { return _useMemoryMappedFile; } set { _useMemoryMappedFile = value; } }
        private bool _useMemoryMappedFile;

        private MemoryMappedFile Custom_MemoryMappedFile
        {
            get
            {
                return _custom_MemoryMappedFile;
            }
            set
            {
                _custom_MemoryMappedFile = value;
            }
        }
        private MemoryMappedFile _custom_MemoryMappedFile;

        private BinaryWriter Custom_BinaryWriter
        {
            get
            {
                return _custom_BinaryWriter;
            }
            set
            {
                _custom_BinaryWriter = value;
            }
        }
        private BinaryWriter _custom_BinaryWriter;

        private MemoryMappedViewStream Custom_MemoryMappedViewStream
        {
            get
            {
                return _custom_MemoryMappedViewStream;
            }
            set
            {
                _custom_MemoryMappedViewStream = value;
            }
        }
        private MemoryMappedViewStream _custom_MemoryMappedViewStream;
    }
}
