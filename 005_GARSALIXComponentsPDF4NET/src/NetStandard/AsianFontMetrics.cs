/*
 * Holds built-in lookup tables for eight Asian font families, each in regular, Bold, Italic and
 * BoldItalic variants. A face number indexes fontNames directly, and the same number divided by 4
 * picks the family row in every other table. So all four style variants of a family share one CID
 * system entry, encoding, width array, flags value, bounding box and metrics row.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class AsianFontMetrics
    {
        /// <summary>
        /// There are 32 entries in blocks of four per family, in the order plain, ",Bold",
        /// ",Italic", ",BoldItalic". Face number n maps to the family row n / 4, so 9
        /// ("/KozMinPr6N-Regular,Bold") uses row 2.
        /// </summary>
        internal static string[] fontNames = new string[] { 
            "/HeiseiKakuGo-W5", "/HeiseiKakuGo-W5,Bold", "/HeiseiKakuGo-W5,Italic", "/HeiseiKakuGo-W5,BoldItalic", "/HeiseiMin-W3", "/HeiseiMin-W3,Bold", "/HeiseiMin-W3,Italic", "/HeiseiMin-W3,BoldItalic", "/KozMinPr6N-Regular", "/KozMinPr6N-Regular,Bold", 
            "/KozMinPr6N-Regular,Italic", "/KozMinPr6N-Regular,BoldItalic", "/HYGoThic-Medium", "/HYGoThic-Medium,Bold", "/HYGoThic-Medium,Italic", "/HYGoThic-Medium,BoldItalic", "/HYSMyeongJo-Medium", "/HYSMyeongJo-Medium,Bold", "/HYSMyeongJo-Medium,Italic", "/HYSMyeongJo-Medium,BoldItalic", 
            "/MHei-Medium", "/MHei-Medium,Bold", "/MHei-Medium,Italic", "/MHei-Medium,BoldItalic", "/MSung-Light", "/MSung-Light,Bold", "/MSung-Light,Italic", "/MSung-Light,BoldItalic", "/STSong-Light", "/STSong-Light,Bold", 
            "/STSong-Light,Italic", "/STSong-Light,BoldItalic"
         };
        /// <summary>
        /// Each row holds Registry, Ordering, Supplement, and a fourth string that is written as
        /// the descriptor's Panose entry. Row order must match the family blocks of fontNames.
        /// </summary>
        internal static string[][] cidSystemInfos = new string[][] { new string[] { "Adobe", "Japan1", "2", "" }, new string[] { "Adobe", "Japan1", "2", "" }, new string[] { "Adobe", "Japan1", "5", "" }, new string[] { "Adobe", "Korea1", "1", "" }, new string[] { "Adobe", "Korea1", "1", "" }, new string[] { "Adobe", "CNS1", "0", "" }, new string[] { "Adobe", "CNS1", "0", "" }, new string[] { "Adobe", "GB1", "2", "" } };
        /// <summary>
        /// These are CMap names used as the Type0 font's Encoding, one per family row.
        /// </summary>
        internal static string[] encodings = new string[] { "/UniJIS-UCS2-H", "/UniJIS-UCS2-H", "/UniJIS-UTF16-H", "/UniKS-UCS2-H", "/UniKS-UCS2-H", "/UniCNS-UCS2-H", "/UniCNS-UCS2-H", "/UniGB-UCS2-H" };
        /// <summary>
        /// These are PDF W width arrays kept as source text and written unchanged into the
        /// descendant CID font.
        /// </summary>
        internal static string[] widths = new string[] { "[ 1 95 500 231 632 500 ]", "[ 1 95 500 231 632 500 ]", "[ 1 95 500 231 632 500 ]", "[ 1 95 500 8094 8190 500 ]", "[ 1 95 500 8094 8190 500 ]", "[ 1 95 500 13648 13742 500 ]", "[ 1 95 500 13648 13742 500 ]", "[ 1 95 500 814 939 500 7712 [ 500 ] 7716 [ 500 ] ]" };
        /// <summary>
        /// These are descriptor Flags values, one per family, with no per-style difference within a
        /// family.
        /// </summary>
        internal static int[] flags = new int[] { 4, 6, 34, 4, 6, 4, 6, 6 };
        /// <summary>
        /// These are FontBBox arrays as text, parsed back into numbers only when metrics are
        /// loaded.
        /// </summary>
        internal static string[] boundingBoxes = new string[] { "[-92 -250 1010 922]", "[-123 -257 1001 910]", "[-437 -340 1144 1317]", "[-6 -145 1003 880]", "[0 -148 1001 880]", "[-45 -250 1015 887]", "[-160 -249 1015 888]", "[-25 -254 1000 880]" };
        /// <summary>
        /// Each row has eleven values in the order ItalicAngle, Ascent, Descent, Leading,
        /// CapHeight, XHeight, StemV, StemH, AvgWidth, MaxWidth, MissingWidth, matching the
        /// descriptor keys filled in CreateFontDictionary.
        /// </summary>
        internal static double[][] metrics = new double[][] { 
            new double[] { 0, 875, -125, 250, 718, 500, 93, 93, 689, 1000, 
                500 }, new double[] { 0, 857, -143, 250, 718, 500, 93, 93, 702, 1000, 500 }, new double[] { 0, 1317, -340, 250, 742, 501, 80, 0, 500, 1000, 500 }, new double[] { 0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 
                500 }, new double[] { 0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 500 }, new double[] { 0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 500 }, new double[] { 0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 
                500 }, new double[] { 0, 880, -120, 250, 880, 616, 93, 93, 1000, 1000, 500 }
         };
    }
}
