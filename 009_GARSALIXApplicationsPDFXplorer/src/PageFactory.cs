/*
 * Holds two long values and a long array as a plain settable record. It has no logic of its own,
 * so readers get whatever a caller last assigned, and the array is null until set.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class PageFactory
    {
        private long keywordsID;

        private long windowAvailable;

        private long[] firstCategory;

        public PageFactory()
        {
        }

        internal long RebuildToolbar
        {
            get { return this.keywordsID; }
            set { this.keywordsID = value; }
        }

        internal long ToggleDialog
        {
            get { return this.windowAvailable; }
            set { this.windowAvailable = value; }
        }

        internal long[] ToggleAssistant
        {
            get { return this.firstCategory; }
            set { this.firstCategory = value; }
        }
    }
}
