/*
 * Turns a date into text made of the two-digit day, a month abbreviation and the year, with the
 * caller's separator between the parts.
 */
using System;

namespace FENRATRA.common
{
    public static class DateOptions
    {
        public static string ConvertDateToStringDDMonYYYY(DateTime date, string dateseparator)
        {
            string selectedDate = date.Day.ToString("00") + dateseparator;

            // The zero-padded month text picks the abbreviation from the fixed table below; months
            // 5 and 7 give Mai and Iul without a trailing dot, so the month part is three or four
            // characters. Example: day 7, month 11, separator "/" gives "07/Noi./" followed by the
            // year.
            switch (date.Month.ToString("00"))
            {
                case "01":
                    selectedDate = selectedDate + "Ian.";
                    break;
                case "02":
                    selectedDate = selectedDate + "Feb.";
                    break;
                case "03":
                    selectedDate = selectedDate + "Mar.";
                    break;
                case "04":
                    selectedDate = selectedDate + "Apr.";
                    break;
                case "05":
                    selectedDate = selectedDate + "Mai";
                    break;
                case "06":
                    selectedDate = selectedDate + "Iun.";
                    break;
                case "07":
                    selectedDate = selectedDate + "Iul";
                    break;
                case "08":
                    selectedDate = selectedDate + "Aug.";
                    break;
                case "09":
                    selectedDate = selectedDate + "Sep.";
                    break;
                case "10":
                    selectedDate = selectedDate + "Oct.";
                    break;
                case "11":
                    selectedDate = selectedDate + "Noi.";
                    break;
                case "12":
                    selectedDate = selectedDate + "Dec.";
                    break;
            }
            // The year is not padded, so a year below 1000 yields fewer than four digits.
            selectedDate = selectedDate + dateseparator + date.Year.ToString();
            return selectedDate;
        }
    }
}
