using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace FENRATRA.Tests
{
    /// <summary>
    /// One analyser sample per protocol id, fed write by write through the processor that
    /// LabExecutor.GetProcessor returns for that id. Each file under data/protocols holds its writes
    /// and its expectations: "## ids", "## results" (every result as patientId/testCode=value, the value being the qualitative one where a result has no other),
    /// "## sent" (what the host answers while receiving) and one "## queued" line for each reply the
    /// processor queues (text the reply contains).
    /// </summary>
    public class ProtocolSampleTests
    {
        public static IEnumerable<object[]> Samples()
        {
            var folder = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "data", "protocols");
            return from path in Directory.GetFiles(folder, "*.txt").OrderBy(p => p)
                   let file = Path.Combine("protocols", Path.GetFileName(path))
                   from id in ProtocolDriver.Expectations(file, "ids").Single().Split(' ')
                   select new object[] { int.Parse(id), file };
        }

        [Theory]
        [MemberData(nameof(Samples))]
        public void SampleGivesResultsAndAcknowledgements(int protocolId, string file)
        {
            var driver = new ProtocolDriver(protocolId).Feed(ProtocolDriver.Load(file));

            var results = driver.Results.Select(r => $"{r.PatientId}/{r.TestId}={(string.IsNullOrEmpty(r.Result) ? r.ResultQuali : r.Result)}");
            Assert.Equal(ProtocolDriver.Expectations(file, "results").Single().Split(' ').OrderBy(r => r), results.OrderBy(r => r));
            Assert.Equal(ProtocolDriver.Unescape(ProtocolDriver.Expectations(file, "sent").SingleOrDefault() ?? ""), string.Concat(driver.Sent));
            var queued = ProtocolDriver.Expectations(file, "queued");
            Assert.Equal(queued.Count, driver.Queued.Count);
            for (var i = 0; i < queued.Count; i++)
            {
                Assert.Contains(ProtocolDriver.Unescape(queued[i]), driver.Queued[i]);
            }
        }
    }
}
