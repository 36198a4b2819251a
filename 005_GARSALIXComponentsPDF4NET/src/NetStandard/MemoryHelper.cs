/*
 * Converts a string to Unicode Normalization Form C in three phases run by BuildTextFile: each
 * character is decomposed (Hangul syllables arithmetically, others through a sorted lookup table),
 * combining marks are sorted into canonical order by combining class, and adjacent starter and
 * mark pairs are recomposed. The helpers read static tables on ControlLoader, ConditionService,
 * EmulatorTable and IconList, which must be ordered and sized as the lookups assume.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
	internal class MemoryHelper
	{
		private const int SyllableBase = 44032;
		private const int LeadingBase = 4352;
		private const int VowelBase = 4449;
		private const int TrailingBase = 4519;
		private const int LeadingCount = 19;
		private const int VowelCount = 21;
		private const int TrailingCount = 28;
		/// <summary>
		/// 588 is VowelCount times TrailingCount, the syllables sharing one leading consonant, so
		/// SyllableCount is 19 * 588 = 11172.
		/// </summary>
		private static readonly int VowelTrailingCount = 588;
		private static readonly int SyllableCount = LeadingCount * VowelTrailingCount;
		internal static string BuildTextFile(string text)
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			for (int i = 0; i < text.Length; i++)
			{
				char current = text[i];
				// Characters from SyllableBase up to 55215 go to DecomposeHangul, which returns
				// any past the last syllable unchanged.
				if (current >= SyllableBase && current <= 55215)
				{
					result.Append(DecomposeHangul(current));
					continue;
				}
				int decompositionIndex = GetDecompositionIndex(current);
				if (decompositionIndex != -1)
				{
					// One table lookup replaces the character with its stored decomposition
					// string.
					result.Append(ConditionService.activeManager[decompositionIndex]);
				}
				else
				{
					result.Append(current);
				}
			}
			ReorderCombiningMarks(result);
			// Composition phase: starterIndex marks the last class-0 character, the only position
			// that new composites are written into.
			int lastClass = 0;
			int starterIndex = 0;
			for (int i = 0; i < result.Length; i++)
			{
				int combiningClass = GetCombiningClass(result[i]);
				// A pair is tried when the previous retained character is a starter or has a
				// different combining class; an equal class blocks the mark.
				if (i > 0 && (lastClass == 0 || lastClass != combiningClass))
				{
					char starter = result[starterIndex];
					char next = result[i];
					int composed = ComposePair(starter, next);
					if (composed != -1)
					{
						result[starterIndex] = (char)composed;
						result.Remove(i, 1);
						// The removed mark's place is taken by the following character, so the
						// index steps back to examine it on the next pass.
						i--;
						if (i == starterIndex)
						{
							lastClass = 0;
							continue;
						}
						lastClass = GetCombiningClass(result[i - 1]);
						continue;
					}
				}
				// A character that did not compose and has class 0 becomes the new starter.
				if (combiningClass == 0)
				{
					starterIndex = i;
				}
				lastClass = combiningClass;
			}
			return result.ToString();
		}
		private static int GetDecompositionIndex(char value)
		{
			int low = 0;
			// Binary search over key/value pairs, so high counts pairs and keys must be ascending.
			int high = ControlLoader.activeManager.Length / 2;
			int middle;
			while (true)
			{
				middle = (low + high) / 2;
				int key = ControlLoader.activeManager[middle * 2];
				if (value == key)
				{
					break;
				}
				// The range can no longer shrink, so the value is absent and -1 is returned.
				if (middle == low)
				{
					middle = -1;
					break;
				}
				if (value > key)
				{
					low = middle;
				}
				else
				{
					high = middle;
				}
			}
			if (middle != -1)
			{
				return ControlLoader.activeManager[middle * 2 + 1];
			}
			return -1;
		}
		private static int GetCombiningClass(char value)
		{
			// Two-level lookup: the high byte selects a page row, and a page index of -1 means
			// every character there has class 0.
			int page = value >> 8;
			int offset = value & 255;
			int pageIndex = EmulatorTable.parentSyncObject[page];
			if (pageIndex > -1)
			{
				return EmulatorTable.activeManager[pageIndex, offset];
			}
			return 0;
		}
		private static void ReorderCombiningMarks(System.Text.StringBuilder text)
		{
			bool sorted = false;
			while (!sorted)
			{
				sorted = true;
				int previousClass = 0;
				if (text.Length > 0)
				{
					previousClass = GetCombiningClass(text[0]);
				}
				for (int i = 0; i < text.Length - 1; i++)
				{
					int nextClass = GetCombiningClass(text[i + 1]);
					// A nonzero mark with a lower class than its predecessor is bubbled backward,
					// and passes repeat until one makes no swap.
					if (nextClass != 0 && previousClass > nextClass)
					{
						for (int j = i + 1; j > 0; j--)
						{
							// Stopping at an equal or lower class keeps equal-class marks in their
							// original order and never moves a mark past a starter.
							if (GetCombiningClass(text[j - 1]) <= nextClass)
							{
								break;
							}
							char value = text[j];
							text[j] = text[j - 1];
							text[j - 1] = value;
							sorted = false;
						}
						// The larger class now sits at i + 1, so it becomes the predecessor for
						// the next comparison.
						nextClass = previousClass;
					}
					previousClass = nextClass;
				}
			}
		}
		private static int GetCompositionIndex(char value)
		{
			// Pages beyond the table have no composition entry.
			if (value >> 8 >= IconList.valuesPosition.Length)
			{
				return -1;
			}
			int pageIndex = IconList.valuesPosition[value >> 8];
			if (pageIndex == -1)
			{
				return -1;
			}
			return IconList.lastCaption[pageIndex, value & 255];
		}
		private static int ComposePair(char first, char second)
		{
			int hangul = ComposeHangul(first, second);
			if (hangul != -1)
			{
				return hangul;
			}
			int firstIndex = GetCompositionIndex(first);
			// Index ranges divide characters into table-row firsts, table-column seconds, and
			// firsts or seconds with a single fixed partner.
			if (firstIndex >= IconList.parentUri && firstIndex < IconList.filterMap)
			{
				if (second == IconList.parentSyncObject[firstIndex - IconList.parentUri, 0])
				{
					return IconList.parentSyncObject[firstIndex - IconList.parentUri, 1];
				}
				return -1;
			}
			int secondIndex = GetCompositionIndex(second);
			if (secondIndex >= IconList.filterMap)
			{
				if (first == IconList.currentHandler[secondIndex - IconList.filterMap, 0])
				{
					return IconList.currentHandler[secondIndex - IconList.filterMap, 1];
				}
				return -1;
			}
			if (firstIndex >= 0 && firstIndex < IconList.variableInstance && secondIndex >= IconList.variableInstance && secondIndex < IconList.parentUri)
			{
				char[] row = IconList.activeManager[firstIndex];
				if (secondIndex - IconList.variableInstance < row.Length)
				{
					char value = row[secondIndex - IconList.variableInstance];
					// A zero cell means the pair has no composite.
					if (value == '\0')
					{
						return -1;
					}
					return value;
				}
			}
			return -1;
		}
		private static string DecomposeHangul(char syllable)
		{
			// U+D55C (54620) gives index 10588: leading 4352 + 18, vowel 4449 + 4 / 28 = 4449,
			// trailing 4519 + 4 = 4523.
			int syllableIndex = syllable - SyllableBase;
			if (syllableIndex < 0 || syllableIndex >= SyllableCount)
			{
				return syllable.ToString();
			}
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			int leading = LeadingBase + syllableIndex / VowelTrailingCount;
			int vowel = VowelBase + syllableIndex % VowelTrailingCount / TrailingCount;
			int trailing = TrailingBase + syllableIndex % TrailingCount;
			stringBuilder.Append((char)leading);
			stringBuilder.Append((char)vowel);
			if (trailing != TrailingBase)
			{
				stringBuilder.Append((char)trailing);
			}
			return stringBuilder.ToString();
		}
		private static int ComposeHangul(char first, char second)
		{
			int leadingIndex = first - LeadingBase;
			if (0 <= leadingIndex && leadingIndex < LeadingCount)
			{
				int vowelIndex = second - VowelBase;
				if (0 <= vowelIndex && vowelIndex < VowelCount)
				{
					// Leading 4370 with vowel 4449 gives 44032 + (18 * 21 + 0) * 28 = 54616.
					return SyllableBase + (leadingIndex * VowelCount + vowelIndex) * TrailingCount;
				}
			}
			int syllableIndex = first - SyllableBase;
			// Only syllables without a trailing consonant, index divisible by 28, accept one;
			// 54616 plus 4523 gives 54620.
			if (0 <= syllableIndex && syllableIndex < SyllableCount && syllableIndex % TrailingCount == 0)
			{
				int trailingIndex = second - TrailingBase;
				if (0 <= trailingIndex && trailingIndex <= TrailingCount)
				{
					return first + trailingIndex;
				}
			}
			return -1;
		}
	}
}
