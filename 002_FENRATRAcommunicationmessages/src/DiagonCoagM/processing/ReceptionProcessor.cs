/*
 * Receives DiagonCoagM transmissions as text and turns their result lines into ResultItem objects.
 * DiagonCoagMReception collects incoming text under a lock into one Message at a time. It uses the
 * terminator record L|1|N followed by a carriage return to find where a message ends and what
 * input is left over, and keeps complete, valid messages in Messages. ReceptionProcessor creates
 * that reception. Its Process method reads the text of the last full message, splits it into
 * carriage-return separated records, and gives each R record the patient id of the O record before
 * it.
 */
using FENRATRA.communication.messages.protocols.MultipleBlockText;
using System;
using System.Collections.Generic;
using System.Linq;
using Message = FENRATRA.communication.messages.protocols.MultipleBlockText.Message;

namespace FENRATRA.communication.messages.DiagonCoagM.processing
{
    internal class DiagonCoagMReception : ReceptionBase
    {
        /// <summary>
        /// The pattern includes the carriage return, so text that ends in L|1|N without one is not
        /// yet treated as terminated.
        /// </summary>
        private readonly string terminatorPattern = $"L|1|N{(char)0x0D}";

        /// <summary>
        /// Builds the message object that DiagonCoagMReception fills; ContainsMessageTerminator and
        /// SplitMessageTerminator let it find the end of a message and the text after it.
        /// </summary>
        protected override ITextMessage GetNewMessage()
        {
            return new Message(ContainsMessageTerminator,
                               SplitMessageTerminator, true, false, true, 2);
        }

        /// <inheritdoc />
        public override OutgoingMessage AddString(string str, out string messageToLog)
        {
            // _door makes calls run one at a time, so chunks arriving together are appended to
            // CurrentMessage in turn and the state changes stay consistent.
            lock (_door)
            {
                messageToLog = null;
                // Only the first call creates a fresh message and an empty Messages list; later
                // calls reuse them.
                if (State == ReceptionState.Initial)
                {
                    State = ReceptionState.Listening;
                    CurrentMessage = GetNewMessage();
                    Messages = new List<IMessage>();
                }

                OutgoingMessage ack = null;
                // After the message has ended reception the state is Processing, so further text
                // is ignored and the acknowledgement returned is null.
                if (State == ReceptionState.Listening)
                {
                    ack = new OutgoingMessage(CurrentMessage.AddString(str), true, 0);

                    if (CurrentMessage.EndsReception)
                    {
                        // Only the call that ends reception sets messageToLog; every other call
                        // leaves it null.
                        messageToLog = CurrentMessage.Raw;
                        State = ReceptionState.Processing;
                    }

                    if (CurrentMessage.StartsNewReception)
                    {
                        FollowedByAnother = true;
                    }

                    // Incomplete or invalid messages are not added, so Messages can stay empty
                    // after reception ends.
                    if (CurrentMessage.State  == MessageState.Complete && CurrentMessage.IsValid)
                    {
                        Messages.Add(CurrentMessage);
                    }
                    // Any text left after the terminator is stored in framed form through Wrap.
                    RemainingInput = Wrap(CurrentMessage.RemainingInput);
                }
                return ack;
            }
        }
        /// <summary>
        /// Frames text as control character 2, the digit 1, the text and control character 0x17,
        /// then appends the checksum in hex and CR LF. For input abc the checksum is computed over
        /// the six characters before it.
        /// </summary>
        private string Wrap(string input)
        {
            string res = $"{(char)2}1{input}{(char)0x17}";
            res += SerialCommunicationRow.CalculateChecksumHex(res, false, true) + "\r\n";
            return res;
        }
        private bool ContainsMessageTerminator(string str)
        {
            // Null or empty text never counts as terminated.
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }

            return str.Contains(terminatorPattern);
        }
        /// <summary>
        /// Returns the message up to and including its terminator, plus the rest. For X, CR, L|1|N,
        /// CR, Y that is X, CR, L|1|N, CR and Y. Without a terminator, or on empty input, both
        /// entries are null.
        /// </summary>
        private string[] SplitMessageTerminator(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return new string[2];
            }

            if (str.Contains(terminatorPattern))
            {
                // The limit of 2 splits only at the first terminator, so any later terminator
                // stays in the second part.
                string[] res = str.Split(new[] { terminatorPattern }, 2, System.StringSplitOptions.None);
                res[0] += terminatorPattern;
                return res;
            }

            return new string[2];
        }
    }

    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }
        /// <inheritdoc />
        public int CoolDownTimerInterval => 10;

        /// <inheritdoc />
        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        /// <summary>
        /// Both overloads return the same kind of reception; the patient id is ignored.
        /// </summary>
        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return new DiagonCoagMReception();
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            return new DiagonCoagMReception();
        }

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            List<IOutput> outputs = new List<IOutput>(); 

            string patientId = "0";
            string ReceivedText = "";

            // ForEach overwrites ReceivedText, so only the last full message is parsed; with none
            // it stays empty and no results come out.
            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m => { ReceivedText = m.Content.Message; });
            string[] lines = ReceivedText.Split('\r');
            foreach (string line in lines)
            {
                // Lines without a pipe are skipped, such as the empty piece after the final
                // carriage return.
                if(line.Contains("|")){
                    string[] segment = line.Split('|');
                    // The first O record supplies the patient id, and each O record sets it for
                    // the R records after it. With no O record the id stays "0".
                    if(segment[0]=="O")
                    {
                        patientId = segment[2];
                        break;
                    }
                }

            }
            lines = ReceivedText.Split('\r');
            foreach (string line in lines)
            {
                if (line.Contains("|"))
                {
                    string[] segment = line.Split('|');
                    if (segment[0] == "O")
                    {
                        patientId = segment[2];
                    }
                    if (segment[0] == "R")
                    {
                        // Field 2 is split on ^ and its second part is the test code;
                        // R|1|^T1^^|32.5|s gives TestId T1(s), Result 32.5 and unit s.
                        string[] test = segment[2].Split('^');

                        results.Add(new ResultItem()
                        {
                            PatientId = patientId,
                            TestId = test[1] +"("+segment[4]+")",
                            Result = segment[3],
                            MeasuremenetUnit = segment[4],
                            DeviceId = this.DeviceId,

                        }) ;
                    }
                }

            }


            return reception;
        }

        /// <inheritdoc />
        public IReceptionBase Process(string patientId, IReceptionBase reception)
        {
            throw new NotImplementedException();
        }
    }
}
