/*
 * One parsed result line: a test code and value, with a quantitative value, unit, pathologic flag
 * and completion time. Both constructors leave every field at its default.
 */
using System;

namespace FENRATRA.communication.messages.Mythic70.Output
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
