/*
 * Builds the HL7 ACK reply sent after a result: one frame holding MSH and MSA segments, wrapped in
 * MLLP start and end characters. TryParse only delegates to the base parser.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.CobasC303.Output;
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.CobasC303
{
    public class AcknowledgeMessage : MessageBase<Acknowledge>
    {
        public const string DateFormatPattern = @"yyyyMMddHHmmss";

        public AcknowledgeMessage() : base() { }

        public AcknowledgeMessage(Acknowledge acknowledge)
        {
            // The frame opens with VT and ends with FS then CR. The control id is echoed into both
            // MSH-10 and MSA-2, and the timestamp is followed by the literal offset +0200.
            Message = string.Format("{0}MSH|^~\\&|Fenratra||Cobas||{1}+0200||ACK^R22^ACK|{2}|P|2.5.1||||||UNICODE UTF-8|||LAB-29^IHE\rMSA|AA|{3}\r{4}\r",
                                        '\u000B',
                                        DateTime.Now.ToString(DateFormatPattern),
                                        acknowledge.MessageControlId,
                                        acknowledge.MessageControlId,
                                        (char)FS);
        }

        public override Acknowledge TryParse()
        {
            try
            {
                var split = Message.Split('|');

                Acknowledge result = base.TryParse();

                return result;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
