/*
 * Builds and parses header ("H") records for this protocol. The Header constructor writes a
 * pipe-separated line. TryParse first lets the base class read the sequence digit and record
 * letter, then rejects anything that is not "H". It then reads the delimiter field, the instrument
 * field and an optional timestamp. Any exception, including a line with too few fields, is caught,
 * printed to debug output and turned into a null result.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using FENRATRA.communication.messages.Liason.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using FENRATRA.common;

namespace FENRATRA.communication.messages.Liason
{
    public class HeaderMessage : MessageBase<Header>
    {
        public HeaderMessage()
            : base()
        { }

        public HeaderMessage(string rawMessage) : base(rawMessage) { }

        public HeaderMessage(MessageBase<OutputBase> other)
            : base(other)
        { }

        public HeaderMessage(Header header)
            : base()
        {
            // Output shape, for example "1H|<delims>|||<instrument>|||||||<processing>"; after
            // splitting on '|' the instrument sits at index 4 and the processing id at index 11.
            this.Message = string.Format("{0}H|{1}|||{2}|||||||{3}",
                header.Sequence,
                header.Delimiters,
                header.InstrumentId,
                header.ProcessingId.ToString()
                );
        }

        public override Header TryParse()
        {
            try
            {
                var parts = Message.Split('|');
                Header output = base.TryParse();

                if ((output == null) || (output.RecordTypeId != "H"))
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                // Fields 1 and 4 are indexed without a length check, so a line with fewer than
                // five fields throws here and the caller gets null.
                output.Delimiters = parts[1];

                string instrumentId = (string)parts[4];

                if (!string.IsNullOrEmpty(instrumentId))
                {
                    output.InstrumentType = parts[4];
                }

                DateTime timeOfMessage;

                // The timestamp is read only when a 14th field exists and matches yyyyMMddHHmmss
                // exactly (14 digits); otherwise TimeOfMessage keeps its default value.
                if ((parts.Length > 13) && !string.IsNullOrWhiteSpace(parts[13]) && DateTime.TryParseExact(parts[13], DateFormatPattern, null, DateTimeStyles.None, out timeOfMessage))
                {
                    output.TimeOfMessage = timeOfMessage;
                }

                return output;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
