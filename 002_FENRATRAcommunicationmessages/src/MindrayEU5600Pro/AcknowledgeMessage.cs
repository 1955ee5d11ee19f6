/*
 * Builds the ACK^R01 reply for an EU5600Pro result, declaring UNICODE in MSH-18, and reads it back
 * through the EU5600Pro base parser.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.MindrayEU5600Pro.Output;

namespace FENRATRA.communication.messages.MindrayEU5600Pro {
	public class AcknowledgeMessage : MessageBase<Acknowledge> {

		/// <summary>
		/// "HH" is the 24-hour hour, so the timestamp distinguishes morning from afternoon.
		/// </summary>
		public const string DateFormatPattern = @"yyyyMMddHHmmss";

		public AcknowledgeMessage() {
		}

		/// <summary>
		/// Placeholders follow argument position, not order of use. {3} is the control id in MSH-10
		/// and MSA-2, {4} and {5} are the fixed names in MSH-3 and MSH-4, and {2} is the end
		/// character.
		/// </summary>
		public AcknowledgeMessage( Acknowledge acknowledge ) {
			Message = string.Format(
				"{0}MSH|^~\\&|{4}|{5}|||{1}||ACK^R01|{3}|P|2.3.1||||0||UNICODE|||\rMSA|AA|{3}\r{2}\r",
				ControlField.StartOfMessage,
				DateTime.Now.ToString( DateFormatPattern ),
				ControlField.IntermediateEndOfText,
				acknowledge.MessageControlId, "Fenratra", "QuaraTo" );
		}

		/// <summary>
		/// Any exception from the base parse is printed to debug output and gives null.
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
