/*
 * Parses an HL7 query: the base parser supplies the control id, then the second CR-separated
 * segment gives QrdString and the patient id.
 */
using FENRATRA.communication.messages.MaglumiXseriesHL7.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.MaglumiXseriesHL7
{
    public class QueryMessage : MessageBase<Query>
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public QueryMessage() { }

        public QueryMessage(string rawMessage) : base(rawMessage) { }

        public override Query TryParse()
        {
            try
            {
                string[] splittedMessage = Message.Split('|');
                Query messageObject = base.TryParse();
                string[] messageLines = Message.Split('\r');
                if (messageLines.Length > 0)
                {
                    messageObject.QrdString = messageLines[1];
                    // The patient id is field 4, first component: "QRD|x|R|D|S123^^" gives "S123".
                    // A single-segment message raises an index error, which is printed to debug
                    // output and returned as null.
                    messageObject.PatientId = messageLines[1].Split('|')[4].Split('^')[0];
                }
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
