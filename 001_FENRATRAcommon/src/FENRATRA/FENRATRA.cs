/*
 * Maps short stored codes to display words through three custom formatters, declares plain data
 * classes for users, permission flags and connection settings, returns the fixed channel-name list
 * for an analyzer device code, and shows a Crystal Reports document in a borderless preview form.
 * The formatters plug into .NET composite formatting: String.Format asks the provider for an
 * ICustomFormatter and then calls its Format for each argument. The model classes hold state only
 * and have no logic. The preview form needs its ReportSource set before it is shown, because the
 * viewer reads it only once, when the form's Shown event fires.
 */
using FENRATRA.common;
using FENRATRA.LabSettings;
using FENRATRA.Model;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;
using System.Drawing;

namespace FENRATRA
{
    /// <summary>
    /// Formats a sex code as a display word, so that String.Format(new FormatPersonSex(), "{0}",
    /// "F") gives "Femeie". One instance is both the provider and the formatter it hands out.
    /// </summary>
    public class FormatPersonSex : ICustomFormatter, IFormatProvider
    {
        /// <summary>
        /// Hands itself back only when asked for an ICustomFormatter. The null returned for any
        /// other type, such as number-format info, makes the caller fall back to its default
        /// formatting.
        /// </summary>
        public object GetFormat(Type formatType)
        {
            if (formatType == typeof(ICustomFormatter))
            {
                return this;
            }
            return null;
        }
        /// <summary>
        /// The format string and the provider argument are ignored, so "{0}" and "{0:X}" give the
        /// same text; only the value of arg decides the result.
        /// </summary>
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg == null)
            {
                return string.Empty;
            }
            else
            {
                // The code is lowered before matching, so "M" and "m" both give "Bărbat".
                // Non-string arguments go through ToString() first.
                switch (arg.ToString().ToLower())
                {
                    case "m":
                        return "Bărbat";
                    case "f":
                        return "Femeie";
                    case "i":
                        return "Intersex";
                    // Any other value is passed through unchanged in its original case, for
                    // example "X" stays "X" and an empty string stays empty.
                    default:
                        return arg.ToString();
                }
            }
        }
    }

    /// <summary>
    /// Turns an action keyword into its display word through the same provider-and-formatter
    /// pattern, for example "EDIT" gives "Modificare".
    /// </summary>
    public class FormatProviders : ICustomFormatter, IFormatProvider
    {
        public object GetFormat(Type formatType)
        {
            if (formatType == typeof(ICustomFormatter))
            {
                return this;
            }
            return null;
        }
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg == null)
            {
                return string.Empty;
            }
            else
            {
                // Matching ignores case. Whole keywords only: "add" matches, but "added" falls to
                // the default and is returned as written.
                switch (arg.ToString().ToLower())
                {
                    case "add":
                        return "Adaugare";
                    case "edit":
                        return "Modificare";
                    case "activate":
                        return "Activare";
                    case "inactivate":
                        return "Inactivare";
                    case "delete":
                        return "Stergere";
                    default:
                        return arg.ToString();
                }
            }
        }
    }

    /// <summary>
    /// Turns a one-letter validation status into its display word the same way, so "v" or "V" gives
    /// "Validat".
    /// </summary>
    public class FormatValidatedService : ICustomFormatter, IFormatProvider
    {
        public object GetFormat(Type formatType)
        {
            if (formatType == typeof(ICustomFormatter))
            {
                return this;
            }
            return null;
        }
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg == null)
            {
                return string.Empty;
            }
            else
            {
                // A null argument gives an empty string (checked above). An unknown letter, or a
                // longer text such as "val", is returned unchanged.
                switch (arg.ToString().ToLower())
                {
                    case "n":
                        return "Nevalidat";
                    case "v":
                        return "Validat";
                    case "r":
                        return "Refuzat";
                    default:
                        return arg.ToString();
                }
            }
        }
    }
}

namespace FENRATRA.Model
{
    /// <summary>
    /// Holds a user's identity, display name and a long set of independent true/false switches. All
    /// of them are plain auto-properties with no checks, so a new User starts with every flag
    /// false, ID 0 and the strings null until the caller fills them. No property depends on another
    /// here.
    /// </summary>
    public class User
    {
        public int ID { get; set; }
        public string UNAME { get; set; }
        public string FullName { get; set; }

