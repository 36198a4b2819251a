/*
 * Opens a PDF, renders it with the GDI+ engine and prints it, scaling pages to fit the printer
 * margins.
 */
using System.Drawing.Printing;
using GARSALIX.Components.PDFRender4NET;
using GARSALIX.Components.PDFRender4NET.Printing;

namespace GARSALIX.Samples.EvmeLix.PrintPDF
{
	class Program
	{
		static void Main(string[] args)
		{
			// The relative path resolves against the current working directory.
			var doc = PDFFile.Open("..\\SupportFiles\\multicolumntextandimages.pdf");
			// The GDI+ engine; the default Quadrifoglio engine needs its native library.
			doc.GraphicEngine = PDFGraphicEngine.GdiPlus;
			// A new PrinterSettings targets the system's default printer.
			var settings = new PrinterSettings();
			var printSetting = new PDFPrintSettings(settings);
			printSetting.PageScaling = PageScaling.FitToPrinterMargins;
			doc.Print(printSetting);
			doc.Dispose();
		}
	}
}
