/*
 * Output types for an HL7 device: a base with header data and three subclasses for a query, a
 * query acknowledgement and a result, plus a plain result item. Every constructor of each subclass
 * sets its fixed MessageType, which is FullQuery, HL7QCK or FullResult. The constructors that take
 * an OutputBase copy only the control id from it. FromBase likewise copies only MessageControlId,
 * so every other field must be set separately after the copy.
 */
using System;
using System.Collections.Generic;

namespace FENRATRA.communication.messages.YhloiFlash1200.Output
{
    public class OutputBase : FENRATRA.communication.messages.protocols.HL7.IOutput
    {
        public OutputBase()
        {
        }

        /// <summary>
        /// Copies only the control id and leaves type, Sequence and RecordTypeId untouched; e.g. a
        /// Query given a base typed FullResult keeps FullQuery.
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

    public class Query : OutputBase
    {
        public Query()
        {
            MessageType = MessageType.FullQuery;
        }

        /// <summary>
        /// Takes the control id only; QrdString, PatientId and DeviceType stay null.
        /// </summary>
        public Query(OutputBase other)
        {
            MessageControlId = other.MessageControlId;
            MessageType = MessageType.FullQuery;
        }

        public Query(string messageControlId)
        {
            MessageType = MessageType.FullQuery;
            MessageControlId = messageControlId;
        }

        /// <summary>
        /// No constructor assigns these three strings, so they stay null until set.
        /// </summary>
        public String QrdString { get; set; }
        public String PatientId { get; set; }

        public String DeviceType { get; set; }
    }

    public class QueryAcknowledge : OutputBase
    {
        public QueryAcknowledge()
        {
            MessageType = MessageType.HL7QCK;
        }

        /// <summary>
        /// Takes only the other output's control id and sets the type to HL7QCK.
        /// </summary>
        public QueryAcknowledge(OutputBase other)
        {
            MessageControlId = other.MessageControlId;
            MessageType = MessageType.HL7QCK;
        }

        public QueryAcknowledge(string messageControlId)
        {
            MessageType = MessageType.HL7QCK;
            MessageControlId = messageControlId;
        }
    }
    

    public class Result : OutputBase
    {
        /// <summary>
        /// Items starts as an empty list and PatientId as "0", so a result without patient data
        /// still holds non-null values.
        /// </summary>
        public List<ResultItem> Items { get; set; } = new List<ResultItem>();
        public string PatientId { get; set; } = "0";

        public Result()
        {
            MessageType = MessageType.FullResult;
        }

        public Result(OutputBase other)
        {
            // Copies just the control id and sets the type to FullResult.
            MessageControlId = other.MessageControlId;
            MessageType = MessageType.FullResult;
        }

        public Result(string messageControlId)
        {
            MessageType = MessageType.FullResult;
            MessageControlId = messageControlId;
        }
    }

    /// <summary>
    /// Plain holder for one observation; its strings start null and ResultCompleted starts at
    /// DateTime.MinValue.
    /// </summary>
    public class ResultItem
    {
        public ResultItem()
        {
        }

        public string ManufacturerDefinedTestCode { get; set; }
        public string ResultValue { get; set; }
        public string ResultMU { get; set; }
        public string ReferenceLow { get; set; }
        public string ReferenceHigh { get; set; }
        public string AbnormalFlags { get; set; }
        public DateTime ResultCompleted { get; set; }
    }
}
