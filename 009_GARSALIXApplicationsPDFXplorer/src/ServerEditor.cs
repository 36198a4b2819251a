/*
 * Plain container for a DialogOptions array, two integers and two DirectoryManager values, each
 * with a read-write property and no checks. DatabaseLoader.ToggleAssistant passes one of these to
 * DeleteDomain along with every list node. All fields start at their defaults, null or zero, so
 * the array must be assigned before any index-based use.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    class ServerEditor
    {
        private DialogOptions[] keywordsID;
        private int windowAvailable;
        private int firstCategory;
        private DirectoryManager lastHandler;
        private DirectoryManager previousLock;
        /// <summary>
        /// The array length is not tied to the two integer properties, and nothing here checks that
        /// they fall within it.
        /// </summary>
        internal DialogOptions[] ToggleAssistant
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
        internal int BuildFile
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
        internal int DeleteDomain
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
        internal DirectoryManager DeployEditor
        {
            get
            {
                return lastHandler;
            }
            set
            {
                lastHandler = value;
            }
        }
        internal DirectoryManager LoadOutline
        {
            get
            {
                return previousLock;
            }
            set
            {
                previousLock = value;
            }
        }
    }
}
