/*
 * A read-only list of per-page search results that wraps the list it is given.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.EvmeLix.Text
{
	public class PDFPageSearchTextResultCollection : ReadOnlyCollection<PDFPageSearchTextResult>
	{
		internal PDFPageSearchTextResultCollection(IList<PDFPageSearchTextResult> results) : base(results)
		{
		}
	}
}
