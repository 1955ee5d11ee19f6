/*
 * Turns a one-letter sex code into a display word: passed as the provider to string.Format,
 * GetFormat returns this object, so Format runs for each argument.
 */
using System;

namespace FENRATRA.common
{
    public class FormatPetSex:ICustomFormatter,IFormatProvider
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

            // Lower-casing lets M and m match alike; any other value, such as "x", passes through
            // unchanged.
            switch (arg.ToString().ToLower())
            {
                case "m":
                    return ("Mascul");
                case "f":
                    return ("Femela");
                default:
                    return arg.ToString();                   
            }
            
        }
    }
}
