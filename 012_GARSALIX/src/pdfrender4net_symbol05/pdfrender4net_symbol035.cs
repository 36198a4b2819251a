/*
 * Lists the font encodings the code can name, and groups 32-bit integer constants in a struct that
 * serves only to hold them. The enum members get implicit values from 0 in declaration order, so
 * WinAnsiEncoding is 0 and CustomEncoding is 14; inserting a member shifts every later value. The
 * _90MsRksjHEncoding name starts with an underscore because a C# identifier cannot begin with a
 * digit.
 */
using pdfrender4net_symbol09;

namespace pdfrender4net_symbol05
{
    internal enum FontEncoding
    {
        WinAnsiEncoding,
        MacRomanEncoding,
        MacExpertEncoding,
        PDFDocEncoding,
        StandardEncoding,
        SymbolEncoding,
        IdentityHEncoding,
        IdentityVEncoding,
        /// <summary>
        /// Adobe-GB1-UCS2
        /// </summary>
        UniGBUCS2HEncoding,
        /// <summary>
        /// Adobe-CNS1-UCS2
        /// </summary>
        UniCNSUCS2HEncoding,
        /// <summary>
        /// Adobe-Japan1-UCS2
        /// </summary>
        UniJISUCS2HEncoding,
        /// <summary>
        /// Adobe-Japan1-90ms-RKSJ
        /// </summary>
        _90MsRksjHEncoding,
        /// <summary>
        /// Adobe-Korea1-UCS2
        /// </summary>
        UniKSUCS2HEncoding,
        /// <summary>
        /// Adobe-Korea1-KSCms-UHC_UCS2-H
        /// </summary>
        KscEucH,
        CustomEncoding,
    }
    /// <summary>
    /// Contains only constants, so an instance of the struct holds no data.
    /// </summary>
    internal struct FontTableTags
    {
        internal const int pdfrender4net_symbol00 = 1651532643;
        internal const int pdfrender4net_symbol01 = 1919251299;
        internal const int pdfrender4net_symbol02 = 1667523942;
        internal const int pdfrender4net_symbol03 = 1668246642;
        internal const int pdfrender4net_symbol04 = 1668112752;    // cmap
        internal const int pdfrender4net_symbol05 = 1785737827;
        /// <summary>
        /// Three members share 0x00000000 and two share 1, so the value alone cannot tell them
        /// apart, and a switch that uses two of them as case labels would not compile.
        /// </summary>
        internal const int pdfrender4net_symbol06 = 0x00000000;
        internal const int pdfrender4net_symbol07 = 17;
        internal const int pdfrender4net_symbol08 = 16;
        internal const int pdfrender4net_symbol09 = 1;
        internal const int pdfrender4net_symbol001 = 0x00000000;
        internal const int pdfrender4net_symbol011 = 1919251300;
        internal const int pdfrender4net_symbol021 = 1718909296;
        internal const int pdfrender4net_symbol031 = 1785737760;
        /// <summary>
        /// azj is the only member without the shared name prefix; refer to it by that name as
        /// written.
        /// </summary>
        internal const int azj = 1768449138;
        internal const int pdfrender4net_symbol051 = 7;
        internal const int pdfrender4net_symbol061 = 0x00000000;
        internal const int pdfrender4net_symbol071 = 1;
        internal const int pdfrender4net_symbol081 = 0x100;
        internal const int pdfrender4net_symbol091 = 1685074537;
        internal const int pdfrender4net_symbol002 = 1785737832;
        internal const int pdfrender4net_symbol012 = 1783636000;
        internal const int pdfrender4net_symbol022 = 1885564018;
        internal const int pdfrender4net_symbol032 = 1920099697;
        internal const int pdfrender4net_symbol042 = 1919251232;
        internal const int pdfrender4net_symbol052 = 1970433056;
        internal const int pdfrender4net_symbol062 = 1970628964;
        internal const int pdfrender4net_symbol072 = 1969843814;
        internal const int pdfrender4net_symbol082 = 1969451892;
        internal const int pdfrender4net_symbol092 = 2020437024;
    }
}
