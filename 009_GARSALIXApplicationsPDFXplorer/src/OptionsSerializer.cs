/*
 * A list node that carries two integers and a link to the next node; DatabaseLoader chains these
 * and sorts them.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    class OptionsSerializer
    {
        private OptionsSerializer keywordsID;
        private int windowAvailable;
        private int firstCategory;
        /// <summary>
        /// The first argument becomes ToggleDialog, the key DatabaseLoader sorts on, and the second
        /// becomes ToggleAssistant. The link starts null.
        /// </summary>
        internal OptionsSerializer(int keywordsID, int windowAvailable)
        {
            this.windowAvailable = keywordsID;
            firstCategory = windowAvailable;
        }
        /// <summary>
        /// Next node in a DatabaseLoader chain; null marks the tail.
        /// </summary>
        internal OptionsSerializer RebuildToolbar
        {
            get
            {
                return keywordsID;
            }
            set
            {
                keywordsID = value;
            }
        }
        internal int ToggleDialog
        {
            get
            {
                return windowAvailable;
            }
            set
            {
                windowAvailable = value;
            }
        }
        internal int ToggleAssistant
        {
            get
            {
                return firstCategory;
            }
            set
            {
                firstCategory = value;
            }
        }
    }
}
