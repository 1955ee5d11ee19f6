/*
 * Formats DateTime values as report text and maps month numbers to Romanian month names. Each
 * formatting method builds a zero-padded day and month, the unpadded year and the month name. A
 * switch on the exact format string then picks the order of the parts, joined by the caller's
 * separator. ReportDate appends the time of day, while ReportDateWithoutHour and ReportDateNoTime
 * produce the same date-only text. Every method is static and works only from its arguments, so no
 * state is shared.
 */
using System;

namespace FENRATRA.common
{
    public static class ReportFunctions
    {
        /// <summary>
        /// Data si ora tiparite in format specificat in campul format
        /// </summary>
        /// <param name="date4print">Data de tiparit</param>
        /// <param name="format">
        /// AAAA-LL-ZZ
        /// AAAA-ZZ-LL
        /// ZZ-LL-AAAA
        /// LL-ZZ-AAAA
        /// ZZ-Luna-AAAA 
        /// AAAA-Luna-ZZ
        /// Luna - ZZ - AAAA
        /// </param>
        /// <param name="separator">Separatorul: spatiu, liniuta-jos, liniuta</param>
        /// <returns></returns>
        public static string ReportDate(DateTime date4print, string format, string separator)
        {
            // The year is not padded, so a year below 1000 prints with fewer than four digits.
            string yearprint = date4print.Year.ToString();

            // The "00" custom format pads to two digits, so day 5 becomes "05" and month 3 becomes
            // "03".
            string dayprint = date4print.Day.ToString("00");
            string monthprint = date4print.Month.ToString("00");
            // The time always follows a single space in 24-hour HH:mm:ss form and never uses the
            // separator; hour 14, minute 7 and second 9 give " 14:07:09".
            string hourprint =
                " " + date4print.Hour.ToString("00")
                 + ":" + date4print.Minute.ToString("00")
                 + ":" + date4print.Second.ToString("00");

            // DateTime.Month is always 1 to 12, so this switch always replaces the empty string
            // with a Romanian name.
            string monthString = "";
            switch (date4print.Month)
            {
                case 1:
                    monthString = "Ianuarie";
                    break;
                case 2:
                    monthString = "Februarie";
                    break;
                case 3:
                    monthString = "Martie";
                    break;
                case 4:
                    monthString = "Aprilie";
                    break;
                case 5:
                    monthString = "Mai";
                    break;
                case 6:
                    monthString = "Iunie";
                    break;
                case 7:
                    monthString = "Iulie";
                    break;
                case 8:
                    monthString = "August";
                    break;
                case 9:
                    monthString = "Septembrie";
                    break;
                case 10:
                    monthString = "Octombrie";
                    break;
                case 11:
                    monthString = "Noiembrie";
                    break;
                case 12:
                    monthString = "Decembrie";
                    break;
            }

            // The format must match a label exactly and with the same case. Any other string,
            // including a label with a trailing space, returns an empty string with no time part.
            // The dashes inside the labels never reach the output; only the separator does.
            switch (format)
            {
                case "AAAA-LL-ZZ":
                    // With separator "-", month 3, day 5 and time 14:07:09, this gives the year
                    // followed by "-03-05 14:07:09".
                    return yearprint + separator + monthprint + separator + dayprint + hourprint;
                case "AAAA-ZZ-LL":
                    return yearprint + separator + dayprint + separator + monthprint + hourprint;
                case "ZZ-LL-AAAA":
                    return dayprint + separator + monthprint + separator + yearprint + hourprint;
                case "LL-ZZ-AAAA":
                    return monthprint + separator + dayprint + separator + yearprint + hourprint;
                // The month-name formats put the month text in the middle slot, so day 5 of month
                // 3 with separator " " starts "05 Martie ".
                case "ZZ-Luna-AAAA":
                    return dayprint + separator + monthString + separator + yearprint + hourprint;
                case "AAAA-Luna-ZZ":
                    return yearprint + separator + monthString + separator + dayprint + hourprint;
                case "Luna - ZZ - AAAA":
                    return monthString + separator + dayprint + separator + yearprint + hourprint;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Data tiparita in format specificat in campul format
        /// </summary>
        /// <param name="date4print">Data de tiparit</param>
        /// <param name="format">
        /// AAAA-LL-ZZ
        /// AAAA-ZZ-LL
        /// ZZ-LL-AAAA
        /// LL-ZZ-AAAA
        /// ZZ-Luna-AAAA 
        /// AAAA-Luna-ZZ
        /// Luna - ZZ - AAAA
        /// </param>
        /// <returns>Data tiparita, fara ora</returns>
        public static string ReportDateWithoutHour(DateTime date4print, string format, string separator)
        {
            // Uses the same padding and month lookup as ReportDate, but the result has no time
            // part.
            string yearprint = date4print.Year.ToString();

            string dayprint = date4print.Day.ToString("00");
            string monthprint = date4print.Month.ToString("00");

            string monthString = "";
            switch (date4print.Month)
            {
                case 1:
                    monthString = "Ianuarie";
                    break;
                case 2:
                    monthString = "Februarie";
                    break;
                case 3:
                    monthString = "Martie";
                    break;
                case 4:
                    monthString = "Aprilie";
                    break;
                case 5:
                    monthString = "Mai";
                    break;
                case 6:
                    monthString = "Iunie";
                    break;
                case 7:
                    monthString = "Iulie";
                    break;
                case 8:
                    monthString = "August";
                    break;
                case 9:
                    monthString = "Septembrie";
                    break;
                case 10:
                    monthString = "Octombrie";
                    break;
                case 11:
                    monthString = "Noiembrie";
                    break;
                case 12:
                    monthString = "Decembrie";
                    break;
            }

            // The labels and part order match ReportDate case for case, and an unrecognised format
            // gives an empty string.
            switch (format)
            {
                case "AAAA-LL-ZZ":
                    return yearprint + separator + monthprint + separator + dayprint;
                case "AAAA-ZZ-LL":
                    return yearprint + separator + dayprint + separator + monthprint;
                case "ZZ-LL-AAAA":
                    return dayprint + separator + monthprint + separator + yearprint;
                case "LL-ZZ-AAAA":
                    return monthprint + separator + dayprint + separator + yearprint;
                case "ZZ-Luna-AAAA":
                    return dayprint + separator + monthString + separator + yearprint;
                case "AAAA-Luna-ZZ":
                    return yearprint + separator + monthString + separator + dayprint;
                case "Luna - ZZ - AAAA":
                    return monthString + separator + dayprint + separator + yearprint;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Maps a month number to its Romanian name; values outside 1 to 12, such as 0 or 13, match
        /// no case and return an empty string.
        /// </summary>
        public static string ConvertMonth2Text4graph(int month)
        {
            string monthString = "";
            switch (month)
            {
                case 1:
                    monthString = "Ianuarie";
                    break;
                case 2:
                    monthString = "Februarie";
                    break;
                case 3:
                    monthString = "Martie";
                    break;
                case 4:
                    monthString = "Aprilie";
                    break;
                case 5:
                    monthString = "Mai";
                    break;
                case 6:
                    monthString = "Iunie";
                    break;
                case 7:
                    monthString = "Iulie";
                    break;
                case 8:
                    monthString = "August";
                    break;
                case 9:
                    monthString = "Septembrie";
                    break;
                case 10:
                    monthString = "Octombrie";
                    break;
                case 11:
                    monthString = "Noiembrie";
                    break;
                case 12:
                    monthString = "Decembrie";
                    break;
            }
            return monthString;
        }

        /// <summary>
        /// Gives exactly the same output as ReportDateWithoutHour for every date, format and
        /// separator, so a change made to one of them is not seen by callers of the other.
        /// </summary>
        public static string ReportDateNoTime(DateTime date4print, string format, string separator)
        {
            string yearprint = date4print.Year.ToString();

            string dayprint = date4print.Day.ToString("00");
            string monthprint = date4print.Month.ToString("00");

            string monthString = "";
            switch (date4print.Month)
            {
                case 1:
                    monthString = "Ianuarie";
                    break;
                case 2:
                    monthString = "Februarie";
                    break;
                case 3:
                    monthString = "Martie";
                    break;
                case 4:
                    monthString = "Aprilie";
                    break;
                case 5:
                    monthString = "Mai";
                    break;
                case 6:
                    monthString = "Iunie";
                    break;
                case 7:
                    monthString = "Iulie";
                    break;
                case 8:
                    monthString = "August";
                    break;
                case 9:
                    monthString = "Septembrie";
                    break;
                case 10:
                    monthString = "Octombrie";
                    break;
                case 11:
                    monthString = "Noiembrie";
                    break;
                case 12:
                    monthString = "Decembrie";
                    break;
            }

            // Separator "." with format "ZZ-LL-AAAA", day 5 and month 3 gives "05.03." followed by
            // the year.
            switch (format)
            {
                case "AAAA-LL-ZZ":
                    return yearprint + separator + monthprint + separator + dayprint;
                case "AAAA-ZZ-LL":
                    return yearprint + separator + dayprint + separator + monthprint;
                case "ZZ-LL-AAAA":
                    return dayprint + separator + monthprint + separator + yearprint;
                case "LL-ZZ-AAAA":
                    return monthprint + separator + dayprint + separator + yearprint;
                case "ZZ-Luna-AAAA":
                    return dayprint + separator + monthString + separator + yearprint;
                case "AAAA-Luna-ZZ":
                    return yearprint + separator + monthString + separator + dayprint;
                case "Luna - ZZ - AAAA":
                    return monthString + separator + dayprint + separator + yearprint;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns the Romanian name of the date's month; because DateTime.Month is always 1 to 12,
        /// the result is never empty.
        /// </summary>
        public static string MonthText(DateTime Date)
        {
            var monthString = "";
            switch (Date.Month)
            {
                case 1:
                    monthString = "Ianuarie";
                    break;
                case 2:
                    monthString = "Februarie";
                    break;
                case 3:
                    monthString = "Martie";
                    break;
                case 4:
                    monthString = "Aprilie";
                    break;
                case 5:
                    monthString = "Mai";
                    break;
                case 6:
                    monthString = "Iunie";
                    break;
                case 7:
                    monthString = "Iulie";
                    break;
                case 8:
                    monthString = "August";
                    break;
                case 9:
                    monthString = "Septembrie";
                    break;
                case 10:
                    monthString = "Octombrie";
                    break;
                case 11:
                    monthString = "Noiembrie";
                    break;
                case 12:
                    monthString = "Decembrie";
                    break;
            }

            return monthString;
        }

    }
}
