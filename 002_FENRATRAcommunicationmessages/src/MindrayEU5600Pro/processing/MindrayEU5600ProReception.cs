/*
 * EU5600Pro reception type. Both constructors pass the attributes, and optionally a patient id,
 * straight to ReceptionBase.
 */
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.MindrayEU5600Pro.processing {
	public class MindrayEU5600ProReception : ReceptionBase {
		public MindrayEU5600ProReception( MessageAttributes attributes ) : base( attributes ) {
		}
		public MindrayEU5600ProReception( string patientId, MessageAttributes attributes ) : base( patientId, attributes ) {
		}
	}
}
