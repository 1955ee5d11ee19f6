/*
 * Parses an incoming HL7 QRY query. The base class reads the type and control id, then the second
 * carriage-return segment is kept whole as QrdString and its field 8 becomes PatientId.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.AbbottArhitectHL7.Output;

namespace FENRATRA.communication.messages.AbbottArhitectHL7
{    /// <summary>
     /// QRY
     /// </summary>
    public class QueryMessage : MessageBase<Query>
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public QueryMessage()
        {

        }

        public QueryMessage(string rawMessage) : base(rawMessage)
        {
        }

        public override Query TryParse()
        {
            try
            {
                var receivedMessageFields = Message.Split('|');
                var parseOutput = base.TryParse();
                string[] messageElements = Message.Split('\r');
                if (messageElements.Length > 0)
                {
                    // This assumes the segment after MSH is QRD, with index 8 being QRD-8 because
                    // index 0 holds the segment name. A message with only one segment throws here,
                    // and the catch returns null.
                    parseOutput.QrdString = messageElements[1];
                    parseOutput.PatientId = messageElements[1].Split('|')[8];
                }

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
