using System.IO;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Annotations;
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
    }
}
