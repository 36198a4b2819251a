using System.Collections.Generic;
using System.Globalization;

namespace PdfEncryption
{
	/// <summary>
	/// The character tables of SASLprep (RFC 4013, over the stringprep tables of RFC 3454) that
	/// PasswordPreparer checks an AESV3 password against, in the basic multilingual plane. A range
	/// is one character or an inclusive low/high pair. The short tables are the RFC's own; the
	/// unassigned and left-to-right sets are taken from the framework's Unicode character
	/// categories, which follow a later Unicode version than the RFC's 3.2.
	/// </summary>
	internal static class PasswordCharTables
	{
		/// <summary>B.1: characters commonly mapped to nothing.</summary>
		internal static readonly char[] MappedToNothing = { '\u00AD', '\u034F', '\u1806', '\u180B', '\u180C', '\u180D', '\u200B', '\u200C', '\u200D', '\u2060', '\uFE00', '\uFE01', '\uFE02', '\uFE03', '\uFE04', '\uFE05', '\uFE06', '\uFE07', '\uFE08', '\uFE09', '\uFE0A', '\uFE0B', '\uFE0C', '\uFE0D', '\uFE0E', '\uFE0F', '\uFEFF' };

		/// <summary>C.1.2: non-ASCII space characters.</summary>
		internal static readonly char[] NonAsciiSpaces = { '\u00A0', '\u1680', '\u2000', '\u2001', '\u2002', '\u2003', '\u2004', '\u2005', '\u2006', '\u2007', '\u2008', '\u2009', '\u200A', '\u200B', '\u202F', '\u205F', '\u3000' };

		/// <summary>C.2.1: ASCII control characters.</summary>
		internal static readonly char[][] ProhibitedSet1 = { new[] { '\u0000', '\u001F' }, new[] { '\u007F' } };

		/// <summary>C.2.2: non-ASCII control characters.</summary>
		internal static readonly char[][] ProhibitedSet2 = { new[] { '\u0080', '\u009F' }, new[] { '\u06DD' }, new[] { '\u070F' }, new[] { '\u180E' }, new[] { '\u200C' }, new[] { '\u200D' }, new[] { '\u2028' }, new[] { '\u2029' }, new[] { '\u2060', '\u2063' }, new[] { '\u206A', '\u206F' }, new[] { '\uFEFF' }, new[] { '\uFFF9', '\uFFFC' } };

		/// <summary>C.3: private use.</summary>
		internal static readonly char[][] ProhibitedSet3 = { new[] { '\uE000', '\uF8FF' } };

		/// <summary>C.4: non-character code points.</summary>
		internal static readonly char[][] ProhibitedSet4 = { new[] { '\uFDD0', '\uFDEF' }, new[] { '\uFFFE', '\uFFFF' } };

		/// <summary>C.5: surrogate codes.</summary>
		internal static readonly char[][] ProhibitedSet5 = { new[] { '\uD800', '\uDFFF' } };

		/// <summary>C.6: inappropriate for plain text.</summary>
		internal static readonly char[][] ProhibitedSet6 = { new[] { '\uFFF9', '\uFFFD' } };

		/// <summary>C.7: inappropriate for canonical representation.</summary>
		internal static readonly char[][] ProhibitedSet7 = { new[] { '\u2FF0', '\u2FFB' } };

		/// <summary>C.8: change display properties or deprecated.</summary>
		internal static readonly char[][] ProhibitedSet8 = { new[] { '\u0340' }, new[] { '\u0341' }, new[] { '\u200E' }, new[] { '\u200F' }, new[] { '\u202A', '\u202E' }, new[] { '\u206A', '\u206F' } };

		/// <summary>D.1: characters with bidirectional property R or AL.</summary>
		internal static readonly char[][] RightToLeftChars = { new[] { '\u05BE' }, new[] { '\u05C0' }, new[] { '\u05C3' }, new[] { '\u05D0', '\u05EA' }, new[] { '\u05F0', '\u05F4' }, new[] { '\u061B' }, new[] { '\u061F' }, new[] { '\u0621', '\u063A' }, new[] { '\u0640', '\u064A' }, new[] { '\u066D', '\u066F' }, new[] { '\u0671', '\u06D5' }, new[] { '\u06DD' }, new[] { '\u06E5', '\u06E6' }, new[] { '\u06FA', '\u06FE' }, new[] { '\u0700', '\u070D' }, new[] { '\u0710' }, new[] { '\u0712', '\u072C' }, new[] { '\u0780', '\u07A5' }, new[] { '\u07B1' }, new[] { '\u200F' }, new[] { '\uFB1D' }, new[] { '\uFB1F', '\uFB28' }, new[] { '\uFB2A', '\uFB36' }, new[] { '\uFB38', '\uFB3C' }, new[] { '\uFB3E' }, new[] { '\uFB40', '\uFB41' }, new[] { '\uFB43', '\uFB44' }, new[] { '\uFB46', '\uFBB1' }, new[] { '\uFBD3', '\uFD3D' }, new[] { '\uFD50', '\uFD8F' }, new[] { '\uFD92', '\uFDC7' }, new[] { '\uFDF0', '\uFDFC' }, new[] { '\uFE70', '\uFE74' }, new[] { '\uFE76', '\uFEFC' } };

		/// <summary>A.1: unassigned code points (the framework's OtherNotAssigned category).</summary>
		internal static readonly char[][] UnassignedCodePoints = Ranges(c => CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.OtherNotAssigned);

		/// <summary>
		/// D.2: characters with bidirectional property L, taken as the letters and spacing marks
		/// outside D.1 (the framework exposes no bidirectional property).
		/// </summary>
		internal static readonly char[][] LeftToRightChars = Ranges(c => (char.IsLetter(c) || CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.SpacingCombiningMark) && !InRanges(c, RightToLeftChars));

		private static bool InRanges(char c, char[][] ranges)
		{
			foreach (char[] range in ranges)
			{
				if (c >= range[0] && c <= range[range.Length - 1])
				{
					return true;
				}
			}
			return false;
		}

		private static char[][] Ranges(System.Func<char, bool> member)
		{
			List<char[]> ranges = new List<char[]>();
			int start = -1;
			for (int c = 0; c <= 0x10000; c++)
			{
				bool inside = c < 0x10000 && member((char)c);
				if (inside && start < 0)
				{
					start = c;
				}
				else if (!inside && start >= 0)
				{
					ranges.Add(new[] { (char)start, (char)(c - 1) });
					start = -1;
				}
			}
			return ranges.ToArray();
		}
	}
}
