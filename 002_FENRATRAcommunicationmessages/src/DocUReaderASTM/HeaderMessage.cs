/*
 * Builds and reads ASTM header records for the DocU reader. When writing, the delimiter field goes
 * at position 1, the instrument ID at 4 and the processing ID at 11 of a '|'-separated line. When
 * reading, MessageBase.TryParse supplies the sequence and record type, and the header fields are
 * then read back from the same positions.
 */
using FENRATRA.communication.messages.DocUReaderASTM.Output;
using System;
using System.Diagnostics;
using System.Globalization;

namespace FENRATRA.communication.messages.DocUReaderASTM
{
    public class HeaderMessage : MessageBase<Output.Header>
    {
        public HeaderMessage() { }

        public HeaderMessage(string rawMessage) :base(rawMessage)
        {
            
        }

        public HeaderMessage(MessageBase<OutputBase> other):base(other)
        {

        }

        public HeaderMessage(Output.Header header)
        {
            // For Sequence 1, empty Delimiters, InstrumentId "X" and ProcessingId "P" this gives
            // "1H||||X|||||||P", which splits into twelve fields with X at index 4 and P at index
            // 11.
            Message = $"{header.Sequence}H|{header.Delimiters}|||{header.InstrumentId}|||||||{header.ProcessingId.ToString()}";
        }

        public override Output.Header TryParse()
        {
            try
            {
                var fields = Message.Split('|');

                var header = base.TryParse();
                // A failed base parse or any record type other than H becomes an exception, so the
                // catch below returns null.
                if (header == null || header.RecordTypeId != "H")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                header.Delimiters = fields[1];
                var field2 = fields[4];
                if (!string.IsNullOrEmpty(field2))
                {
                    // A non-empty field 4 needs at least three '^' parts (type, ID, version); with
                    // fewer, the indexing throws and the whole parse returns null.
                    var info = field2.Split('^');
                    header.InstrumentType = info[0];
                    header.InstrumentId = info[1];
                    header.SoftwareVersion = info[2];
                }
                header.ProcessingId = fields[11];
                // The message time is optional. It is read only when field 13 exists and matches
                // yyyyMMddHHmmss exactly; otherwise TimeOfMessage keeps its default.
                if (fields.Length > 13)
                {
                    if (!string.IsNullOrWhiteSpace(fields[13]) && DateTime.TryParseExact(fields[13], MessageBase<Output.Header>.DateFormatPattern, null, System.Globalization.DateTimeStyles.None, out DateTime result))
                    {
                        header.TimeOfMessage = result;
                    }
                }
                return header;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }

    }
}
