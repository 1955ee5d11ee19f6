/*
 * Generic parser base for pipe-separated records. The constructors strip the frame characters from
 * a raw line, and TryParse reads the leading sequence digit and record letter into a new T.
 * Derived messages extend that result with fields specific to their record type.
 */
using FENRATRA.communication.messages.protocols.ASTM;
using FENRATRA.communication.messages.SysmexXSseriesASTM.Output;
using System;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.SysmexXSseriesASTM
{
    public class MessageBase<T> : GenericMessageBase<T>
        where T : OutputBase, IOutput, new()
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public MessageBase()
        {

        }


        public MessageBase(string rawMessage)
        {
            // Keeps the characters from index 1 and drops the last six. A raw line of seven or
            // fewer characters leaves Message null, so TryParse returns null.
            if (rawMessage.Length > 7)
            {
                // <STX>1H|^&|||XN-1000 EQA^3.00B51^0472^1^HOST|||||||1394|20211121143730<CR>47<CR><ETX>
                Message = rawMessage.Substring(1, rawMessage.Length - 7);
            }
        }

        public MessageBase(MessageBase<OutputBase> other)
        {
            Message = other.Message;
        }

        internal MessageBase(SerialCommunicationRow row)
        {
            // Expects row.Message to be set. It still holds the frame's start and end, so the
            // first character and the last two are dropped.
            if (row.Message.Length > 3)
            {
                // <STX>1H|^&|||XN-1000 EQA^3.00B51^0472^1^HOST|||||||1394|20211121143730<CR><ETX>
                Message = row.Message.Substring(1, row.Message.Length - 3);
            }
        }

        public override T TryParse()
        {
            try
            {
                string[] messageParts = Message.Split('|');

                IOutput outputBase = new OutputBase();


                string seqnoRecordType = messageParts[0];

                // Only a first field of exactly two characters, a digit then a record letter, sets
                // Sequence and RecordTypeId; for example "1H" gives 1 and "H". Otherwise a T with
                // default values is still returned, and the derived parsers reject it by record
                // type.
                if (seqnoRecordType.Length == 2 && Regex.IsMatch(seqnoRecordType, @"\d[H,L,P,O,R]"))
                {
                    outputBase.Sequence = Convert.ToInt32(seqnoRecordType[0].ToString());
                    // Digits 8 and 9 throw, and the catch turns that into null.
                    if (outputBase.Sequence > 7)
                    {
                        throw new NotSupportedException("Sequence must be 1 through 7!");
                    }
                    outputBase.RecordTypeId = seqnoRecordType[1].ToString();
                }

                T result = new T();
                result.FromBase(outputBase);
                return result;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
