/*
 * Wrapper whose inherited TryParse yields a Manufacturer holding only the record's sequence number
 * and type letter.
 */
namespace FENRATRA.communication.messages.SysmexCA600
{
    public class ManufacturerMessage : MessageBase<Output.Manufacturer>
    {
        public ManufacturerMessage() : base() { }
        public ManufacturerMessage(string rawMessage) : base(rawMessage) { }
        public ManufacturerMessage(MessageBase<Output.OutputBase> other) : base(other) { }
    }
}
