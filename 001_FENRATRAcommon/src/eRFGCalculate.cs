/*
 * Estimates glomerular filtration rate from serum creatinine using the CKD-EPI 2021, 2012 and
 * 2009, Cockcroft-Gault and MDRD equations. Each formula has a _CONV method that takes creatinine
 * in mg/dL as a string, and a _SI twin that takes µmol/L, divides by 88.42 and delegates to the
 * matching _CONV method. Sex is chosen by string comparison: only "M" selects the male constants,
 * while only "F" applies the female multiplier.
 */
using System;
using System.Linq;

namespace FENRATRA.common
{
    public static class eRFGCalculate
    {
        /// <summary>
        /// The Min and Max terms split on creatinine/K: below 1 only the alpha power applies, above
        /// 1 only the -1.200 power. For a male with creatinine 0.9 and age 50, both terms are 1, so
        /// the result is 142 × 0.9938^50 ≈ 104.1.
        /// </summary>
        public static double CKD_EPI2021_CONV (string creatinine, int age, string psex, bool isAfro)
        {
            double auxK = 0, auxalfa = 0;

            // Any value other than "M", including "m" or null, falls through to the female K and
            // alpha.
            if (psex == "M")
            {
                auxK = 0.9;auxalfa=-0.302;
            }
            else
            {
                auxK = 0.7;auxalfa = -0.241;
            }

            // The 2021 equation has no race factor, so isAfro does not change the result.
            double iRFG = 142 * (Math.Pow(Math.Min(Convert.ToDouble(creatinine) / auxK,1), auxalfa)) * (Math.Pow(Math.Max(Convert.ToDouble(creatinine) / auxK, 1), -1.200)) * Math.Pow(0.9938, Convert.ToDouble(age));

            // This multiplier needs exactly "F", so a value such as "m" gets the female constants
            // but not the 1.012 factor.
            if(psex=="F")
            {
                iRFG= iRFG * 1.012;
            }

            return iRFG;
        }

        public static double CKD_EPI2021_SI(string creatinine, int age, string psex, bool isAfro)
        {
            // The converted value is formatted and reparsed with the current culture so it fits
            // the string parameter of the _CONV method.
            string caux = (Convert.ToDouble(creatinine) / 88.42).ToString();
            double aux = CKD_EPI2021_CONV(caux, age, psex, isAfro);
            return aux;
        }

        public static double CKD_EPI2012_CONV(string creatinine, int age, string psex, bool isAfro)
        {
            double auxK = 0, auxalfa = 0;

            if (psex == "M")
            {
                auxK = 0.9;
                auxalfa = -0.207;
            }
            else
            {
                auxK = 0.7;
                auxalfa = -0.248;
            }

            // This uses the same piecewise Min and Max scheme as the 2021 method, but with a
            // -0.601 upper exponent and a 0.995 age factor.
            double iRFG = 135 * (Math.Pow(Math.Min(Convert.ToDouble(creatinine) / auxK, 1), auxalfa)) * (Math.Pow(Math.Max(Convert.ToDouble(creatinine) / auxK, 1), -0.601)) * Math.Pow(0.995, Convert.ToDouble(age));

            if (psex == "F")
            {
                iRFG = iRFG * 0.969;
            }
            // The race multiplier is only applied here and in MDRD.
            if (isAfro == true)
            {
                iRFG = iRFG * 1.08;
            }

            return iRFG;
        }

        public static double CKD_EPI2012_SI(string creatinine, int age, string psex, bool isAfro)
        {
            string caux = (Convert.ToDouble(creatinine) / 88.42).ToString();
            double aux = CKD_EPI2012_CONV(caux, age, psex, isAfro);
            return aux;
        }

        public static double CKD_EPI2009_CONV(string creatinine, int age, string psex )
        {
            // Any sex other than "M" selects 0.7 and -0.329.
            double auxK = psex == "M" ? 0.9 : 0.7, auxalfa = psex == "M" ? -0.411 : -0.329;

            double iRFG = 141 * (Math.Pow(Math.Min(Convert.ToDouble(creatinine) / auxK, 1), auxalfa)) * (Math.Pow(Math.Max(Convert.ToDouble(creatinine) / auxK, 1), -1.209)) * Math.Pow(0.993, Convert.ToDouble(age));

            if (psex == "F")
            {
                iRFG = iRFG * 1.018;
            }

            return iRFG;
        }

        public static double CKD_EPI2009_SI(string creatinine, int age, string psex )
        {
            string caux = (Convert.ToDouble(creatinine) / 88.42).ToString();
            double aux = CKD_EPI2009_CONV(caux, age, psex);
            return aux;
        }

        public static double CG_CONV (string creatinine, int weight, int age, string psex)
        {
            // The result is zero when age is 140 and negative above that. A creatinine of 0
            // divides to infinity.
            double iRFG = (140 - Convert.ToDouble(age)) * Convert.ToDouble(weight) / (72 * Convert.ToDouble(creatinine));

            if (psex == "F")
            {
                iRFG = iRFG * 0.85;
            }

            return iRFG;
        }
        public static double CG_SI(string creatinine, int weight, int age, string psex)
        {
            string caux = (Convert.ToDouble(creatinine) / 88.42).ToString();
            double aux = CG_CONV(caux, weight, age, psex);
            return aux;
        }

        public static double MDRD_CONV(string creatinine, int age, string psex, bool isAfro)
        {
            // This is a single power law with no K threshold, so creatinine 1.0 and age 1 give
            // exactly 175.
            double iRFG = 175 * Math.Pow( Convert.ToDouble(creatinine), -1.154) * Math.Pow(Convert.ToDouble(age), -0.203);

            if (psex == "F")
            {
                iRFG = iRFG  * 0.742;
            }
            if (isAfro == true)
            {
                iRFG = iRFG * 1.212;
            }

            return iRFG;
        }

        public static double MDRD_SI(string creatinine, int age, string psex, bool isAfro)
        {
            string caux = (Convert.ToDouble(creatinine) / 88.42).ToString();
            double aux = MDRD_CONV(caux, age, psex, isAfro);
            return aux;
        }
    }
}
