/*
 * Static slot holding the active TCP client settings; it is null until assigned.
 */
namespace FENRATRA.communication
{
    public static class TCPClientConnectionsData
    {
        public static TCPClientConnData CurentTCPClientData { get; set; }
    }
}
