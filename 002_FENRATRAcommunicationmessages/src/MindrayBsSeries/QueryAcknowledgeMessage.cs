/*
 * Builds the QCK^Q02 reply that accepts a received query, and reads it back through the base
 * parser. The reply carries MSH, MSA, ERR and QAK segments between the start and end control
 * characters.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.MindrayBsSeries.Output;

namespace FENRATRA.communication.messages.MindrayBsSeries {
	public class QueryAcknowledgeMessage : MessageBase<QueryAcknowledge> {

		/// <summary>
		/// "HH" is the 24-hour hour, so the timestamp distinguishes morning from afternoon.
		/// </summary>
		public const string DateFormatPattern = @"yyyyMMddHHmmss";

		public QueryAcknowledgeMessage() {
		}

		/// <summary>
		/// The query's control id is echoed in both MSH-10 and MSA-2, with the local time as MSH-7.
		/// </summary>
		public QueryAcknowledgeMessage( QueryAcknowledge QueryAcknowledge ) {
			Message = string.Format(
				"{0}MSH|^~\\&|Urit|Fenratra|||{1}||QCK^Q02|{2}|P|2.3.1||||||ASCII|||\rMSA|AA|{3}|Message accepted|||0|\rERR|0|\rQAK|SR|OK|\r{4}\r",
				ControlField.StartOfMessage,
				DateTime.Now.ToString( DateFormatPattern ),
				QueryAcknowledge.MessageControlId,
				QueryAcknowledge.MessageControlId,
				ControlField.IntermediateEndOfText );
		}

		/// <summary>
		/// Exceptions from the base parse are printed to debug output and give null.
		/// </summary>
		public override QueryAcknowledge TryParse() {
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
