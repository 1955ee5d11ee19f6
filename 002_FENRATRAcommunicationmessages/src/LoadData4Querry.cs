/*
 * Looks up order data for a scanned barcode in the lab database. An id with a two-character prefix
 * such as S_ is split into that prefix and the remaining barcode, and the barcode is what the
 * queries use. In LoadData and LoadPatientAndQueryData the prefix maps to a probe-type code from 1
 * to 5, or 0 otherwise. LoadPatientData reads demographics, LoadData lists the analyser channel
 * names to send, and LoadPatientAndQueryData passes the split id to a handler the caller supplies.
 * SQL is built by string concatenation, and text values go through EscapeSqlValue first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FENRATRA.common;

namespace FENRATRA.communication.messages
{
    public class LoadData4Querry
    {
        private static string EscapeSqlValue(string value)
        {
            // Doubles backslashes and single quotes for use inside a quoted SQL literal; null
            // stays null.
            return value?.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// An ID of two or more characters that is neither a plain integer nor all digits starts
        /// with a two-character prefix (S_, U_, P_ ...).
        /// </summary>
        private static bool HasPrefix(string id)
        {
            // Expects a non-null id. Negative numbers such as "-5" parse as int and return false.
            // An all-digit id too long for int, such as "12345678901", falls through the loop and
            // also returns false.
            if (int.TryParse(id, out var _) || id.Length < 2) return false;
            foreach (char c in id)
            {
                // One non-digit is enough, so "S_123" and "AB" both return true.
                if (c < '0' || c > '9') return true;
            }
            return false;
        }

        /// <summary>
        /// Looks up a patient by barcode. Any ID of two or more characters that is neither a plain
        /// integer nor all digits loses its first two characters as a prefix.
        /// </summary>
        public static PatientData LoadPatientData(string PatientId)
        {
            string prepatID = PatientId;
            string prefix = "";
            if (HasPrefix(PatientId))
            {
                PatientId = PatientId.Remove(0, 2);
                // The prefix is whatever is left after Replace removes every occurrence of the
                // rest; for "S_1234" that is "S_". This method does not use it further.
                prefix = prepatID.Replace(PatientId, "");
            }

            string FullName = "";
            string LastName = "";
            string FirstName = "";
            DateTime birthDate = DateTime.Now;
            string sex = "";
            int patFullAge = 0;

            // The query matches the stripped barcode, so "S_1234" and "1234" find the same
            // reception.
            string afterDB4Name = "SELECT `NAME4SEARCH`, `BIRTHDATE`, `BIRTHDATE`, `SEX`, `AGEYEARS` FROM `receptions` WHERE `BARCODE_ID` = '" + EscapeSqlValue(PatientId) + "'";
            DataTable patientName = DBModule.ExecuteQuery(afterDB4Name);
            if (patientName.Rows.Count > 0)
            {
                FullName = patientName.Rows[0].Field<string>("NAME4SEARCH");
                // The last name is the text after the first space, and the first name is the full
                // name with that text removed, keeping the trailing space: "First Last" gives
                // "Last" and "First ". With no space, IndexOf returns -1, so the whole name
                // becomes the last name and the first name is empty. Assumes NAME4SEARCH is not
                // null.
                LastName = FullName.Substring(FullName.IndexOf(' ') + 1);
                FirstName = FullName.Replace(LastName, "");
                birthDate = patientName.Rows[0].Field<DateTime>("BIRTHDATE");
                sex = patientName.Rows[0].Field<string>("SEX");
                patFullAge = patientName.Rows[0].Field<int>("AGEYEARS");
            }

            // With no matching row, the names and sex are empty, the age is 0 and the birth date
            // is the current time. ReceptionID keeps the id as given, prefix included.
            return new PatientData
            {
                ReceptionID = prepatID,
                PatientFullName = FullName,
                PatientFirstName = FirstName,
                PatientLastName = LastName,
                BirthDate = birthDate,
                PatientSex = sex,
                PatientAge = patFullAge
            };
        }

        public static void LoadData(string PatientId, int AnalyserId, string DeviceId, bool OnlyWithoutResults, out List<string> codeList, out string pt4Script)
        {
            string prepatID = PatientId;
            string prefix = "";
            bool hasPrefix = HasPrefix(PatientId);
            if (hasPrefix)
            {
                PatientId = PatientId.Remove(0, 2);
                prefix = prepatID.Replace(PatientId, "");
            }

            string prbtype = "";
            // Prefixes S_, U_, P_, F_ and A_ map to probe types 1 through 5. Anything else,
            // including no prefix, maps to 0.
            switch (prefix)
            {
                case "S_":
                    {
                        prbtype = "1";
                        break;
                    }
                case "U_":
                    {
                        prbtype = "2";
                        break;
                    }
                case "P_":
                    {
                        prbtype = "3";
                        break;
                    }
                case "F_":
                    {
                        prbtype = "4";
                        break;
                    }
                case "A_":
                    {
                        prbtype = "5";
                        break;
                    }
                default:
                    {
                        prbtype = "0";
                        break;
                    }
            }

            // The probe-type code is returned to the caller whatever the query finds.
            pt4Script = prbtype;


            // Selects the device channel names of the reception's ordered services that belong to
            // this analyser and are marked SENDIT = 1.
            string sql = "SELECT `devicechanels`.`CHANEL` AS `TESTNAME` " +
                "FROM `analysisparameters` LEFT JOIN `receptions_services` ON `receptions_services`.`SERVICE_ID` = `analysisparameters`.`ANALYSISID` " +
                "LEFT JOIN `receptions` ON `receptions`.`ID` = `receptions_services`.`RECEPTION_ID` RIGHT JOIN `devicechanels` on `devicechanels`.`PARAMETERID` = `analysisparameters`.`ID` " +
                "WHERE `RECEPTIONS`.`BARCODE_ID` = '" + EscapeSqlValue(PatientId) + "' AND `devicechanels`.`ANALYSERID` = '" + AnalyserId.ToString() + "'" +
                "AND `devicechanels`.`SENDIT` = '1'";

            // A prefixed id limits channels to that exact probe type. An unprefixed id accepts
            // channels with probe type 0, empty or NULL, because prbtype is then "0".
            if (hasPrefix)
            {
                sql += " AND `devicechanels`.`PROBETYPE` = '" + prbtype + "'";
            }
            else
            {
                sql += " AND (`devicechanels`.`PROBETYPE` = '0' OR `devicechanels`.`PROBETYPE` = '' OR `devicechanels`.`PROBETYPE` IS NULL OR `devicechanels`.`PROBETYPE` = '" + prbtype + "')";
            }


            DataTable testCodes = DBModule.ExecuteQuery(sql);
            // Adds one entry per row in the order the database returns them, keeping duplicates.
            // No rows gives an empty list, not null.
            codeList = new List<string>();

            foreach (DataRow drow in testCodes.Rows)
            {
                codeList.Add(drow["TESTNAME"].ToString());
            }
        }

        public static PatientDataForOrder LoadPatientAndQueryData(PatientDataForOrder patientDetails, Func<PatientDataForOrder,PatientDataForOrder> queryHandler)
        {
            // Without a handler, nothing is queried and null is returned.
            if (queryHandler == null)
            {
                return default(PatientDataForOrder);
            }

            // Expects patientDetails to be non-null, because it is read before the try block.
            string patientIdData = patientDetails.PatientId;
            string patientId = patientIdData;
            string patInitials = "";

            if (HasPrefix(patientId))
            {
                patientId = patientId.Remove(0, 2);
                patInitials = patientIdData.Replace(patientId, "");
            }

            string patcase = "";
            switch (patInitials)
            {
                case "S_":
                    patcase = "1";
                    break;
                case "U_":
                    patcase = "2";
                    break;
                case "P_":
                    patcase = "3";
                    break;
                case "F_":
                    patcase = "4";
                    break;
                case "A_":
                    patcase = "5";
                    break;
                default:
                    patcase = "0";
                    break;
            }

            try
            {                
                // The handler gets a new object holding PatientId without the prefix, BarcodeId
                // with it, the probe-type code and the analyser id. PatientData and QuerryAnalysis
                // from the input are not carried over.
                var data = new PatientDataForOrder
                {
                    PatientId = patientId,
                    ProbeType = patcase,
                    AnalyserId = patientDetails.AnalyserId,
                    BarcodeId = patientDetails.PatientId
                };

                return queryHandler(data);
            }
            catch (System.Exception)
            {
                // Any exception from the handler is logged here, and the method then returns null.
                Logger.Error("Query received handler undefined.", null);
            }
            return default(PatientDataForOrder);
        }
    }
}
