/*
 * Checks how a result from an analyser becomes a row in the results table. The constructor resets
 * the device row and removes the device's corrections, normal ranges, texts and saved results.
 * Order writes everything a reception needs for one barcode. Save runs SaveResults.SaveResult
 * after loading the device. ResultRow and Log read back the saved row and the log entry. One test
 * sends a sample through a real TCP client channel instead and polls until the row appears.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using FENRATRA.communication;
using FENRATRA.communication.engine;
using SmartCommunicator;
using Xunit;

namespace FENRATRA.Tests
{
    /// <summary>
    /// SmartCommunicator's device loading and SaveResults against the laboratory database: analyser
    /// 9101 (smartdevices.ID = b_devicechanels.ANALYSERID, SMARTDEVICEID 7) measures parameter 870001
    /// (service GLICEMIE, item Glucoza, unit mg/dL) on channel GLU, for patient and reception = barcode.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// The analyser row's ID, used as ANALYSERID in the channel and correction tables.
        /// </summary>
        private const int Device = 9101;
        /// <summary>
        /// One ID shared by the service, unit and service item rows that Order writes.
        /// </summary>
        private const int Item = 870001;

        public ProgramTests()
        {
            Db.Init();
            Db.Exec("REPLACE INTO `smartdevices` (`ID`, `NAME`, `PROTOCOLID`, `SMARTDEVICEID`, `COMMUNICATIONTYPE`, `TCPCOMMUNICATIONTYPE`, `SERVERADDRESS`, `TIMEOUT`) " +
                "VALUES (@p0, 'Konelab H11', 1, 7, 'TCP', 'CLIENT', '127.0.0.1', 5000)", Device);
            // The corrections, ranges, texts and results of earlier tests are removed. Each test
            // then adds only the ones it checks.
            Db.Exec("DELETE FROM `resultcorrections` WHERE `ANALYSERID` = @p0", Device);
            Db.Exec("DELETE FROM `normalvalues` WHERE `SERVICEITEMID` = @p0", Item);
            Db.Exec("DELETE FROM `normalvaluetexts` WHERE `SERVICEITEMID` = @p0", Item);
            Db.Exec("DELETE FROM `results` WHERE `SERVICEITEMS_ID` = @p0", Item);
        }

        /// <summary>
        /// The Konelab sample reaches the program over its TCP client channel, set up from the device
        /// row as the main window sets it up, and its result is saved and logged.
        /// </summary>
        [Fact]
        public void KonelabOverTcpClientChannel_ResultIsSavedAndLogged()
        {
            int receptionService = Order(12345, "GLU");
            // Old log entries for this barcode are removed, so Log reads the entry made by this
            // run.
            Db.Exec("DELETE FROM `logs` WHERE `LOG_SQLTEXT` LIKE '%Patient ID: 12345,%'");
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The device is a TCP client, so the program connects to this listener's port. The
            // test plays the analyser's side.
            Db.Exec("UPDATE `smartdevices` SET `SERVERPORT` = @p1 WHERE `ID` = @p0", Device, ((IPEndPoint)listener.LocalEndpoint).Port);
            var executor = new LabExecutor();
            var sent = "";
            try
            {
                LabAdapterConfiguration adapter = MainWindow.PrepareDevice(MainWindow.LoadDevices().Select("ID = " + Device).Single());
                // The executor is given the same results handling as the main window. The message
                // callback accepts every message.
                executor.Configure(MainWindow.CreateExecutorConfig((message, direction) => true, null, null));
                Assert.True(executor.SetupChannel(adapter));
                // OpenChannel returns a task; Result blocks until the channel is open.
                Assert.True(executor.OpenChannel(1).Result);
                // Blocks until the program's client channel connects.
                using (TcpClient analyser = listener.AcceptTcpClient())
                {
                    sent = ProtocolDriver.PlayAsAnalyser(analyser.GetStream(), "protocols/konelab.txt");
                    // Saving happens on the channel's threads, so this polls up to 100 × 100 ms =
                    // 10 s for the row.
                    for (int i = 0; i < 100 && ResultRow(receptionService) == null; i++)
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            finally
            {
                // The channel is closed even on failure, since its threads keep the process alive.
                executor.CloseChannel();
                listener.Stop();
            }

            // The channel answered six ACK (0x06) bytes.
            Assert.Equal(new string('\x06', 6), sent);
            // The expected row is value 5.5 in mg/dL with no limits, an empty value text and not
            // bad. The device is 7, the SMARTDEVICEID, not 9101.
            Assert.Equal("5.5|mg/dL|-|-||0|7", ResultRow(receptionService));
            Assert.Equal(1L, Db.Exec("SELECT COUNT(*) FROM `results` WHERE `RECEPTIONS_SERVICES_ID` = @p0", receptionService));
            Assert.NotNull(Db.Exec("SELECT `DATEOFEXECUTION` FROM `receptions_services` WHERE `ID` = @p0", receptionService));
            // The log entry names the barcode and shows the service with its item in parentheses.
            Assert.Contains("Saved data: Barcode ID: 12345, Analysis and parameter name: GLICEMIE(Glucoza)", Log("12345"));
        }

        [Theory]
        [InlineData("ABC", "Patient identifier is not numeric.")]
        [InlineData("871999", "No analysis reception found with this test!")]
        public void UnknownBarcode_IsLoggedNotSaved(string barcode, string logged)
        {
            // A reception exists only for barcode 871001. ABC fails as non-numeric, and 871999 is
            // numeric but matches no reception.
            int receptionService = Order(871001, "GLU");
            Save(new ResultItem(barcode, "GLU", "5.5", "", Device));

            // The existing reception stays without a result.
            Assert.Null(ResultRow(receptionService));
            Assert.Contains(logged, Log(barcode));
        }

        [Theory]
        [InlineData(true, false, "the reception is validated")]
        [InlineData(false, true, "the result are validated")]
        public void ValidatedReceptionOrResult_IsNotOverwritten(bool frozen, bool validated, string logged)
        {
            // A frozen reception or a result already validated blocks the save, and the reason is
            // logged.
            int receptionService = Order(871002, "GLU", frozen: frozen, validated: validated);
            Save(new ResultItem("871002", "GLU", "5.5", "", Device));

            Assert.Null(ResultRow(receptionService));
            Assert.Contains(logged, Log("871002"));
        }

        /// <summary>
        /// Corrections of the device (contained text replaced, exact text only when the whole value
        /// matches) apply to both values; CANTCALI shows both.
        /// </summary>
        [Theory]
        [InlineData("<", "", false, "<0.5", "<1", "0.5 1")]
        [InlineData("NEG", "Negativ", true, "NEG", "NEGATIV", "Negativ NEGATIV")]
        public void Corrections_ChangeQuantitativeAndQualitativeValues(string from, string to, bool exact, string result, string quali, string saved)
        {
            // For example, the first case has no exact flag, so < is removed wherever it appears:
            // <0.5 becomes 0.5 and <1 becomes 1. In the second, NEG becomes Negativ, but NEGATIV
            // keeps its value because only a whole-value match is replaced.
            Db.Exec("INSERT INTO `resultcorrections` (`ANALYSERID`, `FROMRESULT`, `TORESULT`, `EXACTTEXT`) VALUES (@p0, @p1, @p2, @p3)", Device, from, to, exact);
            // CANTCALI saves both values, quantitative first, so both corrections show in the
            // saved value.
            int receptionService = Order(871003, "GLU", importType: "CANTCALI");
            Save(new ResultItem("871003", "GLU", result, quali, Device));

            Assert.Equal(saved + "|mg/dL|-|-||0|7", ResultRow(receptionService));
        }

        /// <summary>
        /// The value saved for each import type (NULL = CANT); CANT and CALI fall back on the other
        /// value when theirs is missing.
        /// </summary>
        [Theory]
        [InlineData(null, "5.5", "POZ", "5.5")]
        [InlineData("CANT", null, "POZ", "POZ")]
        [InlineData("CALI", "5.5", "POZ", "POZ")]
        [InlineData("CALI", "5.5", null, "5.5")]
        [InlineData("CALICANT", "5.5", "POZ", "POZ 5.5")]
        [InlineData("CANTCALI", "5.5", "POZ", "5.5 POZ")]
        public void ImportType_ChoosesTheSavedValue(string importType, string result, string quali, string saved)
        {
            // The quantitative and qualitative values are 5.5 and POZ. CANTCALI gives "5.5 POZ"
            // and CALICANT gives "POZ 5.5". CANT with no quantitative value falls back to POZ.
            // CALI with no qualitative value falls back to 5.5.
            int receptionService = Order(871004, "GLU", importType: importType);
            Save(new ResultItem("871004", "GLU", result, quali, Device));

            Assert.Equal(saved + "|mg/dL|-|-||0|7", ResultRow(receptionService));
        }

        [Theory]
        [InlineData("2", "5.5", "11.0", "Conversion rate: 2")]
        [InlineData("x", "5.5", "5.5", "the conversion rate is not a numeric value")]
        [InlineData("2", "POZ", "POZ", "the result is not a numeric value")]
        public void ConversionRate_MultipliesNumericResults(string rate, string result, string saved, string logged)
        {
            // A rate of 2 turns 5.5 into 11.0. When either the rate or the result is not numeric,
            // the value is saved unchanged and the reason is logged.
            int receptionService = Order(871005, "GLU", rate: rate);
            Save(new ResultItem("871005", "GLU", result, "", Device));

            Assert.Equal(saved + "|mg/dL|-|-||0|7", ResultRow(receptionService));
            Assert.Contains(logged, Log("871005"));
        }

        /// <summary>
        /// LIST: the device's range for the patient's sex and age, else the range for any device
        /// (DEVICEID 0); a numeric value on or outside the limits is bad.
        /// </summary>
        [Theory]
        [InlineData("M", "5.5", "5.5|mg/dL|3.9000|6.1000|VN aparat|0|7")]
        [InlineData("M", "6.1", "6.1|mg/dL|3.9000|6.1000|VN aparat|1|7")]
        [InlineData("F", "5.5", "5.5|mg/dL|1.0000|2.0000|VN general|1|7")]
        [InlineData("F", "POZ", "POZ|mg/dL|1.0000|2.0000|VN general|0|7")]
        public void ListNormalValues_GiveRangeAndBadFlag(string sex, string result, string saved)
        {
            // Three ranges are set: device 7 for men, 3.9–6.1; any device for both sexes, 1–2;
            // device 7 for women aged 0–18 only. The patient's birth date puts her past 18, so
            // women fall back on the 1–2 range. Reaching a limit counts as bad, as with 6.1. POZ
            // is not numeric and is never flagged.
            Db.Exec("INSERT INTO `normalvalues` (`SERVICEITEMID`, `MINAGEYEAR`, `MAXAGEYEAR`, `DEVICEID`, `MALE`, `FEMALE`, `MINVALUE`, `MAXVALUE`, `VALUETEXT`) VALUES " +
                "(@p0, 0, 150, 7, 1, 0, 3.9, 6.1, 'VN aparat'), (@p0, 0, 150, 0, 1, 1, 1, 2, 'VN general'), (@p0, 0, 18, 7, 0, 1, 0, 9, 'VN copii')", Item);
            int receptionService = Order(871006, "GLU", sex, "LIST");
            Save(new ResultItem("871006", "GLU", result, "", Device));

            Assert.Equal(saved, ResultRow(receptionService));
        }

        [Theory]
        [InlineData("M", "NEG|mg/dL|-|-|Negativ barbati|0|7")]
        [InlineData("F", "NEG|mg/dL|-|-|Negativ femei|0|7")]
        public void TextNormalValues_GiveTheTextOfTheSex(string sex, string saved)
        {
            Db.Exec("INSERT INTO `normalvaluetexts` (`SERVICEITEMID`, `NORMALVALUETEXTMALE`, `NORMALVALUETEXTFEMALE`) VALUES (@p0, 'Negativ barbati', 'Negativ femei')", Item);
            // TEXT picks the male or female text by the patient's sex. No range is stored, so both
            // limits read as "-".
            int receptionService = Order(871007, "GLU", sex, "TEXT");
            Save(new ResultItem("871007", "GLU", "NEG", "", Device));

            Assert.Equal(saved, ResultRow(receptionService));
        }

        [Fact]
        public void SecondResult_UpdatesTheSavedRow()
        {
            // A range for any device, for men, with no value text. 9.5 is above 6.1 and saves as
            // bad.
            Db.Exec("INSERT INTO `normalvalues` (`SERVICEITEMID`, `MAXAGEYEAR`, `DEVICEID`, `MALE`, `MINVALUE`, `MAXVALUE`) VALUES (@p0, 150, 0, 1, 3.9, 6.1)", Item);
            int receptionService = Order(871008, "GLU", normalType: "LIST");
            Save(new ResultItem("871008", "GLU", "9.5", "", Device));
            Assert.Equal("9.5|mg/dL|3.9000|6.1000||1|7", ResultRow(receptionService));

            // The second save updates the existing row, clearing the flag for 5.0, instead of
            // adding a row.
            Save(new ResultItem("871008", "GLU", "5.0", "", Device));

            Assert.Equal("5.0|mg/dL|3.9000|6.1000||0|7", ResultRow(receptionService));
            Assert.Equal(1L, Db.Exec("SELECT COUNT(*) FROM `results` WHERE `RECEPTIONS_SERVICES_ID` = @p0", receptionService));
        }

        /// <summary>
        /// Writes the rows SaveResults reads for a reception (= barcode, patient born 1980-01-01) that
        /// asks for the parameter measured on the device's channel, and returns the reception service.
        /// </summary>
        private static int Order(int barcode, string channel, string sex = "M", string normalType = null, string importType = null, string rate = null, bool frozen = false, bool validated = false)
        {
            // The person and the reception both take the barcode as their ID. REPLACE lets tests
            // reuse a barcode.
            Db.Exec("REPLACE INTO `persons` (`ID`, `NAME`, `BIRTHDATE`, `SEX`) VALUES (@p0, 'POPESCU ION', '1980-01-01', @p1)", barcode, sex);
            Db.Exec("REPLACE INTO `receptions` (`ID`, `FROZEN`, `PERSON_ID`, `BIRTHDATE`) VALUES (@p0, @p1, @p0, '1980-01-01')", barcode, frozen);
            Db.Exec("REPLACE INTO `services` (`ID`, `ABBR`) VALUES (@p0, 'GLICEMIE')", Item);
            Db.Exec("REPLACE INTO `measurementunits` (`ID`, `ABBR`) VALUES (@p0, 'mg/dL')", Item);
            // normalType sets NORMALV_LISTORTEXT, which chooses between the LIST ranges and the
            // TEXT values.
            Db.Exec("REPLACE INTO `serviceitems` (`ID`, `NAME`, `NORMALV_LISTORTEXT`, `MEASUREMENTUNITID`, `SERVICEID`) VALUES (@p0, 'Glucoza', @p1, @p0, @p0)", Item, normalType);
            Db.Exec("DELETE FROM `b_devicechanels` WHERE `ANALYSERID` = @p0", Device);
            // The single channel row maps the device's channel to the parameter. It also carries
            // the import type and conversion rate, which may be NULL.
            Db.Exec("INSERT INTO `b_devicechanels` (`ANALYSERID`, `PARAMETERID`, `CHANEL`, `RESULTIMPORTTYPE`, `CONVERSIONRATE`) VALUES (@p0, @p1, @p2, @p3, @p4)",
                Device, Item, channel, importType, rate);
            // Only one ordered service for the item is kept. The SELECT below then returns exactly
            // the row just inserted.
            Db.Exec("DELETE FROM `receptions_services` WHERE `SERVICE_ID` = @p0", Item);
            Db.Exec("INSERT INTO `receptions_services` (`RECEPTION_ID`, `SERVICE_ID`, `RESULTSVALIDATED`) VALUES (@p0, @p1, @p2)", barcode, Item, validated);
            return Convert.ToInt32(Db.Exec("SELECT `ID` FROM `receptions_services` WHERE `SERVICE_ID` = @p0", Item));
        }

        /// <summary>
        /// Loads the device as the main window does on Connect and saves as its OnResultsReceived does,
        /// after removing the earlier log entries of the barcodes.
        /// </summary>
        private static void Save(params ResultItem[] results)
        {
            foreach (ResultItem result in results)
            {
                // Earlier entries for each barcode are removed, so Log returns the one this save
                // writes.
                Db.Exec("DELETE FROM `logs` WHERE `LOG_SQLTEXT` LIKE CONCAT('%Patient ID: ', @p0, ',%')", result.PatientId);
            }
            // Only the side effect is needed: PrepareDevice sets the current device data before
            // SaveResult runs. The returned adapter is dropped.
            MainWindow.PrepareDevice(MainWindow.LoadDevices().Select("ID = " + Device).Single());
            SaveResults.SaveResult(results.ToList());
        }

        /// <summary>
        /// VALUE|UNIT|MINVALUE|MAXVALUE|VALUETEXT|ISBAD|DEVICEID of the saved result (NULL as "-").
        /// </summary>
        private static object ResultRow(int receptionService)
        {
            // MySQL's CONCAT_WS skips NULL arguments, so the limits go through IFNULL to keep
            // every field in place. The empty field in the expected rows is an empty VALUETEXT.
            // The method returns null when no result was saved.
            return Db.Exec("SELECT CONCAT_WS('|', `VALUE`, `UNIT`, IFNULL(`MINVALUE`, '-'), IFNULL(`MAXVALUE`, '-'), `VALUETEXT`, `ISBAD`, `DEVICEID`) " +
                "FROM `results` WHERE `RECEPTIONS_SERVICES_ID` = @p0 AND `SERVICEITEMS_ID` = @p1", receptionService, Item);
        }

        /// <summary>
        /// The log entry of the barcode.
        /// </summary>
        private static string Log(string barcode)
        {
            // Returns the text of the first matching entry, or null if the barcode has none.
            return (string)Db.Exec("SELECT `LOG_SQLTEXT` FROM `logs` WHERE `LOG_SQLTEXT` LIKE CONCAT('%Patient ID: ', @p0, ',%')", barcode);
        }
    }
}