        public bool RSupervisor { get; set; }
        public bool RAdministrator { get; set; }

        public bool RReceptions { get; set; }
        public bool RReports { get; set; }
        public bool RSetting { get; set; }
        public bool RUtilities { get; set; }

        public bool RSetAnalysis { get; set; }
        public bool RSetParameter { get; set; }
        public bool RSetPrice { get; set; }
        public bool RSetNormalvalues { get; set; }
        public bool RSetProbestatus { get; set; }
        public bool RSetProbetype { get; set; }
        public bool RSetGrAnalisys { get; set; }
        public bool RSetGrCNAS { get; set; }
        public bool RSetGrRez { get; set; }
        public bool RSetRass { get; set; }
        public bool RSetSpCode { get; set; }
        public bool RSetMU { get; set; }
        public bool RSetParteners { get; set; }
        public bool RSetRegisters { get; set; }
        public bool RSetSendDr { get; set; }
        public bool RSetOwnDr { get; set; }
        public bool RSetReports { get; set; }
        public bool RSetCons { get; set; }
        public bool RSetDecontType { get; set; }
        public bool RSetDeviceType { get; set; }
        public bool RSetDevices { get; set; }
        public bool RSetBarcodePrint { get; set; }
        public bool RSetECR { get; set; }
        public bool RSetQCDevice { get; set; }
        public bool RSetMycomp { get; set; }
        public bool RSetUsers { get; set; }
        public bool RSetQC { get; set; }
        public bool RSetHarvestPoint { get; set; }
        public bool RSetQCSerums { get; set; }
        public bool RSetInvoice { get; set; }
        public bool RSetDataToNet { get; set; }

        public bool RUtilsECR { get; set; }
        public bool RUtilsBCPrint { get; set; }
        public bool RUtilImportNomenclator { get; set; }
        public bool RUtilImportNersonalizare { get; set; }

        public bool RRepWorklist { get; set; }
        public bool RRepCent { get; set; }
        public bool RRepRegister { get; set; }
        public bool RRepStatistics { get; set; }
        public bool RRepRap { get; set; }
        public bool RRepDesf { get; set; }
        public bool RRepOrder { get; set; }
        public bool RRepPRiceList { get; set; }
        public bool RRepDrStatistics { get; set; }
        public bool RRepQC { get; set; }
        public bool RRepLog { get; set; }

        public bool RRecLab { get; set; }
        public bool RRecEco { get; set; }
        public bool RRecRad { get; set; }
        public bool RRecVet { get; set; }
        public bool RRecQC { get; set; }
        public bool RRecUploadResults { get; set; }

        public bool RSetSignPad { get; set; }
        public bool RSetFidelityCard { get; set; }
        public bool RSetInvoiceBlocks { get; set; }
        public bool RSetReportLanguages { get; set; }
        public bool RSetCurrency { get; set; }

        /// <summary>
        /// These three flags sit among the permission switches, but their names carry no R prefix;
        /// like the rest, they are only stored here.
        /// </summary>
        public bool AllowMultipleScreens { get; set; }
        public bool StartModuleMaximized { get; set; }
        public bool DoubleClickEdit { get; set; }

        public bool RSetSendingDr { get; set; }
        
        public bool REditResults { get; set; }
        public bool RValidateResults { get; set; }
        public bool RValidateResultsEco { get; set; }
        public bool RValidateResultsRad { get; set; }

        public bool RPrintPatientOrder { get; set; }
        public bool RPrintPatientResult { get; set; }
        public bool RSendPatientResultOnMail { get; set; }
        public bool RSetPatientProbeStatus { get; set; }
        public bool RUnifyReceptions { get; set; }
        public bool RPrintOnEcr { get; set; }
        public bool RUndeleteReceptions { get; set; }
        public bool RModifyPersondata { get; set; }
        public bool RModifyReceptionDate { get; set; }
        public bool RAharvestPoints { get; set; }

