using GARSALIX.Components.EvmeLix;
using GARSALIX.Components.EvmeLix.Graphics.Barcodes;
using Xunit;

namespace EvmeLix.Tests
{
    public class Issue56EvmeLixTests
    {
        [Fact]
        public void DataMatrixAuto_PicksBase256ForManyBytesAbove127()
        {
            PDFDataMatrixBarcode auto = new PDFDataMatrixBarcode { Data = "\u00e9\u00e9\u00e9\u00e9\u00e9", Encoding = DataMatrixEncoding.Auto };
            PDFDataMatrixBarcode base256 = new PDFDataMatrixBarcode { Data = "\u00e9\u00e9\u00e9\u00e9\u00e9", Encoding = DataMatrixEncoding.Base256 };
            Assert.Equal(base256.Width, auto.Width);
        }

        [Fact]
        public void ChildBookmark_ReplacedByIndex_KeepsTheOthers()
        {
            PDFBookmark parent = new PDFBookmark();
            PDFBookmark first = new PDFBookmark(), second = new PDFBookmark(), third = new PDFBookmark(), other = new PDFBookmark();
            parent.Bookmarks.Add(first);
            parent.Bookmarks.Add(second);
            parent.Bookmarks.Add(third);
            parent.Bookmarks[0] = other;
            Assert.Equal(new[] { other, second, third }, parent.Bookmarks);
            Assert.Null(first.Parent);
        }
    }
}
