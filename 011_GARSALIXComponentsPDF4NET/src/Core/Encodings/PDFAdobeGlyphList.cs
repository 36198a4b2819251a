using System;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Core.Encodings
{    
    /// <summary>
    /// Adobe Glyph List (AGL)  provides unique names for common glyphs.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public partial class PDFAdobeGlyphList
    {
        /// <summary>
        /// Shared by every instance; the default string comparer is case-sensitive, so glyph names
        /// must match exactly.
        /// </summary>
        static Dictionary<String, Char> lastHandler;
    }
}
