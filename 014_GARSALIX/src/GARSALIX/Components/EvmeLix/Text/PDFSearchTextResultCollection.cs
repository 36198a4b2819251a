using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.EvmeLix.Text
{
	public class PDFSearchTextResultCollection : ReadOnlyCollection<PDFSearchTextResult>
	{
		internal PDFSearchTextResultCollection(IList<PDFSearchTextResult> results) : base(results)
		{
		}
	}
}
