/*
 * One result line read by the text ReceptionProcessor: pathologic flag, test code, value,
 * quantitative value and unit. Only flagged lines fill ResultMU, and the copy constructor copies
 * nothing.
 */
using System;

namespace FENRATRA.communication.messages.DocUReaderText.Output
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
