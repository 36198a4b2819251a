/*
 * Pairs an OutlineService with three strings, all supplied at construction and each afterwards
 * readable and replaceable through its own property, with no checks.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    class CommandDesigner
    {
        private OutlineService keywordsID;
        private string windowAvailable;
        private string firstCategory;
        private string lastHandler;
        /// <summary>
        /// Stores the arguments unchanged and in order: ToggleDialog returns the service, and
        /// ToggleAssistant, BuildFile and DeleteDomain return the second, third and fourth
        /// arguments. Null is accepted for any of them.
        /// </summary>
        internal CommandDesigner(OutlineService keywordsID, string windowAvailable, string firstCategory, string lastHandler)
        {
            this.keywordsID = keywordsID;
            this.windowAvailable = windowAvailable;
            this.firstCategory = firstCategory;
            this.lastHandler = lastHandler;
        }
        internal OutlineService ToggleDialog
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
        internal string ToggleAssistant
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
        internal string BuildFile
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
        internal string DeleteDomain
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
    }
}
