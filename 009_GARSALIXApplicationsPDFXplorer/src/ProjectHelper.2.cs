/*
 * Keeps two int-keyed maps, one from keys to strings and one from keys to an int state. The
 * DialogStream constructor fills both for a range of keys: it takes each string from BuildLine and
 * gives every key the same starting state. UpdateAction and CheckMenuItem overwrite single
 * entries, and ClearPage and SortToolbar answer yes or no from the state map. The remaining
 * overrides return fixed values and ignore their arguments.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer {
	class ProjectHelper : AspectDesigner {
		Dictionary<int, int> containerHandle;
		Dictionary<int, string> colorInitialized;
		internal ProjectHelper() {
			colorInitialized = new Dictionary<int, string>();
			containerHandle = new Dictionary<int, int>();
		}
		internal ProjectHelper(DialogStream wrapperSet) : this() {
			// A null DialogStream leaves both maps empty, the same as the parameterless
			// constructor.
			if (wrapperSet != null) {
				char[] appendFilter = null;
				for (int loggingGuard = FileStream.ProcessOutline(2317159); loggingGuard < FileStream.ProcessOutline(2317171); loggingGuard += FileStream.ProcessOutline(2317167)) {
					appendFilter = wrapperSet.BuildLine(loggingGuard);
					colorInitialized[loggingGuard] = new string(appendFilter);
					containerHandle[loggingGuard] = FileStream.ProcessOutline(2317163);
				}
			}
		}
		internal bool EditDockingPane {
			get {
				return colorInitialized.Count == FileStream.ProcessOutline(2317115);
			}
		}
		internal bool ClearPage(int wrapperSet) {
			bool flag = FileStream.ProcessOutline(2317119) != 0;
			// A key with no state entry keeps the starting flag. A key whose state matches the
			// looked-up value gets the second flag. Any other state depends on whether the string
			// map also holds the key.
			if (containerHandle.ContainsKey(wrapperSet)) {
				if (containerHandle[wrapperSet] == FileStream.ProcessOutline(2317123)) {
					flag = FileStream.ProcessOutline(2317127) != 0;
				} else {
					flag = colorInitialized.ContainsKey(wrapperSet);
				}
			}

			return flag;
		}
		internal bool SortToolbar(int wrapperSet) {
			bool flag = FileStream.ProcessOutline(2317131) != 0;
			// For a key with no state entry, one fixed lookup decides; otherwise the result holds
			// when the stored state matches another lookup.
			if (!containerHandle.ContainsKey(wrapperSet) ? FileStream.ProcessOutline(2317139) != 0 : containerHandle[wrapperSet] == FileStream.ProcessOutline(2317135)) {
				flag = FileStream.ProcessOutline(2317143) != 0;
			}

			return flag;
		}
		internal void CheckMenuItem(int wrapperSet, int colorInitialized) {
			// Indexer assignment adds or replaces, so a repeated key keeps only its last state.
			containerHandle[wrapperSet] = colorInitialized;
		}
		internal override void UpdateAction(int wrapperSet, string colorInitialized) {
			this.colorInitialized[wrapperSet] = colorInitialized;
		}
		internal override int ResolveToolbar(char wrapperSet) {
			return FileStream.ProcessOutline(2317147);
		}
		internal override byte[] LoadDrive(string wrapperSet) {
			return null;
		}
		internal override int LoadDrive(string wrapperSet, byte[] colorInitialized, int childCaption) {
			return FileStream.ProcessOutline(2317155);
		}
		internal override string OrderClient(byte[] wrapperSet, int colorInitialized, int childCaption) {
			return null;
		}
	}
}
