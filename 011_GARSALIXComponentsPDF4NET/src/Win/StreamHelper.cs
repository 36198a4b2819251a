/*
 * Prepares a string by rejecting, deleting and mapping characters from sets held in ActivatorSet.
 * It then normalizes the string through PartitionHelper.TestIcon. Finally it rejects the result if
 * it contains characters from further sets or mixes two groups of directional characters.
 * DisconnectAssistant drives the sequence, and ContainsAny, RemoveAll and ReplaceAll are scanning
 * helpers over a StringBuilder. The char[][] overloads read each inner array as one character
 * (length 1) or an inclusive range (length 2) and skip inner arrays of any other length, and every
 * failure is reported by throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Prepares text: maps, normalizes and checks its characters.
    /// </summary>
    internal class StreamHelper
    {
        /// <summary>
        /// Prepares the given text.
        /// </summary>
        internal static string DisconnectAssistant(string text)
        {
            // A null text raises NullReferenceException here, before any other check runs.
            if (text == null)
                throw new NullReferenceException();

            StringBuilder sb = new StringBuilder(text);
            // This set is tested against the raw input, before any deletion, mapping or
            // normalization, so its characters are rejected wherever they appear.
            if (ContainsAny(sb, ActivatorSet.cancelCache))
                throw new ArgumentException(("#115865j29r12483745f274o446r24804482731#K275t25865j22M1483745f2742$9s312k2283745f445p34804482731#K275t25803783745f445c322r267449p262u263s4104472621282731"));

            // Characters of ActivatorSet.messageLength are deleted before mapping and
            // normalization see the text.
            RemoveAll(sb, ActivatorSet.messageLength);

            // Map the listed characters to a space.
            for (int i = 0; i < sb.Length; i++)
            {
                if (Array.IndexOf(ActivatorSet.categoryHandle, sb[i]) != -1)
                    sb[i] = ' ';
            }

            // The normalized string replaces the builder, so every check below sees the normalized
            // form rather than the mapped input.
            sb = new StringBuilder(PartitionHelper.TestIcon(sb.ToString()));

            // Any character from these sets fails the whole text. categoryHandle is tested again
            // so that a character of that set produced by normalization is caught as well.
            if (ContainsAny(sb, ActivatorSet.categoryHandle)
                || ContainsAny(sb, ActivatorSet.rootData)
                || ContainsAny(sb, ActivatorSet.addressCount)
                || ContainsAny(sb, ActivatorSet.rootId)
                || ContainsAny(sb, ActivatorSet.firstTimer)
                || ContainsAny(sb, ActivatorSet.parentData)
                || ContainsAny(sb, ActivatorSet.dataLength)
                || ContainsAny(sb, ActivatorSet.activeOptions)
                || ContainsAny(sb, ActivatorSet.lineID))
            {
                throw new ArgumentException(("#115865j29t12483745f274j446r24804482731#K275t25915D2D.e2S.n2I.p2c2P.D2F.a2P.U2L.q2L.U2R.d2n2m2m2U2R.W2I.U2L2W2A.q2"));
            }

            // Check the bidirectional characters.
            bool astri = ContainsAny(sb, ActivatorSet.generatorEnabled);
            bool bstri = ContainsAny(sb, ActivatorSet.containerEnabled);
            // Text holding characters from both directional sets is rejected outright.
            if (astri && bstri)
            {
                throw new ArgumentException(("#115865j29q12483745f274j446r24804482731#K275t2587532k23322C.o1S.D1N1p1r1g1r.c1H.o1I.l1k2-1g.2D.N1C.F1p1R1F2T1j216"));
            }
            // Text with generatorEnabled characters but none from containerEnabled must also begin
            // and end with one of them. Text with only containerEnabled characters, or with
            // neither set, passes. astri being true proves the text is non-empty, so index 0 and
            // the last index are valid.
            if (astri && !bstri)
            {
                if (!ContainsAny(sb[0], ActivatorSet.generatorEnabled)
                        || !ContainsAny(sb[sb.Length - 1], ActivatorSet.generatorEnabled))
                {
                    throw new ArgumentException(("#115865j29q12483745f274j446r24804482731#K275t2587532k23322C.o1S.D1N1p1r1g1r.c1H.o1I.l1k2-1g.2D.N1C.F1p1R1F2T1j216"));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Whether the text contains the specified chars.
        /// </summary>
        private static bool ContainsAny(StringBuilder text, char[] chars)
        {
            // Returns on the first match. The outer loop runs over the set, so the cost is set
            // size times text length, and an empty set or empty text gives false.
            for (int i = 0; i < chars.Length; i++)
            {
                char c = chars[i];
                for (int j = 0; j < text.Length; j++)
                {
                    if (c == text[j])
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Whether the text contains the given chars.
        /// </summary>
        private static bool ContainsAny(StringBuilder text, char[][] chars)
        {
            // Example: an entry of { 'a', 'z' } matches any character from 'a' to 'z' inclusive,
            // while { 'x' } matches only 'x'.
            for (int i = 0; i < chars.Length; i++)
            {
                char[] c = chars[i];

                if (1 == c.Length)
                {
                    // Single char.
                    char c0 = c[0];
                    for (int j = 0; j < text.Length; j++)
                        if (c0 == text[j])
                            return true;
                }
                else if (2 == c.Length)
                {
                    // One range.
                    char cBegin = c[0], cEnd = c[1];
                    for (int j = 0; j < text.Length; j++)
                        if (cBegin <= text[j] && cEnd >= text[j])
                            return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies the same entry rules to a single character. DisconnectAssistant uses it to test
        /// the first and last characters of the text.
        /// </summary>
        private static bool ContainsAny(char text, char[][] chars)
        {
            for (int i = 0; i < chars.Length; i++)
            {
                char[] c = chars[i];

                if (1 == c.Length)
                {
                    // Single char.
                    if (text == c[0])
                        return true;
                }
                else if (2 == c.Length)
                {
                    // One range.
                    char start = c[0], end = c[1];
                    if (start <= text && end >= text)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Remove chars from the text.
        /// </summary>
        private static void RemoveAll(StringBuilder text, char[] chars)
        {
            // j advances only when the current character is kept, so a run of equal characters is
            // removed completely. Example: removing 'a' from "baab" leaves "bb".
            for (int i = 0; i < chars.Length; i++)
            {
                char c = chars[i];
                for (int j = 0; j < text.Length; )
                {
                    if (c == text[j])
                        text.Remove(j, 1);
                    else
                        j++;
                }
            }
        }

        /// <summary>
        /// Remove chars from the given text.
        /// </summary>
        private static void RemoveAll(StringBuilder text, char[][] chars)
        {
            // Each entry gets its own full pass over the text, in the order the entries are
            // listed.
            for (int i = 0; i < chars.Length; i++)
            {
                char[] c = chars[i];

                if (1 == c.Length)
                {
                    // Single char.
                    char c0 = c[0];
                    for (int j = 0; j < text.Length; )
                    {
                        if (c0 == text[j])
                            text.Remove(j, 1);
                        else
                            j++;
                    }
                }
                else if (2 == c.Length)
                {
                    // One range.
                    char cBegin = c[0], cEnd = c[1];

                    for (int j = 0; j < text.Length; )
                    {
                        if (cBegin <= text[j] && cEnd >= text[j])
                        {
                            text.Remove(j, 1);
                        }
                        else
                        {
                            j++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replace characters with the specified ones.
        /// </summary>
        private static void ReplaceAll(StringBuilder text, char[] chars, string[] replacements)
        {
            // replacements is indexed in parallel with chars, so replacements[i] stands in for
            // chars[i]. A null entry simply deletes every occurrence.
            for (int i = 0; i < chars.Length; i++)
            {
                char c = chars[i];
                for (int j = 0; j < text.Length; )
                {
                    if (c == text[j])
                    {
                        text.Remove(j, 1);
                        if (replacements[i] != null)
                        {
                            text.Insert(j, replacements[i]);
                            // After an insertion, j moves forward by the replacement's length
                            // minus one, so the next comparison is on the last inserted character,
                            // not past it.
                            j += replacements[i].Length - 1;
                        }
                    }
                    else
                        j++;
                }
            }
        }
    }
}
