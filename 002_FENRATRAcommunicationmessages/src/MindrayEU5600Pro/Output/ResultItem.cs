/*
 * One EU5600Pro test result. ResultMessage fills the code, the qualitative value, the quantitative
 * value and the unit, and the other properties keep their defaults.
 */
using System;

namespace FENRATRA.communication.messages.MindrayEU5600Pro.Output {
	public class ResultItem {
		public ResultItem() {
		}
		
		public string ManufacturerDefinedTestCode { get; set; }
		public string ResultValue { get; set; }
		public string ResultQuantitativeValue { get; set; }
		public string ResultMU { get; set; }
		public string ReferenceLow { get; set; }
		public string ReferenceHigh { get; set; }
		public string AbnormalFlags { get; set; }
		public DateTime ResultCompleted { get; set; }
	}
}
