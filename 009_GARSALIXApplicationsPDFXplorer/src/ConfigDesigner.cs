using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Resources;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Handler object
    /// </summary>
    public partial class ConfigDesigner
    {
        #region Internal fields
        /// <summary>
        /// All children contained in the window
        /// </summary>
        private DeploymentDictionary children;
        /// <summary>
        /// Horizontal alignment of the handler within the design window
        /// </summary>
        private ActivityEventArgs horizontalAlignment;
        /// <summary>
        /// Vertical alignment of the handler within the design window
        /// </summary>
        private DriveLoader verticalAlignment;
        /// <summary>
        /// Preferred width for the window (the handler can change later)
        /// 0.0 or negative value means to ignore preferred width
        /// </summary>
        private double preferredWidth;
        /// <summary>
        /// Preferred height for the window (the handler can change later)
        /// 0.0 or negative value means to ignore preferred height
        /// </summary>
        private double preferredHeight;
        /// <summary>
        /// Minimum width of the window (the handler can change later)
        /// 0.0 or negative value means to ignore min width
        /// </summary>
        private double minWidth;
        /// <summary>
        /// Minimum height of the window (the handler can change later)
        /// 0.0 or negative value means to ignore min height
        /// </summary>
        private double minHeight;
        /// <summary>
        /// Margin between the inner content region and the border
        /// </summary>
        private double innerMargin;
        /// <summary>
        /// Margin between the outer border and the inner content region
        /// </summary>
        private double outerMargin;
        /// <summary>
        /// Value indicating whether lines shall be shown or not
        /// </summary>
        private bool showLines;
        /// <summary>
        /// Associated layout
        /// </summary>
        private AspectHelper layout;
        /// <summary>
        /// Value exposed through IncreaseForm
        /// </summary>
        private ConnectionContext wrapperMode;
        /// <summary>
        /// Value exposed through SaveComponent
        /// </summary>
        private PathLoader emptyContent;
        /// <summary>
        /// Value exposed through NavigateAssembly
        /// </summary>
        private double extraWidth;
        /// <summary>
        /// Determines which layout code shall be executed
        /// </summary>
        private NodeQueue layoutMode;
        #endregion

        #region Constructors
        /// <summary>
        /// Creates default design window
        /// </summary>
        public ConfigDesigner()
        {
            this.children = new DeploymentDictionary();
            // Both alignments start from enum values cast from constants, so the cast must still
            // match a defined member if the enums change.
            this.horizontalAlignment = (ActivityEventArgs)QueueHelper.SearchFile(1656386);
            this.verticalAlignment = (DriveLoader)QueueHelper.SearchFile(1656390);
        }
        /// <summary>
        /// Creates default design window containing the provided text
        /// </summary>
        /// <param name="keywordsID">Provided text</param>
        public ConfigDesigner(string keywordsID)
            : this()
        {
            // Text windows start with exactly one text child.
            this.children.Add(new FileToken(keywordsID));
        }
        /// <summary>
        /// Creates default design window containing the provided text with a particular option
        /// </summary>
        /// <param name="keywordsID">Provided text</param>
        /// <param name="windowAvailable">The option</param>
        public ConfigDesigner(string keywordsID, OptionsTree windowAvailable)
            : this()
        {
            this.children.Add(new FileToken(keywordsID, windowAvailable));
        }
        /// <summary>
        /// Creates default design window containing the provided children
        /// </summary>
        /// <param name="keywordsID">Children to insert</param>
        public ConfigDesigner(params AspectHelper[] keywordsID)
            : this()
        {
            if (keywordsID == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(424513));
            }

            // Null entries are skipped, while the array itself must not be null.
            for (int i = QueueHelper.SearchFile(1656394); i < keywordsID.Length; i += QueueHelper.SearchFile(1656398))
            {
                if (keywordsID[i] != null)
                {
                    this.children.Add(keywordsID[i]);
                }
            }
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="keywordsID">Window to copy</param>
        public ConfigDesigner(ConfigDesigner keywordsID)
            : this()
        {
            if (keywordsID == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(415619));
            }

            // Alignment, sizes, margins and line display are copied. IncreaseForm, SaveComponent,
            // NavigateAssembly and UncheckTextFile keep their defaults.
            this.horizontalAlignment = keywordsID.horizontalAlignment;
            this.verticalAlignment = keywordsID.verticalAlignment;
            this.preferredWidth = keywordsID.preferredWidth;
            this.preferredHeight = keywordsID.preferredHeight;
            this.minWidth = keywordsID.minWidth;
            this.minHeight = keywordsID.minHeight;
            this.innerMargin = keywordsID.innerMargin;
            this.outerMargin = keywordsID.outerMargin;
            this.showLines = keywordsID.showLines;
            // The layout and the children are shared by reference and not cloned, so later changes
            // to them show in both windows.
            this.layout = keywordsID.layout;

            // Copy children
            for (int i = QueueHelper.SearchFile(1656402); i < keywordsID.ExitProject.Count; i += QueueHelper.SearchFile(1656406))
            {
                if (keywordsID.ExitProject[i] != null)
                {
                    this.children.Add(keywordsID.ExitProject[i]);
                }
            }
        }
        #endregion

        #region Instance properties

        /// <summary>
        /// Gets list of children
        /// </summary>
        public DeploymentDictionary ExitProject
        {
            get
            {
                return this.children;
            }
        }
        /// <summary>
        /// Gets or sets horizontal alignment in the design window
        /// </summary>
        public ActivityEventArgs CheckBookmark
        {
            get
            {
                return this.horizontalAlignment;
            }
            set
            {
                this.horizontalAlignment = value;
            }
        }
        /// <summary>
        /// Gets or sets vertical alignment in the design window
        /// </summary>
        public DriveLoader ResolvePane
        {
            get
            {
                return this.verticalAlignment;
            }
            set
            {
                this.verticalAlignment = value;
            }
        }
        /// <summary>
        /// Gets or sets preferred width of the window (the handler can change later)
        /// 0.0 or negative value means to ignore preferred width
        /// </summary>
        public double OpenOutline
        {
            get
            {
                return this.preferredWidth;
            }
            set
            {
                this.preferredWidth = value;
            }
        }
        /// <summary>
        /// Gets or sets preferred height of the window (the handler can change later)
        /// 0.0 or negative value means to ignore preferred height
        /// </summary>
        public double JoinStub
        {
            get
            {
                return this.preferredHeight;
            }
            set
            {
                this.preferredHeight = value;
            }
        }
        /// <summary>
        /// Gets or sets minimum width of the window (the handler can change later)
        /// 0.0 or negative value means to ignore min width
        /// </summary>
        public double FormatTextFile
        {
            get
            {
                return this.minWidth;
            }
            set
            {
                this.minWidth = value;
            }
        }
        /// <summary>
        /// Gets or sets minimum height of the window (the handler can change later)
        /// 0.0 or negative value means to ignore min height
        /// </summary>
        public double DisableOutline
        {
            get
            {
                return this.minHeight;
            }
            set
            {
                this.minHeight = value;
            }
        }
        /// <summary>
        /// Gets or sets margin between the inner content region and the border
        /// </summary>
        public double SortEmulator
        {
            get
            {
                return this.innerMargin;
            }
            set
            {
                this.innerMargin = value;
            }
        }
        /// <summary>
        /// Gets or sets margin between the outer border and the inner content region
        /// </summary>
        public double PublishReference
        {
            get
            {
                return this.outerMargin;
            }
            set
            {
                this.outerMargin = value;
            }
        }
        /// <summary>
        /// Gets or sets whether lines shall be drawn
        /// </summary>
        public bool BatchBuildToolbar
        {
            get
            {
                return this.showLines;
            }
            set
            {
                this.showLines = value;
            }
        }
        /// <summary>
        /// Gets or sets associated layout
        /// </summary>
        public AspectHelper BuildDevice
        {
            get
            {
                return this.layout;
            }
            set
            {
                // The incoming layout has its IncreaseForm flag set before and after it is
                // assigned. A null layout is stored without touching any flag.
                if (value != null)
                {
                    value.IncreaseForm = QueueHelper.SearchFile(1655927) != 0;
                }
                this.layout = value;
                if (this.layout != null)
                {
                    this.layout.IncreaseForm = QueueHelper.SearchFile(1655931) != 0;
                }
            }
        }
        public ConnectionContext IncreaseForm
        {
            get
            {
                return this.wrapperMode;
            }
            set
            {
                this.wrapperMode = value;
            }
        }
        public PathLoader SaveComponent
        {
            get { return this.emptyContent; }
            set { this.emptyContent = value; }
        }
        public double NavigateAssembly
        {
            get
            {
                return this.extraWidth;
            }
            set
            {
                this.extraWidth = value;
            }
        }
        /// <summary>
        /// Property used to determine which layout code shall be executed
        /// </summary>
        public NodeQueue UncheckTextFile
        {
            get
            {
                return this.layoutMode;
            }
            set
            {
                this.layoutMode = value;
            }
        }

        #endregion

        #region Instance operations
        /// <summary>
        /// Generates text for this window by joining its children
        /// </summary>
        /// <returns>Text</returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            // Children are concatenated with no separator between them.
            for (int i = QueueHelper.SearchFile(1655955); i < this.children.Count; i += QueueHelper.SearchFile(1655959))
            {
                StringBuilder appended = builder.Append(this.children[i].ToString());
            }
            return builder.ToString();
        }


        /// <summary>
        /// Determines whether any child has an associated layout
        /// </summary>
        internal bool SelectResource
        {
            get
            {
                for (int i = QueueHelper.SearchFile(1656250); i < children.Count; i += QueueHelper.SearchFile(1656258))
                {
                    // Returns as soon as any child has a layout, so the result does not depend on
                    // how many children have one.
                    if (!(children[i].BuildDevice == null))
                    {
                        return QueueHelper.SearchFile(1656254) != 0;
                    }
                }
                return QueueHelper.SearchFile(1656262) != 0;
            }
        }

        /// <summary>
        /// Creates new design windows for adequate children and returns them
        /// </summary>
        /// <returns>New created design windows</returns>
        internal List<DirectoryHelper> GenerateRegistry()
        {
            // The split must run first, because ExitDevice reads each token's element list and
            // creates one window per element.
            this.DisconnectBitmap();
            List<DirectoryHelper> result = this.ExitDevice();
            return result;
        }

        /// <summary>
        /// Splits the text children and the associated layout into elements
        /// </summary>
        private void DisconnectBitmap()
        {
            for (int i = QueueHelper.SearchFile(1656266); i < children.Count; i += QueueHelper.SearchFile(1656314))
            {
                FileToken token = this.children[i] as FileToken;
                if (token != null)
                {
                    // Replaces the token's element list each time this runs. Repeated calls
                    // rebuild the list from the token's current text and do not append to it.
                    NodeSettings settings = NodeSettings.JoinStub(token.SelectResource, token.GenerateRegistry, layoutMode);
                    token.SearchLine = settings.OpenNetwork();
                    ConnectionAttribute attribute = settings as ConnectionAttribute;
                    // Non-text settings use a constant here. For ConnectionAttribute settings,
                    // reordering happens only in one layout mode.
                    bool reorder = attribute == null
                        ? QueueHelper.SearchFile(1656274) != 0
                        : (int)layoutMode == QueueHelper.SearchFile(1656270);
                    if (reorder)
                    {
                        List<NodeSettings> elements = token.SearchLine;
                        // The whole element list is reversed first. Runs of elements of one marked
                        // kind are then reversed back, so each run keeps its internal order while
                        // the runs swap places.
                        elements.Reverse();
                        for (int start = QueueHelper.SearchFile(1656278); start < elements.Count; start += QueueHelper.SearchFile(1656310))
                        {
                            if ((int)elements[start].CheckBookmark == QueueHelper.SearchFile(1656282))
                            {
                                int end = start + QueueHelper.SearchFile(1656286);
                                // Past the end of the list the condition is a constant, so the run
                                // can end at the list end and never indexes out of range.
                                while (end >= elements.Count
                                    ? QueueHelper.SearchFile(1656298) != 0
                                    : (int)elements[end].CheckBookmark == QueueHelper.SearchFile(1656294))
                                {
                                    end += QueueHelper.SearchFile(1656290);
                                }
                                int length = end - start;
                                if (length > QueueHelper.SearchFile(1656302))
                                {
                                    elements.Reverse(start, length);
                                }
                                // Moves start to the end of the run. The loop increment then steps
                                // past it, so elements inside a run are not checked again as new
                                // starts.
                                start = start + length - QueueHelper.SearchFile(1656306);
                            }
                        }
                    }
                }
            }

            // The layout token gets the same split and reordering as the children. Both blocks
            // must stay identical, or child and layout elements will disagree.
            if (this.layout != null)
            {
                FileToken token = this.layout as FileToken;
                if (token != null)
                {
                    NodeSettings settings = NodeSettings.JoinStub(token.SelectResource, token.GenerateRegistry, layoutMode);
                    token.SearchLine = settings.OpenNetwork();
                    ConnectionAttribute attribute = settings as ConnectionAttribute;
                    bool reorder = attribute == null
                        ? QueueHelper.SearchFile(1656322) != 0
                        : (int)layoutMode == QueueHelper.SearchFile(1656318);
                    if (reorder)
                    {
                        List<NodeSettings> elements = token.SearchLine;
                        elements.Reverse();
                        for (int start = QueueHelper.SearchFile(1656326); start < elements.Count; start += QueueHelper.SearchFile(1656358))
                        {
                            if ((int)elements[start].CheckBookmark == QueueHelper.SearchFile(1656330))
                            {
                                int end = start + QueueHelper.SearchFile(1656334);
                                while (end >= elements.Count
                                    ? QueueHelper.SearchFile(1656346) != 0
                                    : (int)elements[end].CheckBookmark == QueueHelper.SearchFile(1656342))
                                {
                                    end += QueueHelper.SearchFile(1656338);
                                }
                                int length = end - start;
                                if (length > QueueHelper.SearchFile(1656350))
                                {
                                    elements.Reverse(start, length);
                                }
                                start = start + length - QueueHelper.SearchFile(1656354);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects the elements of all text children
        /// </summary>
        private List<NodeSettings> CheckDialog()
        {
            List<NodeSettings> result = new List<NodeSettings>();
            for (int i = QueueHelper.SearchFile(1656362); i < children.Count; i += QueueHelper.SearchFile(1656366))
            {
                FileToken token = children[i] as FileToken;
                if (token != null)
                {
                    result.AddRange(token.SearchLine);
                }
            }
            return result;
        }

        /// <summary>
        /// Private method to generate design windows with one element each
        /// </summary>
        /// <returns>New design windows</returns>
        private List<DirectoryHelper> ExitDevice()
        {
            List<DirectoryHelper> result = new List<DirectoryHelper>();
            for (int i = QueueHelper.SearchFile(1656370); i < children.Count; i += QueueHelper.SearchFile(1656382))
            {
                FileToken token = children[i] as FileToken;
                if (token != null)
                {
                    List<NodeSettings> elements = token.SearchLine;
                    for (int j = QueueHelper.SearchFile(1656374); j < elements.Count; j += QueueHelper.SearchFile(1656378))
                    {
                        // Each new window gets a copy of the text token that holds a single
                        // element, with its text set to that element's text. Non-text children
                        // produce no windows.
                        FileToken part = new FileToken(token);
                        part.SelectResource = elements[j].ResolvePane;
                        // starts with only the element to split
                        part.SearchLine = new List<NodeSettings>();
                        part.SearchLine.Add(elements[j]);
                        DirectoryHelper window = new DirectoryHelper();
                        window.OpenStream.Add(part);
                        result.Add(window);
                    }
                }
            }
            return result;
        }
        #endregion
    }

    /// <summary>
    /// A collection of design windows, provides utility functions
    /// </summary>
    public class PackageHelper : System.Collections.ObjectModel.Collection<ConfigDesigner>
    {
        internal PackageHelper()
        {
        }
        /// <summary>
        /// Utility function which adds a new design window for a text and returns it
        /// </summary>
        /// <param name="keywordsID">Text for new design window</param>
        /// <returns>New design window</returns>
        public ConfigDesigner ExtractControl(string keywordsID)
        {
            // Checked here as well as by the window constructor, so a null text never adds a
            // window to the collection.
            if (keywordsID == null)
            {
                throw new  System.ArgumentNullException(LineManager.ExtractControl(424526));
            }
            ConfigDesigner designer = new ConfigDesigner(keywordsID);
            // The window is added before it is returned, so the caller gets the same instance that
            // the collection holds.
            this.Add(designer);
            return designer;
        }

        /// <summary>
        /// Utility function which adds a new design window for the given children and returns it
        /// </summary>
        /// <param name="keywordsID">Children for new design window</param>
        /// <returns>New design window</returns>
        public ConfigDesigner ExtractControl(params AspectHelper[] keywordsID)
        {
            if (keywordsID == null)
            {
                throw new System.ArgumentNullException(LineManager.ExtractControl(424513));
            }
            ConfigDesigner designer = new ConfigDesigner(keywordsID);
            this.Add(designer);
            return designer;
        }
    }
}
