// Stand-in for the licensed PDF import engine (Obnevio.PdfServices.PdfExtractor). The licence
// check stays in force: this stand-in holds no valid key, so the constructor refuses every key
// and no import runs behind it.
using System;
using System.IO;
using Obnevio.RepositoryAccess;

namespace Obnevio.PdfServices
{
    public delegate void PdfPageImportDelegate(object context, int pagesProcessed, int totalPages, ref bool cancel);

    public class PdfExtractor
    {
        public enum PDFContentType { Default, WorkingCopyOnly }

        public bool ImportPages { get; set; }
        public bool ImportImages { get; set; }
        public bool ImportText { get; set; }
        public bool ImportEdoc { get; set; }
        public bool MonochromeImages { get; set; }
        public int ImageResolution { get; set; }
        public string UserPassword { get; set; }
        public string OwnerPassword { get; set; }
        public bool UseDirectImageExtraction { get; set; }
        public bool RecompressImages { get; set; }
        public int JpegQualityLevel { get; set; }
        public bool ImportAnnotations { get; set; }
        public PDFContentType PDFContent { get; set; }

        public PdfExtractor(string licenseKey)
        {
            throw new UnauthorizedAccessException("The PDF extractor licence key is not valid.");
        }

        public void SetPdfPageImportDelegate(PdfPageImportDelegate pageImported, object context)
        {
        }

        public void ImportPDFFile(string path, DocumentInfo document)
        {
            throw new UnauthorizedAccessException("The PDF extractor is not licensed.");
        }

        public void ImportPDFPages(string path, DocumentInfo document)
        {
            throw new UnauthorizedAccessException("The PDF extractor is not licensed.");
        }

        public void ImportPDFStream(Stream stream, DocumentInfo document)
        {
            throw new UnauthorizedAccessException("The PDF extractor is not licensed.");
        }
    }
}
