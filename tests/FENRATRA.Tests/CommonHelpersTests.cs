/*
 * Checks the shared helpers against fixed inputs with expected strings or numbers, one test per
 * helper family. Two tests change static state, ProgramType.PrgType for logging and
 * UserManager.CurrentUser for the status bar. Each puts the old value back in a finally block, so
 * other tests see it even when an assertion fails. The logger test also resets log4net so its file
 * appender releases the file before it is read. eGFR cases compare to four decimal places because
 * the expected values are rounded.
 */
using System;
using System.IO;
using System.Linq;
using FENRATRA.common;
using FENRATRA.common.Raports;
using FENRATRA.LabSettings;
using FENRATRA.Model;
using Xunit;

namespace FENRATRA.Tests
{
    /// <summary>
    /// 001's logging, text helpers, formatters, pack totals and eGFR equations. Expected values come from the
    /// rules in the code and, for eGFR, from the published equations.
    /// </summary>
    public class CommonHelpersTests
    {
        [Fact]
        public void Logger_WritesSetupFile_DebugAndInfoOnlyWhenLogIsUsed()
        {
            // A fresh name per run keeps this log apart from other runs and from files left in the
            // temp folder.
            string file = Path.Combine(Path.GetTempPath(), "fenratra-" + Guid.NewGuid().ToString("N") + ".log");
            // PrgType is static and its LogIsUsed decides whether debug and info lines are
            // written, so it is saved here and restored below.
            ProgramTypeDataPack saved = ProgramType.PrgType;
            try
            {
                Logger.Setup(file);
                ProgramType.PrgType = new ProgramTypeDataPack { ProgramTypeUsed = "Communicator", LogIsUsed = "YES" };
                Logger.Debug("debug-on");
                Logger.Info("info-on");
                // After this switch, debug and info must be dropped, but the Error call below is
                // still expected in the file together with its exception.
                ProgramType.PrgType = new ProgramTypeDataPack { ProgramTypeUsed = "Communicator", LogIsUsed = "NO" };
                Logger.Debug("debug-off");
                Logger.Info("info-off");
                Logger.Error("error-off", new InvalidOperationException("cauza"));
            }
            finally
            {
                ProgramType.PrgType = saved;
                // Closes the file and takes the appenders off again, so later tests do not log here.
                log4net.LogManager.ResetConfiguration();
            }

            // The file is read only after the reset above, once the appender has let go of it.
            string text = File.ReadAllText(file);
            Assert.Contains("DEBUG FENRATRA.common.Logger - debug-on", text);
            // The two spaces after INFO show that the layout pads the level to five characters.
            Assert.Contains("INFO  FENRATRA.common.Logger - info-on", text);
            Assert.Contains("ERROR FENRATRA.common.Logger - error-off", text);
            Assert.Contains("InvalidOperationException: cauza", text);
            Assert.DoesNotContain("debug-off", text);
            Assert.DoesNotContain("info-off", text);
        }

        [Fact]
        public void TextHelpers_SplitCutEscapeSkipAndClean()
        {
            // The last chunk holds whatever is left, so seven characters taken in threes give
            // chunks of 3, 3 and 1.
            Assert.Equal(new[] { "abc", "def", "g" }, "abcdefg".ChunksUpto(3));
            Assert.Empty("".ChunksUpto(3));
            Assert.Equal("Popes", "Popescu".Truncate(5));
            Assert.Equal("Pop", "Pop".Truncate(5));
            Assert.Null(((string)null).Truncate(5));
            // An ampersand is escaped even when it already starts an entity, so &amp; becomes
            // &amp;amp;, while double quotes are left unchanged.
            Assert.Equal("a &lt;b&gt; &amp;amp; \"c\"", "a <b> &amp; \"c\"".Escape());
            // The first argument is the indent depth in tabs, and the value is escaped inside the
            // element.
            Assert.Equal("\t\t<Nume>A&amp;B</Nume>", XmlUtils.GenerateXmlRow(2, "Nume", "A&B"));
            // With a count of 2, only the first element, "a", is dropped.
            Assert.Equal(new[] { "b", "c", "d", "e" }, SkipArrayElements.SkipFirstElements(new[] { "a", "b", "c", "d", "e" }, 2));
            // Trailing unit text is dropped and the number is read; text with no number in it
            // throws FormatException.
            Assert.Equal(12.5, NumericOperands.correctNumbers("12.5 kg"));
            Assert.Throws<FormatException>(() => NumericOperands.correctNumbers("mg"));
        }

