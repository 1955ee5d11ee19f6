using System;
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.AclTop530.Output
{
    /// <summary>
    /// Shared fields for all parsed records: the sequence number and the one-letter record type
    /// that dispatch is based on.
    /// </summary>
    public class OutputBase : IOutput
    {
        /// <summary>
        ///     Gets or sets the sequence on the 2nd column of this message
        /// </summary>
        /// <value>
        ///     The sequence.
        /// </value>
        public int Sequence { get; set; }

        /// <summary>
        ///     Gets or sets the Record Type Id of this message.
        ///     H
        ///     P
        ///     O
        ///     R
        ///     C
        ///     Q
        ///     L
        ///     M
        ///     OR
        ///     S
        /// </summary>
        /// <value>The Type of the record.</value>
        public string RecordTypeId { get; set; }

        /// <summary>
        /// Parse completeness of the record that produced this output.
        /// </summary>
        public MessageState State { get; set; }

        /// <summary>
        /// Copies only sequence and type, when the other record is one of these.
        /// </summary>
        public void FromBase(IOutput other)
        {
            if (other is OutputBase source)
            {
                Sequence = source.Sequence;
                RecordTypeId = source.RecordTypeId;
            }
        }
    }
}
