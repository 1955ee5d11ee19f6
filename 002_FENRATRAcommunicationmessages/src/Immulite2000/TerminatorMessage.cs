/*
 * Builds and reads terminator records. The sequence constructor writes a fixed "L" record with
 * code N. TryParse gets the sequence and record type from the base, rejects anything other than
 * "L", and reads the termination code from the third field. It returns null on any failure.
 */
using FENRATRA.communication.messages.protocols.ASTM;
using FENRATRA.communication.messages.Immulite2000.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.Immulite2000
{
    /// <summary>
    /// [0] = sequence
    /// [1] = record type identifier (=L)
    /// [2] = termination code
    /// </summary>
    public class TerminatorMessage : MessageBase<Terminator>
    {
        public TerminatorMessage() { }
        public TerminatorMessage(int Sequence)
        {
            // Sequence 3 gives "3L|1|N", which parses back to TerminationCode N.
            Message = string.Format("{0}L|1|N", Sequence);
        }

        public TerminatorMessage(string rawMessage) : base(rawMessage) { }
        public TerminatorMessage(MessageBase<OutputBase> other) : base(other) { }

        public override Terminator TryParse()
        {
            try
            {
                string[] parts = Message.Split(fieldDelimiter);
                Terminator o = base.TryParse(); //@1 handles also validity check of RecordTypeId
                if (o == null || o.RecordTypeId != "L")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }
                
                Terminator.TerminationCodes code;
                // Enum.TryParse is case-sensitive here, so "n" fails and the code stays at its
                // default N. A missing third field throws and yields null.
                if (Enum.TryParse(parts[2], out code))
                {
                    o.TerminationCode = code;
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
