/*
 * Copies a string array from index skip-1 to the end, so skip 2 on {a,b,c,d} gives {b,c,d}.
 */
using System;

namespace FENRATRA.common
{
    public class SkipArrayElements
    {
        public static string[] SkipFirstElements(string[] source, int skip)
        {
            string[] destination = new string[source.Length - skip + 1];
            Array.Copy(source, skip - 1, destination, 0, source.Length - skip + 1);
            return destination;
        }
    }
}
