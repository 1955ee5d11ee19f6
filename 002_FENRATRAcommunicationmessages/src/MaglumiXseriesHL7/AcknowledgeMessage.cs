/*
 * Builds and parses HL7 acknowledgement messages. The constructor frames an MSH and an MSA segment
 * between a VT start byte and an FS byte followed by CR. TryParse only returns what the base
 * parser gives.
 */
using FENRATRA.communication.messages.MaglumiXseriesHL7.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.MaglumiXseriesHL7
{
    public class AcknowledgeMessage : MessageBase<Acknowledge>
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public AcknowledgeMessage() { }

        public AcknowledgeMessage(Acknowledge acknowledge)
        {
            // The control id fills both MSH-10 and MSA-2, so id "42" yields "ACK^R01|42|" and
            // "MSA|AA|42|", and the timestamp is the local time at construction.
            Message = string.Format("" +
                "{0}" +
                "MSH|^~\\&|Maglumi|Fenratra|||{1}||ACK^R01|{2}|P|2.3.1||||0||ASCII|||\r" +
                "MSA|AA|{3}|Message accepted|||0|\r" +
                "{4}\r",
                '\v',
                DateTime.Now.ToString(DateFormatPattern),
                acknowledge.MessageControlId,
                acknowledge.MessageControlId,
                (char)0x1C
            );
        }

        public override Acknowledge TryParse()
        {
            try
            {
                string[] splittedMessage = Message.Split('|');
                Acknowledge messageObject = base.TryParse();

                return messageObject;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
