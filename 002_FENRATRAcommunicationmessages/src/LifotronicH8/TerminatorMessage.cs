/*
 * Builds and parses terminator ("L") records for this instrument. The constructor writes a fixed
 * terminator with the given sequence digit. TryParse confirms the letter "L" and maps field 2 onto
 * TerminationCodes. ReceptionProcessor adds the parsed terminator to its output list but does not
 * read it further.
 */
using System;
using System.Diagnostics;
using FENRATRA.communication.messages.LifotronicH8.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.LifotronicH8
{
    public class TerminatorMessage : MessageBase<Terminator>
    {
        public TerminatorMessage()
            : base()
        { }

        public TerminatorMessage(int Sequence)
            : base()
        {
            // Sequence 5 gives "5L|1|N", with the code "N" at split index 2.
            this.Message = string.Format("{0}L|1|N", Sequence);
        }

        public TerminatorMessage(string rawMessage) : base(rawMessage) { }

        public TerminatorMessage(MessageBase<OutputBase> other)
            : base(other) { }
        public override Terminator TryParse()
        {
            try
            {
                var parts = Message.Split('|');
                Terminator output = base.TryParse();

                if ((output == null) || (output.RecordTypeId != "L"))
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                Terminator.TerminationCodes name;

                // Names must match case exactly. Numeric text also parses, even outside 0 to 6,
                // and a failed parse keeps N.
                if (Enum.TryParse<Terminator.TerminationCodes>(parts[2], out name))
                {
                    output.TerminationCode = name;
                }

                return output;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
