/*
 * Event data for ConfigInfo's activeWrapper, carrying the layout built for the item and its
 * original name. A handler supplies a replacement through DeployEditor or a new name through
 * LoadOutline. Both setters also set DeleteDomain, the flag ConfigInfo reads after the handler
 * returns.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class ContextToken : System.EventArgs
    {
        private DriveLayout keywordsID;
        private GroupEditor windowAvailable;
        private bool firstCategory;
        private QueueService lastHandler;
        private GroupEditor previousLock;

        internal ContextToken(DriveLayout keywordsID, GroupEditor windowAvailable)
        {
            this.keywordsID = keywordsID;
            this.windowAvailable = windowAvailable;
            // LoadOutline starts as the original name, so a handler that only sets DeployEditor
            // stores the replacement under that same name.
            this.previousLock = windowAvailable;
            this.firstCategory = QueueHelper.SearchFile(10500) != 0;
        }

        public DriveLayout ToggleAssistant { get { return this.keywordsID; } }

        public GroupEditor BuildFile { get { return this.windowAvailable; } }

        internal bool DeleteDomain { get { return this.firstCategory; } set { this.firstCategory = value; } }

        public QueueService DeployEditor
        {
            get { return this.lastHandler; }
            set
            {
                this.lastHandler = value;
                this.firstCategory = QueueHelper.SearchFile(10492) != 0;
            }
        }

        public GroupEditor LoadOutline
        {
            get { return this.previousLock; }
            set
            {
                // A null name is rejected here, before it could be used as a dictionary key in
                // ConfigInfo.
                if (value == null)
                {
                    throw new System.ArgumentNullException(LineManager.ExtractControl(15877));
                }
                this.previousLock = value;
                this.firstCategory = QueueHelper.SearchFile(10496) != 0;
            }
        }
    }
}
