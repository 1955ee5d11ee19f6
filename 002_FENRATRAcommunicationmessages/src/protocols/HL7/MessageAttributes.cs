/*
 * Tells the HL7 parser where to find a message's type and which labels mean query, result and
 * acknowledgement. TypeSectionIndex and TypePosition are 1-based positions among the pipe sections
 * and caret fields of the first segment.
 */
namespace FENRATRA.communication.messages.protocols.HL7
{
    public class MessageAttributes
    {
        public int TypeSectionIndex { get; set; } = 9;
        public int TypePosition { get; set; } = 1;
        public string QueryLabel { get; set; } = "QRY";
        public string ResultLabel { get; set; } = "ORU";
        public string AcknowledgeLabel { get; set; } = "ACK";
        public string OrderLabel { get; set; } = "";

        /// <summary>
        /// Each preset returns a new instance that overrides only the labels it lists; the rest
        /// keep their defaults.
        /// </summary>
        public static MessageAttributes E77
        {
            get
            {
                return new MessageAttributes() { ResultLabel = "OUL" } ;
            }
        }
        public static MessageAttributes Cobas
        {
            get
            {
                return new MessageAttributes() { ResultLabel = "OUL", QueryLabel="QBP", AcknowledgeLabel = "ORL" };
            }
        }
    }
}
