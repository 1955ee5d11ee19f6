/*
 * Holds one process-wide cookie container; Clear swaps in a fresh empty container instead of
 * emptying the old one.
 */
using System.Net;

namespace FENRATRA.Siui.Utils
{
    public static class CookieJar
    {
        public static CookieContainer Cookies { get; private set; }

        static CookieJar()
        {
            Cookies = new CookieContainer();
        }

        public static void Clear()
        {
            Cookies = new CookieContainer();
        }
    }
}
