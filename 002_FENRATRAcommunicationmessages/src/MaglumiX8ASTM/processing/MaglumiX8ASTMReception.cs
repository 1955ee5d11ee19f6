/*
 * Reception type for the ASTM instrument that only passes its patient id and message attributes
 * through to ReceptionBase.
 */
using FENRATRA.communication.messages.protocols.ASTM_OB;

namespace FENRATRA.communication.messages.MaglumiX8ASTM.processing
{
    public class MaglumiX8ASTMReception : ReceptionBase
    {
        public MaglumiX8ASTMReception(MessageAttributes attributes) : base(attributes) { }

        public MaglumiX8ASTMReception(string patientId, MessageAttributes attributes) : base(patientId, attributes) { }

    }
}
