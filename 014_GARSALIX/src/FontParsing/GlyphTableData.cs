/*
 * Mutable record that mixes 16-bit metric values, 32-bit offsets, counts and flags, and two raw
 * byte arrays. It has no logic, so whatever code fills it decides what each value means.
 */
using System;
using System.CodeDom.Compiler;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace FontParsing
{
	internal class GlyphTableData
	{
		internal short FormatVersion;

		internal int TableOffset;

		internal int TableLength;

		internal short Ascent;

		internal short Descent;

		internal short LineGap;

		internal short AdvanceWidthMax;

		internal short MinLeftBearing;

		internal short MinRightBearing;

		internal short XMaxExtent;

		internal short CaretSlopeRise;

		internal short CaretSlopeRun;

		internal short CaretOffset;

		internal short Reserved1;

		internal short Reserved2;

		/// <summary>
		/// Data and Extra have no initializer and stay null until assigned.
		/// </summary>
		internal byte[] Data;

		internal byte[] Extra;

		internal int Checksum;

		internal int Flags;

		internal int MagicNumber;

		internal short WeightClass;

		internal short WidthClass;

		internal short EmbeddingType;

		internal short SelectionFlags;

		internal int HeaderOffset;

		internal int GlyphCount;

		internal int NameOffset;

		internal int PostOffset;

		internal int CmapOffset;

		internal int LocaOffset;
	}
}
