/*
 * Groups a FirstGlyph to LastGlyph range with Offset, Format and Count values and its own
 * char-to-int map.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace FontParsing
{
	internal class CharWidthEntry
	{
		public ushort FirstGlyph;

		public ushort LastGlyph;

		public int Offset;

		public ushort Format;

		public ushort Count;

		internal Dictionary<char, int> codeToGlyph = new Dictionary<char, int>();
	}
}
