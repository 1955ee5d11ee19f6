/*
 * Simple data types for ThrombolyserCompactX output: OutputBase holds the message state, Patient
 * an id, and Result a test code with its values.
 */
using System;
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.ThrombolyserCompactX.Output
{
    public class OutputBase : IOutput
    {
        public MessageState State { get; set; }

        public void FromBase(IOutput other)
        {
         
        }
    }

    public class Patient : OutputBase
    {
        public Patient()
        {
        }

        public Patient(OutputBase other)
        {
           
        }
        public string Id { get; set; }
    }


    public class Result : OutputBase
    {
        public Result()
        {
        }

        /// <summary>
        /// Like the Patient constructor taking an OutputBase, this constructor reads nothing from
        /// its argument, so a Result built this way keeps default values throughout.
        /// </summary>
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
