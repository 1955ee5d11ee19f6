/*
 * Builds and reads terminator records. The sequence constructor writes the fixed record that ends
 * a reply, and TryParse checks for type L before reading the termination code.
 */
using FENRATRA.communication.messages.AbbottArhitectASTM.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.AbbottArhitectASTM
{
    public class TerminatorMessage : MessageBase<Terminator>
    {
        public TerminatorMessage() : base()
        {
        }

        public TerminatorMessage(int Sequence) : base()
        {
            // Sequence 4 gives "4L|1|N".
            Message = $"{Sequence}L|1|N";
        }

        public TerminatorMessage(string rawMessage) : base(rawMessage)
        {
        }

        public TerminatorMessage(MessageBase<OutputBase> other) : base(other)
        {
        }

        public override Terminator TryParse()
        {

            try
            {
                var lines = this.Message.Split('|');
                var ret = base.TryParse();
                if (ret == null || ret.RecordTypeId != "L")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }
                // A record with fewer than three fields throws here and returns null.
                var tmp = lines[2];
                // Enum.TryParse is case-sensitive here and also accepts numeric text; on failure
                // TerminationCode keeps its default N.
                if (Enum.TryParse(tmp, out Terminator.TerminationCodes tmp2))
                {
                    ret.TerminationCode = tmp2;
                }
                return ret;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
