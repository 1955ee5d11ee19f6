/*
 * Builds and parses the pipe-delimited header record of the SysmexCA600 protocol. The Header
 * constructor formats a Header into Message. TryParse goes the other way: base.TryParse reads the
 * common fields, then the delimiters, the caret-joined instrument data, the processing id and an
 * optional timestamp are filled from fixed field positions. Any failure gives null instead of an
 * exception.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using FENRATRA.communication.messages.SysmexCA600.Output;

namespace FENRATRA.communication.messages.SysmexCA600
{
    /// <summary>
    /// The header message must be send and received before any other message (exception: there can also be a 
    /// comment message prior to a header message). It is considered a normal message.
    /// </summary>
    public class HeaderMessage : MessageBase<Header>
    {
        #region constructors
        public HeaderMessage() { }
        public HeaderMessage(string rawMessage) : base(rawMessage) { }
        public HeaderMessage(MessageBase<OutputBase> other) : base(other) { }
        /// <summary>
        /// Sequence is written directly before the H with no separator, and the fixed run of pipes
        /// puts the delimiters in field 1, InstrumentId in field 4 and ProcessingId in field 11,
        /// the positions TryParse reads. For example, Sequence 1, InstrumentId A1 and ProcessingId
        /// P give 1H|&lt;delimiters&gt;|||A1|||||||P.
        /// </summary>
        public HeaderMessage(Header header)
        {
            Message = string.Format("{0}H|{1}|||{2}|||||||{3}",
                header.Sequence,
                header.Delimiters,
                header.InstrumentId,
                header.ProcessingId.ToString());
        }
        #endregion

        #region overridden functions
        public override Header TryParse()
        {
            try
            {
                var pieces = Message.Split('|');
                var interpretation = base.TryParse();
                if (interpretation == null || interpretation.RecordTypeId != "H")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }
                // Fields 1, 4 and 11 are indexed without a length check, so a record with fewer
                // than twelve pipe fields throws here and the catch turns that into null.
                interpretation.Delimiters = pieces[1];

                //combination of InstrumentType and InstrumentId and SoftwareVersion
                var combination = pieces[4];
                if (!string.IsNullOrEmpty(combination))
                {
                    // When field 4 is not empty it must hold at least three caret-separated parts.
                    // Fewer makes parts[1] or parts[2] throw, and the whole parse returns null.
                    var parts = combination.Split('^');
                    interpretation.InstrumentType = parts[0];
                    interpretation.InstrumentId = parts[1];
                    interpretation.SoftwareVersion = parts[2];
                }

                interpretation.ProcessingId = pieces[11];

                // The timestamp is optional: a missing, blank or unparsable field 13 leaves
                // TimeOfMessage unset rather than failing the parse.
                if (pieces.Length > 13 && !string.IsNullOrWhiteSpace(pieces[13]) &&
                    DateTime.TryParseExact(pieces[13], DateFormatPattern, null, DateTimeStyles.None,
                    out DateTime timeOfMessage))
                {
                    interpretation.TimeOfMessage = timeOfMessage;
                }

                return interpretation;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }

        }
        #endregion
    }
}
