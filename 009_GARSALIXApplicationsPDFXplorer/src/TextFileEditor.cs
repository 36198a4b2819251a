using GARSALIX.Applications.PDFXplorer.Properties;

namespace GARSALIX.Applications.PDFXplorer {
	/// <summary>
	/// Base for option objects backed by a keyed property store; the parameterless constructor
	/// starts with an empty store.
	/// </summary>
	public abstract class TextFileEditor {

		private PdfDictionary keywordsID;

		/// <summary>
		/// Initializes a new instance of the <see cref="TextFileEditor"/> class.
		/// </summary>
		public TextFileEditor() {
			this.keywordsID = new ReferenceManager();
		}

		/// <summary>
		/// Shares the given store instead of creating one.
		/// </summary>
		internal TextFileEditor(PdfDictionary keywordsID) {
			this.keywordsID = keywordsID;
		}

		/// <summary>
		/// Gets/sets the underlying <see cref="PdfDictionary"/>.
		/// </summary>
		internal PdfDictionary DeleteDomain {
			get { return this.keywordsID; }
			set { this.keywordsID = value; }
		}

	}

}
