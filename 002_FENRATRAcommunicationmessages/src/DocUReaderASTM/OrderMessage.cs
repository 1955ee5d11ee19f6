/*
 * Parses and builds order records for this instrument. TryParse takes the frame number and letter
 * from MessageBase<Order>.TryParse and rejects anything but "O". It then reads the patient id from
 * the third caret component of field 3, with spaces removed, and any failure yields null. The
 * five-argument constructor writes a query order record into Message.
 */
using FENRATRA.communication.messages.DocUReaderASTM.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.DocUReaderASTM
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

        public OrderMessage(string receptionId, int Sequence ,string TestId , string probeType, int orderNo = 1)
        {
            // Puts receptionId in field 2 and leaves field 3 empty, so TryParse on such a record
            // leaves PatientId null. The test id goes into field 4 as "^^^TestId^" and probeType
            // into field 15.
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


                // A non-empty field 3 needs at least three caret components, or indexing throws
                // and null is returned.
                string probeId = parsed[3];




                if (!string.IsNullOrEmpty(probeId))
                {
                    var probeParsed = probeId.Split('^');

                    // E.g. "x^y^ 12 34" gives "1234"; only space characters are removed.
                    output.PatientId = probeParsed[2].Replace(" ", "");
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