        [Fact]
        public void Formatters_TranslateCodesIgnoringCase_AndPassUnknownCodesThrough()
        {
            // Codes match regardless of case, so "f" gives Femela, and an unmapped code such as X
            // is written unchanged.
            Assert.Equal("Mascul/Femela/X", string.Format(new FormatPetSex(), "{0}/{1}/{2}", "M", "f", "X"));
            Assert.Equal("Fără semnătură|Semnat cu card|Semnat pentru copil|Semnat fără card|Semnat cu adeverință|z",
                string.Format(new FormatSignedService(), "{0}|{1}|{2}|{3}|{4}|{5}", "n", "C", "k", "W", "a", "z"));
            // A null argument formats as an empty string.
            Assert.Equal("Bărbat/Femeie/Intersex/", string.Format(new FormatPersonSex(), "{0}/{1}/{2}/{3}", "m", "F", "I", null));
            Assert.Equal("Adaugare/Modificare/Activare/Inactivare/Stergere/archive",
                string.Format(new FormatProviders(), "{0}/{1}/{2}/{3}/{4}/{5}", "add", "EDIT", "activate", "Inactivate", "delete", "archive"));
            // Only whole codes are translated, so "valid" is not read as V and passes through
            // unchanged.
            Assert.Equal("Nevalidat/Validat/Refuzat/valid", string.Format(new FormatValidatedService(), "{0}/{1}/{2}/{3}", "N", "v", "r", "valid"));
        }

        [Fact]
        public void ChannelLists_SharedCodesGetEqualNewLists_UnknownCodeGetsEmptyList()
        {
            Assert.Equal(new[] { "Na", "K", "Cl", "Ca" }, specificChannelSet.ReturnChanelList(76));
            Assert.Equal(specificChannelSet.ReturnChanelList(13), specificChannelSet.ReturnChanelList(18));
            Assert.Equal(specificChannelSet.ReturnChanelList(58), specificChannelSet.ReturnChanelList(64));
            // Each call builds a new list, so a caller can change the one it gets without
            // affecting later calls.
            Assert.NotSame(specificChannelSet.ReturnChanelList(2), specificChannelSet.ReturnChanelList(2));
            Assert.Equal(17, specificChannelSet.ReturnChanelList(48).Count);
            Assert.Equal("TOTAL-AREA", specificChannelSet.ReturnChanelList(48).Last());
            // Codes without a list, negative ones included, give an empty list rather than null.
            Assert.Empty(specificChannelSet.ReturnChanelList(1));
            Assert.Empty(specificChannelSet.ReturnChanelList(-5));
        }

        [Fact]
        public void StatusBar_ShowsUserAndHighestRole()
        {
            User saved = UserManager.CurrentUser;
            try
            {
                UserManager.CurrentUser = new User { FullName = "Ion Pop", RSupervisor = true, RAdministrator = true };
                // When both Supervisor and Administrator are set, Supervisor is the level shown.
                Assert.Equal("Utilizator: Ion Pop    -    Nivel utilizator: Supervisor", GenerateStatusBarContent.GenerateStatusText());
                UserManager.CurrentUser = new User { FullName = "Ana Dan", RAdministrator = true };
                Assert.Equal("Utilizator: Ana Dan    -    Nivel utilizator: Administrator", GenerateStatusBarContent.GenerateStatusText());
                UserManager.CurrentUser = new User { FullName = "Eva Lup" };
                // With no role flag set, the level falls back to Utilizator.
                Assert.Equal("Utilizator: Eva Lup    -    Nivel utilizator: Utilizator", GenerateStatusBarContent.GenerateStatusText());
            }
            finally
            {
                UserManager.CurrentUser = saved;
            }
        }

