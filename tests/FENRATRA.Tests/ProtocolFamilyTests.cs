using System.Linq;
using Xunit;

namespace FENRATRA.Tests
{
    /// <summary>
    /// One analyser sample per protocol family, fed write by write through the processor of its
    /// protocol id.
    /// </summary>
    public class ProtocolFamilyTests
    {
        /// <param name="expected">"patientId/testCode=value" items that the results must hold.</param>
        /// <param name="sent">What the host answers while receiving.</param>
        /// <param name="queued">Text of the reply the processor queues, or null when none.</param>
        [Theory]
        [InlineData(1, "konelab.txt", "12345/GLU=5.5", "<ACK><ACK><ACK><ACK><ACK><ACK>", null)] // ASTM
        [InlineData(34, "maglumix8astm.txt", "12345/TSH=2.50", "<ACK><ACK>", null)] // ASTM_OB
        [InlineData(24, "mindraybc53xx.txt", "12345/WBC=7.5 12345/HGB=140", "", "ACK^R01|42|P|2.3.1||||0||UNICODE|||<CR>MSA|AA|42<CR><FS><CR>")] // HL7
        [InlineData(12, "mythic22.txt", "12345/WBC=7.5 12345/RBC=4.50", "<ACK>", null)] // Text
        [InlineData(49, "diagoncoagm.txt", "12345/PT(s)=12.5", "<ACK><ACK><ACK><ACK><NAK><ACK><ACK>", null)] // MultipleBlockText, one bad checksum
        [InlineData(60, "miniliteplus.txt", "12345/Na=140.2 12345/K=4.10", "<ACK>", null)] // File
        public void SampleGivesResultsAndAcknowledgements(int protocolId, string file, string expected, string sent, string queued)
        {
            var driver = new ProtocolDriver(protocolId).Feed(ProtocolDriver.Load(file));

            var results = driver.Results.Select(r => $"{r.PatientId}/{r.TestId}={r.Result}").ToList();
            Assert.All(expected.Split(' '), e => Assert.Contains(e, results));
            Assert.Equal(ProtocolDriver.Unescape(sent), string.Concat(driver.Sent));
            if (queued == null)
            {
                Assert.Empty(driver.Queued);
            }
            else
            {
                Assert.EndsWith(ProtocolDriver.Unescape(queued), Assert.Single(driver.Queued));
            }
        }
    }
}
