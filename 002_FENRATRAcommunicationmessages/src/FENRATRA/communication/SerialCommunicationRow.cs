/*
 * Wraps one raw serial frame. The constructor strips the trailing checksum and line ending to get
 * Message and keeps the received checksum. The checksum can be recomputed as the low byte of the
 * sum of the message's UTF-8 bytes, and IsValid compares the two values. The STX and ETX flags
 * decide whether the frame's first and last characters are added into the sum.
 */
using System.Text;

namespace FENRATRA.communication
{
    public class SerialCommunicationRow
    {
        public const char STX = '\u0002';
        public const char ETX = '\u0003';
        public const char EOT = '\u0004';
        public const char ENQ = '\u0005';
        public const char ACK = '\u0006';
        public const char NAK = '\u0015';
        public const char ETB = '\u0017';
        public const char LF = '\n';
        public const string CR = "\r";
        public const string CRLF = "\r\n";
        public const char VT = '\u000B';
        public const char FS = '\u001C';
        public const char EOF = '\u001A';

        private string _data;
        private string _receivedChecksum;
        private bool _includeStxInChecksum = false;
        private bool _includeEtxInChecksum = false;
        private bool _checksumIsRelevant = false;

        public SerialCommunicationRow(string rawData, bool includeStxInChecksum = false,
            bool includeEtxInChecksum = false, bool checksumIsRelevant = true)
        {
            _data = rawData;

            // TryGetMessage is virtual and runs before a derived class's constructor body, so an
            // override cannot use that class's own fields here. When it fails, Message and the
            // received checksum stay null.
            if (TryGetMessage(_data, out string message, out string checksum, checksumIsRelevant))
            {
                Message = message;
                _receivedChecksum = checksum;
            }

            _includeStxInChecksum = includeStxInChecksum;
            _includeEtxInChecksum = includeEtxInChecksum;
            _checksumIsRelevant = checksumIsRelevant;
        }

        public byte Checksum
        {
            get
            {
                return CalculateChecksum(Message, _includeStxInChecksum, _includeEtxInChecksum);
            }
        }

        public string ChecksumHex
        {
            get
            {
                return Checksum.ToString("X2");
            }
        }

        public string Message { get; private set; }

        public bool IsValid
        {
            get
            {
                // The comparison is case-sensitive against upper-case hex, so a received "4a" does
                // not match "4A".
                return _checksumIsRelevant ? _receivedChecksum == ChecksumHex : true;
            }
        }

        public virtual bool TryGetMessage(string targetString, out string message, out string checksum, bool checksumIsIncluded)
        {
            // We need to remove all redundant characters (STX, ETX, LF, CR) 
            // and the checksum, if present, in order to get the actual message
            if (targetString.Length <= 4)
            {
                // No check
                message = null;
                // With Message null, Checksum reads as 0 ("00") and IsValid is false whenever the
                // checksum is relevant.
                checksum = null;
                return false;
            }
            else if (checksumIsIncluded)
            {
                // In case of CRLF
                message = targetString.Substring(0, targetString.Length - 4);
                // The last four characters are two checksum hex digits and CRLF. For
                // "<STX>AB<ETX>83\r\n", Message is "<STX>AB<ETX>" and the checksum is "83".
                checksum = targetString.Substring(message.Length, 2);
                return true;
            }
            else
            {
                // In case of single CR
                message = targetString.Substring(0, targetString.Length - 1);
                checksum = null;
                return true;
            }
        }

        internal static byte CalculateChecksum(string targetString, bool includeStxInChecksum = false, bool includeEtxInChecksum = false)
        {
            if (!string.IsNullOrEmpty(targetString))
            {
                byte checkSum = 0;

                // Drops the first character unless STX is included, and the last character unless
                // ETX is included. With both excluded, "<STX>AB<ETX>" becomes "AB", which sums to
                // 0x41 + 0x42 = 0x83. With both excluded, the input needs at least two characters
                // or Substring throws.
                string stringWithoutStxAndEtx = targetString.Substring(includeStxInChecksum ? 0 : 1,
                    targetString.Length - (includeStxInChecksum ? 0 : 1) - (includeEtxInChecksum ? 0 : 1));

                byte[] byteArray = Encoding.UTF8.GetBytes(stringWithoutStxAndEtx);

                foreach (byte item in byteArray)
                {
                    // Byte addition wraps, so the result is the sum modulo 256.
                    checkSum += item;
                }

                return checkSum;
            }
            // Null or empty input gives 0, which shows as "00".
            return 0;
        }

        internal static string CalculateChecksumHex(string targetString, bool includeStxInChecksum = false, bool includeEtxInChecksum = false)
        {
            return CalculateChecksum(targetString, includeStxInChecksum, includeEtxInChecksum).ToString("X2");
        }
        public string Raw => (string)_data.Clone();
    }
}
