/*
 * Wraps a ConnectionList node that holds up to three parts under separate keys: a
 * DirectoryAttribute, a RegistryAttribute and a PaneEditor. It also reads and writes a
 * display-state string in the node. When a setter stores a part, it puts the part's own node into
 * the wrapped node, so the node tree stays the stored form. The node constructor rebuilds a
 * wrapper for each key present and creates a new pane when none is stored. The toolbar reference
 * is held only in memory.
 */
namespace GARSALIX.Applications.PDFXplorer
{

    /// Contenitore dei PANE dei contesti del launcher
    internal class ContextConverter
    {

        #region Private Variable

        /// Xml node containing all the required informations.
        private ConnectionList windows;

        private IconEventArgs DispMode;

        private DirectoryAttribute group;
        private RegistryAttribute sheet;
        private PaneEditor paneInfo;

        #endregion


        #region Constructors

        /// Cretes the STRUCTURE Pane.
        internal ContextConverter()
        {
            this.windows = new ConnectionList();
            // New nodes are tagged under AspectSettings.dataCount, the same key that PaneEditor
            // and EditorProvider tag in their empty constructors.
            this.windows[AspectSettings.dataCount] =
                AspectSettings.nameInitialized;

            // Assigned through the property rather than the field, so the setter also decides
            // whether to store the pane's node under AspectSettings.captionInstance.
            this.ToggleBitmap = new PaneEditor();
        }

        /// Deserializes the STRUCTURE Pane.        
        internal ContextConverter(ConnectionList windows)
        {
            this.windows = windows;

            // Each part is wrapped only if its key holds a ConnectionList; missing parts stay
            // null.
            ConnectionList tmpNode = windows[AspectSettings.parentAddress] as ConnectionList;
            if (tmpNode != null)
            {
                this.group = new DirectoryAttribute(tmpNode);
            }

            tmpNode = windows[AspectSettings.firstTimer] as ConnectionList;
            if (tmpNode != null)
            {
                this.sheet = new RegistryAttribute(tmpNode);
            }

            tmpNode = windows[AspectSettings.captionInstance] as ConnectionList;
            if (tmpNode != null)
            {
                // The loaded pane is kept in the field directly, since its node is already in
                // place.
                this.paneInfo = new PaneEditor(tmpNode);
            }
            else
            {
                // With no stored pane, a new one is created through the property so that it can be
                // written into the node.
                this.ToggleBitmap = new PaneEditor();
            }
        }
        #endregion


        #region Public Properties

        /// Gets the xml node representing pane.        
        internal ConnectionList ToggleAssistant
        {
            get  { return this.windows; }
        }

        /// Gets or sets the display state of the pane.        
        internal ConfigManager BuildFile
        {
            get
            {
                ConfigManager mgrName = ConfigManager.UITypeControl;

                // The default for a missing attribute is the same string that is tested first, so
                // an absent state reads as ConfigManager.Browser. A string that matches none of
                // the three leaves ConfigManager.UITypeControl.
                string state = this.windows.BuildEmulator(LineManager.ExtractControl(24963), LineManager.ExtractControl(24360));

                if (state == LineManager.ExtractControl(24360))
                {
                    mgrName = ConfigManager.Browser;
                }
                else if (state == LineManager.ExtractControl(24365))
                {
                    mgrName = ConfigManager.UITypeTool;
                }
                else if (state == LineManager.ExtractControl(24974))
                {
                    mgrName = ConfigManager.DeploymentDesigner;
                }

                return mgrName;
            }
            set
            {
                // The stored text is a LineManager prefix plus a slice of the enum member's name.
                // Substring throws ArgumentOutOfRangeException if that name is shorter than the
                // start plus the length taken from QueueHelper.SearchFile.
                string newState = LineManager.ExtractControl(2002) + value.ToString().Substring(QueueHelper.SearchFile(13200), QueueHelper.SearchFile(13204));
                this.windows[AspectSettings.filterInstance] = AspectSettings.HideOutline(newState);
            }
        }

        /// Gets or sets the pane toolbar.        
        internal IconEventArgs DeleteDomain
        {
            // The toolbar is held only in this field and is never written into the node.
            get { return this.DispMode; }
            set { this.DispMode = value; }
        }

        /// Gets or sets the root pane.        
        internal DirectoryAttribute DeployEditor
        {
            get { return this.group; }
            set
            {
                // These setters compare references with the held object. When they write, they
                // store the part's node under the part's key, or null when the value is null, so
                // the node always reflects the current parts.
                if ((this.group == value ? 1 : 0) == QueueHelper.SearchFile(13208))
                {
                    this.group = value;

                    if (this.group != null)
                    {
                        this.windows[AspectSettings.parentAddress] = this.group.ExtractControl;
                    }
                    else
                    {
                        this.windows[AspectSettings.parentAddress] = null;
                    }
                }
            }
        }

        /// Gets or sets the current pane.        
        internal RegistryAttribute LoadOutline
        {
            get { return this.sheet; }
            set
            {
                if ((this.sheet == value ? 1 : 0) == QueueHelper.SearchFile(13212))
                {
                    this.sheet = value;

                    if (this.sheet != null)
                    {
                        this.windows[AspectSettings.firstTimer] = this.sheet.SearchFile;
                    }
                    else
                    {
                        this.windows[AspectSettings.firstTimer] = null;
                    }
                }
            }
        }

        /// Gets or sets the pane information.        
        internal PaneEditor ToggleBitmap
        {
            get  { return this.paneInfo; }
            set
            {
                if ((this.paneInfo == value ? 1 : 0) == QueueHelper.SearchFile(13216))
                {
                    this.paneInfo = value;

                    if (this.paneInfo != null)
                    {
                        this.windows[AspectSettings.captionInstance] = this.paneInfo.ToggleAssistant;
                    }
                    else
                    {
                        this.windows[AspectSettings.captionInstance] = null;
                    }
                }
            }
        }
        #endregion
    }
}
