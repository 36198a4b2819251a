/*
 * Turns a glyph name into a Unicode code point, using the shared name table first and then code
 * points written in the name itself, and returns -1 when neither gives one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace App.Fonts
{
	internal partial class CharacterTable
	{
		private static Dictionary<string, char> glyphTable;

		internal static Dictionary<string, char> GlyphList
		{
			get
			{
				return CharacterTable.glyphTable;
			}
		}

		public static int GetUnicodeFromGlyphName(string glyphName)
		{
			// Any suffix from the first '.' or '_' on is dropped, so "A.sc" is looked up as "A".
			int num = glyphName.IndexOfAny(new char[]
			{
				'.',
				'_'
			});
			if (num != -1)
			{
				glyphName = glyphName.Substring(0, num);
			}
			char c;
			if (CharacterTable.glyphTable.TryGetValue(glyphName, out c))
			{
				return c;
			}
			int result = -1;
			// "uni" is tested before "u" so that "uni0041" parses hex 0041 = 65 rather than
			// failing on "ni0041".
			if (glyphName.StartsWith("uni"))
			{
				// A failed TryParse sets result to 0, so it is reset to -1.
				if (!int.TryParse(glyphName.Substring(3), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out result))
				{
					result = -1;
				}
			}
			else if (glyphName.StartsWith("u"))
			{
				if (!int.TryParse(glyphName.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out result))
				{
					result = -1;
				}
			}
			else if (glyphName.StartsWith("a") && glyphName.Length >= 3)
			{
				if (!int.TryParse(glyphName.Substring(1), NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
				{
					result = -1;
				}
			}
			return result;
		}
	}
}
