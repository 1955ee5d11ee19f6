/*
 * Acknowledgement output for the EU5600. Each constructor sets MessageType to HL7ACK and can take
 * the control id directly or from another output.
 */
namespace FENRATRA.communication.messages.MindrayEU5600.Output {
	public class Acknowledge : OutputBase {
		public Acknowledge() {
			this.MessageType = MessageType.HL7ACK;
		}

		public Acknowledge( OutputBase other ) {
			this.MessageControlId = other.MessageControlId;
			this.MessageType = MessageType.HL7ACK;
		}

		public Acknowledge( string messageControlId ) {
			this.MessageType = MessageType.HL7ACK;
			this.MessageControlId = messageControlId;
		}
	}
}
