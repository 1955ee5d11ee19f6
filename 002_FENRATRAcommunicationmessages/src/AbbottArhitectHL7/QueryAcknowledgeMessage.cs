/*
 * Builds the QCK^Q02 reply that confirms a query was received, ahead of the order data. The
 * constructor frames MSH, MSA, ERR and QAK segments between the MLLP start and end bytes and
 * reuses the query's control id. Parsing is left to the base class.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.AbbottArhitectHL7.Output;

namespace FENRATRA.communication.messages.AbbottArhitectHL7
{
    public class QueryAcknowledgeMessage : MessageBase<QueryAcknowledge>
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";
        public QueryAcknowledgeMessage()
        {

        }

        public QueryAcknowledgeMessage(QueryAcknowledge QueryAcknowledge)
        {
            // QAK status OK and ERR code 0 report that the query was accepted without error.
            // MSH-10 and MSA-2 both carry the query's control id.
            Message = $"{'\x0B'}MSH|^~\\&|Urit|Fenratra|||{DateTime.Now.ToString(DateFormatPattern)}||QCK^Q02|{QueryAcknowledge.MessageControlId}|P|2.3.1||||||ASCII|||\r" +
                $"MSA|AA|{QueryAcknowledge.MessageControlId}|Message accepted|||0|\r" +
                "ERR|0|\r" +
                "QAK|SR|OK|\r" +
                $"{'\x1C'}\r";
        }

        public override QueryAcknowledge TryParse()
        {
            try
            {
                var fields = Message.Split('|');
                var parseOutput = base.TryParse();

                return parseOutput;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }

}
