/*
 * Converts a string to Unicode canonical composed form in three passes. First, each character is
 * decomposed, either by the Hangul syllable arithmetic or through a sorted code table that points
 * into a table of decomposition strings. Next, combining marks are reordered by combining class.
 * Last, each mark is recomposed with the nearest preceding starter where a pair mapping exists.
 * All lookup tables are read from other static classes, mostly by indexing a row with the high
 * byte and a column with the low byte. The class keeps no mutable state, and ConnectForm is its
 * only non-private entry point.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using System.Text;

    internal class DialogEditor
    {
        /// <summary>
        /// Constants of the Unicode Hangul syllable algorithm: the first precomposed syllable, the
        /// bases of the leading, vowel and trailing jamo blocks, and the count of each jamo kind.
        /// </summary>
        private const int SyllableBase = 0xAC00;
        private const int LeadingBase = 0x1100;
        private const int VowelBase = 0x1161;
        private const int TrailingBase = 0x11A7;
        private const int LeadingCount = 0x13;
        private const int VowelCount = 0x15;
        private const int TrailingCount = 0x1C;

        /// <summary>
        /// 588 is VowelCount times TrailingCount, the number of syllables sharing one leading
        /// consonant, so SyllableCount is 19 * 588 = 11172.
        /// </summary>
        private static readonly int VowelTrailingCount = 0x24C;
        private static readonly int SyllableCount = LeadingCount * VowelTrailingCount;

        /// <summary>
        /// Builds the decomposed text, sorts its marks by combining class, then composes in place
        /// in the same StringBuilder. A null value throws on value.Length, and an empty one returns
        /// an empty string.
        /// </summary>
        internal static string ConnectForm(string value)
        {
            StringBuilder encodedBuilder = new StringBuilder();
            int index = 0;
            char next;
            int newChar;
            while (index < value.Length)
            {
                next = value[index];
                // Characters in this range are split by arithmetic; DecomposeHangul returns any
                // code point past the last syllable unchanged.
                if ((next >= SyllableBase) && (next <= 0xD7AF))
                {
                    encodedBuilder.Append(DecomposeHangul(next));
                }
                else
                {
                    // -1 means the character has no table decomposition and is copied as is;
                    // otherwise the result indexes the decomposition string to append.
                    newChar = LookupDecomposition(next);
                    if (newChar == -1)
                    {
                        encodedBuilder.Append(next);
                    }
                    else
                    {
                        encodedBuilder.Append(SelectionTree.lastTimer[newChar]);
                    }
                }

                index++;
            }

            // Marks must be in class order before composition, because the pairing loop below
            // judges blocking only from the previous character's class.
            SortCharacters(encodedBuilder);
            int lastValue = 0;
            int starterIndex = 0;
            for (int i = 0; i < encodedBuilder.Length; i++)
            {
                int newValue = GetCombiningClass(encodedBuilder[i]);
                if (i > 0)
                {
                    // A mark may join the current starter when the character before it is a
                    // starter (class 0) or has a different class than the mark.
                    if ((lastValue == 0) || (lastValue != newValue))
                    {
                        char firstChar = encodedBuilder[starterIndex];
                        char secondChar = encodedBuilder[i];
                        int composedChar = ComposePair(firstChar, secondChar);
                        if (composedChar != -1)
                        {
                            // The composite replaces the starter and the mark is removed;
                            // decrementing i makes the loop's increment revisit the character that
                            // slid into position i.
                            encodedBuilder[starterIndex] = (char)composedChar;
                            encodedBuilder.Remove(i, 1);
                            i--;
                            if (i == starterIndex)
                            {
                                lastValue = 0;
                                continue;
                            }
                            else
                            {
                                // The new previous character is a mark that stayed in place, so
                                // its class becomes the blocking value for the next candidate.
                                lastValue = GetCombiningClass(encodedBuilder[i - 1]);
                                continue;
                            }
                        }
                    }
                }

                // Any class-0 character becomes the new starter, whether or not it composed with
                // anything.
                if (newValue == 0)
                {
                    starterIndex = i;
                }

                lastValue = newValue;
            }

            return encodedBuilder.ToString();
        }

        /// <summary>
        /// Binary search over a flat array of (code, index) pairs sorted by code; even slots hold
        /// codes and odd slots the index into the decomposition strings.
        /// </summary>
        private static int LookupDecomposition(char value)
        {
            int left = 0;
            int right = DeviceInvoker.lastTimer.Length / 2;
            while (true)
            {
                int mid = (left + right) / 2;
                int current = DeviceInvoker.lastTimer[mid * 2];
                if (value == current)
                {
                    return DeviceInvoker.lastTimer[(mid * 2) + 1];
                }

                // Once mid equals left, the search interval can no longer shrink, so an unmatched
                // value returns -1.
                if (mid == left)
                {
                    return -1;
                }

                if (value > current)
                {
                    left = mid;
                }
                else
                {
                    right = mid;
                }
            }
        }

        /// <summary>
        /// Two-level lookup: the high byte selects a row through reasonCount, where -1 marks a
        /// block whose characters all have class 0.
        /// </summary>
        private static int GetCombiningClass(char value)
        {
            int high = value >> 8;
            int low = value & 255;
            int row = ReferenceTree.reasonCount[high];
            if (row > -1)
            {
                return ReferenceTree.lastTimer[row, low];
            }

            return 0;
        }

        /// <summary>
        /// Repeats passes until one makes no swap. Within a pass, each nonzero-class character that
        /// follows a higher class is moved back until it meets a class less than or equal to its
        /// own, so equal classes keep their order. Starters (class 0) never move.
        /// </summary>
        private static void SortCharacters(StringBuilder encodedString)
        {
            bool exit = false;
            while (exit == false)
            {
                exit = true;
                int last = 0;
                if (encodedString.Length > 0)
                {
                    last = GetCombiningClass(encodedString[0]);
                }

                for (int i = 0; i < (encodedString.Length - 1); i++)
                {
                    int value = GetCombiningClass(encodedString[i + 1]);
                    if (value != 0)
                    {
                        if (last > value)
                        {
                            for (int j = i + 1; j > 0; j--)
                            {
                                if (GetCombiningClass(encodedString[j - 1]) <= value)
                                {
                                    break;
                                }

                                char temp = encodedString[j];
                                encodedString[j] = encodedString[j - 1];
                                encodedString[j - 1] = temp;
                                exit = false;
                            }

                            // After the shift, position i+1 holds the character that was at i, so
                            // the higher class stays the comparison value for the next step.
                            value = last;
                        }
                    }

                    last = value;
                }
            }
        }

        /// <summary>
        /// Maps a character to its composition code; -1 means it takes part in no composition. The
        /// high byte is range-checked because the row table does not cover every block.
        /// </summary>
        private static int GetCode(char value)
        {
            if ((value >> 8) >= DriveList.lastFilter.Length)
            {
                return -1;
            }

            int code = DriveList.lastFilter[value >> 8];
            if (code == -1)
            {
                return -1;
            }

            return DriveList.captionSet[code, value & 255];
        }

        /// <summary>
        /// Composition codes fall into ranges: below categoryList for first characters of the pair
        /// matrix, up to handlerAvailable for second characters, up to currentData for first
        /// characters with a single partner, and beyond that for second characters with a single
        /// partner.
        /// </summary>
        private static int ComposePair(char firstChar, char secondChar)
        {
            int hangul = ComposeHangul(firstChar, secondChar);
            if (hangul != -1)
            {
                return hangul;
            }

            int firstCode = GetCode(firstChar);
            // A first character with exactly one partner stores that partner and the result in one
            // reasonCount row; any other second character fails at once.
            if ((firstCode >= DriveList.handlerAvailable) && (firstCode < DriveList.currentData))
            {
                if (secondChar == DriveList.reasonCount[firstCode - DriveList.handlerAvailable, 0])
                {
                    return DriveList.reasonCount[firstCode - DriveList.handlerAvailable, 1];
                }
                else
                {
                    return -1;
                }
            }

            // Likewise, a second character with one possible first character is looked up in
            // sessionList.
            int secondCode = GetCode(secondChar);
            if (secondCode >= DriveList.currentData)
            {
                if (firstChar == DriveList.sessionList[secondCode - DriveList.currentData, 0])
                {
                    return DriveList.sessionList[secondCode - DriveList.currentData, 1];
                }
                else
                {
                    return -1;
                }
            }

            // Matrix case: the first code picks a row of composites and the second code's offset
            // picks the column; rows may be shorter than the full range.
            if (((firstCode >= 0) && (firstCode < DriveList.categoryList)) && ((secondCode >= DriveList.categoryList) && (secondCode < DriveList.handlerAvailable)))
            {
                char[] array = DriveList.lastTimer[firstCode];
                if ((secondCode - DriveList.categoryList) < array.Length)
                {
                    char value = array[secondCode - DriveList.categoryList];
                    // A zero entry means the two characters have no composite.
                    if (value == 0)
                    {
                        return -1;
                    }
                    else
                    {
                        return value;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Example: 0xAC01 gives index 1, leading 0x1100 + 1/588 = 0x1100, vowel 0x1161 + (1 %
        /// 588)/28 = 0x1161, trailing 0x11A7 + 1 = 0x11A8.
        /// </summary>
        private static string DecomposeHangul(char value)
        {
            int syllableIndex = value - DialogEditor.SyllableBase;
            if ((syllableIndex < 0) || (syllableIndex >= DialogEditor.SyllableCount))
            {
                return value.ToString();
            }

            StringBuilder tempString = new StringBuilder();
            int leadingChar, vowelChar, trailingChar;
            leadingChar = LeadingBase + (syllableIndex / DialogEditor.VowelTrailingCount);
            vowelChar = DialogEditor.VowelBase + ((syllableIndex % DialogEditor.VowelTrailingCount) / DialogEditor.TrailingCount);
            trailingChar = TrailingBase + (syllableIndex % DialogEditor.TrailingCount);
            tempString.Append((char)leadingChar);
            tempString.Append((char)vowelChar);
            // A trailing offset of 0 means the syllable has no final consonant, so 0xAC00 yields
            // only 0x1100 0x1161.
            if (trailingChar != TrailingBase)
            {
                tempString.Append((char)trailingChar);
            }

            return tempString.ToString();
        }

        /// <summary>
        /// Handles the two Hangul composition steps: leading plus vowel gives an LV syllable, and
        /// an LV syllable plus a trailing jamo gives an LVT syllable.
        /// </summary>
        private static int ComposeHangul(char firstChar, char secondChar)
        {
            int leadingIndex = firstChar - DialogEditor.LeadingBase;
            if ((0 <= leadingIndex) && (leadingIndex < DialogEditor.LeadingCount))
            {
                int vowelIndex = secondChar - DialogEditor.VowelBase;
                if ((0 <= vowelIndex) && (vowelIndex < DialogEditor.VowelCount))
                {
                    // Example: 0x1100 and 0x1161 give 0xAC00 + ((0 * 21) + 0) * 28 = 0xAC00.
                    return DialogEditor.SyllableBase + (((leadingIndex * DialogEditor.VowelCount) + vowelIndex) * DialogEditor.TrailingCount);
                }
            }

            int syllableIndex = firstChar - DialogEditor.SyllableBase;
            // Only syllables whose index is a multiple of 28 have no trailing consonant yet; for
            // these, the trailing offset is added directly, so 0xAC00 with 0x11A8 gives 0xAC01.
            if (((0 <= syllableIndex) && (syllableIndex < DialogEditor.SyllableCount)) && ((syllableIndex % DialogEditor.TrailingCount == 0)))
            {
                int trailingIndex = secondChar - TrailingBase;
                if ((0 <= trailingIndex) && (trailingIndex <= DialogEditor.TrailingCount))
                {
                    return firstChar + trailingIndex;
                }
            }

            return -1;
        }
    }
}