        public bool RSupraValidate { get; set; }
        public bool RSupraValidateEco { get; set; }
        public bool RSupraValidateRad { get; set; }
        
        /// <summary>
        /// The only text-valued setting in the class, with no restriction on its value and null by
        /// default.
        /// </summary>
        public string CheckType { get; set; }
        
        public bool RSetPredefinetComments { get; set; }

        public bool ShowHints { get; set; }
        public bool UnreadedSystemMessages { get; set; }
        public bool UnreadedUserMessages { get; set; }
        
        public bool RSetAnalysisPack { get; set; }

        public bool RSetCabPrice { get; set; }
        public bool RSetMessages { get; set; }
        public bool RSetDelivers { get; set; }
        public bool RSetOrderBlock { get; set; }
        public bool RSetMedGroups { get; set; }
        public bool RSetMedServices { get; set; }
        public bool RSetMedCab { get; set; }
        public bool RSetMedPersonnel { get; set; }
        

        public bool RSetCabPredefinedtexts { get; set; }

        public bool RMedAttachFiles { get; set; }
        public bool RMedConvertToConsult { get; set; }
        public bool RMedSpiroResult { get; set; }
        public bool RMedGlassReceipt { get; set; }
        public bool RMedAbdominalEco { get; set; }
        public bool RMedChildConsult { get; set; }
        public bool RMedORLConsult { get; set; }
        public bool RMedSTomaConsult { get; set; }
        public bool RMedHeartEco { get; set; }
        public bool RMedHeartConsult { get; set; }
        public bool RMedPregnantConsult { get; set; }
        public bool RMedMedLetter { get; set; }

        public bool RMedSpiroResultPrint { get; set; }
        public bool RMedGlassReceiptPrint { get; set; }
        public bool RMedAbdominalEcoPrint { get; set; }
        public bool RMedChildConsultPrint { get; set; }
        public bool RMedORLConsultPrint { get; set; }
        public bool RMedSTomaConsultPrint { get; set; }
        public bool RMedHeartEcoPrint { get; set; }
        public bool RMedHeartConsultPrint { get; set; }
        public bool RMedPregnantConsultPrint { get; set; }
        public bool RMedMedLetterPrint { get; set; }

        public bool StartingOnlySupervisor { get; set; }
    }

    /// <summary>
    /// Carries only a user's ID, login name and full name, with none of the flags of User.
    /// </summary>
    public class ComUser
    {
        public int ID { get; set; }
        public string UNAME { get; set; }
        public string FullName { get; set; }
    }

    /// <summary>
    /// Same identity fields as ComUser plus LoginOK, which stays false until a caller sets it.
    /// </summary>
    public class superUser
    {
        public int ID { get; set; }
        public string UNAME { get; set; }
        public string FullName { get; set; }
        public bool LoginOK { get; set; }
    }

    /// <summary>
    /// Groups the values needed to reach a database: host, account, password and database name,
    /// plus a client label. It does no validation and opens no connection by itself.
    /// </summary>
    public class DBdata
    {
        public string ClientName { get; set; }
        public string Host { get; set; }
        public string UserName { get; set; }
        public string PassWord { get; set; }
        public string DataBaseName { get; set; }
    }

    /// <summary>
    /// Wraps a single outcome flag, false until set.
    /// </summary>
    public class SMSLogInSuccessfull
    {
        public bool LoginSuccessfull { get; set; }
    }

}

