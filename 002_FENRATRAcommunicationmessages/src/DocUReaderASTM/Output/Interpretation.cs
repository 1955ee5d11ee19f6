/*
 * Result objects for this instrument's records, plus the patient record parser. OutputBase carries
 * the frame number and record letter that every record shares, and Header, Manufacturer, Order,
 * Patient, Result and Terminator each add the fields of one record type. Each subclass has a
 * parameterless constructor and a copy constructor taking an OutputBase. PatientMessage reads
 * patient records the same way the other message classes do: it checks the letter "P" after the
 * base parse.
 */
using FENRATRA.communication.messages.protocols.ASTM;
using System;

namespace FENRATRA.communication.messages.DocUReaderASTM.Output
{
    public class Header : OutputBase
    {
        public Header()
        {
            
        }

        /// <summary>
        /// Copies only Sequence and RecordTypeId; State and the subclass fields stay at their
        /// defaults. The other copy constructors here do the same.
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
        /// default(DateTime) unless a timestamp was parsed.
        /// </summary>
        public DateTime TimeOfMessage { get; set; }
    }
    public class Manufacturer : OutputBase
    {
        public Manufacturer()
        {
            
        }

        public Manufacturer(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }
        public string LogedInUser { get; set; }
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
        /// Like the copy constructors, this copies only the two common values and leaves State as
        /// it was.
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
        /// default(DateTime) unless the result's timestamp field parsed.
        /// </summary>
        public DateTime ResultCompleted { get; set; }
    }
    public class Terminator : OutputBase
    {
        public Terminator()
        {
            
        }
        public Terminator(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }
        /// <summary>
        /// Starts as N, the member with value 0, when no code is parsed.
        /// </summary>
        public TerminationCodes TerminationCode { get; set; }



        /// <summary>
        /// Member names are matched against the text of the terminator's code field, so renaming a
        /// member changes which codes parse.
        /// </summary>
        public enum TerminationCodes
        {
            N, //Normal termination.
            T, //Normal termination; upload of response transmission finished.
            R, // End of transmission; requested data not available.
            E, //Error in previous part; last sent part of the message has an error.
            Q, // End of transmission; duplicated request.
            I, //End of Transmisssion; harware error in host.
            F, //Fixed transmission error(7-Hex rule).
        }
    }
    public class PatientMessage : MessageBase<Patient>
    {
        public PatientMessage() { }
        public PatientMessage(string rawMessage) : base(rawMessage) { }
        public PatientMessage(MessageBase<OutputBase> other) : base(other) { }
        public PatientMessage(PatientData patient, int sequence)
        {
            Message = null;
        }
        /// <summary>
        /// Field 2 is stored as given in Id, e.g. "1P|1|A17" gives "A17"; a record with fewer than
        /// three fields throws, and null is returned.
        /// </summary>
        public override Patient TryParse()
        {
            try
            {
                //<STX><FN><data><ETX><C2><C1><CR><LF>
                string[] parsed = Message.Split('|');

                // Null here means the base parse failed, e.g. on frame number 8; a different
                // letter means another record type.
                var output = base.TryParse();

                if (output == null || output.RecordTypeId != "P")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                output.Id = parsed[2];

                return output;
            }
            catch (Exception exception)
            {
                System.Diagnostics.Debug.Print(exception.Message);
                return null;
            }
        }
    }
}
