using System;

namespace SmartCommunicator.Common
{
    public static class CNPOperands
    {
        /// <summary>
        /// Age on today's date: whole years, the months past the last birthday, and the age in
        /// whole months. A month counts only once its day of the month is reached.
        /// </summary>
        public static Tuple<int, int, int> CalculateAge(DateTime birthDate)
        {
            DateTime today = DateTime.Today;
            int totalMonths = (today.Year - birthDate.Year) * 12 + today.Month - birthDate.Month;
            if (today.Day < birthDate.Day)
            {
                totalMonths--;
            }
            return new Tuple<int, int, int>(totalMonths / 12, totalMonths % 12, totalMonths);
        }
    }
}