namespace FENRATRA.LabSettings
{
    /// <summary>
    /// Non-static class whose one member is static, so it is used without creating an instance.
    /// </summary>
    public class specificChannelSet
    {
        /// <summary>
        /// Looks up the fixed, ordered list of channel names for an analyzer device code. Each call
        /// builds a new list, so a caller may add to or sort its copy without changing what later
        /// calls return. For example, ReturnChanelList(15) returns 11 names starting with "URO",
        /// and ReturnChanelList(5) returns an empty list.
        /// </summary>
        public static List<string> ReturnChanelList(int DeviceCode)
        {

            // This empty list is what any code without a case below returns, so callers get an
            // empty list for an unknown device, never null.
            List<string> vSpecificChannels = new List<string>();

            switch (DeviceCode)
            {
                // Stacked case labels share one list: codes 2 and 4 both return the same 11 names.
                case 2:
                case 4:
                    //channel list for Mindray BS200E
                    vSpecificChannels = new List<string>() { "Bil", "Ubg", "Ket", "Asc", "Glu", "Pro", "Ery", "pH", "Nit", "Leu", "SG" };
                    break;
                case 3:
                    // channel list for Mindray BC3000Plus
                    vSpecificChannels = new List<string>() { "WBC", "LYM#", "LYM%", "MON#", "MON%", "NEU#", "NEU%", "EOS#", "EOS%", "BAS#", "BAS%", "ALY#", "ALY%", "LIC#", "LIC%", "RBC", "HGB", "HCT", "MCV", "MCH", "MCHC", "RDW", "PLT", "MPV" };
                    break;
                case 6:
                    // channel list for Oblereln Dorvinia LH750
                    vSpecificChannels = new List<string>() { "WBC", "LYMPH#", "LYMPH%", "MONO#", "MONO%", "NEUT#", "NEUT%", "EO#", "EO%", "BASO#", "BASO%", "RBC", "HGB", "HCT", "MCV", "MCH", "MCHC", "RDW-SD", "RDW-CV", "PLT", "MPV", "PDW", "P-LCR", "Blasts", "Immature_Gran", "NRBC", "Left_Shift", "Atypical_Lympho", "Abn_Lympho", "RBC_Agglutination", "Iron_Deficiency", "Turbidity/HGB_Interference", "HGB_Defect", "Fragments", "PLT_Clumps" };
                    break;
                case 8:
                    // channel list for DIRUI H500-UA-2600
                    vSpecificChannels = new List<string>() { "RBC", ".RBCi", ".RBCd", ".RBC-Aca", ".RBC-oth", "WBC", ".WBCc", "CRY", ".CRY", ".CaOxm", ".CaOxd", ".TRI", ".URI", ".CaPh", ".CYS", ".LEU", ".TYR", ".ATY", ".U-AMO", ".P-AMO", "HYA", "PAT", ".PAT", ".C-HGR", ".C-GRA", ".C-NEC", ".C-RBC", ".C-WBC", ".C-CRY", ".C-MIC", ".C-FAT", ".C-WAX", ".C-MIX", "NEC", ".NEC", ".s-TRA", ".d-TRA", ".REN", "EPI", "UNC", "YEA", "BAC", ".BAC", ".BACr", ".BACc", "MUC", "SPRM", "LIP", ".REM-L", ".LDR", ".CHOL", "TRV", "SCH", "ART" };
                    break;
                case 9:
                    // channel list for IVD II 100
                    vSpecificChannels = new List<string>() { "UBG", "BIL", "KET", "BLD", "CRE", "ALB", "PRO", "NIT", "LEU", "GLU", "SG", "pH", "VC", "MALB", "A:C", "RT" };
                    break;
                case 10:
                    // channel list for URIT-10 Reader
                    vSpecificChannels = new List<string>() { "LEU", "NIT", "URO", "PRO", "pH", "BLO", "SG", "KET", "BIL", "GLU", "ASC", "CRE", "MA" };
                    break;
                case 11:
                    // channel list for URIT-81 Reader
                    vSpecificChannels = new List<string>() { "LEU", "KET", "NIT", "URO", "BIL", "GLU", "PRO", "SG", "pH", "BLD", "Vc", "MA", "Ca", "CR" };
                    break;
                case 12:
                    // channel list for URIT-60 Reader
                    vSpecificChannels = new List<string>() { "WBC", "RBC", "HGB", "HCT", "PLT", "LYM", "MON", "NEU", "LYM%", "MON%", "NEU%", "MCV", "MCH", "MCHC", "RDW", "MPV", "PCT", "PDW", "EOS", "BAS", "EOS%", "BAS%" };
                    break;
                // Six codes, 13 through 18, all fall through to one 11-name list.
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                    // channel list for URIT-55 Plus Reader
                    vSpecificChannels = new List<string>() { "URO", "GLU", "BIL", "KET", "S.G.", "BLD", "pH", "PRO", "NIT", "LEU", "VTC" };
                    break;
                case 19:
                    // channel list for URIT-3018 Reader
                    vSpecificChannels = new List<string>() { "UBG", "PRO", "BIL", "KET", "SG", "BLD", "GLU", "LEU", "NIT", "pH" };
                    break;
                // Codes 20 and 21 share 30 names of the form TestN.ValueM, with N and M each
                // running from 1 to 5.
                case 20:
                case 21:
                    // channel list for Cobas c502
                    vSpecificChannels = new List<string>() { "Test1.Value1", "Test1.Value2", "Test1.Value3", "Test1.Value4", "Test1.Value5", "Test2.Value1", "Test2.Value2", "Test2.Value3", "Test2.Value4", "Test2.Value5", "Test3.Value1", "Test3.Value2", "Test3.Value3", "Test3.Value4", "Test3.Value5", "Test4.Value1", "Test4.Value2", "Test4.Value3", "Test4.Value4", "Test4.Value5", "Test5.Value1", "Test5.Value2", "Test5.Value3", "Test5.Value4", "Test5.Value5", "Test6.Value1", "Test6.Value2", "Test6.Value3", "Test6.Value4", "Test6.Value5" };
                    break;
                // Codes 24 and 25 share this list. Some names keep a leading "*" as part of the
                // name.
                case 24:
                case 25:
                    vSpecificChannels = new List<string>() { "WBC", "BAS#", "BAS%", "NEU#", "NEU%", "EOS#", "EOS%", "LYM#", "LYM%", "MON#", "MON%", "*ALY#", "*ALY%", "*LIC#", "*LIC%", "RBC", "HGB", "MCV", "MCH", "MCHC", "RDW-CV", "RDW-SD", "HCT", "PLT", "MPV", "PDW", "PCT", "P-LCR", "P-LCC" };
                    break;
                // Codes 26 and 29 share one list. It uses underscores in names such as "RDW_CV",
                // so they differ from the dashed names of other devices.
                case 26:
                case 29:
                    vSpecificChannels = new List<string>() { "WBC", "LYM", "MON", "NEU", "EOS", "BASO", "LYM#", "MON#", "NEU#", "EOS#", "BASO#", "RBC", "HGB", "HCT", "MCV", "MCH", "MCHC", "RDW_CV", "RDW_SD", "PLT", "MPV", "PDW", "PCT", "P_LCR" };
                    break;
                case 27:
                    vSpecificChannels = new List<string>() { "URO", "GLU", "KET", "BIL", "PRO", "NIT", "PH", "BLD", "SG", "LEU", "VC", "CR", "CA", "MALB", "ACR" };
                    break;
                // These names carry their unit in parentheses, and some have empty "()". A caller
                // must match the whole string, unit text included.
                case 33:
                    vSpecificChannels = new List<string>() { "Bilirubin in Urine()",
                                                             "Bilirubin in Urine(mg/dl)",
                                                             "Bilirubin in Urine(umol/l)",
                                                             "Urobilinogen in Urine()",
                                                             "Urobilinogen in Urine(mg/dl)",
                                                             "Urobilinogen in Urine(umol/l)",
                                                             "Ketones in Urine()",
                                                             "Ketones in Urine(mg/dl)",
                                                             "Ketones in Urine(mmol/l)",
                                                             "Ascorbic acid in Urine()",
                                                             "Ascorbic acid in Urine(mg/dl)",
                                                             "Ascorbic acid in Urine(g/l)",
                                                             "Glucose in Urine()",
                                                             "Glucose in Urine(mg/dl)",
                                                             "Glucose in Urine(mmol/l)",
                                                             "Protein in Urine()",
                                                             "Protein in Urine(mg/dl)",
                                                             "Protein in Urine(g/l)",
                                                             "Erythrocytes in Urine",
                                                             "Erythrocytes in Urine(Ery/ul)",
                                                             "pH of Urine",
                                                             "Nitrite in Urine",
                                                             "Leukocytes in Urine",
                                                             "Leukocytes in Urine(Leu/ul)",
                                                             "Color of Urine",
                                                             "Turbidity of Urine",
                                                             "Specific Gravity of Urine" };
                    break;
                case 35:
                    vSpecificChannels = new List<string>() { "UBG", "BIL", "KET", "Cr", "BLD", "PRO", "MALB", "NIT", "LEU", "GLU", "SG", "pH", "VC", "A:C", "RT" };
                    break;
                case 36:
                    vSpecificChannels = new List<string>() { "LEU", "URO", "MCA", "PRO", "BIL", "GLU", "VITC", "SG", "KET", "NIT", "CRE", "PH", "BLD", "CA", "COLOR", "AC", "PC", "WBCU", "CRYS", "YST", "BACT", "SRC", "WBCC", "HYAC", "UNCC", "EC", "MUC", "RBCU", "POIKILOCYTE%" };
                    break;
                case 39:
                    // channel list for BC6000Plus
                    vSpecificChannels = new List<string>() { "WBC", "RBC", "HGB", "HCT", "MCV", "MCH", "MCHC", "PLT", "LYM%", "MONO%", "NEU%", "EO%", "BAS%", "LYM#", "MONO#", "NEU#", "EO#", "BAS#", "RDW-CV", "RDW-SD", "PDW", "MPV", "P-LCR", "PCT" };
                    break;
                case 43:
                    // channel list for Colorimetric Urine Strip Reader Urolyzer Vision
                    vSpecificChannels = new List<string>() { "UBG", "BIL", "KET", "BLD", "PRO", "NIT", "LEU", "GLU", "SG", "pH" };
                    break;
                case 46:
                    // channel list for Five part hematology analyzer model:DF50
                    vSpecificChannels = new List<string>() { "WBC", "LYMP", "MONP", "NEUP", "EOSP", "BASP", "IMMP", "ALYP", "LYM", "MON", "NEU", "EOS", "BAS", "IMM", "ALY", "RBC", "HGB", "HCT", "MCV", "MCH", "MCHC", "RDW-CV", "RDW-SD", "PLT", "MPV", "PCT", "PDW", "PLCR" };
                    break;
                // Upper-case "PH" here differs from "pH" in other lists, so a case-sensitive
                // lookup treats them as different channels.
                case 47:
                    vSpecificChannels = new List<string>() { "BIL", "UBG", "KET", "ASC", "GLU", "PRO", "BLD", "PH", "NIT", "LEU", "COL", "TURB", "SG" };
                    break;
                case 48:
                    // channel list for Hba1C URIT-1000C
                    vSpecificChannels = new List<string>() { "Unknown-AREA", "Unknown-TIME", "A1a-AREA", "A1a-TIME", "A1b-AREA", "A1b-TIME", "F-AREA", "F-TIME", "LA1c/CHb-1-AREA", "LA1c/CHb-1-TIME", "A1c-AREA", "A1c-TIME", "P3-AREA", "P3-TIME", "A0-AREA", "A0-TIME", "TOTAL-AREA" };
                    break;
                case 49:
                    //DiaPro-K
                    vSpecificChannels = new List<string>() { "DiaFib(mg/dl)", "DiaPTL(s)", "DiaPTL(%)", "DiaPTL(INR)", "DiaPTL(Mean)", "DiaPTTL(s)", "DiaPTTL(Rate)", "DiaPTTL(Mean)" };
                    break;
                case 50:
                    //EXIA160
                    vSpecificChannels = new List<string>() { "PT_INR(INR)", "PT(Sec)", "PT(%)", "FIB(mg/dl)", "APTT(Sec)" };
                    break;
                case 55:
                    // channel list for URIT-55 Plus Reader
                    vSpecificChannels = new List<string>() { "URO", "BLD", "BIL", "KET", "GLU", "PRO", "pH", "NIT", "LEU", "SG", "CRE", "ALB", "P-C", "A-C", "SG-Refract", "Color" };
                    break;
                // A list with a single name, "Hb1C".
                case 56:
                    // channel list for Hba1C URIT-66
                    vSpecificChannels = new List<string>() { "Hb1C" };
                    break;
                case 58:
                    // channel list for MEK-9106
                    vSpecificChannels = new List<string>() { "WBC", "RBC", "HGB", "HCT", "MCV", "MCH", "MCHC", "RDW", "RDW-SD", "PLT", "MPV", "@PCT", "@PDW", "NE", "LY", "MO", "EO", "BA", "NE#", "LY#", "MO#", "EO#", "BA#", "NRBC", "NRBC#", "UWBC", "@LHD", "@MAF", "RET", "RET#", "MRV", "IRF", "@MSCV", "@HLR", "@HLR#", "@RSF", "@RDWR", "@RDWR-SD" };
                    break;
                case 61:
                    vSpecificChannels = new List<string>() { "GLU", "BIL", "KET", "SG", "BLD", "pH", "PRO", "UBG", "NIT", "LEU", "COL" };
                    break;
                case 62:
                    vSpecificChannels = new List<string>() { "UBG", "BIL", "KET", "BLD", "PRO", "NIT", "LEU", "GLU", "SG", "pH", "VC", "RBCPer", "RBCInfo", "UNCL", "MUCS", "SPRM", "UNCX", "TYRO", "CYST", "CAPH", "URIC", "AMOR", "LEUC", "CACB", "TP04", "CAOX", "XTAC", "BYST", "BACT", "MIXT", "RTEPT", "WBCT", "RBCT", "BROAD", "WAXY", "GRAN", "UNCC", "HYAL", "NSE", "SQEP", "WBCC", "WBC", "RBC" };
                    break;
                // Same names, in the same order, as code 58, but kept as a separate case.
                case 64:
                    // channel list for MEK-5304
                    vSpecificChannels = new List<string>() { "WBC", "RBC", "HGB", "HCT", "MCV", "MCH", "MCHC", "RDW", "RDW-SD", "PLT", "MPV", "@PCT", "@PDW", "NE", "LY", "MO", "EO", "BA", "NE#", "LY#", "MO#", "EO#", "BA#", "NRBC", "NRBC#", "UWBC", "@LHD", "@MAF", "RET", "RET#", "MRV", "IRF", "@MSCV", "@HLR", "@HLR#", "@RSF", "@RDWR", "@RDWR-SD" };
                    break;
                // Codes 69 and 74 share this list; it also ends with "ESR".
                case 69:
                case 74:
                    // channel list for Mindray BC5380
                    vSpecificChannels = new List<string>() { "WBC", "RBC", "HGB", "HCT", "MCV", "MCH", "MCHC", "RDW-CV", "RDW-SD", "PLT", "MPV", "LYM#", "LYM%", "MON#", "MON%", "NEU#", "NEU%", "EOS#", "EOS%", "BAS#", "BAS%", "IMG#", "IMG%", "P-LCC", "P-LCR", "MIC", "MAC", "IMM#", "IML#", "IMG#", "IMM%", "IML%", "IMG%", "ESR" };
                    break;
                case 73:
                    // channel list for EliteXpress
                    vSpecificChannels = new List<string>() { "HbA1c", "IFCC", "Hbf", "HbA2" };
                    break;
                case 75:
                    // channel list for Blood/Urine Analyzer Quanti BU5
                    vSpecificChannels = new List<string>() { "BLD", "BIL", "UBG", "KET", "GLU", "PRO", "pH", "NIT", "LEU", "SG", "MIC", "CRE", "Ratio:" };
                    break;
                // A four-name list; the longest list here belongs to code 33.
                case 76:
                    // channel list for Electrolyte Analyzer HAN-8N
                    vSpecificChannels = new List<string>() { "Na", "K", "Cl", "Ca" };
                    break;
            }

            // Codes matched by no case reach here with the empty list made at the start.
            return vSpecificChannels;
        }

    }
}

