/*
 * Gives the ASTM processor its own reception type over ReceptionBase. Both constructors pass the
 * attributes, and in one case a patient id, straight to the base.
 */
using FENRATRA.communication.messages.LabUMatASTM;
using FENRATRA.communication.messages.LabUMatASTM.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.LabUMatASTM.processing
{
    /// <summary>
    /// Used internally during processing.
    /// </summary>
    internal class LabUMatASTMReception : ReceptionBase
    {
        public LabUMatASTMReception(MessageAttributes attributes)
            :base(attributes)
        {

        }

        public LabUMatASTMReception(string patientId, MessageAttributes attributes)
            : base(patientId, attributes)
        {

        }
    }
}
