/*
 * Builds the ACK^R01 reply that confirms a received HL7 2.3.1 message, and reads such a reply back
 * through the base parser.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.MindrayBsSeries.Output;

namespace FENRATRA.communication.messages.MindrayBsSeries {
	public class AcknowledgeMessage : MessageBase<Acknowledge> {

		/// <summary>
		/// "HH" is the 24-hour hour, so the timestamp distinguishes morning from afternoon.
		/// </summary>
		public const string DateFormatPattern = @"yyyyMMddHHmmss";

		public AcknowledgeMessage() {
		}

		/// <summary>
		/// The acknowledged control id fills both MSH-10 and MSA-2, and the local time gives MSH-7.
		/// The text sits between the start and end control characters.
		/// </summary>
		public AcknowledgeMessage( Acknowledge acknowledge ) {
			Message = string.Format(
				"{0}MSH|^~\\&|Mindray|Fenratra|||{1}||ACK^R01|{2}|P|2.3.1||||0||ASCII|||\rMSA|AA|{3}|Message accepted|||0|\r{4}\r",
				ControlField.StartOfMessage,
				DateTime.Now.ToString( DateFormatPattern ),
				acknowledge.MessageControlId,
				acknowledge.MessageControlId,
				ControlField.IntermediateEndOfText );
		}

		/// <summary>
		/// Any exception from the base parse is printed to debug output and turned into null.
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