namespace FENRATRA.Common.Raports
{
    /// <summary>
    /// Full-screen, borderless window that shows one ReportClass in a CrystalReportViewer. Set
    /// ReportSource, then Show or ShowDialog. Escape is the way to close it, since the window has
    /// no border and no control buttons.
    /// </summary>
    public class RaportPreview : Form
    {
        /// <summary>
        /// Viewer that fills the whole client area. Its toolbar buttons for print, export, copy,
        /// refresh, go-to-page, group tree and parameters are all hidden, so it only displays the
        /// report.
        /// </summary>
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        /// <summary>
        /// Designer container for components. InitializeComponent never fills it, so it stays null
        /// here and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Metode
        /// <summary>
        /// Builds the controls and wires every event handler; none of the handlers do anything
        /// before this call.
        /// </summary>
        public RaportPreview()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Maximizing on Load, together with the border style of None, makes the window cover the
        /// whole screen of its monitor.
        /// </summary>
        private void RaportPreview_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The report to show. The viewer reads it only in the Shown handler, so a value set after
        /// the form has appeared is never displayed.
        /// </summary>
        public CrystalDecisions.CrystalReports.Engine.ReportClass ReportSource { get; set; }
        #endregion

        #region Events
        /// <summary>
        /// Runs once, at first display. The source must be bound before RefreshReport so the viewer
        /// renders this report and not an empty one.
        /// </summary>
        private void RaportPreview_Shown(object sender, EventArgs e)
        {
            this.crystalReportViewer1.ReportSource = this.ReportSource;
            crystalReportViewer1.RefreshReport();
            // Zoom(1) picks the viewer's page-width mode, not a 1 percent zoom.
            crystalReportViewer1.Zoom(1);
            // Turns off drill-down after binding, so clicking group or summary fields does not
            // open extra views.
            crystalReportViewer1.EnableDrillDown = false;
        }

