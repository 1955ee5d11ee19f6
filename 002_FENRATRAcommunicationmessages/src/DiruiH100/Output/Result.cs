/*
 * One parsed result row from the text device: test code, numeric value and qualitative value. The
 * parser always sets IsPathologic false and ResultMU empty, and the copy constructor copies
 * nothing.
 */
using System;

namespace FENRATRA.communication.messages.DiruiH100.Output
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
