/*
 * Output record for one test result: code, value, quantitative value, unit, pathology flag and
 * completion time. The copy constructor copies nothing, so every property starts at its default.
 */
using System;

namespace FENRATRA.communication.messages.UriSedMini.Output
{
    public class Result : OutputBase
    {
        public Result()
        {
        }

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
