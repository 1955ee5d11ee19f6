namespace FENRATRA.communication
{
    /// <summary>
    /// HL7 minimal lower layer framing: a message starts with VT and ends with FS followed by CR.
    /// </summary>
    public static class ControlField
    {
        public const char StartOfMessage = '\x0B';
        public const char IntermediateEndOfText = '\x1C';
    }

    /// <summary>
    /// Framing characters of the Urit devices: SB/FS around HL7, STX/ETX around text blocks.
    /// </summary>
    public static class ControlChars
    {
        public const char SB = '\x0B';
        public const char FS = '\x1C';
        public const char STX = '\x02';
        public const char ETX = '\x03';
    }

    /// <summary>
    /// Characters, so ToString gives the control character itself.
    /// </summary>
    public static class AsciiCodes
    {
        public const char ENQ = '\x05';
        public const char EOT = '\x04';
    }

    public enum EnqAckNakEotValues
    {
        EOT = 0x04,
        ENQ = 0x05
    }

    public static class Shared
    {
        public const int ASCII_EOT = 0x04;
        public const int ASCII_ENQ = 0x05;
    }
}
