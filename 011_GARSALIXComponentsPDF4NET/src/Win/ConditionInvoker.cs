/*
 * Validates and rewrites one input string, returning the rewritten text or throwing an
 * ArgumentException whose message comes from StubEventArgs.EnableReference. IncreaseForm runs a
 * fixed sequence over a StringBuilder: reject characters from one table, strip a second table,
 * turn a third into spaces, pass the text through ActivatorSet.HideMenu, then reject the result
 * against several more tables. Character tables are either flat char arrays or arrays of one-char
 * or two-char entries, where a two-char entry is an inclusive range. The private ContainsAny and
 * RemoveAll overloads do the scanning and in-place deletion that each step relies on.
 */
using System;
using System.Text;

namespace GARSALIX.Components.PDF4NET.Win
{
    class ConditionInvoker
    {
         /// <summary>
         /// Each step works on the output of the previous one, so reordering them changes which
         /// inputs pass; for example, the space replacement must come before the HideMenu call,
         /// because the later childData check treats any childData character as an error.
         /// </summary>
         static internal string IncreaseForm(string value)
        {
            // A null value is rejected before a StringBuilder is built from it.
            if (value == null) throw new NullReferenceException();
            StringBuilder builder = new StringBuilder(value);
            // This check runs on the raw input, before anything is removed or replaced.
            if (ContainsAny(builder, PageEditor.cancelToken))
            {
                throw new ArgumentException(StubEventArgs.EnableReference(458037));
            }

           
            RemoveAll(builder, PageEditor.firstWrapper);
            // childData is a flat char array, and each occurrence becomes a space in place, so the
            // length does not change.
            for (int i = 0; i < builder.Length; i++)
            {
                if (Array.IndexOf<char>(PageEditor.childData, builder[i]) != -1)
                    builder[i] = ' ';
            }
            // The text is rebuilt from HideMenu's result, so every later check sees that output
            // rather than the edited input.
            builder = new StringBuilder(ActivatorSet.HideMenu(builder.ToString()));
            // childData characters were already turned into spaces, so a match on childData here
            // can only come from text that HideMenu itself produced.
            if (ContainsAny(builder, PageEditor.childData) || ContainsAny(builder, PageEditor.address) ||
                ContainsAny(builder, PageEditor.activeData) || ContainsAny(builder, PageEditor.timerCache) ||
                ContainsAny(builder, PageEditor.valuesLength) || ContainsAny(builder, PageEditor.currentVersion) ||
                ContainsAny(builder, PageEditor.firstNode) || ContainsAny(builder, PageEditor.wrapperSet) ||
                ContainsAny(builder, PageEditor.valuesCache))
            {
                throw new ArgumentException(StubEventArgs.EnableReference(458118));
            }
            // When both tables match, the value is rejected; a match on dataHandle alone is
            // allowed only under the next condition.
            bool hasChar = ContainsAny(builder, PageEditor.dataHandle);
            bool hasOtherChar = ContainsAny(builder, PageEditor.generatorEnabled);
            if (hasChar && hasOtherChar)
            {
                throw new ArgumentException(StubEventArgs.EnableReference(458199));
            }
            // hasChar means at least one character exists, so builder[0] and builder[Length - 1]
            // are in range; a value whose dataHandle character sits only in the middle, for
            // example, fails here, while one that starts and ends with such characters passes.
            if (hasChar && (!ContainsAny(builder[0], PageEditor.dataHandle) || !ContainsAny(builder[builder.Length - 1], PageEditor.dataHandle)))
            {
                throw new ArgumentException(StubEventArgs.EnableReference(458199));
            }

            return builder.ToString();
        }

        /// <summary>
        /// Returns true on the first character of text that equals any entry of chars; an empty
        /// text or empty table gives false.
        /// </summary>
        private static bool ContainsAny(StringBuilder text, char[] chars)
        {
            for (int i = 0; i < chars.Length; i++)
            {
                char ch = chars[i];
                for (int j = 0; j < text.Length; j++)
                {
                    if (ch == text[j])
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A one-char entry matches that exact character, a two-char entry matches any character
        /// from low to high inclusive, and entries of any other length are skipped; with the entry
        /// {'a','f'}, the text "xcz" matches at 'c'.
        /// </summary>
        private static bool ContainsAny(StringBuilder text, char[][] ranges)
        {
            for (int i = 0; i < ranges.Length; i++)
            {
                char[] range = ranges[i];
                if (1 == range.Length)
                {
                    char ch = range[0];
                    for (int j = 0; j < text.Length; j++)
                    {
                        if (ch == text[j])
                            return true;
                    }
                }
                else if (2 == range.Length)
                {
                    char low = range[0];
                    char high = range[1];
                    for (int k = 0; k < text.Length; k++)
                    {
                        if ((low <= text[k]) && (high >= text[k]))
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Applies the same one-char and two-char entry rules as the StringBuilder overload to a
        /// single character.
        /// </summary>
        private static bool ContainsAny(char value, char[][] ranges)
        {
            for (int i = 0; i < ranges.Length; i++)
            {
                char[] range = ranges[i];
                if (1 == range.Length)
                {
                    if (value == range[0])
                        return true;
                }
                else if (2 == range.Length)
                {
                    char low = range[0];
                    char high = range[1];
                    if ((low <= value) && (high >= value))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Deletes every occurrence of each listed character, processing the table one character at
        /// a time.
        /// </summary>
        private static void RemoveAll(StringBuilder text, char[] chars)
        {
            for (int i = 0; i < chars.Length; i++)
            {
                char ch = chars[i];
                // The index advances only when nothing is removed, because Remove shifts the
                // following characters left; for "xxy" with 'x', both deletions happen at index 0,
                // leaving "y".
                for (int j = 0; j < text.Length; )
                {
                    if (ch == text[j])
                        text.Remove(j, 1);
                    else
                        j++;
                }
            }
        }

        /// <summary>
        /// Deletes every character matching a one-char or two-char range entry, using the same
        /// rules as ContainsAny; entries of other lengths remove nothing.
        /// </summary>
        private static void RemoveAll(StringBuilder text, char[][] ranges)
        {
            for (int i = 0; i < ranges.Length; i++)
            {
                char[] range = ranges[i];
                if (1 == range.Length)
                {
                    char ch = range[0];
                    for (int j = 0; j < text.Length; )
                    {
                        if (ch == text[j])
                            text.Remove(j, 1);
                        else
                            j++;
                    }
                }
                else if (2 == range.Length)
                {
                    char low = range[0];
                    char high = range[1];
                    // As in the single-character case, k stays put after a deletion so the
                    // shifted-in character is tested too.
                    for (int k = 0; k < text.Length; )
                    {
                        if ((low <= text[k]) && (high >= text[k]))
                            text.Remove(k, 1);
                        else
                            k++;
                    }
                }
            }
        }

        /// <summary>
        /// replacements is indexed in parallel with chars; each match is removed and the
        /// replacement at the same index, if not null, is inserted at that position, so a null
        /// entry simply deletes the character.
        /// </summary>
        private static void ReplaceAll(StringBuilder text, char[] chars, string[] replacements)
        {
            for (int i = 0; i < chars.Length; i++)
            {
                char ch = chars[i];
                for (int j = 0; j < text.Length; )
                {
                    if (ch == text[j])
                    {
                        text.Remove(j, 1);
                        if (replacements[i] != null)
                        {
                            text.Insert(j, replacements[i]);
                            // After insertion the index moves to the last inserted character,
                            // which the loop then tests again against the same search character.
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
