using System;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
    /// <summary>
    /// Definition of the Open Type table tags
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OtfTableTag
    {
        /// <summary>
        /// TTCF WIN
        /// </summary>
        public const Int32 Ttcf = 0x74746366;

        /// <summary>
        /// OTTO
        /// </summary>
        public const Int32 Otto = 0x4F54544F;

        /// <summary>
        /// TrueMAC
        /// </summary>
        public const Int32 True = 0x74727565;

        /// <summary>
        /// typ1
        /// </summary>
        public const Int32 Typ1 = 0x74797031;

        /// <summary>
        /// avar
        /// </summary>
        public const Int32 Avar = 0x61766172;

        /// <summary> 
        /// Font header table.
        /// </summary>
        public const Int32 Head = 0x68656164;

        /// <summary>
        /// Maximum profile table.
        /// </summary>
        public const Int32 Maxp = 0x6D617870;

        /// <summary>
        /// Character to glyph mapping table.
        /// </summary>
        public const Int32 Cmap = 0x636D6170;

        /// <summary>
        /// Color table.
        /// </summary>
        public const Int32 Colr = 0x434F4C52;

        /// <summary>
        /// Color palette table.
        /// </summary>
        public const Int32 Cpal = 0x4350414C;

        /// <summary>
        /// Color bitmap location table.
        /// </summary>
        public const Int32 Cblc = 0x43424C43;

        /// <summary>
        /// Color bitmap data table.
        /// </summary>
        public const Int32 Cbdt = 0x43424454;

        /// <summary>
        /// Digital signature table.
        /// </summary>
        public const Int32 Dsig = 0x44534947;

        /// <summary>
        /// Naming table.
        /// </summary>
        public const Int32 Name = 0x6E616D65;

        /// <summary>
        /// PostScript table.
        /// </summary>
        public const Int32 Post = 0x706F7374;

        /// <summary>
        /// Horizontal header table.
        /// </summary>
        public const Int32 Hhea = 0x68686561;

        /// <summary>
        /// Horizontal metrics table.
        /// </summary>
        public const Int32 Hmtx = 0x686D7478;

        /// <summary>
        /// OS/2 For Windows table.
        /// </summary>
        public const Int32 Os2 = 0x4F532F32;

        /// <summary>
        /// Index to location table.
        /// </summary>
        public const Int32 Loca = 0x6C6F6361;

        /// <summary>
        /// Glyph data table.
        /// </summary>
        public const Int32 Glyf = 0x676C7966;

        /// <summary>
        /// Compact font format table.
        /// </summary>
        public const Int32 Cff = 0x43464620;

        /// <summary>
        /// Control value table.
        /// </summary>
        public const Int32 Cvt = 0x63767420;

        /// <summary>
        /// Kerning table.
        /// </summary>
        public const Int32 Kern = 0x6b65726E;

        /// <summary>
        /// Glyph definition table.
        /// </summary>
        public const Int32 Gdef = 0x47444546;

        /// <summary>
        /// Glyph substitution table.
        /// </summary>
        public const Int32 Gsub = 0x47535542;

        /// <summary>
        /// Glyph positioning table.
        /// </summary>
        public const Int32 Gpos = 0x47504F53;

        /// <summary>
        /// CVT Program.
        /// </summary>
        public const Int32 Prep = 0x70726570;

        /// <summary>
        /// Font program.
        /// </summary>
        public const Int32 Fpgm = 0x6670676D;

        /// <summary>
        /// SVG Program.
        /// </summary>
        public const Int32 Svg = 0x53564720;
    }
}
