/*
 * Groups the text-search matches found on one page with that page's number; both are fixed when
 * the object is created.
 */
namespace GARSALIX.Components.EvmeLix.Text
{
	public class PDFPageSearchTextResult
	{
		private int pageNumber;

		private PDFSearchTextResultCollection searchTextResults;

		public int PageNumber
		{
			get
			{
				return this.pageNumber;
			}
		}

		public PDFSearchTextResultCollection SearchTextResults
		{
			get
			{
				return this.searchTextResults;
			}
		}

		internal PDFPageSearchTextResult(int pageNumber, PDFSearchTextResultCollection searchTextResults)
		{
			this.pageNumber = pageNumber;
			this.searchTextResults = searchTextResults;
		}
	}
}
