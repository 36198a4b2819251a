using System.Collections.Generic;
using PdfTextExtraction;

namespace GARSALIX.Components.EvmeLix.Text
{
	/// <summary>
	/// One match of a text search: the page and the text run fragments it covers.
	/// </summary>
	public class PDFSearchTextResult
	{
		private PDFPage page;

		private PDFTextRunCollection textRuns;

		internal PDFSearchTextResult(SearchHitData hit, PDFPage page)
		{
			this.page = page;
			List<PDFTextRun> runs = new List<PDFTextRun>();
			foreach (TextRun run in hit.TextRuns)
			{
				runs.Add(new PDFTextRun(run));
			}
			this.textRuns = new PDFTextRunCollection(runs);
		}

		public PDFPage Page
		{
			get { return this.page; }
		}

		public PDFTextRunCollection TextRuns
		{
			get { return this.textRuns; }
		}
	}
}
