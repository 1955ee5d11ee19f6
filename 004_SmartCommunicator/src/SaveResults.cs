/*
 * Stores a batch of analyser results in the laboratory database and writes an audit entry for each
 * one. For each ResultItem, SaveResult applies the ReplaceManager text corrections to the
 * quantitative and qualitative values, then looks up the matching reception and device channel. It
 * drops the item with a log entry when the patient ID is not numeric, nothing matches, or the
 * reception or its service is already validated. Otherwise it applies the channel's conversion
 * rate, combines the two values by import type, finds normal ranges or normal text, inserts or
 * updates the result row and stamps the execution date. All steps are appended to one description
 * string per item, which writeLog2dataBase stores in the logs table.
 */
using FENRATRA.common;
using FENRATRA.communication;
using SmartCommunicator.Common;
using System;
using System.Collections.Generic;
using System.Data;

namespace SmartCommunicator
{
    /// <summary>
    /// Holds no state of its own; reads the settings and current device through ProgramVersions,
    /// ReplaceManager, DeviceDataManager and SmartDeviceData.
    /// </summary>
    public static class SaveResults
    {
        /// <summary>
        /// Corrects the found value as required by settings
        /// </summary>
        private static string CorectResultString(string originalValue, string fromText, string toText, bool exactValue)
           {
               // In exact mode the whole value must equal fromText. For example, with fromText
               // "POS" and toText "Positive", "POS" becomes "Positive" but "POS+" stays as it is.
               if(exactValue)
                {
                   if (originalValue == fromText)
                    {
                        return toText;
                    }
                    else
                    {
                        return originalValue;
                    }
                }
                else
                {
                   // In partial mode every occurrence is replaced. For example, fromText "," and
                   // toText "." turn "1,5" into "1.5".
                   return originalValue.Replace(fromText, toText);
                }
           }

        /// <summary>
        /// Escapes a text value for use inside a quoted MySQL string literal
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Backslashes are doubled first, so a backslash in the input cannot escape the quote
            // that follows it; for example O'Brien becomes O''Brien. A null input gives null,
            // which string concatenation treats as empty.
            return value?.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Writes one row to the logs table with user id 0; the description is escaped because it
        /// contains values received from the device.
        /// </summary>
        public static void writeLog2dataBase(string ModificationDescription)
        {
            string mysqlScript = "INSERT INTO `logs` (`LOG_USER_ID`, `LOG_SQLTEXT`) VALUES ('0', '" + EscapeSql(ModificationDescription) + "')";
            string res = DBModule.ExecuteScript(mysqlScript);
            // The script is echoed to the file log only when both DetailedLog and LogInsertScript
            // are on.
            if (ProgramVersions.DetailedLog && ProgramVersions.LogInsertScript)
            {
                FENRATRA.common.Logger.Info("Detailed log info: Result log insert MySQL Script: " + mysqlScript);
            }
        }


