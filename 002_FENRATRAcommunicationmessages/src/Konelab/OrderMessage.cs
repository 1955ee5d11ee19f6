/*
 * Builds and parses order (O) records. The order constructor writes a request line from reception
 * ID, test ID and sequence. TryParse takes sequence and type from MessageBase and rejects non-O
 * records. It then copies order number, patient ID, test code, priority, collection time, action
 * code, specimen type and order type from fixed field positions. Any exception, including one from
 * a missing field, makes it return null.
 */
using FENRATRA.communication.messages.Konelab.Output;
using System;
using System.Diagnostics;
using System.Globalization;


namespace FENRATRA.communication.messages.Konelab
{
    public class OrderMessage : MessageBase<Order>
    {
        public OrderMessage()
        {
        }

        public OrderMessage(string rawMessage) : base(rawMessage)
        {
        }

        public OrderMessage(MessageBase<OutputBase> other) : base(other)
        {
        }

        public OrderMessage(string receptionId, int Sequence, string TestId, string probeType, int orderNo = 1)
        {
            // Example: reception ABC, sequence 2 and test GLU give 2O|1|ABC||^^^GLU|R|..., so the
            // test code sits in the fourth ^ component of field 4 and R in priority field 5, where
            // TryParse reads them back.
            Message = String.Format("{0}O|{1}|{2}||^^^{3}|R||||||||||||||||||||O", Sequence, orderNo, receptionId, TestId);
        }

        public override Order TryParse()
        {
            try
            {
                var parts = Message.Split('|');

                var order = base.TryParse();

                if (order == null || order.RecordTypeId != "O")
                    throw new ArgumentException("RecordTypeId not matching interpreter!");

                var orderNo = parts[1];

                // Text 12 sets OrderNo to 12; blank or non-numeric text leaves it unchanged.
                if (!string.IsNullOrEmpty(orderNo) && int.TryParse(orderNo, out int orderNOInt))
                    order.OrderNo = orderNOInt;

                var patientIdentifier = parts[2];

                if (!string.IsNullOrEmpty(patientIdentifier))
                {
                    var patientIdData = patientIdentifier.Split('^');
                    // Only the first ^ component of field 2 is kept as the patient ID.
                    order.PatientId = patientIdData[0];
                }

                var universalTestId = parts[4];

                if (!string.IsNullOrEmpty(universalTestId))
                {
                    var universalTestIdData = universalTestId.Split('^');
                    // Field 4 needs at least four ^ components, as in ^^^GLU; fewer throws, and
                    // the order comes back null.
                    order.ManufacturerDefinedTestCode = universalTestIdData[3];
                }

                // Priority, action code and order type are read from fields 5, 11 and 25. Each is set only
                // if that text names a member of its enum.
                if (Enum.TryParse<Order.Priorities>(parts[5], out var priority))
                    order.Priority = priority;

                if (!string.IsNullOrWhiteSpace(parts[7]) && DateTime.TryParseExact(parts[7], DateFormatPattern, null,
                        DateTimeStyles.None, out var specimenCollectionDateTime))
                    order.SpecimenCollectionDateTime = specimenCollectionDateTime;

                if (Enum.TryParse<Order.ActionCodes>(parts[11], out var action))
                    order.ActionCode = action;


                // Field 15 is read without a length check, so a record with fewer than 16 fields
                // returns null; field 25 alone is optional.
                var specimenIdentifier = parts[15];

                if (!string.IsNullOrEmpty(specimenIdentifier))
                {
                    var specimenIdentifierData = specimenIdentifier.Split('^');

                    if (Enum.TryParse<Order.SpecimenTypes>(specimenIdentifierData[0], out var specimenType))
                        order.SpecimenType = specimenType;
                }

                if (parts.Length > 25 && Enum.TryParse<Order.OrderTypes>(parts[25], out var orderType))
                    order.OrderType = orderType;
                return order;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }

    }
}
