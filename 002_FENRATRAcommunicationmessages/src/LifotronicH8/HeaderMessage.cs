/*
 * Converts between a Header object and a pipe-delimited H record. The Header constructor writes
 * fields into fixed slots. TryParse lets the base parser fill the object, rejects anything that is
 * not an H record, then reads the rest by field position. Every parse failure is printed to debug
 * output and returned as null.
 */
using FENRATRA.communication.messages.LifotronicH8.Output;
using System;

namespace FENRATRA.communication.messages.LifotronicH8
{
    public class HeaderMessage : MessageBase<Header>
    {
        public HeaderMessage() { }

        public HeaderMessage(string rawMessage) : base(rawMessage) { }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other">MessageBase To copy from</param>
        public HeaderMessage(MessageBase<OutputBase> other) : base(other) { }

        public HeaderMessage(Header header)
        {
            // The sequence is prefixed to the H, and the pipe counts put delimiters in field 1,
            // instrument id in field 4 and processing id in field 11.
            Message = string.Format("{0}" +
                "H|{1}|||{2}|||||||{3}",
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
                string[] splittedMessage = Message.Split('|');
                Header messageObject = base.TryParse();

                if (messageObject == null || messageObject.RecordTypeId != "H")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                messageObject.Delimiters = splittedMessage[1];

                string instruments = splittedMessage[4];

                if (!string.IsNullOrEmpty(instruments))
                {
                    // Field 4 needs three ^ components, type^id^version; fewer raise an index
                    // error, which becomes null.
                    string[] instrumentsArray = instruments.Split('^');
                    messageObject.InstrumentType = instrumentsArray[0];
                    messageObject.InstrumentId = instrumentsArray[1];
                    messageObject.SoftwareVersion = instrumentsArray[2];
                }

                messageObject.ProcessingId = splittedMessage[11];

                // With 13 or fewer fields, or a value not matching DateFormatPattern exactly,
                // TimeOfMessage keeps its default.
                if (splittedMessage.Length > 13 && !string.IsNullOrWhiteSpace(splittedMessage[13])
                    && DateTime.TryParseExact(splittedMessage[13], DateFormatPattern, null, System.Globalization.DateTimeStyles.None, out DateTime time))
                {
                    messageObject.TimeOfMessage = time;
                }

                return messageObject;
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Print(e.Message);
                return null;
            }
        }
    }
}
