/*
 * EU5600 reception type. Both constructors pass the attributes, and optionally a patient id,
 * directly to ReceptionBase.
 */
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.MindrayEU5600.processing {
	public class MindrayEU5600Reception : ReceptionBase {
		public MindrayEU5600Reception( MessageAttributes attributes ) : base( attributes ) {
		}
		public MindrayEU5600Reception( string patientId, MessageAttributes attributes ) : base( patientId, attributes ) {
		}
	}
}
