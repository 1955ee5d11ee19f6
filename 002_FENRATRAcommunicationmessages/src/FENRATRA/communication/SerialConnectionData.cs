/*
 * Static holder for the active serial port settings: port name, baud rate, parity, data bits, stop
 * bits, flow control, timeout and a text flag.
 */
namespace FENRATRA.communication
{
    public static class SerialConnectionData
    {
        public static SerialConnnData CurrentSerialData { get; set; }
    }

    public class SerialConnnData
    {
        public string SERIALPORT { get; set; }
        public int BAUDRATE { get; set; }
        public string PARITY { get; set; }
        public int DATABITS { get; set; }
        public string STOPBIT { get; set; }
        public string FLOWCONTROL { get; set; }
        public int TIMEOUT { get; set; }
        public string IsSmartLabs { get; set; }
    }
}
