/*
 * Takes results received from a lab device, adjusts them and writes them into the lab database's
 * result and observation tables, recording each step in a modification log. Each item's patient id
 * is checked and may be split into a sample-type prefix and a numeric barcode. One query then
 * matches that barcode and the device channel against the requested analysis parameters, normal
 * values and channel settings of the current device. Each matched row drives conversion, result
 * formatting, pathologic flagging and three REPLACE INTO writes. A text description grows
 * alongside and is stored through writeLog2dataBase, which escapes it with EscapeSqlValue.
 */
using FENRATRA.common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace FENRATRA.communication.engine
{
    /// <summary>
    /// Has no fields of its own. The device, the communication user and the correction list it
    /// reads come from DeviceDataManager, UserComManager and ReplaceManager, so SaveResult uses
    /// whatever those hold at call time.
    /// </summary>
    public static class LabResultSave
    {
        /// <summary>
        /// Inserts one row into modificationlog with module 'labres', type 'edit' and MODIFIEDBY
        /// fixed to '0', so these entries carry no user id. The description passes through
        /// EscapeSqlValue, so quotes and backslashes in device values or log text do not end the
        /// SQL literal early.
        /// </summary>
        public static void writeLog2dataBase(string ModificationDescription)
        {
            string sqlLog = "INSERT INTO `modificationlog` (`MODULE`, `MODIFICATIONTYPE`, `DESCRIPTION`, `MODIFIEDBY`) VALUES ('labres', 'edit', '" + EscapeSqlValue(ModificationDescription) + "', '" + "0" + "')";
            string rlog = DBModule.ExecuteScript(sqlLog);
        }

        /// <summary>
        /// Doubles each backslash and each single quote so the value can sit between single quotes
        /// in a MySQL literal. For example, O'Neil becomes O''Neil and a\b becomes a\\b. A null
        /// input returns null, which string concatenation turns into an empty literal '' in the
        /// built statements.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Handles each received item on its own. An item that fails a check logs its description
        /// and moves on with continue, so a rejected item does not stop the rest. An item matched
        /// by exactly one row is saved once. An item matched by several rows is saved for each row
        /// that is not validated. Result and ResultQuali must be non-null, since Contains and
        /// Replace are called on them.
        /// </summary>
        public static void SaveResult(List<ResultItem> resultList)
        {
            foreach (ResultItem result in resultList)
            {
                // These are working copies. Result, Qresult and PatientId are rewritten below,
                // while result.PatientId keeps the original text for recovering the prefix.
                string PatientId = result.PatientId;
                // TestId is the channel code the device reports; the query matches it against
                // devicechanels.CHANEL for the current device.
                string TestId = result.TestId;
                string Result = result.Result;
                string Qresult = result.ResultQuali;

                // MessageBox.Show is modal, so processing of the list pauses at every item until
                // the box is closed.
                MessageBox.Show("Patient Id: " + PatientId + ", Test: " + TestId + ", Result value:" + result.Result + ", Result quali:" + result.ResultQuali + "Device Id: " + result.DeviceId + ", Device name: " + DeviceDataManager.CurrentDeviceData.DeviceName);

                // The description collects every step applied to this item. It is written to
                // modificationlog when the item is rejected, or at the end of the iteration after
                // saving. It starts with the raw values, so the log shows what the device sent
                // before any correction.
                string ModificationDescription = "Am primit rezultat de la aparatul " + DeviceDataManager.CurrentDeviceData.DeviceName + ", Id aparat: " + result.DeviceId + ", Id Patient: " + PatientId + ", Test: " + TestId + ", Valoare rezultat:" + result.Result + ", Valoare Rezultat calitativ:" + result.ResultQuali + ". ";

                // Corrections apply in list order and chain, so each rule sees the output of the
                // earlier ones, and Replace changes every occurrence. For example, with rules ","
                // to "." and then ">" to "", the value ">1,5" becomes ">1.5" and then "1.5". Rules
                // whose fromResult does not occur leave no trace in the log.
                foreach (ResultCorrections rc in ReplaceManager.resultCorrections)
                {
                    if (Result.Contains(rc.fromResult))
                    {
                        ModificationDescription = ModificationDescription + "In rezultatul cantitativ s-a inlocuit valoarea: " + rc.fromResult + " in valoarea: " + rc.toResult + " conform setarilor, in acest fel valoarea de rezultat: " + Result + " a devenit: ";
                        Result = Result.Replace(rc.fromResult, rc.toResult);
                        ModificationDescription = ModificationDescription + Result + ". ";
                    }
                }

                // The same rule list runs again, separately, over the qualitative value. A rule
                // therefore affects both kinds of value whenever its text occurs in them.
                foreach (ResultCorrections rc in ReplaceManager.resultCorrections)
                {
                    if (Qresult.Contains(rc.fromResult))
                    {
                        ModificationDescription = ModificationDescription + "In rezultatul calitativ s-a inlocuit valoarea: " + rc.fromResult + " in valoarea: " + rc.toResult + " conform setarilor, in acest fel valoarea de rezultat: " + Qresult + " a devenit: ";
                        Qresult = Qresult.Replace(rc.fromResult, rc.toResult);
                        ModificationDescription = ModificationDescription + Qresult + ". ";
                    }
                }

                // ProbeTypeStr stays empty for a plain numeric id, and the query then does not
                // filter on sample type.
                string ProbeTypeStr = "";
                string probeIdForID = "";
                int iValPID;
                // An id such as "12345" is used as the barcode unchanged. Anything that does not
                // parse as an int, including an empty id, is handled as a prefixed id.
                bool isNumberPID = int.TryParse(PatientId, out iValPID);
                if (!isNumberPID)
                {
                    // Ids of two characters or fewer cannot hold a prefix plus a number, so they
                    // are rejected in the else branch below.
                    if (PatientId.Length > 2)
                    {
                        // Drops the first two characters; the rest must parse as an integer.
                        // "S_12345" gives "12345", while "XY12A" gives "12A" and is rejected. From
                        // here PatientId holds only the numeric part, which is the barcode
                        // compared in the query.
                        PatientId = result.PatientId.Remove(0, 2);
                        bool isNumberPIDsec = int.TryParse(PatientId, out iValPID);
                        if (!isNumberPIDsec)
                        {
                            ModificationDescription += "Identificator pacient necorespunzator, Rezultatul primit nu se ia in considerare.";
                            writeLog2dataBase(ModificationDescription);
                            continue;
                        }
                        // Recovers the prefix by deleting the numeric part from the original id,
                        // so "S_12345" minus "12345" leaves "S_". Replace removes every
                        // occurrence, so a number that also appears in the first two characters
                        // alters the prefix. For example, "1a1" leaves "a", which then fails the
                        // check below.
                        probeIdForID = result.PatientId.Replace(PatientId, "");
                        // Only these six two-character prefixes are accepted. Any other prefix
                        // discards the item even when the number is valid.
                        if (probeIdForID != "S_" && probeIdForID != "U_" && probeIdForID != "P_" && probeIdForID != "F_" && probeIdForID != "B_" && probeIdForID != "A_")
                        {
                            ModificationDescription += "Tip proba din identificator pacient necorespunzator, Rezultatul primit nu se ia in considerare.";
                            writeLog2dataBase(ModificationDescription);
                            continue;
                        }
                        else
                        {
                            // Each accepted prefix maps to a sample-type code compared with
                            // devicechanels.PROBETYPE. For example, "U_" sets "2" and later adds
                            // PROBETYPE = '2' to the query, so one channel can be set up
                            // separately per sample type.
                            switch (probeIdForID)
                            {
                                case "S_":
                                    ProbeTypeStr = "1";
                                    ModificationDescription += "Tip proba din ID: Ser";
                                    break;
                                case "U_":
                                    ProbeTypeStr = "2";
                                    ModificationDescription += "Tip proba din ID: Urina";
                                    break;
                                case "P_":
                                    ProbeTypeStr = "3";
                                    ModificationDescription += "Tip proba din ID: Plasma";
                                    break;
                                case "F_":
                                    ProbeTypeStr = "4";
                                    ModificationDescription += "Tip proba din ID: FCS";
                                    break;
                                case "B_":
                                    ProbeTypeStr = "5";
                                    ModificationDescription += "Tip proba din ID: Sange complet";
                                    break;
                                case "A_":
                                    ProbeTypeStr = "6";
                                    ModificationDescription += "Tip proba din ID: Altele";
                                    break;
                                default:
                                    ProbeTypeStr = "1";
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // A non-numeric id of at most two characters ends here, logged and
                        // skipped.
                        ModificationDescription += "Identificator pacient necorespunzator, Rezultatul primit nu se ia in considerare.";
                        writeLog2dataBase(ModificationDescription);
                        continue;
                    }
                }

                // The query starts from analysis parameters and joins the request holding each
                // parameter's analysis, the device channel, any saved result, and both global and
                // device-specific normal values and observations. The WHERE conditions on
                // receptions.BARCODE_ID and devicechanels.CHANEL drop rows where those LEFT JOINs
                // found nothing. Each returned row is therefore a requested parameter mapped to
                // TestId on this device. Normal values must match the value type, the patient's
                // sex flag when sex is M, F or I, and an age range inclusive at both ends. IFNULL
                // turns missing values into ''.
                string sqlResultCheck = "SELECT" +
                        " (`receptions`.`ID`) AS `RECEPTIONID`," +
                        " (`receptions`.`BARCODE_ID`) AS `RECEPTIONBARCODE_ID`," +
                        " `receptions`.`VALIDATED` AS `RVALIDATED`," +
                        " `receptions`.`NAME` AS `RNAME`," +
                        " IFNULL(`results`.`RESULTVALUE`, '') AS `RRESULT`," +

                        " `analysisparameters`.`ID` AS `PID`," +
                        " `analysisparameters`.`USEANALYSISNAME` AS `PUSEANALYSISNAME`," +
                        " `analysisparameters`.`NAME` AS `PNAME`," +
                        " `analysisparameters`.`DECIMAL` AS `PDECIMAL`," +
                        " `analysisparameters`.`NORMALVALUETYPE` AS `PNORMALVALUETYPE`," +

                        " `measurementunits`.`ABBR` AS `MUNIT`," +

                        " `analysises`.`ID` AS `ANALYSISID`," +
                        " `analysises`.`ABBR` AS `ANALYSISNAME`," +
                        " `analysises`.`RESGROUPID` AS `ANALYSISGROUPID`," +
                        " `analysises`.`ISACREDITATED` AS `ANALYSISACREDITED`," +

                        " IFNULL(`AnObsAll`.`OBSERVATION`, '') AS `ANOBSERVATIONALL`," +
                        " IFNULL(`AnObsDevice`.`OBSERVATION`, '') AS `ANOBSERVATIONUSER`," +

                        " IFNULL(`analysysresgr`.`OBSERVATION`, '') AS `OBSERVATIONGROUP`," +

                        " IFNULL(`normalvalues`.`MINIMUMVALUE`, '') AS `NORMALMINIM`," +
                        " IFNULL(`normalvalues`.`MAXIMUMVALUE`, '') AS `NORMALMAXIM`," +
                        " IF(`normalvalues`.`INTERPRETRESULT`, 'true', 'false') AS `NORMALINTERPRETRESULT`," +
                        " IFNULL(`normalvalues`.`VALUEFORPRINT`, '') AS `NORMALVALUEFORPRINT`," +

                        " IFNULL(`normValDevice`.`MINIMUMVALUE`, '') AS `NORMALMINIMDEV`," +
                        " IFNULL(`normValDevice`.`MAXIMUMVALUE`, '') AS `NORMALMAXIMDEV`," +
                        " IF(`normValDevice`.`INTERPRETRESULT`, 'true', 'false') AS `NORMALINTERPRETRESULTDEV`," +
                        " IFNULL(`normValDevice`.`VALUEFORPRINT`, '') AS `NORMALVALUEFORPRINTDEV`," +

                        " `devicechanels`.`CHANEL` AS `DEVICECHANEL`," +
                        " `devicechanels`.`ACREDITATED` AS `DEVICEACREDITED`," +
                        " IFNULL(`devicechanels`.`RESULTIMPORTTYPE`, '') AS `DEVICERESULTIMPORTTYPE`," +
                        " IFNULL(`devicechanels`.`CONVERSIONRATE`, '') AS `DEVICECONVERSIONRATE`," +
                        " IFNULL(`devicechanels`.`PROBETYPE`, '0') AS `DEVICEPROBETYPE`," +

                        " `receptions_services`.`ID` AS `RECEPTIONSERVICEID`," +
                        " `receptions_services`.`RESULT_VALIDATED` AS `RECEPTIONRESULT_VALIDATED`" +

                        " FROM `analysisparameters`" +

                        " LEFT JOIN `measurementunits` ON" +
                        " `measurementunits`.`ID` = `analysisparameters`.`MUID`" +

                        " LEFT JOIN `analysises` ON" +
                        " `analysises`.`ID` = `analysisparameters`.`ANALYSISID`" +

                        " LEFT JOIN `analysysresgr` on" +
                        " `analysysresgr`.`ID` = `analysises`.`RESGROUPID`" +

                        " LEFT JOIN `analisysgrups` on" +
                        " `analisysgrups`.`ID` = `analysises`.`GROUPID`" +

                        " LEFT JOIN `analysisobservations` AS `AnObsAll` ON" +
                        " (`AnObsAll`.`ANALYSISID` = `analysises`.`ID` AND " +
                        " `AnObsAll`.`DEVICEID` = '0' AND" +
                        " `AnObsAll`.`USERID` = '0')" +

                        " LEFT JOIN `analysisobservations` AS `AnObsDevice` ON" +
                        " (`AnObsDevice`.`ANALYSISID` = `analysises`.`ID` AND" +
                        " `AnObsDevice`.`DEVICEID` = '" + DeviceDataManager.CurrentDeviceData.DeviceId + "' AND" +
                        " `AnObsDevice`.`USERID` = '0')" +

                        " LEFT JOIN `receptions_services` ON" +
                        " `receptions_services`.`SERVICE_ID` = `analysises`.`ID`" +

                        " LEFT JOIN `receptions` ON" +
                        " `receptions`.`ID` = `receptions_services`.`RECEPTION_ID`" +

                        " LEFT JOIN `users` AS `validatedby` ON" +
                        " `validatedby`.`ID` = `receptions_services`.`RVALIDATEDBY`" +

                        " LEFT JOIN `normalvalues` ON" +
                        " (`normalvalues`.`PARAMETERID` = `analysisparameters`.`ID` AND" +
                        " `normalvalues`.`NORMALVALUETYPE` = `analysisparameters`.`NORMALVALUETYPE` AND" +
                        " (IF(`receptions`.`SEX` = 'M', `normalvalues`.`MALE` = '1', 1=1) AND " +
                        " IF(`receptions`.`SEX` = 'F', `normalvalues`.`FEMALE` = '1', 1=1) AND " +
                        " IF(`receptions`.`SEX` = 'I', `normalvalues`.`INTERSEX` = '1', 1=1)) AND" +
                        " `normalvalues`.`FORRASS` = '0' AND" +
                        " `normalvalues`.`AGEFROM` <= `receptions`.`AGETOTAL` AND" +
                        " `normalvalues`.`AGETO` >= `receptions`.`AGETOTAL` AND" +
                        " `normalvalues`.`FORDEVICE` = '0')" +

                        " LEFT JOIN `normalvalues` AS `normValDevice` ON" +
                        " (`normValDevice`.`PARAMETERID` = `analysisparameters`.`ID` AND" +
                        " `normValDevice`.`NORMALVALUETYPE` = `analysisparameters`.`NORMALVALUETYPE` AND" +
                        " (IF(`receptions`.`SEX` = 'M', `normValDevice`.`MALE` = '1', 1=1) AND " +
                        " IF(`receptions`.`SEX` = 'F', `normValDevice`.`FEMALE` = '1', 1=1) AND " +
                        " IF(`receptions`.`SEX` = 'I', `normValDevice`.`INTERSEX` = '1', 1=1)) AND" +
                        " `normValDevice`.`FORRASS` = '0' AND" +
                        " `normValDevice`.`AGEFROM` <= `receptions`.`AGETOTAL` AND" +
                        " `normValDevice`.`AGETO` >= `receptions`.`AGETOTAL` AND" +
                        " `normValDevice`.`FORDEVICE` = '" + DeviceDataManager.CurrentDeviceData.DeviceId + "')" +

                        " LEFT JOIN `devicechanels` ON" +
                        " (`devicechanels`.`ANALYSERID` = '" + DeviceDataManager.CurrentDeviceData.DeviceId + "' AND" +
                        " `devicechanels`.`PARAMETERID` = `analysisparameters`.`ID`)" +

                        " LEFT JOIN `results` ON (`results`.`RECEPTION_ID` =  `receptions`.`ID` AND `results`.`PARAMETER_ID` = `analysisparameters`.`ID`)" +
                        " LEFT JOIN `users` AS `modifiedbyuser` ON" +
                        " `modifiedbyuser`.`ID` = `results`.`MODIFIEDBYUSER`" +
                        " LEFT JOIN `analysers` ON" +
                        " `analysers`.`ID` = `results`.`MODIFIEDBYDEVICE`" +

                        " WHERE `receptions`.`BARCODE_ID` = '" + PatientId + "' AND ";

                // Without a prefix, every sample type configured on the channel matches. With a
                // prefix, only the channel row with that PROBETYPE matches.
                if (ProbeTypeStr == "")
                {
                    sqlResultCheck = sqlResultCheck + "`devicechanels`.`CHANEL` = '" + EscapeSqlValue(TestId) + "'";
                }
                else
                {
                    sqlResultCheck = sqlResultCheck + "`devicechanels`.`CHANEL` = '" + EscapeSqlValue(TestId) + "' AND `devicechanels`.`PROBETYPE` = '" + ProbeTypeStr + "'";
                }

                // The row count picks the path: none rejects the item, exactly one saves once, and
                // more than one saves each eligible row.
                DataTable dtResultCheck = DBModule.ExecuteQuery(sqlResultCheck);
                if (dtResultCheck.Rows.Count == 0)
                {
                    ModificationDescription += "Nu s-a gasit cerere de analize cu acest test! Rezultatul primit nu se ia in considerare.";
                    writeLog2dataBase(ModificationDescription);
                    continue;
                }
                if (dtResultCheck.Rows.Count == 1)
                {
                    // A validated request service, or a validated reception in the next check,
                    // stops the save for the whole item. Both cases log and continue with the next
                    // item without writing to the result tables.
                    if (Convert.ToBoolean(dtResultCheck.Rows[0].Field<bool>("RECEPTIONRESULT_VALIDATED")))
                    {
                        ModificationDescription += "S-a renuntat la salvarea rezultatului anvand in vedere ca cererea este validata.";
                        writeLog2dataBase(ModificationDescription);
                        continue;
                    }

                    if (Convert.ToBoolean(dtResultCheck.Rows[0].Field<bool>("RVALIDATED")))
                    {
                        ModificationDescription += "S-a renuntat la salvarea rezultatului anvand in vedere ca rezultatul este validat.";
                        writeLog2dataBase(ModificationDescription);
                        continue;
                    }

                    // ReplResult starts from the corrected quantitative value. ReplacedResult
                    // receives the final text that is saved and used for flagging.
                    string ReplacedResult = "";
                    string ReplResult = Result;

                    // A conversion rate set on the channel multiplies the quantitative value; for
                    // example, 5.5 with rate 18 gives 99.0, since decimal keeps the scale. Both
                    // strings are parsed with decimal.TryParse under the current culture. When
                    // either fails, the value stays unchanged and the reason is logged. The
                    // qualitative value is never converted.
                    if (!string.IsNullOrEmpty(dtResultCheck.Rows[0].Field<string>("DEVICECONVERSIONRATE")))
                    {
                        bool isNumberResult = decimal.TryParse(ReplResult, out decimal dResult);
                        bool isNumberShift = decimal.TryParse(dtResultCheck.Rows[0].Field<string>("DEVICECONVERSIONRATE"), out decimal dRateShift);

                        if (isNumberResult)
                        {
                            if (isNumberShift)
                            {
                                ModificationDescription = ModificationDescription + "Avand in vedere rata de conversie setata rezultatul s-a modificat conform acesteia. Rata de conversie: " + dRateShift.ToString() + ", ";
                                ReplResult = (dResult * dRateShift).ToString();
                                ModificationDescription = ModificationDescription + "ca urmare rezultatun nou este: " + ReplResult + ". ";
                            }
                            else
                            {
                                ModificationDescription += "Desi este setat valoare de conversie, conversia nu s-a efectuat avand in vedere ca rata de conversie nu este o valoare numerica. ";
                            }
                        }
                        else
                        {
                            ModificationDescription += "Desi este setat valoare de conversie, conversia nu s-a efectuat avand in vedere ca rezultatul nu este o valoare numerica. ";
                        }
                    }

                    string ReplQResult = Qresult;
                    // The channel's import type chooses what is saved. CANT, and any other or
                    // empty type, saves the quantitative value and falls back to the qualitative
                    // one when it is empty; CALI does the reverse. The combined types join both
                    // with one space. With "12.3" and "POS", CALICANT saves "POS 12.3" and
                    // CANTCALI "12.3 POS"; an empty part leaves a leading or trailing space.
                    switch (dtResultCheck.Rows[0].Field<string>("DEVICERESULTIMPORTTYPE"))
                    {
                        case "CANT":
                            ModificationDescription += "Tip import rezultat: cantitativ,";
                            if (ReplResult == "")
                            {
                                ReplacedResult = ReplQResult;
                            }
                            else
                            {
                                ReplacedResult = ReplResult;
                            }
                            break;
                        case "CALI":
                            ModificationDescription += "Tip import rezultat: calitativ,";
                            if (ReplQResult == "")
                            {
                                ReplacedResult = ReplResult;
                            }
                            else
                            {
                                ReplacedResult = ReplQResult;
                            }
                            break;
                        case "CALICANT":
                            ModificationDescription += "Tip import rezultat: calitativ + cantitativ,";
                            ReplacedResult = ReplQResult + " " + ReplResult;
                            break;
                        case "CANTCALI":
                            ModificationDescription += "Tip import rezultat: cantitativ + calitativ,";
                            ReplacedResult = ReplResult + " " + ReplQResult;
                            break;
                        default:
                            ModificationDescription += "Tip import rezultat: cantitativ,";
                            if (ReplResult == "")
                            {
                                ReplacedResult = ReplQResult;
                            }
                            else
                            {
                                ReplacedResult = ReplResult;
                            }
                            break;
                    }
                    ModificationDescription = ModificationDescription + " rezultatul pentru salvare este: " + ReplacedResult + ". ";

                    // The parameter's normal value type decides how the flag is computed. For a
                    // type other than INTERVAL or TEXT, the flag and NormalValue stay empty and
                    // both bounds stay "0".
                    string NormalValueType = dtResultCheck.Rows[0].Field<string>("PNORMALVALUETYPE").ToString();
                    string NormalValueMin = "0";
                    string NormalValueMax = "0";
                    string PathologicFlag = "";
                    string NormalValue = "";
                    // Device-specific normal values win over global ones. Global bounds are read
                    // only when a global print value exists. When neither exists, the bounds stay
                    // 0 and the check below flags "N". Bounds are parsed with Convert.ToDecimal
                    // and written back with ToString, both under the current culture.
                    if (NormalValueType == "INTERVAL")
                    {
                        decimal decNormalValueMin = 0;
                        decimal decNormalValueMax = 0;
                        if (string.IsNullOrEmpty(dtResultCheck.Rows[0].Field<string>("NORMALVALUEFORPRINTDEV")))
                        {
                            if (!string.IsNullOrEmpty(dtResultCheck.Rows[0].Field<string>("NORMALVALUEFORPRINT")))
                            {
                                decNormalValueMin = Convert.ToDecimal(dtResultCheck.Rows[0].Field<string>("NORMALMINIM"));
                                decNormalValueMax = Convert.ToDecimal(dtResultCheck.Rows[0].Field<string>("NORMALMAXIM"));
                                NormalValueMin = decNormalValueMin.ToString();
                                NormalValueMax = decNormalValueMax.ToString();
                                NormalValue = dtResultCheck.Rows[0].Field<string>("NORMALVALUEFORPRINT");
                            }
                        }
                        else
                        {
                            decNormalValueMin = Convert.ToDecimal(dtResultCheck.Rows[0].Field<string>("NORMALMINIMDEV"));
                            decNormalValueMax = Convert.ToDecimal(dtResultCheck.Rows[0].Field<string>("NORMALMAXIMDEV"));
                            NormalValueMin = decNormalValueMin.ToString();
                            NormalValueMax = decNormalValueMax.ToString();
                            NormalValue = dtResultCheck.Rows[0].Field<string>("NORMALVALUEFORPRINTDEV");
                        }

                        bool isNumberTest = Decimal.TryParse(ReplacedResult, out decimal resultForPat);
                        // A range is used only when both bounds are non-zero and a print value
                        // exists, so a range starting at 0, such as 0 to 10, is never flagged. For
                        // a range of 3.5 to 5.5, 4 gives "N", 3 gives "L" and 6 gives "H". Exactly
                        // 5.5 matches no branch and leaves the flag empty. A value that does not
                        // parse, such as "POS 12.3", gets "N".
                        if (decNormalValueMin != 0 && decNormalValueMax != 0 && NormalValue != "")
                        {
                            if (isNumberTest)
                            {
                                if (resultForPat > decNormalValueMin && resultForPat < decNormalValueMax)
                                {
                                    PathologicFlag = "N";
                                }
                                else if (resultForPat < decNormalValueMin)
                                {
                                    PathologicFlag = "L";
                                }
                                else if (resultForPat > decNormalValueMax)
                                {
                                    PathologicFlag = "H";
                                }
                            }
                            else
                            {
                                PathologicFlag = "N";
                            }
                        }
                        else
                        {
                            PathologicFlag = "N";
                        }
                    }
                    else if (NormalValueType == "TEXT")
                    {
                        // INTERPRETRESULT decides whether a text result is compared at all. The
                        // query yields 'false' when no normal-value row matched, so such
                        // parameters get "N". The comparison ignores spaces and letter case: with
                        // normal value "Negativ", a result "NEGATIV" gives "N" and "Pozitiv" gives
                        // "P".
                        bool isPatologic = false;
                        if (string.IsNullOrEmpty(dtResultCheck.Rows[0].Field<string>("NORMALVALUEFORPRINTDEV")))
                        {
                            NormalValue = dtResultCheck.Rows[0].Field<string>("NORMALVALUEFORPRINT");
                            isPatologic = Convert.ToBoolean(dtResultCheck.Rows[0]["NORMALINTERPRETRESULT"]);
                        }
                        else
                        {
                            NormalValue = dtResultCheck.Rows[0].Field<string>("NORMALVALUEFORPRINTDEV");
                            isPatologic = Convert.ToBoolean(dtResultCheck.Rows[0]["NORMALINTERPRETRESULTDEV"]);
                        }

                        if (isPatologic)
                        {
                            if (ReplacedResult.Replace(" ", "").ToUpper() == NormalValue.Replace(" ", "").ToUpper())
                            {
                                PathologicFlag = "N";
                            }
                            else
                            {
                                PathologicFlag = "P";
                            }
                        }
                        else
                        {
                            PathologicFlag = "N";
                        }
                    }

                    // The observation set for this analysis on the current device wins over the
                    // one set for all devices (DEVICEID and USERID '0'). The chosen text is saved
                    // as the analysis observation.
                    string observation = "";
                    if (string.IsNullOrEmpty(dtResultCheck.Rows[0].Field<string>("ANOBSERVATIONUSER")))
                    {
                        observation = dtResultCheck.Rows[0].Field<string>("ANOBSERVATIONALL");
                    }
                    else
                    {
                        observation = dtResultCheck.Rows[0].Field<string>("ANOBSERVATIONUSER");
                    }

                    // The channel's accreditation flag is stored with the result, and the analysis
                    // flag with the analysis observation. DA/NU go only into the log, while 1/0 go
                    // into the database.
                    string acreditatedParameter = "NU";
                    string storacrPar = "0";
                    if (dtResultCheck.Rows[0].Field<bool>("DEVICEACREDITED"))
                    {
                        acreditatedParameter = "DA";
                        storacrPar = "1";
                    }

                    string acreditatedAnalysis = "NU";
                    string storacrAn = "0";
                    if (dtResultCheck.Rows[0].Field<bool>("ANALYSISACREDITED"))
                    {
                        acreditatedAnalysis = "DA";
                        storacrAn = "1";
                    }

                    // RECEPTIONID, ANALYSISID and RECEPTIONSERVICEID cannot be null on this row.
                    // The barcode condition only passes rows whose reception was reached through a
                    // request service for this analysis. testNameCurr is built only for the log
                    // text.
                    string RECEPTIONID = dtResultCheck.Rows[0].Field<int>("RECEPTIONID").ToString();
                    string PID = dtResultCheck.Rows[0].Field<int>("PID").ToString();
                    string MUNIT = dtResultCheck.Rows[0].Field<string>("MUNIT");
                    string testNameCurr = dtResultCheck.Rows[0].Field<string>("ANALYSISNAME") + "(" + dtResultCheck.Rows[0].Field<string>("PNAME") + ")";
                    string ANALYSISID = dtResultCheck.Rows[0].Field<int>("ANALYSISID").ToString();
                    string RECEPTIONSERVICEID = dtResultCheck.Rows[0].Field<int>("RECEPTIONSERVICEID").ToString();

                    // REPLACE INTO removes any existing row that clashes on a primary or unique
                    // key and inserts this one. Whether an earlier value for the same reception
                    // and parameter is overwritten therefore depends on those keys. MODIFIEDBYUSER
                    // is the user on the device connection, and MODIFIEDON comes from the database
                    // server's clock.
                    string strQueryResult = "REPLACE INTO `results` (`RECEPTION_ID`, `RECEPTION_SERVICE_ID`, `ANALYSIS_ID`, `PARAMETER_ID`, `RESULTVALUE`, `MU_UNIT`, `NORMALVALUE`, `NORMALVALUEMINIM`, `NORMALVALUEMAXIM`, `PATHOLOGIC`, `MODIFIEDBYUSER`, `ACREDITED`, `MODIFIEDBYDEVICE`, `MODIFIEDON`) VALUES ('" + RECEPTIONID + "', '" + RECEPTIONSERVICEID + "', '" + ANALYSISID + "', '" + PID + "', '" + EscapeSqlValue(ReplacedResult) + "', '" + EscapeSqlValue(MUNIT) + "', '" + EscapeSqlValue(NormalValue) + "', '" + NormalValueMin + "', '" + NormalValueMax + "', '" + PathologicFlag + "', '" + UserComManager.CurrentComUser.ID + "', '" + storacrPar + "', '" + DeviceDataManager.CurrentDeviceData.DeviceId + "', CURRENT_TIMESTAMP()) ";

                    ModificationDescription = ModificationDescription + "Date salvate: Barcode ID: " + RECEPTIONID + ", Nume analiza si parametru: " + testNameCurr + " (ID analiza: " + ANALYSISID + "), ID parametru:  " + PID + "). Valoare rezultat: " + ReplacedResult + ", Unitate de masura: " + MUNIT + ", Valoare normala afisata: " + NormalValue + ", minim: " + NormalValueMin + ", maxim: " + NormalValueMax + ", patologic: ";
                    // An empty flag, left by a value equal to a bound or by an unknown value type,
                    // is logged the same way as "N".
                    if (PathologicFlag == "" || PathologicFlag == "N")
                    {
                        ModificationDescription += "NU, ";
                    }
                    else if (PathologicFlag == "H")
                    {
                        ModificationDescription += "RIDICAT, ";
                    }
                    else if (PathologicFlag == "L")
                    {
                        ModificationDescription += "SCAZUT, ";
                    }
                    else if (PathologicFlag == "P")
                    {
                        ModificationDescription += "PATOLOGIC, ";
                    }


                    // A user ID of 0 adds no user or device name to the log.
                    if (UserComManager.CurrentComUser.ID.ToString() != "0")
                    {
                        ModificationDescription = ModificationDescription + "Utilizator logat pe aparat: " + UserComManager.CurrentComUser.FullName + ", Rezultat masurat pe aparatul: " + DeviceDataManager.CurrentDeviceData.DeviceName + ", ";
                    }
                    ModificationDescription = ModificationDescription + "Parametru acreditat: " + acreditatedParameter + ", Analiza acreditata: " + acreditatedAnalysis + ". ";

                    // Copies the configured analysis observation and result-group observation into
                    // per-request tables. The group statement carries only the reception, the
                    // group id and the text.
                    string strQueryObservAnalysis = "REPLACE INTO `rezultobservationsanalysis` (`RECEPTIONID`, `RECEPTIONSERVICEID`, `ANALYSISID`, `OBSERVATIONTEXT`, `ACREDITED`) VALUES ('" + RECEPTIONID + "', '" + RECEPTIONSERVICEID + "', '" + ANALYSISID + "', '" + EscapeSqlValue(observation) + "', '" + storacrAn + "')";

                    string strQueryObservAnalysisGr = "REPLACE INTO `rezultobservationsanalysisgr` (`RECEPTIONID`, `GROUPID`, `OBSERVATIONTEXT`) VALUES ('" + RECEPTIONID + "', '" + dtResultCheck.Rows[0].Field<int>("ANALYSISGROUPID").ToString() + "', '" + EscapeSqlValue(dtResultCheck.Rows[0].Field<string>("OBSERVATIONGROUP")) + "') ";

                    string RExecuteQuery = DBModule.ExecuteScript(strQueryResult);
                    RExecuteQuery = DBModule.ExecuteScript(strQueryObservAnalysis);
                    RExecuteQuery = DBModule.ExecuteScript(strQueryObservAnalysisGr);
                }
                // Several rows arise when requests with this barcode hold more than one parameter
                // mapped to the channel. They also arise when no prefix was given and the channel
                // is set up for several sample types. This note is logged at once, and the full
                // description, which repeats it, is logged again after the loop.
                if (dtResultCheck.Rows.Count > 1)
                {
                    ModificationDescription += "S-au gasit mai multe cereri de analize cu acest test!";
                    writeLog2dataBase(ModificationDescription);

                    // Each row follows the same rules as the single-row case, except that a
                    // validated row skips only itself and the other rows still proceed. String
                    // columns are read through the indexer with ToString, so database nulls become
                    // empty strings.
                    foreach (DataRow row in dtResultCheck.Rows)
                    {
                        if (Convert.ToBoolean(Convert.ToBoolean(row["RECEPTIONRESULT_VALIDATED"])))
                        {
                            ModificationDescription = ModificationDescription + "S-a renuntat la salvarea rezultatului pentru parametrul cu denumirea " + row["ANALYSISNAME"]?.ToString() + " (" + row["PNAME"]?.ToString() + ") anvand in vedere ca cererea este validata.";
                            continue;
                        }

                        if (Convert.ToBoolean(row.Field<bool>("RVALIDATED")))
                        {
                            ModificationDescription = ModificationDescription + "S-a renuntat la salvarea rezultatului pentru parametrul cu denumirea " + row["ANALYSISNAME"]?.ToString() + " (" + row["PNAME"]?.ToString() + ")  anvand in vedere ca rezultatul este validat.";
                            continue;
                        }

                        string ReplacedResult = "";
                        string ReplResult = Result;

                        // The conversion rate and import type are per row, so the same received
                        // value can be converted and formatted differently for each matched
                        // parameter. ReplResult restarts from the corrected value on every row.
                        if (!string.IsNullOrEmpty(row["DEVICECONVERSIONRATE"].ToString()))
                        {
                            bool isNumberResult = decimal.TryParse(ReplResult, out decimal dResult);
                            bool isNumberShift = decimal.TryParse(row["DEVICECONVERSIONRATE"].ToString(), out decimal dRateShift);

                            if (isNumberResult)
                            {
                                if (isNumberShift)
                                {
                                    ModificationDescription = ModificationDescription + "Avand in vedere rata de conversie setata rezultatul s-a modificat conform acesteia. Rata de conversie: " + dRateShift.ToString() + ", ";
                                    ReplResult = (dResult * dRateShift).ToString();
                                    ModificationDescription = ModificationDescription + "ca urmare rezultatun nou este: " + ReplResult + ". ";
                                }
                                else
                                {
                                    ModificationDescription += "Desi este setat valoare de conversie, conversia nu s-a efectuat avand in vedere ca rata de conversie nu este o valoare numerica. ";
                                }
                            }
                            else
                            {
                                ModificationDescription += "Desi este setat valoare de conversie, conversia nu s-a efectuat avand in vedere ca rezultatul nu este o valoare numerica. ";
                            }
                        }

                        string ReplQResult = Qresult;
                        switch (row["DEVICERESULTIMPORTTYPE"].ToString())
                        {
                            case "CANT":
                                ModificationDescription += "Tip import rezultat: cantitativ,";
                                if (ReplResult == "")
                                {
                                    ReplacedResult = ReplQResult;
                                }
                                else
                                {
                                    ReplacedResult = ReplResult;
                                }
                                break;
                            case "CALI":
                                ModificationDescription += "Tip import rezultat: calitativ,";
                                if (ReplQResult == "")
                                {
                                    ReplacedResult = ReplResult;
                                }
                                else
                                {
                                    ReplacedResult = ReplQResult;
                                }
                                break;
                            case "CALICANT":
                                ModificationDescription += "Tip import rezultat: calitativ + cantitativ,";
                                ReplacedResult = ReplQResult + " " + ReplResult;
                                break;
                            case "CANTCALI":
                                ModificationDescription += "Tip import rezultat: cantitativ + calitativ,";
                                ReplacedResult = ReplResult + " " + ReplQResult;
                                break;
                            default:
                                ModificationDescription += "Tip import rezultat: cantitativ,";
                                if (ReplResult == "")
                                {
                                    ReplacedResult = ReplQResult;
                                }
                                else
                                {
                                    ReplacedResult = ReplResult;
                                }
                                break;
                        }
                        ModificationDescription = ModificationDescription + " rezultatul parametrul cu denumirea " + row["ANALYSISNAME"]?.ToString() + " (" + row["PNAME"]?.ToString() + ") salvare este: " + ReplacedResult + ". ";

                        string NormalValueType = row["PNORMALVALUETYPE"].ToString();
                        string NormalValueMin = "0";
                        string NormalValueMax = "0";
                        string PathologicFlag = "";
                        string NormalValue = "";
                        if (NormalValueType == "INTERVAL")
                        {
                            decimal decNormalValueMin = 0;
                            decimal decNormalValueMax = 0;
                            if (string.IsNullOrEmpty(row["NORMALVALUEFORPRINTDEV"].ToString()))
                            {
                                if (!string.IsNullOrEmpty(row["NORMALVALUEFORPRINT"].ToString()))
                                {
                                    decNormalValueMin = Convert.ToDecimal(row["NORMALMINIM"].ToString());
                                    decNormalValueMax = Convert.ToDecimal(row["NORMALMAXIM"].ToString());
                                    NormalValueMin = decNormalValueMin.ToString();
                                    NormalValueMax = decNormalValueMax.ToString();
                                    NormalValue = row["NORMALVALUEFORPRINT"].ToString();
                                }
                            }
                            else
                            {
                                decNormalValueMin = Convert.ToDecimal(row["NORMALMINIMDEV"].ToString());
                                decNormalValueMax = Convert.ToDecimal(row["NORMALMAXIMDEV"].ToString());
                                NormalValueMin = decNormalValueMin.ToString();
                                NormalValueMax = decNormalValueMax.ToString();
                                NormalValue = row["NORMALVALUEFORPRINTDEV"].ToString();
                            }
                            bool isNumberTest = Decimal.TryParse(ReplacedResult, out decimal resultForPat);
                            if (decNormalValueMin != 0 && decNormalValueMax != 0 && NormalValue != "")
                            {
                                if (isNumberTest)
                                {
                                    if (resultForPat > decNormalValueMin && resultForPat < decNormalValueMax)
                                    {
                                        PathologicFlag = "N";
                                    }
                                    else if (resultForPat < decNormalValueMin)
                                    {
                                        PathologicFlag = "L";
                                    }
                                    else if (resultForPat > decNormalValueMax)
                                    {
                                        PathologicFlag = "H";
                                    }
                                }
                                else
                                {
                                    PathologicFlag = "N";
                                }
                            }
                            else
                            {
                                PathologicFlag = "N";
                            }
                        }
                        else if (NormalValueType == "TEXT")
                        {
                            bool isPatologic = false;
                            if (string.IsNullOrEmpty(row["NORMALVALUEFORPRINTDEV"].ToString()))
                            {
                                NormalValue = row["NORMALVALUEFORPRINT"].ToString();
                                isPatologic = Convert.ToBoolean(row["NORMALINTERPRETRESULT"]);
                            }
                            else
                            {
                                NormalValue = row["NORMALVALUEFORPRINTDEV"].ToString();
                                isPatologic = Convert.ToBoolean(row["NORMALINTERPRETRESULTDEV"]);
                            }

                            if (isPatologic)
                            {
                                if (ReplacedResult.Replace(" ", "").ToUpper() == NormalValue.Replace(" ", "").ToUpper())
                                {
                                    PathologicFlag = "N";
                                }
                                else
                                {
                                    PathologicFlag = "P";
                                }
                            }
                            else
                            {
                                PathologicFlag = "N";
                            }
                        }

                        string observation = "";
                        if (string.IsNullOrEmpty(row["ANOBSERVATIONUSER"].ToString()))
                        {
                            observation = row["ANOBSERVATIONALL"].ToString();
                        }
                        else
                        {
                            observation = row["ANOBSERVATIONUSER"].ToString();
                        }

                        string acreditatedParameter = "NU";
                        string storacrPar = "0";
                        if (Convert.ToBoolean(row["DEVICEACREDITED"]))
                        {
                            acreditatedParameter = "DA";
                            storacrPar = "1";
                        }

                        string acreditatedAnalysis = "NU";
                        string storacrAn = "0";
                        if (Convert.ToBoolean(row["ANALYSISACREDITED"]))
                        {
                            acreditatedAnalysis = "DA";
                            storacrAn = "1";
                        }

                        string RECEPTIONID = row["RECEPTIONID"].ToString();
                        string PID = row["PID"].ToString();
                        string MUNIT = row["MUNIT"].ToString();
                        string testNameCurr = row["ANALYSISNAME"].ToString() + "(" + row["PNAME"].ToString() + ")";
                        string ANALYSISID = row["ANALYSISID"].ToString();
                        string RECEPTIONSERVICEID = row["RECEPTIONSERVICEID"].ToString();

                        string strQueryResult = "REPLACE INTO `results` (`RECEPTION_ID`, `RECEPTION_SERVICE_ID`, `ANALYSIS_ID`, `PARAMETER_ID`, `RESULTVALUE`, `MU_UNIT`, `NORMALVALUE`, `NORMALVALUEMINIM`, `NORMALVALUEMAXIM`, `PATHOLOGIC`, `MODIFIEDBYUSER`, `ACREDITED`, `MODIFIEDBYDEVICE`, `MODIFIEDON`) VALUES ('" + RECEPTIONID + "', '" + RECEPTIONSERVICEID + "', '" + ANALYSISID + "', '" + PID + "', '" + EscapeSqlValue(ReplacedResult) + "', '" + EscapeSqlValue(MUNIT) + "', '" + EscapeSqlValue(NormalValue) + "', '" + NormalValueMin + "', '" + NormalValueMax + "', '" + PathologicFlag + "', '" + UserComManager.CurrentComUser.ID + "', '" + storacrPar + "', '" + DeviceDataManager.CurrentDeviceData.DeviceId + "', CURRENT_TIMESTAMP()) ";

                        ModificationDescription = ModificationDescription + "Date salvate: Barcode ID: " + RECEPTIONID + ", Nume analiza si parametru: " + testNameCurr + " (ID analiza: " + ANALYSISID + "), ID parametru:  " + PID + "). Valoare rezultat: " + ReplacedResult + ", Unitate de masura: " + MUNIT + ", Valoare normala afisata: " + NormalValue + ", minim: " + NormalValueMin + ", maxim: " + NormalValueMax + ", patologic: ";
                        if (PathologicFlag == "" || PathologicFlag == "N")
                        {
                            ModificationDescription += "NU, ";
                        }
                        else if (PathologicFlag == "H")
                        {
                            ModificationDescription += "RIDICAT, ";
                        }
                        else if (PathologicFlag == "L")
                        {
                            ModificationDescription += "SCAZUT, ";
                        }
                        else if (PathologicFlag == "P")
                        {
                            ModificationDescription += "PATOLOGIC, ";
                        }


                        if (UserComManager.CurrentComUser.ID.ToString() != "0")
                        {
                            ModificationDescription = ModificationDescription + "Utilizator logat pe aparat: " + UserComManager.CurrentComUser.FullName + ", Rezultat masurat pe aparatul: " + DeviceDataManager.CurrentDeviceData.DeviceName + ", ";
                        }
                        ModificationDescription = ModificationDescription + "Parametru acreditat: " + acreditatedParameter + ", Analiza acreditata: " + acreditatedAnalysis + ". ";

                        string strQueryObservAnalysis = "REPLACE INTO `rezultobservationsanalysis` (`RECEPTIONID`, `RECEPTIONSERVICEID`, `ANALYSISID`, `OBSERVATIONTEXT`, `ACREDITED`) VALUES ('" + RECEPTIONID + "', '" + RECEPTIONSERVICEID + "', '" + ANALYSISID + "', '" + EscapeSqlValue(observation) + "', '" + storacrAn + "')";

                        string strQueryObservAnalysisGr = "REPLACE INTO `rezultobservationsanalysisgr` (`RECEPTIONID`, `GROUPID`, `OBSERVATIONTEXT`) VALUES ('" + RECEPTIONID + "', '" + row["ANALYSISGROUPID"].ToString() + "', '" + EscapeSqlValue(row["OBSERVATIONGROUP"].ToString()) + "') ";

                        // Each eligible row gets its own result and observation writes. Their
                        // details all accumulate in the one shared description for the item.
                        string RExecuteQuery = DBModule.ExecuteScript(strQueryResult);
                        RExecuteQuery = DBModule.ExecuteScript(strQueryObservAnalysis);
                        RExecuteQuery = DBModule.ExecuteScript(strQueryObservAnalysisGr);
                    }
                }

                // Reached only after the single- or multi-row path, and the description then holds
                // every step and saved value for the item. Items rejected earlier in the iteration
                // wrote their own entry and skipped this call.
                writeLog2dataBase(ModificationDescription);
            }
        }
    }
}
