/*
 * Reception type for the C3100. Both constructors pass the attributes, and optionally a patient
 * id, straight to ReceptionBase.
 */
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.MindrayC3100.processing {
	public class MindrayC3100Reception : ReceptionBase {
		public MindrayC3100Reception( MessageAttributes attributes ) : base( attributes ) {
		}
		public MindrayC3100Reception( string patientId, MessageAttributes attributes ) : base( patientId, attributes ) {
		}
	}
}
