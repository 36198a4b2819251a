/*
 * ViewSettings whose string list is mirrored into an array entry of its UnregisterPage dictionary,
 * plus a flag packed into an integer entry. A new instance tags its dictionary with a type value.
 * One built from an AddinStack reads the strings back from that stack's array. Setting the list
 * rewrites the array from it.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer {
	public class DockingPaneList : ViewSettings {
		protected List<string> parentPath;
		public DockingPaneList() {
			UnregisterPage[ConfigDictionary.optionsPosition] = (IconSet)ConfigDictionary.cancelPosition;
			this.parentPath = new List<string>();
		}

		internal DockingPaneList(AddinStack nextValues)
			: base(nextValues) {
			this.parentPath = new List<string>();
			AspectStack keywordsToken = nextValues.ViewWindow(TextFileSerializer.ShowBuilder(343612),null);
			if(keywordsToken != null) {
				// Only AddinCollection items are taken, as their text. Other item kinds are
				// skipped, and a missing array leaves the list empty.
				for(int addressPosition = AspectSettings.DisposeTreeNode(58594); addressPosition < keywordsToken.FindForm; addressPosition += AspectSettings.DisposeTreeNode(58598)) {
					AddinCollection parentValues = keywordsToken.DisposePage(addressPosition) as AddinCollection;
					if(parentValues != null) {
						this.parentPath.Add(parentValues.CheckOutline);
					}
				}
			}
		}

		public List<string> CloseBuilder {
			get {
				return parentPath;
			}
			set {
				// Null clears the dictionary entry but leaves the stored list as it was.
				if(value == null) {
					UnregisterPage[ConfigDictionary.childVersion] = (IconSet)null;
				} else {
					// The list is kept by reference, so later edits to it reach the array only
					// when the property is set again.
					this.parentPath = value;
					AspectStack nextValues = UnregisterPage[ConfigDictionary.childVersion] as AspectStack;
					// The array is created when it does not exist yet, then rewritten from the list.
					if(nextValues == null) {
						nextValues = new AspectStack();
						UnregisterPage[ConfigDictionary.childVersion] = (IconSet)nextValues;
					}
					nextValues.ClosePage();
					for(int keywordsToken = AspectSettings.DisposeTreeNode(58562); keywordsToken < this.parentPath.Count; keywordsToken += AspectSettings.DisposeTreeNode(58566)) {
						AddinCollection addressPosition = new AddinCollection(parentPath[keywordsToken]);
						nextValues.DisposeActivity(addressPosition);
					}
				}
			}
		}


		public bool CloneWindow {
			get {
				int nextValues = UnregisterPage.CopyIcon(TextFileSerializer.ShowBuilder(343599),AspectSettings.DisposeTreeNode(58570));
				return ((nextValues & AspectSettings.DisposeTreeNode(58574)) == AspectSettings.DisposeTreeNode(58578) ? 1 : 0) == AspectSettings.DisposeTreeNode(58582);
			}
			set {
				// Writes one of two constants as the whole integer entry rather than changing bits
				// of the current value.
				int nextValues = value ? AspectSettings.DisposeTreeNode(58590) : AspectSettings.DisposeTreeNode(58586);
				UnregisterPage[ConfigDictionary.fontSet] = (IconSet)new LineTable((double)nextValues);
			}
		}

	}
}
