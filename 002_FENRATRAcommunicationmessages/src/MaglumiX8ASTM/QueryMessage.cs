/*
 * Parses an ASTM query message down to the patient id the instrument asks about, on top of the
 * base parser's empty query object.
 */
using FENRATRA.communication.messages.MaglumiX8ASTM.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.MaglumiX8ASTM
{
    public class QueryMessage : MessageBase<Query>
    {
        public QueryMessage()
        {
        }

        public QueryMessage(string rawMessage) : base(rawMessage) { }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other">MessageBase To copy from</param>
        public QueryMessage(MessageBase<OutputBase> other) : base(other) { }

        public override Query TryParse()
        {
            try
            {
                Query messageObject = base.TryParse();
                string[] messageLines = Message.Split(new string[] { "\r" }, StringSplitOptions.None);


                foreach (string messageLine in messageLines)
                {
                    // Every line starting with Q is read, and the last one wins. Field 2,
                    // component 1 is the id: "Q|1|^S123||ALL" gives "S123". A field without ^
                    // raises an index error, which is returned as null. No Q line leaves PatientId
                    // null.
                    if (messageLine.StartsWith("Q", StringComparison.Ordinal))
                    {
                        messageObject.PatientId = messageLine.Split('|')[2].Split('^')[1];
                    }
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
