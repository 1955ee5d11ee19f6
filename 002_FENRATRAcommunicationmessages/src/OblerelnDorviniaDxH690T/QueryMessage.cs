/*
 * Parses an inbound ASTM query record (type Q), taking the patient identifier to look up from the
 * field at index 2.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.OblerelnDorviniaDxH690T.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.OblerelnDorviniaDxH690T
{
    public class QueryMessage : MessageBase<Query>
    {
        public QueryMessage() { }

        public QueryMessage(string rawMessage) : base(rawMessage) { }

        public QueryMessage(MessageBase<OutputBase> other) : base(other) { }

        public override Query TryParse()
        {
            try
            {
                var c = Message.Split(new char[] { '|' });

                var result = base.TryParse();

                if (result == null || result.RecordTypeId != "Q")
                    throw new ArgumentException("RecordTypeId not matching interpreter!");

                var testCand = c[2];
                if (!string.IsNullOrEmpty(testCand))
                {
                    // The field is split on '!' and its second component is used, so "A!123"
                    // yields "123". A field without '!' throws and the whole query parses to null,
                    // while an empty second component keeps the default ALL.
                    var testParts = testCand.Split('!');
                    if (!string.IsNullOrWhiteSpace(testParts[1]))
                    {
                        result.PatientId = testParts[1];
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
