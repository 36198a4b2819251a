/*
 * Plain holder for font-header values such as version, revision, units per em, bounding box, style
 * bits and the index-to-location format.
 */
using System;


namespace evmelix_symbol091
{
    internal class HeadTable
    {
        public double Version;
        public double FontRevision;
        public ushort Flags;
        public ushort UnitsPerEm;
        public uint CheckSumAdjustment;
        public uint MagicNumber;
        public int[] BoundingBox;
        public ushort MacStyle;
        public int IndexToLocFormat;
        public int GlyphDataFormat;
    }
}
