/*
 * Parses and builds order records. TryParse relies on MessageBase<Order>.TryParse for the frame
 * number and letter, and rejects anything but "O". It then takes the first caret component of
 * field 2 as PatientId, and any failure yields null. The five-argument constructor writes a query
 * order record directly into Message.
 */
using FENRATRA.communication.messages.AbxPentraXL80ASTM.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.AbxPentraXL80ASTM
{
    public class OrderMessage : MessageBase<Order>
    {
        public OrderMessage()
        {

        }

        //O|1|00100^1||^^^ALBULF^|R||||||A||||1||||||||||Q\O
        //O|1|<Order Id>||^^^<Test Id list>^|R||||||A||||<Sample type>||||||||||Q\O
        //<STX><FN><data><ETX><C2><C1><CR><LF>

        public OrderMessage(string rawMessage) : base(rawMessage)
        {

        }


        public OrderMessage(MessageBase<OutputBase> other) : base(other)
        {

        }

        /// <summary>
        /// Field layout: field 0 is the frame number plus "O", field 1 is orderNo, field 2 is
        /// receptionId, field 4 is "^^^TestId^" and field 15 is probeType. E.g. Sequence 2 with
        /// orderNo 1 starts the record with "2O|1|".
        /// </summary>
        public OrderMessage(string receptionId, int Sequence, string TestId, string probeType, int orderNo = 1)
        {
            Message = string.Format("{0}O|{4}|{1}||^^^{2}^|R||||||A||||{3}|||||||||1|Q\\O", Sequence, receptionId, TestId, probeType, orderNo);
        }

        public override Order TryParse()
        {
            try
            {
                string[] parsed = Message.Split('|');

                var output = base.TryParse();

                if (output == null || output.RecordTypeId != "O")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }


                // A record with fewer than three fields throws here and the catch returns null.
                string probeId = parsed[2];




                if (!string.IsNullOrEmpty(probeId))
                {
                    var probeParsed = probeId.Split('^');

                    // E.g. field "00100^1" gives PatientId "00100"; an empty field leaves
                    // PatientId null.
                    output.PatientId = probeParsed[0];
                }

                return output;
            }
            catch (Exception exception)
            {
                Debug.Print(exception.Message);
                return null;
            }
        }
    }
}
