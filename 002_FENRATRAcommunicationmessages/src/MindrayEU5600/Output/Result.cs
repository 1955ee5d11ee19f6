/*
 * EU5600 result holding the parsed items and the patient id. The patient id defaults to "0" until
 * set, and every constructor marks the output as FullResult.
 */
using System.Collections.Generic;

namespace FENRATRA.communication.messages.MindrayEU5600.Output {
	public class Result : OutputBase {
		public List<ResultItem> Items { get; set; } = new List<ResultItem>();
		public string PatientId { get; set; } = "0";

		public Result() {
			this.MessageType = MessageType.FullResult;
		}

		public Result( OutputBase other ) {
			this.MessageControlId = other.MessageControlId;
			this.MessageType = MessageType.FullResult;
		}

		public Result( string messageControlId ) {
			this.MessageType = MessageType.FullResult;
			this.MessageControlId = messageControlId;
		}
	}
}
