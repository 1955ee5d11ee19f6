/*
 * Builds the QCK^Q02 reply telling the device its query was received, and parses such replies
 * through MessageBase.
 */
using FENRATRA.communication.messages.UritCa331.Output;
using System;

namespace FENRATRA.communication.messages.UritCa331
{
    public class QueryAcknowledgeMessage : MessageBase<QueryAcknowledge>
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public QueryAcknowledgeMessage()
        {
        }

        public QueryAcknowledgeMessage(QueryAcknowledge QueryAcknowledge)
        {
            // The query's control ID fills MSH-10 and MSA-2; after MSA come ERR|0 and QAK|SR|OK,
            // then FS and a carriage return close the frame.
            Message = string.Format(
                "{0}MSH|^~\\&|Mindray|Fenratra|||{1}||QCK^Q02|{2}|P|2.3.1||||||ASCII|||\rMSA|AA|{3}|Message accepted|||0|\rERR|0|\rQAK|SR|OK|\r{4}\r",
                (char)ControlChars.SB,
                DateTime.Now.ToString(DateFormatPattern),
                QueryAcknowledge.MessageControlId,
                QueryAcknowledge.MessageControlId,
                (char)ControlChars.FS);
        }

        public override QueryAcknowledge TryParse()
        {
            try
            {
                string[] tokens = Message.Split("|".ToCharArray());
                var QueryAcknowledge = base.TryParse();
                return QueryAcknowledge;
            }
            catch (Exception e)
            {
                // A null Message makes the Split throw; the caller gets null.
                System.Diagnostics.Debug.Print(e.Message);
                return null;
            }
        }
    }
}
