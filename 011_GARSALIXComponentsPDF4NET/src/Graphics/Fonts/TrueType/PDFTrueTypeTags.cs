using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.TrueType
{
    #region Enum PDFTrueTypeTags

    /// <summary>
    /// PDFTrueTypeTags holds the four-character TrueType tags as enum value.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum PDFTrueTypeTags
    {
        /// <summary>
        /// true type collection
        /// </summary>
        Ttcf = 0x74746366,
        /// <summary>
        /// OpenType, CFF based
        /// </summary>
        Otto = 0x4F54544F,
        /// <summary>
        /// OpenType, TTF based
        /// </summary>
        True = 0x74727565,
        /// <summary>
        /// Type 1 font in a TrueType wrapper
        /// </summary>
        Typ1 = 0x74797031,
        /// <summary>
        /// Font Header
        /// </summary>
        Head = 0x68656164,
        /// <summary>
        /// Maximum Profile
        /// </summary>
        Maxp = 0x6D617870,
        /// <summary>
        /// Character to Glyph mapping
        /// </summary>
        Cmap = 0x636D6170,
        /// <summary>
        /// Naming
        /// </summary>
        Name = 0x6E616D65,
        /// <summary>
        /// Post Script Information
        /// </summary>
        Post = 0x706F7374,
        /// <summary>
        /// Horizontal Header
        /// </summary>
        Hhea = 0x68686561,
        /// <summary>
        /// Horizontal Metrics
        /// </summary>
        Hmtx = 0x686D7478,
        /// <summary>
        /// OS/2 and Windows specific metrics
        /// </summary>
        Os2 = 0x4F532F32,
        /// <summary>
        /// index to location
        /// </summary>
        Loca = 0x6C6F6361,
        /// <summary>
        /// glyf
        /// </summary>
        Glyf = 0x676C7966,
        /// <summary>
        /// cff font
        /// </summary>
        Cff = 0x43464620,
        /// <summary>
        /// Kerning
        /// </summary>
        Kern = 0x6B65726E,
        /// <summary>
        /// Glyph Substitution
        /// </summary>
        Gsub = 0x47535542,
        /// <summary>
        /// Glyph Positioning
        /// </summary>
        Gpos = 0x47504F53
    }

    #endregion
}
