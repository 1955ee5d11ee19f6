/*
 * Builds and parses HL7 query acknowledgements. The constructor writes MSH, MSA, ERR and QAK
 * segments between a VT start byte and an FS byte plus CR. TryParse returns only what the base
 * parser reads.
 */
using FENRATRA.communication.messages.MaglumiXseriesHL7.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.MaglumiXseriesHL7
{
    public class QueryAcknowledgeMessage : MessageBase<QueryAcknowledge>
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public QueryAcknowledgeMessage() { }

        public QueryAcknowledgeMessage(QueryAcknowledge QueryAcknowledge)
        {
            // The control id goes into MSH-10 and MSA-2, so id "7" yields "QCK^Q02|7|" and
            // "MSA|AA|7|". The timestamp is the local time when the message is built.
            Message = string.Format("" +
                "{0}" +
                "MSH|^~\\&|Mindray|Fenratra|||{1}||QCK^Q02|{2}|P|2.3.1||||||ASCII|||\r" +
                "MSA|AA|{3}|Message accepted|||0|\r" +
                "ERR|0|\r" +
                "QAK|SR|OK|\r" +
                "{4}\r",
                '\v',
                DateTime.Now.ToString(DateFormatPattern),
                QueryAcknowledge.MessageControlId,
                QueryAcknowledge.MessageControlId,
                (char)0x1C
            );
        }

        public override QueryAcknowledge TryParse()
        {
            try
            {
                string[] splittedMessage = Message.Split('|');
                QueryAcknowledge messageObject = base.TryParse();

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
