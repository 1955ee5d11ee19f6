/*
 * Parses an incoming device query: header fields come from MessageBase, then the QRD segment and
 * patient id are read from the second CR-separated segment.
 */
using FENRATRA.communication.messages.UritCa331.Output;
using System;

namespace FENRATRA.communication.messages.UritCa331
{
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
                string[] tokens = Message.Split("|".ToCharArray());
                var query = base.TryParse();
                var parts = Message.Split("\r".ToCharArray());
                if (parts.Length > 0)
                {
                    // parts[1] is the segment right after MSH and its token 8 is the patient id,
                    // e.g. "QRD|1|2|3|4|5|6|7|123" yields "123"; a single-segment message or a
                    // null from base throws, giving null.
                    query.QrdString = parts[1];
                    query.PatientId = parts[1].Split("|".ToCharArray())[8];
                }
                return query;
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Print(e.Message);
                return null;
            }
        }
    }
}
