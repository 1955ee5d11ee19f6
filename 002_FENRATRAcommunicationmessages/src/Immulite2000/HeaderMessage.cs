/*
 * Builds and reads header records for the Immulite2000 link. The base TryParse checks the record
 * prefix first. This class then splits the stripped text on '|' and copies the delimiter field,
 * field 5 and, when present, the time in field 13 into the Header. Any failure is caught, printed
 * to debug output and returned as null.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.Immulite2000.Output;

namespace FENRATRA.communication.messages.Immulite2000
{
    public class HeaderMessage : MessageBase<Header>
    {
        /// <summary>
        /// 24-hour "HH": afternoon times parse and set the time. The
        /// outgoing time is also written on the 24-hour clock.
        /// </summary>
        public new const string DateFormatPattern = "yyyyMMddHHmmss";

        public HeaderMessage(string rawMessage)
            : base(rawMessage)
        {
        }

        public HeaderMessage(MessageBase<OutputBase> other)
            : base(other)
        {
        }

        public HeaderMessage(Header header)
        {
            // The fields come out as 0 prefix, 1 delimiters, 4 a fixed sender name, 5
            // InstrumentId, 11 "P", 12 "1" and 13 the current local time, which matches the field
            // TryParse reads the time from.
            Message = string.Format("{0}H|\\^&|||Fenratra|{1}||||||P|1|{2}", header.Sequence, header.InstrumentId, DateTime.Now.ToString(DateFormatPattern));
        }

        public override Header TryParse()
        {
            try
            {
                string[] parts = Message.Split('|');

                Header header = base.TryParse();
                // A null or non-"H" base result is thrown as an exception, and the catch below
                // turns it into null.
                if (header == null || header.RecordTypeId != "H")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                header.Delimiters = parts[1];

                var instrumentdefinition = parts[5];
                if (!string.IsNullOrEmpty(instrumentdefinition))
                {
                    header.InstrumentType = instrumentdefinition;
                }

                if (parts.Length > 13 && !string.IsNullOrWhiteSpace(parts[13]))
                {
                    if (DateTime.TryParseExact(parts[13], DateFormatPattern, null, System.Globalization.DateTimeStyles.None, out var time))
                    {
                        header.TimeOfMessage = time;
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
