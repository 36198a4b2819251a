using System.IO;
using System.Linq;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Graphics;
using Xunit;

namespace PDF4NET.Tests
{
    public class Issue56BarcodeAndFontTests
    {
        private static PDFPage DrawAndReopen(PDFBarcode barcode)
        {
            PDFFixedDocument document = new PDFFixedDocument();
            document.Pages.Add().Canvas.DrawBarcode(barcode, 0, 0);
            MemoryStream ms = new MemoryStream();
            document.Save(ms);
            return new PDFFixedDocument(new MemoryStream(ms.ToArray())).Pages[0];
        }

        [Fact]
        public void CodabarStopSymbolIsB()
        {
            // B is bar 1, space 2, bar 1, space 2, bar 1, space 1, bar 2: its bars start 3, 3 and 2 modules apart.
            PDFCodabarBarcode barcode = new PDFCodabarBarcode("1");
            barcode.XDimension = 1;
            barcode.BarcodeTextPosition = PDFBarcodeTextPosition.None;
            double[] bars = new PDFContentExtractor(DrawAndReopen(barcode)).ExtractVisualObjects(false).OfType<PDFPathVisualObject>()
                .Where(o => o.Brush != null).Select(o => o.PathItems.Cast<PDFPathItem>().Where(i => i.Points != null).SelectMany(i => i.Points).Min(p => p.X)).OrderBy(x => x).ToArray();
            double[] stop = bars.Skip(bars.Length - 4).ToArray();

            Assert.Equal(new double[] { 3, 3, 2 }, new[] { stop[1] - stop[0], stop[2] - stop[1], stop[3] - stop[2] }.Select(d => System.Math.Round(d, 3)));
        }

        [Fact]
        public void IdentcodeAndLeitcodeCheckDigitOfAZeroSumIsZero()
        {
            Assert.Contains("00.000 000.000 0", new PDFContentExtractor(DrawAndReopen(new PDFIdentcodeBarcode("00000000000"))).ExtractText());
            Assert.Contains("00000.000 000.00 0", new PDFContentExtractor(DrawAndReopen(new PDFLeitcodeBarcode("0000000000000"))).ExtractText());
        }
    }
}
