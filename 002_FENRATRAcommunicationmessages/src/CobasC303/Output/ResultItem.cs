/*
 * One numeric OBX value from a result frame. ResultMessage sets only the test code, value and
 * unit, leaving the reference range, flags and completion time at their defaults.
 */
using System;

namespace FENRATRA.communication.messages.CobasC303.Output
{
    public class ResultItem
    {
        public ResultItem() { }

        public string ManufacturerDefinedTestCode { get; set; }

        public string ResultValue { get; set; }

        public string ResultMU { get; set; }

        public string ReferenceLow { get; set; }

        public string ReferenceHigh { get; set; }

        public string AbnormalFlags { get; set; }

        public DateTime ResultCompleted { get; set; }
    }
}
