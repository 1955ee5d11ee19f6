/*
 * Builds and reads the pipe-separated header record, tagged H, for this instrument link. The
 * Header constructor lays the fields out into Message. TryParse first lets MessageBase read the
 * sequence digit and record letter from field 0 and rejects any record not tagged H. It then
 * copies the delimiter field, the field-4 instrument value and an optional field-13 timestamp. Any
 * failure, such as a short line, ends in the catch and yields null.
 */
using FENRATRA.communication.messages.DiruiCS1200.Output;
using System;

namespace FENRATRA.communication.messages.DiruiCS1200
{
    public class HeaderMessage : MessageBase<Output.Header>
    {
        public HeaderMessage()
        {
        }

        public HeaderMessage(string rawMessage)
            : base(rawMessage)
        {
        }

        public HeaderMessage(MessageBase<OutputBase> other)
            : base(other)
        {
        }

        public HeaderMessage(Output.Header header)
        {
            // The layout is field 0 sequence plus H, field 1 the delimiters, field 4 the
            // instrument ID and field 11 the processing ID, so sequence 1 starts the line with
            // "1H|".
            Message = string.Format("{0}H|{1}|||{2}|||||||{3}",
                header.Sequence,
                header.Delimiters,
                header.InstrumentId,
                header.ProcessingId.ToString());
        }

        public override Output.Header TryParse()
        {
            try
            {
                var parts = Message.Split('|');
                var response = base.TryParse();
                if (response == null || response.RecordTypeId != "H")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }
                response.Delimiters = parts[1];
                // An empty field 4 leaves InstrumentType as the parsed object already holds it.
                string instrumentType = parts[4];
                if(!String.IsNullOrEmpty(instrumentType))
                    response.InstrumentType = parts[4];

                DateTime ts;
                // The timestamp is optional: a missing, blank or non-matching field 13 leaves
                // TimeOfMessage unchanged and does not fail the parse.
                if (parts.Length > 13
                    && !string.IsNullOrWhiteSpace(parts[13])
                    && DateTime.TryParseExact(parts[13], DateFormatPattern, null, System.Globalization.DateTimeStyles.None, out ts))
                {
                    response.TimeOfMessage = ts;
                }

                return response;
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Print(e.Message);
                return null;
            }
        }

    }
}