        /// <summary>
        /// KeyPreview is true, so the form sees Escape before the focused viewer does and closes
        /// even while the viewer has focus.
        /// </summary>
        private void RaportPreview_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Wired to both KeyDown and KeyUp of the viewer, but it returns at once and changes
        /// nothing, so keys pass on as usual.
        /// </summary>
        private void crystalReportViewer1_KeyDown(object sender, KeyEventArgs e)
        {
            return;
        }
        /// <summary>
        /// Leaving Handled false does not block the viewer's own drill handling; drill-down is
        /// already switched off in the Shown handler.
        /// </summary>
        private void crystalReportViewer1_Drill(object source, CrystalDecisions.Windows.Forms.DrillEventArgs e)
        {
            e.Handled = false;
        }

        #endregion

        #region Designer
        /// <summary>
        /// Base Dispose also disposes the child controls, the viewer among them, so only the
        /// components container is released here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the viewer, sets its look and hidden toolbar buttons, and hooks up the Load,
        /// Shown and key handlers. SuspendLayout and ResumeLayout(false) hold back layout until
        /// every property is set. The window icon comes from the form's resource file under
        /// "$this.Icon", so renaming the form or its resources breaks that lookup.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RaportPreview));
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.SuspendLayout();
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crystalReportViewer1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.crystalReportViewer1.Location = new System.Drawing.Point(0, 0);
            this.crystalReportViewer1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.ShowCopyButton = false;
            this.crystalReportViewer1.ShowExportButton = false;
            this.crystalReportViewer1.ShowGotoPageButton = false;
            this.crystalReportViewer1.ShowGroupTreeButton = false;
            this.crystalReportViewer1.ShowLogo = false;
            this.crystalReportViewer1.ShowParameterPanelButton = false;
            this.crystalReportViewer1.ShowPrintButton = false;
            this.crystalReportViewer1.ShowRefreshButton = false;
            this.crystalReportViewer1.Size = new System.Drawing.Size(968, 715);
            this.crystalReportViewer1.TabIndex = 121;
            this.crystalReportViewer1.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.crystalReportViewer1.Drill += new CrystalDecisions.Windows.Forms.DrillEventHandler(this.crystalReportViewer1_Drill);
            this.crystalReportViewer1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.crystalReportViewer1_KeyDown);
            this.crystalReportViewer1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.crystalReportViewer1_KeyDown);
            // 
            // RaportPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(968, 715);
            this.Controls.Add(this.crystalReportViewer1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RaportPreview";
            this.Text = "RaportPreview";
            this.Load += new System.EventHandler(this.RaportPreview_Load);
            this.Shown += new System.EventHandler(this.RaportPreview_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RaportPreview_KeyDown);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
