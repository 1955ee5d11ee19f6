/*
 * Lists the transport kinds an adapter can use, plus Unknown.
 */
namespace FENRATRA.communication.adapters
{
    public enum CommunicationAdapters
    {
        Unknown,
        Serial,
        TCPClient,
        TCPServer,
        File
    }

}
