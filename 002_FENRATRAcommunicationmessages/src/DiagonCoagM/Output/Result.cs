/*
 * Output record for one measured test: pathologic flag, test code, result value and quantitative
 * value, unit and completion time. Neither constructor sets any of these.
 */
using System;

namespace FENRATRA.communication.messages.DiagonCoagM.Output
{
    public class Result : OutputBase
    {
        public Result() { }

        public Result(OutputBase other)
        {
        }
        public bool IsPathologic { get; set; }
        public string ManufacturerDefinedTestCode { get; set; }
        public string ResultValue { get; set; }
        public string ResultQuantitativeValue { get; set; }
        public string ResultMU { get; set; }
        public DateTime ResultCompleted { get; set; }
    }
}
