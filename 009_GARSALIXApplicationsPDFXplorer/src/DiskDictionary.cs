/*
 * Sets up keywordsID, either adding one settings entry to it or taking a caller-supplied
 * dictionary.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class DiskDictionary : MemoryService
	{
		// Constructor
		public DiskDictionary()
		{
			keywordsID[AspectSettings.dataCount] = (PdfObject)AspectSettings.idList;
		}

		/// <summary>
		/// This constructor adds no dataCount entry; the given dictionary is used as it is.
		/// </summary>
		internal DiskDictionary(PdfDictionary keywordsID) { this.keywordsID = keywordsID; }
	}
}
