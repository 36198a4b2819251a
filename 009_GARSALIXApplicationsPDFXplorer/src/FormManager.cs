/*
 * Holds values set through properties, caches ContextEditor objects per integer key, resolves
 * codes through NavigateDrive with fallbacks, and chooses a DirectoryType entry from
 * InsertActivity. FreeToolbar is the path into the cache: it records the ConditionToken it is
 * given, which SplitBookmark then returns, and builds a missing entry through SearchDockingPane.
 * GenerateTemplate tries up to three codes in turn and treats a result of 0 as a miss.
 * BatchBuildClient sets activeWrapper, which DeleteControl exposes, in two passes over
 * InsertActivity from its last entry to its first.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System.Collections.Generic;

    internal partial class FormManager
    {

        /// <summary>
        /// Assigned by FreeToolbar on every call, including cache hits, and read back through
        /// SplitBookmark.
        /// </summary>
        private ConditionToken propStoreAvailable;

        protected EmulatorDesigner currentColor;

        private int activeLog;

        private int namesToken;

        private int activeUserData;

        private int valuesCache;

        private int lastReason;

        private string userDataPosition;

        private string fontAvailable;

        private int currentVersion;

        /// <summary>
        /// Set either by BatchBuildClient or directly through DeleteControl.
        /// </summary>
        protected DirectoryType activeWrapper;

        protected string[] syncObjectToken;

        protected ComponentFactory firstId;

        protected ushort valuesMap;

        protected short messageToken;

        protected short optionsDisposed;

        protected short dataPosition;

        protected short wrapperID;

        protected short logList;

        protected short rootFont;

        protected short lineCache;

        /// <summary>
        /// Cache from integer key to the ContextEditor built for that key; it is created empty in
        /// the constructor and filled by FreeToolbar.
        /// </summary>
        private Dictionary<int, ContextEditor> linePosition;

        internal FormManager()
        {
            linePosition = new Dictionary<int, ContextEditor>();
        }

        internal ConditionToken SplitBookmark
        {
            get
            {
                return propStoreAvailable;
            }
        }

        internal EmulatorDesigner BuildControl
        {
            get
            {
                return currentColor;
            }
        }

        internal int DeployTextFile
        {
            get
            {
                return activeLog;
            }
            set
            {
                activeLog = value;
            }
        }

        internal int SplitStream
        {
            get
            {
                return namesToken;
            }
            set
            {
                namesToken = value;
            }
        }

        internal int DisposeReference
        {
            get
            {
                return activeUserData;
            }
            set
            {
                activeUserData = value;
            }
        }

        internal int SaveSymbol
        {
            get
            {
                return valuesCache;
            }
            set
            {
                valuesCache = value;
            }
        }

        internal int SelectTreeNode
        {
            get
            {
                return lastReason;
            }
            set
            {
                lastReason = value;
            }
        }

        internal string LoadLine
        {
            get
            {
                return userDataPosition;
            }
            set
            {
                userDataPosition = value;
            }
        }

        internal string CloseAddin
        {
            get
            {
                return fontAvailable;
            }
            set
            {
                fontAvailable = value;
            }
        }

        internal int UpdateComponent
        {
            get
            {
                return currentVersion;
            }
            set
            {
                currentVersion = value;
            }
        }

        internal virtual DirectoryType DeleteControl
        {
            get
            {
                return activeWrapper;
            }
            set
            {
                activeWrapper = value;
            }
        }

        internal virtual string[] ConnectImage
        {
            get
            {
                return syncObjectToken;
            }
            set
            {
                syncObjectToken = value;
            }
        }

        internal ComponentFactory ReduceImage
        {
            get
            {
                return firstId;
            }
            set
            {
                firstId = value;
            }
        }

        internal ushort RegisterStub
        {
            get
            {
                return valuesMap;
            }
            set
            {
                valuesMap = value;
            }
        }

        internal short ExitTextFile
        {
            get
            {
                return messageToken;
            }
            set
            {
                messageToken = value;
            }
        }

        internal short DeleteBitmap
        {
            get
            {
                return optionsDisposed;
            }
            set
            {
                optionsDisposed = value;
            }
        }

        internal short FindClient
        {
            get
            {
                return dataPosition;
            }
            set
            {
                dataPosition = value;
            }
        }

        internal short ExitNode
        {
            get
            {
                return wrapperID;
            }
            set
            {
                wrapperID = value;
            }
        }

        internal short JoinAspect
        {
            get
            {
                return logList;
            }
            set
            {
                logList = value;
            }
        }

        internal short SelectCondition
        {
            get
            {
                return rootFont;
            }
            set
            {
                rootFont = value;
            }
        }

        internal short UnregisterDrive
        {
            get
            {
                return lineCache;
            }
            set
            {
                lineCache = value;
            }
        }

        /// <summary>
        /// Returns -1 for any argument unless a derived class overrides it.
        /// </summary>
        internal virtual int ViewOptions(string wrapperSet)
        {
            return -1;
        }

        /// <summary>
        /// Returns the first non-zero NavigateDrive result among the code itself, the code plus
        /// 0xF000 and, for 65535 only, 65534; if all of these give 0, it returns 0.
        /// </summary>
        internal int GenerateTemplate(int wrapperSet)
        {
            int i = NavigateDrive(wrapperSet);
            if (i == 0)
            {
                // Retries with 0xF000 added to the code. For example, code 65 is retried as 61505.
                i = NavigateDrive(0xF000 + wrapperSet);
            }
            // For 65535 the 0xF000 retry asks for 126975, beyond the 16-bit range, so this case
            // gets a third try with 65534.
            if ((i == 0) && (wrapperSet == 65535))
                i = NavigateDrive(65534);
            return i;
        }

        /// <summary>
        /// Returns the cached ContextEditor for the key, or builds one with SearchDockingPane and
        /// stores it. childCaption only matters on the first call for a key: later calls with a
        /// different value get the cached object. Whatever SearchDockingPane returns is stored, so
        /// it is not called again for that key.
        /// </summary>
        internal ContextEditor FreeToolbar(int wrapperSet, ConditionToken colorInitialized, double childCaption)
        {
            propStoreAvailable = colorInitialized;
            if (linePosition.ContainsKey(wrapperSet))
            {
                return linePosition[wrapperSet];
            }
            else
            {
                ContextEditor controlToApply = SearchDockingPane(wrapperSet, childCaption);
                linePosition[wrapperSet] = controlToApply;
                return controlToApply;
            }
        }

        /// <summary>
        /// Base result is -1 for every input; the method is virtual so that a derived class can
        /// supply its own mapping.
        /// </summary>
        internal virtual int SelectNode(int wrapperSet)
        {
            return -1;
        }

        /// <summary>
        /// Leaves activeWrapper unchanged when InsertActivity is null or no entry qualifies. Both
        /// passes run from the last index down, so a later entry wins over an earlier one that also
        /// qualifies.
        /// </summary>
        internal void BatchBuildClient()
        {

            if (InsertActivity != null)
            {
                for (int i = InsertActivity.Length - 1; i > -1; i--)
                {
                    // First pass needs Encoding 0 and the pair (NavigateDirectory, TestMenu) equal
                    // to (2, 0) or (0, 2); a pair such as (2, 2) or (1, 0) can only be chosen by
                    // the second pass.
                    if ((InsertActivity[i] != null) && (InsertActivity[i].Encoding == 0) && (((InsertActivity[i].NavigateDirectory == 2) && (InsertActivity[i].TestMenu == 0)) || ((InsertActivity[i].NavigateDirectory == 0) && (InsertActivity[i].TestMenu == 2))))
                    {
                        // An entry whose AttachTemplate is empty is skipped even when its other
                        // values match.
                        if (InsertActivity[i].AttachTemplate.Count > 0)
                        {
                            activeWrapper = InsertActivity[i];
                            return;
                        }
                    }
                }
                // Second pass drops the NavigateDirectory and TestMenu condition and takes the
                // last entry with Encoding 0 and a non-empty AttachTemplate.
                for (int i = InsertActivity.Length - 1; i > -1; i--)
                {
                    if ((InsertActivity[i] != null) && (InsertActivity[i].Encoding == 0))
                    {
                        if (InsertActivity[i].AttachTemplate.Count > 0)
                        {
                            activeWrapper = InsertActivity[i];
                            return;
                        }
                    }
                }
            }
        }
    }
}
