/*
 * Parses query ("Q") records. After the base parse confirms the letter "Q", field 2 becomes
 * PatientId when it is not empty. Any exception, such as a line with fewer than three fields, is
 * printed to debug output and returns null.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.Liason.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.Liason
{
    public class QueryMessage : MessageBase<Query>
    {
        public QueryMessage()
            : base()
        { }

        public QueryMessage(string rawMessage) : base(rawMessage) { }

        public QueryMessage(MessageBase<OutputBase> other)
            : base(other)
        { }

        public override Query TryParse()
        {
            try
            {
                var parts = Message.Split('|');
                Query output = base.TryParse();

                if ((output == null) || (output.RecordTypeId != "Q"))
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                string sampleNo = (string)parts[2];

                // An empty patient field leaves PatientId at its default rather than an empty
                // string.
                if (!string.IsNullOrEmpty(sampleNo))
                {
                    output.PatientId = parts[2];
                }

                return output;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
