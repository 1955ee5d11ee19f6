/*
 * Receives text framed by the STX and ETX control characters and turns it into patient-tagged
 * result items. MinilitePlusReception collects incoming text into a message. It uses ETX to spot
 * the end and a regex to cut one framed message from any text after it. AddString moves the
 * reception from Initial to Listening and on to Processing when a message ends it.
 * ReceptionProcessor.Process then reads the patient id from the line holding "ID:" and parses the
 * lines after it as whitespace-separated result rows. No reply is queued, and the reception ends
 * as Complete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using FENRATRA.communication.messages.protocols.File;
using FENRATRA.communication.messages.MinilitePlus.Output;
using System.IO;
using FENRATRA.common;
using System.Diagnostics;
using FENRATRA.communication.messages;

namespace FENRATRA.communication.messages.MinilitePlus.processing
{
    internal class MinilitePlusReception : FENRATRA.communication.messages.protocols.File.ReceptionBase
    {
        /// <summary>
        /// ASCII ETX; any occurrence in the text counts as a message end.
        /// </summary>
        readonly string terminatorPattern = ((char)3).ToString();

        /// <summary>
        /// The message group runs from STX to the first ETX, and the rest group holds everything
        /// after it.
        /// </summary>
        readonly string messagePattern = "(?<message>\x0002.*?\x0003)(?<rest>.*)";
        protected override ITextMessage GetNewMessage()
        {
            return new FENRATRA.communication.messages.protocols.File.Message(ContainsMessageTerminator, SplitMessageTerminator, false);
        }

        /// <summary>
        /// Runs under the _door lock so pieces of text from separate calls reach the current
        /// message one at a time. The first call in Initial creates the message and the message
        /// list. Later calls only act while Listening, and in any other state they return null.
        /// </summary>
        public override OutgoingMessage AddString(string str, out string messageToLog)
        {
            lock (this._door)
            {
                messageToLog = (string)null;
                if (this.State == ReceptionState.Initial)
                {
                    this.State = ReceptionState.Listening;
                    this.CurrentMessage = this.GetNewMessage();
                    this.Messages = (List<IMessage>)new List<IMessage>();
                }
                OutgoingMessage outgoingMessage = (OutgoingMessage)null;
                if (this.State == ReceptionState.Listening)
                {
                    // Whatever the message returns for this piece of text is wrapped as the
                    // outgoing reply.
                    outgoingMessage = new OutgoingMessage(this.CurrentMessage.AddString(str), false, 0);
                    if (this.CurrentMessage.EndsReception)
                    {
                        messageToLog = this.CurrentMessage.Raw;
                        this.State = ReceptionState.Processing;
                    }
                    if (this.CurrentMessage.StartsNewReception)
                        this.FollowedByAnother = true;
                    // Only complete and valid messages are stored. A message can end the reception
                    // without being added here.
                    if (this.CurrentMessage.State == MessageState.Complete && this.CurrentMessage.IsValid)
                        this.Messages.Add((IMessage)this.CurrentMessage);
                    // Text left after the terminator is passed on through RemainingInput rather
                    // than dropped.
                    this.RemainingInput = this.CurrentMessage.RemainingInput;
                }
                return outgoingMessage;
            }
        }

        private bool ContainsMessageTerminator(string str)
        {
            return !string.IsNullOrEmpty(str)
            &&
            Regex.IsMatch(str, terminatorPattern);
        }

        private string[] SplitMessageTerminator(string str)
        {
            // Empty input, like text without a full STX-to-ETX frame, yields an array of two
            // nulls.
            if (string.IsNullOrEmpty(str))
                return new string[2];
            // Singleline lets '.' cross line breaks, and the lazy '.*?' stops at the first ETX. So
            // "\x02abc\x03def" splits into "\x02abc\x03" and "def".
            Match match = Regex.Match(str, messagePattern, RegexOptions.Singleline);
            return !match.Success
                ? new string[2] : new string[2]
                {
          match.Groups["message"].Value,
          match.Groups["rest"].Value
                };
        }
    }

    public class ReceptionProcessor : IReceptionProcessor
    {
        public int DeviceId { get; set; }

        public int CoolDownTimerInterval
        {
            get
            {
                return 10;
            }
        }

        public event Func<PatientDataForOrder, PatientDataForOrder> OnQueryReceivedHandler;

        IReceptionBase IReceptionProcessor.GetNewReception()
        {
            return (IReceptionBase)new MinilitePlusReception();
        }

        IReceptionBase IReceptionProcessor.GetNewReception(string patientId)
        {
            return (IReceptionBase)new MinilitePlusReception();
        }

        IReceptionBase IReceptionProcessor.Process(
          IReceptionBase reception,
          out List<ResultItem> results)
        {
            results = new List<ResultItem>();
            // Patient and Result objects from all messages collect here, but only the Result ones
            // become output.
            List<IOutput> outputs = new List<IOutput>();
            // Stays "0" when no ID line is found.
            string patientId = "0";
            reception.Messages.Where(m => m.Type == MessageType.FullMessage).ToList().ForEach(m =>
             {
                 string message = m.Content.Message;
                 // A message without "ID:" is skipped entirely, including its result rows.
                 if (!message.Contains("ID:"))
                     return;
                 bool flag = false;
                 // Drops lines from the front until the line holding "ID:" has been read. When no
                 // CRLF is left, the remaining text is taken as the last line.
                 while (!flag)
                 {
                     int lineEnd = message.IndexOf("\r\n");
                     string str = lineEnd < 0 ? "" : message.Substring(lineEnd + 2);
                     string half = str.Length == 0 ? message : message.Replace(@str, "");
                     // For "Date\r\nID: 123\r\n1 Na 140 ok\r\n", the first pass has half
                     // "Date\r\n" and moves on. The second pass has half "ID: 123\r\n", which
                     // gives patientId " 123" with its leading space and leaves message as "1 Na
                     // 140 ok\r\n".
                     if (half.Contains("ID:"))
                     {
                         flag = true;
                         var starr = half.Split(':');
                         // Only the text between the first and second ':' is kept, so an id that
                         // itself contains ':' is cut short.
                         patientId = starr[1].Replace("\r\n", "");
                         if (!string.IsNullOrEmpty(patientId))
                             outputs.Add(new Patient() { Id = patientId });
                     }
                     // Once the ID line is found, message holds only the lines after it, and those
                     // lines are what ExtractResults parses.
                     message = str;
                 }
                 // If the ID line was the last line, message is empty here and ExtractResults
                 // returns no results.
                 outputs.AddRange(ExtractResults(message));
             });
                                         
            // patientId is one variable for all messages, so every result gets the id found last,
            // or the initial value when none was found.
            if (outputs.Any(m => m is Result))
            {
                List<IOutput> list = outputs.Where(m => m is Result).ToList();
                foreach (Result r in list)
                    results.Add(new ResultItem(patientId, r.ManufacturerDefinedTestCode, r.ResultValue, r.ResultQuantitativeValue, DeviceId));
            }
            reception.State = ReceptionState.Complete;
            return reception;
        }

        /// <summary>
        /// Splits the text into CRLF lines and turns each data line into a Result with an empty
        /// unit and IsPathologic false. Header rows are recognised only by the words they contain.
        /// </summary>
        protected virtual List<Result> ExtractResults(string source)
        {
            List<Result> resultList = new List<Result>();
                        
            var list = source.Split(new string[] { "\r\n" }, StringSplitOptions.None);

            foreach (var splittedRow in list)
            {
                // The words are matched as substrings anywhere in the row, so any row holding one
                // of them is dropped.
                if (splittedRow.Contains("Date") || splittedRow.Contains("No.") || splittedRow.Contains("ID:"))
                    continue;
                // Runs of whitespace collapse to one space, e.g. "1  Na   140 ok" becomes "1 Na
                // 140 ok". Column 1 is the code, 2 the value, 3 the quantitative value. Rows with
                // fewer than 4 columns, empty ones included, are skipped.
                var regex = Regex.Replace(splittedRow, @"\s+", " ");
                var _results = regex.Split(new string[] { " " }, StringSplitOptions.None);
                if (_results.Length < 4)
                    continue;
                // Column 0 is never read. A row with leading whitespace starts with an empty
                // column, which shifts every other column by one.
                var itemCode = _results[1];
                var result = _results[2];
                var resultQuantitative = _results[3];
                resultList.Add(new Result()
                {
                    IsPathologic = false,
                    ManufacturerDefinedTestCode = itemCode,
                    ResultValue = result,
                    ResultQuantitativeValue = resultQuantitative,
                    ResultMU = ""
                });             
            }
            return resultList;
        }
    }
}
