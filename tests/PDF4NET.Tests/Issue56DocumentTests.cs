using System;
using System.IO;
using GARSALIX.Components.PDF4NET;
using Xunit;

namespace PDF4NET.Tests
{
    public class Issue56DocumentTests
    {
        [Fact]
        public void DocumentLoadedWithFeaturesSavesToANewFileName()
        {
            string source = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            string target = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            try
            {
                PDFFixedDocument created = new PDFFixedDocument();
                created.Pages.Add();
                created.Save(source);
                PDFFixedDocument document = new PDFFixedDocument(source, new PDFDocumentFeatures());
                document.DocumentInformation = new PDFDocumentInformation();
                document.DocumentInformation.Title = "Copy";

                document.Save(target);

                PDFFixedDocument saved = new PDFFixedDocument(target);
                Assert.Single(saved.Pages);
                Assert.Equal("Copy", saved.DocumentInformation.Title);
            }
            finally
            {
                File.Delete(source);
                File.Delete(target);
            }
        }
    }
}
