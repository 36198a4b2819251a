/*
 * Rewrites a string into a canonically decomposed, reordered and recomposed form. TestIcon first
 * expands each character, splitting precomposed Hangul syllables arithmetically and replacing
 * other characters through a decomposition table. It then calls ReorderMarks to sort runs of
 * combining marks by their GetId value. Finally it walks the buffer, merging each character into
 * the most recent starter through Compose. GetId, GetDecompositionIndex and GetCompositionIndex
 * are lookups into static tables held by other classes, the Hangul helpers need no tables, and all
 * three passes edit one StringBuilder in place.
 */
using System.Collections.Generic;
using System.Text;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Canonical decomposition, reordering and composition of text.
    /// </summary>
    internal class PartitionHelper
    {
        /// <summary>
        /// The Hangul bases are the first syllable and the first leading, vowel and trailing jamo.
        /// T_BASE sits one below the first real trailing jamo, so a trailing index of 0 means no
        /// trailing consonant.
        /// </summary>
        private const int S_BASE = 0xAC00;
        private const int L_BASE = 0x1100;
        private const int V_BASE = 0x1161;
        private const int T_BASE = 0x11A7;
        private const int L_COUNT = 19;
        private const int V_COUNT = 21;
        private const int T_COUNT = 28;
        /// <summary>
        /// N_COUNT equals V_COUNT * T_COUNT (21 * 28 = 588), the syllables per leading consonant.
        /// S_COUNT = 19 * 588 = 11172 syllables in all, so the last syllable is 0xAC00 + 11171 =
        /// 0xD7A3.
        /// </summary>
        private static readonly int N_COUNT = 588;
        private static readonly int S_COUNT = 19 * N_COUNT;

        /// <summary>
        /// Decomposes, reorders and recomposes the text.
        /// </summary>
        internal static string TestIcon(string input)
        {
            // Pass 1 expands every character. Code units from S_BASE to 0xD7AF go to
            // DecomposeHangul. Any other character found by GetDecompositionIndex is replaced by
            // the entry StreamResolver.cancelCache[j], and a character that is not found is copied
            // unchanged. An empty input gives an empty result.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < input.Length; i++)
            {
                char c = input[i];
                if (c >= S_BASE && c <= 0xD7AF)
                {
                    sb.Append(DecomposeHangul(c));
                }
                else
                {
                    int j = GetDecompositionIndex(c);
                    if (j == -1)
                    {
                        sb.Append(c);
                    }
                    else
                    {
                        sb.Append(StreamResolver.cancelCache[j]);
                    }
                }
            }

            // Sorting must finish before composition, because the blocking test below assumes that
            // within a run of non-zero ids each id is no lower than the one before it.
            ReorderMarks(sb);
            // Pass 3: starter is the index of the last character with id 0, the only character
            // Compose is asked to extend, and prevId is the id of the character before i. starter
            // begins at 0 even when the text opens with a mark.
            int prevId = 0;
            int starter = 0;
            for (int i = 0; i < sb.Length; i++)
            {
                int id = GetId(sb[i]);
                if (i > 0)
                {
                    // A character may join the starter when the one before it is a starter (prevId
                    // 0) or has a different id. After sorting, a different id means a lower one,
                    // so a mark whose id equals its predecessor's stays blocked. Adjacent starters
                    // also reach Compose here, which is how leading and vowel jamo recombine.
                    if (prevId == 0 || prevId != id)
                    {
                        char c = sb[starter];
                        char c1 = sb[i];
                        int composed = Compose(c, c1);
                        if (composed != -1)
                        {
                            // On success the starter is overwritten and the absorbed character is
                            // deleted. i then steps back so that the loop increment revisits the
                            // same slot, which now holds the next character.
                            sb[starter] = (char)composed;
                            sb.Remove(i, 1);
                            i--;
                            // Landing back on the starter means the next character directly
                            // follows it again, so prevId resets to 0.
                            if (i == starter)
                            {
                                prevId = 0;
                                continue;
                            }
                            prevId = GetId(sb[i - 1]);
                            continue;
                        }
                    }
                }
                // Only a character that did not compose can become the new starter. Example:
                // 0x1100 and 0x1161 merge into 0xAC00, and a following 0x11A8 then meets prevId 0
                // and composes to 0xAC01.
                if (id == 0)
                {
                    starter = i;
                }
                prevId = id;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Binary search over CommandType.cancelCache, read as (character, index) pairs sorted by
        /// character. hi is the inclusive lower bound and lo the exclusive upper bound. On a match
        /// it returns the pair's second value, an index into StreamResolver.cancelCache. Once lo -
        /// hi is at most 1, the probe equals hi, and after that last comparison it returns -1.
        /// </summary>
        private static int GetDecompositionIndex(char c)
        {
            int hi = 0, lo = CommandType.cancelCache.Length / 2;
            while (true)
            {
                int i = (hi + lo) / 2;
                int ch = CommandType.cancelCache[2 * i];
                if (c == ch)
                {
                    return CommandType.cancelCache[2 * i + 1];
                }
                if (i == hi)
                {
                    return -1;
                }
                if (c > ch)
                {
                    hi = i;
                }
                else
                {
                    lo = i;
                }
            }
        }

        /// <summary>
        /// Two-level class lookup. The high byte picks a row through TreeNodeToken.messageLength,
        /// where -1 gives the whole 256-character block class 0, and the low byte picks the column.
        /// Class 0 marks a starter for TestIcon and ReorderMarks.
        /// </summary>
        private static int GetId(char c)
        {
            int hi = c >> 8;
            int lo = c & 0xff;
            int i = TreeNodeToken.messageLength[hi];
            if (i > -1)
            {
                return TreeNodeToken.cancelCache[i, lo];
            }
            return 0;
        }

        /// <summary>
        /// Sorts each run of characters with non-zero GetId by ascending id and keeps equal ids in
        /// their order. changed is set to false whenever a swap happens, so passes repeat until one
        /// pass makes no swap. A mark with a lower id than its predecessor moves left until it
        /// meets an id no greater than its own, so it never crosses a starter. Example: ids 0, 230,
        /// 220 become 0, 220, 230.
        /// </summary>
        private static void ReorderMarks(StringBuilder ca)
        {
            bool changed = false;
            while (!changed)
            {
                changed = true;
                int prevId = 0;
                if (ca.Length > 0)
                {
                    prevId = GetId(ca[0]);
                }
                for (int j = 0; j < ca.Length - 1; j++)
                {
                    int cid = GetId(ca[j + 1]);
                    if (cid != 0 && prevId > cid)
                    {
                        for (int i = j + 1; i > 0; i--)
                        {
                            if (GetId(ca[i - 1]) <= cid)
                            {
                                break;
                            }
                            char t = ca[i];
                            ca[i] = ca[i - 1];
                            ca[i - 1] = t;
                            changed = false;
                        }
                        // The first swap always happens, so slot j + 1 now holds the character
                        // that was at j, whose id is prevId, and that id carries forward.
                        cid = prevId;
                    }
                    prevId = cid;
                }
            }
        }

        /// <summary>
        /// Maps a character to its composition class. The row comes from DirectoryManager.pathList
        /// by high byte, with -1 meaning none, and the value from DirectoryManager.categoryHandle.
        /// A high byte past the end of pathList also gives -1. Compose splits the classes into
        /// ranges bounded by optionsHeader, childName and parentCaption.
        /// </summary>
        private static int GetCompositionIndex(char c)
        {
            if (c >> 8 >= DirectoryManager.pathList.Length)
                return -1;
            int i = DirectoryManager.pathList[c >> 8];
            if (i == -1)
                return -1;
            return DirectoryManager.categoryHandle[i, c & 0xff];
        }

        private static int Compose(char c0, char c1)
        {
            // Hangul pairs are settled arithmetically before any table is consulted.
            int composed = ComposeHangul(c0, c1);
            if (composed != -1)
            {
                return composed;
            }
            int p0 = GetCompositionIndex(c0);
            // Classes from childName up to parentCaption mark a first character with exactly one
            // possible partner. Row p0 - childName of messageLength holds that second character
            // and the result.
            if (p0 >= DirectoryManager.childName && p0 < DirectoryManager.parentCaption)
            {
                if (c1 == DirectoryManager.messageLength[p0 - DirectoryManager.childName, 0])
                {
                    return DirectoryManager.messageLength[p0 - DirectoryManager.childName, 1];
                }
                return -1;
            }
            int q = GetCompositionIndex(c1);
            // Classes from parentCaption upward mark a second character with a single possible
            // first character, which is stored with the result in versionEnabled.
            if (q >= DirectoryManager.parentCaption)
            {
                if (c0 == DirectoryManager.versionEnabled[q - DirectoryManager.parentCaption, 0])
                {
                    return DirectoryManager.versionEnabled[q - DirectoryManager.parentCaption, 1];
                }
                return -1;
            }
            // Otherwise, a first class below optionsHeader and a second class from optionsHeader
            // up to childName index a ragged table at row p0, column q - optionsHeader. A column
            // past the row's end or a zero entry means no composition.
            if (p0 >= 0 && p0 < DirectoryManager.optionsHeader && q >= DirectoryManager.optionsHeader && q < DirectoryManager.childName)
            {
                char[] cs = DirectoryManager.cancelCache[p0];
                if (q - DirectoryManager.optionsHeader < cs.Length)
                {
                    char composedChar1 = cs[q - DirectoryManager.optionsHeader];
                    if (composedChar1 == '\x0000')
                    {
                        return -1;
                    }
                    return composedChar1;
                }
            }
            return -1;
        }

        private static string DecomposeHangul(char c)
        {
            int index = c - S_BASE;
            // Code units from 0xD7A4 to 0xD7AF pass TestIcon's range test but lie past the last
            // syllable, so they come back unchanged.
            if (index < 0 || index >= S_COUNT)
            {
                return c.ToString();
            }
            StringBuilder sb = new StringBuilder();
            // Example: 0xAC01 has index 1, so lead = 0x1100 + 1 / 588 = 0x1100, vowel = 0x1161 +
            // (1 % 588) / 28 = 0x1161 and trail = 0x11A7 + 1 % 28 = 0x11A8. That gives three jamo,
            // while 0xAC00 yields two because its trail equals T_BASE.
            int lead = L_BASE + index / N_COUNT;
            int vowel = V_BASE + (index % N_COUNT) / T_COUNT;
            int trail = T_BASE + index % T_COUNT;
            sb.Append((char)lead);
            sb.Append((char)vowel);
            if (trail != T_BASE)
            {
                sb.Append((char)trail);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reverses DecomposeHangul for one pair. A leading and a vowel jamo give an LV syllable,
        /// e.g. 0x1100, 0x1161 gives 0xAC00 + (0 * 21 + 0) * 28 = 0xAC00. A syllable whose index is
        /// a multiple of 28, followed by a trailing jamo, adds the trailing offset, e.g. 0xAC00,
        /// 0x11A8 gives 0xAC01. Pairs failing both tests return -1.
        /// </summary>
        private static int ComposeHangul(char c0, char c1)
        {
            int lIndex = c0 - L_BASE;
            if (0 <= lIndex && lIndex < L_COUNT)
            {
                int vIndex = c1 - V_BASE;
                if (0 <= vIndex && vIndex < V_COUNT)
                {
                    return S_BASE + (lIndex * V_COUNT + vIndex) * T_COUNT;
                }
            }

            int k = c0 - S_BASE;
            if (0 <= k && k < S_COUNT && k % T_COUNT == 0)
            {
                int tIndex = c1 - T_BASE;
                if (0 <= tIndex && tIndex <= T_COUNT)
                {
                    return c0 + tIndex;
                }
            }

            return -1;
        }
    }
}
