using System;
using FENRATRA.communication.messages.WesailWsSi1000.Output;

namespace FENRATRA.communication.messages.WesailWsSi1000
{
    /// <summary>
    /// Builds the HL7 ACK reply that accepts a received message.
    /// </summary>
    public class AcknowledgeMessage : MessageBase<Acknowledge>
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public AcknowledgeMessage()
        {
        }

        public AcknowledgeMessage(Acknowledge acknowledge)
        {
            // Framed with VT at the start and FS plus CR at the end. The MSA segment echoes the
            // received control id.
            Message = $"\u000BMSH|^~\\&|WondFo|Fenratra|||{DateTime.Now.ToString(DateFormatPattern)}||ACK^R01||P|2.3.1||||0||ASCII|||\r" +
                $"MSA|AA|{acknowledge.MessageControlId}|Message accepted|||0|\r" +
                $"\u001C\r";
        }
    }
}
