/*
 * Pairs a QueueService with a new PdfDictionary that refers to it. The dictionary is what
 * LineHelper stores in its PdfArray.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer {

	/// <seealso cref="LineHelper"/>
	public class ServerLoader {
		private PdfDictionary keywordsID;
		private QueueService windowAvailable;

		/// <exception cref="ArgumentNullException">The value is null.</exception>
		public ServerLoader( QueueService keywordsID )
        {
            this.keywordsID = new PdfDictionary();
            // Goes through the property setter, so a null argument raises ArgumentNullException
            // here as well.
            RebuildToolbar = keywordsID;
		} // ServerLoader

		internal PdfDictionary SearchFile {
			get { return keywordsID; }
		} // SearchFile

		/// <exception cref="ArgumentNullException">The value is null.</exception>
		public QueueService RebuildToolbar {
			get { return windowAvailable; }
			set {
                if (value == null) {
                    throw new ArgumentNullException( LineManager.ExtractControl( 350945 ) );
				}
				windowAvailable = value;
                // Every reassignment overwrites the propStoreMap entry, so the dictionary always
                // refers to the current service's FormatTextFile.
                keywordsID[AspectSettings.propStoreMap] = (PdfObject)windowAvailable.FormatTextFile;
			}
		} // RebuildToolbar

		public bool ToggleDialog {
            // Looks up a string key with a looked-up default, while the setter writes under
            // AspectSettings.namesHandle.
            get { return keywordsID.SelectFile(LineManager.ExtractControl(411216), QueueHelper.SearchFile(1428306) != 0); }
            set { keywordsID[AspectSettings.namesHandle] = new PdfBoolean(value); }
		} // ToggleDialog
	} // ServerLoader
}
