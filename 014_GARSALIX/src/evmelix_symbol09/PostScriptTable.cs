/*
 * Holds PostScript-table values: version, italic angle, underline position and thickness, the
 * fixed-pitch flag and glyph names.
 */
using System;

namespace evmelix_symbol09{
	internal class PostScriptTable
	{
		// Fields
		public double Version;
		public double ItalicAngle;
		public int UnderlinePosition;
		public int UnderlineThickness;
		public uint IsFixedPitch;
		public string[] GlyphNames;
	}
}
