/*
 * Reads Yumizen550EBi query records: MessageBase supplies sequence and type, only "Q" passes, and
 * the second '^' component of field 2 becomes PatientId, unlike order records, which use the
 * first.
 */
using System.Diagnostics;
using FENRATRA.communication.messages.Yumizen550EBi.Output;

namespace FENRATRA.communication.messages.Yumizen550EBi
{
	public class QueryMessage : MessageBase<Query>
	{
		public QueryMessage()
		{
		}

		public QueryMessage(string rawMessage)
			: base(rawMessage)
		{
		}

		public QueryMessage(MessageBase<OutputBase> other) : base(other) { }

		#region Methods

		public override Query TryParse()
		{
			try
			{
				var messageParts = Message.Split('|');

				var output = base.TryParse();
				if (output == null || output.RecordTypeId != "Q") throw new System.ArgumentException("RecordTypeId not matching interpreter!");

				var patientId = messageParts[2];
				if (!string.IsNullOrEmpty(patientId))
				{
					var patientIdElements = patientId.Split('^');

					// For "^ID1" this gives "ID1"; a field without '^' throws, and the query comes
					// back as null.
					output.PatientId = patientIdElements[1];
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
