#region

using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core.Encodings;

#endregion

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Represents a mixed single and double byte character mapping text encoding.
	/// </summary>
	internal partial class SelectionInfo : StoreInfo
	{
		#region Private data fields

		/// <summary>
		/// Single-byte codes from 0xA1 to 0xDF map through this array, indexed from zero, so it
		/// must hold at least 63 entries.
		/// </summary>
		private int[] sessionList;
		/// <summary>
		/// Double-byte codes, stored as lead * 0x100 + trail, map to a character here; a code
		/// with no entry gets empty text.
		/// </summary>
		private static Dictionary<int, int> categoryList;
		#endregion

		#region PDFTextEncoding implementation

		/// <summary>
		/// Builds text array from font encoding codes array.
		/// </summary>
		/// <param name="codes">
		/// Font codes array.
		/// </param>
		/// <returns>
		/// Array of character code attributes that include character code and text.
		/// </returns>
		internal override List<PDFTextGlyph> CleanDrive(byte[] codes)
		{
			List<PDFTextGlyph> glyphs = new List<PDFTextGlyph>();

			for (int i = 0; i < codes.Length; i++)
			{
				PDFTextGlyph textGlyph = null;

				// Codes below 0x80 are taken as the character with the same value.
				if (codes[i] < 0x80)
				{
					textGlyph = new PDFTextGlyph();
					textGlyph.ListBuilder = codes[i];
					textGlyph.Text = ((char)codes[i]).ToString();
				}
				else if (i + 1 < codes.Length && ((codes[i] >= 0x81 && codes[i] <= 0x84)
					|| (codes[i] >= 0x87 && codes[i] <= 0x9F)
					|| (codes[i] >= 0xE0 && codes[i] <= 0xEA))) // double byte character
				{
					textGlyph = new PDFTextGlyph();
					// The trail byte is read only when present, so a lead byte at the end of
					// the array is dropped. For example, 0x82 followed by 0xA0 gives the key 0x82A0.
					textGlyph.ListBuilder = codes[i] * 0x100 + codes[i + 1];
					textGlyph.QuoteAssistant = 2;
					int unicode;
					textGlyph.Text = categoryList.TryGetValue(textGlyph.ListBuilder, out unicode) ? ((char)unicode).ToString() : string.Empty;
					// This skips the trail byte so it is not decoded as a code of its own.
					++i;
				}
				else if (codes[i] >= 0xA1 && codes[i] <= 0xDF)
				{
					textGlyph = new PDFTextGlyph();
					textGlyph.ListBuilder = codes[i];
					textGlyph.Text = ((char)sessionList[codes[i] - 0xA1]).ToString();
				}

				// Codes 0x80, 0x85, 0x86, 0xA0 and 0xEB to 0xFF produce no glyph and are dropped
				// without a trace.
				if (textGlyph != null)
				{
					glyphs.Add(textGlyph);
				}
			}

			return glyphs;
		}
		#endregion
	}
}
