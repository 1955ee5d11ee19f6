/*
 * Reads and builds the header record of the instrument's text protocol. TryParse first lets
 * MessageBase<Header>.TryParse read the frame number and record letter from field 0, and rejects
 * anything but "H". It then fills the delimiters, the caret-split instrument field, the processing
 * id and an optional timestamp from fixed '|' positions. The constructor taking a Header goes the
 * other way and writes values into Message. Any exception, including too few fields, is caught and
 * the whole result becomes null.
 */
using System;
using FENRATRA.communication.messages.AbxPentraXL80ASTM.Output;

namespace FENRATRA.communication.messages.AbxPentraXL80ASTM
{
    public class HeaderMessage : MessageBase<Header>
    {
        public HeaderMessage() : base()
        {
            
        }
        public HeaderMessage(string rawMessage) : base(rawMessage)
        {
            
        }
        public HeaderMessage(MessageBase<OutputBase> other ) : base(other)
        {
            
        }

        /// <summary>
        /// InstrumentId lands in field 4 and ProcessingId in field 11, which are the positions
        /// TryParse reads; Delimiters is copied in as given.
        /// </summary>
        public HeaderMessage(Header header) 
        {
            
            // ProcessingId must not be null here, or ToString throws; the frame number comes
            // first, e.g. "1H|\^&|||FENRATRA|||||||P".
            Message = string.Format("{0}H|{1}|||{2}|||||||{3}",header.Sequence, header.Delimiters, header.InstrumentId, header.ProcessingId.ToString());

            
        }
        //H|\^&||PSWD|Host|||||LIS2-A|20181227020423 

        public override Header TryParse()
        {
            try
            {
                string[] parsed = Message.Split('|');

                var output = base.TryParse();

                // A null base result means the base parse failed, for example on frame number 8; a
                // different letter means the text is another record type.
                if (output == null || output.RecordTypeId != "H")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                output.Delimiters = parsed[1];

                var instrument = parsed[4];
                DateTime parsedDate;

                if (!string.IsNullOrEmpty(instrument))
                {
                    // A non-empty field needs at least three caret components, e.g. "A^B^C" gives
                    // type A, id B and version C; with fewer, indexing throws and the catch
                    // returns null.
                    var instrumentIdParsed = instrument.Split('^');

                    output.InstrumentType = instrumentIdParsed[0];
                    output.InstrumentId = instrumentIdParsed[1];
                    output.SoftwareVersion = instrumentIdParsed[2];
                }

                // A record with fewer than twelve fields throws here, so the whole header is lost
                // rather than partly filled.
                output.ProcessingId = parsed[11];

                // The timestamp is optional: it is set only when a fourteenth field exists and
                // matches the 14-digit DateFormatPattern exactly; otherwise TimeOfMessage keeps
                // default(DateTime).
                if(parsed.Length>13 && !string.IsNullOrWhiteSpace(parsed[13]) && DateTime.TryParseExact(parsed[13], DateFormatPattern, null, System.Globalization.DateTimeStyles.None, out parsedDate))
                {
                    output.TimeOfMessage = parsedDate;
                }

                return output;
            }
            catch(Exception exception)
            {
                System.Diagnostics.Debug.Print(exception.Message);
                return null;
            }
        }
    }
}
