/*
 * Output objects for a file-based analyser: Result holds one parsed result row and Patient holds
 * the id read from the text. FromBase and the constructors taking an OutputBase carry no values
 * over, so each object is filled through its setters.
 */
using System;
using FENRATRA.communication.messages.protocols.File;


namespace FENRATRA.communication.messages.MinilitePlus.Output
{
    public class OutputBase : IOutput
    {
        public MessageState State { get; set; }

        public void FromBase(IOutput other)
        {
        }
    }

    public class Result : OutputBase
    {
        public Result()
        {
        }

        public Result(OutputBase other)
          : this()
        {
        }

        public bool IsPathologic { get; set; }

        public string ManufacturerDefinedTestCode { get; set; }

        public string ResultValue { get; set; }

        public string ResultQuantitativeValue { get; set; }

        public string ResultMU { get; set; }

        public DateTime ResultCompleted { get; set; }
    }

    public class Patient : OutputBase
    {
        public Patient()
        {
        }

        public Patient(OutputBase other)
          : this()
        {
        }

        public string Id { get; set; }
    }
}
