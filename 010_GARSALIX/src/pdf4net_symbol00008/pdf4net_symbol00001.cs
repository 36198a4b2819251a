/*
 * Declares three internal enums: content layers numbered 0 to 4, a choice of all, shared or
 * non-shared objects, and text output flags.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using GARSALIX.Components.PDF4NET.PDFFile;

namespace pdf4net_symbol00008
{
	internal enum ContentLayer
	{
		HF = 0,
		
		BG = 1,
		
		FG = 2,
		
		L = 3,
		Custom = 4
	}

    internal enum ObjectSelection
    {
        AllObjects = 0,
        SharedObjects,
        NonSharedObjects
    }

    /// <summary>
    /// Flags combine by bitwise OR. For example, Opaque | Clipped is 6.
    /// </summary>
    [Flags]
    internal enum ExtTextOutOptions
    {
        Opaque = 2,
        Clipped = 4,
        GlyphIndex = 16
    }
}
