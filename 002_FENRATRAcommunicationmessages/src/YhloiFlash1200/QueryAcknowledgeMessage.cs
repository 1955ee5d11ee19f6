/*
 * Builds the QCK^Q02 acknowledgement that is queued as soon as a query is received, and parses
 * such messages through the shared base parse.
 */
using FENRATRA.communication.messages.YhloiFlash1200.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.YhloiFlash1200
{
    public class QueryAcknowledgeMessage : MessageBase<QueryAcknowledge>
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public QueryAcknowledgeMessage()
        {
        }

        public QueryAcknowledgeMessage(QueryAcknowledge QueryAcknowledge)
        {
            // The timestamp is local time in yyyyMMddHHmmss form; for example, 14:05:09 on 1 March
            // 2024 gives "20240301140509". The query's control id is echoed in MSH and MSA,
            // followed by an ERR code of 0 and a QAK with SR|OK, then the 0x1C and carriage-return
            // end bytes.
            Message = $"{(char)0x0B}" +
    $"MSH|" +
    $"^~\\&|" +
    $"Mindray|" +
    $"Fenratra|" +
    $"||" +
    $"{DateTime.Now.ToString(DateFormatPattern)}" +
    $"|" +
    $"|" +
    $"QCK" +
    $"^Q02|" +
    $"{QueryAcknowledge.MessageControlId}" +
    $"|" +
    $"P|" +
    $"2.3.1||||||" +
    $"ASCII|" +
    $"|" +
    $"|" +
    $"\r" +
    $"MSA|" +
    $"AA|" +
    $"{QueryAcknowledge.MessageControlId}" +
    $"|" +
    $"Message accepted|" +
    $"||" +
    $"0|" +
    $"\r" +
    $"ERR|" +
    $"0|" +
    $"\r" +
    $"QAK|" +
    $"SR|" +
    $"OK|" +
    $"\r" +
    $"{(char)0x1C}" +
    $"\r";
        }

        /// <summary>
        /// Parsing is left to the base class; any exception is printed to debug output and null is
        /// returned.
        /// </summary>
        public override QueryAcknowledge TryParse()
        {
            try
            {
                var msh = Message.Split('|');

                var r = base.TryParse();

                return r;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
