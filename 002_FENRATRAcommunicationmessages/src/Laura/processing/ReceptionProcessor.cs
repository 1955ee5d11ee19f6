/*
 * Receives this instrument's text output and turns it into result items. LauraReception gathers
 * incoming chunks into messages framed by \x02 and \x03 characters and keeps each complete, valid
 * one. ReceptionProcessor reads each full message and takes the patient id from the line that
 * holds 'ID:'. It parses the lines after that line as test code, value and unit. Each parsed
 * result becomes a ResultItem tagged with a patient id and the device id, and the reception is
 * then marked Complete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using FENRATRA.communication;
using FENRATRA.common;
using FENRATRA.communication.messages.protocols.Text;

namespace FENRATRA.communication.messages.Laura.processing
{
    public class LauraReception : communication.messages.protocols.Text.ReceptionBase
    {
        /// <summary>
        /// Any ETX character in a chunk counts as a terminator for ContainsMessageTerminator.
        /// </summary>
        private readonly string terminatorPattern = ((char)3).ToString();
        /// <summary>
        /// The lazy match takes the first STX..ETX span and discards text before the STX, and rest
        /// captures everything after it. For example, '\x02A\x03\x02B\x03' gives message
        /// '\x02A\x03' and rest '\x02B\x03'.
        /// </summary>
        private readonly string messagePattern = @"(?<message>\x02.*?\x03)(?<rest>.*)";

        protected override ITextMessage GetNewMessage()
        {
            // Passes the terminator test and the splitter below to each new message as delegates.
            return new Message(ContainsMessageTerminator, SplitMessageTerminator, false);
        }

        public override OutgoingMessage AddString(string str, out string messageToLog)
        {
            // Locking on _door keeps chunks from concurrent callers from interleaving the state
            // changes below.
            lock (_door)
            {
                messageToLog = null;
                // The first call on a fresh reception starts listening with a new message and an
                // empty list.
                if (State == ReceptionState.Initial)
                {
                    State = ReceptionState.Listening;
                    CurrentMessage = GetNewMessage();
                    Messages = new List<IMessage>();
                }
                OutgoingMessage result = null;
                // Once the state has left Listening, further chunks are ignored.
                if (State == ReceptionState.Listening)
                {
                    result = new OutgoingMessage(CurrentMessage.AddString(str));
                    if (CurrentMessage.EndsReception)
                    {
                        // When the message ends the reception, its raw text is handed out for
                        // logging and the state moves to Processing, which stops later chunks from
                        // being read.
                        messageToLog = CurrentMessage.Raw;
                        State = ReceptionState.Processing;
                    }
                    if (CurrentMessage.StartsNewReception)
                    {
                        FollowedByAnother = true;
                    }
                    // Only complete, valid messages are kept. Text after the terminator is passed
                    // on through RemainingInput.
                    if (CurrentMessage.State == MessageState.Complete && CurrentMessage.IsValid)
                    {
                        Messages.Add(CurrentMessage);
                    }
                    RemainingInput = CurrentMessage.RemainingInput;
                }
                return null;
            }
        }

        private bool ContainsMessageTerminator(string str)
        {
            // Null or empty input never counts as terminated.
            if (string.IsNullOrEmpty(str)) return false;
            return Regex.IsMatch(str, terminatorPattern);
        }

        private string[] SplitMessageTerminator(string str)
        {
            // Both the no-input case and the no-match case return two null entries instead of
            // message and remainder.
            if (string.IsNullOrEmpty(str))
            {
                return new string[2];
            }
            Match m = Regex.Match(str, messagePattern, RegexOptions.Singleline);
            if (!m.Success)
            {
                return new string[2];
            }
            // The second element holds everything after the first ETX.
            return new[] { m.Groups["message"].Value, m.Groups["rest"].Value };
        }
    }

    public class ReceptionProcessor : IReceptionProcessor
    {
        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;
        public int DeviceId { get; set; }

        public int CoolDownTimerInterval => 10;

        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return new LauraReception();
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
           return new LauraReception();
        }

        IReceptionBase IReceptionProcessor.Process(IReceptionBase reception, out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            List<IOutput> outputs = new List<IOutput>();
            string patientId = "0";
            // Only FullMessage messages are read. patientId starts at "0" and keeps the last id
            // found across all of them.
            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m =>
            {
                var msgc = m.Content.Message;

                // A message without 'ID:' adds neither a patient nor results.
                if (!msgc.Contains("ID:"))
                {
                    return;
                }
                // Drops one line per pass until a line with 'ID:' is met, leaving the text after
                // that line in msgc. For example, 'hdr\nID:123\n U 5 mg' drops hdr, then finds
                // ID:123 and leaves ' U 5 mg'. Because 'ID:' sits on some line, the loop ends.
                var doing = false;
                while (!doing)
                {
                    // Without a newline the whole text is the line to check and nothing remains.
                    var nl = msgc.IndexOf("\n");
                    var ttc = nl < 0 ? "" : msgc.Substring(nl + 1);
                    var process = ttc.Length == 0 ? msgc : msgc.Replace(ttc, "");
                    if (process.Contains("ID:"))
                    {
                        doing = true;
                        // Only the text between the first and second colon is kept, and spaces are
                        // not trimmed, so 'ID:12:34' yields 12 and 'ID: 7' yields ' 7'.
                        var dif = process.Split(':');
                        patientId = dif[1].Replace("\n", "");
                        // An empty id adds no Patient output but still replaces patientId.
                        if (!string.IsNullOrEmpty(patientId))
                        {
                            outputs.Add(new Output.Patient() { Id = patientId });
                        }
                    }

                    msgc = ttc;
                }


                // When the id line is the last line, msgc is empty here and no results are added.
                outputs.AddRange(ExtractResults(msgc));
            });

            // elemezzük az inputot
            if (outputs.Any(m => m is Output.Result))
            {
                // ha van egy mintaazonosító, akkor a hozzá tartozó teszteket és eredményeket kell feldolgozni
                if (!outputs.Any(m => m is Output.Result))
                {
                    return reception.Fail("No orders or results!"); ;
                }

                // Each result is paired with the single patientId left by the last message read,
                // not with the id of its own message.
                List<IOutput> results2Handle = outputs.Where(m => m is Output.Result).ToList();
                foreach (Output.Result result in results2Handle)
                {
                    results.Add(new ResultItem(patientId, result.ManufacturerDefinedTestCode, result.ResultValue, result.ResultQuantitativeValue, this.DeviceId));
                }
            }


            reception.State = ReceptionState.Complete;
            return reception;
        }

        /// <summary>
        /// Each line that contains a space is parsed. Its first character is dropped, whitespace
        /// runs are collapsed, and the tokens are read as code, value and optional unit. For
        /// example, ' GLU 5.5 mmol/L' gives GLU, 5.5 and mmol/L. A line with two leading spaces
        /// gives an empty first token, which shifts code, value and unit by one place.
        /// </summary>
        protected virtual List<Output.Result> ExtractResults(string source)
        {
            List<Output.Result> results = new List<Output.Result>();

            var split = source.Split('\n');

            foreach (var item in split)
            {
                var res = item;
                if (res.Contains(" "))
                {
                    res = res.Substring(1);

                    res = Regex.Replace(res, @"\s+", " ");
                    var ls = res.Split(' ');

                    var ct = "";
                    var mu = "";
                    var ir = "";
                    var isVal = false;
                    // Tokens after the third are ignored. A line with a single token yields no
                    // result.
                    if (ls.Length >= 3)
                    {
                        ct = ls[0];
                        ir = ls[1];
                        mu = ls[2];
                        isVal = true;
                    }
                    else if (ls.Length >= 2)
                    {
                        ct = ls[0];
                        ir = ls[1];
                        isVal = true;
                    }

                    if (isVal)
                    {
                        // The replacements work on substrings and run in order. Neg and '-' become
                        // NEGATIV, Pos becomes POZITIV and Norm becomes NORMAL. The unit texts are
                        // removed, so '150Leu/uL' gives '150', and mg/L goes before g/L so it is
                        // removed whole.
                        ir = ir.Replace("Neg", "NEGATIV").Replace("-", "NEGATIV").
                            Replace("Pos", "POZITIV").
                            Replace("Norm", "NORMAL").
                            Replace("Leu/uL", "").
                            Replace("mg/L", "").Replace("g/L", "").
                            Replace("mmol/L", "").
                            Replace("mg/mmol", "").
                            Replace("Ery/uL", "").
                            Replace("mg/L", "").
                            Replace("umol/L", "");

                        results.Add(new Output.Result() { IsPathologic = false, ManufacturerDefinedTestCode = ct, ResultValue = ir, ResultMU = mu });
                    }
                }

            }
            return results;
        }
    }
}
