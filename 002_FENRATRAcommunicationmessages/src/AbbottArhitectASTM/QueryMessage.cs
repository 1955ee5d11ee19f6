/*
 * Reads query records. TryParse checks for type Q through the base parser and takes field 2 as the
 * patient id; any exception, including too few fields, gives null.
 */
using FENRATRA.communication.messages.AbbottArhitectASTM.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.AbbottArhitectASTM
{
    public class QueryMessage : MessageBase<Query>
    {
        public QueryMessage() : base()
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
                var lines = this.Message.Split('|');
                var ret = base.TryParse();
                if (ret == null || ret.RecordTypeId != "Q")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }
                // The whole field is kept, components included: "1Q|1|^ABC" sets PatientId to
                // "^ABC", and an empty field leaves the default "ALL".
                if (!string.IsNullOrEmpty(lines[2]))
                {
                    ret.PatientId = lines[2];
                }
                return ret;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
