/*
 * Extends BookmarkProvider with an integer fixed at construction and read back through
 * ToggleAssistant; the string goes to the base constructor.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class TreeNodeSettings : BookmarkProvider
    {
        private int firstCategory;

        public TreeNodeSettings(string keywordsID, int windowAvailable) : base(keywordsID)
        {
            firstCategory = windowAvailable;
        }

        public int ToggleAssistant
        {
            get
            {
                return firstCategory;
            }
        }
    }
}
