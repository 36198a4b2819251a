namespace Fonts.Tables
{
	// The TrueType/OpenType tables TrueTypeFont reads (field for field as in the OpenType 'head',
	// 'maxp', 'cmap', 'post', 'hhea', 'hmtx' and 'OS/2' tables), plus the font file header.

	/// <summary>Offset table of a font file, or of a TrueType collection ('ttcf') with one offset per face.</summary>
	internal class TableDirectory
	{
		internal uint Tag;
		internal uint Version;
		internal long[] Offsets;
	}

	internal class TableHeader
	{
		internal uint version;
		internal ushort tableCount;
		internal ushort searchRange;
		internal ushort entrySelector;
		internal ushort rangeShift;
	}

	internal class TableRecord
	{
		internal uint tag;
		internal uint checksum;
		internal uint offset;
		internal uint length;
	}

	internal class HeadTable
	{
		internal uint version;
		internal uint fontRevision;
		internal ushort flags;
		internal ushort unitsPerEm;
		internal int createdHigh;
		internal int createdLow;
		internal int modifiedHigh;
		internal int modifiedLow;
		internal double[] fontBox;
		internal ushort macStyle;
		internal short fontDirectionHint;
		internal short indexToLocFormat;
		internal short glyphDataFormat;
	}

	internal class MaxpTable
	{
		internal int version;
		internal ushort glyphCount;
	}

	internal class CmapTable
	{
		internal ushort version;
		internal ushort tableCount;
		internal PageModel.CharMap[] charMaps;
	}

	internal class PostTable
	{
		internal double version;
		internal uint italicAngle;
		internal short underlinePosition;
		internal short underlineThickness;
		internal uint fixedPitch;
		internal string[] glyphNames;
	}

	internal class HheaTable
	{
		internal uint version;
		internal short ascender;
		internal short descender;
		internal short lineGap;
		internal ushort advanceWidthMax;
		internal short minLeftSideBearing;
		internal short minRightSideBearing;
		internal short maxExtent;
		internal short caretSlopeRise;
		internal short caretSlopeRun;
		internal short caretOffset;
		internal short metricDataFormat;
		internal ushort horizontalMetricCount;
	}

	internal class HmtxTable
	{
		internal ushort[] advanceWidths;
		internal short[] leftSideBearings;
		internal ushort[] scaledAdvanceWidths;
	}

	internal class Os2Table
	{
		internal ushort version;
		internal short averageCharWidth;
		internal ushort weightClass;
		internal ushort widthClass;
		internal short typeFlags;
		internal short subscriptXSize;
		internal short subscriptYSize;
		internal short subscriptXOffset;
		internal short subscriptYOffset;
		internal short superscriptXSize;
		internal short superscriptYSize;
		internal short superscriptXOffset;
		internal short superscriptYOffset;
		internal short strikeoutSize;
		internal short strikeoutPosition;
		internal short familyClass;
		internal byte[] panose;
		internal byte[] vendorId;
		internal ushort selectionFlags;
		internal ushort firstCharIndex;
		internal ushort lastCharIndex;
		internal short typoAscender;
		internal short typoDescender;
		internal short typoLineGap;
		internal short typoLineHeight;
		internal ushort winAscent;
		internal ushort winDescent;
		internal int codePageRange1;
		internal int codePageRange2;
		internal short xHeight;
		internal int capHeight;
	}
}
