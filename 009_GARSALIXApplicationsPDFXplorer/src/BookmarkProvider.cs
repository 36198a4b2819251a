/*
 * Declares a thin ActivityStack subclass whose only job is passing an id.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class BookmarkProvider : ActivityStack
	{
		public BookmarkProvider(string id) : base(id)
		{}
	}
}
