/*
 * Builds and parses three ASTM record kinds: terminator (L), header (H) and patient (P).
 * Constructors that take host data format an outgoing record string into Message. TryParse does
 * the reverse: it splits Message on '|' and lets MessageBase read the sequence digit and type
 * letter from the first field. It then rejects a different type and fills the record's own fields.
 * Any exception in TryParse, including one from a short field list, is printed and becomes a null
 * result.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using FENRATRA.communication.messages.OblerelnDorviniaDxH690T.Output;
using FENRATRA.communication.messages.protocols.ASTM;

namespace FENRATRA.communication.messages.OblerelnDorviniaDxH690T
{
    public class TerminatorMessage : MessageBase<Terminator>
    {
        /// <summary>
        /// terminator message constructor (by definition the last message of analysis)
        /// </summary>
        /// <param name="Sequence"></param>
        public TerminatorMessage(int Sequence)
        {
            // Sequence 3 gives "3L|1|N", a terminator with the normal code N.
            Message = $"{Sequence}L|1|N";
        }

        public TerminatorMessage() { }

        public TerminatorMessage(string rawMessage) : base(rawMessage) { }

        public TerminatorMessage(MessageBase<OutputBase> other) : base(other) { }

        public override Terminator TryParse()
        {
            try
            {
                var c = Message.Split(new char[] { '|' });

                var result = base.TryParse();

                // A type other than L throws here and the catch returns null, so callers get null
                // for a mismatched record.
                if (result == null || result.RecordTypeId != "L")
                    throw new ArgumentException("RecordTypeId not matching interpreter!");

                // A missing or unknown code leaves TerminationCode at its default, N.
                if (Enum.TryParse<Terminator.TerminationCodes>(c[2],out var terminatorCode))
                {
                    result.TerminationCode = terminatorCode;
                }
                return result;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }

    /// <summary>
    /// header message
    /// </summary>
    public class HeaderMessage : MessageBase<Header>
    {
        public const string DateFormatPattern = "yyyyMMddHHmmss";

        public HeaderMessage() : base() { }

        public HeaderMessage(string rawMessage) : base(rawMessage) { }

        public HeaderMessage(MessageBase<OutputBase> other) : base(other) { }
        
        /// <summary>
        /// host header constructor
        /// </summary>
        /// <param name="header"></param>
        public HeaderMessage(Header header)
        {
            // Sequence 1 gives "1H|<delimiters>|||Fenratra|...|LIS2-A2|<time>". The empty fields
            // put Fenratra at index 4 and the timestamp at index 13, the positions TryParse reads
            // back. Only Sequence and Delimiters of the header are used.
            Message = string.Format("{0}H|{1}|||Fenratra||||||||LIS2-A2|{2}", header.Sequence, header.Delimiters, DateTime.Now.ToString(DateFormatPattern));
        }
        
        public override Header TryParse()
        {
            try
            {
                var c = Message.Split(new char[] { '|' });

                var result = base.TryParse();

                if (result == null || result.RecordTypeId != "H")
                    throw new ArgumentException("RecordTypeId not matching interpreter!");

                result.Delimiters = c[1];
                var instrument = c[4];
                if (!string.IsNullOrEmpty(instrument))
                {
                    result.InstrumentType = c[4];
                }
                // The length check lets a header without field 13 still parse, leaving
                // TimeOfMessage at its default; a timestamp not in the exact pattern is ignored
                // the same way.
                if (c.Length > 13 && !String.IsNullOrWhiteSpace(c[13]) && DateTime.TryParseExact(c[13], DateFormatPattern, null, DateTimeStyles.None, out var timeOfMessage))
                {
                    result.TimeOfMessage = timeOfMessage;
                }
                return result;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}

namespace FENRATRA.communication.messages.OblerelnDorviniaDxH690T.Output
{
    /// <summary>
    /// message for pateint (elements are filled from results data)
    /// </summary>
    public class PatientMessage : MessageBase<Patient>
    {
        public PatientMessage() { }

        public PatientMessage(string rawMessage) : base(rawMessage) { }
        
        public PatientMessage(MessageBase<OutputBase> other) : base(other) { }

        /// <summary>
        /// Only the first word of each name is kept, so first name "X Y" becomes "X". With sequence
        /// 2, reception ID "R1" and last name "Z", the record is "2P|1||R1||X!Z!". Both names must
        /// be non-null, since Contains is called on them outside any catch.
        /// </summary>
        public PatientMessage(PatientData patient, int sequence)
        {
            var firstName = patient.PatientFirstName;
            if (firstName.Contains(" "))
                firstName = firstName.Split(' ')[0];
            var lastName = patient.PatientLastName;
            if (lastName.Contains(" "))
                lastName = lastName.Split(' ')[0];

            Message = string.Format("{0}P|1||{1}||{2}!{3}!", sequence, patient.ReceptionID, firstName, lastName);
        }

        public override Patient TryParse()
        {
            try
            {
                var c = Message.Split(new char[] { '|' });

                var result = base.TryParse();

                if (result == null || result.RecordTypeId != "P")
                    throw new ArgumentException("RecordTypeId not matching interpreter!");

                result.Id = c[2];
                return result;
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }
        }
    }
}
