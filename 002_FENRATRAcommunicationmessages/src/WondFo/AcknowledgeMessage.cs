using System;
using FENRATRA.communication.messages.WondFo.Output;

namespace FENRATRA.communication.messages.WondFo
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
            // Wrapped in a VT start byte and an FS plus CR end, so the whole reply goes out as one
            // framed block. The MSA segment echoes the sender's control id.
            Message = $"\u000BMSH|^~\\&|WondFo|Fenratra|||{DateTime.Now.ToString(DateFormatPattern)}||ACK^R01||P|2.3.1||||0||ASCII|||\r" +
                $"MSA|AA|{acknowledge.MessageControlId}|Message accepted|||0|\r" +
                $"\u001C\r";
        }
    }
}
