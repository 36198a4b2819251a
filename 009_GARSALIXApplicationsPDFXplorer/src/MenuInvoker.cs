/*
 * Holds one dictionary for subclasses to fill: the public constructor creates a fresh
 * ReferenceManager, and the internal constructor adopts an existing one.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class MenuInvoker
	{
		private PdfDictionary windowAvailable;

		public MenuInvoker()
		{
			windowAvailable = new ReferenceManager();
		}

		internal MenuInvoker(PdfDictionary keywordsID)
		{
			windowAvailable = keywordsID;
		}

		public PdfDictionary JoinEmulator
		{
			get { return windowAvailable; }
		}
	}
}
