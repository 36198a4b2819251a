/*
 * Wraps a PdfDictionary and turns a string, a clamped double, a bool and a fixed-length double
 * array into its entries. The ExtractControl setter lets callers replace the dictionary.
 * PageDesigner uses ExtractControl to place each item's dictionary into its own array.
 */
using System;
using GARSALIX.Applications.PDFXplorer.Properties;

namespace GARSALIX.Applications.PDFXplorer {
	public class MenuStack {

		private PdfDictionary keywordsID;

		/// <summary>
		/// Initializes a new instance of the <see cref="MenuStack"/> class.
		/// </summary>
		public MenuStack() {
			this.keywordsID = new ReferenceManager();
			// This goes through the property setter, so the initial value is clamped and stored
			// under AspectSettings.userDataList.
			this.RebuildToolbar = QueueHelper.ToggleAssistant(2643262);
		}

		internal MenuStack(PdfDictionary keywordsID) {
			this.keywordsID = keywordsID;
		}

		/// <summary>
		/// Gets/sets the underlying <see cref="PdfDictionary"/>.
		/// </summary>
		internal PdfDictionary ExtractControl {
			get { return this.keywordsID; }
			set { this.keywordsID = value; }
		}

		public string SearchFile {
			get { return this.keywordsID.BuildEmulator(LineManager.ExtractControl(16753), null); }
			set {
				// Empty strings are rejected as well as null, both with ArgumentNullException.
				if (string.IsNullOrEmpty(value))
					throw new ArgumentNullException(LineManager.ExtractControl(2379), LineManager.ExtractControl(24748));

				this.keywordsID[AspectSettings.containerDisposed] = new SolutionService(value);
			}
		}

		public double RebuildToolbar {
			get { return this.keywordsID.EnableSelection(LineManager.ExtractControl(14653), QueueHelper.ToggleAssistant(2643210)); }
			set {
				// The lower bound is applied before the upper one.
				if (value < QueueHelper.ToggleAssistant(2643218))
					value = QueueHelper.ToggleAssistant(2643226);
				if (value > QueueHelper.ToggleAssistant(2643234))
					value = QueueHelper.ToggleAssistant(2643242);
				this.keywordsID[AspectSettings.userDataList] = new PdfNumber(value);
			}
		}

		public bool ToggleDialog {
			// The fallback bool comes from comparing an integer constant with zero.
			get { return this.keywordsID.SelectFile(LineManager.ExtractControl(24807), QueueHelper.SearchFile(2643250) != 0); }
			set { this.keywordsID[AspectSettings.propStoreCollection] = new PdfBoolean(value); }
		}

		public double[] ToggleAssistant {
			get {
				double[] result = null;
				// The as-cast returns null when the entry is missing or is not a PdfArray.
				PdfArray strokesList = this.keywordsID[AspectSettings.timerList] as PdfArray;
				if (strokesList != null)
					result = strokesList.IncreaseDomain();
				return result;
			}
			set {
				if (value != null) {
					// Any length other than the fixed count throws; null skips the check and
					// clears the entry.
					if (value.Length != QueueHelper.SearchFile(2643254))
						throw new ArgumentOutOfRangeException(LineManager.ExtractControl(371462), LineManager.ExtractControl(626485));
					PdfArray strokesList = new PdfArray(value);
					this.keywordsID[AspectSettings.timerList] = strokesList;
				}
				else {
					this.keywordsID[AspectSettings.timerList] = null;
				}
			}
		}
		
	}

}
