/*
 * Serves one TCP client on a background thread, reading the socket in blocks of up to
 * BufferBlockSize bytes and passing each block to a ReceiveSingleFile. The loop ends when Stop
 * clears Running, when the file is complete, when reads return nothing for over 5 seconds, or on
 * an exception. In every case the receiver is finalized and EventServerStoped fires. Start works
 * once per instance, since the thread is created once and never replaced.
 */
using System;
using System.Linq;
using System.IO.MemoryMappedFiles;
using System.Net.Sockets;
using System.IO;
using System.Reflection;
using System.Threading;
using log4net;

namespace Pelvilia.Pcs.DataType.Other.RipStoreScp
{
    internal class SingleClientProcessor
    {
        private ILog log { get { if (_log == null) { string fullName = MethodBase.GetCurrentMethod().DeclaringType.ToString(); _log = LogManager.GetLogger(fullName); } return _log; } }
        private ILog _log;

        public event EventHandler EventServerStarted;
        public event EventHandler EventServerStoped;
        private void Invoke_EventServerStarted()
        {
            if (EventServerStarted != null)
            {
                // Handlers receive null instead of EventArgs.Empty.
                EventServerStarted.Invoke(this, null);
            }
        }
        private void Invoke_EventServerStoped()
        {
            if (EventServerStoped != null)
            {
                EventServerStoped.Invoke(this, null);
            }
        }

        private bool Running
        {
            get
            {
                return _running;
            }
            set
            {
                if (_running != value)
                {
                    _running = value;
                }
            }
        }
        private bool _running;

        public Thread ProcessorThread
        {
            get
            {
                if (_processorThread == null)
                {
                    _processorThread = new Thread(ThreadProc);
                    // A background thread does not keep the process alive at exit.
                    _processorThread.IsBackground = true;
                }
                return _processorThread;
            }
        }
        private Thread _processorThread;

        /// <summary>
        /// Stop only clears the flag. A Read that is blocked keeps the thread running until data
        /// arrives, the stream closes or an error occurs, so the Join may time out.
        /// </summary>
        public void StopAndWaitExit(Int32 timeout)
        {
            Stop();

            // Calling this before Start creates the thread through the getter, but an unstarted
            // thread is not alive, so no join happens.
            if (ProcessorThread.IsAlive)
            {
                ProcessorThread.Join(timeout);
            }
        }

        public bool Start(TcpClient client)
        {
            if (client == null)
            {
                return false;
            }

            Running = true;
            Client = client;
            ProcessorThread.Start();

            log.Info("SingleClientProcessor has started");

            return true;
        }

        public void Stop()
        {
            Running = false;
        }

        private Int32 BufferBlockCount { get { return _bufferBlockCount; } set { _bufferBlockCount = value; } }
        private Int32 _bufferBlockCount = 4;

        public Int32 BufferBlockSize { get { return _bufferBlockSize; } set { _bufferBlockSize = value; } }
        /// <summary>
        /// Each processor allocates one buffer of this size when its thread starts.
        /// </summary>
        private Int32 _bufferBlockSize = 50 * 1024 * 1024;//50MB

        private ReceiveSingleFile _receiveSingleFile;
        /// <summary>
        /// The receiver is created on first use with both handlers attached. The completion handler
        /// clears Running, so the read loop exits after the last chunk.
        /// </summary>
        internal ReceiveSingleFile ReceiveSingleFile
        {
            get
            {
                if (_receiveSingleFile == null)
                {
                    _receiveSingleFile = new ReceiveSingleFile();
                    _receiveSingleFile.Event_HeaderInfo_Received += _receiveSingleFile_Event_HeaderInfo_Received;
                    _receiveSingleFile.Event_AllFileCompleted += _receiveSingleFile_Event_AllFileCompleted;
                }

                return _receiveSingleFile;
            }
        }

        private void _receiveSingleFile_Event_HeaderInfo_Received(object sender, EventArgs e)
        {

        }
        private void _receiveSingleFile_Event_AllFileCompleted(object sender, EventArgs e)
        {
            Running = false;
        }

        private void ThreadProc()
        {
            Invoke_EventServerStarted();

            int lastTicks = System.Environment.TickCount;
            try
            {
                // Disposing the reader closes the client's network stream.
                using (BinaryReader br = new BinaryReader(Client.GetStream()))
                {
                    lastTicks = System.Environment.TickCount;
                    byte[] buffer = new byte[BufferBlockSize];
                    while (Running)
                    {
                        // Read returns 0 when the peer has closed. The loop keeps retrying until 5
                        // seconds pass without data.
                        int validByteCount = br.Read(buffer, 0, buffer.Length);
                        if (validByteCount <= 0)
                        {
                            // The tick subtraction wraps together with TickCount, so the
                            // difference stays correct across its rollover.
                            if ((System.Environment.TickCount - lastTicks) > 5 * 1000)
                            {
                                log.Error("none rip online data.");
                                break;
                            }

                            continue;
                        }

                        lastTicks = System.Environment.TickCount;
                        ReceiveSingleFile.ReceiveData(buffer, validByteCount);
                    }
                }
            }
            catch (Exception ex)
            {
                this.log.Error(ex);
            }
            finally
            {
                // Runs on every exit path, so the output file is closed even after an error.
                this.ReceiveSingleFile.Finally();
            }

            // Raised after cleanup, including when an exception was logged.
            Invoke_EventServerStoped();
        }

        private TcpClient Client
        {
            get
            {
                return _client;
            }
            set
            {
                _client = value;
            }
        }
        private TcpClient _client;
    }
}
