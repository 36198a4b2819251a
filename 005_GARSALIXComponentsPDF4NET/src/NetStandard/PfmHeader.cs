/*
 * Plain data holders for a font metrics file: the main header and the extended text metrics.
 * PfmReader fills their fields one by one, in declaration order, from little-endian data. Size and
 * offset fields are declared ulong but are read as 32-bit values. Nothing here checks or derives
 * values.
 */
using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Header of a font metrics file.
    /// </summary>
    internal class PfmHeader
    {
        internal ushort version;
        internal ulong size;
        /// <summary>
        /// Raw 60-byte block, read but not decoded.
        /// </summary>
        internal byte[] copyright;
        internal UInt16 type;
        internal UInt16 points;
        internal UInt16 vertRes;
        internal UInt16 horizRes;
        internal UInt16 ascent;
        internal UInt16 internalLeading;
        internal UInt16 externalLeading;
        internal byte italic;
        internal byte underline;
        internal byte strikeOut;
        internal UInt16 weight;
        internal byte charSet;
        internal UInt16 pixWidth;
        internal UInt16 pixHeight;
        /// <summary>
        /// Read tests only the low bit of this byte to decide fixed pitch.
        /// </summary>
        internal byte pitchAndFamily;
        internal UInt16 avgWidth;
        internal UInt16 maxWidth;
        /// <summary>
        /// Together with lastChar, this sets the inclusive range of codes in the width table at
        /// extentTable.
        /// </summary>
        internal byte firstChar;
        internal byte lastChar;
        internal byte defaultChar;
        internal byte breakChar;
        internal UInt16 widthBytes;
        internal ulong device;
        internal ulong face;
        internal ulong bitsPointer;
        internal ulong bitsOffset;
        internal UInt16 sizeFields;
        /// <summary>
        /// Used as an absolute position from the start of the stream when seeking to the extended
        /// metrics.
        /// </summary>
        internal ulong extMetricsOffset;
        internal ulong extentTable;
        internal ulong originTable;
        internal ulong pairKernTable;
        internal ulong trackKernTable;
        internal ulong driverInfo;
    }

    /// <summary>
    /// Extended text metrics of a font metrics file.
    /// </summary>
    internal class PfmExtTextMetrics
    {
        internal ushort size;
        internal byte[] scaleData;
        internal UInt16 capHeight;
        internal UInt16 xHeight;
        internal UInt16 lowerCaseAscent;
        internal UInt16 lowerCaseDescent;
        /// <summary>
        /// Read divides this value by 10 to get ItalicAngle, so -120 becomes -12.
        /// </summary>
        internal short slant;
        internal short superScript;
        internal short subScript;
        internal short superScriptSize;
        internal short subScriptSize;
        internal short underlineOffset;
        internal short underlineWidth;
    }
}
