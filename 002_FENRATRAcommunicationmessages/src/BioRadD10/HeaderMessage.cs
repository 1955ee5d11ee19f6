/*
 * Reads and writes header records. One constructor composes a pipe-delimited header line from a
 * Header object. TryParse first lets the shared base read the sequence and record type, then fills
 * the delimiters, the caret-split instrument field and an optional timestamp. Any exception while
 * parsing is printed to debug output and yields null.
 */
using FENRATRA.communication.messages.BioRadD10.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Diagnostics;
using System.Globalization;

namespace FENRATRA.communication.messages.BioRadD10
{
    public class HeaderMessage : MessageBase<Header>
    {
        public HeaderMessage() { }

        public HeaderMessage(string rawMessage) : base(rawMessage) { }

        public HeaderMessage(MessageBase<OutputBase> other) : base(other) { }
       
        public HeaderMessage(Header header)
        {
            // Delimiters land in field 1, the instrument id whole in field 4 and the processing id
            // in field 11; e.g. sequence 1, delimiters \^&, id X and processing P give
            // 1H|\^&|||X|||||||P.
            this.Message = $"{header.Sequence}H|{header.Delimiters}|||{header.InstrumentId}|||||||{header.ProcessingId.ToString()}";
        }
        public override Header TryParse()
        {
            try
            {
                string[] parts = this.Message.Split('|');
                Header baseMessage = base.TryParse();
                // Rejects any line whose prefix is not H; the exception is caught below, so a
                // mismatch ends in null rather than propagating.
                if (baseMessage == null || baseMessage.RecordTypeId != "H") throw new ArgumentException($"RecordTypeId not matching interpreter!");
                baseMessage.Delimiters = parts[1];
                // Field 4 holds instrument type, id and software version separated by carets;
                // fewer than three components raise an index exception and make the whole result
                // null.
                string instrumentPart = parts[4];
                if (!string.IsNullOrEmpty(instrumentPart))
                {
                    string[] instrumentParts = instrumentPart.Split('^');
                    baseMessage.InstrumentType = instrumentParts[0];
                    baseMessage.InstrumentId = instrumentParts[1];
                    baseMessage.SoftwareVersion = instrumentParts[2];
                }
                // The timestamp in field 13 is optional: a missing, blank or non-matching
                // yyyyMMddHHmmss value leaves TimeOfMessage at its default instead of failing the
                // parse.
                if (parts.Length > 13 &&
                    !string.IsNullOrWhiteSpace(parts[13]) &&
                    DateTime.TryParseExact(parts[13], DateFormatPattern, null, DateTimeStyles.None,
                    out DateTime dt))
                {
                    baseMessage.TimeOfMessage = dt;
                }
                return baseMessage;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
            }
            return null;
        }
    }
}
