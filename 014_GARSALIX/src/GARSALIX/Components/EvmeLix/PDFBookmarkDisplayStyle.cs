/*
 * Flags for bookmark text: Regular 0, Italic 1 and Bold 2, so Bold|Italic is 3.
 */
using System;

namespace GARSALIX.Components.EvmeLix
{
    [Flags]
    public enum PDFBookmarkDisplayStyle
    {
        Regular = 0,
        Italic = 1,
        Bold = 2
    }
}
