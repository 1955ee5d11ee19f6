/*
 * Declares one empty configuration class per transport, with the TCP client and server classes
 * sharing an empty base, and groups them as settable AdapterConfig properties.
 */
namespace FENRATRA.communication.adapters
{
    public class SerialConfig
    {        
    }

    public class TCPBaseConfig
    {
    }

    public class TCPClientConfig : TCPBaseConfig
    {
    }
    
    public class TCPServerConfig : TCPBaseConfig
    {
    }

    public class FileConfig
    {
    }

    public class AdapterConfig
    {
        public SerialConfig Serial { get; set; }
        
        public TCPClientConfig TCPClient { get; set; }

        public TCPServerConfig TCPServer { get; set; }
        
        public FileConfig File { get; set; }
    }
}
