/*
 * Saves a document as PDF/UA. The static Save overloads create a formatter for the chosen format,
 * let its AddProcess override set XMP metadata properties on the document, and then save the
 * document to a stream.
 */
using System.IO;

namespace GARSALIX.Components.PDF4NET.Standards
{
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

		public static void Save(PDFFixedDocument document, string fileName, PDFUAFormat format)
		{
			// FileMode.Create makes a new file or truncates an existing one; the stream overload
			// does the formatting and writing.
			using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
			{
				Save(document, stream, format);
				stream.Flush();
				stream.Close();
			}
		}

		public static void Save(PDFFixedDocument document, Stream stream, PDFUAFormat format)
		{
			new PDFUAFormatter(format).AddProcess(document);
			document.Save(stream);
		}

		internal override void AddProcess(PDFFixedDocument document)
		{
			document.XmpMetadata.UnregisterDisk = true;
			// Only PDFUA1 sets the three further metadata values; any other format gets only the
			// flag set above.
			switch (format)
			{
				case PDFUAFormat.PDFUA1:
					document.XmpMetadata.CleanProject = "1";
					document.XmpMetadata.FindTreeNode = "";
					document.XmpMetadata.IncreaseDirectory = "";
					break;
			}
		}
	}
}
