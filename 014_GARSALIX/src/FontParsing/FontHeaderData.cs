/*
 * Plain record of font header values with no validation. BoundingBox is an array reference that
 * stays null until something assigns it.
 */
using System;
using System.CodeDom.Compiler;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace FontParsing
{
	internal class FontHeaderData
	{
		public double Version;

		public double FontRevision;

		public ushort Flags;

		public ushort UnitsPerEm;

		public uint ChecksumAdjustment;

		public uint MagicNumber;

		public double[] BoundingBox;

		public ushort MacStyle;

		public int IndexToLocFormat;

		public int GlyphDataFormat;
	}
}
