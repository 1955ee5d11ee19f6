/*
 * Wraps a manufacturer record; it adds no parsing of its own, so TryParse fills only the sequence
 * and record type read by MessageBase.
 */
using FENRATRA.communication.messages.DorviniaDxH900.Output;

namespace FENRATRA.communication.messages.DorviniaDxH900
{
    public class ManufacturerMessage : MessageBase<Manufacturer>
    {
        public ManufacturerMessage()
        { }

        public ManufacturerMessage(string rawMessage) : base(rawMessage)
        { }

        public ManufacturerMessage(MessageBase<OutputBase> other) : base(other)
        { }
    }
}
