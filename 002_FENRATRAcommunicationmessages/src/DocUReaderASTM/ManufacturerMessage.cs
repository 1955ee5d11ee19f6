/*
 * Manufacturer record message with no parsing of its own, so the inherited TryParse returns a
 * Manufacturer with only its sequence and record type filled.
 */
using FENRATRA.communication.messages.DocUReaderASTM.Output;

namespace FENRATRA.communication.messages.DocUReaderASTM
{
    public class ManufacturerMessage:MessageBase<Manufacturer>
    {
        public ManufacturerMessage() { }

        public ManufacturerMessage(string rawMessage) :base(rawMessage) { }

        public ManufacturerMessage(MessageBase<OutputBase> other) : base (other)
        {

        }
    }
}
