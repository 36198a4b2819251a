using System;
using System.Collections.Generic;
using System.Globalization;

namespace Mivoza.Pdf.Core.Encodings
{
	/// <summary>
	/// Provides character maps for fonts and encodings.
	/// </summary>
	public partial class PdfAdobeGlyphList
	{
		private static Dictionary<string, char> glyphCharacters = App.Fonts.GlyphListTable.ToCharDictionary();

		internal static Dictionary<string, char> GlyphList
		{
			get { return glyphCharacters; }
		}

		/// <summary>
		/// Looks up character code based on Adobe Glyph List mapping.
		/// </summary>
		/// <param name="charName">Character name. Cannot be null.</param>
		/// <returns>Character code in range [0..0xFFFF] or 0 if charName is invalid.</returns>
		public static int LookupGlyphCode(string charName)
		{
			// Glyph names like "a.sc" or "f_f" are cut at the first '.' or '_' so only the base
			// name is looked up; a leading '.' leaves an empty name.
			int index = charName.IndexOfAny(new char[] { '.', '_' });
			if (index != -1)
			{
				charName = charName.Substring(0, index);
			}

			char code;
			if (glyphCharacters.TryGetValue(charName, out code))
			{
				return code;
			}

			int unicode = 0;
			// "uni" is tested before "u" because every "uni" name also starts with "u". A failed
			// parse leaves unicode at zero, which callers read as unresolved.
			if (charName.StartsWith("uni"))
			{
				int.TryParse(charName.Substring(3), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out unicode);
			}
			else if (charName.StartsWith("u"))
			{
				int.TryParse(charName.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out unicode);
			}
			else if (charName.StartsWith("a") && charName.Length >= 3)
			{
				int.TryParse(charName.Substring(1), NumberStyles.Integer, CultureInfo.InvariantCulture, out unicode);
			}

			return unicode;
		}
	}
}
