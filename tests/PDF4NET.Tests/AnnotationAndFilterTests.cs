using System.IO;
using System.Text;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core.Filters;
using Xunit;

namespace PDF4NET.Tests
{
    public class AnnotationAndFilterTests
    {
        private static PDFFixedDocument Reopen(PDFFixedDocument document)
        {
            MemoryStream ms = new MemoryStream();
            document.Save(ms);
            return new PDFFixedDocument(new MemoryStream(ms.ToArray()));
        }

        [Fact]
        public void LoadedRichMediaActivationKeepsItsConfiguration()
        {
            PDFFixedDocument document = new PDFFixedDocument();
            PDFRichMediaAnnotation media = new PDFRichMediaAnnotation();
            document.Pages.Add().Annotations.Add(media);
            PDFRichMediaConfiguration configuration = new PDFRichMediaConfiguration();
            configuration.MediaType = PDFRichMediaType.Video;
            media.Settings.MediaActivation.Configuration = configuration;

            PDFRichMediaAnnotation reopened = Assert.IsType<PDFRichMediaAnnotation>(Reopen(document).Pages[0].Annotations[0]);
            Assert.Equal(PDFRichMediaType.Video, reopened.Settings.MediaActivation.Configuration.MediaType);
        }
    
        [Fact]
        public void LzwDataWithoutEndCodeKeepsItsLastCode()
        {
            // The 9-bit codes clear, 'A' .. 'G' fill exactly nine bytes; no end-of-data code follows.
            byte[] data = { 0x80, 0x10, 0x48, 0x44, 0x32, 0x21, 0x14, 0x8C, 0x47 };
            LzwFilter filter = new LzwFilter(null);
            filter.BeginDecode();
            MemoryStream decoded = new MemoryStream();
            filter.Decode(new MemoryStream(data), decoded);
            Assert.Equal("ABCDEFG", Encoding.ASCII.GetString(decoded.ToArray()));
        }
    }
}
