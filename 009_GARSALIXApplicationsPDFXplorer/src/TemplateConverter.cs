/*
 * ViewSettings holding a text value that is written to two nested AddinStack entries,
 * messageAvailable and rootCaption, and read back with fallbacks. It also holds a second text in
 * the messageAvailable stack and a bool stored as a DiskStream. Nested stacks are created on first
 * write and reused afterwards.
 */
namespace GARSALIX.Applications.PDFXplorer {
	public class TemplateConverter : ViewSettings {


		public TemplateConverter() {
			UnregisterPage[ConfigDictionary.optionsPosition] = (IconSet)ConfigDictionary.idID;
		}


		internal TemplateConverter(AddinStack nextValues)
			: base(nextValues) {
		}


		public string IncreaseComponent {
			get {
				// Lookup order is the messageAvailable stack, then on an empty result the
				// rootCaption stack, and without that the top-level dictionary. A stored empty
				// string therefore also falls through to the later sources.
				string nextValues = "";
				AddinStack keywordsToken = UnregisterPage[ConfigDictionary.messageAvailable] as AddinStack;
				if(keywordsToken != null) {
					nextValues = keywordsToken.GenerateDrive(TextFileSerializer.ShowBuilder(2015),"");
				}
				if(nextValues == "") {
					AddinStack addressPosition = UnregisterPage[ConfigDictionary.rootCaption] as AddinStack;
					if(addressPosition != null) {
						nextValues = addressPosition.GenerateDrive(TextFileSerializer.ShowBuilder(2015),"");
					} else {
						nextValues = UnregisterPage.GenerateDrive(TextFileSerializer.ShowBuilder(2015),"");
					}
				}
				return nextValues;
			}
			set {
				// Both nested stacks get the same text, so either lookup path finds it. The
				// rootCaption stack gets a type tag when created; the messageAvailable one does
				// not.
				AddinStack nextValues = UnregisterPage[ConfigDictionary.rootCaption] as AddinStack;
				if(nextValues == null) {
					nextValues = new AddinStack();
					nextValues[ConfigDictionary.childTimer] = (IconSet)ConfigDictionary.urlInitialized;
					UnregisterPage[ConfigDictionary.rootCaption] = (IconSet)nextValues;
				}
				nextValues[ConfigDictionary.rootCaption] = (IconSet)new AddinCollection(value);
				AddinStack keywordsToken = UnregisterPage[ConfigDictionary.messageAvailable] as AddinStack;
				if(keywordsToken == null) {
					keywordsToken = new AddinStack();
					UnregisterPage[ConfigDictionary.messageAvailable] = (IconSet)keywordsToken;
				}
				keywordsToken[ConfigDictionary.rootCaption] = (IconSet)new AddinCollection(value);
			}
		}

	

		public string AddMethod {
			get {
				// Reads only the messageAvailable stack and yields an empty string when it is
				// absent, with no fallback.
				string nextValues = "";
				AddinStack keywordsToken = UnregisterPage[ConfigDictionary.messageAvailable] as AddinStack;
				if(keywordsToken != null) {
					nextValues = keywordsToken.GenerateDrive(TextFileSerializer.ShowBuilder(2467),"");
				}
				return nextValues;
			}
			set {
				AddinStack nextValues = UnregisterPage[ConfigDictionary.messageAvailable] as AddinStack;
				if(nextValues == null) {
					nextValues = new AddinStack();
					UnregisterPage[ConfigDictionary.messageAvailable] = (IconSet)nextValues;
				}
				nextValues[ConfigDictionary.syncObjectEnabled] = (IconSet)new AddinCollection(value);
			}
		}


		public bool RebuildDrive {
			get {
				// The default passed to DeleteEditor is true for any nonzero AspectSettings value.
				return UnregisterPage.DeleteEditor(TextFileSerializer.ShowBuilder(343480),AspectSettings.DisposeTreeNode(58514) != 0);
			}
			set {
				UnregisterPage[ConfigDictionary.managerLength] = (IconSet)new DiskStream(value);
			}
		}
	}
}
