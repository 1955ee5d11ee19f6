/*
 * Parses a query received on the text protocol. After the base parse, the message is split into
 * carriage-return records and each record longer than three characters is checked. A header record
 * supplies AppName from field 4 and DeviceName from field 9. A Q record supplies PatientId from
 * the second '^' part of field 2. Any exception makes the method return null.
 */
using FENRATRA.communication.messages.AclTop530.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.AclTop530
{
    /// <summary>
    /// QRY
    /// </summary>
    public class QueryMessage : MessageBase<Query>
    {
        public QueryMessage()
        {
        }

        public QueryMessage(string rawMessage) : base(rawMessage)
        {
           }

        public QueryMessage(MessageBase<OutputBase> other) : base(other)
        {
        }
        public override Query TryParse()
        {
            try
            {

                var parseOutput = base.TryParse();
               
                    string[] messageElements = Message.Split('\r'); 

                    foreach (string messageElement in messageElements)
                    {
                        // Records of three characters or fewer are skipped, so Substring(1, 1)
                        // always has a character to read.
                        if (messageElement.Length > 3)
                        {
                        // The header test reads the second character, so it matches records with
                        // exactly one leading character before H, such as '1H|'.
                        if (messageElement.Substring(1, 1) == "H")
                        {
                            parseOutput.AppName = messageElement.Split('|')[4];

                            parseOutput.DeviceName = messageElement.Split('|')[9];

                        }

                       if (messageElement.Substring(0, 1) == "Q")

                        {
                                // For a field such as '^1234' the id is '1234'. A field without
                                // '^' throws, and the catch returns null.
                                parseOutput.PatientId = messageElement.Split('|')[2].Split('^')[1];

                        }
                        }
                    }


               

                return parseOutput;

                
            }
            catch(Exception e)
            {
                Debug.Print(e.Message);
               return null;
            }
        }
    }
}
