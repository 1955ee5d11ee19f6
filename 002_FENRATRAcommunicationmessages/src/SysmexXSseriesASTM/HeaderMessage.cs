/*
 * Parses and builds header (H) records. TryParse takes the sequence and record type from the base
 * parser, then reads the delimiters, the instrument field, the processing id and an optional
 * timestamp from fixed '|' positions. Any failure, including a record that is not H, yields null.
 */
using FENRATRA.communication.messages.SysmexXSseriesASTM.Output;
using System;

namespace FENRATRA.communication.messages.SysmexXSseriesASTM
{
    public class HeaderMessage : MessageBase<Header>
    {
        public HeaderMessage()
        {

        }


        public HeaderMessage(string rawMessage) : base(rawMessage) { }

        public HeaderMessage(MessageBase<OutputBase> other) : base(other) { }

        public HeaderMessage(Header header)
        {
            // Places InstrumentId at field index 4 and ProcessingId at index 11, the positions
            // TryParse reads back.
            Message =
                  $"{header.Sequence}H|{header.Delimiters}|||{header.InstrumentId}|||||||{header.ProcessingId.ToString()}";
        }

        public override Header TryParse()
        {
            try
            {
                string[] messageParts = Message.Split('|');
                Header headerBase = base.TryParse();



                if (headerBase == null || headerBase.RecordTypeId != "H")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                headerBase.Delimiters = messageParts[1];

                string instrumentId = messageParts[4];

                if (!string.IsNullOrEmpty(instrumentId))
                {
                    // The instrument field needs at least three '^' components; fewer throws and
                    // the whole parse returns null. The first three go to type, id and version, in
                    // that order.
                    string[] values = instrumentId.Split('^');
                    headerBase.InstrumentType = values[0];
                    headerBase.InstrumentId = values[1];
                    headerBase.SoftwareVersion = values[2];
                }

                headerBase.ProcessingId = messageParts[11];

                // The time is read from field 13 only when that field exists, is not blank and
                // matches yyyyMMddHHmmss. Otherwise TimeOfMessage is not assigned.
                if (messageParts.Length > 13)
                {
                    DateTime timeOfMessage;
                    if (!string.IsNullOrWhiteSpace(messageParts[13]) && DateTime.TryParseExact(messageParts[13], DateFormatPattern, null, System.Globalization.DateTimeStyles.None, out timeOfMessage))
                    {
                        headerBase.TimeOfMessage = timeOfMessage;
                    }
                }

                return headerBase;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
