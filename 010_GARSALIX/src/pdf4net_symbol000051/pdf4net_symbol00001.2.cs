/*
 * Declares a struct of font head table fields, mixing version, flags, units per em and bounding
 * values with a raw Data array. Also declares enums for two-dimensional barcode types and CCITT
 * compression.
 */
using System;

namespace pdf4net_symbol000051
{
	internal struct FontHeadTable
	{
		public ushort MajorVersion;
		public byte[] Data;
		public ushort Flags;
		public ushort UnitsPerEm;
		public ushort MacStyle;
		public ushort LowestRecPpem;
		public short XMin;
		public short YMin;
		public short XMax;
		public short YMax;
		public short FontDirectionHint;
		public short IndexToLocFormat;
		public short GlyphDataFormat;
	}

	internal enum TwoDimensionalBarcodeType
	{
		PDF417 = 0,
		DataMatrix = 1
	}

	internal enum CcittCompression
	{
		CCITTG31 = 31,
		CCITTG32 = 32,
		CCITTG4 = 4
	}
}
