/*
 * Client socket settings: server address and port, timeout, and a write chunk size that defaults
 * to 500.
 */
namespace FENRATRA.communication
{
    public class TCPClientConnData
    {
        public string SERVERADDRESS { get; set; }
        public int SERVERPORT { get; set; }

        public int WriteChunkSize { get; set; } = 500;

        public int TIMEOUT { get; set; }
        public string IsSmartLabs { get; set; }
    }
}
