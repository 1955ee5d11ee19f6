/*
 * Builds and parses the header record: the Header constructor writes a pipe-delimited H line, and
 * TryParse reads one back into a Header. TryParse first lets the base class read the leading
 * sequence digit and record letter, then fills the header fields by position. Every failure, from
 * a wrong record letter to a missing field, is caught and becomes a null return.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.ClinitekAdvantus.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.ClinitekAdvantus
{
    public class HeaderMessage : MessageBase<Header>
    {
        #region Constructors

        public HeaderMessage() : base() { }

        public HeaderMessage(String rawMessage) : base(rawMessage) { }

        public HeaderMessage(MessageBase<OutputBase> other) : base(other) { }

        public HeaderMessage(Header header)
        {
            // Field positions match what TryParse reads: delimiters go into field 1, the
            // instrument id into field 4 and the processing id into field 11, so sequence 1 gives
            // a line starting "1H|".
            Message = string.Format("{0}H|{1}|||{2}|||||||{3}",
                                            header.Sequence,
                                            header.Delimiters,
                                            header.InstrumentId,
                                            header.ProcessingId.ToString());
        }

        #endregion Constructors

        public override Header TryParse()
        {
            try
            {
                var split = Message.Split('|');

                Header result = base.TryParse();

                if (result == null || result.RecordTypeId != "H")
                    throw new ArgumentException("RecordTypeId not matching interpreter!");

                result.Delimiters = split[1];

                var manufacturer = split[4];

                if (!string.IsNullOrEmpty(manufacturer))
                {
                    // Field 4 must hold three ^-separated parts (type, id, version); fewer parts
                    // throw, and the whole parse returns null.
                    var splitManufacturer = manufacturer.Split('^');
                    result.InstrumentType = splitManufacturer[0];
                    result.InstrumentId = splitManufacturer[1];
                    result.SoftwareVersion = splitManufacturer[2];
                }

                result.ProcessingId = split[11];

                DateTime timeOfMsg;
                // The timestamp field is optional; when it is absent or does not fit
                // yyyyMMddHHmmss, TimeOfMessage keeps its previous value.
                if (split.Length > 13 && !string.IsNullOrWhiteSpace(split[13]) && DateTime.TryParseExact(split[13], DateFormatPattern, null, System.Globalization.DateTimeStyles.None, out timeOfMsg))
                {
                    result.TimeOfMessage = timeOfMsg;
                }

                return result;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
