/*
 * Output record for an acknowledgement. Every constructor sets MessageType to HL7ACK, and the
 * control id can come directly or from another output.
 */
namespace FENRATRA.communication.messages.MindrayC3100.Output {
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
