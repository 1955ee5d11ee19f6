/*
 * Reads and writes header records of DorviniaDxH900 transmissions. One constructor formats a
 * Header into record text. TryParse goes the other way: MessageBase first reads the sequence
 * number and record type, then TryParse fills the delimiters, instrument fields, processing id and
 * message time from fixed field positions.
 */
using FENRATRA.communication.messages.DorviniaDxH900.Output;
using System;
using System.Diagnostics;
using Header = FENRATRA.communication.messages.DorviniaDxH900.Output.Header;

namespace FENRATRA.communication.messages.DorviniaDxH900
{
    public class HeaderMessage : MessageBase<Header>
    {
        public HeaderMessage()
        { }

        public HeaderMessage(string rawMessage) : base(rawMessage)
        { }

        public HeaderMessage(MessageBase<OutputBase> other) : base(other)
        {
        }
        public HeaderMessage(Header header)
        {
            // Writes the sequence digit directly in front of H, for example
            // 1H|\^&|||FENRATRA|||||||P.
            Message = string.Format("{0}H|{1}|||{2}|||||||{3}"
                , header.Sequence
                , header.Delimiters
                , header.InstrumentId
                , header.ProcessingId.ToString());
        }

        public override Header TryParse()
        {
            try
            {
                string[] segments = Message.Split('|');
                Header base_output = base.TryParse();
                // Text that does not start with a digit followed by H is rejected here, and the
                // catch below turns that into null.
                if (base_output == null || base_output.RecordTypeId != @"H")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }
                base_output.Delimiters = segments[1];
                string s3 = segments[4];
                // A non-empty field 4 needs at least three parts split on ^. For example, A^B^C
                // gives type A, id B and version C. Fewer parts throw, and TryParse returns null.
                if (!string.IsNullOrEmpty(s3))
                {
                    string[] s3_split = s3.Split('^');
                    base_output.InstrumentType = s3_split[0];
                    base_output.InstrumentId = s3_split[1];
                    base_output.SoftwareVersion = s3_split[2];
                }
                // Field 11 is required, so a record with fewer than twelve fields yields null.
                base_output.ProcessingId = segments[11];
                // Field 13 is optional; when it is missing, blank or not in DateFormatPattern,
                // TimeOfMessage keeps its default.
                if (segments.Length > 13 && !string.IsNullOrWhiteSpace(segments[13])
                    && DateTime.TryParseExact(segments[13], DateFormatPattern, null, System.Globalization.DateTimeStyles.None, out DateTime d))
                {
                    base_output.TimeOfMessage = d;
                }
                return base_output;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
