/*
 * Builds and reads header records. The Header constructor writes the record text from a sequence
 * digit and a delimiter field. TryParse first runs the base parser for the sequence and record
 * type, then reads the pipe-separated fields. Any exception, such as a record with too few fields,
 * makes it return null.
 */
using FENRATRA.communication.messages.AbbottArhitectASTM.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.AbbottArhitectASTM
{
    public class HeaderMessage: MessageBase<Header>
    {
        public HeaderMessage() : base()
        {
        }

        public HeaderMessage(string rawMessage) : base(rawMessage)
        {
        }

        public HeaderMessage(MessageBase<OutputBase> other) : base(other)
        {
        }

        public HeaderMessage(Header header) : base()
        {
            // For example, Sequence 1 with delimiters \^& gives "1H|\^&||||||||||P|1"; only
            // Sequence and Delimiters are taken from the header.
            this.Message = $"{header.Sequence}" 
                + "H|"
                + $"{header.Delimiters}||||||||||P|1";
        }
        public override Header TryParse()
        {

            try
            {
                var lines = this.Message.Split('|');
                var ret = base.TryParse();
                if (ret == null || ret.RecordTypeId != "H")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }
                ret.Delimiters = lines[1];
                var tmp = lines[4];
                if (!string.IsNullOrEmpty(tmp))
                {
                    ret.InstrumentType = lines[4];
                }
                // Field 13 must hold 14 digits in yyyyMMddHHmmss form; a shorter record or text in
                // another form leaves TimeOfMessage at its default.
                if (lines.Length > 13 && !string.IsNullOrWhiteSpace(lines[13]))
                {
                    if (DateTime.TryParseExact(lines[13], DateFormatPattern, null, System.Globalization.DateTimeStyles.None, out DateTime tmp1))
                    {
                        ret.TimeOfMessage = tmp1;
                    }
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
