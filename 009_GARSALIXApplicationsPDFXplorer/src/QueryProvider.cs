/*
 * Keeps an object's state in PdfDictionary entries under BuildAssistant and draws content for it.
 * StreamOptions mirrors four cached values in nested sub-dictionaries. Its setters write or clear
 * their entries, create a sub-dictionary on demand and drop it once its PublishImage is zero.
 * DeleteIcon reads those entries back into the fields. Several setters then call
 * FormatRegistry(true), which sizes RemoveFile from SelectFile, stores RemovePage's bounds in
 * parentMapping and calls OpenVector. ConditionHelper seeds a new dictionary with fixed defaults
 * and draws its JoinAction and HideWindow content into a given LineEditor, returning the margins
 * it used.
 */
using FilterActivator = GARSALIX.Applications.PDFXplorer.IconSite;
using System.IO;
namespace GARSALIX.Applications.PDFXplorer
{
    #region Paths and Templates

    #region StreamOptions
    public partial class StreamOptions : GroupQueue
    {
        /// <summary>
        /// activePropStore and rootVariable wrap the querySet and generatorHeader entries of the
        /// previousNames sub-dictionary; they change through UnregisterMenu and NavigateProcess and
        /// are rebuilt by DeleteIcon.
        /// </summary>
        private LineEditor activePropStore;
        private LineEditor rootVariable;
        /// <summary>
        /// Mirrors the filterHandle entry of the outputEnabled sub-dictionary; OrderStub divides by
        /// its ToggleMenu and LoadConnection.
        /// </summary>
        private RegistryType versionMap;
        /// <summary>
        /// Held only in memory: no setter writes it to the dictionary and DeleteIcon does not
        /// restore it.
        /// </summary>
        private AssistantEditor pathCollection;
        public StreamOptions() : base() { this.JoinAction = ConditionContext.EnableBookmark; }
        /// <summary>
        /// Wraps an existing dictionary and sets no defaults, unlike the public constructor.
        /// </summary>
        internal StreamOptions(PdfDictionary keywordsID, bool windowAvailable)
            : base(keywordsID, windowAvailable) { }

