/*
 * Output object for a DxH900 order record; the copy constructor copies Sequence and RecordTypeId
 * and leaves PatientId null.
 */
using FENRATRA.communication.messages.protocols.ASTM;
using System;

namespace FENRATRA.communication.messages.DorviniaDxH900.Output
{
    public class Order : OutputBase
    {
        public Order() : base() { }

        public Order(OutputBase other)
        {
            Sequence = other.Sequence;
            RecordTypeId = other.RecordTypeId;
        }

        public String PatientId { get; set; }
    }
}
