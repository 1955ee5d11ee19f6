/*
 * Processes an EU5600 reception. The first message, if it is a full result, is parsed, an ACK
 * echoing its control id is queued, and the reception moves to Responding. The parsed items are
 * converted to ResultItems carrying the patient id and DeviceId. Receptions for this processor
 * come from GetNewReception.
 */
using System.Collections.Generic;
using System.Linq;
using FENRATRA.communication.messages.MindrayEU5600.Output;
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.MindrayEU5600.processing {
	public class ReceptionProcessor : IReceptionProcessor {
		public int DeviceId { get; set; }
		/// <summary>
		/// Fixed at 10 for this device.
		/// </summary>
		public int CoolDownTimerInterval { get { return 10; } }
		public event System.Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

		public IReceptionBase GetNewReception() {
			return new MindrayEU5600Reception( new MessageAttributes() );
		}
		public IReceptionBase GetNewReception( string patientId ) {
			return new MindrayEU5600Reception( patientId, new MessageAttributes() );
		}
		public IReceptionBase Process( IReceptionBase reception, out List<ResultItem> results ) {
			results = new List<ResultItem>();
			// Only the first message is used, and a reception with no messages fails at once.
			var message = reception.Messages.FirstOrDefault();
			if ( message == null ) {
				reception.Fail( "No message in the reception!" );
				return reception;
			}
			// Any type other than FullResult returns the reception as it was, with an empty
			// results list.
			switch ( message.Type ) {
				case MessageType.FullResult:
					// TryParse returns null on a malformed message, and the reception then fails.
					var testResult = (new ResultMessage( message.Raw )).TryParse();
					// break leaves the switch, so the failed reception is returned with results
					// still empty.
					if ( testResult == null ) {
						reception.Fail( "Malformed result message!" );
						break;
					}

					//Ack
					string messageControlId = testResult.MessageControlId;
					// The ACK echoes the parsed control id and is queued before the state changes
					// to Responding.
					var ack = new Acknowledge( messageControlId );
					var ackMessage = new AcknowledgeMessage( ack );
					reception.AddOutgoingMessage( new OutgoingMessage( ackMessage.Message, false, 0 ) ); ;
					reception.State = ReceptionState.Responding;

                    // Each item gets the parsed patient id and DeviceId, with null as the fourth
                    // argument.
                    results = testResult.Items.ConvertAll<ResultItem>( ri => new ResultItem( testResult.PatientId, ri.ManufacturerDefinedTestCode, ri.ResultValue, null, DeviceId ) );

					var resultSaveItemsAll = new List<ResultSaveItems>();
					foreach ( var item in results ) {
						var resultItem = "PatientId = " + item.PatientId.ToString() + "; TestID = " + item.TestId.ToString() + "; ResultValue = " + item.Result.ToString();
						resultSaveItemsAll.Add( new ResultSaveItems( item.PatientId.ToString(), item.TestId.ToString(), item.Result.ToString(), "", false ) );
					}
					break;

				default:
					break;
			}

			return reception;
		}
		/// <summary>
		/// Processing by patient id always throws NotSupportedException.
		/// </summary>
		public IReceptionBase Process( string patientId, IReceptionBase reception ) {
			throw new System.NotSupportedException();
		}
	}
}
