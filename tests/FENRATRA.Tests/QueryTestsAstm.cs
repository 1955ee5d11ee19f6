/*
 * Drives the ASTM processor through ProtocolDriver as an analyser would, writing frames as escaped
 * tokens such as <STX> and <CR>. Each case first stores the channels for barcode 12345 with
 * Worklist.Write. It then either feeds a query split into one write per frame or sends a typed
 * barcode, and compares what the processor queued with the expected replies.
 * MainWindow.LoadQueryData must be attached as the query handler before feeding; without it no
 * patient data loads and nothing is queued. The protocol id selects the device dialect, so record
 * layouts and delimiters differ from case to case.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SmartCommunicator;
using Xunit;

namespace FENRATRA.Tests
{
    /// <summary>
    /// ASTM worklist queries and host downloads for barcode 12345, answered with the analyser's
    /// channels written to the database. Each row gives, in order, text that every reply the
    /// processor queues must hold.
    /// </summary>
    public class QueryTestsAstm
    {
        /// <summary>
        /// A complete exchange: ENQ, a header frame, a query frame asking for all tests for 12345,
        /// a terminator frame and EOT, each frame with its own frame number and checksum.
        /// </summary>
        private const string Konelab = "<ENQ><STX>1H|\\^&|||KONELAB^01^1.0|||||||P<CR><ETX>B5<CR><LF>" +
            "<STX>2Q|1|S1^12345^1^1||^^^ALL^1||||||||O<CR><ETX>64<CR><LF><STX>3L|1|N<CR><ETX>06<CR><LF><EOT>";

        /// <summary>
        /// The terminator frame and EOT that end most of the queries in the data rows.
        /// </summary>
        private const string End = "<STX>3L|1|N<CR><ETX>06<CR><LF><EOT>";

        /// <summary>
        /// qi-h: the processor passes the query through LoadPatientAndQueryData to the main window's
        /// handler; qi-d (34): it calls the handler itself.
        /// </summary>
        [Theory]
        [InlineData(1, "GLU CHOL", Konelab, "<ENQ>", "<STX>1H|\\^&|||FENRATRA|||||||P<CR><ETX>60<CR><LF>", "2P|1|12345|||DOE ^JOHN||19800101|M|",
            "3O|1|12345||^^^GLU|R|", "4O|2|12345||^^^CHOL|R|", "<STX>5L|1|N<CR><ETX>08<CR><LF>", "<EOT>")]
        [InlineData(40, "TSH", "<ENQ><STX>1H|\\^&|||ADVIA^01^1.0|||||||P<CR><ETX>1E<CR><LF><STX>2Q|1|^12345^^||^^^ALL^||||||||O<CR><ETX>4D<CR><LF>" + End,
            "<ENQ>", "1H|\\^&|||FENRATRA|||||||P", "2P|1|12345|||DOE ^JOHN||19800101|M|", "3O|1|12345||^^^TSH^|R||||||A||||0|", "4L|1|N", "<EOT>")]
        [InlineData(40, "TSH FT4 T3 FT3 AFP", "<ENQ><STX>1H|\\^&|||ADVIA^01^1.0|||||||P<CR><ETX>1E<CR><LF><STX>2Q|1|^12345^^||^^^ALL^||||||||O<CR><ETX>4D<CR><LF>" + End,
            "<ENQ>", "1H|", "2P|1|12345|", "3O|1|12345||^^^TSH^|", "4O|2|", "5O|3|", "6O|4|", "7O|5|12345||^^^AFP^|", "0L|1|N", "<EOT>")]
        [InlineData(51, "TSH FT4", "<ENQ><STX>1H|\\^&|||LIAISON|||||||P<CR><ETX>1C<CR><LF><STX>2Q|1|12345||^^^ALL<CR><ETX>A6<CR><LF>" + End,
            "<ENQ>", "1H|\\^&|||FENRATRA|||||||P", "2P|1||12345||DOE ^JOHN||19800101|M", "3O|1|12345||^^^TSH^|N", "4O|2|12345||^^^FT4^|N", "5L|1|N", "<EOT>")]
        [InlineData(59, "TSH", "<ENQ><STX>1H|\\^&||||IMMULITE<CR><ETX>3B<CR><LF><STX>2Q|1|^12345||^^^ALL<CR><ETX>04<CR><LF>" + End,
            "<ENQ>", "1H|\\^&|||Fenratra|IMMULITE||||||P|1|", "2P|1||||DOE ^JOHN||19800101|M|", "3O|1|12345||^^^TSH|R|", "4L|1|N", "<EOT>")]
        [InlineData(64, "WBC NE", "<ENQ><STX>1H|\\!~|||DxH690T<CR><ETX>6B<CR><LF><STX>2Q|1|!12345<CR><ETX>DC<CR><LF>" + End,
            "<ENQ>", "1H|\\!~|||Fenratra||||||||LIS2-A2|", "2P|1||12345||DOE!JOHN!", "3O|1|12345||!!!CD|R|", "4L|1|N", "<EOT>")]
        [InlineData(66, "TSH FT4", "<ENQ><STX>1H|\\^&|||ARCHITECT|||||||P<CR><ETX>A4<CR><LF><STX>2Q|1|12345||^^^ALL<CR><ETX>A6<CR><LF>" + End,
            "<ENQ>", "1H|\\^&||||||||||P|1", "2P|1|12345|||DOE ^JOHN^", "3O|1|12345||^^^TSH\\^^^FT4|||||||N|", "4L|1|N", "<EOT>")]
        [InlineData(74, "WBC ESR", "<ENQ><STX>1H|\\^&|||Yumizen^550^1.0|||||||P<CR><ETX>E3<CR><LF><STX>2Q|1|^12345<CR><ETX>19<CR><LF>" + End,
            "<ENQ>", "1H|\\^&|||FENRATRA|||||||P|LIS2-A2|", "2P|1||12345||DOE^JOHN||19800101|M|", "3O|1|12345||^^^CBC\\^^^ESR|R||", "4L|1|N", "<EOT>")]
        [InlineData(34, "TSH FT4", "<ENQ>H|\\^&|||Maglumi X8|||||||P<CR>Q|1|^12345^||^^^ALL<CR>L|1|N<CR><EOT>",
            "<ENQ>", "<STX>", "<CR>P|1<CR>O|1|12345||^^^TSH|R<CR>O|2|12345||^^^FT4|R<CR>L|1|N<CR>", "<ETX>", "<EOT>")]
        public void QueryIsAnsweredWithTheWorklist(int protocolId, string channels, string query, params string[] replies)
        {
            // Channels arrive as one space-separated string and are written before the query is
            // fed, so the reply can list them.
            Worklist.Write("12345", protocolId, null, channels.Split(' '));
            var driver = new ProtocolDriver(protocolId);
            // Without this handler the query goes unanswered, as QueryWithoutHandlerIsNotAnswered
            // shows.
            driver.Processor.OnQueryReceivedHandler += MainWindow.LoadQueryData;
            driver.Feed(Writes(query));

            Assert.Empty(driver.Results);
            // Reply frame numbers run up to 7 and then wrap to 0, which is why the five-test row
            // ends with 0L; protocol 34 puts all its records in one unnumbered STX…ETX block.
            AssertReplies(replies, driver.Queued);
        }

        /// <summary>
        /// qh: a typed barcode gets a reception of its own (AddPatientForManualReception), which the
        /// engine processes and sends.
        /// </summary>
        [Theory]
        [InlineData(1, "GLU", "<ENQ>", "1H|", "2P|1|12345|||DOE ^JOHN|", "3O|1|12345||^^^GLU|R|", "4L|1|N", "<EOT>")]
        [InlineData(40, "TSH", "<ENQ>", "1H|", "2P|1|12345|||DOE ^JOHN|", "3O|1|12345||^^^TSH^|R|", "4L|1|N", "<EOT>")]
        [InlineData(48, "A1c", "<ENQ>", "1H|\\^&|||FENRATRA|||||||P", "2Q|1|^12345||^^^4<CR>", "3L|1|N", "<EOT>")]
        [InlineData(51, "TSH", "<ENQ>", "1H|", "2P|1||12345||DOE ^JOHN|", "3O|1|12345||^^^TSH^|N", "4L|1|N", "<EOT>")]
        [InlineData(59, "TSH", "<ENQ>", "1H|\\^&|||Fenratra|||||||P|1|", "2P|1||||DOE ^JOHN|", "3O|1|12345||^^^TSH|R|", "4L|1|N", "<EOT>")]
        [InlineData(66, "TSH", "<ENQ>", "1H|", "2P|1|12345|||DOE ^JOHN^", "3O|1|12345||^^^TSH|||", "4L|1|N", "<EOT>")]
        public void TypedBarcodeSendsHostDownload(int protocolId, string channels, params string[] replies)
        {
            Worklist.Write("12345", protocolId, null, channels.Split(' '));
            var driver = new ProtocolDriver(protocolId);
            driver.Processor.OnQueryReceivedHandler += MainWindow.LoadQueryData;

            // A barcode typed by the user replaces a query from the analyser, but the reply is
            // still a host download built from the worklist.
            driver.SendTypedBarcode("12345");

            Assert.Empty(driver.Results);
            // For protocol 48 the download is a Q record for the barcode rather than patient and
            // order records.
            AssertReplies(replies, driver.Queued);
        }

        /// <summary>
        /// Without a query handler there is no patient data: the reception fails and nothing is sent.
        /// </summary>
        [Fact]
        public void QueryWithoutHandlerIsNotAnswered()
        {
            // No handler is attached here, so the reception fails.
            var driver = new ProtocolDriver(1).Feed(Writes(Konelab));

            Assert.Empty(driver.Queued);
            Assert.Empty(driver.Results);
        }

        /// <summary>
        /// A P record that the device's own PatientMessage writes is read back with its sex.
        /// </summary>
        [Fact]
        public void PatientRecordIsReadBackWithItsSex()
        {
            var patient = new FENRATRA.communication.PatientData { ReceptionID = "12345", PatientFirstName = "JOHN", PatientLastName = "DOE", PatientSex = "F" };
            // Wraps a record as a frame: STX, the record, CR, ETX, 00 in the checksum position,
            // then CR LF.
            System.Func<string, string> frame = record => "\x02" + record + "\r\x0300\r\n";
            // Each line builds a P record with one device's writer, frames it and parses it back
            // with the same device's parser, checking that sex F survives the round trip.
            Assert.Equal("F", new FENRATRA.communication.messages.Konelab.PatientMessage(frame(new FENRATRA.communication.messages.Konelab.PatientMessage(patient, 2).Message)).TryParse().PatientSex);
            Assert.Equal("F", new FENRATRA.communication.messages.Immulite2000.PatientMessage(frame(new FENRATRA.communication.messages.Immulite2000.PatientMessage(patient, 2).Message)).TryParse().PatientSex);
            Assert.Equal("F", new FENRATRA.communication.messages.AdviaCentaurCP.PatientMessage(frame(new FENRATRA.communication.messages.AdviaCentaurCP.PatientMessage(patient, 2).Message)).TryParse().PatientSex);
        }

        /// <summary>
        /// One write per frame (and per ENQ), as the analyser sends them.
        /// </summary>
        private static IEnumerable<string> Writes(string query)
        {
            // Splits after every ENQ and every LF and keeps the delimiter at the end of each
            // piece, so the query constant becomes five writes: ENQ, three frames and EOT. The
            // empty piece left when the text ends on ENQ or LF is dropped.
            return Regex.Split(ProtocolDriver.Unescape(query), "(?<=\x05|\n)").Where(w => w != "");
        }

        private static void AssertReplies(string[] replies, List<string> queued)
        {
            // The counts must match, so an extra or missing write fails even when every expected
            // piece is found.
            Assert.Equal(replies.Length, queued.Count);
            for (var i = 0; i < replies.Length; i++)
            {
                // Each expected text only has to appear somewhere in the write at the same
                // position, so rows list the parts that matter rather than whole frames.
                Assert.Contains(ProtocolDriver.Unescape(replies[i]), queued[i]);
            }
        }
    }
}
