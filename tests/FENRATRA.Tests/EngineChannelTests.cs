using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using FENRATRA.communication;
using FENRATRA.communication.engine;
using Xunit;

namespace FENRATRA.Tests
{
    /// <summary>
    /// LabExecutor runs a whole channel, joined as the main window joins it (Configure, SetupChannel,
    /// OpenChannel, CloseChannel), on its own threads; the results it hands on are captured.
    /// </summary>
    public class EngineChannelTests
    {
        /// <summary>
        /// A Konelab connects to the TCP server channel and sends its sample write by write, waiting
        /// for the answer to each one but EOT.
        /// </summary>
        [Fact]
        public void TcpServerChannelAnswersTheAnalyserAndHandsOnItsResults()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var sent = "";

            var results = Run(1, new LabAdapterConfiguration { CommunicationType = "TCP", TcpCommunicationType = "SERVER", ServerPort = port, Timeout = 5000 }, executor =>
            {
                using (var client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, port);
                    sent = ProtocolDriver.PlayAsAnalyser(client.GetStream(), "protocols/konelab.txt");
                }
            }, "protocols/konelab.txt");

            Assert.Equal(ProtocolDriver.Unescape(ProtocolDriver.Expectations("protocols/konelab.txt", "sent").Single()), sent);
            Assert.Equal(ProtocolDriver.Expectations("protocols/konelab.txt", "results").Single().Split(' ').OrderBy(r => r), results);
        }

        /// <summary>
        /// A mini VIDAS result file dropped in the result folder is read by ReadToEnd (which ends it
        /// with the 0x1A the parser waits for) and deleted.
        /// </summary>
        [Fact]
        public void FileChannelReadsTheResultFileAndHandsOnItsResults()
        {
            var folder = Path.Combine(Path.GetTempPath(), "fenratra-engine-" + Guid.NewGuid());
            var resultFile = Path.Combine(folder, "results", "results.csv");
            try
            {
                var results = Run(70, new LabAdapterConfiguration { CommunicationType = "File", ResultFolder = Path.GetDirectoryName(resultFile), WorklistFolder = Path.Combine(folder, "worklist"), Timeout = 5000 }, executor =>
                {
                    System.IO.File.WriteAllText(resultFile, string.Concat(ProtocolDriver.Load("protocols/minividascube.txt")).TrimEnd('\x1a'));
                    executor.ReadToEnd();
                }, "protocols/minividascube.txt");

                Assert.Equal(ProtocolDriver.Expectations("protocols/minividascube.txt", "results").Single().Split(' ').OrderBy(r => r), results);
                Assert.False(System.IO.File.Exists(resultFile));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Opens the channel for protocolId, lets the analyser act and waits up to 10 s for as many
        /// results as the sample expects; the channel is always closed, since its threads keep the
        /// process alive. Returns the results as patientId/testCode=value, sorted.
        /// </summary>
        private static IEnumerable<string> Run(int protocolId, LabAdapterConfiguration adapter, Action<LabExecutor> analyser, string sample)
        {
            DeviceDataManager.CurrentDeviceData = new DeviceData { DeviceId = protocolId, ProtocolId = protocolId.ToString() };
            var received = new BlockingCollection<ResultItem>();
            var executor = new LabExecutor();
            // Runs on the engine's thread: it must not throw.
            executor.Configure(new LabExecutorConfig { OnResultsReceived = r => { r.ForEach(received.Add); return r.Count; } });
            var results = new List<string>();
            try
            {
                Assert.True(executor.SetupChannel(adapter));
                Assert.True(executor.OpenChannel(protocolId).Result);
                analyser(executor);
                var expected = ProtocolDriver.Expectations(sample, "results").Single().Split(' ').Length;
                while (results.Count < expected && received.TryTake(out var result, 10000))
                {
                    results.Add($"{result.PatientId}/{result.TestId}={result.Result}");
                }
            }
            finally
            {
                executor.CloseChannel();
            }
            return results.OrderBy(r => r);
        }
    }
}
