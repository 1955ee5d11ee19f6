/*
 * Strips letters and spaces from text and parses the rest as a double.
 */
using System;
using System.Text.RegularExpressions;

namespace FENRATRA.common
{
    /// <summary>
    /// 05 - NumericOperands
    /// </summary>
    public static class NumericOperands
    {
        /// <summary>
        /// 05a - correctNumber -...
        /// </summary>
        public static double correctNumbers(string stringForCorrect)
        {
            string afterCorrectionString;
            double afterCorrectionInt;

            // Only A–Z, a–z and space are removed, so "12.5 kg" becomes "12.5", while other
            // symbols stay.
            afterCorrectionString = Regex.Replace(stringForCorrect, "[A-Za-z ]", "");

            // double.Parse uses the current culture and throws on empty or leftover non-numeric
            // text.
            afterCorrectionInt = double.Parse(afterCorrectionString);
            return afterCorrectionInt;
        }

    }
}
