/*
 * Wraps a manufacturer record with constructors only, so parsing uses the base TryParse, which
 * yields just the sequence number and record type.
 */
using FENRATRA.communication.messages.ClinitekAdvantus.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;

namespace FENRATRA.communication.messages.ClinitekAdvantus
{
    public class ManufacturerMessage : MessageBase<Manufacturer>
    {
        public ManufacturerMessage() : base() { }

        public ManufacturerMessage(String rawMessage) : base(rawMessage) { }

        public ManufacturerMessage(MessageBase<OutputBase> other) : base(other) { }
    }
}
