/*
 * Builds and reads acknowledgement messages in a pipe-delimited HL7 text format. The building
 * constructor writes a fixed MSH header and an MSA segment that echoes the acknowledged control
 * id. TryParse relies on the MessageBase parse and returns null on any exception.
 */
using System;
using FENRATRA.communication.messages.LabUMatHL7.Output;
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.LabUMatHL7
{
    public class AcknowledgeMessage : MessageBase<Acknowledge>
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public AcknowledgeMessage() : base()
        {
        }

        public AcknowledgeMessage(Acknowledge acknowledge)
        {
            // The header timestamp is local time in DateFormatPattern. The acknowledged item's
            // MessageControlId goes into MSA, so a null acknowledge throws here.
            Message = $"{(char)11}MSH|^~\\&|Fenratra||LabHostVendor||{DateTime.Now.ToString(DateFormatPattern)}||ACK|10002||2.5||||NE||UNICODE UTF-8|\rMSA|AA|{acknowledge.MessageControlId}||\r{(char)28}\r";
        }

        public override Acknowledge TryParse()
        {
            try
            {
                var rows = Message.Split('|');
                return base.TryParse();
            }
            catch (Exception exc)
            {
                System.Diagnostics.Debug.Print(exc.Message);
                return null;
            }
        }
    }
}
