/*
 * Represents one pane in a tree of panes, backed by a ConnectionList. Scalar attributes (id,
 * value, name and two dates) are read through BuildEmulator or ToggleMemory with LineManager keys
 * and written as SolutionService or ImageLoader values under AspectSettings keys. Child panes come
 * from the ClientToken that the node constructor creates, so loading a node loads its whole
 * subtree. The handler, the reserved parameter and the parent are stored as nodes inside this
 * node. ExitProject, CheckBookmark and ResolvePane recurse through the options to find the highest
 * id, renumber the tree, and look a pane up by id.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// A class representing a PANE edit. A PANE edit has an associated OPTIONS collection.    
    public class PaneEditor
    {
        #region Private Variable

        /// PANE node containing all the required informations
        private ConnectionList paneKeywords;

        /// Reference to the OPTIONS collection parent pane.
        private PaneEditor paneParent;

        /// Options collection belonging to pane.
        private ClientToken paneOptions;

        /// PANE's handler.
        private EditorProvider paneHandler;

        /// Reserved parameter of the pane.
        private QueueService paneAct;

        #endregion


        #region Constructors

        /// Empty pane constructor.
        public PaneEditor() : this(new ReferenceManager())
        {
            // Runs after the delegated constructor has set the node and the options collection.
            // The new node is tagged under AspectSettings.dataCount and stamped with both dates,
            // using two separate DateTime.Now reads.
            this.paneKeywords[AspectSettings.dataCount] =
                AspectSettings.filterEnabled;

            this.LoadOutline = DateTime.Now;
            this.ToggleBitmap = DateTime.Now;
        }

        /// One-argument pane constructor.        
        public PaneEditor(string paneValue) : this()
        {
            // The value is set after this(), so a null or empty value throws only after the node
            // already exists.
            this.DeleteDomain = paneValue;
        }

        /// PANE constructor for PANE editor.        
        internal PaneEditor(ConnectionList paneKeywords)
        {
            this.paneKeywords = paneKeywords;
            // Creating the ClientToken loads the options chained below this node, and each option
            // does the same for its own children.
            this.paneOptions = new ClientToken(this);
        }

        #endregion


        #region Public Properties

        /// Gets or sets the xml node of the PANE.        
        internal ConnectionList ToggleAssistant
        {
            get  { return this.paneKeywords; }
            set  { this.paneKeywords = value; }
        }

        /// Gets or sets the id of the PANE.        
        internal int BuildFile
        {
            get
            {
                // Read back as an integer, with a fallback from QueueHelper.SearchFile when the
                // attribute is missing; written as an ImageLoader.
                return this.paneKeywords.ToggleMemory
                    (LineManager.ExtractControl(24943), QueueHelper.SearchFile(13072));
            }
            set
            {
                this.paneKeywords[AspectSettings.nextOutput] =
                    new ImageLoader(value);
            }
        }

        /// Gets or sets the value attribute of the PANE.        
        public string DeleteDomain
        {
            get
            {
                // A missing value reads as an empty string.
                return this.paneKeywords.BuildEmulator(LineManager.ExtractControl(24586), "");
            }
            set
            {
                // Unlike the name, the value cannot be cleared: null or empty throws
                // ArgumentNullException.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException(LineManager.ExtractControl(2379));
                }

                this.paneKeywords[AspectSettings.userDataSet] =
                    new SolutionService(value);
            }
        }

        /// Gets or sets the name attribute of the PANE.        
        public string DeployEditor
        {
            get
            {
                return this.paneKeywords.BuildEmulator(LineManager.ExtractControl(2368), "");
            }
            set
            {
                // A null name stores null under the key instead of a SolutionService.
                if (value != null)
                {
                    this.paneKeywords[AspectSettings.nameAvailable] =
                        new SolutionService(value);
                }
                else
                {
                    this.paneKeywords[AspectSettings.nameAvailable] = null;
                }
            }
        }

        /// Gets or sets the inserted date attribute of the PANE.        
        public DateTime LoadOutline
        {
            get
            {
                DateTime result = DateTime.MinValue;

                // Dates are stored as text made by TreeNodeAttribute.ToggleBitmap and parsed back
                // with TreeNodeAttribute.IncreaseXmlFile. An empty or missing attribute reads as
                // DateTime.MinValue.
                string value = this.paneKeywords.BuildEmulator
                    (LineManager.ExtractControl(2121), "");

                if(value != "")
                    result = TreeNodeAttribute.IncreaseXmlFile(value);

                return result;
            }
            set
            {
                this.paneKeywords[AspectSettings.urlID] =
                    new SolutionService(TreeNodeAttribute.ToggleBitmap(value));
            }
        }

        /// Gets or sets the modify date attribute of the PANE        
        public DateTime ToggleBitmap
        {
            get
            {
                DateTime result = DateTime.MinValue;

                string value = this.paneKeywords.BuildEmulator
                    (LineManager.ExtractControl(2148), "");

                if (value != "")
                    result = TreeNodeAttribute.IncreaseXmlFile(value);

                return result;
            }
            set
            {
                this.paneKeywords[AspectSettings.uriToken] =
                    new SolutionService(TreeNodeAttribute.ToggleBitmap(value));
            }
        }
        /// Gets or sets the parent of the PANE.        
        public PaneEditor IncreaseXmlFile
        {
            get { return this.paneParent; }
            internal set
            {
                // The setter is internal; ClientToken uses it on insert, set and remove. When it
                // writes, the parent's node is stored inside this node, or null when the pane is
                // detached.
                if ((value == this.paneParent ? 1 : 0) == QueueHelper.SearchFile(13076))
                {
                    this.paneParent = value;

                    if (this.paneParent != null)
                    {
                        this.paneKeywords[AspectSettings.userDataInitialized] =
                            this.paneParent.ToggleAssistant;
                    }
                    else
                    {
                        this.paneKeywords[AspectSettings.userDataInitialized] = null;
                    }
                }
            }
        }

        /// Return a collection of PANEs of the PANE.        
        public ClientToken OpenNetwork
        {
            get { return this.paneOptions; }
        }

        /// Gets or sets the handler of the PANE.        
        public EditorProvider ListActivity
        {
            get { return this.paneHandler; }
            set
            {
                // Stores the handlers' dictionary under AspectSettings.previousWindow, the same
                // key IconEventArgs uses for its handlers, or null to detach them.
                if ((this.paneHandler == value ? 1 : 0) == QueueHelper.SearchFile(13080))
                {
                    this.paneHandler = value;

                    if (this.paneHandler != null)
                    {
                        this.paneKeywords[AspectSettings.previousWindow] =
                            this.paneHandler.ExtractControl;

                    }
                    else
                    {
                        this.paneKeywords[AspectSettings.previousWindow] = null;
                    }
                }
            }
        }

        /// Gets or sets the reserved parameter of the PANE.        
        public QueueService AttachView
        {
            get { return this.paneAct; }
            set
            {
                if ((this.paneAct == value ? 1 : 0) == QueueHelper.SearchFile(13084))
                {
                    this.paneAct = value;

                    if (this.paneAct != null)
                    {
                        // Stores the reserved parameter's FormatTextFile value in the node, or
                        // null when it is cleared.
                        this.paneKeywords[AspectSettings.reasonLength] =
                            this.paneAct.FormatTextFile;

                    }
                    else
                    {
                        this.paneKeywords[AspectSettings.reasonLength] = null;
                    }
                }
            }
        }

        #endregion


        #region Public Methods

        /// Returns the highest id in the pane tree.       
        internal int ExitProject()
        {
            // Starts from a floor taken from QueueHelper.SearchFile, raises it to this pane's id,
            // then to the highest id in each option subtree, so the result is the maximum over the
            // whole tree.
            int result = QueueHelper.SearchFile(13088);

            if (result < this.BuildFile)
            {
                result = this.BuildFile;
            }

            for (int i = QueueHelper.SearchFile(13092); i < this.paneOptions.Count; i += QueueHelper.SearchFile(13096))
            {
                int tmpInt = this.paneOptions[i].ExitProject();

                if (result < tmpInt)
                {
                    result = tmpInt;
                }
            }

            return result;
        }

        /// Assigns consecutive ids to the pane and its options.        
        internal void CheckBookmark(ref int paneId)
        {
            // Numbers the tree in pre-order: this pane takes the current counter, the counter
            // advances, then each option subtree numbers itself in collection order. Because
            // paneId is passed by ref, each advance carries over to later siblings and back to the
            // caller.
            this.BuildFile = paneId;
            paneId = paneId + QueueHelper.SearchFile(13100);

            for (int i = QueueHelper.SearchFile(13104); i < this.paneOptions.Count; i += QueueHelper.SearchFile(13108))
            {
                this.paneOptions[i].CheckBookmark(ref paneId);
            }
        }

        /// Returns the pane container by id.        
        internal PaneEditor ResolvePane(int paneId)
        {
            PaneEditor result = null;

            // Searches depth-first: it checks this pane, then each option subtree in order, and
            // returns the first match or null.
            if (this.BuildFile == paneId)
            {
                result = this;
            }
            else
            {
                for (int i = QueueHelper.SearchFile(13112); i < this.paneOptions.Count; i += QueueHelper.SearchFile(13116))
                {
                    result = this.paneOptions[i].ResolvePane(paneId);

                    if (result != null)
                    {
                        break;
                    }
                }
            }

            return result;
        }

        #endregion
    }
}
