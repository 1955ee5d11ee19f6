/*
 * Spells a digit string out as Romanian number words written together with no spaces, and spells
 * an amount with a fractional part as words plus currency names. ConvertValueToText splits the
 * amount at its decimal mark and passes each side to ConvertOnevalue. ConvertOnevalue cuts the
 * digits into groups of three from the right, turns each group into words with treeDigits2Text and
 * appends the group name. treeDigits2Text builds the hundreds, tens and units from oneToString,
 * which returns the word for a single digit.
 */
using System;
using System.Linq;

namespace FENRATRA.common
{
    public static class Value2Text
    {
        /// <summary>
        /// onlyOne selects the feminine "o" and "doua" (as in "o suta", "douazeci") instead of "un"
        /// and "doi". "0" and any non-digit return an empty string.
        /// </summary>
        private static string oneToString(string value, bool onlyOne)
        {
            string res = "";
            switch (value)
            {
                case "1":
                    if (onlyOne) { res = "o"; } else { res = "un"; }
                    break;
                case "2":
                    if (onlyOne) { res = "doua"; } else { res = "doi"; }
                    break;
                case "3":
                    res = "trei";
                    break;
                case "4":
                    res = "patru";
                    break;
                case "5":
                    res = "cinci";
                    break;
                case "6":
                    res = "sase";
                    break;
                case "7":
                    res = "sapte";
                    break;
                case "8":
                    res = "opt";
                    break;
                case "9":
                    res = "noua";
                    break;
            }
            return res;
        }

