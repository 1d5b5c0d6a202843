/*
 * Runs a TCP listener in a loop driven by ThreadBase, stepping through a small state machine:
 * initialize, start the listener, begin one asynchronous accept, then wait for the accept callback
 * to signal before starting the next. Accepted clients are handed to SingleClientProcessor
 * threads, kept in a list capped at MaxClients; if the list is full, the client is closed. The
 * list is guarded by locking this instance. When a processor thread ends, the server raises
 * Event_ReceiveOneFileCompleted with that processor's received file path and removes it from the
 * list. Finally stops the listener.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Reflection;

using Pelvilia.Common.Tools;
using Pelvilia.Common.CustomXmlSerialize;
using System.Xml.Serialization;

using log4net;

namespace Pelvilia.Common.Net.FileTransfer
{
    public class FileTransferServer : ThreadBase
    {
        /// <summary>
        /// Created on first use through the log property and named after the declaring type, which
        /// is FileTransferServer because GetCurrentMethod runs inside this class's getter.
        /// </summary>
        private ILog _log = null;
        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    string typeStr = MethodBase.GetCurrentMethod().DeclaringType.ToString();
                    _log = LogManager.GetLogger(typeStr);
                }

                return _log;
            }
        }

        /// <summary>
        /// Steps of the accept loop; None and any unknown value do nothing and make OneLoop return
        /// false.
        /// </summary>
        private enum EThreadState
        {
            None,

            Initialize,
            CreateServer,

            BeginAcceptTcpClient,
            WaitEndAcceptTcpClient,
        }
        private EThreadState _processStep;
        private EThreadState ProcessStep
        {
            get { return _processStep; }
            set { _processStep = value; }
        }

        /// <summary>
        /// Runs one step per call, and only if the base loop check passed; the step sets
        /// ProcessStep to choose what the next call does.
        /// </summary>
        protected override bool OneLoop()
        {
            if (base.OneLoop() == false) { return false; }

            bool isOk = false;
            switch (ProcessStep)
            {
                case EThreadState.Initialize:
                    isOk = Initialize();
                    break;
                case EThreadState.CreateServer:
                    isOk = CreateServer();
                    break;
                case EThreadState.BeginAcceptTcpClient:
                    isOk = BeginAcceptTcpClient();
                    break;
                case EThreadState.WaitEndAcceptTcpClient:
                    isOk = WaitEndAcceptTcpClient();
                    break;
                case EThreadState.None:
                    break;
                default:
                    break;
            }

            return isOk;
        }

        /// <summary>
        /// Resets the step before each run so every run starts by starting the listener again.
        /// </summary>
        protected override bool Prepare()
        {
            ProcessStep = EThreadState.Initialize;
            return base.Prepare();
        }

        /// <summary>
        /// Reading TcpListener here creates a listener if none exists yet, so Stop always has an
        /// instance.
        /// </summary>
        protected override void Finally()
        {
            TcpListener.Stop();

            base.Finally();
        }

        private bool Initialize()
        {
            ProcessStep = EThreadState.CreateServer;
            return true;
        }

        /// <summary>
        /// The listener binds to Port on all interfaces. Port is read only when the listener is
        /// first created, so changing Port afterwards does not affect this listener.
        /// </summary>
        private bool CreateServer()
        {
            TcpListener.Start();
            ProcessStep = EThreadState.BeginAcceptTcpClient;
            return true;
        }

        private bool BeginAcceptTcpClient()
        {
            // Reset must come before the accept begins, or a Set left by the previous callback
            // would let the next wait finish at once.
            ManualEvent_TcpClientConnected.Reset();

            Console.WriteLine("Waiting for a connection...");
            TcpListener.BeginAcceptTcpClient(
                new AsyncCallback(AcceptTcpClientCallback),
                TcpListener);

            ProcessStep = EThreadState.WaitEndAcceptTcpClient;
            return true;
        }

        /// <summary>
        /// Waits at most 1000 ms, so each pass returns to the loop even when no client arrives. The
        /// step stays WaitEndAcceptTcpClient until the callback signals, so only one accept is
        /// pending at a time.
        /// </summary>
        private bool WaitEndAcceptTcpClient()
        {
            if (ManualEvent_TcpClientConnected.WaitOne(1000))
            {
                ProcessStep = EThreadState.BeginAcceptTcpClient;
            }

            return true;
        }

        /// <summary>
        /// The event is set on both the success and failure paths, so the loop always starts a new
        /// accept. It is set only after the client has been handed off or closed.
        /// </summary>
        public void AcceptTcpClientCallback(IAsyncResult ar)
        {
            try
            {
                TcpClient client = (ar.AsyncState as TcpListener).EndAcceptTcpClient(ar);
                ProcessClientRequest(client);

                ManualEvent_TcpClientConnected.Set();
            }
            catch (Exception e)
            {
                log.Error(e);
                ManualEvent_TcpClientConnected.Set();
            }
        }

        #region Properties

        public TcpListener TcpListener
        {
            get
            {
                if (_tcpListener == null)
                {
                    _tcpListener = new TcpListener(IPAddress.Any, Port);
                }

                return _tcpListener;
            }
        }

        private TcpListener _tcpListener = null;

        public ManualResetEvent ManualEvent_TcpClientConnected
        {
            get
            {
                if (_manualEvent_TcpClientConnected == null)
                {
                    _manualEvent_TcpClientConnected = new ManualResetEvent(false);
                }

                return _manualEvent_TcpClientConnected;
            }
        }

        private ManualResetEvent _manualEvent_TcpClientConnected = null;

        #endregion

        /// <summary>
        /// Returns early on a null client. A client that gets no processor because the list is full
        /// is closed here.
        /// </summary>
        private void ProcessClientRequest(TcpClient client)
        {
            if (client == null) { return; }

            try
            {
                if (CreateSingleClientProcessor(client) == null)
                {
                    log.Info("Reach the maximum client count.");
                    client.Close();
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        private SingleClientProcessor CreateSingleClientProcessor(
            TcpClient client)
        {
            log.Info("CreateSingleClientProcessor(...)");

            SingleClientProcessor scp = null;
            // The count check and Add share the lock used by the removal in the end handler. For
            // example, with MaxClients 5 and five processors listed, a sixth client gets null and
            // is closed.
            lock (this)
            {
                if (SingleClientProcessorList.Count < MaxClients)
                {
                    scp = new SingleClientProcessor(client);
                    scp.Event_Thread_Begin += new EventHandler(
                        singleClientProcessor_Event_Thread_Begin);
                    scp.Event_Thread_End += new EventHandler(
                        singleClientProcessor_Event_Thread_End);
                    SingleClientProcessorList.Add(scp);
                    // Started only after subscribing and adding, so its end handler finds it in
                    // the list.
                    scp.Start();
                }
            }

            return scp;
        }

        public event EventHandler<string> Event_ReceiveOneFileCompleted;
        private void Invoke_Event_ReceiveOneFileCompleted(string filePath)
        {
            if (Event_ReceiveOneFileCompleted != null)
            {
                Event_ReceiveOneFileCompleted(this, filePath);
            }
        }

        private void singleClientProcessor_Event_Thread_End(
            object sender, EventArgs e)
        {
            SingleClientProcessor scp = sender as SingleClientProcessor;
            if (scp == null)
            {
                log.Error("singleClientProcessor == null");
                return;
            }

            // Raised before removal, so the finishing processor still counts toward MaxClients
            // while subscribers run.
            Invoke_Event_ReceiveOneFileCompleted(scp.FileFullPath_Received);

            try
            {
                lock (this)
                {
                    SingleClientProcessorList.Remove(
                        sender as SingleClientProcessor);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        private void singleClientProcessor_Event_Thread_Begin(
            object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Default capacity of five concurrent processors.
        /// </summary>
        private int _maxClients = 5;
        public int MaxClients
        {
            get { return _maxClients; }
            set { if (_maxClients != value) { _maxClients = value; } }
        }

        private List<SingleClientProcessor> _singleClientProcessorList = null;
        public List<SingleClientProcessor> SingleClientProcessorList
        {
            get
            {
                if (_singleClientProcessorList == null)
                {
                    _singleClientProcessorList
                        = new List<SingleClientProcessor>();
                }

                return _singleClientProcessorList;
            }
        }

        /// <summary>
        /// Overwrites the default port; set it before TcpListener is first read, which creates the
        /// listener.
        /// </summary>
        public FileTransferServer(int port)
        {
            Port = port;
        }

        private int _port = 20002;
        public int Port
        {
            get { return _port; }
            set { if (_port != value) { _port = value; } }
        }
    }
}
