/*
 * Holds the fields of a PFM header. MenuItemSet.ReadHeader fills them one at a time in declaration
 * order. EnableReference then uses the offsets, the character range and a few of the metrics.
 */
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Images;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Foundations;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics.Color;
namespace GARSALIX.Components.PDF4NET.Win
{
	// Header of a printer font metrics (PFM) file
	internal class BitmapOptions
	{
		internal ushort version;
		internal ulong size;
		internal byte[] copyright;
		internal ushort type;
		internal ushort points;
		internal ushort vertRes;
		internal ushort horizRes;
		internal ushort ascent;
		internal ushort internalLeading;
		internal ushort externalLeading;
		internal byte italic;
		internal byte underline;
		internal byte strikeOut;
		internal ushort weight;
		internal byte charSet;
		internal ushort pixWidth;
		internal ushort pixHeight;
		/// <summary>
		/// If the low bit is set, MenuItemSet.EnableReference treats the font as fixed pitch. It
		/// does the same when avgWidth equals maxWidth.
		/// </summary>
		internal byte pitchAndFamily;
		internal ushort avgWidth;
		internal ushort maxWidth;
		/// <summary>
		/// firstChar and lastChar bound the width table, which holds lastChar - firstChar + 1
		/// entries.
		/// </summary>
		internal byte firstChar;
		internal byte lastChar;
		internal byte defaultChar;
		internal byte breakChar;
		internal ushort widthBytes;
		internal ulong device;
		internal ulong face;
		internal ulong bitsPointer;
		internal ulong bitsOffset;
		internal ushort sizeFields;
		/// <summary>
		/// extMetricsOffset, extentTable and driverInfo are absolute stream positions. MenuItemSet
		/// seeks to them to read the extended metrics, the widths and the font name.
		/// </summary>
		internal ulong extMetricsOffset;
		internal ulong extentTable;
		internal ulong originTable;
		internal ulong pairKernTable;
		internal ulong trackKernTable;
		internal ulong driverInfo;
	}
}
