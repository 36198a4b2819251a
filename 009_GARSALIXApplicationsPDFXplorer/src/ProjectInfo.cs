/*
 * Holds two string-keyed dictionaries, one of AddinType values and one of Streams, created empty
 * by the constructor. The getters return these same instances, so callers add and remove entries
 * directly.
 */
using System.IO;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer {
	public class ProjectInfo {
		private Dictionary<string,AddinType> nextValues;
		private Dictionary<string,Stream> keywordsToken;

		public ProjectInfo() {
			this.keywordsToken = new Dictionary<string,Stream>();
			this.nextValues = new Dictionary<string,AddinType>();
		}

		internal Dictionary<string,AddinType> DisposeTreeNode {
			get {
				return nextValues;
			}
		}

		public Dictionary<string,Stream> UncheckView {
			get {
				return keywordsToken;
			}
		}


	}
}
