/*
 * Public-field records for the parts of a TrueType font: the sfnt offset table, table directory
 * entries, and the head, maxp, glyf, post, OS/2, cmap, hhea and hmtx tables. DirectoryEntry is the
 * only class with behaviour; it turns its packed tag into text. The rest only carry values between
 * the code that reads and writes them. CommandProvider in this program fills DirectoryEntry.Length
 * and TableData from raw table bytes.
 */
using System;
using System.Collections.Generic;
using N = GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.TrueType
{
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class OffsetTable
	{
		/// <summary>
		/// SfntVersion is kept as a Double. The four UInt16 fields mirror the 16-bit header values
		/// that follow it in a TrueType file, and NumTables gives how many directory entries come
		/// next.
		/// </summary>
		public Double SfntVersion;
		public UInt16 NumTables;
		public UInt16 SearchRange;
		public UInt16 EntryRange;
		public UInt16 RangeShift;
	}

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class DirectoryEntry
	{
		/// <summary>
		/// Tag packs the four ASCII characters of a table name big-endian, with the first character
		/// in the top byte, as the TrueType directory stores it.
		/// </summary>
		public UInt32 Tag;
		public UInt32 CheckSum;
		public UInt32 Offset;
		public UInt32 Length;
		/// <summary>
		/// TableData holds the table's raw bytes. When CommandProvider builds an entry, it sets
		/// Length to this array's length and leaves Tag, CheckSum and Offset at zero.
		/// </summary>
		public Byte[] TableData;

		public String TagName
		{
			get
			{
				// Bytes are taken from the highest down, so the characters come out in file order:
				// a Tag of 0x676C7966 yields 'g', 'l', 'y', 'f'.
				return String.Format(GARSALIX.Components.PDF4NET.Win.TextFileType.RemoveWindow(89577),
									(Char)((Tag >> 24) & 0xFF),
									(Char)((Tag >> 16) & 0xFF),
									(Char)((Tag >> 8) & 0xFF),
									(Char)(Tag & 0xFF));
			}
		}

		public override String ToString()
		{
			// Invariant culture formats the numeric Tag, Offset and Length the same way whatever
			// the machine's locale.
			return String.Format(System.Globalization.CultureInfo.InvariantCulture, GARSALIX.Components.PDF4NET.Win.TextFileType.RemoveWindow(89602), TagName, Tag, Offset, Length);
		}

	}

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class HeadTable
	{
		public Double Version;
		public Double FontRevision;
		public UInt16 Flags;
		public UInt16 UnitsPerEm;
		public Int32 Created1;
		public Int32 Created2;
		public Int32 Modified1;
		public Int32 Modified2;
		public Double[] Bounds;
		public UInt16 MacStyle;
		public Int16 FontDirection;
		/// <summary>
		/// In TrueType, an IndexToLocFormat of 0 means the loca table uses short offsets and 1
		/// means it uses long offsets.
		/// </summary>
		public Int32 IndexToLocFormat;
		public Int32 GlyphDataFormat;
	}

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class MaxpTable
	{
		public Double Version;
		public UInt32 NumGlyphs;
	}

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class CompositeGlyph
	{
		/// <summary>
		/// One component of a compound glyph: the glyph it draws, two arguments that the Flags bits
		/// mark as either offsets or point numbers, and the four scale values of a 2x2 transform.
		/// </summary>
		public Int32 Flags;
		public Int32 GlyphIndex;
		public Int32 Argument1;
		public Int32 Argument2;		
		public Double XScale;
		public Double YScale;
		public Double Scale01;
		public Double Scale10;
	}

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class GlyfTable
	{
		/// <summary>
		/// In TrueType a negative NumberOfContours marks a compound glyph, whose outline comes from
		/// Composites rather than from EndPtsOfContours, Points and Flags.
		/// </summary>
		public Int32 NumberOfContours;
		public Int32 XMin;
		public Int32 YMin;
		public Int32 XMax;
		public Int32 YMax;
		public UInt16[] EndPtsOfContours;
		public PDFPoint[] Points;
		public Byte[] Flags;
		public CompositeGlyph[] Composites;

		public override String ToString()
		{
			return base.ToString();
		}
	}

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class PostTable
	{
		public Double Version;
		public Double ItalicAngle;
		public Int32 UnderlinePosition;
		public Int32 UnderlineThickness;
		public UInt32 IsFixedPitch;
		public String[] GlyphNames;
	}

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class OS2Table
	{
		public Int16 AvgCharWidth;
		public Int32 WeightClass;
		public Int32 WidthClass;
		public Int16 Type;
		public Int16 SubscriptXSize;
		public Int16 SubscriptYSize;
		public Int16 SubscriptXOffset;
		public Int16 SubscriptYOffset;
		public Int16 SuperscriptXSize;
		public Int16 SuperscriptYSize;
		public Int16 SuperscriptXOffset;
		public Int16 SuperscriptYOffset;
		public Int16 StrikeoutSize;
		public Int16 StrikeoutPosition;
		public Int16 FamilyClass;
		public Byte[] Panose;
		public Byte[] VendorID;
		public Int32 Selection;
		public Int32 FirstCharIndex;
		public Int32 LastCharIndex;
		public Int16 TypoAscender;
		public Int16 TypoDescender;
		public Int16 TypoLineGap;
		public Int16 TypoLeading;
		public Int32 WinAscent;
		public Int32 WinDescent;
		public Int32 CodePageRange1;
		public Int32 CodePageRange2;
		public Int32 XHeight;
		public Int32 CapHeight;
	}

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class EncodingRecord
	{
		public UInt16 PlatformID;
		public UInt16 EncodingID;
		public Int32 Offset;
		public UInt16 Language;
		public UInt16 Format;
		public GARSALIX.Components.PDF4NET.Core.Encodings.PDFFontEncoding Encoding;
		/// <summary>
		/// EncodingMap is created empty with each record, so entries can be added without a null
		/// check.
		/// </summary>
		public Dictionary<Int32, Int32> EncodingMap = new Dictionary<Int32, Int32>();
	}

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class CmapTable
	{
		public Double Version;
		public UInt16 NumTables;
		public EncodingRecord[] EncodingRecords;
	}

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class HheaTable
	{
		public UInt32 Version;
		public Int32 Ascender;
		public Int32 Descender;
		public Int32 LineGap;
		public Int32 AdvanceWidthMax;
		public Int32 MinLeftSideBearing;
		public Int32 MinRightSideBearing;
		public Int32 XMaxExtent;
		public Int32 CaretSlopRise;
		public Int32 CaretSlopRun;
		public Int32 CaretOffset;
		public Int32 MetricDataFormat;
		/// <summary>
		/// NumberOfHMetrics counts the full advance-width entries in hmtx; in TrueType, glyphs
		/// after that count reuse the last advance width.
		/// </summary>
		public Int32 NumberOfHMetrics;
	}

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class HmtxTable
	{
		public UInt16[] Widths;
		public UInt16[] AdvanceWidth;
		public Int16[] LeftSideBearing;
	}


}
