/*
 * Receives header fields in the exact order that TrueTypeFontParser.ReadHeader reads them, so
 * changing that read order changes which bytes land in each field. Checksum and the offset fields
 * are ulong but are filled from 32-bit reads. Each byte field takes one byte, and Reserved holds a
 * 60-byte block.
 */
using System;
using System.CodeDom.Compiler;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace FontParsing
{
	internal class TrueTypeHeadTable
	{
		public ushort Format;

		public ulong Checksum;

		public byte[] Reserved;

		public ushort UnitsPerEm;

		public ushort CreatedHigh;

		public ushort CreatedLow;

		public ushort XMax;

		public ushort Ascender;

		public ushort YMin;

		public ushort YMax;

		public byte MacStyle;

		public byte LowestPpem;

		public byte FontDirectionHint;

		public ushort IndexFormat;

		public byte GlyphFormat;

		public ushort Descender;

		public ushort LineGap;

		public byte PitchFlags;

		public ushort MinWidth;

		public ushort MaxWidth;

		public byte FirstChar;

		public byte LastChar;

		public byte TypoFlag;

		public byte Padding;

		public ushort GlyphCount;

		public ulong CmapOffset;

		public ulong GlyphOffset;

		public ulong LocaOffset;

		public ulong HeadOffset;

		public ushort Flags;

		public ulong HheaOffset;

		public ulong HmtxOffset;

		public ulong OsOffset;

		public ulong PostOffset;

		public ulong CvtOffset;

		public ulong NameOffset;
	}
}
