/*
 * Parses a host query. The base class reads the control id from MSH. The second CR-separated line
 * supplies the query tag, patient id, rack id and rack position by field position, and the whole
 * line is kept for echoing back.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.CobasC303.Output;
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.CobasC303
{
    public class QueryMessage : MessageBase<Query>
    {
        public const string DateFormatPattern = @"yyyyMMddHHmmss";

        #region Constructors
        public QueryMessage() : base() { }

        public QueryMessage(String rawMessage) : base(rawMessage) { }
        #endregion Constructors

        public override Query TryParse()
        {
            try
            {
                var split = Message.Split('|');

                Query result = base.TryParse();

                String[] SplitByLine = Message.Split('\r');
                // A message with no second line throws on index 1, and the method returns null.
                // For example, a second line "X|a|T1|P9|R2|5" gives tag T1, patient P9, rack R2
                // and position 5.
                if (SplitByLine.Length > 0)
                {
                    result.QrdString = SplitByLine[1];
                    result.PatientId = SplitByLine[1].Split('|')[3];
                    result.QueryTag = SplitByLine[1].Split('|')[2];
                    result.RackId   = SplitByLine[1].Split('|')[4];
                    result.RackPosition = SplitByLine[1].Split('|')[5];
                }

                return result;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
