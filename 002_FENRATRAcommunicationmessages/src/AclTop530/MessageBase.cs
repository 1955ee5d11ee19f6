/*
 * Generic base for AclTop530 messages that keeps the raw record text in Message, filled by
 * whichever constructor is used. Its TryParse creates a T and fills it through FromBase from a
 * newly built OutputBase, not from Message.
 */
using FENRATRA.communication.messages.AclTop530.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using FENRATRA.communication.messages.protocols.Text;
using System;

namespace FENRATRA.communication.messages.AclTop530
{
    public class MessageBase<T> : GenericMessageBase<T>
        where T : Output.OutputBase, protocols.Text.IOutput, new()
    {

        /// <summary>
        /// HH is the 24-hour clock, so exact parsing accepts hours 0 to 23.
        /// </summary>
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public MessageBase() { }

        public MessageBase(string rawMessage) 
        {
            Message = rawMessage;
        }

        /// <summary>
        /// Takes over only the raw text of a message typed for the plain OutputBase; field parsing
        /// happens later in TryParse.
        /// </summary>
        public MessageBase(MessageBase<OutputBase> other)
        {
            Message = other.Message;
        }

        internal MessageBase(SerialCommunicationRow row)
        {
            Message = row.Message;
        }

        /// <summary>
        /// Any exception is printed to debug output and yields default, which is null because T is
        /// constrained to the OutputBase class.
        /// </summary>
        public override T TryParse()
        {
            try
            {
                protocols.Text.IOutput baseOutput = new OutputBase();

                var output = new T();
                output.FromBase(baseOutput);

                return output;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.Print(ex.Message);
                return default;
            }
        }
    }
}
