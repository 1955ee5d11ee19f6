/*
 * Processes an EU5600Pro reception. The first message, when it is a full result, is parsed, an ACK
 * echoing its control id is queued, and the reception moves to Responding. Each parsed item
 * becomes a ResultItem carrying the patient id, the qualitative and quantitative values, and
 * DeviceId. Receptions come from GetNewReception.
 */
using System.Linq;
using System.Collections.Generic;
using FENRATRA.communication.messages.protocols.HL7;
using FENRATRA.communication.messages.MindrayEU5600Pro.Output;

namespace FENRATRA.communication.messages.MindrayEU5600Pro.processing {
	public class ReceptionProcessor : IReceptionProcessor {
		public int DeviceId { get; set; }
		/// <summary>
		/// Fixed at 10 for this device.
		/// </summary>
		public int CoolDownTimerInterval { get { return 10; } }
		public event System.Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

		public IReceptionBase GetNewReception() {
			return new MindrayEU5600ProReception( new MessageAttributes() );
		}
		public IReceptionBase GetNewReception( string patientId ) {
			return new MindrayEU5600ProReception( patientId, new MessageAttributes() );
		}
		public IReceptionBase Process( IReceptionBase reception, out List<ResultItem> results ) {
			results = new List<ResultItem>();

			// Only the first message counts, and an empty reception fails at once.
			var message = reception.Messages.FirstOrDefault();
			if ( message == null ) {
				reception.Fail( "No message in the reception!" );
				return reception;
			}
			// Message types other than FullResult return the reception unchanged with an empty
			// results list.
			switch ( message.Type ) {
				case MessageType.FullResult:
					// A null parse result fails the reception.
					var testResult = (new ResultMessage( message.Raw )).TryParse();
					if ( testResult == null ) {
						reception.Fail( "The result message could not be parsed!" );
						return reception;
					}

					//Ack
					string messageControlId = testResult.MessageControlId;
					// The parsed control id is echoed in the queued ACK, and the state then
					// becomes Responding.
					var ack = new Acknowledge( messageControlId );
					var ackMessage = new AcknowledgeMessage( ack );
					reception.AddOutgoingMessage( new OutgoingMessage( ackMessage.Message, false, 0 ) ); ;
					reception.State = ReceptionState.Responding;

					// The quantitative value split off by ResultMessage is passed as the fourth
					// argument, so "1+(2.8mmol/L)" yields "1+" and "2.8".
					results = testResult.Items.ConvertAll<ResultItem>( ri => new ResultItem( testResult.PatientId, ri.ManufacturerDefinedTestCode, ri.ResultValue, ri.ResultQuantitativeValue, DeviceId ) );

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
