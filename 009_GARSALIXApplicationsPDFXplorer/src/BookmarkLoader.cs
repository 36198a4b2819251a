/*
 * Base byte-array converter: its ExtractControl returns null, and subclasses override it.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class BookmarkLoader
	{
		public BookmarkLoader()
		{
		}

		internal virtual byte[] ExtractControl(byte[] data)
		{
			return null;
		}

	}
}