        /// <summary>
        /// Each item is handled on its own, so an item dropped for any reason does not stop the
        /// rest of the list. Every item that completes without an exception produces exactly one
        /// writeLog2dataBase call.
        /// </summary>
        public static void SaveResult(List<ResultItem> resultList)
        {
            // Read once for the whole batch; it fills the DEVICEID columns and selects
            // device-specific normal ranges.
            string currentSmartDeviceId = SmartDeviceData.SmartDeviceId;
           

            //Get the result(s) values
            foreach (ResultItem result in resultList)
            {
                // The patient id is matched against receptions.ID and reported in the final log
                // entry as the barcode ID.
                string patientID = result.PatientId;
              
                // The test id is matched against the CHANEL column of the current device's channel
                // mapping.
                string deviceAnalyse = result.TestId;
                string resultValue = result.Result;
                string resultValue2 = result.ResultQuali;

                if (ProgramVersions.DetailedLog && ProgramVersions.ResultData)
                {
                    FENRATRA.common.Logger.Info("Detailed log info:PatientId: " + patientID + "; TestID: " + deviceAnalyse + "; Result Value: " + resultValue + "; Result Value qualitative: " + resultValue2);
                }

                // This description grows through every later step and is written to the logs table
                // once, on whichever path ends the item.
                string ModificationDescription = "Log saved by SmartCommunication. We have received result from device: " + DeviceDataManager.CurrentDeviceData.DeviceName + ", Device ID: " + result.DeviceId + ", Patient ID: " + patientID + ", Test: " + deviceAnalyse + ", Result value:" + result.Result + ", Qualitative result value:" + result.ResultQuali + ". ";

                //Reset the results
                foreach (ResultCorrections resultCorrection in ReplaceManager.resultCorrections)
                {
                    // Null or empty quantitative values skip correction, so Contains is never
                    // called on null. Corrections run in list order and each one works on the
                    // output of the previous one.
                    if (!string.IsNullOrEmpty(resultValue))
                    {
                        if (resultValue.Contains(resultCorrection.fromResult))
                        {
                            ModificationDescription += "In the result was value replaced: " + resultCorrection.fromResult + " with: " + resultCorrection.toResult + " according to the settings, in this way the result value: " + resultValue + " has become: ";
                            resultValue = CorectResultString(resultValue, resultCorrection.fromResult, resultCorrection.toResult, resultCorrection.exactText);
                            ModificationDescription += resultValue + ". ";
                        }
                    }

                }
                

                foreach (ResultCorrections resultCorrection in ReplaceManager.resultCorrections)
                {
                    // The null-conditional call and the comparison with true make a null
                    // qualitative value skip every correction.
                    if (resultValue2?.Contains(resultCorrection.fromResult) == true)
                    {

                        ModificationDescription += "In the qualitative result was value replaced: " + resultCorrection.fromResult + " with: " + resultCorrection.toResult + " according to the settings, in this way the result value: " + resultValue2 + " has become: ";
                        resultValue2 = CorectResultString(resultValue2, resultCorrection.fromResult, resultCorrection.toResult, resultCorrection.exactText);
                        ModificationDescription += resultValue2 + ". ";

                    }
                }
               

                //Get patients's data
                if (!int.TryParse(patientID, out int resultMyPatientId))
                {
                    // IDs that do not parse, such as "A123", end here without any database lookup.
                    ModificationDescription += "Patient identifier is not numeric. The result received is not taken into account.";
                    writeLog2dataBase(ModificationDescription);
                }
                else
                {
                    //Get the reception data
                    string strSQL = "SELECT `receptions`.`ID` AS `RECEPTIONBARCODE_ID`, `receptions`.`FROZEN` AS `RECEPTIONRESULT_VALIDATED`, `persons`.`NAME` AS `RNAME`, `persons`.`BIRTHDATE` AS `RBIRTHDATE`, " +
                                    "`persons`.`SEX` AS `RSEX`, IFNULL(`results`.`VALUE`, '') AS `RRESULT`, IFNULL(`results`.`ID`, '') AS `RESULTID`, `serviceitems`.`ID` AS `PID`, " +
                                    "`serviceitems`.`SHOWSERVICENAME` AS `PUSEANALYSISNAME`, `serviceitems`.`NAME` AS `PNAME`, `serviceitems`.`NORMALV_LISTORTEXT` AS `PNORMALVALUETYPE`, IFNULL(`measurementunits`.`ABBR`, '') AS `MUNIT`, " +
                                    "`services`.`ID` AS `ANALYSISID`, `services`.`ABBR` AS `ANALYSISNAME`, `receptions_services`.`ID` AS `RECEPTIONSERVICEID`, `receptions_services`.`RESULTSVALIDATED` AS `RVALIDATED`, " +
                                    "`b_devicechanels`.`CHANEL` AS `DEVICECHANEL`, IFNULL(`b_devicechanels`.`RESULTIMPORTTYPE`, 'CANT') AS `DEVICERESULTIMPORTTYPE`, IFNULL(`b_devicechanels`.`CONVERSIONRATE`, '') AS `DEVICECONVERSIONRATE` FROM `serviceitems` LEFT JOIN `measurementunits` ON `measurementunits`.`ID` = `serviceitems`.`MEASUREMENTUNITID` LEFT JOIN `services` ON `services`.`ID` = `serviceitems`.`SERVICEID` " +
                                    "LEFT JOIN `receptions_services` ON `receptions_services`.`SERVICE_ID` = `services`.`ID` LEFT JOIN `receptions` ON `receptions`.`ID` = `receptions_services`.`RECEPTION_ID` LEFT JOIN `persons` ON `persons`.`ID` = `receptions`.`PERSON_ID` " +
                                    "LEFT JOIN `b_devicechanels` ON (`b_devicechanels`.`ANALYSERID` = '" + DeviceDataManager.CurrentDeviceData.DeviceId + "' AND `b_devicechanels`.`PARAMETERID` = `serviceitems`.`ID`) LEFT JOIN `results` ON (`results`.`RECEPTIONS_SERVICES_ID` =  `receptions_services`.`ID` AND `results`.`SERVICEITEMS_ID` = `serviceitems`.`ID`) " +
                                    "WHERE `receptions`.`ID` = '" + patientID + "' AND `b_devicechanels`.`CHANEL` = '" + EscapeSql(deviceAnalyse) + "' LIMIT 1";

                   
                    // The query above starts from service items and joins the reception service,
                    // reception, person, unit, the current device's channel and any existing
                    // result. Because the WHERE clause filters on the channel, an item without a
                    // channel mapping for this device returns no rows. LIMIT 1 keeps only the
                    // first match. IFNULL turns a missing result id into an empty string, which
                    // later selects insert over update, and turns a missing import type into CANT.
                    DataTable rs = DBModule.ExecuteQuery(strSQL);
                    if (ProgramVersions.DetailedLog && ProgramVersions.ResultSelect)
                    {
                        FENRATRA.common.Logger.Info("Detailed log info: Searching receotion with received result data Select: " + strSQL);
                    }
                    // No row means either the reception does not exist or the device has no
                    // channel for this test on it.
                    if (rs.Rows.Count == 0)
                    {
                        ModificationDescription += "No analysis reception found with this test! The result received is not taken into account.";
                        writeLog2dataBase(ModificationDescription);
                    }
                    else if (Convert.ToBoolean(rs.Rows[0].Field<bool>("RECEPTIONRESULT_VALIDATED")))
                    {
                        // The reception's FROZEN flag is checked before the service's
                        // RESULTSVALIDATED flag, and a result is never written over validated
                        // data.
                        ModificationDescription += "Saving the result was abandoned considering that the reception is validated.";
                        writeLog2dataBase(ModificationDescription);
                    }
                    else if (Convert.ToBoolean(rs.Rows[0].Field<bool>("RVALIDATED")))
                    {
                        ModificationDescription += "Saving the result was abandoned considering that the result are validated.";
                        writeLog2dataBase(ModificationDescription);
                    }
                    else
                    {
                        //Calculate the age of the patient
                        DateTime RBIRTHDATE = rs.Rows[0].Field<DateTime>("RBIRTHDATE");
                        int ageMonths = 0;
                        string finalValue = "";
                        // The conversion is applied only to this copy of the corrected
                        // quantitative value; the qualitative value is left as it is.
                        string resValue = resultValue;

                        //The conversion factor
                        if (!string.IsNullOrEmpty(rs.Rows[0].Field<string>("DEVICECONVERSIONRATE")))
                        {
                            // Both parses use the current culture. For example, result "2.5" with
                            // rate "10" gives 25.0 when the culture uses a point as the decimal
                            // separator.
                            bool canConvert = decimal.TryParse(resValue, out decimal conVal1);
                            bool canConvert2 = decimal.TryParse(rs.Rows[0].Field<string>("DEVICECONVERSIONRATE"), out decimal conVal2);

                            

                            if (canConvert)
                            {
                                if (canConvert2)
                                {
                                    ModificationDescription += "Considering the conversion rate set, the result changed accordingly. Conversion rate: " + conVal2.ToString() + ", ";
                                    resValue = (conVal1 * conVal2).ToString();
                                    ModificationDescription += "the new result is: " + resValue + ". ";
                                }
                                else
                                {
                                    // When either parse fails, the value is kept unconverted and
                                    // only the reason is logged.
                                    ModificationDescription += "Although a conversion value is set, the conversion was not performed since the conversion rate is not a numeric value. ";
                                }
                            }
                            else
                            {
                                ModificationDescription += "Although a conversion value is set, the conversion was not performed since the result is not a numeric value. ";
                            }
                        }

                        //Final result take into consideration import type CANT(quantitative) CALI(qualitative), CALICANT(qualitative + quantitative) & CANTCALI(quantitative + qualitative)
                       string resValue2 = resultValue2;
                        // Unknown import types fall through to the quantitative branch. With
                        // quantitative "12.3" and qualitative "POS": CANT gives "12.3", CALI gives
                        // "POS", CALICANT gives "POS 12.3" and CANTCALI gives "12.3 POS". An empty
                        // half still leaves the separating space.
                        switch (rs.Rows[0].Field<string>("DEVICERESULTIMPORTTYPE"))
                        {
                            case "CANT":
                            default:
                                {
                                    ModificationDescription += "Resulting import type: quantitative, ";
                                    // If no quantitative value arrived, the qualitative one is
                                    // saved instead; the CALI branch falls back the other way.
                                    finalValue = string.IsNullOrEmpty(resValue) ? resValue2 : resValue;
                                }
                                break;
                            case "CALI":
                                {
                                    ModificationDescription += "Result import type: qualitative, ";
                                    finalValue = string.IsNullOrEmpty(resValue2) ? resValue : resValue2;
                                }
                                break;
                            case "CALICANT":
                                {
                                    ModificationDescription += "Result import type: qualitative + quantitative, ";
                                    finalValue = resValue2 + " " + resValue;
                                }
                                break;
                            case "CANTCALI":
                                {
                                    ModificationDescription += "Result import type: quantitative + qualitative, ";
                                    finalValue = resValue + " " + resValue2;
                                }
                                break;
                        }
                       
                        ModificationDescription += "the result for saving is: " + finalValue + ". ";

                        //Calculate the age in months
                        ageMonths = CNPOperands.CalculateAge(RBIRTHDATE).Item3;
                        // The service item id is used for the normal-value lookups and for
                        // results.SERVICEITEMS_ID.
                        int analyserServiceItemID = rs.Rows[0].Field<int>("PID");

                        string analyserServiceItemIdAsString = analyserServiceItemID.ToString();

                        //Verify if is normal
                        string normalValues = rs.Rows[0].Field<string>("PNORMALVALUETYPE");
                        string sex = rs.Rows[0].Field<string>("RSEX");

                        // These are the defaults written to the log when no numeric range is
                        // found; the database columns get NULL in that case instead.
                        string minValue = "0";
                        string maxValue = "0";

                        // Stays "0" unless a numeric range is found and the final value parses as
                        // a decimal.
                        string isBad = "0";
                        string normalValuesText = "";

                        bool hasNormalValues = false;

                        // LIST ranges are searched first for this device and then for DEVICEID
                        // '0'. The age window is exclusive at the minimum and inclusive at the
                        // maximum. At 24 months, a 1y0m–2y0m row matches (12 < 24 and 24 >= 24),
                        // but a 2y0m–5y0m row does not (24 < 24 is false).
                        if (normalValues == "LIST")
                        {
                            decimal minLocalValue = 0;
                            decimal maxLocalValue = 0;

                            string strSQLNormalValues = "SELECT * FROM `normalvalues` WHERE `SERVICEITEMID` = '" + analyserServiceItemIdAsString + "' AND (`MINAGEYEAR`*12 + `MINAGEMONTH`) < '" +
                                     ageMonths.ToString() + "' AND (`MAXAGEYEAR`*12 + `MAXAGEMONTH`) >= '" + ageMonths.ToString() + "' AND `DEVICEID` = '" + currentSmartDeviceId + "'";
                            // A sex other than M or F adds no sex filter, so any matching row
                            // qualifies.
                            if (sex == "M")
                                strSQLNormalValues += " AND `MALE` = '1'";
                            if (sex == "F")
                                strSQLNormalValues += " AND `FEMALE` = '1'";
                            strSQLNormalValues += "LIMIT 1";
                            DataTable rsNormalValues = DBModule.ExecuteQuery(strSQLNormalValues);
                            if (rsNormalValues.Rows.Count > 0)
                            {
                                // The string form swaps a comma for a point so that SQL gets a
                                // point decimal under comma cultures; the decimal copy on the next
                                // line is kept for the comparison.
                                minValue = rsNormalValues.Rows[0].Field<decimal>("MINVALUE").ToString().Replace(",", ".");
                                minLocalValue = rsNormalValues.Rows[0].Field<decimal>("MINVALUE");
                                maxValue = rsNormalValues.Rows[0].Field<decimal>("MAXVALUE").ToString().Replace(",", ".");
                                maxLocalValue = rsNormalValues.Rows[0].Field<decimal>("MAXVALUE");
                                normalValuesText = rsNormalValues.Rows[0].Field<string>("VALUETEXT");
                                hasNormalValues = true;
                            }
                            else
                            {
                                // This is the same lookup with DEVICEID '0', used only when no
                                // device-specific range exists.
                                string strSQLNormalValues2 = "SELECT * FROM `normalvalues` WHERE `SERVICEITEMID` = '" + analyserServiceItemIdAsString + "' AND (`MINAGEYEAR`*12 + `MINAGEMONTH`) < '" +
                                     ageMonths.ToString() + "' AND (`MAXAGEYEAR`*12 + `MAXAGEMONTH`) >= '" + ageMonths.ToString() + "' AND `DEVICEID` = '0'";
                                if (sex == "M")
                                    strSQLNormalValues2 += " AND `MALE` = '1'";
                                if (sex == "F")
                                    strSQLNormalValues2 += " AND `FEMALE` = '1'";
                                strSQLNormalValues2 += "LIMIT 1";
                                DataTable rsNormalValues2 = DBModule.ExecuteQuery(strSQLNormalValues2);
                                if (rsNormalValues2.Rows.Count > 0)
                                {
                                    minValue = rsNormalValues2.Rows[0].Field<decimal>("MINVALUE").ToString().Replace(",", ".");
                                    minLocalValue = rsNormalValues2.Rows[0].Field<decimal>("MINVALUE");
                                    maxValue = rsNormalValues2.Rows[0].Field<decimal>("MAXVALUE").ToString().Replace(",", ".");
                                    maxLocalValue = rsNormalValues2.Rows[0].Field<decimal>("MAXVALUE");
                                    normalValuesText = rsNormalValues2.Rows[0].Field<string>("VALUETEXT");
                                    hasNormalValues = true;
                                }
                            }
                            if (hasNormalValues)
                            {
                                // The bounds are strict on both ends. With a range of 4 to 10, a
                                // value of 7 gives "0", while 4 and 10 both give "1". A
                                // non-numeric final value such as "POS 12.3" leaves the flag at
                                // "0".
                                bool canConvert = decimal.TryParse(finalValue, out decimal conVal1);
                                if (canConvert)
                                {
                                    if ((conVal1 > minLocalValue) && (conVal1 < maxLocalValue))
                                    {
                                        isBad = "0";
                                    }
                                    else
                                    {
                                        isBad = "1";
                                    }
                                }
                            }
                        }
                        bool hasNormalValuesText = false;
                        // For TEXT items, the male or female text is chosen by sex. A sex other
                        // than M or F leaves the text empty, but both flags still become true, so
                        // min and max are written as NULL.
                        if (normalValues == "TEXT")
                        {
                            string strSQLNormalValues = "SELECT CONVERT(`NORMALVALUETEXTMALE` USING ascii) AS `NORMALVALUETEXTMALE`,  CONVERT(`NORMALVALUETEXTFEMALE` USING ascii) AS `NORMALVALUETEXTFEMALE` FROM `normalvaluetexts` WHERE `SERVICEITEMID` = '" +
                                    analyserServiceItemIdAsString + "' LIMIT 1";
                          DataTable rsNormalValues = DBModule.ExecuteQuery(strSQLNormalValues);
                            if (rsNormalValues.Rows.Count > 0)
                            {
                                hasNormalValuesText = true;
                                hasNormalValues = true;
                                if (sex == "M")
                                    normalValuesText = rsNormalValues.Rows[0].Field<string>("NORMALVALUETEXTMALE");
                                if (sex == "F")
                                    normalValuesText = rsNormalValues.Rows[0].Field<string>("NORMALVALUETEXTFEMALE");
                            }
                        }

                        //Save result text in database
                        string rowResultIDAsString = rs.Rows[0].Field<string>("RESULTID").ToString();

                        int ReceptionServiceID = rs.Rows[0].Field<int>("RECEPTIONSERVICEID");

                        string receptionServiceIDAsString = ReceptionServiceID.ToString();

                        // The unit is empty when the service item has no measurement unit, because
                        // of the IFNULL in the query.
                        string devchspotion = rs.Rows[0].Field<string>("MUNIT").ToString();

                        // An empty RESULTID comes from the IFNULL when no result row exists yet,
                        // so the code inserts; otherwise it updates the row with that id. Both
                        // paths write user -1 and the current timestamp.
                        if (rowResultIDAsString == "")
                        {
                            //Insert the result
                            string insertResults = "INSERT INTO `results` ( `RECEPTIONS_SERVICES_ID`, `SERVICEITEMS_ID`, `VALUE`, `UNIT`, `USERID`, `DATEOF`, " +
                                                   "`MINVALUE`, `MAXVALUE`, `VALUETEXT`, `ISBAD`, `DEVICEID`) VALUES ('" +
                                                    receptionServiceIDAsString + "', '" + analyserServiceItemIdAsString + "', '" + EscapeSql(finalValue) + "', '" +
                                                    EscapeSql(devchspotion) + "', '-1', CURRENT_TIMESTAMP(), ";
                            // There are three cases: normal text gives NULL min and max, the text
                            // and ISBAD 0; a numeric range gives the min, max, text and the
                            // computed flag; no normal data gives NULL, NULL, '' and 0.
                            if (hasNormalValues)
                            {
                                if (hasNormalValuesText)
                                {
                                    insertResults += " NULL, NULL, '" + EscapeSql(normalValuesText) + "', '0', '" + currentSmartDeviceId + "'";
                                }
                                else
                                {
                                    insertResults += " '" + minValue + "', '" + maxValue + "', '" + EscapeSql(normalValuesText) + "', '" + isBad + "', '" + currentSmartDeviceId + "'";
                                }
                            }
                            else
                            {
                                insertResults += "NULL, NULL, '', '0', '" + currentSmartDeviceId + "'";
                            }
                            insertResults += ")";

                            string res = DBModule.ExecuteScript(insertResults);
                            if (ProgramVersions.DetailedLog && ProgramVersions.ResultInsertScript)
                            {
                                FENRATRA.common.Logger.Info("Detailed log info: Result insert MySQL Script: " + insertResults);
                            }
                        }
                        else
                        {
                            //Update the result

                            string updateResults = "UPDATE `results` SET  `VALUE` = '" + EscapeSql(finalValue) + "', `UNIT` = '" +
                                                    EscapeSql(devchspotion) + "', `USERID` = '-1', `DATEOF` = CURRENT_TIMESTAMP()," ;
                            // This is the same three-way choice as the insert, written as SET
                            // assignments.
                            if (hasNormalValues)
                            {
                                if (hasNormalValuesText)
                                {
                                    updateResults += " `MINVALUE` = NULL, `MAXVALUE` = NULL, `VALUETEXT` = '" + EscapeSql(normalValuesText) + "', `ISBAD` = '0'" +
                                                     ", `DEVICEID` = '" + currentSmartDeviceId + "'";
                                }
                                else
                                {
                                    updateResults += " `MINVALUE` = '" + minValue + "', `MAXVALUE` = '" + maxValue + "', `VALUETEXT` = '" + EscapeSql(normalValuesText) + "', `ISBAD` = '" + isBad + "'" +
                                                      ", `DEVICEID` = '" + currentSmartDeviceId + "'";
                                }
                            }
                            else
                            {
                                updateResults += " `MINVALUE` = NULL, `MAXVALUE` = NULL, `VALUETEXT` = '', `ISBAD` = '0'" +
                                                 ", `DEVICEID` = '" + currentSmartDeviceId + "'";
                            }

                            updateResults += " WHERE `ID` = '" + EscapeSql(rowResultIDAsString) + "'";
                            string res = DBModule.ExecuteScript(updateResults);
                            // The update script is echoed whenever DetailedLog is on, without the
                            // extra flag that the insert path checks.
                            if (ProgramVersions.DetailedLog)
                            {
                                FENRATRA.common.Logger.Info("Detailed log info: Result insert MySQL Script: " + updateResults);
                            }
                        }

                        //Update the reception service with the execution date

                        string updateRSDateExecution = "UPDATE `receptions_services` SET DATEOFEXECUTION = CURRENT_TIMESTAMP() WHERE  `ID` = '" +
                                    rs.Rows[0].Field<int>("RECEPTIONSERVICEID").ToString() + "'";
                        // The execution date is stamped after the result is written, whether it
                        // was inserted or updated.
                        string res2 = DBModule.ExecuteScript(updateRSDateExecution);

                        // For example, analysis abbreviation "CBC" and parameter "HGB" give
                        // "CBC(HGB)".
                        string anPaName = rs.Rows[0].Field<string>("ANALYSISNAME") + "(" + rs.Rows[0].Field<string>("PNAME") + ")";
                        string anID = rs.Rows[0].Field<int>("ANALYSISID").ToString();


                        // The logged min and max show the "0" defaults when no numeric range
                        // applied, even though the database holds NULL.
                        ModificationDescription += "Saved data: Barcode ID: " + patientID + ", Analysis and parameter name: " + anPaName + " (analysis ID: " + anID + "), Result value: " + finalValue + ", Measurement unit: " +
                                                    devchspotion + ", Printed normal value: " + normalValuesText + ", normal value minim: " + minValue + ", normal value maxim: " + maxValue + ", patologic: ";
                        // The pathologic flag in the log repeats isBad, so text-based and
                        // range-less results always log NO.
                        if(isBad=="0")
                        {
                            ModificationDescription += "NO, ";
                        }
                        else
                        {
                            ModificationDescription += "YES, ";
                        }
                        // This is the single log write for a saved result; the early-exit branches
                        // above each make their own.
                        writeLog2dataBase(ModificationDescription);
                    }
                }
            }
        }
    }
}
