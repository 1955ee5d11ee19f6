/*
 * Builds outgoing order records and parses incoming ones for the AdviaCentaurCP link. The
 * five-argument constructor writes a whole order line, the other constructors only store raw text,
 * and TryParse splits Message on '|' and fills the Order returned by the base TryParse. Parsing
 * accepts only RecordTypeId "O"; any exception on the way, including a missing field, makes
 * TryParse return null.
 */
using FENRATRA.communication.messages.AdviaCentaurCP.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using FENRATRA.communication.messages.protocols.Text;
using System;

namespace FENRATRA.communication.messages.AdviaCentaurCP
{
    public class OrderMessage : MessageBase<Order>
    {
        public OrderMessage() { }

        public OrderMessage(string rawMessage) : base(rawMessage) { }

        public OrderMessage(MessageBase<OutputBase> other) : base(other) { }

        /// <summary>
        /// With Sequence 3, orderNo 2, receptionId R1, TestId T and probeType S the line is
        /// 3O|2|R1||^^^T^|R||||||A||||S|||||||||1|Q\O, so TestId lands in '^' component 3 of field
        /// 4 and probeType in field 15, where TryParse reads them back.
        /// </summary>
        public OrderMessage(string receptionId, int Sequence, string TestId, string probeType, int orderNo = 1)
        {
            // Order Record
            Message = $"{Sequence}O|{orderNo}|{receptionId}||^^^{TestId}^|R||||||A||||{probeType}|||||||||1|Q\\O";
        }
        public override Order TryParse()
        {
            try
            {
                var variableParts = Message.Split('|');
                var order = base.TryParse();

                if (order == null || order.RecordTypeId != "O") throw new ArgumentException("RecordTypeId not matching interpreter!");
                // Fields up to 15 are indexed without length checks, so a record with fewer than
                // 16 fields ends in the catch; an unparsable number leaves OrderNo at its initial
                // 1.
                var orderNo = variableParts[1];
                if (!string.IsNullOrEmpty(orderNo) && int.TryParse(orderNo, out int orderNoOut)) {
                    order.OrderNo = orderNoOut;
                }

                var patientId = variableParts[2];
                if (!string.IsNullOrEmpty(patientId)) {
                    var patientIdParts = patientId.Split('^');
                    order.PatientId = patientIdParts[0];
                }
                var universaltestid = variableParts[4];
                if (!string.IsNullOrEmpty(universaltestid)) {
                    var universaltestidParts = universaltestid.Split('^');
                    // Field 4 needs at least four '^' components, as in ^^^T^; fewer make the
                    // whole parse return null.
                    order.ManufacturerDefinedTestCode = universaltestidParts[3];
                }

                // Priority is read from field 5 here; a value counts only if it names a member
                // of the enum.
                if (Enum.TryParse(variableParts[5], out Order.Priorities prio))
                    order.Priority = prio;

                if (!string.IsNullOrWhiteSpace(variableParts[7])) {
                    if (DateTime.TryParseExact(variableParts[7], DateFormatPattern, null, System.Globalization.DateTimeStyles.None, out var date))
                        order.SpecimenCollectionDateTime = date;
                }

                // Enum.TryParse is case-sensitive here and also takes digit strings, so "a" is
                // rejected while "1" gives ActionCodes.A.
                if (Enum.TryParse(variableParts[11], out Order.ActionCodes batt))
                    order.ActionCode = batt;

                // Specimen descriptor
                var specimenType = variableParts[15];
                if (!string.IsNullOrEmpty(specimenType))
                {
                    var specimenTypeParts = specimenType.Split('^');
                    if (Enum.TryParse<Order.SpecimenTypes>(specimenTypeParts[0], out var specimenTypeParse))
                        order.SpecimenType = specimenTypeParse;
                }

                if (variableParts.Length > 25 && Enum.TryParse(variableParts[25], out Order.OrderTypes oType))
                    order.OrderType = oType;

                return order;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
