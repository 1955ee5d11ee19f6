/*
 * Builds and reads header records in a pipe-delimited layout. The Header constructor writes the
 * sequence, delimiters, instrument ID and processing ID into fixed field positions. TryParse
 * relies on MessageBase.TryParse for the sequence digit and record type, then fills in the
 * delimiters, the three components of field 4 and an optional timestamp. Any failure along the way
 * makes TryParse return null instead of throwing.
 */
using FENRATRA.communication.messages.ErbaEC90.Output;
using FENRATRA.communication.messages.protocols.ASTM;
using System;
using System.Diagnostics;
using System.Globalization;

namespace FENRATRA.communication.messages.ErbaEC90
{
    /// <summary>
    /// [0] = sequence
    /// [1] = record type identifier (=H)
    /// [2] = delimiters
    /// [3] = unknown
    /// [4] = Interpreter^ID^Version^Option
    /// [5] = unknown
    /// [6] = unknown
    /// [7] = unknown
    /// [8] = unknown
    /// [9] = unknown
    /// [10] = P^1
    /// [11] = unknown
    /// [12] = unknown
    /// [13] = date time
    /// </summary>
    public class HeaderMessage : MessageBase<Header>
    {
        public HeaderMessage() { }

        public HeaderMessage(string rawMessage) : base(rawMessage) { }
        public HeaderMessage(MessageBase<OutputBase> other) : base(other) { }

        public HeaderMessage(Header header)
        {
            Message = string.Format(
                "{0}H|{1}|||{2}|||||||{3}",
                header.Sequence,
                header.Delimiters,
                header.InstrumentId,
                header.ProcessingId.ToString()
            );
        }

        public override Header TryParse()
        {
            try
            {
                string[] parts = Message.Split(fieldDelimiter);
                Header o = base.TryParse(); //@1 handles also validity check of RecordTypeId
                // A null base result or a record type other than "H" is thrown and caught below,
                // so the caller gets null rather than an exception.
                if (o == null || o.RecordTypeId != "H")
                {
                    throw new ArgumentException("RecordTypeId not matching interpreter!");
                }

                o.Delimiters = parts[1];

                string interpreter = parts[4];
                if (!string.IsNullOrEmpty(interpreter))
                {
                    // A non-empty field 4 must hold at least three '^' components; with fewer, the
                    // indexing throws and TryParse returns null. An empty field leaves all three
                    // properties unset.
                    string[] spec = interpreter.Split(componentDelimiter);
                    o.InstrumentType = spec[0];
                    o.InstrumentId = spec[1];
                    o.SoftwareVersion = spec[2];
                }

                // The timestamp is optional: it is read only when a 14th field exists and matches
                // yyyyMMddHHmmss exactly; otherwise TimeOfMessage keeps its default.
                if (parts.Length > 13 && !string.IsNullOrWhiteSpace(parts[13])
                    && DateTime.TryParseExact(parts[13], DateFormatPattern, null, DateTimeStyles.None, out DateTime datetime)
                )
                {
                    o.TimeOfMessage = datetime;
                }

                return o;
            }
            catch (Exception e)
            {
                // Debug.Print is compiled only into debug builds, so in release builds only the
                // null return remains.
                Debug.Print(e.Message);
                return null;
            }
        }
    }
}
