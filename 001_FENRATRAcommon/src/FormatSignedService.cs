/*
 * Maps one-letter signature status codes to display phrases; given to string.Format as the
 * provider, GetFormat returns this object only when asked for ICustomFormatter, so each argument
 * then goes through Format.
 */
using System;

namespace FENRATRA.common
{
    public class FormatSignedService:System.ICustomFormatter,System.IFormatProvider
    {
        public object GetFormat(Type formatType)
        {
            if (formatType == typeof(ICustomFormatter))
            {
                return this;
            }
            return null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg == null)
            {
                return string.Empty;
            }

            // The format string is ignored; matching is case-insensitive, and an unknown code such
            // as "x" is returned as it is.
            switch (arg.ToString().ToLower())
            {
                case "n":
                    return ("Fără semnătură");
                case "c":
                    return ("Semnat cu card");
                case "k":
                    return ("Semnat pentru copil");
                case "w":
                    return ("Semnat fără card");
                case "a":
                    return ("Semnat cu adeverință");
                default:
                    return arg.ToString();
            }

        }
    }
}
