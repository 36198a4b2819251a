/*
 * Holds three parts in BuildAssistant: a DeploymentInvoker under cancelCache, a FunctionTree under
 * nextWindow whose first item carries packet bytes and a product name, and an optional template
 * under filterHandle of the outputEnabled dictionary. The public constructor creates the first
 * two, while the dictionary constructor rebuilds them from stored entries and sets isLoading when
 * no look exists. FormatRegistry uses isLoading to choose between drawing a new look from the
 * template and refreshing the existing look's bounds. CleanPackage sets isLoading before calling
 * it so a changed template is redrawn.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ServerLayout : AssistantConverter
    {
        private DeploymentInvoker _process;
        private FunctionTree _outline;
        /// <summary>
        /// Template drawn by FormatRegistry; CleanPackage keeps it in step with the filterHandle
        /// entry.
        /// </summary>
        private RegistryType _category;
        #region Public Members
        public ServerLayout() : base()
        {
            _category = null;
            BuildAssistant[AspectSettings.logDisposed] = AspectSettings.parentPropStore;
            category = VectorToken.Created;

            _outline = new FunctionTree();
            BuildAssistant[AspectSettings.nextWindow] = _outline.RebuildToolbar;

            _process = new DeploymentInvoker();
            BuildAssistant[AspectSettings.cancelCache] = _process.RebuildToolbar;

        }
        /// <summary>
        /// After loading, _process is always non-null: a missing cancelCache gets a new
        /// DeploymentInvoker written back, while _outline stays null when nextWindow is absent.
        /// </summary>
        internal ServerLayout(PdfDictionary dictionary) : base(dictionary, true)
        {
            category = VectorToken.Loaded;
            PdfDictionary outlineTokt = BuildAssistant[AspectSettings.cancelCache] as PdfDictionary;
            if (outlineTokt != null)
            {
                _process = new DeploymentInvoker(outlineTokt);
            }
            else
            {
                _process = new DeploymentInvoker();
                BuildAssistant[AspectSettings.cancelCache] = _process.RebuildToolbar;
            }
            PdfDictionary categoryout = BuildAssistant[AspectSettings.nextWindow] as PdfDictionary;
            if (categoryout != null)
            {
                _outline = new FunctionTree(categoryout);
            }
            PdfDictionary filtertoken = BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
            if (filtertoken != null)
            {
                ViewEditor category = filtertoken[AspectSettings.filterHandle] as ViewEditor;
                if (category != null)
                {
                    _category = new RegistryType(category);
                }
            }
            // Without a stored look isLoading is set, so the next FormatRegistry builds it from the
            // template; a stored look is kept and only its bounds are refreshed.
            if (parentMapping == null)
            {
                isLoading = true;
            }
        }

        /// <summary>
        /// The internal setter keeps cancelCache in step and clears it when set to null.
        /// </summary>
        public DeploymentInvoker CloseActivator
        {
            get {
                return _process;
            }
            internal set {
                _process = value;
                BuildAssistant[AspectSettings.cancelCache ] = _process != null ? _process.RebuildToolbar : null;
            }
        }
        /// <summary>
        /// Unlike CloseActivator, setting this does not update the nextWindow entry.
        /// </summary>
        public FunctionTree FormatIcon 
        {
            get { 
                return _outline; 
            }
            internal set { 
                _outline = value; 
            }
        }
        /// <summary>
        /// Returns the first item's bytes only when the tree has at least one item and that item's
        /// FindCondition.ToggleAssistant is non-null; otherwise null.
        /// </summary>
        public byte[] CloseSelection
        {
            get { 
                byte[] categoryout = null;
                if (_outline != null && _outline.ToggleAssistant != null && _outline.ToggleAssistant.Count > 0 && _outline.ToggleAssistant[0].FindCondition.ToggleAssistant != null)
                {
                    categoryout = _outline.ToggleAssistant[0].FindCondition.ToggleAssistant.RebuildToolbar.SearchFile;
                }
                return categoryout; 
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("packetData", "Must be non-null");
                }
                // The tree is created and registered under nextWindow on demand; its first item is
                // then added or replaced by a new File named "rdf:RDF".
                if (_outline == null)
                {
                    _outline = new FunctionTree();
                    BuildAssistant[AspectSettings.nextWindow] = _outline.RebuildToolbar;
                }
                File subOutline = new File("rdf:RDF", value);
                if (_outline.ToggleAssistant == null || _outline.ToggleAssistant.Count == 0)
                {
                    _outline.ToggleAssistant = new PackageQueue();
                    _outline.ToggleAssistant.Add(subOutline);
                }
                else
                {
                    _outline.ToggleAssistant[0] = new File("rdf:RDF", value);
                }
                // Each set appends a FormSerializer, adds an AddinAttribute under the first
                // FormSerializer, and links that first one's first entry to item 0, so repeated
                // sets grow both lists.
                _outline.ToggleDialog.Add(new FormSerializer());
                _outline.ToggleDialog[0].ToggleDialog.Add(new AddinAttribute());
                _outline.ToggleDialog[0].ToggleDialog[0].BuildFile = _outline.ToggleAssistant[0];
            }
        }
        /// <summary>
        /// Null or empty throws; only the file-name part is kept, e.g. "dir/app.exe" becomes
        /// "app.exe", written to both FindCondition.RebuildToolbar and ProcessOutline of the first
        /// item, which must already exist.
        /// </summary>
        public string TestProject 
        {
            get { 
                string categoryout = "";
                if (_outline != null && _outline.ToggleAssistant != null && _outline.ToggleAssistant.Count > 0 && _outline.ToggleAssistant[0].FindCondition != null && _outline.ToggleAssistant[0].FindCondition.ToggleAssistant != null)
                {
                    categoryout = _outline.ToggleAssistant[0].FindCondition.RebuildToolbar;
                }          
                return categoryout;
            }
            set 
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new System.ArgumentNullException("productId", "Must be non-null but can be empty");
                }
                _outline.ToggleAssistant[0].FindCondition.RebuildToolbar = System.IO.Path.GetFileName(value);
                _outline.ToggleAssistant[0].ProcessOutline = System.IO.Path.GetFileName(value);
            }
        }
        /// <summary>
        /// Returns None without a process or its ToggleDialog; the setter first creates and
        /// registers a process when none exists.
        /// </summary>
        public FileDictionary SavePackage
        {
            get {
                FileDictionary categoryout = FileDictionary.None;
                if (_process != null && _process.ToggleDialog != null)
                {
                    categoryout = _process.ToggleDialog.RebuildToolbar;
                }
                return categoryout;
            }
            set {
                if (_process == null)
                {
                    _process = new DeploymentInvoker();
                    BuildAssistant[AspectSettings.cancelCache ] = _process.RebuildToolbar;
                }
                _process.ToggleDialog.RebuildToolbar = value;
            }
        }
        /// <summary>
        /// Returns None without a process; the setter creates and registers one on demand, as
        /// SavePackage does.
        /// </summary>
        public SolutionFactory DisconnectOutline
        {
            get {
                SolutionFactory categoryout = SolutionFactory.None;
                if (_process != null)
                {
                    categoryout = _process.ToggleAssistant.SearchFile;
                }
                return categoryout;
            }
            set {
                if (_process == null)
                {
                    _process = new DeploymentInvoker();
                    BuildAssistant[AspectSettings.cancelCache] = _process.RebuildToolbar;
                }
                _process.ToggleAssistant.SearchFile = value;
            }
        }
        /// <summary>
        /// On a change, writes the template's look under outputEnabled/filterHandle, creating the
        /// dictionary if needed; on null it clears that key and drops the dictionary once
        /// PublishImage is zero. It then sets isLoading so FormatRegistry redraws.
        /// </summary>
        public RegistryType CleanPackage
        {
            get { return _category; }
            set {
                if (_category != value)
                {
                    _category = value;
                    if (_category != null)
                    {
                        PdfDictionary filtertoken = BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
                        if (filtertoken == null)
                        {
                            filtertoken = new PdfDictionary();
                            BuildAssistant[AspectSettings.outputEnabled] = filtertoken;
                        }
                        filtertoken[AspectSettings.filterHandle] = _category.GenerateView;
                    }
                    else
                    {
                        PdfDictionary filtertoken = BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
                        if (filtertoken != null)
                        {
                            filtertoken[AspectSettings.filterHandle] = null;
                            if (filtertoken.PublishImage == 0)
                            {
                                BuildAssistant[AspectSettings.outputEnabled] = null;
                            }
                        }
                    }
                    isLoading = true;
                    FormatRegistry(false);
                }
            }
        
        }
        #endregion
        #region Protected/Internal Members

        /// <summary>
        /// With isLoading set, the look is drawn from the template at the page size taken from
        /// SelectFile, or from ClearDisk when there is no SelectFile; without a template the look
        /// is removed.
        /// </summary>
        internal override void FormatRegistry(bool force)
        {
            if (isLoading)
            {
                if (_category != null)
                {
                    double x = 0;
                    double y = 0;

                    // Page size comes from SelectFile, else ClearDisk, else stays 0 by 0.
                    if (SelectFile != null)
                    {
                        x = SelectFile.DeployEditor;
                        y = SelectFile.LoadOutline;
                    }
                    else if (ClearDisk != null)
                    {
                        x = ClearDisk.BuildFile;
                        y = ClearDisk.DeleteDomain;
                    }
                    LineEditor docsPathquery = new LineEditor(x, y);
                    // The template is drawn at the origin over the new LineEditor's full
                    // ToggleMenu by LoadConnection area, and the result replaces RemoveFile.
                    docsPathquery.InsertActivity.JoinEmulator(_category, 0, 0, docsPathquery.ToggleMenu, docsPathquery.LoadConnection);
                    RemoveFile = docsPathquery;
                }
                else
                {
                    RemoveFile = null;
                }
            }
            else
            {
                // Otherwise only the drawn bounds of the existing look are refreshed; this needs
                // parentMapping to be non-null.
                PdfArray categoryout = RemovePage();
                parentMapping.GenerateView[AspectSettings.lineList] = categoryout;

            }
        }
        #endregion

    }
}
