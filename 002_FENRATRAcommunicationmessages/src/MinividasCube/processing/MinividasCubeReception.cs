/*
 * Collects text from the analyser into messages that end at the ASCII SUB character, code 26. A
 * reception created with a patient id also carries one Query for that id in ManualOutputs, and the
 * processor later answers it with order messages. The parameterless constructor leaves
 * ManualOutputs null. AddString steps through Initial, Listening and Processing under the _door
 * lock.
 */
using FENRATRA.communication.messages.protocols.Text;
using FENRATRA.communication.messages.MinividasCube.Output;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace FENRATRA.communication.messages.MinividasCube.processing
{
    public class MinividasCubeReception : protocols.Text.ReceptionBase
    {
        readonly string terminatorPattern = ((char)26).ToString();
        public MinividasCubeReception()
        {
        }
        public MinividasCubeReception(string patientId)
          : base(patientId)
        {
            // The query is stored when the reception is built, not received from the device, so
            // Process can answer it after the incoming messages are handled.
            this.ManualOutputs = new List<IOutput>()
      {
        (IOutput) new Query() { PatientId = patientId }
      };
        }

        protected override ITextMessage GetNewMessage()
        {
            return new messages.protocols.Text.Message(ContainsMessageTerminator, SplitMessageTerminator, false);
        }

        /// <summary>
        /// The first call in Initial starts a new message and message list. Text is only taken
        /// while Listening, and any other state returns null with nothing to log.
        /// </summary>
        public override OutgoingMessage AddString(string str, out string messageToLog)
        {
            lock (this._door)
            {
                messageToLog = null;
                if (this.State == ReceptionState.Initial)
                {
                    this.State = ReceptionState.Listening;
                    this.CurrentMessage = this.GetNewMessage();
                    this.Messages = (List<IMessage>)new List<IMessage>();
                }
                OutgoingMessage outgoingMessage = (OutgoingMessage)null;
                if (this.State == ReceptionState.Listening)
                {
                    outgoingMessage = new OutgoingMessage(this.CurrentMessage.AddString(str), false, 0);
                    // messageToLog gets the raw text only for the message that ends the reception.
                    if (this.CurrentMessage.EndsReception)
                    {
                        messageToLog = this.CurrentMessage.Raw;
                        this.State = ReceptionState.Processing;
                    }
                    if (this.CurrentMessage.StartsNewReception)
                        this.FollowedByAnother = true;
                    if (this.CurrentMessage.State == MessageState.Complete && this.CurrentMessage.IsValid)
                        this.Messages.Add((IMessage)this.CurrentMessage);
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

        /// <summary>
        /// The whole input counts as the message and no remainder is split off. Empty input gives
        /// an array of two nulls.
        /// </summary>
        private string[] SplitMessageTerminator(string str)
        {
            return string.IsNullOrEmpty(str)
                ? new string[2] : new string[2] { str, null };
        }

        public List<IOutput> ManualOutputs { get; set; }
    }
}
