/*
 * Terminator record result whose TerminationCode stays N, the enum's zero member, when the code
 * field is not recognised.
 */
namespace FENRATRA.communication.messages.Yumizen550EBi.Output
{
	public class Terminator : OutputBase
	{
		public Terminator()
		{
		}

		public Terminator(OutputBase other)
		{
			Sequence = other.Sequence;
			RecordTypeId = other.RecordTypeId;
		}

		#region Properties
		public enum TerminationCodes
		{
			N,
			T,
			R,
			E,
			Q,
			I,
			F
		}
		public TerminationCodes TerminationCode { get; set; }
		#endregion
	}
}
