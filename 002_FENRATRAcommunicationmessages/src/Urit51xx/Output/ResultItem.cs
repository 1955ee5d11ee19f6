/*
 * Plain data holder for one parsed test line: test code, value, unit, reference low and high,
 * abnormal flags and completion time, with no logic of its own.
 */
using System;

namespace FENRATRA.communication.messages.Urit51xx.Output
{
    public class ResultItem
    {
        public ResultItem()
        {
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
