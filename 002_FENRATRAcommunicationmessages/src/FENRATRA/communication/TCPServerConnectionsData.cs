/*
 * Static slot holding the active TCP server settings; it is null until assigned.
 */
namespace FENRATRA.communication
{
    public static class TCPServerConnectionsData
    {
        public static TCPServerConnData CurentTCPServerData { get; set; }
    }
}
