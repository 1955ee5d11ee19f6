/*
 * Builds outgoing Yumizen550EBi order records and reads incoming ones; TryParse accepts only type
 * "O" and takes the first '^' component of field 2 as PatientId, returning null on any failure.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.Yumizen550EBi.Output;

namespace FENRATRA.communication.messages.Yumizen550EBi
{
	public class OrderMessage : MessageBase<Order>
	{
        /// <summary>
        /// Same value as the inherited constant, which it hides; formats the timestamp the builder
        /// writes.
        /// </summary>
        public const string DateFormatPattern = "yyyyMMddHHmmss";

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
			// receptionId goes to field 2, read back by TryParse as PatientId; TestId goes
			// unchanged to field 4, the current local time to field 7, and field 1 is always "1".
			Message = $"{Sequence}O|1|{receptionId}||{TestId}|R||{DateTime.Now.ToString(DateFormatPattern)}||||N||||BLOOD||||||||||Q";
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