        /// <summary>
        /// Spells the last three digits of value, or fewer if it is shorter: "245" gives
        /// "douasutepatruzecisicinci", "112" gives "osutadoisprazece", "20" gives "douazeci" and
        /// "000" gives an empty string.
        /// </summary>
        private static string treeDigits2Text(string value)
        {
            string res = "";
            string digit1 = "";
            string res1 = "";
            string digit2 = "";
            string res2 = "";
            string digit3 = "";
            string res3 = "";
            // Hundreds use the feminine forms, so 1 gives "osuta" and 2 gives "douasute"; a
            // hundreds digit of 0 adds nothing.
            if (value.Length >= 3)
            {
                digit1 = value.Substring(value.Length - 3, 1);
                res1 = oneToString(digit1, true);
                if (digit1 == "1")
                {
                    res = res + res1 + "suta";
                }
                else if (digit1 != "0")
                {
                    res = res + res1 + "sute";
                }
            }

            if (value.Length >= 2)
            {
                digit2 = value.Substring(value.Length - 2, 1);
                res2 = oneToString(digit2, true);
                // A tens digit of 1 is handled together with the units below, as 10 to 19; a tens
                // digit of 0 adds nothing.
                if (digit2 == "1" || digit2 == "0") { }
                else
                {
                    res = res + res2 + "zeci";
                    // The joining "si" is added only when a units digit follows, so 45 becomes
                    // "patruzecisicinci" while 40 stays "patruzeci".
                    if (value.Substring(value.Length - 1, 1) != "0") { res += "si"; }
                }
            }

            if (value.Length >= 1)
            {
                digit3 = value.Substring(value.Length - 1, 1);
                res3 = oneToString(digit3, false);

                // digit2 stays empty for a one-digit value, so only a real tens digit of 1 takes
                // the teen branch.
                if (digit2 == "1")
                {
                    if (digit3 == "0")
                    {
                        res += "zece";
                    }
                    else
                    {
                        // Teens use the masculine unit word, so 11 gives "unsprazece" and 12 gives
                        // "doisprazece".
                        res = res + res3 + "sprazece";
                    }
                }
                else
                {
                    res += res3;
                }

            }

            return res;
        }
        /// <summary>
        /// Digits are grouped from the right: the last three are the units, then come thousands,
        /// millions, "miliarde" and "biliarde". Digits beyond the fifteenth from the right are
        /// ignored. Within each group the length checks run from shortest to longest, and each
        /// later match overwrites tValue, so the leading group keeps only as many digits as exist.
        /// For example, "1234567" gives million group "1", thousands "234" and units "567".
        /// </summary>
        public static string ConvertOnevalue(string value)
        {
            string result = "";

            string biliardValue = "";
            string miliardValue = "";
            string milionValue = "";
            string thousendValue = "";
            string unitValue = "";

            if (value.Length > 12)
            {
                string tValue = "";
                if (value.Length >= 13)
                {
                    tValue = value.Substring(value.Length - 13, 1);
                }
                if (value.Length >= 14)
                {
                    tValue = value.Substring(value.Length - 14, 2);
                }
                if (value.Length >= 15)
                {
                    tValue = value.Substring(value.Length - 15, 3);
                }
                biliardValue = treeDigits2Text(tValue);
            }

            if (value.Length > 9)
            {
                string tValue = "";
                if (value.Length >= 10)
                {
                    tValue = value.Substring(value.Length - 10, 1);
                }
                if (value.Length >= 11)
                {
                    tValue = value.Substring(value.Length - 11, 2);
                }
                if (value.Length >= 12)
                {
                    tValue = value.Substring(value.Length - 12, 3);
                }
                miliardValue = treeDigits2Text(tValue);
            }

            if (value.Length > 6)
            {
                string tValue = "";
                if (value.Length >= 7)
                {
                    tValue = value.Substring(value.Length - 7, 1);
                }
                if (value.Length >= 8)
                {
                    tValue = value.Substring(value.Length - 8, 2);
                }
                if (value.Length >= 9)
                {
                    tValue = value.Substring(value.Length - 9, 3);
                }
                milionValue = treeDigits2Text(tValue);
            }

            if (value.Length > 3)
            {
                string tValue = "";
                if (value.Length >= 4)
                {
                    tValue = value.Substring(value.Length - 4, 1);
                }
                if (value.Length >= 5)
                {
                    tValue = value.Substring(value.Length - 5, 2);
                }
                if (value.Length >= 6)
                {
                    tValue = value.Substring(value.Length - 6, 3);
                }
                thousendValue = treeDigits2Text(tValue);
            }

            if (value.Length > 0)
            {
                string tValue = "";
                if (value.Length >= 1)
                {
                    tValue = value.Substring(value.Length - 1, 1);
                }
                if (value.Length >= 2)
                {
                    tValue = value.Substring(value.Length - 2, 2);
                }
                if (value.Length >= 3)
                {
                    tValue = value.Substring(value.Length - 3, 3);
                }
                unitValue = treeDigits2Text(tValue);
            }

            // A group that spells to empty, such as "000", adds neither words nor its group name,
            // so "25000" gives "douazecisicincimii" with no unit words.
            if (biliardValue != "")
            {
                result = result + biliardValue + "biliarde";
            }

            if (miliardValue != "")
            {
                result = result + miliardValue + "miliarde";
            }

            if (milionValue != "")
            {
                result = result + milionValue + "milioane";
            }

            if (thousendValue != "")
            {
                result = result + thousendValue + "mii";
            }

            if (unitValue != "")
            {
                result += unitValue;
            }
            return result;
        }
        /// <summary>
        /// value has to contain '.' or ','; with neither, both parts stay empty and only the
        /// currency, and and penny text remain. The and text is placed directly before the fraction
        /// words, so any space must be part of it.
        /// </summary>
        public static string ConvertValueToText(string value, string currency, string penny, string and)
        {
            string integerPart = "";
            string realPart = "";
            if (value.Contains("."))
            {
                string[] values = value.Split('.');
                integerPart = values[0];
                realPart = values[1];
            }

            // This check runs after the '.' check, so the ',' split wins when both marks occur.
            // Only the first two pieces are used, and a value that ends with the mark leaves
            // realPart empty.
            if (value.Contains(","))
            {
                string[] values = value.Split(',');
                integerPart = values[0];
                realPart = values[1];
            }
            // "245.50" with currency "lei", penny "bani" and and "si " gives
            // "douasutepatruzecisicinci lei si cincizeci bani".
            return ConvertOnevalue(integerPart) + " " + currency + " " + and + ConvertOnevalue(realPart) + " " + penny;
        }
    }

}
