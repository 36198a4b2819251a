/*
 * Prepares a password string through a fixed sequence of steps. It rejects unassigned code points,
 * deletes characters mapped to nothing, turns non-ASCII spaces into ordinary spaces and
 * normalizes. It then rejects prohibited characters and invalid mixes of right-to-left and
 * left-to-right text. Any failure throws InvalidPasswordException; otherwise the prepared string
 * is returned. Range tables come from PasswordCharTables and are read by ContainsAnyInRanges and
 * IsInRanges.
 */
using App.Pdf.PageMerging;
using App.Resources;
using ColorCore;
using System;
using GARSALIX.Components.PDFRender4NET.Exceptions;
using System.Text;

namespace PdfEncryption
{
	internal class PasswordPreparer
	{
		internal static string Prepare(string password)
		{
			// Null is handled as an empty password.
			if (password == null)
			{
				password = "";
			}
			StringBuilder stringBuilder = new StringBuilder(password);
			// Unassigned code points are checked on the raw input, before any mapping.
			if (PasswordPreparer.ContainsAnyInRanges(stringBuilder, PasswordCharTables.UnassignedCodePoints))
			{
				throw new InvalidPasswordException("Password contains unassigned codepoints.");
			}
			// Removal happens before space mapping and normalization, so these characters never
			// reach the normalizer.
			PasswordPreparer.RemoveAll(stringBuilder, PasswordCharTables.MappedToNothing);
			for (int i = 0; i < stringBuilder.Length; i++)
			{
				if (Array.IndexOf<char>(PasswordCharTables.NonAsciiSpaces, stringBuilder[i]) != -1)
				{
					stringBuilder[i] = ' ';
				}
			}
			stringBuilder = new StringBuilder(StringNormalizer.Normalize(stringBuilder.ToString()));
			// The prohibited checks run on the normalized text, so they also see anything that
			// normalization produces, including non-ASCII spaces.
			if (PasswordPreparer.ContainsAny(stringBuilder, PasswordCharTables.NonAsciiSpaces) || PasswordPreparer.ContainsAnyInRanges(stringBuilder, PasswordCharTables.ProhibitedSet1) || PasswordPreparer.ContainsAnyInRanges(stringBuilder, PasswordCharTables.ProhibitedSet2) || PasswordPreparer.ContainsAnyInRanges(stringBuilder, PasswordCharTables.ProhibitedSet3) || PasswordPreparer.ContainsAnyInRanges(stringBuilder, PasswordCharTables.ProhibitedSet4) || PasswordPreparer.ContainsAnyInRanges(stringBuilder, PasswordCharTables.ProhibitedSet5) || PasswordPreparer.ContainsAnyInRanges(stringBuilder, PasswordCharTables.ProhibitedSet6) || PasswordPreparer.ContainsAnyInRanges(stringBuilder, PasswordCharTables.ProhibitedSet7) || PasswordPreparer.ContainsAnyInRanges(stringBuilder, PasswordCharTables.ProhibitedSet8))
			{
				throw new InvalidPasswordException("Password contains prohibited characters.");
			}
			bool hasRightToLeft = PasswordPreparer.ContainsAnyInRanges(stringBuilder, PasswordCharTables.RightToLeftChars);
			bool hasLeftToRight = PasswordPreparer.ContainsAnyInRanges(stringBuilder, PasswordCharTables.LeftToRightChars);
			// A password may contain right-to-left or left-to-right characters, but not both.
			if (hasRightToLeft && hasLeftToRight)
			{
				throw new InvalidPasswordException("Password contains an invalid combination or LTR and RTL characters.");
			}
			// With right-to-left characters present, the first and last chars must both be
			// right-to-left. hasRightToLeft guarantees the string is non-empty here.
			if (hasRightToLeft && (!PasswordPreparer.IsInRanges(stringBuilder[0], PasswordCharTables.RightToLeftChars) || !PasswordPreparer.IsInRanges(stringBuilder[stringBuilder.Length - 1], PasswordCharTables.RightToLeftChars)))
			{
				throw new InvalidPasswordException("Password contains an invalid combination or LTR and RTL characters.");
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// A plain membership test with one char per entry, unlike the range tables.
		/// </summary>
		private static bool ContainsAny(StringBuilder builder, char[] chars)
		{
			for (int i = 0; i < chars.Length; i++)
			{
				char target = chars[i];
				for (int j = 0; j < builder.Length; j++)
				{
					if (target == builder[j])
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Each range is a one-char array for a single value or a two-char array for an inclusive
		/// low–high span; any other length is ignored. For example, {'a','f'} matches 'c' but not
		/// 'g'. Comparison is per UTF-16 code unit, so surrogate halves are tested separately.
		/// </summary>
		private static bool ContainsAnyInRanges(StringBuilder builder, char[][] ranges)
		{
			for (int i = 0; i < ranges.Length; i++)
			{
				char[] range = ranges[i];
				if (1 == range.Length)
				{
					char target = range[0];
					for (int j = 0; j < builder.Length; j++)
					{
						if (target == builder[j])
						{
							return true;
						}
					}
				}
				else if (2 == range.Length)
				{
					char low = range[0];
					char high = range[1];
					for (int k = 0; k < builder.Length; k++)
					{
						if (low <= builder[k] && high >= builder[k])
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		private static bool IsInRanges(char value, char[][] ranges)
		{
			for (int i = 0; i < ranges.Length; i++)
			{
				char[] range = ranges[i];
				if (1 == range.Length)
				{
					char target = range[0];
					if (value == target)
					{
						return true;
					}
				}
				else if (2 == range.Length)
				{
					char low = range[0];
					char high = range[1];
					if (low <= value && high >= value)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Removes every occurrence of each char. The position does not advance after a removal, so
		/// the char that shifts into that slot is also checked. For example, removing 'x' from
		/// "axxb" gives "ab".
		/// </summary>
		private static void RemoveAll(StringBuilder builder, char[] chars)
		{
			for (int i = 0; i < chars.Length; i++)
			{
				char target = chars[i];
				int position = 0;
				while (position < builder.Length)
				{
					if (target == builder[position])
					{
						builder.Remove(position, 1);
					}
					else
					{
						position++;
					}
				}
			}
		}
	}
}
