/*
 * Builds and parses header (H) records. The Header constructor puts sequence and type in field 0,
 * delimiters in field 1, instrument ID in field 4 and processing ID in field 11 of a |-separated
 * line. TryParse lets MessageBase read field 0, then fills delimiters, instrument data and message
 * time. Any failure is printed to debug output and yields null.
 */
using FENRATRA.communication.messages.Konelab.Output;
using System;
using System.Diagnostics;
using System.Globalization;


namespace FENRATRA.communication.messages.Konelab
{
    public class HeaderMessage : MessageBase<Header>
    {
        public HeaderMessage()
        {
        }

        public HeaderMessage(string rawMessage) : base(rawMessage)
        {
        }

        public HeaderMessage(MessageBase<OutputBase> other) : base(other)
        {
        }

        public HeaderMessage(Header header)
        {
            // Example: sequence 1, delimiters \^&, instrument X and processing P give
            // 1H|\^&|||X|||||||P.
            Message = string.Format("{0}H|{1}|||{2}|||||||{3}", header.Sequence, header.Delimiters, header.InstrumentId,
                header.ProcessingId.ToString());
        }

        public override Header TryParse()
        {
            try
            {
                var parts = Message.Split('|');

                var header = base.TryParse();

                if (header == null || header.RecordTypeId != "H")
                    throw new ArgumentException("RecordTypeId not matching interpreter!");

                header.Delimiters = parts[1];

                var instrument = parts[4];

                if (!string.IsNullOrEmpty(instrument))
                {
                    // Field 4 needs at least three ^ components (type, ID, version); fewer throws
                    // IndexOutOfRangeException, and the whole header comes back null.
                    var instrumentData = instrument.Split('^');
                    header.InstrumentType = instrumentData[0];
                    header.InstrumentId = instrumentData[1];
                    header.SoftwareVersion = instrumentData[2];
                }

                // The time field is optional: a short record, a blank field or text not in
                // yyyyMMddHHmmss form leaves TimeOfMessage at its default.
                if (parts.Length > 13 && !string.IsNullOrWhiteSpace(parts[13]) &&
                    DateTime.TryParseExact(parts[13], DateFormatPattern, null, DateTimeStyles.None, out var date))
                    header.TimeOfMessage = date;


                return header;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
