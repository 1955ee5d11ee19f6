/*
 * Generic message wrapper for one instrument protocol: each constructor only stores raw text in
 * Message, taken from a string, another message or a serial reading. TryParse creates a fresh T
 * and copies the record type id of a new empty OutputBase into it. It reads nothing from Message,
 * so derived parsers fill their fields from the text themselves.
 */
using FENRATRA.communication.messages.MaglumiX8ASTM.Output;
using System;
using FENRATRA.communication.messages.protocols.ASTM_OB;
using System.Diagnostics;

namespace FENRATRA.communication.messages.MaglumiX8ASTM
{
    public class MessageBase<T> : GenericMessageBase<T> where T : OutputBase, IOutput, new()
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public MessageBase()
        {
        }

        public MessageBase(string rawMessage)
        {
            Message = rawMessage;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other">MessageBase To copy from</param>
        public MessageBase(MessageBase<OutputBase> other)
        {
            Message = other.Message;
        }

        /// <summary>
        /// Create from a serial port reading
        /// </summary>
        internal MessageBase(SerialCommunicationRow row)
        {
            Message = row.Message;
        }

        /// <summary>
        /// Returns null on any exception, so callers must check the result before use.
        /// </summary>
        public override T TryParse()
        {
            try
            {
                IOutput output = new OutputBase();

                T outputObject = new T();
                outputObject.FromBase(output);

                return outputObject;
            }
            catch (Exception e)
            {
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
