/*
 * Holds the state for interpreting one content stream: it extends ContentStreamParser and keeps a
 * stack of per-state objects (captionDisposed, from the base) whose top entry every method here
 * reads or fills. The constructors replace that top entry, either with a fresh ConditionFactory or
 * with one built from a parent state, and copy caller-owned collections and flags into fields.
 * CheckPlugin and ResolvePackage turn a resource name into an object stored in one of two slots on
 * the top state, together with a default component array. Both use the driverAttached cache, so
 * each name is resolved once per instance. ReplaceFile builds a ServerType from a dictionary with
 * an optional matrix; FindDatabase, FormatControl and CloseAssistant walk an operand of byte
 * strings and numbers and move the top state's position; DisableEmulator and ToggleXmlFile reduce
 * a dictionary to a boolean.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class EditorDictionary : ContentStreamParser
    {
        #region Constants and Fields
        /// <summary>
        /// Set to a new Guid string in both constructors, so each instance gets a distinct id.
        /// </summary>
        string docId;
        double[] stackBoundaries;
        /// <summary>
        /// When this is null, DisableEmulator returns its default result without reading the
        /// dictionary it is given.
        /// </summary>
        PdfDictionary pathRequestor = null;
        ActivityContext stackSelector;
        TextFileInfo documentInfo;
        int updateStackNumber = 0;
        /// <summary>
        /// Both constructors create this as an empty stack.
        /// </summary>
        private Stack<bool> resourceChanges;
        /// <summary>
        /// Passed on unchanged to BitmapInvoker.DeleteEditor and ServerType.SaveComponent whenever
        /// this class builds objects from dictionaries.
        /// </summary>
        int respectEncryption;
        bool isCreator;
        bool isExemptFile;
        int fileSize;
        List<ImageList> fileLength;
        /// <summary>
        /// Reusable ConditionFactory objects; BatchBuildPciture pops from here before it allocates
        /// a new one.
        /// </summary>
        private Stack<ConditionFactory> conditionPool;
        private PathBuilder foreColorList;
        private PathBuilder secondaryOutline;
        protected OutlineLayout categoryCount;
        private IconInvoker documentCache;
        /// <summary>
        /// Cache keyed by resource name, shared by CheckPlugin and ResolvePackage: a name resolved
        /// for one slot returns the same object in the other. Null results are cached too, so a
        /// name that failed once is not looked up again.
        /// </summary>
        Dictionary<string, BitmapInvoker> driverAttached;
        Dictionary<string, object> detectData;
        /// <summary>
        /// Holds the caller's dictionary by reference; entries the caller adds later are visible
        /// here.
        /// </summary>
        Dictionary<long, object> resourceObjects;

        int surfaceCount;

        internal ViewManager windowMap;
        internal TemplateSite rootReason;
        internal ActionHelper wrapperInitialized;
        internal DeviceToken lineID;
        internal FormStack keywordsList;
        internal PageConverter captionPosition;
        internal FileSerializer propStoreInitialized;
        internal PackageResolver dataMap;
        internal DirectoryService activeLog;
        internal EmulatorFactory handlerEnabled;
        internal AssistantToken address;
        internal AssistantToken captionCache;
        internal DiskInfo nodeHeader;
        internal RegistryList lineCache;
        internal GroupScope nextCancel;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Builds a root state. The base gets a null first argument and the raw bytes, and the top
        /// stack entry becomes a new, empty ConditionFactory. Array size, counters, documentCache
        /// and isExemptFile all come from fixed QueueHelper values instead of a parent state.
        /// </summary>
        internal EditorDictionary(Dictionary<long, object> documentId, int fileSize, List<ImageList> datatable, byte[] bytes, ActivityContext keysStack, PdfDictionary lastUpdateOn, bool isCreator, int respectForeignKeys)
            : base(null, bytes)
        {
            this.docId = Guid.NewGuid().ToString();
            // Pop comes before Push so the entry the base constructor left on top is replaced, not
            // stacked beneath, and the depth stays the same. Stack.Pop throws
            // InvalidOperationException if the base left the stack empty.
            this.captionDisposed.Pop();
            this.captionDisposed.Push(new ConditionFactory());
            this.foreColorList = new PathBuilder();
            this.driverAttached = new Dictionary<string, BitmapInvoker>();
            this.detectData = new Dictionary<string, object>();
            this.resourceObjects = documentId;
            this.stackBoundaries = new double[QueueHelper.SearchFile(67469)];
            this.updateStackNumber = QueueHelper.SearchFile(67473);
            this.surfaceCount = QueueHelper.SearchFile(67477);
            this.documentCache = (IconInvoker)QueueHelper.SearchFile(67481);
            this.fileSize = fileSize;
            this.fileLength = datatable;
            this.stackSelector = keysStack;
            this.pathRequestor = lastUpdateOn;
            this.resourceChanges = new Stack<bool>();
            this.isExemptFile = QueueHelper.SearchFile(67485) != 0;
            this.isCreator = isCreator;
            this.conditionPool = new Stack<ConditionFactory>();
            this.respectEncryption = respectForeignKeys;
        }

        /// <summary>
        /// Builds a state derived from windowId. The base receives windowId, the top entry comes
        /// from BatchBuildPciture(windowId), and updateStackNumber and surfaceCount are copied from
        /// windowId.RemoveFile and windowId.FindDialog rather than set to fixed values.
        /// </summary>
        internal EditorDictionary(ConditionFactory windowId, Dictionary<long, object> lastState, int updateDocumentRequired, List<ImageList> datatable, byte[] bytes, ActivityContext lastEditCurrent, PdfDictionary lastUpdateOn, bool isCreator, int respectForeignKeys)
            : base(null, windowId, bytes)
        {
            // Must come before the Pop/Push below, because BatchBuildPciture reads
            // conditionPool.Count; with the field still null that call would throw.
            this.conditionPool = new Stack<ConditionFactory>();
            this.docId = Guid.NewGuid().ToString();
            this.captionDisposed.Pop();
            this.captionDisposed.Push(this.BatchBuildPciture(windowId));
            this.foreColorList = new PathBuilder();
            this.driverAttached = new Dictionary<string, BitmapInvoker>();
            this.detectData = new Dictionary<string, object>();
            this.resourceObjects = lastState;
            this.stackBoundaries = new double[QueueHelper.SearchFile(67489)];
            this.updateStackNumber = windowId.RemoveFile;
            this.surfaceCount = windowId.FindDialog;
            this.documentCache = (IconInvoker)QueueHelper.SearchFile(67493);
            this.fileSize = updateDocumentRequired;
            this.fileLength = datatable;
            this.stackSelector = lastEditCurrent;
            this.pathRequestor = lastUpdateOn;
            this.resourceChanges = new Stack<bool>();
            this.isExemptFile = QueueHelper.SearchFile(67497) != 0;
            this.isCreator = isCreator;
            this.respectEncryption = respectForeignKeys;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Reads and writes updateStackNumber, which the second constructor seeds from the parent's
        /// RemoveFile.
        /// </summary>
        internal int ClearDisk
        {
            get
            {
                return this.updateStackNumber;
            }
            set
            {
                this.updateStackNumber = value;
            }
        }

        /// <summary>
        /// Reads and writes surfaceCount. The second constructor seeds it from windowId.FindDialog,
        /// not from a property of the same name.
        /// </summary>
        internal int RemoveFile
        {
            get
            {
                return this.surfaceCount;
            }
            set
            {
                this.surfaceCount = value;
            }
        }

        /// <summary>
        /// categoryCount has no initializer in either constructor, so this returns null until
        /// something assigns it.
        /// </summary>
        internal OutlineLayout BatchBuildEditor
        {
            get
            {
                return this.categoryCount;
            }
            set
            {
                this.categoryCount = value;
            }
        }

        /// <summary>
        /// Starts as the cast QueueHelper value set in the constructor; a setter call replaces it
        /// for this instance only.
        /// </summary>
        internal IconInvoker CheckContext
        {
            get
            {
                return this.documentCache;
            }
            set
            {
                this.documentCache = value;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Returns a ConditionFactory initialized from windowId. If the pool's Count equals the
        /// value from QueueHelper.SearchFile(65813), a new instance is made; otherwise the top
        /// pooled one is popped. Either way NavigateTextFile(windowId) runs on it, so reused
        /// objects are refilled from windowId before they are returned.
        /// </summary>
        private ConditionFactory BatchBuildPciture(ConditionFactory windowId)
        {
            ConditionFactory fileReaderFilter;
            if (this.conditionPool.Count == QueueHelper.SearchFile(65813))
            {
                fileReaderFilter = new ConditionFactory();
            }
            else
            {
                fileReaderFilter = this.conditionPool.Pop();
            }

            fileReaderFilter.NavigateTextFile(windowId);
            return fileReaderFilter;
        }

        /// <summary>
        /// Forwards to foreColorList.DisableOutline; FindDatabase uses the same PathBuilder,
        /// calling SortEmulator.
        /// </summary>
        private void ProcessActivity()
        {
            this.foreColorList.DisableOutline();
        }

        public override void EnableSelection()
        {
        }

        /// <summary>
        /// Sets OrderTreeNode on the top state for the name windowId.EditPage. The order is: cache,
        /// then four fixed names that each get a fresh object, then a lookup through timerMap as
        /// FileManager. The switch then sets SaveConfig and a fresh default AllocateView according
        /// to the resolved object's ExitDevice.
        /// </summary>
        private void CheckPlugin(GroupEditor windowId)
        {
            MethodConverter maintenanceUtils = captionDisposed.Peek();
            // The cache is checked first, so a repeated name gets the same instance back,
            // including any state it carries, and the fixed-name and lookup branches are skipped.
            if (this.driverAttached.ContainsKey(windowId.EditPage))
            {
                maintenanceUtils.OrderTreeNode = this.driverAttached[windowId.EditPage];
            }
            else if (windowId.EditPage == LineManager.ExtractControl(15807))
            {
                maintenanceUtils.OrderTreeNode = new PaneContext();
            }
            else if (windowId.EditPage == LineManager.ExtractControl(15828))
            {
                maintenanceUtils.OrderTreeNode = new BookmarkFactory();
            }
            else if (windowId.EditPage == LineManager.ExtractControl(15784))
            {
                maintenanceUtils.OrderTreeNode = new GrayColorSpace();
            }
            else if (windowId.EditPage == LineManager.ExtractControl(15851))
            {
                maintenanceUtils.OrderTreeNode = new DomainLoader((MenuItemAttribute)null);
            }
            else
            {
                // Fallback for any other name. The result can be null, and in that case the switch
                // below is skipped entirely.
                PdfObject solutionInstance = (this.timerMap as FileManager).TestCondition(windowId);
                maintenanceUtils.OrderTreeNode = BitmapInvoker.DeleteEditor(solutionInstance, this.respectEncryption);
            }

            if (maintenanceUtils.OrderTreeNode != null)
            {
                switch (maintenanceUtils.OrderTreeNode.ExitDevice)
                {
                    // Both kinds share the same name and a zeroed component array whose length
                    // comes from QueueHelper.
                    case StoreStream.TriggerDropdown:
                    case StoreStream.LogoutForm:
                        maintenanceUtils.SaveConfig = LineManager.ExtractControl(15807);
                        maintenanceUtils.AllocateView = new double[QueueHelper.SearchFile(66953)];
                        break;
                    case StoreStream.ClosestConverter:
                        maintenanceUtils.SaveConfig = LineManager.ExtractControl(15828);
                        // Element values default to 0.0 in C#, so only the one index written on
                        // the next line differs from zero.
                        double[] grayComponents = new double[QueueHelper.SearchFile(66957)];
                        grayComponents[QueueHelper.SearchFile(66961)] = QueueHelper.ToggleAssistant(66965);
                        maintenanceUtils.AllocateView = grayComponents;
                        break;
                    case StoreStream.ReasonContext:
                    case StoreStream.NavigateproviderHandler:
                        maintenanceUtils.SaveConfig = LineManager.ExtractControl(15784);
                        maintenanceUtils.AllocateView = new double[QueueHelper.SearchFile(66973)];
                        break;
                    // This kind only calls IncreaseForm on the object; SaveConfig and AllocateView
                    // keep whatever values the top state already had.
                    case StoreStream.OrderOverlay:
                        (maintenanceUtils.OrderTreeNode as ActivityOptions).IncreaseForm();
                        break;
                    // The array is chosen by the inner ToggleMenu.ExitDevice, compared as an int.
                    // If none of the three values match, AllocateView keeps its previous value,
                    // and SaveConfig is not touched in any branch of this case.
                    case StoreStream.NavigatereasonController:
                        var shadingObject = maintenanceUtils.OrderTreeNode as ToolboxResolver;
                        if ((int)shadingObject.ToggleMenu.ExitDevice == QueueHelper.SearchFile(66977))
                        {
                            maintenanceUtils.AllocateView = new double[QueueHelper.SearchFile(66981)];
                        }
                        else if ((int)shadingObject.ToggleMenu.ExitDevice == QueueHelper.SearchFile(66985))
                        {
                            double[] baseComponents = new double[QueueHelper.SearchFile(66989)];
                            baseComponents[QueueHelper.SearchFile(66993)] = QueueHelper.ToggleAssistant(66997);
                            maintenanceUtils.AllocateView = baseComponents;
                        }
                        else if ((int)shadingObject.ToggleMenu.ExitDevice == QueueHelper.SearchFile(67005))
                        {
                            maintenanceUtils.AllocateView = new double[QueueHelper.SearchFile(67009)];
                        }

                        break;
                }
            }

            // Written on every call, cache hit or not, and even when the result is null; this is
            // what makes later calls for the same name take the first branch.
            this.driverAttached[windowId.EditPage] = maintenanceUtils.OrderTreeNode;
        }

        /// <summary>
        /// Does the same as CheckPlugin but fills AttachToolbox, TestNetwork and RegisterConfig,
        /// and tests the ExtractControl(15851) name before the other fixed names rather than last.
        /// It shares the driverAttached cache, so the object stored for a name by either method is
        /// reused by both.
        /// </summary>
        private void ResolvePackage(GroupEditor windowId)
        {
            MethodConverter bundleMonitor = captionDisposed.Peek();
            if (this.driverAttached.ContainsKey(windowId.EditPage))
            {
                bundleMonitor.AttachToolbox = this.driverAttached[windowId.EditPage];
            }
            else if (windowId.EditPage == LineManager.ExtractControl(15851))
            {
                bundleMonitor.AttachToolbox = new DomainLoader((MenuItemAttribute)null);
            }
            else if (windowId.EditPage == LineManager.ExtractControl(15807))
            {
                bundleMonitor.AttachToolbox = new PaneContext();
            }
            else if (windowId.EditPage == LineManager.ExtractControl(15828))
            {
                bundleMonitor.AttachToolbox = new BookmarkFactory();
            }
            else if (windowId.EditPage == LineManager.ExtractControl(15784))
            {
                bundleMonitor.AttachToolbox = new GrayColorSpace();
            }
            else
            {
                // The result can be null; the switch below is then skipped and null is cached for
                // the name.
                PdfObject solutionInstance = (this.timerMap as FileManager).TestCondition(windowId);
                bundleMonitor.AttachToolbox = BitmapInvoker.DeleteEditor(solutionInstance, this.respectEncryption);
            }

            if (bundleMonitor.AttachToolbox != null)
            {
                switch (bundleMonitor.AttachToolbox.ExitDevice)
                {
                    case StoreStream.TriggerDropdown:
                    case StoreStream.LogoutForm:
                        bundleMonitor.TestNetwork = LineManager.ExtractControl(15807);
                        bundleMonitor.RegisterConfig = new double[QueueHelper.SearchFile(67017)];
                        break;
                    case StoreStream.ClosestConverter:
                        bundleMonitor.TestNetwork = LineManager.ExtractControl(15828);
                        // As in CheckPlugin, every element except the one written next keeps its
                        // default of 0.0.
                        double[] grayComponents = new double[QueueHelper.SearchFile(67021)];
                        grayComponents[QueueHelper.SearchFile(67025)] = QueueHelper.ToggleAssistant(67029);
                        bundleMonitor.RegisterConfig = grayComponents;
                        break;
                    case StoreStream.ReasonContext:
                    case StoreStream.NavigateproviderHandler:
                        bundleMonitor.TestNetwork = LineManager.ExtractControl(15784);
                        bundleMonitor.RegisterConfig = new double[QueueHelper.SearchFile(67037)];
                        break;
                    // Only IncreaseForm is called here; TestNetwork and RegisterConfig keep their
                    // earlier values.
                    case StoreStream.OrderOverlay:
                        (bundleMonitor.AttachToolbox as ActivityOptions).IncreaseForm();
                        break;
                    // If the inner ExitDevice matches none of the three values, RegisterConfig is
                    // left unchanged.
                    case StoreStream.NavigatereasonController:
                        var shadingObject = bundleMonitor.AttachToolbox as ToolboxResolver;
                        if ((int)shadingObject.ToggleMenu.ExitDevice == QueueHelper.SearchFile(67041))
                        {
                            bundleMonitor.RegisterConfig = new double[QueueHelper.SearchFile(67045)];
                        }
                        else if ((int)shadingObject.ToggleMenu.ExitDevice == QueueHelper.SearchFile(67049))
                        {
                            double[] baseComponents = new double[QueueHelper.SearchFile(67053)];
                            baseComponents[QueueHelper.SearchFile(67057)] = QueueHelper.ToggleAssistant(67061);
                            bundleMonitor.RegisterConfig = baseComponents;
                        }
                        else if ((int)shadingObject.ToggleMenu.ExitDevice == QueueHelper.SearchFile(67069))
                        {
                            bundleMonitor.RegisterConfig = new double[QueueHelper.SearchFile(67073)];
                        }

                        break;
                }
            }

            // Stored even when null, so the lookup for this name is not repeated.
            this.driverAttached[windowId.EditPage] = bundleMonitor.AttachToolbox;
        }

        /// <summary>
        /// Looks up the dictionary for lastState through timerMap as FileManager and passes it to
        /// the dictionary overload, so both entry points share one way of building the result.
        /// </summary>
        private ServerType ReplaceFile(MethodConverter windowId, GroupEditor lastState)
        {
            PdfDictionary localObject = (this.timerMap as FileManager).DisposeDockingPane(lastState);
            return this.ReplaceFile(windowId, localObject);
        }

        /// <summary>
        /// Returns null when lastState is null or no ServerType can be built. A dictionary that has
        /// a nextFilter entry is read as a wrapper: its optional lineList array gives the six
        /// numbers of an explicit AffineTransform, and its lineDisposed entry is the dictionary
        /// actually handed to ServerType.SaveComponent.
        /// </summary>
        private ServerType ReplaceFile(MethodConverter windowId, PdfDictionary lastState)
        {
            ServerType resultTrace = null;
            AffineTransform point = null;
            if (lastState != null)
            {
                if (lastState[AspectSettings.nextFilter] != null)
                {
                    PdfArray localValue = lastState[AspectSettings.lineList] as PdfArray;
                    if (localValue != null)
                    {
                        // IncreaseDomain turns the array into doubles. The six indexes used next
                        // come from QueueHelper, so the array must have an element at each of
                        // them.
                        double[] current = localValue.IncreaseDomain();
                        point = new AffineTransform(
                            current[QueueHelper.SearchFile(67077)],
                            current[QueueHelper.SearchFile(67081)],
                            current[QueueHelper.SearchFile(67085)],
                            current[QueueHelper.SearchFile(67089)],
                            current[QueueHelper.SearchFile(67093)],
                            current[QueueHelper.SearchFile(67097)]);
                    }

                    // lastState is replaced by the inner entry. If that entry is absent or not a
                    // PdfDictionary it becomes null, and the check below then yields a null
                    // result.
                    lastState = lastState[AspectSettings.lineDisposed] as PdfDictionary;
                }

                if (lastState != null)
                {
                    resultTrace = ServerType.SaveComponent(lastState, this.respectEncryption);
                }
            }

            // A null result from SaveComponent, or a null input, skips both assignments and is
            // returned as is.
            if (resultTrace != null)
            {
                // With an explicit placement, the same AffineTransform instance is assigned to both
                // fields, so changing one changes the other. Without a placement, the first field
                // gets a default AffineTransform and the second is built from windowId.FormatRegistry.
                if (point != null)
                {
                    resultTrace.OpenOutline = point;
                    resultTrace.JoinStub = point;
                }
                else
                {
                    resultTrace.OpenOutline = new AffineTransform();
                    resultTrace.JoinStub = new AffineTransform(windowId.FormatRegistry);
                }
            }

            return resultTrace;
        }

        /// <summary>
        /// Uses the operand windowId with the top stack entry as a ConditionFactory. If
        /// CheckDeployment is null it returns at once and nothing else changes. Otherwise it resets
        /// ChangeResource, processes either an array of mixed entries or a single SolutionService,
        /// then calls nextCancel with the state and tells foreColorList to SortEmulator.
        /// </summary>
        private void FindDatabase(PdfObject windowId)
        {
            ConditionFactory fileReaderFilter = captionDisposed.Peek() as ConditionFactory;
            if (fileReaderFilter.CheckDeployment == null)
            {
                return;
            }

            // Replaced before processing, so the list holds only entries added by this call.
            fileReaderFilter.ChangeResource = new List<PathDictionary>();
            // Operand kinds are compared as ints against QueueHelper values; an operand matching
            // neither kind skips both branches but still reaches the calls at the end.
            if ((int)windowId.Kind == QueueHelper.SearchFile(67121))
            {
                PdfArray textElements = windowId as PdfArray;
                for (int i = QueueHelper.SearchFile(67125); i < textElements.JoinTextFile; i += QueueHelper.SearchFile(67145))
                {
                    if ((int)textElements[i].Kind == QueueHelper.SearchFile(67129))
                    {
                        // Each byte-string element is decoded by FormatControl; elements of other
                        // kinds are skipped.
                        this.FormatControl(fileReaderFilter, (SolutionService)textElements[i]);
                    }
                    else if ((int)textElements[i].Kind == QueueHelper.SearchFile(67133))
                    {
                        // A number element becomes an offset of minus its value times ClearFile
                        // times the constant from ToggleAssistant(67137). For example, with value
                        // v and ClearFile f, CloseAssistant receives -v·f·k, so a positive number
                        // moves the position the opposite way from the position codes.
                        this.CloseAssistant(fileReaderFilter, -((PdfNumber)textElements[i]).EditPage * fileReaderFilter.ClearFile * QueueHelper.ToggleAssistant(67137));
                    }
                }
            }
            else if ((int)windowId.Kind == QueueHelper.SearchFile(67149))
            {
                SolutionService showLicenseWindow = windowId as SolutionService;
                this.FormatControl(fileReaderFilter, showLicenseWindow);
            }

            // Runs for every operand that got past the early return, including one whose kind
            // matched no branch.
            this.nextCancel.Invoke(fileReaderFilter);
            this.foreColorList.SortEmulator();
        }

        /// <summary>
        /// Walks the bytes of lastState.AttachDirectory. At each position, CheckBookmark decodes
        /// one code and reports its byte count through operatorsLength, ResolvePane maps the code
        /// to an index, SplitBookmark may handle that index, and CloseAssistant may advance by
        /// ToggleMemory.
        /// </summary>
        private void FormatControl(ConditionFactory windowId, SolutionService lastState)
        {
            byte[] gr = lastState.AttachDirectory;
            int index = QueueHelper.SearchFile(67153);
            int operatorLength = QueueHelper.SearchFile(67157);
            int operatorsLength = QueueHelper.SearchFile(67161);
            int groupOperatorIndex = QueueHelper.SearchFile(67165);
            while (index < gr.Length)
            {
                operatorLength = windowId.CheckDeployment.UncheckTextFile.CheckBookmark(gr, index, out operatorsLength);
                groupOperatorIndex = windowId.CheckDeployment.UncheckTextFile.ResolvePane(operatorLength);
                // The comparison of groupOperatorIndex against a QueueHelper value is turned into
                // 1 or 0 and then matched against a second value, so SplitBookmark runs only for
                // indexes on one side of that bound.
                if ((groupOperatorIndex < QueueHelper.SearchFile(67169) ? 1 : 0) == QueueHelper.SearchFile(67173))
                {
                    this.SplitBookmark(windowId, groupOperatorIndex);
                }

                // When operatorLength differs from one QueueHelper value, the result is the value
                // from SearchFile(67185) tested against zero. Otherwise it depends on whether
                // operatorsLength equals the value from SearchFile(67181). ToggleMemory is applied
                // only when this is true.
                if ((operatorLength != QueueHelper.SearchFile(67177) ? QueueHelper.SearchFile(67185) : (operatorsLength == QueueHelper.SearchFile(67181) ? 1 : 0)) != 0)
                {
                    this.CloseAssistant(windowId, windowId.ToggleMemory);
                }

                // The walk moves by the byte count that CheckBookmark reported, so the loop ends
                // only once those counts carry index to the end of the array.
                index += operatorsLength;
            }
        }

        /// <summary>
        /// Moves the top state's DisposeDockingPane along one axis. When NavigateAssembly is true,
        /// the offset is scaled by Detach and passed as the first Translate argument. Otherwise it
        /// is passed unscaled as the second. The other argument is a fixed QueueHelper constant.
        /// </summary>
        private void CloseAssistant(ConditionFactory windowId, double lastState)
        {
            if (windowId.CheckDeployment.NavigateAssembly)
            {
                windowId.DisposeDockingPane.Translate(lastState * windowId.Detach, QueueHelper.ToggleAssistant(67189));
            }
            else
            {
                windowId.DisposeDockingPane.Translate(QueueHelper.ToggleAssistant(67197), lastState);
            }
        }
        #endregion

        /// <summary>
        /// Reduces windowId to a boolean for the context lastState. The default comes from
        /// QueueHelper and is returned unchanged when pathRequestor is null or the type entry
        /// matches neither name. One type name is evaluated directly by ToggleXmlFile; the other
        /// evaluates every member and combines the results in the mode named by the lockCollection
        /// entry.
        /// </summary>
        internal bool DisableEmulator(PdfDictionary windowId, ActivityContext lastState)
        {
            bool checkMonitordaemonHandler = QueueHelper.SearchFile(67361) != 0;
            if (pathRequestor != null)
            {
                string linkBrowser = windowId.BuildEmulator(AspectSettings.dataCount, "");
                if (linkBrowser == LineManager.ExtractControl(14343))
                {
                    checkMonitordaemonHandler = ToggleXmlFile(windowId, lastState);
                }
                else if (linkBrowser == LineManager.ExtractControl(14352))
                {
                    PdfArray operators = windowId[AspectSettings.sessionHeader] as PdfArray;
                    // The existing comment covers the single-dictionary form; if the entry is
                    // neither array nor dictionary, operators stays null and the default result is
                    // returned.
                    if (operators == null)
                    {
                        // The member list may be stored as a single dictionary instead of an
                        // array. In that case it is wrapped in a one-element PdfArray so both
                        // forms go through the same loop.
                        PdfDictionary changedFlag = windowId[AspectSettings.sessionHeader] as PdfDictionary;
                        if (changedFlag != null)
                        {
                            operators = new PdfArray();
                            operators.CheckDeployment(changedFlag);
                        }
                    }

                    if (operators != null)
                    {
                        // Every member is evaluated before combining, so ToggleXmlFile runs for
                        // all of them even when an early result would already decide the AND or
                        // OR.
                        bool[] operatorsValues = new bool[operators.JoinTextFile];
                        for (int i = QueueHelper.SearchFile(67365); i < operators.JoinTextFile; i += QueueHelper.SearchFile(67369))
                        {
                            operatorsValues[i] = ToggleXmlFile(operators[i] as PdfDictionary, lastState);
                        }

                        // A missing mode entry falls back to the same name as the second branch,
                        // so it gets the OR-style combination. A mode matching none of the four
                        // names leaves the default result.
                        string propertyName = windowId.BuildEmulator(AspectSettings.lockCollection, LineManager.ExtractControl(349032));
                        if (propertyName == LineManager.ExtractControl(349045))
                        {
                            // Each mode seeds the result from a QueueHelper value before folding.
                            // With an empty member array the loops do not run and that seed is the
                            // answer.
                            checkMonitordaemonHandler = QueueHelper.SearchFile(67373) != 0;
                            for (int i = QueueHelper.SearchFile(67377); i < operatorsValues.Length; i += QueueHelper.SearchFile(67381))
                            {
                                checkMonitordaemonHandler &= operatorsValues[i];
                            }
                        }
                        else if (propertyName == LineManager.ExtractControl(349032))
                        {
                            checkMonitordaemonHandler = QueueHelper.SearchFile(67385) != 0;
                            for (int i = QueueHelper.SearchFile(67389); i < operatorsValues.Length; i += QueueHelper.SearchFile(67393))
                            {
                                checkMonitordaemonHandler |= operatorsValues[i];
                            }
                        }
                        else if (propertyName == LineManager.ExtractControl(349058))
                        {
                            checkMonitordaemonHandler = QueueHelper.SearchFile(67397) != 0;
                            for (int i = QueueHelper.SearchFile(67401); i < operatorsValues.Length; i += QueueHelper.SearchFile(67405))
                            {
                                checkMonitordaemonHandler |= operatorsValues[i];
                            }

                            // The accumulated OR is turned into 1 or 0 and compared to the value
                            // from SearchFile(67409); the final result is that comparison, not the
                            // OR itself.
                            checkMonitordaemonHandler = (checkMonitordaemonHandler ? 1 : 0) == QueueHelper.SearchFile(67409);
                        }
                        else if (propertyName == LineManager.ExtractControl(349073))
                        {
                            checkMonitordaemonHandler = QueueHelper.SearchFile(67413) != 0;
                            for (int i = QueueHelper.SearchFile(67417); i < operatorsValues.Length; i += QueueHelper.SearchFile(67421))
                            {
                                checkMonitordaemonHandler &= operatorsValues[i];
                            }

                            // As in the previous mode, but the AND is what gets compared to the
                            // value from SearchFile(67425).
                            checkMonitordaemonHandler = (checkMonitordaemonHandler ? 1 : 0) == QueueHelper.SearchFile(67425);
                        }
                    }
                }
            }

            return checkMonitordaemonHandler;
        }

        /// <summary>
        /// Evaluates one dictionary for the context lastState. One context value returns a fixed
        /// QueueHelper result at once. Otherwise the keywordsID entry sets the first answer, the
        /// logSet sub-dictionary's filterInstance entry may override it, and a context-specific
        /// entry may override that. Names matching neither compared value leave the previous
        /// answer.
        /// </summary>
        private bool ToggleXmlFile(PdfDictionary windowId, ActivityContext lastState)
        {
            if ((int)lastState == QueueHelper.SearchFile(67429))
            {
                return QueueHelper.SearchFile(67433) != 0;
            }

            string valueHandling = windowId.BuildEmulator(FunctionToken.keywordsID, "");
            // The starting answer is true only when the keywordsID entry equals the
            // ExtractControl(349088) name; a missing entry reads as an empty string and so starts
            // false.
            bool checkHandlerProperties = valueHandling == LineManager.ExtractControl(349088);
            PdfDictionary pathHandling = windowId[AspectSettings.logSet] as PdfDictionary;
            if (pathHandling != null)
            {
                PdfDictionary errorHandling = pathHandling[AspectSettings.filterInstance] as PdfDictionary;
                if (errorHandling != null)
                {
                    string firstOperatorType = errorHandling.BuildEmulator(AspectSettings.lastWrapper, "");
                    if (firstOperatorType == LineManager.ExtractControl(349088))
                    {
                        checkHandlerProperties = QueueHelper.SearchFile(67437) != 0;
                    }
                    else if (firstOperatorType == LineManager.ExtractControl(349095))
                    {
                        checkHandlerProperties = QueueHelper.SearchFile(67441) != 0;
                    }
                }

                // This check runs after the filterInstance check, so a recognized name here
                // replaces whatever that check set. Contexts matching neither value keep the
                // earlier answer.
                if ((int)lastState == QueueHelper.SearchFile(67445))
                {
                    PdfDictionary endorsementHandling = pathHandling[AspectSettings.idInitialized] as PdfDictionary;
                    if (endorsementHandling != null)
                    {
                        string firstOperatorType = endorsementHandling.BuildEmulator(AspectSettings.nodeEnabled, "");
                        if (firstOperatorType == LineManager.ExtractControl(349088))
                        {
                            checkHandlerProperties = QueueHelper.SearchFile(67453) != 0;
                        }
                        else if (firstOperatorType == LineManager.ExtractControl(349095))
                        {
                            checkHandlerProperties = QueueHelper.SearchFile(67457) != 0;
                        }
                    }
                }
                else if ((int)lastState == QueueHelper.SearchFile(67449))
                {
                    // The same pattern as above, but for the other context value, reading
                    // handlerHandle and its currentMessage entry.
                    PdfDictionary errorHandling1 = pathHandling[AspectSettings.handlerHandle] as PdfDictionary;
                    if (errorHandling1 != null)
                    {
                        string operatorType = errorHandling1.BuildEmulator(AspectSettings.currentMessage, "");
                        if (operatorType == LineManager.ExtractControl(349088))
                        {
                            checkHandlerProperties = QueueHelper.SearchFile(67461) != 0;
                        }
                        else if (operatorType == LineManager.ExtractControl(349095))
                        {
                            checkHandlerProperties = QueueHelper.SearchFile(67465) != 0;
                        }
                    }
                }
            }

            return checkHandlerProperties;
        }
    }
}