        [Fact]
        public void UploadFileName_IsIdProgramAndHexKey()
        {
            // key = sex signature (M 555, F 565, I 575, other 0) + 3 * ID + birth year, in upper-case hex
            Assert.Equal("7LABA06", GenerateUploadFileName.GenerateFileName(1990, "M", 7, "LAB"));   // 555+21+1990 = 2566
            // The name is the ID, then the program code, then the key, with no separator or
            // padding: 2575 is 0xA0F, which gives 10, VET and A0F.
            Assert.Equal("10VETA0F", GenerateUploadFileName.GenerateFileName(1980, "F", 10, "VET")); // 565+30+1980 = 2575
            Assert.Equal("1LABA12", GenerateUploadFileName.GenerateFileName(2000, "I", 1, "LAB"));   // 575+3+2000 = 2578
            // An unknown sex code adds 0, so the key is 1996, which is 0x7CC.
            Assert.Equal("2LAB7CC", GenerateUploadFileName.GenerateFileName(1990, "X", 2, "LAB"));   // 0+6+1990 = 1996
        }

        [Fact]
        public void DateTexts_FollowFormatKeysAndRomanianMonthNames()
        {
            var date = new DateTime(2024, 3, 7, 9, 5, 1);

            // Month abbreviations are Romanian, and the given separator goes between day, month
            // and year.
            Assert.Equal("03-Mai-2024", DateOptions.ConvertDateToStringDDMonYYYY(new DateTime(2024, 5, 3), "-"));
            Assert.Equal("21 Noi. 2024", DateOptions.ConvertDateToStringDDMonYYYY(new DateTime(2024, 11, 21), " "));
            Assert.Equal("09/Iul/2023", DateOptions.ConvertDateToStringDDMonYYYY(new DateTime(2023, 7, 9), "/"));

            // In the format keys, ZZ is the day, LL the month number, AAAA the year and Luna the
            // full month name; ReportDate replaces the dashes with the separator and appends the
            // time with colons.
            Assert.Equal("2024-03-07 09:05:01", ReportFunctions.ReportDate(date, "AAAA-LL-ZZ", "-"));
            Assert.Equal("07 Martie 2024 09:05:01", ReportFunctions.ReportDate(date, "ZZ-Luna-AAAA", " "));
            // ReportDate has no case for this key order, so it returns an empty string.
            Assert.Equal("", ReportFunctions.ReportDate(date, "Luna-ZZ-AAAA", " "));
            // ReportDateWithoutHour accepts this key with spaces around the dashes and adds no
            // time part.
            Assert.Equal("Martie/07/2024", ReportFunctions.ReportDateWithoutHour(date, "Luna - ZZ - AAAA", "/"));
            Assert.Equal("2024.07.03", ReportFunctions.ReportDateWithoutHour(date, "AAAA-ZZ-LL", "."));
            Assert.Equal("03_07_2024", ReportFunctions.ReportDateNoTime(date, "LL-ZZ-AAAA", "_"));
            Assert.Equal("2024 Martie 07", ReportFunctions.ReportDateNoTime(date, "AAAA-Luna-ZZ", " "));
            Assert.Equal("Decembrie", ReportFunctions.ConvertMonth2Text4graph(12));
            Assert.Equal("", ReportFunctions.ConvertMonth2Text4graph(13));
            Assert.Equal("August", ReportFunctions.MonthText(new DateTime(2024, 8, 31)));
        }

