/*
 * Output types for this HL7 device: a base carrying header data, an acknowledgement and an order.
 * FromBase and the base-taking constructors move only the control id between outputs. Acknowledge
 * sets HL7ACK in each of its constructors.
 */
using System;

namespace FENRATRA.communication.messages.WesailWsSi1000.Output
{
    public class OutputBase : FENRATRA.communication.messages.protocols.HL7.IOutput
    {
        public OutputBase()
        {
        }

        /// <summary>
        /// Copies only MessageControlId; MessageType, Sequence and RecordTypeId keep their current
        /// values.
        /// </summary>
        public void FromBase(FENRATRA.communication.messages.protocols.HL7.IOutput other)
        {
            MessageControlId = other.MessageControlId;
        }

        public int Sequence { get; set; }
        public char RecordTypeId { get; set; }
        public string MessageControlId { get; set; }
        public MessageType MessageType { get; set; }
    }

    public class Acknowledge : OutputBase
    {
        public Acknowledge()
        {
            MessageType = MessageType.HL7ACK;
        }

        /// <summary>
        /// Takes only the control id from the other output and forces the type to HL7ACK.
        /// </summary>
        public Acknowledge(OutputBase other)
        {
            MessageControlId = other.MessageControlId;
            MessageType = MessageType.HL7ACK;
        }

        public Acknowledge(string messageControlId)
        {
            MessageType = MessageType.HL7ACK;
            MessageControlId = messageControlId;
        }
    }

    public class Order : OutputBase
    {
        /// <summary>
        /// Explicit values start at 1, so a default SpecimenTypes value of 0 matches no named
        /// member.
        /// </summary>
        public enum SpecimenTypes
        {
            Serum = 1,
            Plasma = 2,
            Urine = 3,
            CSF = 4,
            WholeBlood = 5,
            Other = 6
        }
        public Order()
        {
        }

        public Order(OutputBase other)
        {
            var sample = SpecimenTypes.Serum;
            var baseSample = sample.ToString().ToLower();
        }

        public string Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Holds DateTime.MinValue until assigned.
        /// </summary>
        public DateTime DateOfBirth { get; set; }
        public string PatientSex { get; set; }
    }
}
