/*
 * Reception type for the Yumizen550E processor, forwarding both constructors unchanged to
 * ReceptionBase.
 */
namespace FENRATRA.communication.messages.Yumizen550E.processing
{
    using protocols.ASTM;

    class Yumizen550EReception : ReceptionBase
    {
        public Yumizen550EReception(MessageAttributes attributes) : base(attributes) { }
        public Yumizen550EReception(string patientId, MessageAttributes attributes) : base(patientId, attributes) { }
    }
}
