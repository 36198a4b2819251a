using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Standards
{
	/// <summary>
	/// Formatter that makes a document conform to the PDF/UA standard.
	/// </summary>
	public class PDFUAFormatter : PDFStandardFormatter
	{
		private PDFUAFormat format;
		private PDFUAFormatter()
		{
		}

        public PDFUAFormatter(PDFUAFormat format)
			: this()
		{
			this.format = format;
		}

        /// <summary>
        /// Saves this fixed document as a PDF/UA compatible file.
        /// </summary>
        /// <param name="document">The document being saved.</param>
        /// <param name="fileName">The path of the file.</param>
        /// <param name="format">The PDF/UA format.</param>
        public static void Save(PDFFixedDocument document, string fileName, PDFUAFormat format)
        {
            // FileMode.Create truncates an existing file, and FileShare.Read lets other readers
            // open it while it is written.
            FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
            try
            {
                Save(document, stream, format);
                stream.Flush();
                stream.Close();
            }
            finally
            {
                // Dispose runs even when Save throws, so the file handle is released; after a
                // successful Close it is a no-op.
                if (stream != null)
                {
                    ((IDisposable)stream).Dispose();
                }
            }
        }

        /// <summary>
        /// Saves this fixed document as a PDF/UA compatible stream.
        /// </summary>
        /// <param name="document">The document being saved.</param>
        /// <param name="stream">The stream to save to.</param>
        /// <param name="format">The PDF/UA format.</param>
        public static void Save(PDFFixedDocument document, Stream stream, PDFUAFormat format)
        {
            // The metadata must be changed before the document is written, otherwise the saved
            // bytes carry none of the PDF/UA settings.
            new PDFUAFormatter(format).ApplyStandard(document);
            document.Save(stream);
        }

		internal override void ApplyStandard(PDFFixedDocument document) 
		{
			// Set for every format, before the format-specific fields below.
			document.XmpMetadata.DetachQueue = true;

			// Only PDFUA1 changes identification fields; any other value leaves the metadata as it
			// is apart from the flag above.
			switch(this.format)
			{
				case PDFUAFormat.PDFUA1:
					// Identification schema
					document.XmpMetadata.DeleteToolbar = TreeNodeStack.SortEmulator(12050);
					document.XmpMetadata.OrderNetwork = "";
					document.XmpMetadata.SearchAssembly = "";

				    break;
			}            

		    return;
		}
	}
}
