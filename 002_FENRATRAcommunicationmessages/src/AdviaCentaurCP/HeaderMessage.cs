using FENRATRA.communication.messages.AdviaCentaurCP.Output;

namespace FENRATRA.communication.messages.AdviaCentaurCP
{
    /// <summary>
    /// H record. It has Konelab's layout, so Konelab's header message reads and writes it.
    /// </summary>
    public class HeaderMessage : MessageBase<Header>
    {
        public HeaderMessage(MessageBase<OutputBase> other) : base(other)
        {
        }

        /// <summary>
        /// Outgoing header: sequence+"H", delimiters, instrument in field 4 and processing ID in
        /// field 11. The call throws if ProcessingId is null.
        /// </summary>
        public HeaderMessage(Header header)
        {
            Message = new Konelab.HeaderMessage(new Konelab.Output.Header
            {
                Sequence = header.Sequence,
                Delimiters = header.Delimiters,
                InstrumentId = header.InstrumentId,
                ProcessingId = header.ProcessingId
            }).Message;
        }

        /// <summary>
        /// Returns null when the record is not a header or its instrument field is short.
        /// </summary>
        public override Header TryParse()
        {
            var parsed = new Konelab.HeaderMessage { Message = Message }.TryParse();
            if (parsed == null)
                return null;

            var header = new Header();
            header.FromBase(parsed);
            header.Delimiters = parsed.Delimiters;
            header.InstrumentType = parsed.InstrumentType;
            header.InstrumentId = parsed.InstrumentId;
            header.SoftwareVersion = parsed.SoftwareVersion;
            header.TimeOfMessage = parsed.TimeOfMessage;
            return header;
        }
    }
}
