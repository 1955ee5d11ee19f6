
/*
 * Patient record result adding Id to the Sequence and RecordTypeId copied from another OutputBase.
 */
namespace FENRATRA.communication.messages.Yumizen550E.Output
{
	public class Patient : OutputBase
	{
		public Patient()
		{
		}

		public Patient(OutputBase other)
		{
			Sequence = other.Sequence;
			RecordTypeId = other.RecordTypeId;
		}

		#region Properties
		public string Id { get; set; }

		#endregion
	}
}
