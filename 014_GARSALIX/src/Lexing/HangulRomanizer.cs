/*
 * Converts a string by expanding precomposed Hangul syllables into lead, vowel and optional
 * trailing jamo and replacing characters found in a sorted lookup table with strings from a Latin
 * table. It then orders combining marks by combining class and composes starter–mark pairs back
 * together. Romanize drives the whole pipeline over one StringBuilder, and each pass must finish
 * before the next starts. Combining classes and composition data come from two-level tables
 * indexed by a character's high byte and then its low byte, while Hangul is handled
 * arithmetically.
 */
namespace Lexing
{
    using System.Runtime.CompilerServices;
    using System.Text;

    internal class HangulRomanizer
    {
        /// <summary>
        /// Jamo combinations per lead consonant: 21 vowels times 28 trailing slots (one of them
        /// meaning no trail) gives 588.
        /// </summary>
        private static readonly int SyllablesPerLead = 0x24c;
        /// <summary>
        /// 19 leads times 588 gives 11172 syllables, so valid syllables run from 0xAC00 through
        /// 0xD7A3.
        /// </summary>
        private static readonly int SyllableCount = (0x13 * SyllablesPerLead);

        internal static string Romanize(string text)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                char character = text[i];
                // The range test reaches 0xD7AF, but DecomposeHangul returns characters from
                // 0xD7A4 upward unchanged because they lie past SyllableCount.
                if ((character >= 0xac00) && (character <= 0xd7af))
                {
                    builder.Append(DecomposeHangul(character));
                    continue;
                }
                // A result of -1 keeps the character as it is; any other result indexes the
                // replacement string to append.
                int index = LookupCompatibility(character);
                if (index == -1)
                {
                    builder.Append(character);
                }
                else
                {
                    builder.Append(LatinTable.string_0[index]);
                }
            }
            ReorderCombiningMarks(builder);
            // lastClass is the combining class of the previous character and starterIndex is the
            // last class-0 position. Starting starterIndex at 0 means a leading mark is itself
            // used as the composition base.
            int lastClass = 0;
            int starterIndex = 0;
            for (int j = 0; j < builder.Length; j++)
            {
                int combiningClass = GetCombiningClass(builder[j]);
                if (j > 0)
                {
                    // Composition is tried when the previous character is a starter or has a
                    // different class from the current one, so a mark that follows a mark of the
                    // same class is left alone.
                    if ((lastClass == 0) || (lastClass != combiningClass))
                    {
                        char starter = builder[starterIndex];
                        char current = builder[j];
                        int composed = Compose(starter, current);
                        if (composed != -1)
                        {
                            // On success the starter takes the composed value and the mark is
                            // removed. j is stepped back so that the character sliding into the
                            // freed slot is tested next against the new starter.
                            builder[starterIndex] = (char) composed;
                            builder.Remove(j, 1);
                            j--;
                            if (j == starterIndex)
                            {
                                lastClass = 0;
                            }
                            else
                            {
                                lastClass = GetCombiningClass(builder[j - 1]);
                            }
                            continue;
                        }
                    }
                }
                // Only class-0 characters become the new composition base.
                if (combiningClass == 0)
                {
                    starterIndex = j;
                }
                lastClass = combiningClass;
            }
            return builder.ToString();
        }

        /// <summary>
        /// Binary search over int_0 read as (key, value) pairs sorted by key; high counts pairs and
        /// is exclusive. When the midpoint equals low, the range has shrunk to one unmatched pair,
        /// so -1 is returned. A found value is an index into LatinTable.string_0.
        /// </summary>
        private static int LookupCompatibility(char character)
        {
            int low = 0;
            int high = JamoLookupTable.int_0.Length / 2;
            while (true)
            {
                int index = (low + high) / 2;
                int key = JamoLookupTable.int_0[index * 2];
                if (character == key)
                {
                    return JamoLookupTable.int_0[(index * 2) + 1];
                }
                if (index == low)
                {
                    return -1;
                }
                if (character > key)
                {
                    low = index;
                }
                else
                {
                    high = index;
                }
            }
        }

        /// <summary>
        /// The high byte picks a row through int_1, where -1 means every character on that
        /// 256-character page has class 0; the low byte picks the column.
        /// </summary>
        private static int GetCombiningClass(char character)
        {
            int page = character >> 8;
            int offset = 0xff & character;
            int index = CombiningClassTable.int_1[page];
            if (index > -1)
            {
                return CombiningClassTable.int_0[index, offset];
            }
            return 0;
        }

        /// <summary>
        /// Repeats passes until one makes no swap. Each mark whose class is lower than its
        /// predecessor's is bubbled left past higher-class marks. A starter (class 0) is never
        /// passed and equal classes keep their order, so the sort is stable within each run of
        /// marks.
        /// </summary>
        private static void ReorderCombiningMarks(StringBuilder builder)
        {
            bool sorted = false;
            while (!sorted)
            {
                sorted = true;
                int previousClass = 0;
                if (builder.Length > 0)
                {
                    previousClass = GetCombiningClass(builder[0]);
                }
                for (int i = 0; i < (builder.Length - 1); i++)
                {
                    int nextClass = GetCombiningClass(builder[i + 1]);
                    if ((nextClass != 0) && (previousClass > nextClass))
                    {
                        int position = i + 1;
                        while (position > 0)
                        {
                            if (GetCombiningClass(builder[position - 1]) > nextClass)
                            {
                                char ch = builder[position];
                                builder[position] = builder[position - 1];
                                builder[position - 1] = ch;
                                sorted = false;
                                position--;
                                continue;
                            }
                            break;
                        }
                        // After bubbling, position i+1 holds the character that was at i, so that
                        // character's class carries over as the predecessor for the next pair.
                        nextClass = previousClass;
                    }
                    previousClass = nextClass;
                }
            }
        }

        /// <summary>
        /// Uses the same paging as GetCombiningClass, but pages beyond int_3 also yield -1. The
        /// range the index falls in tells Compose how the character composes.
        /// </summary>
        private static int GetCompositionIndex(char character)
        {
            if ((character >> 8) >= CompositionTable.int_3.Length)
            {
                return -1;
            }
            int index = CompositionTable.int_3[character >> 8];
            if (index == -1)
            {
                return -1;
            }
            return CompositionTable.int_4[index, 0xff & character];
        }

        /// <summary>
        /// Hangul arithmetic is tried first. After that, a first index in [int_1, int_2) has a
        /// single partner stored in char_1 as (second, result), and a second index from int_2
        /// upward has a single partner in char_2 as (first, result). Otherwise a first index below
        /// int_0 paired with a second in [int_0, int_1) selects a cell of the jagged char_0, where
        /// '\0' means no composition.
        /// </summary>
        private static int Compose(char first, char second)
        {
            int hangul = ComposeHangul(first, second);
            if (hangul != -1)
            {
                return hangul;
            }
            int firstIndex = GetCompositionIndex(first);
            if ((firstIndex >= CompositionTable.int_1) && (firstIndex < CompositionTable.int_2))
            {
                if (second == CompositionTable.char_1[firstIndex - CompositionTable.int_1, 0])
                {
                    return CompositionTable.char_1[firstIndex - CompositionTable.int_1, 1];
                }
                return -1;
            }
            int secondIndex = GetCompositionIndex(second);
            if (secondIndex >= CompositionTable.int_2)
            {
                if (first == CompositionTable.char_2[secondIndex - CompositionTable.int_2, 0])
                {
                    return CompositionTable.char_2[secondIndex - CompositionTable.int_2, 1];
                }
                return -1;
            }
            if ((((firstIndex >= 0) && (firstIndex < CompositionTable.int_0)) && ((secondIndex >= CompositionTable.int_0) && (secondIndex < CompositionTable.int_1))) && ((secondIndex - CompositionTable.int_0) < CompositionTable.char_0[firstIndex].Length))
            {
                char ch = CompositionTable.char_0[firstIndex][secondIndex - CompositionTable.int_0];
                if (ch != '\0')
                {
                    return ch;
                }
            }
            return -1;
        }

        private static string DecomposeHangul(char character)
        {
            // Example: 0xAC01 gives index 1, lead 0x1100 + 0 = 0x1100, vowel 0x1161 + 1/28 =
            // 0x1161 and trail 0x11A7 + 1 = 0x11A8. For 0xAC00 the trail equals 0x11A7 and is
            // omitted.
            int syllableIndex = character - 0xac00;
            if ((syllableIndex >= 0) && (syllableIndex < SyllableCount))
            {
                StringBuilder builder = new StringBuilder();
                int lead = 0x1100 + (syllableIndex / SyllablesPerLead);
                int vowel = 0x1161 + ((syllableIndex % SyllablesPerLead) / 0x1c);
                int trail = 0x11a7 + (syllableIndex % 0x1c);
                builder.Append((char) lead);
                builder.Append((char) vowel);
                if (trail != 0x11a7)
                {
                    builder.Append((char) trail);
                }
                return builder.ToString();
            }
            // Characters past the last syllable come back unchanged.
            return character.ToString();
        }

        private static int ComposeHangul(char first, char second)
        {
            // A lead in 0x1100..0x1112 followed by a vowel in 0x1161..0x1175 forms an LV syllable,
            // e.g. 0x1100 with 0x1161 gives 0xAC00 + (0 * 21 + 0) * 28 = 0xAC00.
            int leadIndex = first - 0x1100;
            if ((0 <= leadIndex) && (leadIndex < 0x13))
            {
                int vowelIndex = second - 0x1161;
                if ((0 <= vowelIndex) && (vowelIndex < 0x15))
                {
                    return 0xac00 + (((leadIndex * 0x15) + vowelIndex) * 0x1c);
                }
            }
            // An LV syllable (index divisible by 28) followed by a trail gets the trail offset
            // added, e.g. 0xAC00 with 0x11A8 gives 0xAC00 + 1 = 0xAC01.
            int syllableIndex = first - 0xac00;
            if (((0 <= syllableIndex) && (syllableIndex < SyllableCount)) && ((syllableIndex % 0x1c) == 0))
            {
                int trailIndex = second - 0x11a7;
                if ((0 <= trailIndex) && (trailIndex <= 0x1c))
                {
                    return first + trailIndex;
                }
            }
            return -1;
        }
    }
}
