/*
 * Exercises the shared library's database-backed loaders against a live MySQL laboratory database.
 * Most tests first write their own rows, either through Db.Exec or through DBModule itself. They
 * then call a loader and check what it left in a process-wide manager object such as
 * CompanyDecontDataManager, PriceListManager or EmailManager. Fixed IDs in the 9100 and 9200
 * ranges are cleared or replaced before use, and GUID-suffixed text tells each run's rows apart.
 * All of this state is static, so the tests depend on the assembly-wide setting in Db.cs that
 * turns off parallel runs.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using FENRATRA.common;
using FENRATRA.common.Cache;
using FENRATRA.Commons.Raports.emailSendingData;
using FENRATRA.Commons.Reports;
using FENRATRA.Model;
using Xunit;

namespace FENRATRA.Tests
{
    /// <summary>
    /// 001's database jobs on rows each test writes into fenratra_lab (and license_db).
    /// </summary>
    public class CommonDataTests
    {
        public CommonDataTests()
        {
            // Db.Init has an empty body, and the call only forces Db's static constructor to run.
            // That constructor copies the App.config connection settings into
            // DBdataManager.databaseconnect before DBModule's static initialisers read them.
            Db.Init();
        }

        [Fact]
        public void SmartLabsDatabase_ScriptWritesRowThatQueryReadsBack()
        {
            DBdata lab = DBdataManager.databaseconnect;
            // The SmartLabs connection is pointed at the same laboratory database, which lets its
            // separate script and query path be tested without a second server. A new DBdata is
            // built from lab's values instead of reusing that object.
            SLDBdataManager.databaseconnect = new DBdata { Host = lab.Host, UserName = lab.UserName, PassWord = lab.PassWord, DataBaseName = lab.DataBaseName };
            string text = "smartlabs " + Guid.NewGuid();

            // A null return means success. The out id is expected to be the new row's
            // auto-increment ID, and the query below uses it to read back exactly this row.
            string error = DBModule.ExecuteSmartLabsScript("INSERT INTO `modificationlog` (`MODULE`, `DESCRIPTION`, `MODIFIEDBY`) VALUES ('SL', '" + text + "', '3')", out long id);
            DataTable table = DBModule.ExecuteSmartLabsQuery("SELECT `MODULE`, `DESCRIPTION` FROM `modificationlog` WHERE `ID` = '" + id + "'");

            Assert.Null(error);
            Assert.Equal("SL", table.Rows[0]["MODULE"]);
            Assert.Equal(text, table.Rows[0]["DESCRIPTION"]);
            // A failing statement is expected to return the server's error text instead of
            // throwing, so the test only looks for the table name inside it.
            Assert.Contains("nosuchtable", DBModule.ExecuteSmartLabsScript("DELETE FROM `nosuchtable`"));
        }

        [Fact]
        public void SupportDatabase_WebScriptWritesTicketThatWebQueryReadsBack()
        {
            string title = "tichet " + Guid.NewGuid();

            string error = DBModule.ExecuteWebScript("INSERT INTO `bugTasks` (`CLIENTID`, `TITLE`, `SHORT`) VALUES ('5', '" + title + "', 'nu porneste')", out long id);
            DataTable table = DBModule.ExecuteWebQuery("SELECT `CLIENTID`, `TITLE`, `STATUS` FROM `bugTasks` WHERE `ID` = '" + id + "'");

            Assert.Null(error);
            // STATUS is not in the INSERT, so the expected value comes from the database side. The
            // test also expects CLIENTID, inserted as the quoted '5', to come back as an integer.
            Assert.True(id > 0);
            Assert.Equal(5, table.Rows[0]["CLIENTID"]);
            Assert.Equal(title, table.Rows[0]["TITLE"]);
            Assert.Equal("NOU", table.Rows[0]["STATUS"]);
        }

        [Fact]
        public void LoadCompanyData_ReadsFlagsOfTheProgramsPayer_AndClearsThemWithoutPayer()
        {
            // REPLACE keeps these rows the same across reruns. Partner 9202's flags are the exact
            // inverse of 9201's, so mixing up the two partners would fail every position of the
            // comparison.
            Db.Exec("REPLACE INTO `partners` (`ID`, `MUSTCNP`, `MUSTDIAG`, `MUSTSENDINGTICKETDATA`, `MUSTSPECIALPRICE`, `RESPECTNORMS`) VALUES (9201, 1, 0, 1, 0, 1)");
            Db.Exec("REPLACE INTO `partners` (`ID`, `MUSTCNP`, `MUSTDIAG`, `MUSTSENDINGTICKETDATA`, `MUSTSPECIALPRICE`, `RESPECTNORMS`) VALUES (9202, 0, 1, 0, 1, 0)");
            // The human and pet ticket payers are set to different partners, so the LAB and VETLAB
            // loads below can be told apart by their flags.
            SendingTicketDataManager.TicketData = new sendingTicketData { payerID = 9201 };
            PetSendingTicketDataManager.TicketData = new petsendingTicketData { payerID = 9202 };

            ReceptionOperations.ReceptionData = new ReceptionOperation { ProgramType = "LAB" };
            Assert.True(SendingCompanyData.LoadCompanyData(9201));
            CompanyDecontData lab = CompanyDecontDataManager.CompanyDecont;
            Assert.Equal(new[] { true, false, true, false, true }, new[] { lab.MustHaveCNP, lab.MustHaveDiagnostic, lab.MustHaveTicketData, lab.MustHaveSpecialPrice, lab.MustRespectNorms });

            ReceptionOperations.ReceptionData = new ReceptionOperation { ProgramType = "VETLAB" };
            Assert.True(SendingCompanyData.LoadCompanyData(9202));
            CompanyDecontData vet = CompanyDecontDataManager.CompanyDecont;
            Assert.Equal(new[] { false, true, false, true, false }, new[] { vet.MustHaveCNP, vet.MustHaveDiagnostic, vet.MustHaveTicketData, vet.MustHaveSpecialPrice, vet.MustRespectNorms });

            // Partner 0 is expected to load successfully but clear all five flags; new bool[5] is
            // five false values.
            Assert.True(SendingCompanyData.LoadCompanyData(0));
            CompanyDecontData none = CompanyDecontDataManager.CompanyDecont;
            Assert.Equal(new bool[5], new[] { none.MustHaveCNP, none.MustHaveDiagnostic, none.MustHaveTicketData, none.MustHaveSpecialPrice, none.MustRespectNorms });
        }

        [Fact]
        public void SearchPriceListIDs_FindsListsCoveringTheDate_WithEachListsCardDiscountAndHarvestValues()
        {
            // Deleting before inserting leaves exactly these rows for the two list IDs. List 9101
            // has PARTNERID 0 and serves as the person list, list 9102 belongs to company 9100,
            // and both cover the same year.
            Db.Exec("DELETE FROM `pricelists` WHERE `ID` IN (9101, 9102)");
            Db.Exec("DELETE FROM `fcardprocent` WHERE `CARDSETID` = 9150");
            Db.Exec("DELETE FROM `systempricelist` WHERE `PRICELISTID` IN (9101, 9102)");
            Db.Exec("INSERT INTO `pricelists` (`ID`, `PARTNERID`, `FROMDATE`, `TODATE`) VALUES (9101, 0, '2091-01-01', '2091-12-31'), (9102, 9100, '2091-01-01', '2091-12-31')");
            Db.Exec("INSERT INTO `fcardprocent` (`CARDSETID`, `PRICELISTID`, `VALUE`) VALUES (9150, 9101, 10), (9150, 9102, 15)");
            Db.Exec("INSERT INTO `systempricelist` (`PRICELISTID`, `HARVESTLABVALUE`, `HARVESTCABVALUE`) VALUES (9101, 12.50, 20.00), (9102, 7.00, 9.50)");

            // The date is the last day of the lists, so the TODATE bound is expected to be
            // inclusive. Card set 9150 gives a discount of 10 on list 9101 and 15 on list 9102.
            Assert.True(LoadPriceListID.SearchPriceListIDs(9100, new DateTime(2091, 12, 31), 9150));
            PriceListData both = PriceListManager.PriceList;
            Assert.Equal(new[] { 9101, 9102, 10, 15 }, new[] { both.person, both.company, both.personFCardProcent, both.CompanyFCardProcent });
            // The person harvest values (12.50, 20.00) come from list 9101's row, and the company
            // harvest values (7.00, 9.50) come from list 9102's row.
            Assert.Equal(new[] { 12.50m, 20.00m, 7.00m, 9.50m }, new[] { both.PersRecLab, both.PersRecCab, both.CompRecLab, both.CompRecCab });

            // No company and no card: only the person list, no discounts.
            Assert.True(LoadPriceListID.SearchPriceListIDs(0, new DateTime(2091, 1, 1), 0));
            PriceListData person = PriceListManager.PriceList;
            // On the first day, with no company and no card, list 9101 is still found with its
            // harvest values, and every company and discount field falls back to 0.
            Assert.Equal(new[] { 9101, 0, 0, 0 }, new[] { person.person, person.company, person.personFCardProcent, person.CompanyFCardProcent });
            Assert.Equal(new[] { 12.50m, 20.00m, 0m, 0m }, new[] { person.PersRecLab, person.PersRecCab, person.CompRecLab, person.CompRecCab });
        }

        [Fact]
        public void ReadEmailData_LoadsCompanyMailSettings_OnlyWhenAllAreFilledIn()
        {
            // Parameters @p0 to @p5 fill six settings in order. The port is stored as the text
            // "587" and is expected back as that same string.
            Db.Exec("UPDATE `mycompany` SET `MAILADDRESS` = @p0, `SENDERNAME` = @p1, `SMTPSERVER` = @p2, `MAILU` = @p3, `MAILP` = @p4, `MAILPORT` = @p5, `USEMAILSSL` = 1 WHERE `ID` = 1",
                "lab@example.ro", "Laborator", "127.0.0.1", "lab", "parola", "587");

            Assert.True(LoadSendingEmaiData.ReadEmailData());
            EmailData mail = EmailManager.CurrentEmailData;
            Assert.Equal(new[] { "lab@example.ro", "Laborator", "127.0.0.1", "lab", "parola", "587" },
                new[] { mail.emailAddress, mail.from, mail.host, mail.userName, mail.password, mail.emailPort });
            Assert.True(mail.enableSsl);

            // Blanking only the password makes the load fail. Assert.Same then shows that the
            // EmailData object from before stays published and is not replaced by a partial one.
            Db.Exec("UPDATE `mycompany` SET `MAILP` = '' WHERE `ID` = 1");
            Assert.False(LoadSendingEmaiData.ReadEmailData());
            Assert.Same(mail, EmailManager.CurrentEmailData);
        }

        [Fact]
        public void WiretModuleStartToLog_WritesUserModuleAndThisMachine()
        {
            // The "N" format writes the GUID without dashes, and its first 8 characters make a
            // module name this run can query for.
            string module = "modul-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // CurrentUser is process-wide, so the fake user with ID 42 is put back in finally;
            // otherwise later tests would see it.
            User saved = UserManager.CurrentUser;
            UserManager.CurrentUser = new User { ID = 42 };
            try
            {
                // The caller wraps the module name in single quotes, while the query below matches
                // it unquoted, so the argument is expected to reach the stored row with its quotes
                // stripped.
                WriteModuleLogData.WiretModuleStartToLog("'" + module + "'");
            }
            finally
            {
                UserManager.CurrentUser = saved;
            }

            DataTable row = DBModule.ExecuteQuery("SELECT `USERID`, `MACADDRESS`, `LOCALIP` FROM `moduleloadlog` WHERE `MODULE` = '" + module + "'");
            Assert.Equal(42, row.Rows[0]["USERID"]);
            Assert.Equal(commonFunctions.GetMacAddress(), row.Rows[0]["MACADDRESS"]);
            Assert.Equal(commonFunctions.GetLocalIPAddress(), row.Rows[0]["LOCALIP"]);
            // Beyond matching the helper, the stored local IP must parse as an IPv4 (InterNetwork)
            // address.
            Assert.Equal(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.IPAddress.Parse((string)row.Rows[0]["LOCALIP"]).AddressFamily);
        }

        [Fact]
        public void LoadRaportBaseData_SizesShownImages_LightensBackground_AndLeavesHiddenOnesEmpty()
        {
            string source = "test-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The settings show the logo at height 60, put the first-page logo ('PRE') at height
            // 40, hide the summary, and show the background at transparency 40. The images are
            // tiny solid PNGs stored as base64 text, so every size asserted below comes from the
            // loader's resizing.
            Db.Exec("INSERT INTO `raportsettings` (`SOURCENAME`, `TITLE`, `LOGO`, `HASLOGO`, `LOGOSHOW`, `LOGOHEIGHT`, `FIRSTPAGELOGOSHOW`, `FIRSTPAGELOGOHEIGHT`, " +
                "`SUMMARYSHOW`, `SUMMARYTEXT`, `BACKGROUNDIMAGE`, `HASBACKGROUND`, `BGSHOW`, `BGTRANSPARENCY`) " +
                "VALUES (@p0, 'Buletin de analize', @p1, 1, 'SHOW', '60', 'PRE', '40', 'HIDE', @p2, @p3, 1, 'SHOW', '40')",
                source, Base64Png(Color.Red), @"{\rtf1\ansi Rezultate {\b validate}.}", Base64Png(Color.Black));

            ImageFunctions.ReportBaseData data = ImageFunctions.LoadRaportBaseData(source);

            using (var header = new Bitmap(new MemoryStream(data.HeaderImage)))
            using (var firstPage = new Bitmap(new MemoryStream(data.FPHeaderImage)))
            using (var background = new Bitmap(new MemoryStream(data.BackGroundImage)))
            {
                // The shown logos are stretched to 740 pixels wide at their configured heights,
                // and the background to 750x845. The red centre pixel shows the logo content
                // survived the scaling.
                Assert.Equal(new Size(740, 60), header.Size);
                Assert.Equal(Color.Red.ToArgb(), header.GetPixel(370, 30).ToArgb());
                Assert.Equal(new Size(740, 40), firstPage.Size);
                Assert.Equal(new Size(750, 845), background.Size);
                // transparency 40 -> 250 * 40 / 100 = 100 added to each channel of black
                Assert.InRange(background.GetPixel(375, 422).R, 98, 102);
            }
            // A hidden summary reports height 0. Its image is expected to be a 65536-byte buffer
            // of zeros, not null.
            Assert.Equal(new[] { 60, 40, 0 }, new[] { data.HeaderImageHeight, data.FPHeaderImageHeight, data.SummaryImageHeight });
            Assert.Equal(new byte[65536], data.SummaryImage);
            Assert.Equal("Buletin de analize", data.title);
            // The RTF in SUMMARYTEXT is still converted to HTML even though the summary is hidden,
            // with bold text becoming <strong>.
            Assert.Contains("Rezultate <strong>validate</strong>.", data.SummaryText);
            // No note column was inserted, and NoteText comes back as an empty string, not null.
            Assert.Equal("", data.NoteText);
        }

        [Fact]
        public void CacheObjects_FromRows_CompareByKeyAndName_AndUnsetTicketsShareThePlaceholder()
        {
            var table = new DataTable();
            table.Columns.Add("ID");
            table.Columns.Add("CODE");
            table.Columns.Add("NAME");
            table.Columns.Add("DESCRIPTION");
            // The columns are untyped, and DESCRIPTION holds DBNull. The same row feeds three
            // constructors that read different columns from it.
            DataRow row = table.Rows.Add("7", "RO", "Romania", DBNull.Value);

            var partner = new PartnerForDecont(row);
            var country = new Country(row);
            var status = new InsuredStatus(row);
            // Partner and Country take their name from NAME. The expected empty status name shows
            // that InsuredStatus reads DESCRIPTION instead, with DBNull turned into "".
            Assert.Equal(new[] { "7", "Romania", "RO", "Romania", "RO", "" }, new[] { partner.Id, partner.Name, country.Code, country.Name, status.Code, status.Name });
            // Equality compares both key and name. A partner built from ticket data with payerID 7
            // and the same name equals the row-built one, while a different name breaks equality.
            Assert.Equal(partner, new PartnerForDecont(new sendingTicketData { payerID = 7, payerName = "Romania" }));
            Assert.NotEqual(partner, new PartnerForDecont(new sendingTicketData { payerID = 7, payerName = "Alt nume" }));

            // The pet ticket's harvest point name is expected to be ignored when no point is set,
            // so both unset tickets map to the same placeholder.
            Assert.Equal(new HarvestPointLab(new sendingTicketData()), new HarvestPointLab(new petsendingTicketData { HarvestPointName = "ignorat" }));
            // A code of "0" or an empty code is expected to give the placeholder with code "0" and
            // an empty name, dropping the name that was supplied.
            Assert.Equal(new Country { Code = "0", Name = "" }, new Country(new sendingTicketData { NationalCardCountry = "0", NationalCardCountryName = "x" }));
            Assert.Equal(new InsuredType { Code = "0", Name = "" }, new InsuredType(new PatientDataPack { ITypeCode = "", ITypeText = "Salariat" }));
        }

        /// <summary>
        /// Returns the base64 text of a 4x2 solid-colour PNG as UTF-8 bytes. That is the form in
        /// which the loader is expected to find images in the LOGO and BACKGROUNDIMAGE columns.
        /// </summary>
        private static byte[] Base64Png(Color color)
        {
            using (var bitmap = new Bitmap(4, 2))
            using (var stream = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(color);
                }
                bitmap.Save(stream, ImageFormat.Png);
                return Encoding.UTF8.GetBytes(Convert.ToBase64String(stream.ToArray()));
            }
        }
    }
}
