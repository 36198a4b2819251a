/*
 * Read-only view over a list of Editors that internal code can still change. Inserts and removals
 * go through Items into the wrapped list, which must therefore allow them.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GARSALIX.Applications.PDFXplorer {
	public sealed class ViewScope : ReadOnlyCollection<Editor> {

		internal ViewScope(IList<Editor> nextValues)
			: base(nextValues) {
		}


		internal void CopyEmulator(int nextValues, Editor keywordsToken) {
			Items.Insert(nextValues,keywordsToken);
		}

		internal void ShowBuilder(int nextValues) {
			Items.RemoveAt(nextValues);
		}

	}
}
