/*
 * One parsed report row: test code, qualitative value, optional quantitative value and unit, plus
 * a pathologic flag set when the row starts with an asterisk.
 */
using FENRATRA.communication.messages.protocols.Text;
using System;

namespace FENRATRA.communication.messages.ReactifU100.Output
{
    public class Result : OutputBase
    {
        public Result() { }

        public Result(OutputBase other) { }

        public bool IsPathologic { get; set; }
        public string ManufacturerDefinedTestCode { get; set; }
        public string ResultValue { get; set; }
        public string ResultQuantitativeValue { get; set; }
        public string ResultMU { get; set; }
        public DateTime ResultCompleted { get; set; }
    }
}
