/*
 * Builds the ACK^R01 reply for a C3100 result message, declaring UNICODE in MSH-18, and reads it
 * back through the C3100 base parser.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.MindrayC3100.Output;

namespace FENRATRA.communication.messages.MindrayC3100 {
	public class AcknowledgeMessage : MessageBase<Acknowledge> {

		/// <summary>
		/// "HH" is the 24-hour hour, so the timestamp distinguishes morning from afternoon.
		/// </summary>
		public const string DateFormatPattern = @"yyyyMMddHHmmss";

		public AcknowledgeMessage() {
		}

		/// <summary>
		/// Here MSA holds only the AA code and the echoed control id, which also fills MSH-10.
		/// </summary>
		public AcknowledgeMessage( Acknowledge acknowledge ) {
			Message = string.Format(
				"{0}MSH|^~\\&|Fenratra|QuaraTo|||{1}||ACK^R01|{2}|P|2.3.1||||0||UNICODE|||\rMSA|AA|{3}\r{4}\r",
				ControlField.StartOfMessage,
				DateTime.Now.ToString( DateFormatPattern ),
				acknowledge.MessageControlId,
				acknowledge.MessageControlId,
				ControlField.IntermediateEndOfText );
		}

		/// <summary>
		/// A failed base parse is printed to debug output and returns null.
		/// </summary>
		public override Acknowledge TryParse() {
			try {
				string[] fields = Message.Split( '|' );
				var result = base.TryParse();
				return result;
			} catch ( Exception ex ) {
				Debug.Print( ex.Message );
				return null;
			}
		}

	}
}
