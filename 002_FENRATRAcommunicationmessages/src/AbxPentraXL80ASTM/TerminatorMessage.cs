/*
 * Builds and parses terminator records. TryParse lets MessageBase<Terminator>.TryParse read the
 * frame number and letter, rejects anything but "L", and maps field 2 onto
 * Terminator.TerminationCodes; any error yields null.
 */
using FENRATRA.communication.messages.AbxPentraXL80ASTM.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.AbxPentraXL80ASTM
{


    public class TerminatorMessage : MessageBase<Terminator>
    {
        public TerminatorMessage()
        {
            
        }

        public TerminatorMessage(int Sequence)
        {
            // E.g. Sequence 3 gives "3L|1|N", whose field 2 holds the code N.
            Message = string.Format("{0}L|1|N", Sequence);
        }
        //L|1|N
        //<STX><FN><data><ETX><C2><C1><CR><LF>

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
                string[] parsed = Message.Split('|');

                var output = base.TryParse();

                if(output ==null || output.RecordTypeId != "L")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                Terminator.TerminationCodes parsedCode;

                // A record with fewer than three fields throws here and the catch returns null.
                var termination = parsed[2];

                // Enum.TryParse matches member names case-sensitively and also accepts numeric
                // strings. An unknown code leaves TerminationCode at its default instead of
                // failing the parse.
                if (Enum.TryParse(termination, out parsedCode))
                {
                    output.TerminationCode = parsedCode;
                }

                return output;
            }
            catch(Exception exception)
            {
                Debug.Print(exception.Message);
                return null;
            }
        }
    }
}
