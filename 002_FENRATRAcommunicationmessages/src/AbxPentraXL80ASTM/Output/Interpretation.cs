/*
 * Result objects that the record parsers fill in. OutputBase holds the frame number and record
 * letter common to every record, and each subclass adds the fields of one record type.
 * MessageBase<T>.TryParse creates these through their parameterless constructors and then calls
 * FromBase, so those constructors must stay.
 */
using FENRATRA.communication.messages.protocols.ASTM;
using System;

namespace FENRATRA.communication.messages.AbxPentraXL80ASTM.Output
{
    public class Header : OutputBase
    {
        public Header()
        {
            
        }

        /// <summary>
        /// Copies only Sequence and RecordTypeId; State and the header fields stay at their
        /// defaults. The other copy constructors in this file do the same.
        /// </summary>
        public Header(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }
        public string Delimiters { get; set; }

        public string InstrumentType { get; set; }

        public string InstrumentId { get; set; }

        public string SoftwareVersion { get; set; }

        public string ProcessingId { get; set; }

        /// <summary>
        /// Keeps default(DateTime) when the received timestamp is missing or malformed.
        /// </summary>
        public DateTime TimeOfMessage { get; set; }
    }
    public class Order : OutputBase
    {
        public Order()
        {
            
        }

        public Order(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }
        public string PatientId { get; set; }
    }
    public class OutputBase : IOutput
    {
        public int Sequence { get; set; }

        public string RecordTypeId { get; set; }
        public MessageState State { get; set; }

        /// <summary>
        /// Copies the two common values from any IOutput and leaves State untouched.
        /// </summary>
        public void FromBase(IOutput other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }
    }
    public class Patient : OutputBase
    {
        public Patient()
        {
            
        }
        public Patient(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }
        public string Id { get; set; }
    }
    public class Result : OutputBase
    {
        public Result()
        {
            
        }

        public Result(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }
        public string ManufacturerDefinedTestCode { get; set; }
        public string ResultValue { get; set; }
        public string ResultMU { get; set; }
        /// <summary>
        /// Stays default(DateTime) unless the result record's timestamp field parses.
        /// </summary>
        public DateTime ResultCompleted { get; set; }
    }
}
