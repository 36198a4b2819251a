/*
 * ViewSettings holding one string in its UnregisterPage dictionary as an AddinCollection under
 * previousPropStore. The public constructors also tag the dictionary's type entry.
 */
using System;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer {
	public class NetworkSite : ViewSettings {


		public NetworkSite() {
			UnregisterPage[ConfigDictionary.optionsPosition] = (IconSet)ConfigDictionary.previousPropStore;
		}


		public NetworkSite(string nextValues)
			: this() {
			this.SaveVector = nextValues;
		}


		internal NetworkSite(AddinStack nextValues)
			: base(nextValues) {
		}


		public string SaveVector {
			get {
				// Returns an empty string when the entry is missing or of another kind. Byte
				// content is decoded as UTF-8 with the full array length as count; otherwise the
				// stored text is used.
				string nextValues = "";
				AddinCollection keywordsToken = UnregisterPage[ConfigDictionary.previousPropStore] as AddinCollection;
				if(keywordsToken != null) {
					if(keywordsToken.DetachBookmark != null) {
						// Is in bytes, convert to string
						nextValues = System.Text.Encoding.UTF8.GetString(keywordsToken.DetachBookmark,AspectSettings.DisposeTreeNode(58954),keywordsToken.DetachBookmark.Length);
					} else {
						nextValues = keywordsToken.CheckOutline;
					}
				}
				return nextValues;
			}
			set {
				if(value == null) {
					throw new ArgumentNullException(TextFileSerializer.ShowBuilder(13111));
				}
				this.UnregisterPage[ConfigDictionary.previousPropStore] = (IconSet)new AddinCollection(value);
			}
		}

	}
}
