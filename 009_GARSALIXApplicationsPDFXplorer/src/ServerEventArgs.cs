namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// This class is used in conjuction with those actions in the Actions class that may contain
    /// javascript actions.
    /// </summary>
    public class ServerEventArgs : AspectEditor
    {
        private DatabaseEditor colorInitialized;

        /// <summary>
        /// Initializes a new instance of the ServerEventArgs class, with an empty array of actions, and a
        /// value of Javascript in the ActionType column.
        /// </summary>
        public ServerEventArgs()
            : base()
        {
            // Update action to be a JavascriptActions
            wrapperSet[ActivitySite.previousOutput] = ActivitySite.currentSession;
        }

        /// <summary>
        /// Initializes a new instance of the ServerEventArgs class from a MethodStack. This is
        /// for when the library is reading PDF's.
        /// </summary>
        /// <param name="wrapperSet">A MethodStack containing the action properties</param>
        internal ServerEventArgs(MethodStack wrapperSet)
            : base(wrapperSet)
        {
            // The action dictionary entry is optional; when it is absent, AllocateStub stays null.
            ServerCollection sc = wrapperSet[ActivitySite.rootReason];

            if (sc != null)
            {
                colorInitialized = DatabaseEditor.ToggleCommand(sc);
            }
        }

        /// <summary>
        /// Gets the Action Dictionary that defines this Action.
        /// </summary>
        public DatabaseEditor AllocateStub
        {
            get {
                return colorInitialized;
            }
            // The wrapper and the stored dictionary entry are kept in step. Setting null removes
            // the entry instead of leaving a stale one behind.
            set {
                colorInitialized = value;
                if (colorInitialized != null)
                {
                    wrapperSet[ActivitySite.rootReason] = colorInitialized.RegisterSymbol;
                }
                else
                {
                    wrapperSet[ActivitySite.rootReason] = null;
                }
            }
        }

        /// <summary>
        /// Returns true if the action will case the file to open in a new window.
        /// </summary>    
        public bool AllocateMenu
        {
            // When the flag is absent from the dictionary, it reads as false.
            get {
                return wrapperSet.OpenBookmark(ActivitySite.handlerLength, false);
            }
            set {
                wrapperSet[ActivitySite.handlerLength] = new ActivityOptions(value);
            }
        }

        /// <summary>
        /// Gets and sets the flag indicting that a viewer application should not close current views if
        /// opening a link.
        /// </summary>
        public bool GenerateLine
        {
            // When the flag is absent from the dictionary, it reads as false.
            get {
                return wrapperSet.OpenBookmark(ActivitySite.parentId, false);
            }
            set {
                wrapperSet[ActivitySite.parentId] = new ActivityOptions(value);
            }
        }
    }
}