        [Fact]
        public void Value2Text_SpellsHigherGroupsAndSkipsZeroGroups()
        {
            // hundreds digit 2 reads "doua" + "sute", tens digit 2 "doua" + "zeci"; a tens digit of 1 with units 0 reads "zece"
            Assert.Equal("douasutecincisprazece", Value2Text.ConvertOnevalue("215"));
            Assert.Equal("douazecisicinci", Value2Text.ConvertOnevalue("25"));
            Assert.Equal("douasutecincizeci", Value2Text.ConvertOnevalue("250"));
            // The zero groups are skipped, and this group reads "doi" with "miliarde", not the
            // "doua" used for hundreds above.
            Assert.Equal("doimiliardezece", Value2Text.ConvertOnevalue("2000000010"));
            // 1,000,003,000,000 has a zero miliarde group between its two nonzero groups, and that
            // group is left out of the text.
            Assert.Equal("unbiliardetreimilioane", Value2Text.ConvertOnevalue("1000003000000"));
        }

        [Fact]
        public void AnalysisPacksTotal_PricesAPackOfBothPayersAtEachPayersPrice()
        {
            var totals = new FENRATRA.common.Reception.AnalysisPacksTotal();
            // A pack paid by both payers counts in both totals, each at its own price: 100 for the
            // company and 40 for the person, with no split.
            totals.AnaysisPackList[1] = new FENRATRA.common.Reception.AnalysisPackData { PaidByCompany = true, PaidByPerson = true, CompanyPrice = 100, PersonPrice = 40 };
            Assert.Equal(100m, totals.TotalCompanyPrice);
            Assert.Equal(40m, totals.TotalPersonPrice);
        }

        [Fact]
        public void EGFR_CkdEpiAndCockcroftGault_MatchPublishedEquations()
        {
            // CKD_EPI2021_*: 142 x min(Scr/k,1)^a x max(Scr/k,1)^-1.200 x 0.9938^age (x1.012 F), no race factor
            Assert.Equal(69.231128, eRFGCalculate.CKD_EPI2021_CONV("1.2", 60, "M", false), 4);
            Assert.Equal(121.519342, eRFGCalculate.CKD_EPI2021_CONV("0.5", 40, "F", true), 4);
            // 106.104 µmol/L divided by 88.42 is 1.2 mg/dL, so the SI form matches the CONV case
            // above.
            Assert.Equal(69.231128, eRFGCalculate.CKD_EPI2021_SI("106.104", 60, "M", false), 4);
            // CKD_EPI2012_*: 135 x min(Scr/k,1)^a x max(Scr/k,1)^-0.601 x 0.995^age (x0.969 F, x1.08 black), cystatin terms 1
            Assert.Equal(114.271702, eRFGCalculate.CKD_EPI2012_CONV("0.6", 50, "M", false), 4);
            Assert.Equal(65.580984, eRFGCalculate.CKD_EPI2012_CONV("1.4", 70, "F", true), 4);
            // CKD_EPI2009_*: 141 x min(Scr/k,1)^a x max(Scr/k,1)^-1.209 x 0.993^age (x1.018 F)
            Assert.Equal(52.652951, eRFGCalculate.CKD_EPI2009_CONV("1.2", 50, "F"), 4);
            Assert.Equal(134.918056, eRFGCalculate.CKD_EPI2009_CONV("0.6", 30, "M"), 4);
            // Cockcroft-Gault: (140 - age) x weight / (72 x Scr) (x0.85 F)
            Assert.Equal(66.111111, eRFGCalculate.CG_CONV("1.0", 70, 60, "F"), 4);
            // 176.84 / 88.42 = 2.0 mg/dL, and (140 − 40) × 80 / (72 × 2.0) ≈ 55.56.
            Assert.Equal(55.555556, eRFGCalculate.CG_SI("176.84", 80, 40, "M"), 4);
        }

        [Fact]
        public void EGFR_Mdrd_RaisesAgeToMinus0203()
        {
            // 175 x Scr^-1.154 x age^-0.203 (x0.742 F, x1.212 black)
            Assert.Equal(42.930956, eRFGCalculate.MDRD_CONV("1.5", 60, "F", true), 4);
            // 132.63 µmol/L is 1.5 mg/dL after dividing by 88.42, the same creatinine as the case
            // above, here for a man with no race factor.
            Assert.Equal(47.737979, eRFGCalculate.MDRD_SI("132.63", 60, "M", false), 4);
        }
    }
}
