/*
 * One test result read from an OBX segment. ResultMessage fills only the code, value and unit, so
 * the other properties keep their defaults.
 */
using System;

namespace FENRATRA.communication.messages.MindrayC3100.Output {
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
