/*
 * Builds order records sent to the instrument and reads order records coming back. The
 * five-argument constructor places the order number, reception ID, test code and probe type in
 * fixed fields. TryParse takes the sequence and record type from MessageBase, requires record type
 * "OBR", and then copies the optional fields. Wherever a field is empty or can't be parsed, the
 * default is left in place, and any exception turns into a null result.
 */
using FENRATRA.communication.messages.ErbaEC90.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Diagnostics;
using System.Globalization;

namespace FENRATRA.communication.messages.ErbaEC90
{
    /// <summary>
    /// [0] = sequence
    /// [1] = record type identifier (=O)
    /// [2] = patient ID
    /// [3] = unknown
    /// [4] = sample position on carroussel
    /// [5] = unknown
    /// [6] = unknown
    /// [7] = order start
    /// [8] = unknown
    /// [9] = unknown
    /// [10] = unknown
    /// [11] = unknown
    /// [12] = unknown
    /// [13] = unknown
    /// [14] = unknown
    /// [15] = unknown
    /// [16] = O^1
    /// [17] = unknown
    /// [18] = order type
    /// [19] = unknown
    /// [20] = unknown
    /// [21] = unknown
    /// [22] = unknown
    /// [23] = unknown
    /// [24] = unknown
    /// [25] = unknown
    /// [26] = unknown
    /// [27] = unknown
    /// </summary>
    public class OrderMessage : MessageBase<Order>
    {
        public OrderMessage() { }

        public OrderMessage(string rawMessage) : base(rawMessage) { }
        public OrderMessage(MessageBase<OutputBase> other) : base(other) { }

        public OrderMessage(string receptionId, int Sequence, string TestId, string probeType, int orderNo = 1)
        {
            // orderNo goes to parts[1], receptionId to parts[2], TestId to the fourth component of
            // parts[4] ("^^^TestId^") and probeType to parts[15]. parts[5] is "R", parts[11] "A",
            // parts[24] "1" and parts[25] the text Q\O, because "\\" is a single backslash.
            // Sequence 2 with order 1 starts "2O|1|…".
            Message = string.Format("{0}O|{4}|{1}||^^^{2}^|R||||||A||||{3}|||||||||1|Q\\O", Sequence, receptionId, TestId, probeType, orderNo);
        }


        public override Order TryParse()
        {
            try
            {
                string[] parts = Message.Split(fieldDelimiter);
                Order o = base.TryParse();
                if (o == null || o.RecordTypeId != "OBR")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                string sOrder = parts[1];
                // An empty or non-numeric order number leaves OrderNo at the default Order gives
                // it.
                if (!string.IsNullOrEmpty(sOrder) && int.TryParse(sOrder, out int intOrder))
                {
                    o.OrderNo = intOrder;
                }

                string spid = parts[2];
                if (!string.IsNullOrEmpty(spid))
                {
                    // Only the first '^' component of the patient field is kept.
                    string[] pids = spid.Split(componentDelimiter);
                    o.PatientId = pids[0];
                }

                string sut = parts[4];
                if (!string.IsNullOrEmpty(sut))
                {
                    // Needs at least four components: "^^^X^" splits into five, and test[3] is
                    // "X". Fewer components throw, and the whole parse returns null.
                    string[] test = sut.Split('^');
                    o.ManufacturerDefinedTestCode = test[3];
                }

                // Priority, ActionCode and OrderType are all read from parts[5]. Each is set only
                // when Enum.TryParse succeeds for its own enum, and TryParse also accepts numeric
                // text.
                if (Enum.TryParse(parts[5], out Order.Priorities priority))
                {
                    o.Priority = priority;
                }

                // Field 7 is parsed exactly as yyyyMMddHHmmss; any other text leaves
                // SpecimenCollectionDateTime unset.
                if (!string.IsNullOrWhiteSpace(parts[7])
                    && DateTime.TryParseExact(parts[7], DateFormatPattern, null, DateTimeStyles.None, out DateTime coldatetime)
                )
                {
                    o.SpecimenCollectionDateTime = coldatetime;
                }

                if (Enum.TryParse(parts[5], out Order.ActionCodes code))
                {
                    o.ActionCode = code;
                }

                // The specimen type is the first '^' component of field 15, the same field the
                // constructor fills with probeType. Records with fewer than 16 fields throw here
                // and return null.
                string specimen = parts[15];
                if (!string.IsNullOrEmpty(specimen))
                {
                    string[] type = specimen.Split(componentDelimiter);
                    if (Enum.TryParse(type[0], out Order.SpecimenTypes specType))
                    {
                        o.SpecimenType = specType;
                    }
                }

                if (Enum.TryParse(parts[5], out Order.OrderTypes ordertype))
                {
                    o.OrderType = ordertype;
                }

                return o;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
