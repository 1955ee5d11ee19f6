// Stand-in for the Scsp.ASTM library: only the ASTM control character codes that the protocol
// bases of FENRATRA.communication use (always cast to char).
namespace Scsp.ASTM
{
    public enum ControlCharacter
    {
        STX = 0x02,
        ETX = 0x03,
        EOT = 0x04,
        ENQ = 0x05,
        ACK = 0x06,
        CR = 0x0D,
        NAK = 0x15,
        ETB = 0x17
    }
}
