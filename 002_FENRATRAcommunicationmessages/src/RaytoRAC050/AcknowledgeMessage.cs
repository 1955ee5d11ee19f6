/*
 * Builds and reads HL7 acknowledgement frames. The constructor produces an accept (AA) reply, and
 * TryParse defers to the base parser, turning any exception into null.
 */
using FENRATRA.communication.messages.protocols.HL7;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.RaytoRAC050
{
    public class AcknowledgeMessage : MessageBase<Output.Acknowledge>
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public AcknowledgeMessage() : base() { }
        public AcknowledgeMessage(Output.Acknowledge acknowledge)
        {
            // The frame is wrapped in MLLP start (0x0B) and end (0x1C, 0x0D) bytes, and the
            // received control ID is echoed in both MSH-10 and MSA-2.
            Message = string.Format("\u000BMSH|^~\\&|Rayto|Fenratra|||{0}||ACK^R01|{1}|P|2.3.1||||0||ASCII|||\rMSA|AA|{2}|Message accepted|||0|\r\u001C\r", new object[] { DateTime.Now.ToString(DateFormatPattern), acknowledge.MessageControlId, acknowledge.MessageControlId });
        }

        public override Output.Acknowledge TryParse()
        {
            try
            {
                var chunks = Message.Split('|');

                Output.Acknowledge result = base.TryParse();
                return result;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
