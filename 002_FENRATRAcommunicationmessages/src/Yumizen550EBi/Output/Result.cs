/*
 * Result record fields: test code, value, ResultMU and completion time, the last staying
 * default(DateTime) without a parsed timestamp; copying takes only Sequence and RecordTypeId.
 */
using System;

namespace FENRATRA.communication.messages.Yumizen550EBi.Output
{
    public class Result : OutputBase
	{
		public Result()
		{
		}

		public Result(OutputBase other)
		{
			Sequence = other.Sequence;
			RecordTypeId = other.RecordTypeId;
		}

		#region Properties
		public string ManufacturerDefinedTestCode { get; set; }
		public string ResultValue { get; set; }
		public string ResultMU { get; set; }
		public DateTime ResultCompleted { get; set; }
		#endregion
	}
}
