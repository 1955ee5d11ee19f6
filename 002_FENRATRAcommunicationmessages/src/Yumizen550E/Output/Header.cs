/*
 * Carries the values read from a header record; the copy constructor takes only Sequence and
 * RecordTypeId, and TimeOfMessage stays default(DateTime) when no timestamp parsed.
 */
using System;
namespace FENRATRA.communication.messages.Yumizen550E.Output
{
    public class Header : OutputBase
	{
		public Header()
		{
		}

		public Header(OutputBase other)
		{
			Sequence = other.Sequence;
			RecordTypeId = other.RecordTypeId;
		}

		#region Properties
		public string Delimiters { get; set; }
		public string InstrumentType { get; set; }
		public string InstrumentId { get; set; }
		public string SoftwareVersion { get; set; }
		public string ProcessingId { get; set; }
		public DateTime TimeOfMessage { get; set; }
		#endregion
	}

}
