/*
 * Result output for this instrument, holding the test code, value strings, unit, a pathology flag
 * and the completion time. The copying constructor ignores its argument, so every property starts
 * at its default.
 */
using System;

namespace FENRATRA.communication.messages.ErmaEl120.Output
{
    public class Result : OutputBase
    {
        public Result() { }
        public Result(OutputBase other)
        {
            ;
        }
        public bool IsPathologic { get; set; }
        public string ManufacturerDefinedTestCode { get; set; }

        public string ResultValue { get; set; }
        public string ResultQuantitativeValue { get; set; }
        public string ResultMU { get; set; }
        public DateTime ResultCompleted { get; set; }
    }
}
