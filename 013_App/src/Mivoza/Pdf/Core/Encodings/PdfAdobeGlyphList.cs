/*
 * Declares part of an editor-hidden class holding a shared string-to-character lookup table.
 */
using System.Collections.Generic;

namespace Mivoza.Pdf.Core.Encodings
{
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public partial class PdfAdobeGlyphList
	{
		/// <summary>
		/// Shared by all instances; it stays null until something assigns it.
		/// </summary>
		private static Dictionary<string, char> glyphCharacters;
	}
}
