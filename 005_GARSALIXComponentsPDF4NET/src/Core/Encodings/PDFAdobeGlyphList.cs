using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using GARSALIX.Components.PDF4NET.Graphics.Fonts;

namespace GARSALIX.Components.PDF4NET.Core.Encodings
{
    /// <summary>
    /// PDFAdobeGlyphList class is an utility that can return unicode mapping
    /// for a specified glyph name.
    /// <para>
    /// It uses Adobe Glyph list definition 
    /// (http://partners.adobe.com/asn/tech/type/unicodegn.jsp) for unicode mapping.
    /// </para>
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public partial class PDFAdobeGlyphList
    {
        /// <summary>
        /// Maps each glyph name to its Unicode character. Being static, one table serves the whole
        /// process, and each char holds a single UTF-16 code unit.
        /// </summary>
        static Dictionary<string, char> activeManager;
    }
}
