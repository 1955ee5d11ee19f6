using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using FENRATRA.communication;
using FENRATRA.communication.engine;

namespace FENRATRA.Tests
{
    /// <summary>
    /// Feeds analyser writes through the processor that LabExecutor.GetProcessor returns, joined as
    /// LabExecutor.Read and ProcessReceptions join them, without an adapter or threads.
    /// </summary>
    public class ProtocolDriver
    {
        private IReceptionBase reception;

        public ProtocolDriver(int protocolId)
        {
            // The window sets the current device before the channel opens.
            DeviceDataManager.CurrentDeviceData = new DeviceData { DeviceId = protocolId, ProtocolId = protocolId.ToString() };
            Processor = (IReceptionProcessor)typeof(LabExecutor)
                .GetMethod("GetProcessor", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new LabExecutor(), new object[] { protocolId });
        }

        public IReceptionProcessor Processor { get; }

        /// <summary>
        /// What Read writes back while receiving (ACK, NAK ...), in order.
        /// </summary>
        public List<string> Sent { get; } = new List<string>();

        /// <summary>
        /// What the processor queued for transmission on receptions it left Responding, in order.
        /// </summary>
        public List<string> Queued { get; } = new List<string>();

        public List<ResultItem> Results { get; } = new List<ResultItem>();

        /// <summary>
        /// Reads data/&lt;file&gt;: one write per line, with &lt;STX&gt;-style names for control characters;
        /// lines that start with "## " are the sample's expectations, not writes.
        /// </summary>
        public static string[] Load(string file)
        {
            return Lines(file).Where(l => !l.StartsWith("## ")).Select(Unescape).ToArray();
        }

        /// <summary>
        /// The values of the sample's "## key value" lines, in order.
        /// </summary>
        public static List<string> Expectations(string file, string key)
        {
            return Lines(file).Where(l => l.StartsWith("## " + key + " ")).Select(l => l.Substring(key.Length + 4)).ToList();
        }

        private static string[] Lines(string file)
        {
            return System.IO.File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", file))
                .Replace("\r", "").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public static string Unescape(string text)
        {
            var codes = new Dictionary<string, char>
            {
                { "STX", '\x02' }, { "ETX", '\x03' }, { "EOT", '\x04' }, { "ENQ", '\x05' }, { "ACK", '\x06' },
                { "LF", '\n' }, { "VT", '\x0B' }, { "CR", '\r' }, { "NAK", '\x15' }, { "ETB", '\x17' }, { "SUB", '\x1A' }, { "FS", '\x1C' }
            };
            return Regex.Replace(text, "<(" + string.Join("|", codes.Keys) + ")>", m => codes[m.Groups[1].Value].ToString());
        }

        public ProtocolDriver Feed(IEnumerable<string> writes)
        {
            foreach (var write in writes)
            {
                Read(write);
            }
            return this;
        }

        /// <summary>
        /// The Receiving branch of LabExecutor.Read for one non-empty read.
        /// </summary>
        private void Read(string s)
        {
            if (reception == null)
            {
                reception = Processor.GetNewReception();
            }
            var readAgain = false;
            do
            {
                var outgoingMessage = reception.AddString(s, out _);
                if (readAgain && outgoingMessage != null)
                {
                    outgoingMessage.Message = null;
                }

                if (!string.IsNullOrEmpty(outgoingMessage?.Message))
                {
                    Sent.Add(outgoingMessage.Message);
                }
                else if (s == "\x04" && reception is FENRATRA.communication.messages.protocols.MultipleBlockText.ReceptionBase)
                {
                    reception = null;
                    break;
                }

                if (reception.State == ReceptionState.Processing)
                {
                    Process(reception);
                    if (reception.FollowedByAnother)
                    {
                        if (reception.SupportsRemainingInput)
                        {
                            var remainingInput = ((IReceptionWithRemainingInput)reception).RemainingInput;
                            readAgain = !string.IsNullOrEmpty(remainingInput);
                            s = remainingInput;
                        }
                        reception = Processor.GetNewReception();
                    }
                    else
                    {
                        reception = null;
                        readAgain = false;
                    }
                }
                else
                {
                    readAgain = false;
                }
            } while (readAgain);
        }

        /// <summary>
        /// LabExecutor.AddPatientForManualReception for one typed barcode: the host's own reception,
        /// processed as ProcessReceptions processes it.
        /// </summary>
        public ProtocolDriver SendTypedBarcode(string patientId)
        {
            Process(Processor.GetNewReception(patientId));
            return this;
        }

        /// <summary>
        /// Plays data/&lt;file&gt; as the analyser on a connected socket: each write, then the host's
        /// one-character answer to every write but EOT. Returns the answers.
        /// </summary>
        public static string PlayAsAnalyser(NetworkStream stream, string file)
        {
            var answers = "";
            stream.ReadTimeout = 10000;
            foreach (var write in Load(file))
            {
                var bytes = System.Text.Encoding.UTF8.GetBytes(write);
                stream.Write(bytes, 0, bytes.Length);
                if (write != "\x04")
                {
                    answers += (char)stream.ReadByte();
                }
            }
            return answers;
        }

        /// <summary>
        /// LabExecutor.ProcessReceptions for one reception.
        /// </summary>
        private void Process(IReceptionBase finished)
        {
            var response = Processor.Process(finished, out var results);
            Results.AddRange(results);
            if (response != null && response.State == ReceptionState.Responding)
            {
                for (var message = response.PeekOutgoingMessage(); message != null; message = response.PeekOutgoingMessage())
                {
                    Queued.Add(message.Message);
                    response.RemoveCurrentOutgoingMessage();
                }
            }
        }
    }
}
