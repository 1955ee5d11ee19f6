/*
 * Reads the MSH header shared by C3100 messages. The raw text is held in Message, and TryParse
 * builds the typed output T from it.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using FENRATRA.communication.messages.MindrayC3100.Output;
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.MindrayC3100 {
	public class MessageBase<T> : GenericMessageBase<T> where T : OutputBase, IOutput, new() {
		public MessageBase() {
		}

		public MessageBase( string rawMessage ) {
			Message = rawMessage;
		}

		public MessageBase( MessageBase<OutputBase> other ) {
			Message = other.Message;
		}

		internal MessageBase( SerialCommunicationRow row ) {
			Message = row.Message;
		}

		/// <summary>
		/// Splitting on '|' puts MSH-9 at index 8 and MSH-10 at index 9, because index 0 is the
		/// start character plus "MSH" and index 1 holds the encoding characters. FromBase copies
		/// only the control id, so T keeps its own constructor's MessageType. Under ten fields
		/// throws, and the catch returns default(T), which is null.
		/// </summary>
		public override T TryParse() {
			try {
				string[] fields = Message.Split( '|' );
				IOutput header = new OutputBase();
				string messageTypeField = fields[8];
				if ( Regex.IsMatch( messageTypeField, "ORU|ACK|QCK|QRY|DSR" ) ) {
					switch ( messageTypeField.Split( '^' )[0] ) {
						case "ORU":
							header.MessageType = MessageType.FullResult;
							break;
						case "ACK":
							header.MessageType = MessageType.HL7ACK;
							break;
					}
				}
				header.MessageControlId = fields[9];
				T parsed = new T();
				parsed.FromBase( header );
				return parsed;
			} catch ( Exception ex ) {
				Debug.Print( ex.Message );
				return default( T );
			}
		}
	}
}
