using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.EvmeLix.Text
{
	public class PDFTextRunCollection : ReadOnlyCollection<PDFTextRun>
	{
		internal PDFTextRunCollection(IList<PDFTextRun> textRuns) : base(textRuns)
		{
		}
	}
}
