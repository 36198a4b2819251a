/*
 * Plain holder for a maximum-profile table's version number and glyph count.
 */
using System;

namespace evmelix_symbol02{
	internal class MaximumProfileTable
	{
	    public double Version;
	    public uint GlyphCount;
	}
}
