/*
 * HL7 reception that adds no behaviour of its own: both constructors just pass the message
 * attributes, and optionally a patient id, to ReceptionBase.
 */
using System.Data.SqlClient;
using System.Windows;

using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.Urit51xx.processing
{
    public class Urit51xxReception : ReceptionBase
    {
        #region ctors
        public Urit51xxReception(MessageAttributes attributes) : base(attributes)
        {
        }

        public Urit51xxReception(string patientId, MessageAttributes attributes) : base(patientId, attributes)
        {
        }
        #endregion ctors
    }
}
