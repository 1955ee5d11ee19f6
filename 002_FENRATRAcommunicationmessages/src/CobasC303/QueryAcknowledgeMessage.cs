/*
 * Builds the RSP^K11 reply to a host query as one MLLP frame. It holds MSH with the query's
 * control id, MSA accepting it, QAK with the query tag, then the query's own second line copied
 * back verbatim, and it closes with FS and CR. TryParse only delegates to the base parser.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.CobasC303.Output;
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.CobasC303
{
    public class QueryAcknowledgeMessage : MessageBase<QueryAcknowledge>
    {
        public const string DateFormatPattern = @"yyyyMMddHHmmss";

        public QueryAcknowledgeMessage() : base() { }

        public QueryAcknowledgeMessage(QueryAcknowledge QueryAcknowledge)
        {
            // QrdString comes from splitting the query on CR, so it holds no CR of its own, and
            // one is appended after it here.
            Message = string.Format("{0}MSH|^~\\&|Fenratra||Cobas||{1}+0200||RSP^K11^RSP_K11|{2}|P|2.5.1||||||UNICODE UTF-8|||LAB-27R^ROCHE\r",
                        '\u000B',
                        DateTime.Now.ToString(DateFormatPattern),
                        QueryAcknowledge.MessageControlId)
              + "MSA|AA|" + QueryAcknowledge.MessageControlId + "\r"
              + "QAK|" + QueryAcknowledge.QueryTag + "|OK|INIBAR^^99ROC\r" + QueryAcknowledge.QrdString + "\r"
              + string.Format("{0}\r", (char)FS);

        }

        public override QueryAcknowledge TryParse()
        {
            try
            {
                var split = Message.Split('|');

                QueryAcknowledge result = base.TryParse();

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
