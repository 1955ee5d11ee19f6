/*
 * Builds and reads terminator records for this ASTM link. Parsing runs the base prefix check and
 * then maps field 2 onto TerminationCodes.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.LabUMatASTM.Output;

namespace FENRATRA.communication.messages.LabUMatASTM
{
    public class TerminatorMessage : MessageBase<Terminator>
    {
        public TerminatorMessage()
        {
        }

        public TerminatorMessage(int Sequence)
        {
            // E.g. Sequence 3 gives "3L|1|N", which TryParse reads back as code N.
            Message = string.Format("{0}L|1|N", Sequence);
        }

        public TerminatorMessage(string rawMessage)
            : base(rawMessage)
        {
        }

        public TerminatorMessage(MessageBase<OutputBase> other)
            : base(other)
        {
        }

        public override Terminator TryParse()
        {
            try
            {
                string[] parts = Message.Split('|');

                Terminator orderDetail = base.TryParse();
                if (orderDetail == null || orderDetail.RecordTypeId != "L")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                // Enum.TryParse matches member names case-sensitively, and no match keeps the
                // default N. A record with fewer than three fields throws and yields null.
                if (Enum.TryParse(parts[2], out Terminator.TerminationCodes terminationCode))
                {
                    orderDetail.TerminationCode = terminationCode;
                }

                return orderDetail;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
