/*
 * Settings for listening as a TCP server: a port, a timeout and a text flag.
 */
namespace FENRATRA.communication
{
	public class TCPServerConnData
	{
		public int SERVERPORT { get; set; }

		public int TIMEOUT { get; set; }

		public string IsSmartLabs { get; set; }
	}
}
