/*
 * Builds the acknowledgement sent back for a received HL7 message. The MSH and MSA segments are
 * wrapped in the 0x0B start byte and the 0x1C end byte, followed by a carriage return. TryParse
 * only returns what MessageBase reads.
 */
using System;

namespace FENRATRA.communication.messages.DiruiFUS1000
{
    public class AcknowledgeMessage : MessageBase<Output.Acknowledge>
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public AcknowledgeMessage()
        {
        }

        public AcknowledgeMessage(Output.Acknowledge acknowledge)
        {
            // The received control ID is used twice, as this message's own control ID in MSH and
            // as the acknowledged ID in MSA. The MSH timestamp is the local time at construction.
            Message = string.Format("{0}MSH|^~\\&|Fenratra|QuaraTo|||{1}||ACK|{2}|P|2.3\rMSA|AA|{3}\r{4}\r",
                '\x0B',
                DateTime.Now.ToString(DateFormatPattern),
                acknowledge.MessageControlId,
                acknowledge.MessageControlId,
                '\x1C');
        }

        public override Output.Acknowledge TryParse()
        {
            try
            {
                var parts = Message.Split('|');
                var response = base.TryParse();
                return response;
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Print(e.Message);
                return null;
            }
        }

    }
}
