/*
 * Reads the MSH header shared by EU5600Pro messages. Message holds the raw text, and TryParse
 * turns it into the typed output T.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using FENRATRA.communication.messages.MindrayEU5600Pro.Output;
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.MindrayEU5600Pro {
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
		/// After splitting on '|', index 8 is MSH-9 and index 9 is MSH-10, since index 0 holds the
		/// start character with "MSH". Only ORU and ACK set a type, and FromBase carries over just
		/// the control id. Fewer than ten fields throws, and default(T), which is null, is
		/// returned.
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
