/*
 * Header shared by EU5600 outputs. FromBase copies only MessageControlId from another IOutput,
 * leaving Sequence, RecordTypeId and MessageType unchanged.
 */
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.MindrayEU5600.Output {
	public class OutputBase : IOutput {
		public OutputBase() {
		}
		public void FromBase( IOutput other ) {
			this.MessageControlId = other.MessageControlId;
		}

		public int Sequence { get; set; }
		public char RecordTypeId { get; set; }
		public string MessageControlId { get; set; }
		public MessageType MessageType { get; set; }
	} // END - OutputBase
}
