/*
 * Defines the objects the HL7 parser for this analyser produces. OutputBase carries the header
 * values every message shares. Acknowledge and Result fix their MessageType in each constructor,
 * so the type depends on the class created, not on what was parsed. Result collects ResultItem
 * entries read from OBX segments.
 */
using System;
using System.Collections.Generic;
using FENRATRA.communication.messages.protocols.HL7;

namespace FENRATRA.communication.messages.MindrayH1600.Output
{
    public class OutputBase : IOutput
    {
        public OutputBase()
        {
        }

        public void FromBase(IOutput other)
        {
            // Only the control id is copied, so Sequence, RecordTypeId and MessageType keep this
            // object's own values.
            this.MessageControlId = other.MessageControlId;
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
            MessageType = FENRATRA.communication.MessageType.HL7ACK;
        }

        /// <summary>
        /// Copies just the control id of other and sets its own acknowledgement type.
        /// </summary>
        public Acknowledge(OutputBase other) : base()
        { this.MessageControlId = other.MessageControlId; MessageType = FENRATRA.communication.MessageType.HL7ACK; }

        public Acknowledge(string messageControlId)
        {
            MessageType = FENRATRA.communication.MessageType.HL7ACK;
            this.MessageControlId = messageControlId;
        }
    }

    public class Result : OutputBase
    {
        public Result()
        {
            MessageType = FENRATRA.communication.MessageType.FullResult;
        }

        public Result(OutputBase other) : base() { this.MessageControlId = other.MessageControlId; MessageType = FENRATRA.communication.MessageType.FullResult; }

        public Result(string messageControlId)
        {
            MessageType = FENRATRA.communication.MessageType.FullResult;

            this.MessageControlId = messageControlId;
        }

        /// <summary>
        /// Keeps "0" unless a PID segment supplies a patient id.
        /// </summary>
        public string PatientId { get; set; } = "0";

        /// <summary>
        /// Starts as an empty list, so the parser can add items without a null check. A message
        /// with no numeric OBX segment yields an empty list, not null.
        /// </summary>
        public List<ResultItem> Items { get; set; } = new List<ResultItem>();
    }

    public class ResultItem
    {
        public ResultItem()
        { }

        public string ManufacturerDefinedTestCode { get; set; }

        public string ResultValue { get; set; }

        public string ResultMU { get; set; }

        public string ReferenceLow { get; set; }

        public string ReferenceHigh { get; set; }

        public string AbnormalFlags { get; set; }

        public DateTime ResultCompleted { get; set; }
    }
}
