/*
 * Reads Immulite2000 query records. After the base prefix check it takes the patient id from the
 * second '^' part of field 2, and any failure yields null.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.Immulite2000.Output;

namespace FENRATRA.communication.messages.Immulite2000
{
    public class QueryMessage : MessageBase<Query>
    {
        public QueryMessage()
        {
        }

        public QueryMessage(string rawMessage)
            : base(rawMessage)
        {
        }

        public QueryMessage(MessageBase<OutputBase> other)
            : base(other)
        {
        }

        public override Query TryParse()
        {
            try
            {
                // A record with fewer than three fields makes parts[2] throw, which ends in null.
                string[] parts = Message.Split('|');

                Query query = base.TryParse();
                if (query == null || query.RecordTypeId != "Q")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                var samplepart = parts[2];
                if (!string.IsNullOrEmpty(samplepart))
                {
                    // E.g. "1Q|1|^S123" gives PatientId "S123". A field 2 without '^' throws on
                    // index 1 and returns null, and a blank second part leaves PatientId unset.
                    var sampleparts = samplepart.Split(new char[] {'^'});
                    if (!string.IsNullOrWhiteSpace(sampleparts[1]))
                        query.PatientId = sampleparts[1];
                }

                return query;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
