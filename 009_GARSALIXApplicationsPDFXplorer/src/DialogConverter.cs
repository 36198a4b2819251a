/*
 * Holds three pairs of a ConditionStream.SelectionResolver and an object, all set together by the
 * constructor and only read back afterwards through six getters.
 */
using GARSALIX.Applications.PDFXplorer;

namespace GARSALIX.Applications.PDFXplorer
{
    public class DialogConverter
    {
        private ConditionStream.SelectionResolver keywordsID;
        private object windowAvailable;
        private ConditionStream.SelectionResolver firstCategory;
        private object lastHandler;
        private ConditionStream.SelectionResolver previousLock;
        private object uriSet;

        /// <summary>
        /// No argument is checked: nulls are stored as given, and this class assigns the fields
        /// nowhere else.
        /// </summary>
        internal DialogConverter(ConditionStream.SelectionResolver keywordsID, object windowAvailable, ConditionStream.SelectionResolver firstCategory, object lastHandler, ConditionStream.SelectionResolver previousLock, object uriSet)
        {
            this.keywordsID = keywordsID;
            this.windowAvailable = windowAvailable;
            this.firstCategory = firstCategory;
            this.lastHandler = lastHandler;
            this.previousLock = previousLock;
            this.uriSet = uriSet;
        }

        /// <summary>
        /// BuildFile, DeployEditor and ToggleBitmap return the first, second and third resolver.
        /// DeleteDomain, LoadOutline and IncreaseXmlFile return the object passed right after each
        /// of them.
        /// </summary>
        internal ConditionStream.SelectionResolver BuildFile
        {
            get
            {
                return keywordsID;
            }
        }

        internal object DeleteDomain
        {
            get
            {
                return windowAvailable;
            }
        }

        internal ConditionStream.SelectionResolver DeployEditor
        {
            get
            {
                return firstCategory;
            }
        }

        internal object LoadOutline
        {
            get
            {
                return lastHandler;
            }
        }

        internal ConditionStream.SelectionResolver ToggleBitmap
        {
            get
            {
                return previousLock;
            }
        }

        internal object IncreaseXmlFile
        {
            get
            {
                return uriSet;
            }
        }
    }
}
