/*
 * Truncate returns a null or empty input unchanged and cuts longer text to strLength characters.
 * Escape replaces the XML-special &, < and > with entities.
 */
using System;

namespace FENRATRA.common
{
    public static class StringExtension
    {
        public static string Truncate(this string input, int strLength)
        {
            if (string.IsNullOrEmpty(input))
                return input;
            return input.Length <= strLength ? input : input.Substring(0, strLength);
        }

        public static string Escape(this string str)
        {
            // & is replaced first so the & in the later "&lt;" and "&gt;" entities is not escaped
            // again; quote characters are left as they are.
            return str
                .Replace("&", "&amp;")
                .Replace("<", "&lt;")
                .Replace(">", "&gt;");
        }
    }

}
