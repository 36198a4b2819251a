/*
 * Holds the version and the four 16-bit directory fields that StreamFontTableLoader.LoadTables
 * reads at the start of a font.
 */
using System;
using System.CodeDom.Compiler;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace FontParsing
{
	internal class FontFileHeader
	{
		public double Version;

		public ushort NumTables;

		public ushort SearchRange;

		public ushort EntrySelector;

		public ushort RangeShift;
	}
}
