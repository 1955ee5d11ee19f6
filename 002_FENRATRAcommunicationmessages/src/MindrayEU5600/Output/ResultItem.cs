/*
 * A single EU5600 test result. It carries the test code, value, unit, reference range, abnormal
 * flags and completion time.
 */
using System;

namespace FENRATRA.communication.messages.MindrayEU5600.Output {
	public class ResultItem {
		public ResultItem() {
		}

		public string ManufacturerDefinedTestCode { get; set; }
		public string ResultValue { get; set; }
		public string ResultMU { get; set; }
		public string ReferenceLow { get; set; }
		public string ReferenceHigh { get; set; }
		public string AbnormalFlags { get; set; }
		public DateTime ResultCompleted { get; set; }
	}
}
