/*
 * Wraps a manufacturer record for this ASTM link. It has no TryParse override, so parsing fills
 * only the sequence and the record letter.
 */
using FENRATRA.communication.messages.LabUMatASTM.Output;

namespace FENRATRA.communication.messages.LabUMatASTM
{
    public class ManufacturerMessage : MessageBase<Manufacturer>
    {
        public ManufacturerMessage()
        {
        }

        public ManufacturerMessage(string rawMessage)
            : base(rawMessage)
        {
        }

        public ManufacturerMessage(MessageBase<OutputBase> other)
            : base(other)
        {
        }
    }
}
