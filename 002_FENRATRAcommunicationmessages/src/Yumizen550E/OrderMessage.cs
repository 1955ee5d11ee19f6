/*
 * Builds outgoing Yumizen550E order records and reads incoming ones. TryParse relies on
 * MessageBase for the sequence and type, accepts only "O", and takes the first '^' component of
 * field 2 as PatientId, returning null on any failure.
 */
using System.Diagnostics;
using FENRATRA.communication.messages.Yumizen550E.Output;

namespace FENRATRA.communication.messages.Yumizen550E
{
	public class OrderMessage : MessageBase<Order>
	{
		public OrderMessage()
		{
		}

		public OrderMessage(string rawMessage)
			: base(rawMessage)
		{
		}

		public OrderMessage(MessageBase<OutputBase> other) : base(other) { }

		public OrderMessage(string receptionId, int Sequence, string TestId, string probeType, int orderNo = 1)
		{
			// receptionId lands in field 2, the field TryParse reads back as PatientId; TestId
			// becomes the fourth '^' component of field 4.
			Message = $"{Sequence}O|{orderNo}|{receptionId}||^^^{TestId}^|R||||||A||||{probeType}|||||||||1|Q\\O";
		}

		#region Methods

		public override Order TryParse()
		{
			try
			{
				var messageParts = Message.Split('|');

				var output = base.TryParse();
				if (output == null || output.RecordTypeId != "O") throw new System.ArgumentException("RecordTypeId not matching interpreter!");

				var patientId = messageParts[2];
				if (!string.IsNullOrEmpty(patientId))
				{
					var patientIdElements = patientId.Split('^');

					output.PatientId = patientIdElements[0];
				}
				return output;
			}
			catch (System.Exception e)
			{
				Debug.Print(e.Message);
				return null;
			}
		} 

		#endregion
	}
}
