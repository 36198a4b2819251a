/*
 * Wraps a PdfDictionary and maps a RegistryDesigner value to and from one string entry. The getter
 * compares the stored string against twelve candidates in order. The setter writes a fixed prefix
 * plus value.ToString(). Unlike the other wrappers here, the public constructor creates a plain
 * PdfDictionary, then sets SearchFile through its setter so the entry exists.
 */
using GARSALIX.Applications.PDFXplorer.Properties;

namespace GARSALIX.Applications.PDFXplorer {
	public class ProcessInfo {

		private PdfDictionary keywordsID;

		/// <summary>
		/// Initializes a new instance of the <see cref="ProcessInfo"/> class.
		/// </summary>
		public ProcessInfo() {
			this.keywordsID = new PdfDictionary();
			// Going through the setter here writes the entry with the prefixed string form.
			this.SearchFile = (RegistryDesigner) QueueHelper.SearchFile(2643206);
		}

		internal ProcessInfo(PdfDictionary keywordsID) {
			this.keywordsID = keywordsID;
		}

		/// <summary>
		/// Gets/sets the underlying <see cref="PdfDictionary"/>.
		/// </summary>
		internal PdfDictionary ExtractControl {
			get { return this.keywordsID; }
			set { this.keywordsID = value; }
		}

		public RegistryDesigner SearchFile {
			get {
				RegistryDesigner result = (RegistryDesigner) QueueHelper.SearchFile(2643154);

				// The fallback argument equals the first candidate below, so getting that string
				// back selects the first mapping.
				string s = this.keywordsID.BuildEmulator(LineManager.ExtractControl(2322), LineManager.ExtractControl(626346));
				if (s == LineManager.ExtractControl(626346))
					result = (RegistryDesigner) QueueHelper.SearchFile(2643158);
				else if (s == LineManager.ExtractControl(3453))
					result = (RegistryDesigner) QueueHelper.SearchFile(2643162);
				else if (s == LineManager.ExtractControl(626363))
					result = (RegistryDesigner) QueueHelper.SearchFile(2643166);
				else if (s == LineManager.ExtractControl(626376))
					result = (RegistryDesigner) QueueHelper.SearchFile(2643170);
				else if (s == LineManager.ExtractControl(626385))
					result = (RegistryDesigner) QueueHelper.SearchFile(2643174);
				else if (s == LineManager.ExtractControl(626398))
					result = (RegistryDesigner) QueueHelper.SearchFile(2643178);
				else if (s == LineManager.ExtractControl(626409))
					result = (RegistryDesigner) QueueHelper.SearchFile(2643182);
				else if (s == LineManager.ExtractControl(626426))
					result = (RegistryDesigner) QueueHelper.SearchFile(2643186);
				else if (s == LineManager.ExtractControl(626437))
					result = (RegistryDesigner) QueueHelper.SearchFile(2643190);
				else if (s == LineManager.ExtractControl(626446))
					result = (RegistryDesigner) QueueHelper.SearchFile(2643194);
				else if (s == LineManager.ExtractControl(626457))
					result = (RegistryDesigner) QueueHelper.SearchFile(2643198);
				else if (s == LineManager.ExtractControl(626466))
					result = (RegistryDesigner) QueueHelper.SearchFile(2643202);

				// A string that matches none of the twelve candidates leaves the value set before
				// the chain.
				return result;
			}
			set {
				// No check is made that the resulting text is one of the strings the getter
				// recognizes.
				this.keywordsID[AspectSettings.logDisposed] = new GroupEditor(LineManager.ExtractControl(2002) + value.ToString());
			}
		}
		
	}

}
