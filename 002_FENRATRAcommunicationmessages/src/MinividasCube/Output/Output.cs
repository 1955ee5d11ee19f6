/*
 * Output objects for a text-protocol analyser that exchanges patient queries, orders and results.
 * Query carries the patient id that starts an order request, Order pairs a patient with one test
 * code, and Result holds one parsed result. FromBase and the constructors taking an OutputBase
 * copy nothing, so values are set through properties.
 */
using System;
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.MinividasCube.Output
{
    public class OutputBase : IOutput
    {
        public MessageState State { get; set; }

        public void FromBase(IOutput other)
        {
        }
    }

    public class Header : OutputBase
    {
        public Header()
        {
        }

        public Header(OutputBase other)
          : this()
        {
        }
    }

    public class Query : OutputBase
    {
        public Query()
        {
        }

        public Query(OutputBase other)
          : this()
        {
        }

        /// <summary>
        /// The reception built for a given patient fills only this property of a Query.
        /// </summary>
        public string PatientId { get; set; }

        public string SampleId { get; set; }

        public string UniversalTestId { get; set; }

        public string ManufacturerDefinedTestCode { get; set; }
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

    public class Order : OutputBase
    {
        /// <summary>
        /// Starts at 1 on every new Order unless a caller sets it.
        /// </summary>
        public int OrderNo { get; set; } = 1;

        public Order()
        {
        }

        public Order(OutputBase other)
          : this()
        {
        }

        public string PatientId { get; set; }

        public string ManufacturerDefinedTestCode { get; set; }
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

        public string Name { get; set; }

        /// <summary>
        /// Holds DateTime.MinValue until it is set.
        /// </summary>
        public DateTime DateOfBirth { get; set; }

        public string PatientSex { get; set; }
    }
}
