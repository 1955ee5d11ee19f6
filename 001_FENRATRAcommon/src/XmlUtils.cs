/*
 * Builds one indented XML element, so tabs 2, tag "a" and content "x<y" give "\t\t<a>x&lt;y</a>".
 */
using System.Linq;

namespace FENRATRA.common
{
    public static class XmlUtils
    {
        public static string GenerateXmlRow(int tabNumber, string tag, string content)
        {
            var result = string.Concat(Enumerable.Repeat("\t", tabNumber));
            result += $"<{tag}>{content.Escape()}</{tag}>";
            return result;
        }
    }
}
