using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using log4net;
using Pelvilia.Common.Tools;

namespace Pelvilia.Pcs.DataType.Other.RipStoreScp
{
    /// <summary>
    /// 接收RIP文件的服务：listens on Port and gives each client to a SingleClientProcessor, which
    /// stores the file it sends into the hot folder. Start, Stop and WaitExit come from ThreadBase.
    /// </summary>
    public class ReceiveFileServer_2 : ThreadBase
    {
        private ILog log { get { if (_log == null) { string fullName = MethodBase.GetCurrentMethod().DeclaringType.ToString(); _log = LogManager.GetLogger(fullName); } return _log; } }
        private ILog _log;

        /// <summary>
        /// 监听端口，须在Start之前设置
        /// </summary>
        public int Port { get { return _port; } set { _port = value; } }
        private int _port;

        private TcpListener _tcpListener;
        private List<SingleClientProcessor> _processorList = new List<SingleClientProcessor>();

        protected override bool Prepare()
        {
            _tcpListener = new TcpListener(IPAddress.Any, Port);
            _tcpListener.Start();
            log.Info("ReceiveFileServer_2 listens on port " + Port);
            return base.Prepare();
        }

        protected override bool OneLoop()
        {
            if (!base.OneLoop())
            {
                return false;
            }

            // Pending is polled so that Stop is seen within 100 ms.
            if (!_tcpListener.Pending())
            {
                WaitStop(100);
                return true;
            }

            TcpClient client = _tcpListener.AcceptTcpClient();
            SingleClientProcessor processor = new SingleClientProcessor();
            _processorList.Add(processor);
            processor.Start(client);
            return true;
        }

        protected override void Finally()
        {
            if (_tcpListener != null)
            {
                _tcpListener.Stop();
                _tcpListener = null;
            }

            foreach (SingleClientProcessor processor in _processorList)
            {
                processor.StopAndWaitExit(5000);
            }
            _processorList.Clear();

            base.Finally();
        }
    }
}
