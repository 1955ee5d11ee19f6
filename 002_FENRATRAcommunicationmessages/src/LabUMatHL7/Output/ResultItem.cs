/*
 * Plain holder for one HL7 observation. Reference limits and flags stay as text, and the processor
 * forwards only the code and the value.
 */
using System;

namespace FENRATRA.communication.messages.LabUMatHL7.Output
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
