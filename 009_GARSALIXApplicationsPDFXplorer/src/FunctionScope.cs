/*
 * Gives typed access to a wrapped PdfDictionary. Each property turns an enum or double into a
 * dictionary entry and back. Getters read an entry by string key and pass a second argument, then
 * compare or convert what comes back. Setters write wrapped values under AspectSettings keys. The
 * public constructor seeds three entries; the internal one wraps an existing dictionary as is.
 * DeleteDomain chooses its entry from the current SearchFile value, so SearchFile should be set
 * before DeleteDomain.
 */
using GARSALIX.Applications.PDFXplorer.Properties;

namespace GARSALIX.Applications.PDFXplorer {
	public class FunctionScope {

		private PdfDictionary keywordsID;

		/// <summary>
		/// Initializes a new instance of the <see cref="FunctionScope"/> class.
		/// </summary>
		public FunctionScope() {
			this.keywordsID = new ReferenceManager();
			// Seeds the same key that the SearchFile setter writes, here as a SolutionService
			// rather than a GroupEditor.
			this.keywordsID[AspectSettings.logDisposed] = new SolutionService(LineManager.ExtractControl(2798));
			this.keywordsID[AspectSettings.propStoreDisposed] = new GroupEditor(LineManager.ExtractControl(626556));
			this.keywordsID[AspectSettings.valuesEnabled] = new PdfNumber(QueueHelper.ToggleAssistant(2643422));
		}

		internal FunctionScope(PdfDictionary keywordsID) {
			this.keywordsID = keywordsID;
		}

		/// <summary>
		/// Gets the underlying <see cref="PdfDictionary"/>.
		/// </summary>
		internal PdfDictionary ExtractControl {
			get { return this.keywordsID; }
		}

		public ToolbarQueue SearchFile {
			get {
				string mode = this.keywordsID.BuildEmulator(LineManager.ExtractControl(2322), LineManager.ExtractControl(14653));
				// There are only two outcomes: the string passed as the fallback maps to one
				// member, and any other stored string maps to the other.
				return (ToolbarQueue) (mode == LineManager.ExtractControl(14653) ? QueueHelper.SearchFile(2643290) : QueueHelper.SearchFile(2643286));
			}
			set {
				// A zero underlying value writes the string the getter tests for; any non-zero
				// value writes a different string.
				string mode = ((int) value == 0 ? LineManager.ExtractControl(14653) : LineManager.ExtractControl(2798));
				this.keywordsID[AspectSettings.logDisposed] = new GroupEditor(mode);
			}
		}

		public StubSettings RebuildToolbar {
			get {
				string mode = this.keywordsID.BuildEmulator(LineManager.ExtractControl(500462), LineManager.ExtractControl(626556));
				return (StubSettings) (mode == LineManager.ExtractControl(626556) ? QueueHelper.SearchFile(2643298) : QueueHelper.SearchFile(2643294));
			}
			set {
				// The test is against a QueueHelper constant rather than zero; every other value
				// writes the second string.
				string mode = ((int) value == QueueHelper.SearchFile(2643302) ? LineManager.ExtractControl(626556) : LineManager.ExtractControl(626565));
				this.keywordsID[AspectSettings.propStoreDisposed] = new GroupEditor(mode);
			}
		}

		public double ToggleDialog {
			// The value is neither clamped nor checked, unlike BuildFile.
			get { return this.keywordsID.EnableSelection(LineManager.ExtractControl(2346), QueueHelper.ToggleAssistant(2643306)); }
			set { this.keywordsID[AspectSettings.previousVersion] = new PdfNumber(value); }
		}

		public double ToggleAssistant {
			get { return this.keywordsID.EnableSelection(LineManager.ExtractControl(16753), QueueHelper.ToggleAssistant(2643314)); }
			set { this.keywordsID[AspectSettings.containerDisposed] = new PdfNumber(value); }
		}

		public double BuildFile {
			get { return this.keywordsID.EnableSelection(LineManager.ExtractControl(501666), QueueHelper.ToggleAssistant(2643322)); }
			set {
				// The upper bound is checked first and the lower bound second, so a value replaced
				// by the first check can still be replaced by the second. Each bound and its
				// replacement are separate constants.
				if (value > QueueHelper.ToggleAssistant(2643330))
					value = QueueHelper.ToggleAssistant(2643338);
				if (value < QueueHelper.ToggleAssistant(2643346))
					value = QueueHelper.ToggleAssistant(2643354);
				this.keywordsID[AspectSettings.valuesEnabled] = new PdfNumber(value);
			}
		}

		public double DeleteDomain {
			get {
				// The entry read depends on SearchFile, so the value read back can change when
				// SearchFile changes, even though DeleteDomain was not set again.
				if ((int)SearchFile == QueueHelper.SearchFile(2643362))
					return this.keywordsID.EnableSelection(LineManager.ExtractControl(498687), QueueHelper.ToggleAssistant(2643366));
				else
					return this.keywordsID.EnableSelection(LineManager.ExtractControl(19071), QueueHelper.ToggleAssistant(2643374));
			}
			set {
				// Values below a floor are replaced. There is no upper limit.
				if (value < QueueHelper.ToggleAssistant(2643382)) 
					value = QueueHelper.ToggleAssistant(2643390);

				// This uses the same SearchFile test as the getter, but with its own constant; the
				// value goes to one of two separate keys.
				if ((int)SearchFile == QueueHelper.SearchFile(2643398))
					this.keywordsID[AspectSettings.parentKeywords] = new PdfNumber(value);
				else
					this.keywordsID[AspectSettings.windowLength] = new PdfNumber(value);
			}
		}

		public PcitureEditor DeployEditor {
			get {
				// This is the result kept when the stored string matches none of the four below.
				PcitureEditor result = (PcitureEditor) QueueHelper.SearchFile(2643402);
				string s = this.keywordsID.BuildEmulator(LineManager.ExtractControl(498694), "");
				if (s == LineManager.ExtractControl(14995))
					result = (PcitureEditor) QueueHelper.SearchFile(2643406);
				else if (s == LineManager.ExtractControl(24974))
					result = (PcitureEditor) QueueHelper.SearchFile(2643410);
				else if (s == LineManager.ExtractControl(502682))
					result = (PcitureEditor) QueueHelper.SearchFile(2643414);
				else if (s == LineManager.ExtractControl(502606))
					result = (PcitureEditor) QueueHelper.SearchFile(2643418);
				return result;
			}
			set {
				// This is the fallback for any enum member not listed in the switch.
				string mode = LineManager.ExtractControl(626574);
				switch (value) {
					case PcitureEditor.keywordsID:
						mode = LineManager.ExtractControl(14995);
						break;
					case PcitureEditor.windowAvailable:
						mode = LineManager.ExtractControl(24974);
						break;
					case PcitureEditor.firstCategory:
						mode = LineManager.ExtractControl(502682);
						break;
					case PcitureEditor.lastHandler:
						mode = LineManager.ExtractControl(502606);
						break;
				}
				// Unlike the other setters, the string is passed through
				// AspectSettings.HideOutline instead of being wrapped in GroupEditor.
				this.keywordsID[AspectSettings.fontCollection] = AspectSettings.HideOutline(mode);
			}
		}
		
	}

}
