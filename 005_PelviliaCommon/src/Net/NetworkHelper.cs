/*
 * Small static network helpers. One computes a broadcast address from an address and a mask; the
 * others list this host's addresses as resolved through DNS for its own host name, optionally
 * keeping only IPv4 ones.
 */
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using log4net;
using System.Net.Sockets;

namespace Pelvilia.Common.Net
{
    public class NetworkHelper
    {
        #region 公共函数
        public static string BroadcastIp_Get(string ipAddress, string subnetMask)
        {
            byte[] ipByte = IPAddress.Parse(ipAddress).GetAddressBytes();
            byte[] subByte = IPAddress.Parse(subnetMask).GetAddressBytes();

            for (int i = 0; i < ipByte.Length; i++)
            {
                ipByte[i] = (byte)(~subByte[i] | ipByte[i]);
            }

            return (new IPAddress(ipByte).ToString());

        }
        public static List<IPAddress> LocalIpList_Get_Ipv4()
        {
            var all = LocalIpList_Get();
            var ret = new List<IPAddress>();
            foreach (var ip in all)
            {
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    ret.Add(ip);
            }
            return ret;
        }
        public static List<IPAddress> LocalIpList_Get()
        {
            var ret = new List<IPAddress>();
            // The list depends on what name resolution returns for the local host name.
            var hostIPs = Dns.GetHostAddresses(Dns.GetHostName());
            foreach (IPAddress ip in hostIPs)
            {
                ret.Add(ip);
            }
            return ret;
        }
        #endregion
        #region 辅助函数
        private static ILog _log;
        private static ILog log
        {
            get
            {
                if (_log == null)
                {
                    _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.ToString());
                }
                return _log;
            }
        }
        #endregion
    }
}
