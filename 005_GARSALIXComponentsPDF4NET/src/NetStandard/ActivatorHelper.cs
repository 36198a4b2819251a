using System.Collections.Generic;
using UglyToad.PdfPig.Fonts;
using UglyToad.PdfPig.Fonts.AdobeFontMetrics;
using UglyToad.PdfPig.Fonts.Encodings;
using UglyToad.PdfPig.Fonts.Standard14Fonts;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Metrics of the 14 standard fonts, indexed like PDFStandardFontFace (written from the uses
    /// in PDFStandardFont and PDFFontMetrics; the Adobe font metrics come from the PdfPig package).
    /// </summary>
    internal static class ActivatorHelper
    {
        private static readonly Standard14Font[] fonts =
        {
            Standard14Font.Helvetica, Standard14Font.HelveticaBold, Standard14Font.HelveticaOblique, Standard14Font.HelveticaBoldOblique,
            Standard14Font.TimesRoman, Standard14Font.TimesBold, Standard14Font.TimesItalic, Standard14Font.TimesBoldItalic,
            Standard14Font.Courier, Standard14Font.CourierBold, Standard14Font.CourierOblique, Standard14Font.CourierBoldOblique,
            Standard14Font.Symbol, Standard14Font.ZapfDingbats
        };

        /// <summary>Base font names, with the leading slash.</summary>
        internal static readonly string[] activeManager =
        {
            "/Helvetica", "/Helvetica-Bold", "/Helvetica-Oblique", "/Helvetica-BoldOblique",
            "/Times-Roman", "/Times-Bold", "/Times-Italic", "/Times-BoldItalic",
            "/Courier", "/Courier-Bold", "/Courier-Oblique", "/Courier-BoldOblique",
            "/Symbol", "/ZapfDingbats"
        };

        /// <summary>Widths by character code: WinAnsiEncoding for the first 12 faces, the built-in encoding for Symbol and ZapfDingbats.</summary>
        internal static readonly int[][] keywordsAvailable = new int[14][];
        /// <summary>Font bounding boxes (llx, lly, urx, ury).</summary>
        internal static readonly double[][] firstUri = new double[14][];
        /// <summary>Ascent.</summary>
        internal static readonly double[] colorPosition = new double[14];
        /// <summary>Descent.</summary>
        internal static readonly double[] rootFilter = new double[14];
        /// <summary>Cap height.</summary>
        internal static readonly double[] nameSet = new double[14];
        /// <summary>x height.</summary>
        internal static readonly double[] userDataDisposed = new double[14];
        /// <summary>Average width.</summary>
        internal static readonly double[] versionToken = new double[14];

        private static readonly Dictionary<char, int>[] unicodeWidths = new Dictionary<char, int>[14];

        static ActivatorHelper()
        {
            for (int face = 0; face < 14; face++)
            {
                AdobeFontMetrics afm = Standard14.GetAdobeFontMetrics(fonts[face]);
                int[] widths = new int[256];
                Dictionary<char, int> byChar = new Dictionary<char, int>();
                long sum = 0; int count = 0;
                foreach (AdobeFontMetricsIndividualCharacterMetric metric in afm.CharacterMetrics.Values)
                {
                    int width = (int)metric.Width.X;
                    if (face >= 12 && metric.CharacterCode >= 0 && metric.CharacterCode < 256) widths[metric.CharacterCode] = width;
                    string unicode = (face == 13 ? GlyphList.ZapfDingbats : GlyphList.AdobeGlyphList).NameToUnicode(metric.Name);
                    if (!string.IsNullOrEmpty(unicode) && !byChar.ContainsKey(unicode[0])) byChar[unicode[0]] = width;
                    if (width > 0) { sum += width; count++; }
                }
                if (face < 12)
                {
                    for (int code = 0; code < 256; code++)
                    {
                        string name = WinAnsiEncoding.Instance.GetName(code);
                        AdobeFontMetricsIndividualCharacterMetric metric;
                        if (name != null && afm.CharacterMetrics.TryGetValue(name, out metric)) widths[code] = (int)metric.Width.X;
                    }
                }
                keywordsAvailable[face] = widths;
                unicodeWidths[face] = byChar;
                firstUri[face] = new double[] { afm.BoundingBox.Left, afm.BoundingBox.Bottom, afm.BoundingBox.Right, afm.BoundingBox.Top };
                colorPosition[face] = afm.Ascender;
                rootFilter[face] = afm.Descender;
                nameSet[face] = afm.CapHeight;
                userDataDisposed[face] = afm.XHeight;
                versionToken[face] = count == 0 ? 0 : (double)sum / count;
            }
        }

        /// <summary>Widths of the face by Unicode character, for fonts with a differences encoding.</summary>
        internal static Dictionary<char, int> CopyCondition(int face)
        {
            return unicodeWidths[face];
        }
    }
}
