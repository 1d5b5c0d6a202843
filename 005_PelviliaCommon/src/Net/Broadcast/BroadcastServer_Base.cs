/*
 * Runs a UDP broadcast loop on a ThreadBase worker as a small state machine. Prepare sets the step
 * to Initialize, and each OneLoop call runs the current step. The steps compute broadcast
 * addresses from the local IPv4 addresses, pass through CreateServer to Generate_SendDataBytes,
 * then send SendDataBytes to every broadcast address on BroadcastPort_dst. After sending they call
 * WaitStop(100) and return to Generate_SendDataBytes. A subclass that overrides
 * Generate_SendDataBytes to change the payload must call the base method, because only the base
 * method can move the private step on to BroadcastData. Finally closes the UdpClient and drops it.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net;
using log4net;
using System.Reflection;
using Pelvilia.Common.Tools;

namespace Pelvilia.Common.Net.Broadcast
{
    public class BroadcastServer_Base
        : ThreadBase
    {
        /// <summary>
        /// Members are listed in the order the loop moves through them; None is the default value
        /// and makes OneLoop do nothing.
        /// </summary>
        private enum EThreadState
        {
            None,

            Initialize,
            CreateServer,
            Generate_SendDataBytes,
            BroadcastData,
        }

        //============================================================
        #region Fields

        private ILog _log;

        /// <summary>
        /// Starts at None, so OneLoop runs no step until Prepare has set it to Initialize.
        /// </summary>
        private EThreadState _processStep;

        private byte[] _sendDataBytes;

        private UdpClient _udpClient;
        private List<IPAddress> _broadcastIpList;
        /// <summary>
        /// Destination port for every datagram; changes take effect from the next BroadcastData
        /// step.
        /// </summary>
        private int _broadcastPort_dst = 20004;

        #endregion

        //============================================================
        #region Constructors

        public BroadcastServer_Base()
        {
        }

        #endregion

        //============================================================
        #region Private Properties

        private ILog log
        {
            get
            {
                if (_log == null)
                {
                    var callSource = MethodInfo.GetCurrentMethod().DeclaringType.ToString();

                    _log = LogManager.GetLogger(callSource);
                }

                return _log;
            }
        }

        private EThreadState ProcessStep
        {
            get { return _processStep; }
            set { _processStep = value; }
        }

        #endregion

        //============================================================
        #region Overrides


        protected override bool OneLoop()
        {
            // When the base loop reports false, no step runs and false is passed on.
            if (!base.OneLoop())
            {
                return false;
            }


            bool ok = false;

            switch (ProcessStep)
            {
                case EThreadState.Initialize:
                    ok = Initialize();
                    break;
                case EThreadState.CreateServer:
                    ok = CreateServer();
                    break;
                case EThreadState.Generate_SendDataBytes:
                    ok = Generate_SendDataBytes();
                    break;
                case EThreadState.BroadcastData:
                    ok = BroadcastData();
                    break;

                case EThreadState.None: /* do nothing */
                    break;
                default:
                    break;
            }

            // The None state also returns false, the same as a step that failed.
            return ok;

        }

        protected override bool Prepare()
        {
            if (!base.Prepare())
            {
                return false;
            }

            // Every Prepare restarts at Initialize, so the broadcast address list is rebuilt each
            // time the worker starts.
            ProcessStep = EThreadState.Initialize;

            return true;
        }

        protected override void Finally()
        {
            // The getter creates a client if none exists, so this call works even if nothing was
            // sent. Setting the property to null makes the next run create a fresh client.
            this.UdpClient.Close();
            UdpClient = null;

            base.Finally();
        }

        #endregion

        //============================================================
        #region Private - Steps

        private bool Initialize()
        {
            // Init_BroadcastIp always returns true, so this step always advances.
            if (!Init_BroadcastIp()) { return false; }

            ProcessStep = EThreadState.CreateServer;

            return true;
        }

        /// <summary>
        /// Only advances the step; the socket itself is created lazily on the first Send.
        /// </summary>
        private bool CreateServer()
        {
            ProcessStep = EThreadState.Generate_SendDataBytes;

            return true;
        }

        protected virtual bool Generate_SendDataBytes()
        {
            ProcessStep = EThreadState.BroadcastData;

            return true;
        }

        private bool BroadcastData()
        {
            foreach (var broadcastIp in BroadcastIpList)
            {
                IPEndPoint endPoint = new IPEndPoint(broadcastIp, BroadcastPort_dst);

                // Each address in the list receives one datagram carrying the full payload.
                this.UdpClient.Send(SendDataBytes, SendDataBytes.Length, endPoint);
            }


            WaitStop(100);

            // Loops back so the payload can be regenerated before every broadcast round.
            ProcessStep = EThreadState.Generate_SendDataBytes;

            return true;
        }

        #endregion

        //============================================================
        #region Public Properties

        protected byte[] SendDataBytes
        {
            get
            {
                if (_sendDataBytes == null)
                {
                    // Used when no payload has been set; assigning null restores this four-byte
                    // default on the next read.
                    _sendDataBytes = new byte[] { 1, 2, 3, 4 };//1 2 3 4  
                    //byte 값 4개로 구성 -> 참고로,  string 값으로 할 수 있으나 이로 인한 성능 저하
                }
                return _sendDataBytes;
            }
            set { _sendDataBytes = value; }
        }

        public UdpClient UdpClient
        {
            get
            {
                if (_udpClient == null)
                {
                    // Sending to a broadcast address requires EnableBroadcast to be true on the
                    // socket.
                    _udpClient = new UdpClient { EnableBroadcast = true };
                }
                return _udpClient;
            }
            set
            {
                if (_udpClient != value)
                {
                    _udpClient = value;
                }
            }
        }

        /// <summary>
        /// The list is public, but Init_BroadcastIp clears it on every start, so addresses added
        /// from outside before Prepare are lost.
        /// </summary>
        public List<IPAddress> BroadcastIpList
        {
            get
            {
                if (_broadcastIpList == null)
                {
                    _broadcastIpList = new List<IPAddress>();
                }
                return _broadcastIpList;
            }
        }

        private bool Init_BroadcastIp()
        {
            // Clearing first prevents duplicate addresses when the worker is started again.
            this.BroadcastIpList.Clear();

            foreach (var localIp in NetworkHelper.LocalIpList_Get_Ipv4())
            {
                var bytes = localIp.GetAddressBytes();
                bytes[bytes.Length - 1] = 255;
                this.BroadcastIpList.Add(new IPAddress(bytes));
            }

            return true;
        }

        public int BroadcastPort_dst
        {
            get { return _broadcastPort_dst; }
            set { _broadcastPort_dst = value; }
        }

        #endregion
    }
}
