/*
 * Holds a parsed result message: Result is marked FullResult and gathers one ResultItem per OBX
 * segment, with PatientId taken from the first OBR. ResultItem is a plain value holder.
 */
using System;
using System.Collections.Generic;

namespace FENRATRA.communication.messages.UritCa331.Output
{
    public class Result : OutputBase
    {
        public Result()
        {
           MessageType = communication.MessageType.FullResult;
        }

        public Result(OutputBase other)
        {
            MessageControlId = other.MessageControlId;
            MessageType = communication.MessageType.FullResult;
        }

        public Result(string messageControlId)
        {
            MessageType = communication.MessageType.FullResult;
            MessageControlId = messageControlId;
        }

        /// <summary>
        /// Starts empty so ResultMessage can add items without creating the list first.
        /// </summary>
        public List<ResultItem> Items { get;set;} = new List<ResultItem>();

        /// <summary>
        /// Stays "0" when no OBR segment is found.
        /// </summary>
        public string PatientId { get; set; } = "0";
    }

    public class ResultItem
    {
        public ResultItem()
        {
        }

        /// <summary>
        /// <para>Ez alapján azonosítható be a pont, amihez végül szerettük volna az eredményt kapni.</para>
        /// </summary>
        public string ManufacturerDefinedTestCode { get; set; }

        /// <summary>
        /// <para>Neg</para>
        /// </summary>
        public string ResultValue { get; set; }

        /// <summary>
        /// Filled from OBX token 6; ResultMessage leaves the reference, flag and completion-time
        /// fields unset.
        /// </summary>
        public string ResultMU { get; set; }

        public string ReferenceLow { get; set; }

        public string ReferenceHigh { get; set; }

        public string AbnormalFlags { get; set; }

        public DateTime ResultCompleted { get; set; }
    }
}
