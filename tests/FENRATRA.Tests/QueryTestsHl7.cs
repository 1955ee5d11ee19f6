using SmartCommunicator;
using Xunit;

namespace FENRATRA.Tests
{
    /// <summary>
    /// HL7 worklist queries for barcode 12345, answered with the analyser's channels GLU and ALT
    /// written to the database. Each row gives the number of replies queued and records they must
    /// hold, in order.
    /// </summary>
    public class QueryTestsHl7
    {
        private const string Qry = "<VT>MSH|^~\\&|Analyser|Lab|||20240101120000||QRY^Q02|8|P|2.3.1||||||ASCII|||<CR>" +
            "QRD|20240101120000|R|D|1|||RD|12345|OTH|||T|<CR>QRF||||||RCT|COR|ALL||<CR><FS><CR>";

        /// <summary>
        /// qi-db: the processor reads the worklist through LoadData4Querry itself.
        /// </summary>
        [Theory]
        [InlineData(22, Qry, 2, "QCK^Q02|8|", "MSA|AA|8|", "DSR^Q03|8|", "MSA|AA|8|", "DSP|4||19800101|||<CR>DSP|5||M|||", "DSP|21||12345|||",
            "DSP|29||GLU^^^|||<CR>DSP|30||ALT^^^|||<CR>DSC||")]
        [InlineData(67, Qry, 2, "QCK^Q02|8|", "MSA|AA|8|", "DSR^Q03|8|", "MSA|AA|8|", "DSP|4||19800101000000|||<CR>DSP|5||M|||", "DSP|21||12345|||",
            "DSP|29||GLU^^^|||<CR>DSP|30||ALT^^^|||<CR>DSC||")]
        [InlineData(32, "<VT>MSH|^~\\&|Maglumi X8|Snibe|||20240101120000||RSTEQ|9|P|2.5.1<CR>QPD|RSTEQ^Sample Query|9|R|12345^^<CR><FS><CR>", 1,
            "OML^O33|9|", "PID|1||12345||", "||19800101000000|1|", "SPM|1|12345^^^^|", "OBR|1|||GLU<CR>OBR|2|||ALT<CR><FS>")]
        public void DatabaseQueryIsAnsweredWithTheWorklist(int protocolId, string query, int replies, params string[] records)
        {
            Check(protocolId, false, query, replies, records);
        }

        /// <summary>
        /// qi-d: the processor asks the main window's query handler, with the raw barcode.
        /// </summary>
        [Theory]
        [InlineData(44, Qry, 2, "QCK^Q02|8|", "MSA|AA|8|", "DSR^Q03|8|", "DSP|1||12345|||", "DSP|5||M|||<CR>DSP|6||44|||",
            "DSP|17||2|||<CR>DSP|18||1^GLU^^^^|||<CR>DSP|19||2^ALT^^^^|||<CR>DSC|-1|")]
        [InlineData(63, Qry, 2, "QCK^Q02|8|", "MSA|AA|8|", "DSR^Q03|8|", "DSP|5||M|||", "DSP|21||12345|||",
            "DSP|29||GLU^GLU^|||<CR>DSP|30||ALT^ALT^|||<CR>DSC|-1|")]
        [InlineData(45, "<VT>MSH|^~\\&|cobas c303||Host||20240101120000+0200||QBP^Q11^QBP_Q11|10|P|2.5.1||||||UNICODE UTF-8|||LAB-27^IHE<CR>" +
            "QPD|INISEQ^^99ROC|QT1|12345|R01|3<CR>RCP|I|1^RD&Records&HL70126<CR><FS><CR>", 2,
            "RSP^K11^RSP_K11|10|", "MSA|AA|10<CR>QAK|QT1|OK|INIBAR^^99ROC<CR>QPD|INISEQ^^99ROC|QT1|12345|R01|3<CR>", "OML^O33^OML_O33|10|",
            "PID|||12345||^^^^^^U||19800101|M<CR>", "SAC|||12345^BARCODE|||||||R01|3<CR>", "OBR|1|12345||GLU^^99ROC<CR>TCD|GLU^^99ROC<CR>",
            "OBR|2|12345||ALT^^99ROC<CR>TCD|ALT^^99ROC<CR><FS>")]
        public void HandlerQueryIsAnsweredWithTheWorklist(int protocolId, string query, int replies, params string[] records)
        {
            Check(protocolId, true, query, replies, records);
        }

        /// <summary>
        /// A numeric barcode too long for an int has no prefix: its own worklist is sent.
        /// </summary>
        [Fact]
        public void LongNumericBarcodeIsAnsweredWithItsWorklist()
        {
            Check(22, false, Qry.Replace("12345", "123456789012"), 2, new[] { "DSR^Q03|8|", "DSP|21||123456789012|||", "DSP|29||GLU^^^|||" }, "123456789012");
        }

        private static void Check(int protocolId, bool throughHandler, string query, int replies, string[] records, string barcode = "12345")
        {
            Worklist.Write(barcode, protocolId, null, "GLU", "ALT");
            var driver = new ProtocolDriver(protocolId);
            if (throughHandler)
            {
                driver.Processor.OnQueryReceivedHandler += MainWindow.LoadQueryData;
            }
            driver.Feed(new[] { ProtocolDriver.Unescape(query) });

            Assert.Empty(driver.Results);
            Assert.Equal(replies, driver.Queued.Count);
            var sent = string.Concat(driver.Queued);
            var at = 0;
            foreach (var record in records)
            {
                at = sent.IndexOf(ProtocolDriver.Unescape(record), at);
                Assert.True(at >= 0, record + " not sent in order");
            }
        }
    }
}
