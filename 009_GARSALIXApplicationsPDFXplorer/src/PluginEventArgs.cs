/*
 * Static helpers that test, delete or substitute characters of a StringBuilder against a character
 * set. The set is either a plain char array or a jagged array in which a one-element entry is a
 * single character and a two-element entry is an inclusive range. The SearchFile overloads return
 * true at the first match. RebuildToolbar deletes every match in place, and ToggleDialog swaps
 * each match for a parallel replacement string. No state is shared between calls.
 */
using System.Collections.Generic;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
    partial class PluginEventArgs
    {
        /// <summary>
        /// Does nothing, since every helper in this part of the class is static.
        /// </summary>
        public PluginEventArgs()
        {

        }

        /// <summary>
        /// Compares every array character with every builder character and returns true at the
        /// first equal pair, so an empty builder or empty array gives false.
        /// </summary>
        private static bool SearchFile(StringBuilder keywordsID, char[] windowAvailable)
        {
            for (int i = 0; i < windowAvailable.Length; i++)
            {
                char c = windowAvailable[i];

                for (int j = 0; j < keywordsID.Length; j++)
                {
                    if (c == keywordsID[j])
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// A one-element entry must match exactly, and a two-element entry {c0, c1} matches any
        /// character from c0 to c1 inclusive; for example {'0','9'} matches any digit. Entries of
        /// any other length, including empty ones, are skipped, and a range with c0 greater than c1
        /// matches nothing.
        /// </summary>
        private static bool SearchFile(StringBuilder keywordsID, char[][] windowAvailable)
        {
            for (int i = 0; i < windowAvailable.Length; i++)
            {
                char[] r = windowAvailable[i];

                if (r.Length == 1)
                {
                    char c = r[0];

                    for (int j = 0; j < keywordsID.Length; j++)
                    {
                        if (c == keywordsID[j])
                        {
                            return true;
                        }
                    }
                }
                else if (r.Length == 2)
                {
                    char c0 = r[0];
                    char c1 = r[1];

                    for (int j = 0; j < keywordsID.Length; j++)
                    {
                        if (c0 <= keywordsID[j] && keywordsID[j] <= c1)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Tests one character against the same entries with the same single-character and range
        /// rules.
        /// </summary>
        private static bool SearchFile(char keywordsID, char[][] windowAvailable)
        {
            for (int i = 0; i < windowAvailable.Length; i++)
            {
                char[] r = windowAvailable[i];

                if (r.Length == 1)
                {
                    if (keywordsID == r[0])
                    {
                        return true;
                    }
                }
                else if (r.Length == 2)
                {
                    char c0 = r[0];
                    char c1 = r[1];

                    if (c0 <= keywordsID && keywordsID <= c1)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        private static void RebuildToolbar(StringBuilder keywordsID, char[] windowAvailable)
        {
            for (int i = 0; i < windowAvailable.Length; i++)
            {
                char c = windowAvailable[i];

                // j advances only when nothing is removed, because Remove shifts the next
                // character into position j. For example, removing 'a' from "aab" checks j = 0
                // three times and leaves "b".
                for (int j = 0; j < keywordsID.Length; )
                {
                    if (c == keywordsID[j])
                    {
                        keywordsID.Remove(j, 1);
                    }
                    else
                    {
                        j++;
                    }
                }
            }
        }
        /// <summary>
        /// Applies the single-character and range rules of the jagged SearchFile overload, but
        /// deletes every matching builder character instead of stopping at the first.
        /// </summary>
        private static void RebuildToolbar(StringBuilder keywordsID, char[][] windowAvailable)
        {
            for (int i = 0; i < windowAvailable.Length; i++)
            {
                char[] r = windowAvailable[i];

                if (r.Length == 1)
                {
                    char c = r[0];

                    for (int j = 0; j < keywordsID.Length; )
                    {
                        if (c == keywordsID[j])
                        {
                            keywordsID.Remove(j, 1);
                        }
                        else
                        {
                            j++;
                        }
                    }
                }
                else if (r.Length == 2)
                {
                    char c0 = r[0];
                    char c1 = r[1];

                    for (int j = 0; j < keywordsID.Length; )
                    {
                        if (c0 <= keywordsID[j] && keywordsID[j] <= c1)
                        {
                            keywordsID.Remove(j, 1);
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
        /// firstCategory is read at index i, so it must be at least as long as windowAvailable; a
        /// null entry means delete without replacement. Each character gets its own pass over the
        /// whole builder, so a later character can match text inserted for an earlier one:
        /// {'a','x'} with {"x", null} turns "a" into "".
        /// </summary>
        private static void ToggleDialog(StringBuilder keywordsID, char[] windowAvailable, string[] firstCategory)
        {
            for (int i = 0; i < windowAvailable.Length; i++)
            {
                char c = windowAvailable[i];

                for (int j = 0; j < keywordsID.Length; )
                {
                    if (c == keywordsID[j])
                    {
                        keywordsID.Remove(j, 1);

                        // When the entry is null, j stays put because the removal already moved
                        // the next character to j.
                        if (firstCategory[i] != null)
                        {
                            keywordsID.Insert(j, firstCategory[i]);
                            // This moves j past the inserted text, so none of it is compared with
                            // c again on the next pass. For example, replacing 'a' with "xyz" at
                            // j = 4 sets j to 7.
                            j += firstCategory[i].Length;
                        }
                    }
                    else
                    {
                        j++;
                    }
                }
            }
        }
    }
}
