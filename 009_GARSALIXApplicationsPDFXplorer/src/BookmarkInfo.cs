/*
 * Holds a PDF dictionary that the owner can read or replace. The parameterless constructor starts
 * with a new ReferenceManager.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class BookmarkInfo
	{
		private PdfDictionary dictionary;

		internal BookmarkInfo(PdfDictionary dictionary)
		{
			this.dictionary = dictionary;
		}

		public BookmarkInfo() : this(new ReferenceManager())
		{
		}

		internal PdfDictionary ExtractControl
		{
			get
			{
				return dictionary;
			}
			set
			{
				dictionary = value;
			}
		}
	}
}
