/*
 * Plain data types that this analyzer series' message code fills or sends. OutputBase holds the
 * control id and message type. Each derived class fixes its MessageType in every constructor:
 * QueryAcknowledge uses HL7QCK, Query FullQuery, Result FullResult and Acknowledge HL7ACK. Query
 * carries the raw second segment of a query and the id it asks about, Result carries one patient
 * id with its observations, and ResultItem is a single observation.
 */
using FENRATRA.communication.messages.protocols.HL7;
using System.Collections.Generic;

namespace FENRATRA.communication.messages.MindrayBsSeries.Output
{
    public class OutputBase : IOutput
    {
        public OutputBase() { }

        /// <summary>
        /// Copies only MessageControlId; MessageType and the rest keep what the target's
        /// constructor set.
        /// </summary>
        public void FromBase(IOutput other)
        {
            MessageControlId = other.MessageControlId;
        }

        public int Sequence { get; set; }
        public char RecordTypeId { get; set; }
        public string MessageControlId { get; set; }
        public MessageType MessageType { get; set; }
    }

    public class QueryAcknowledge : OutputBase
    {
        public QueryAcknowledge()
        {
            MessageType = MessageType.HL7QCK;
        }

        /// <summary>
        /// Only the control id is taken from other; the type is always HL7QCK.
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
    

    public class Query : OutputBase
    {
        /// <summary>
        /// The whole second segment of the query message, pipes included, as set by
        /// QueryMessage.TryParse.
        /// </summary>
        public string QrdString { get; set; }
        /// <summary>
        /// Field 8 of that segment. The reception processor uses it as the key when loading patient
        /// and test data.
        /// </summary>
        public string PatientId { get; set; }


        public Query()
        {
            MessageType = MessageType.FullQuery;
        }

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
    }

    public class Result : OutputBase
    {
        /// <summary>
        /// Created up front, so parsers can Add without a null check.
        /// </summary>
        public List<ResultItem> Items { get; set; } = new List<ResultItem>();
        /// <summary>
        /// Remains "0" when the result message has no OBR segment.
        /// </summary>
        public string PatientId { get; set; } = "0";

        public Result()
        {
            MessageType = MessageType.FullResult;
        }

        public Result(OutputBase other)
        {
            MessageControlId = other.MessageControlId;
            MessageType = MessageType.FullResult;
        }

        public Result(string messageControlId)
        {
            MessageType = MessageType.FullResult;
            MessageControlId = messageControlId;
        }
    }

    public class ResultItem
    {
        public ResultItem() { }
        public string ManufacturerDefinedTestCode { get; set; }
        public string ResultValue { get; set; }
        public string ResultMU { get; set; }
        public string ReferenceLow { get; set; }
        public string ReferenceHigh { get; set; }
        public string AbnormalFlags { get; set; }
        public System.DateTime ResultCompleted { get; set; }
    }

    public class Acknowledge : OutputBase
    {
        public Acknowledge()
        {
            MessageType = MessageType.HL7ACK;
        }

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
}
