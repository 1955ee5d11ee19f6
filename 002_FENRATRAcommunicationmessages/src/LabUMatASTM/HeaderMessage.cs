/*
 * Builds and reads header records for this ASTM link. Parsing runs the base prefix check, then
 * copies the delimiter field and splits field 4 into instrument type, id and software version. It
 * also copies field 11 and, when field 13 is present and matches DateFormatPattern, the message
 * time.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.LabUMatASTM.Output;

namespace FENRATRA.communication.messages.LabUMatASTM
{
    public class HeaderMessage : MessageBase<Header>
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

        public HeaderMessage(Header header)
        {
            // Puts Delimiters in field 1, InstrumentId in field 4 and ProcessingId in field 11,
            // the same positions TryParse reads.
            Message = string.Format("{0}H|{1}|||{2}|||||||{3}", header.Sequence, header.Delimiters, header.InstrumentId, header.ProcessingId);
        }

        public override Header TryParse()
        {
            try
            {
                string[] parts = Message.Split('|');

                Header header = base.TryParse();
                if (header == null || header.RecordTypeId != "H")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                header.Delimiters = parts[1];
                var instrumentdefinition = parts[4];
                if (!string.IsNullOrEmpty(instrumentdefinition))
                {
                    // Field 4 needs at least three '^' parts, e.g. "U^123^1.0". Fewer parts throw,
                    // and the whole parse returns null.
                    var definitionparts = instrumentdefinition.Split(new char[] { '^' });
                    header.InstrumentType = definitionparts[0];
                    header.InstrumentId = definitionparts[1];
                    header.SoftwareVersion = definitionparts[2];
                }

                // A header with fewer than 12 fields throws here and yields null.
                header.ProcessingId = parts[11];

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
