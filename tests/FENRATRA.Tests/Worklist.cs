namespace FENRATRA.Tests
{
    /// <summary>
    /// Writes the rows LoadData4Querry reads for a worklist query.
    /// </summary>
    public static class Worklist
    {
        /// <summary>
        /// Orders the channels of analyser analyserId for barcode (without prefix): a reception of patient
        /// "DOE JOHN" (M, born 1980-01-01, 44 years) made once per barcode, then per channel an analysis and
        /// a parameter of id 900000 + analyserId * 100 + index, the reception's service and the analyser's
        /// channel (SENDIT 1, PROBETYPE probeType; null = any). Earlier orders and channels of the analyser go.
        /// </summary>
        public static void Write(string barcode, int analyserId, string probeType, params string[] channels)
        {
            Db.Init();
            int firstId = 900000 + analyserId * 100;
            Db.Exec("INSERT INTO `receptions` (`ID`, `BARCODE_ID`, `NAME`, `NAME4SEARCH`, `SEX`, `BIRTHDATE`, `AGEYEARS`) " +
                "SELECT IFNULL(MAX(`ID`), 0) + 1, @p0, 'DOE JOHN', 'DOE JOHN', 'M', '1980-01-01', 44 FROM `receptions` " +
                "HAVING NOT EXISTS (SELECT 1 FROM `receptions` WHERE `BARCODE_ID` = @p0)", barcode);
            object receptionId = Db.Exec("SELECT MIN(`ID`) FROM `receptions` WHERE `BARCODE_ID` = @p0", barcode);
            Db.Exec("DELETE FROM `receptions_services` WHERE `SERVICE_ID` BETWEEN @p0 AND @p0 + 99", firstId);
            Db.Exec("DELETE FROM `devicechanels` WHERE `ANALYSERID` = @p0", analyserId);
            for (int i = 0; i < channels.Length; i++)
            {
                Db.Exec("REPLACE INTO `analysises` (`ID`, `ABBR`) VALUES (@p0, @p1)", firstId + i, channels[i]);
                Db.Exec("REPLACE INTO `analysisparameters` (`ID`, `ANALYSISID`, `NAME`) VALUES (@p0, @p0, @p1)", firstId + i, channels[i]);
                Db.Exec("INSERT INTO `receptions_services` (`RECEPTION_ID`, `SERVICE_ID`) VALUES (@p0, @p1)", receptionId, firstId + i);
                Db.Exec("INSERT INTO `devicechanels` (`ANALYSERID`, `PARAMETERID`, `CHANEL`, `PROBETYPE`, `SENDIT`) VALUES (@p0, @p1, @p2, @p3, 1)",
                    analyserId, firstId + i, channels[i], probeType);
            }
        }
    }
}
