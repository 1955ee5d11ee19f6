/*
 * Builds and parses terminator records for this instrument. TryParse checks for the letter "L"
 * after the base parse and maps field 2 onto Terminator.TerminationCodes; any exception yields
 * null.
 */
using FENRATRA.communication.messages.DocUReaderASTM.Output;
using System;
using System.Diagnostics;

namespace FENRATRA.communication.messages.DocUReaderASTM
{


    public class TerminatorMessage : MessageBase<Terminator>
    {
        public TerminatorMessage()
        {
            
        }

        public TerminatorMessage(int Sequence)
        {
            // E.g. Sequence 5 gives "5L|1|N".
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

                // A record with fewer than three fields throws here, and the catch returns null.
                var termination = parsed[2];

                // Matching is by member name and case-sensitive, so "n" fails while "N" gives N;
                // numeric text such as "2" also parses. An unmatched code leaves the default N.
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
