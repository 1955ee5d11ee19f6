/*
 * Generic record parser that the record classes build on. A constructor strips framing characters
 * from the raw text and stores the rest in Message. TryParse reads only the first pipe-separated
 * field, a digit plus a record letter, into a new T. Subclasses call base.TryParse, check
 * RecordTypeId and then read further fields themselves.
 */
using FENRATRA.communication.messages.AbbottArhitectASTM.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.AbbottArhitectASTM
{
    public class MessageBase<T> : GenericMessageBase<T> where T : OutputBase, IOutput, new()
    {
        public const string DateFormatPattern = @"yyyyMMddHHmmss";

        public MessageBase() : base()
        {
        }

        public MessageBase(string rawMessage) : base()
        {
            // Drops the first character and the last six, so a 10-character input keeps characters
            // 1 to 3; input of 7 or fewer characters leaves Message unset.
            if (rawMessage.Length > 7)
            {
                this.Message = rawMessage.Substring(1, rawMessage.Length - 7);
            }
        }

        public MessageBase(MessageBase<OutputBase> other) : base()
        {
            this.Message = other.Message;
        }

        internal MessageBase(SerialCommunicationRow row) : base()
        {
            if (row.Message.Length > 3)
            {
                this.Message = row.Message.Substring(1, row.Message.Length - 3);
            }
        }
        public override T TryParse()
        {
            try
            {
                var lines = this.Message.Split('|');
                var tmp = lines[0];
                IOutput retData = new OutputBase();
                // The field must be exactly two characters: "3R" gives Sequence 3 and RecordTypeId
                // "R", and digits 8 and 9 throw and yield null. Any other field leaves 0 and null
                // in the returned T.
                if (tmp.Length == 2 && Regex.IsMatch(tmp, @"\d[H,L,P,O,R,C,Q]"))
                {
                    retData.Sequence = Convert.ToInt32(tmp[0].ToString());
                    if (retData.Sequence > 7) throw new NotSupportedException("Sequence must be 1 through 7!");
                    retData.RecordTypeId = tmp[1].ToString();
                }
                var retVal = new T();
                retVal.FromBase(retData);
                return retVal;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
