using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace FENRATRA.common
{
    public static class commonFunctions
    {
        /// <summary>
        /// The MAC address of the first network interface that is up and is not the loopback, or an
        /// empty string when there is none.
        /// </summary>
        public static string GetMacAddress()
        {
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            return nic == null ? string.Empty : nic.GetPhysicalAddress().ToString();
        }

        /// <summary>
        /// The first IPv4 address of this host, or an empty string when it has none.
        /// </summary>
        public static string GetLocalIPAddress()
        {
            IPAddress address = Dns.GetHostEntry(Dns.GetHostName()).AddressList
                .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
            return address == null ? string.Empty : address.ToString();
        }
    }
}
