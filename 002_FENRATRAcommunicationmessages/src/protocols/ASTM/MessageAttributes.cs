/*
 * Holds ASTM framing settings: the end-of-frame and start-of-frame characters and whether
 * checksums count. The static preset returns a fresh instance whose end label is ETB instead of
 * ETX.
 */
using Scsp.ASTM;

namespace FENRATRA.communication.messages.protocols.ASTM
{
    public class MessageAttributes
    {
        public char ETXLabel { get; set; } = (char) ControlCharacter.ETX;
        public char STXLabel { get; set; } = (char)Scsp.ASTM.ControlCharacter.STX;
        public bool ChecksumIsRelevant { get; set; } = true;
        public static MessageAttributes E77
        {
            get
            {
                return new MessageAttributes()
                {
                    ETXLabel = (char)Scsp.ASTM.ControlCharacter.ETB
                };
            }
        }
    }
}
