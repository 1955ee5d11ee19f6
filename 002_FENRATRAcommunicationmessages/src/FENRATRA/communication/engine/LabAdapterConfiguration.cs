/*
 * Settings bag for instrument connection and folder settings. It has no defaults or checks, so
 * unset numbers are 0, strings are null and MultipleService is false. Parity, StopBit and
 * FlowControl stay as text for callers to interpret.
 */
namespace FENRATRA.communication.engine
{
    public class LabAdapterConfiguration
    {
        public string InstrumentId { get; set; }
        public int Timeout { get; set; }
        public string SerialPort { get; set; }
        public int BaudRate { get; set; }
        public string Parity { get; set; }
        public int DataBits { get; set; }
        public string StopBit { get; set; }
        public string FlowControl { get; set; }
        public int ServerPort { get; set; }
        public string ServerAddress { get; set; }
        public string CommunicationType { get; set; }
        public string TcpCommunicationType { get; set; }
        public string SpecialCommunicationData { get; set; }
        public string ResultFolder { get; set; }
        public string WorklistFolder { get; set; }
        public bool MultipleService { get; set; }
    }
}
