/*
 * Holds the start-of-frame and end-of-frame characters used for ASTM framing, which default to STX
 * and ETX. The static preset returns a fresh instance with a different end label.
 */
using Scsp.ASTM;

namespace FENRATRA.communication.messages.protocols.ASTM_OB
{
    public class MessageAttributes
    {
        public char ETXLabel { get; set; } = (char) ControlCharacter.ETX;
        public char STXLabel { get; set; } = (char)Scsp.ASTM.ControlCharacter.STX;
        public static MessageAttributes Diagon
        {
            get
            {
                return new MessageAttributes()
                {
                    // Diagon sends ETB (0x17)
                    ETXLabel = (char)Scsp.ASTM.ControlCharacter.ETB
                };
            }
        }
    }
}
