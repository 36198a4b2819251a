using System.Collections.Generic;

namespace PdfTextExtraction
{
	/// <summary>
	/// One search hit: the run and character offset where it starts and the run fragments it
	/// covers (filled by the document's text search).
	/// </summary>
	internal class SearchHitData
	{
		private int runIndex;

		private int offset;

		internal List<TextRun> TextRuns = new List<TextRun>();

		internal int GetRunIndex()
		{
			return this.runIndex;
		}

		internal void SetRunIndex(int runIndex)
		{
			this.runIndex = runIndex;
		}

		internal int GetOffset()
		{
			return this.offset;
		}

		internal void SetOffset(int offset)
		{
			this.offset = offset;
		}
	}
}
