/*
 * One observation from a result message, held as raw strings: test code, value, unit, reference
 * range and abnormal flags, plus a completion time. ResultMessage fills only the code, value and
 * unit.
 */
using System;

namespace FENRATRA.communication.messages.MNChip.Output
{
    public class ResultItem
    {
        public ResultItem()
        { }

        public string ManufacturerDefinedTestCode { get; set; }

        public string ResultValue { get; set; }

        public string ResultMU { get; set; }

        public string ReferenceLow { get; set; }

        public string ReferenceHigh { get; set; }

        public string AbnormalFlags { get; set; }

        public DateTime ResultCompleted { get; set; }
    }
}
