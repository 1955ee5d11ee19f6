
/*
 * Order record result adding PatientId to the Sequence and RecordTypeId copied from another
 * OutputBase.
 */
namespace FENRATRA.communication.messages.Yumizen550E.Output
{
	public class Order : OutputBase
	{
		public Order()
		{
		}

		public Order(OutputBase other)
		{
			Sequence = other.Sequence;
			RecordTypeId = other.RecordTypeId;
		}

		#region Properties
		public string PatientId { get; set; }

		#endregion
	}
}
