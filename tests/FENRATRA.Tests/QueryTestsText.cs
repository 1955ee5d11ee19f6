using SmartCommunicator;
using Xunit;

namespace FENRATRA.Tests
{
    /// <summary>
    /// Worklists of the text protocols for barcode 12345, answered through the main window's query
    /// handler with the analyser's channels written to the database.
    /// </summary>
    public class QueryTestsText
    {
        /// <summary>
        /// qi-d: the ACL TOP asks for its samples in one frame; each sample gets ENQ, one frame with
        /// the header, patient and an order per channel, then EOT.
        /// </summary>
        [Fact]
        public void AclTop530QueryIsAnsweredWithTheWorklist()
        {
            Worklist.Write("12345", 65, null, "PT", "APTT");
            var driver = new ProtocolDriver(65);
            driver.Processor.OnQueryReceivedHandler += MainWindow.LoadQueryData;
            driver.Feed(new[] { "\x05", "\x02" + "1H|\\^&|||ACL TOP|||||LIS||P|1\rQ|1|^12345^||ALL\rL|1|N\r\x03" + "68\r\n", "\x04" });

            Assert.Equal(new[] { "\x06", "\x06" }, driver.Sent);
            Assert.Empty(driver.Results);
            Assert.Equal(3, driver.Queued.Count);
            Assert.Equal("\x05", driver.Queued[0]);
            Assert.StartsWith("[STX]1H|@^\\|", driver.Queued[1]);
            Assert.Contains("||ACL TOP|||||LIS||P|1394-97|", driver.Queued[1]);
            Assert.Contains("\rP|1||P_12345||", driver.Queued[1]);
            Assert.Contains("||19800101|M|||||\rO|1|||^^^PT|R|", driver.Queued[1]);
            Assert.Contains("|||||A||||P||||||||||Q\rO|2|||^^^APTT|R|", driver.Queued[1]);
            Assert.EndsWith("||Q\rL|1|N\r", driver.Queued[1]);
            Assert.Equal("\x04", driver.Queued[2]);
        }

        /// <summary>
        /// qh: a barcode typed in for the mini VIDAS becomes one CSV order row per channel.
        /// </summary>
        [Fact]
        public void MinividasCubeTypedBarcodeSendsTheWorklist()
        {
            Worklist.Write("12345", 70, null, "TSH", "FT4");
            var driver = new ProtocolDriver(70);
            driver.Processor.OnQueryReceivedHandler += MainWindow.LoadQueryData;

            driver.SendTypedBarcode("12345");

            Assert.Empty(driver.Results);
            Assert.Equal(new[]
            {
                "\"Fenratra\",\"JOHN\",\"19800101\",\"M\",\"\",\"12345\",\"TSH\",\"1/1\",\"P\"," + System.Environment.NewLine,
                "\"Fenratra\",\"JOHN\",\"19800101\",\"M\",\"\",\"12345\",\"FT4\",\"1/1\",\"P\"," + System.Environment.NewLine
            }, driver.Queued);
        }
    }
}