        /// <summary>
        /// Null whenever UnregisterActivator is not a ViewTable, because of the as-cast.
        /// </summary>
        internal ViewTable PublishMethod { get { return this.UnregisterActivator as ViewTable; } }
        public LineEditor UnregisterMenu
        {
            get { return this.activePropStore; }
            set
            {
                // Assigning the same object again skips all dictionary work.
                if (this.activePropStore != value)
                {
                    this.activePropStore = value;
                    if (this.activePropStore != null)
                    {
                        // previousNames is created lazily, so a missing sub-dictionary is normal
                        // before the first assignment.
                        PdfDictionary conn = this.BuildAssistant[AspectSettings.previousNames] as PdfDictionary;
                        if (conn == null)
                        {
                            conn = new PdfDictionary();
                            this.BuildAssistant[AspectSettings.previousNames] = conn;
                        }
                        conn[AspectSettings.querySet] = this.activePropStore.GenerateView;
                    }
                    else
                    {
                        PdfDictionary conn = this.BuildAssistant[AspectSettings.previousNames] as PdfDictionary;
                        if (conn != null)
                        {
                            conn[AspectSettings.querySet] = null;
                            // Removes the sub-dictionary once PublishImage is zero, so no empty
                            // previousNames entry is left behind.
                            if (conn.PublishImage == 0) { this.BuildAssistant[AspectSettings.previousNames] = null; }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern as UnregisterMenu but under generatorHeader; both share one previousNames
        /// sub-dictionary, so clearing one leaves it in place while PublishImage is non-zero.
        /// </summary>
        public LineEditor NavigateProcess
        {
            get { return this.rootVariable; }
            set
            {
                if (this.rootVariable != value)
                {
                    this.rootVariable = value;
                    if (this.rootVariable != null)
                    {
                        PdfDictionary conn = this.BuildAssistant[AspectSettings.previousNames] as PdfDictionary;
                        if (conn == null)
                        {
                            conn = new PdfDictionary();
                            this.BuildAssistant[AspectSettings.previousNames] = conn;
                        }
                        conn[AspectSettings.generatorHeader] = this.rootVariable.GenerateView;
                    }
                    else
                    {
                        PdfDictionary conn = this.BuildAssistant[AspectSettings.previousNames] as PdfDictionary;
                        if (conn != null)
                        {
                            conn[AspectSettings.generatorHeader] = null;
                            if (conn.PublishImage == 0) { this.BuildAssistant[AspectSettings.previousNames] = null; }
                        }
                    }
                }
            }
        }
        public EmulatorList CleanGroup
        {
            get
            {
                // Left is the fallback when "state" is missing, empty or any text other than top,
                // bottom or right.
                EmulatorList state = EmulatorList.left;
                string stateName = this.BuildAssistant.BuildEmulator("state", string.Empty);
                switch (stateName)
                {
                    case "top": state = EmulatorList.up; break;
                    case "bottom": state = EmulatorList.down; break;
                    case "right": state = EmulatorList.right; break;
                }
                return state;
            }
            set
            {
                // Inverse of the getter; for example EmulatorList.down becomes
                // GroupEditor("state[bottom]") stored under wrapperID, and any unmatched value
                // maps to "left".
                string stateName = value == EmulatorList.up ? "top" : value == EmulatorList.down ? "bottom" : value == EmulatorList.right ? "right" : "left";
                this.BuildAssistant[AspectSettings.wrapperID] = new GroupEditor("state[" + stateName + "]");
            }
        }
        public string SortNetwork
        {
            get
            {
                // An empty string results both when outputEnabled is absent and when it has no
                // title.
                string memberID = "";
                PdfDictionary conn = this.BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
                if (conn != null) { memberID = conn.BuildEmulator("title", string.Empty); }
                return memberID;
            }
            set
            {
                // Null or empty text clears the lineEnabled entry instead of storing an empty
                // value.
                if (!string.IsNullOrEmpty(value))
                {
                    PdfDictionary conn = this.BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
                    if (conn == null)
                    {
                        conn = new PdfDictionary();
                        this.BuildAssistant[AspectSettings.outputEnabled] = conn;
                    }
                    conn[AspectSettings.lineEnabled] = new SolutionService(value);
                }
                else
                {
                    PdfDictionary conn = this.BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
                    if (conn != null)
                    {
                        conn[AspectSettings.lineEnabled] = null;
                        if (conn.PublishImage == 0) { this.BuildAssistant[AspectSettings.outputEnabled] = null; }
                    }
                }
                // Runs on every assignment, even when the title is unchanged.
                this.FormatRegistry(true);
            }
        }
        public RegistryType IncreasePage
        {
            get { return this.versionMap; }
            set
            {
                if (this.versionMap != value)
                {
                    this.versionMap = value;
                    if (this.versionMap != null)
                    {
                        // A size that was set through ReduceDrive and is not zero in both
                        // RebuildToolbar and SearchFile is kept; otherwise it is seeded from
                        // versionMap's ToggleMenu and LoadConnection.
                        if (this.pathCollection == null || (this.pathCollection.RebuildToolbar == 0 && this.pathCollection.SearchFile == 0))
                        { this.pathCollection = new AssistantEditor(this.versionMap.ToggleMenu, this.versionMap.LoadConnection); }
                        PdfDictionary conn = this.BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
                        if (conn == null)
                        {
                            conn = new PdfDictionary();
                            this.BuildAssistant[AspectSettings.outputEnabled] = conn;
                        }
                        conn[AspectSettings.filterHandle] = value.GenerateView;
                    }
                    else
                    {
                        PdfDictionary conn = this.BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
                        if (conn != null)
                        {
                            conn[AspectSettings.filterHandle] = null;
                            if (conn.PublishImage == 0) { this.BuildAssistant[AspectSettings.outputEnabled] = null; }
                        }
                    }
                    // Reached only when the value actually changed.
                    this.FormatRegistry(true);
                }
            }
        }
        /// <summary>
        /// Changing this re-runs FormatRegistry; IncreasePage may replace it when its two
        /// components are both zero.
        /// </summary>
        public AssistantEditor ReduceDrive
        {
            get { return this.pathCollection; }
            set
            {
                if (this.pathCollection != value)
                {
                    this.pathCollection = value;
                    this.FormatRegistry(true);
                }
            }
        }
        public IconAttribute HideClient
        {
            get
            {
                // Up is returned when there is no outputEnabled sub-dictionary; otherwise the
                // "value" number, defaulting to 0, is cast to the enum.
                IconAttribute range = IconAttribute.up;
                PdfDictionary conn = this.BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
                if (conn != null) { range = (IconAttribute)conn.ToggleMemory("value", 0); }
                return range;
            }
            set
            {
                // Compares with the getter, so assigning the stored value skips both the write and
                // FormatRegistry.
                if (this.HideClient != value)
                {
                    PdfDictionary conn = this.BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
                    if (conn == null)
                    {
                        conn = new PdfDictionary();
                        this.BuildAssistant[AspectSettings.outputEnabled] = conn;
                    }
                    // The enum is kept as a PdfNumber through an int cast, e.g. an enum value of 2
                    // is stored as 2.0.
                    conn[AspectSettings.previousAddress] = new PdfNumber((double)((int)value));
                    this.FormatRegistry(true);
                }
            }
        }
        public ActivityEventArgs PublishSymbol
        {
            // Reads the "margin" number with 0 as the default and casts it to the enum.
            get { return (ActivityEventArgs)this.BuildAssistant.ToggleMemory("margin", 0); }
            set
            {
                if (value != this.PublishSymbol)
                {
                    this.BuildAssistant[AspectSettings.rootUrl] = new PdfNumber((double)((int)value));
                    this.FormatRegistry(true);
                }
            }
        }

        /// <summary>
        /// Runs the base first, then refills the cached fields straight from the dictionary;
        /// assigning fields instead of properties avoids writing back or calling FormatRegistry.
        /// Missing entries, or entries that are not ViewEditor, leave the field as it was.
        /// </summary>
        internal override void DeleteIcon()
        {
            base.DeleteIcon();
            PdfDictionary conn = this.BuildAssistant[AspectSettings.previousNames] as PdfDictionary;
            if (conn != null)
            {
                ViewEditor data = conn[AspectSettings.containerDisposed] as ViewEditor;
                if (data != null) { this.parentMapping = new LineEditor(data); }
                data = conn[AspectSettings.querySet] as ViewEditor;
                if (data != null) { this.activePropStore = new LineEditor(data); }
                data = conn[AspectSettings.generatorHeader] as ViewEditor;
                if (data != null) { this.rootVariable = new LineEditor(data); }
            }
            conn = this.BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
            if (conn != null)
            {
                ViewEditor data = conn[AspectSettings.filterHandle] as ViewEditor;
                if (data != null) { this.versionMap = new RegistryType(data); }
            }
        }

        /// <summary>
        /// Derives RemoveFile's size from SelectFile, builds it, and pushes the bounds from
        /// RemovePage into parentMapping's lineList entry before OpenVector applies "transform".
        /// </summary>
        internal override void FormatRegistry(bool keywordsID)
        {
            // Nothing is rebuilt while SelectFile.ListActivity is true.
            if (this.SelectFile.ListActivity) { return; }
            DomainDesigner path = this.SelectFile;
            int side = this.ClearFile;
            double h = path.DeployEditor;
            double v = path.LoadOutline;
            // For ClearFile 1, 2 or 3 the two sizes are exchanged; for example DeployEditor 100
            // and LoadOutline 20 with ClearFile 1 give LineEditor(20, 100).
            if (side == 1 || side == 2 || side == 3) { double t = h; h = v; v = t; }
            this.RemoveFile = new LineEditor(h, v);
            // BuildFile runs on the fresh editor before RemovePage is asked for bounds.
            this.RemoveFile.InsertActivity.BuildFile();
            PdfArray bounds = this.RemovePage();
            // parentMapping must already be set, since it is dereferenced without a null check.
            this.parentMapping.GenerateView[AspectSettings.lineList] = bounds;
            this.OpenVector(this.parentMapping, "transform");
        }

        /// <summary>
        /// Writes markup pieces and two numeric groups to the stream in a fixed order. The first
        /// group keeps 1, 0, 0, 1 and carries firstCategory and lastHandler last. The second puts
        /// size ratios in its first and fourth slots.
        /// </summary>
        private void OrderStub(Stream keywordsID, string windowAvailable, double firstCategory,
            double lastHandler, double previousLock, double uriSet)
        {
            PaneSerializer.SearchFile(keywordsID,
                @"<g stroke=""none"" fill=""currentColor"">");
            PaneSerializer.RebuildToolbar(keywordsID,
                1, 0, 0, 1, firstCategory, lastHandler);
            PaneSerializer.SearchFile(keywordsID, "</g>");
            // Requires versionMap to be set; with doubles a zero ToggleMenu or LoadConnection
            // yields infinity rather than an exception. Example: previousLock 50 over ToggleMenu
            // 25 gives 2.
            PaneSerializer.RebuildToolbar(keywordsID,
                previousLock / this.versionMap.ToggleMenu, 0, 0, uriSet / this.versionMap.LoadConnection, 0, 0);
            PaneSerializer.SearchFile(keywordsID, "</g>");
            PaneSerializer.SearchFile(keywordsID, windowAvailable + @"""/>");
            PaneSerializer.SearchFile(keywordsID, "</g>");
        }
    }
    #endregion

    #region ConditionHelper
    /// <summary>
    /// Dictionary-backed element that is seeded with fixed defaults and draws its own content and
    /// margins.
    /// </summary>
    public class ConditionHelper : TextFileProvider
    {
        /// <summary>
        /// Fills a new dictionary with constant entries; the same defaults are not applied when an
        /// existing dictionary is wrapped.
        /// </summary>
        public ConditionHelper() : base()
        {
            this.BuildAssistant[AspectSettings.dataCount] = AspectSettings.parentColor;
            this.BuildAssistant[AspectSettings.logDisposed] = AspectSettings.wrapper;
            this.BuildAssistant[AspectSettings.wrapperID] = AspectSettings.filterHandle;
            this.BuildAssistant[AspectSettings.keywordsEnabled] = AspectSettings.messageDisposed;
            this.BuildAssistant[AspectSettings.versionInitialized] = new PdfArray(new double[] { 0, 0 });
            this.BuildAssistant[AspectSettings.previousVersion] = new PdfNumber(225);
            // Builds previousNames → containerDisposed → reasonToken, the nesting
            // StreamOptions.DeleteIcon reads for parentMapping.
            PdfDictionary data = new PdfDictionary();
            data[AspectSettings.reasonToken] = PdfNull.CloseAssistant;
            PdfDictionary conn = new PdfDictionary();
            conn[AspectSettings.containerDisposed] = data;
            this.BuildAssistant[AspectSettings.previousNames] = conn;
            this.SearchMemory = new FileDesigner(FilterActivator.HandlerToggle, 38);
            // Same three values that LoadDeployment falls back to when a margin exists without
            // HideWindow.
            this.CloseDisk = new ConditionContext(211, 140, 223);
            this.SplitBookmark = new LineEditor(195, 195);
            this.DisableEmulator = new LineEditor(75, 45);
        }
        internal ConditionHelper(PdfDictionary keywordsID, bool windowAvailable)
            : base(keywordsID, windowAvailable) { }
        /// <summary>
        /// Draws nothing when JoinAction is null; otherwise it wraps JoinAction in a PathLoader and
        /// picks the call by FindDatabase.
        /// </summary>
        internal override void EnableSelection(LineEditor keywordsID)
        {
            MethodSerializer handler = this.JoinAction;
            if (handler != null)
            {
                PathLoader info = new PathLoader(handler);
                // FindDatabase 50 uses OpenOutline with fixed offsets 8.5 and 3.5; every other
                // value uses ExitProject at 0, 0. Both span the full editor size.
                if ((int)this.FindDatabase == 50)
                {
                    keywordsID.InsertActivity.OpenOutline(info, 8.5, 3.5,
                        keywordsID.ToggleMenu, keywordsID.LoadConnection);
                }
                else { keywordsID.InsertActivity.ExitProject(info, 0, 0, keywordsID.ToggleMenu, keywordsID.LoadConnection); }
            }
        }
        /// <summary>
        /// Returns left, top, right and bottom margins in that order, drawing a framed area when
        /// HideWindow or a non-zero AttachDirectory is present.
        /// </summary>
        internal override double[] LoadDeployment(LineEditor keywordsID, bool windowAvailable)
        {
            MethodSerializer handler = this.HideWindow;
            double margin = this.AttachDirectory;
            // A handler with no width still gets a margin of 1.
            if (margin == 0 && handler != null) { margin = 1; }
            // A width with no handler gets a default ConditionContext so the frame is still drawn.
            if (margin != 0 && handler == null) { handler = new ConditionContext(211, 140, 223); }
            // 3.5 on each side is returned only when nothing is drawn.
            double leftMargin = 3.5, topMargin = 3.5, rightMargin = 3.5, bottomMargin = 3.5;
            if (handler != null)
            {
                MenuItemInfo context = new MenuItemInfo(handler, margin);
                if ((int)this.FindDatabase == 50)
                {
                    // Example: margin 2 gives offsets 0.4 and about 0.286, with size ToggleMenu −
                    // 2 by LoadConnection − 2.
                    keywordsID.InsertActivity.OpenOutline(context,
                        margin / 5, margin / 7, keywordsID.ToggleMenu - margin, keywordsID.LoadConnection - margin);
                }
                else
                {
                    // Example: margin 1 gives offsets about 0.714 and 0.357 with size ToggleMenu −
                    // 1 by LoadConnection − 1.
                    keywordsID.InsertActivity.ExitProject(context,
                        margin / 1.4, margin / 2.8, keywordsID.ToggleMenu - margin, keywordsID.LoadConnection - margin);
                }
                // Once drawn, all four returned margins equal the width actually used, e.g. [1, 1,
                // 1, 1] in the defaulted case.
                leftMargin = topMargin = rightMargin = bottomMargin = margin;
            }
            return new double[] { leftMargin, topMargin, rightMargin, bottomMargin };
        }
    }
    #endregion

    #endregion//Paths and Templates
}
