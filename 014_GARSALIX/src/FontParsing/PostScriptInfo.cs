/*
 * Holds left and right bounds, glyph total, units per em, flags, and a glyph-name array that stays
 * null until assigned.
 */
using System;
using System.CodeDom.Compiler;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace FontParsing
{
	internal class PostScriptInfo
	{
		public double LeftBound;

		public double RightBound;

		public int GlyphTotal;

		public int UnitsPerEm;

		public uint Flags;

		public string[] GlyphNames;
	}
}
