/*
 * Gives SelectionToken its constructors, which forward a dictionary and a flag to the base, plus
 * ExitTextFile, which yields UnregisterActivator as a NetworkFactory, or null for other types.
 */
using GARSALIX.Applications.PDFXplorer;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class SelectionToken : GroupQueue
    {
        public SelectionToken() { }
		internal SelectionToken(PdfDictionary keywordsID, bool windowAvailable) : base(keywordsID, windowAvailable) { }
		internal NetworkFactory ExitTextFile => this.UnregisterActivator as NetworkFactory;

	}
}
