/*
 * Splits a string lazily into pieces of at most maxChunkSize characters, so "abcde" with 2 yields
 * "ab", "cd", "e"; an empty string yields nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENRATRA.common
{
    public static class SerialCommunicationFunctions
    {
        public static IEnumerable<string> ChunksUpto(this string str, int maxChunkSize)
        {
            for (int i = 0; i < str.Length; i += maxChunkSize)
                yield return str.Substring(i, Math.Min(maxChunkSize, str.Length - i));
        }
    }
}
