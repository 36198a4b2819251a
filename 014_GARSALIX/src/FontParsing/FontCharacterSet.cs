/*
 * Bundles a scale factor and a glyph count with a CharWidthEntry array, which stays null until
 * assigned.
 */
using System.CodeDom.Compiler;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace FontParsing
{
	internal class FontCharacterSet
	{
		public double Scale;

		public ushort GlyphCount;

		public CharWidthEntry[] Glyphs;
	}
}
