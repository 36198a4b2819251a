/*
 * VectorInfo creates or loads an OptionsOptions, either empty or read from a file path or a stream
 * with an optional string, and RebuildMethod then prepares it. That setup makes a random 16-byte
 * value twice, installs a default AssemblyAttribute and chooses wrapperID in SelectNode. Its
 * properties read and write entries in keyed MethodStack nodes under PrintNode.RegisterSymbol.
 * UnregisterForm runs ToggleCommand before passing the stream, both byte arrays and a random
 * number to OptionsOptions.ReducePath. PageStream keeps a list of ProcessDesigner items in the
 * same order as a singly linked chain of MethodStack nodes whose head sits under lockInstance and
 * whose links sit under currentSyncObject. ContextDictionary stores bytes, strings and two
 * timestamps in a BitmapService, SymbolConverter and AspectTable chain that is created on demand,
 * and EmulatorSet and PageSet are thin wrappers over a single node.
 */
using System;
using System.IO;
using System.Collections.ObjectModel;
using System.Security.Cryptography;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// colorInitialized, childCaption, idInstance and PrintNode are used below but not declared in
    /// this class, so they are inherited from StoreTree or its bases.
    /// </summary>
    public class VectorInfo : StoreTree
    {
        private LineType optionsDisposed;
        /// <summary>
        /// Read from wrapperID.SelectToolbar[pathEnabled] at the end of SelectNode; the FormatMenu
        /// setter writes it back into each replacement so that link survives a swap.
        /// </summary>
        private MethodStack dataPosition;
        private DialogFactory wrapperID;
        private AssemblyAttribute activeCancel;
        private NetworkTree logList;

        /// <summary>
        /// Starts from an empty OptionsOptions and then runs the same RebuildMethod setup as the
        /// loading constructors.
        /// </summary>
        public VectorInfo()
        {
            colorInitialized = new OptionsOptions();
            RebuildMethod(colorInitialized);
        }

        public VectorInfo(string wrapperSet)
        {
            // The file is opened read-only with FileShare.Read and disposed when this block ends,
            // right after RebuildMethod returns, so anything needing the stream must read it
            // during the OptionsOptions constructor or RebuildMethod.
            using (System.IO.FileStream inputStream = new System.IO.FileStream(wrapperSet, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                colorInitialized = new OptionsOptions(inputStream, null, null);
                RebuildMethod(colorInitialized);
            }
        }

        public VectorInfo(string wrapperSet, string colorInitialized)
        {
            using (System.IO.FileStream inputStream = new System.IO.FileStream(wrapperSet, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // The string parameter shadows the field, so this. selects the field; the string
                // itself goes in as the second OptionsOptions argument.
                this.colorInitialized = new OptionsOptions(inputStream, colorInitialized, null);
                RebuildMethod(this.colorInitialized);
            }
        }

        /// <summary>
        /// Same as the two-argument stream overload with a null string; unlike the path overloads,
        /// this class does not dispose a stream the caller passes in.
        /// </summary>
        public VectorInfo(Stream wrapperSet)
            : this(wrapperSet, null)
        {
        }

        public VectorInfo(Stream wrapperSet, string colorInitialized)
        {
            this.colorInitialized = new OptionsOptions(wrapperSet, colorInitialized, null);
            RebuildMethod(this.colorInitialized);
        }

        /// <summary>
        /// Used when an OptionsOptions already exists; RebuildMethod assigns the field itself, so
        /// nothing has to be set before the call.
        /// </summary>
        internal VectorInfo(OptionsOptions wrapperSet)
        {
            RebuildMethod(wrapperSet);
        }

        protected override void RebuildMethod(OptionsOptions wrapperSet)
        {
            // Has to be assigned before SelectNode and CopyMethod run, since SelectNode reads
            // colorInitialized.RegisterSymbol and UnregisterForm.
            colorInitialized = wrapperSet;

            base.RebuildMethod(wrapperSet);

            // A fresh 16-byte value from a cryptographic generator is made on every rebuild;
            // idInstance gets a separate array with equal contents, and both arrays are later
            // passed to ReducePath in UnregisterForm.
            childCaption = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(childCaption);
            }

            idInstance = new byte[childCaption.Length];
            Buffer.BlockCopy(childCaption, 0, idInstance, 0, childCaption.Length);

            // Assigning through UpdateTextFile instead of the field makes its setter write this
            // default's ProcessOutline entries under PrintNode.RegisterSymbol[pathHandle].
            AssemblyAttribute obfuscator = new AssemblyAttribute();
            obfuscator.AllocateStub = 64;
            obfuscator.AllocateMenu = MenuItemOptions.LetterPaper;
            UpdateTextFile = obfuscator;

            wrapperSet.RegisterSymbol[ActivitySite.activeOutput] = ActivitySite.firstLine;
            wrapperSet.RegisterSymbol[ActivitySite.propStoreMap] = null;

            SelectNode();
            CopyMethod();

            // Cleared only after SelectNode, whose else branch reads UnregisterForm.EditProcess[0]
            // to pick wrapperID; clearing it earlier would leave that branch reading null.
            colorInitialized.UnregisterForm = null;
        }

        /// <summary>
        /// Ensures a StoreInfo node tagged with lastNode = colorPosition exists under
        /// colorPosition. It then builds a new node set for wrapperID when PublishAddin returns 10,
        /// the same value passed as its second argument. Otherwise it takes the first entry of
        /// UnregisterForm.EditProcess.
        /// </summary>
        private void SelectNode()
        {
            MethodStack tabService = colorInitialized.RegisterSymbol[ActivitySite.colorPosition] as MethodStack;

            if (tabService == null)
            {
                tabService = new StoreInfo();
                tabService[ActivitySite.lastNode] = ActivitySite.colorPosition;
                colorInitialized.RegisterSymbol[ActivitySite.colorPosition] = tabService;
            }

            int result = tabService.PublishAddin("UseCommonFontsDefault", 10);

            if (result == 10)
            {
                // The new branch links both ways: tabService holds under generatorPosition an
                // AspectFactory that receives nodeState through DisableQueue, and nodeState points
                // back to tabService under pathEnabled, which is where dataPosition is read from
                // at the end.
                tabService[ActivitySite.previousWindow] = new SelectionService(222);
                AspectFactory emulatorStyleOptions = new AspectFactory();
                tabService[ActivitySite.generatorPosition] = emulatorStyleOptions;

                StoreInfo nodeState = new StoreInfo();
                nodeState[ActivitySite.lastNode] = ActivitySite.nextContainer;
                nodeState[ActivitySite.currentCancel] = new AspectFactory(new double[] { 227, -34 });
                nodeState[ActivitySite.parentFont] = new MethodStack();
                nodeState[ActivitySite.pathEnabled] = tabService;

                emulatorStyleOptions.DisableQueue(nodeState);

                // Both branches build DialogFactory with 10, false and false; only the source node
                // differs.
                wrapperID = new DialogFactory(nodeState, 10, false, false);
            }
            else
            {
                wrapperID = new DialogFactory(colorInitialized.UnregisterForm.EditProcess[0], 10, false, false);
            }

            dataPosition = wrapperID.SelectToolbar[ActivitySite.pathEnabled] as MethodStack;
        }

        public DialogFactory FormatMenu
        {
            get
            {
                return wrapperID;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("FormatMenu");
                }

                // The old wrapperID's node goes to SaveToolbox before the field is overwritten,
                // because the old reference is lost afterwards. The new node is then registered
                // through IncreaseControl and gets the pathEnabled back-link to dataPosition, the
                // same shape SelectNode builds.
                AspectFactory tabService = dataPosition[ActivitySite.generatorPosition] as AspectFactory;

                tabService.SaveToolbox(wrapperID.SelectToolbar);
                wrapperID = value;

                tabService.IncreaseControl(222, wrapperID.SelectToolbar);
                wrapperID.SelectToolbar[ActivitySite.pathEnabled] = dataPosition;
            }
        }

        public MenuItemOptions ReducePath
        {
            get
            {
                // An unknown or missing stored name falls back to LetterPaper, matching the setter's
                // default name.
                MenuItemOptions resultPaperFormat = MenuItemOptions.LetterPaper;

                string symbol = PrintNode.RegisterSymbol.ClearProject(DeploymentProvider.FindCondition(24828), "");

                switch (symbol)
                {
                    case "LedgerPaper":

                        resultPaperFormat = MenuItemOptions.LedgerPaper;
                        break;

                    case "LegalPaper":

                        resultPaperFormat = MenuItemOptions.LegalPaper;
                        break;

                    case "ExecutivePaper":

                        resultPaperFormat = MenuItemOptions.ExecutivePaper;
                        break;

                    case "TabloidPaper":

                        resultPaperFormat = MenuItemOptions.TabloidPaper;
                        break;

                    case "LetterPaper":

                        resultPaperFormat = MenuItemOptions.LetterPaper;
                        break;

                    case "A0Paper":

                        resultPaperFormat = MenuItemOptions.A0Paper;
                        break;

                    case "A1Paper":

                        resultPaperFormat = MenuItemOptions.A1Paper;
                        break;

                    case "A2Paper":

                        resultPaperFormat = MenuItemOptions.A2Paper;
                        break;
                }

                return resultPaperFormat;
            }
            set
            {
                // CustomPaper is rejected before mapping. Any other value that matches no case is
                // stored as "LetterPaper", so an unlisted enum value reads back as LetterPaper.
                if (value == MenuItemOptions.CustomPaper)
                {
                    throw new ArgumentOutOfRangeException("CustomPaper", "PaperFormat.CustomPaper is not valid for PaperFormat.");
                }

                string result = "LetterPaper";

                switch (value)
                {
                    case MenuItemOptions.LedgerPaper:

                        result = "LedgerPaper";
                        break;

                    case MenuItemOptions.LegalPaper:

                        result = "LegalPaper";
                        break;

                    case MenuItemOptions.ExecutivePaper:

                        result = "ExecutivePaper";
                        break;

                    case MenuItemOptions.TabloidPaper:

                        result = "TabloidPaper";
                        break;

                    case MenuItemOptions.LetterPaper:

                        result = "LetterPaper";
                        break;

                    case MenuItemOptions.A0Paper:

                        result = "A0Paper";
                        break;

                    case MenuItemOptions.A1Paper:

                        result = "A1Paper";
                        break;

                    case MenuItemOptions.A2Paper:

                        result = "A2Paper";
                        break;
                }

                // The name is stored as a ConditionCollection under outputDisposed, replacing any
                // earlier entry.
                PrintNode.RegisterSymbol[ActivitySite.outputDisposed] = new ConditionCollection(result);
            }
        }

        public AssemblyAttribute UpdateTextFile
        {
            get
            {
                return activeCancel;
            }
            set
            {
                // Work happens only when the new value compares unequal to the current one;
                // assigning the same object again leaves the stored entries untouched.
                if (activeCancel != value)
                {
                    activeCancel = value;

                    if (activeCancel != null)
                    {
                        MethodStack sspiUserData = PrintNode.RegisterSymbol[ActivitySite.pathHandle] as MethodStack;

                        if (sspiUserData == null)
                        {
                            sspiUserData = new MethodStack();
                            PrintNode.RegisterSymbol[ActivitySite.pathHandle] = sspiUserData;
                        }

                        // With no firstLog entry, the value's ProcessOutline node itself is
                        // stored, so later changes to that node show there too. Otherwise only its
                        // variable and variableInitialized entries are copied into the existing
                        // node, and that node's other entries are kept.
                        MethodStack pageEntry = sspiUserData[ActivitySite.firstLog] as MethodStack;

                        if (pageEntry == null)
                        {
                            sspiUserData[ActivitySite.firstLog] = activeCancel.ProcessOutline;
                        }
                        else
                        {
                            pageEntry[ActivitySite.variable] = activeCancel.ProcessOutline[ActivitySite.variable];
                            pageEntry[ActivitySite.variableInitialized] = activeCancel.ProcessOutline[ActivitySite.variableInitialized];
                        }
                    }
                    else
                    {
                        // Clearing only nulls the two copied entries; the pathHandle and firstLog
                        // nodes stay in place.
                        MethodStack sspiUserData = PrintNode.RegisterSymbol[ActivitySite.pathHandle] as MethodStack;

                        if (sspiUserData != null)
                        {
                            MethodStack pageEntry = sspiUserData[ActivitySite.firstLog] as MethodStack;

                            if (pageEntry != null)
                            {
                                pageEntry[ActivitySite.variable] = null;
                                pageEntry[ActivitySite.variableInitialized] = null;
                            }
                        }
                    }
                }
            }
        }

        public NetworkTree ResolveBookmark
        {
            get
            {
                return logList;
            }
        }

        /// <summary>
        /// DetachBookmark, RegisterPage, PrintProject and EnableMemory read and write straight
        /// through to optionsDisposed and hold no state of their own.
        /// </summary>
        public AspectList DetachBookmark
        {
            get
            {
                return optionsDisposed.GenerateLine;
            }
            set
            {
                optionsDisposed.GenerateLine = value;
            }
        }

        public ContextDictionary RegisterPage
        {
            get
            {
                return optionsDisposed.ReplaceFunction;
            }
            set
            {
                optionsDisposed.ReplaceFunction = value;
            }
        }

        public TextFileConverter PrintProject
        {
            get
            {
                return optionsDisposed.ResolveControl;
            }
            set
            {
                optionsDisposed.ResolveControl = value;
            }
        }

        public QueueType EnableMemory
        {
            get
            {
                return optionsDisposed.AddPage;
            }
            set
            {
                optionsDisposed.AddPage = value;
            }
        }

        public PageStream DeleteBookmark
        {
            get
            {
                return optionsDisposed.DisableVector.DetachEmulator;
            }
        }

        /// <summary>
        /// Runs before saving, from UnregisterForm. First it passes a counter starting at 0 by ref
        /// to DisableVector.BuildLine. Then, when logList has items, it rebuilds each item's
        /// QueueDictionary text and stores logList.FindCondition under
        /// PrintNode.RegisterSymbol[cancelHeader][parentGenerator], creating both nodes if they are
        /// absent.
        /// </summary>
        protected override void ToggleCommand()
        {
            if (optionsDisposed.DisableVector != null)
            {
                int clientSnapshotCount = 0;
                optionsDisposed.DisableVector.BuildLine(ref clientSnapshotCount);
            }

            if (logList != null && logList.Count > 0)
            {
                MethodStack hierarchy = PrintNode.RegisterSymbol[ActivitySite.cancelHeader] as MethodStack;
                if (hierarchy == null)
                {
                    hierarchy = new MethodStack();
                    PrintNode.RegisterSymbol[ActivitySite.cancelHeader] = hierarchy;
                }

                MethodStack parent = hierarchy[ActivitySite.parentGenerator] as MethodStack;
                if (parent == null)
                {
                    parent = new StoreInfo();
                    hierarchy[ActivitySite.parentGenerator] = parent;
                }

                // The loop treats FindCondition as three slots per logList item, so slot index
                // belongs to item index / 3; with GeneratePlugin = 6 it visits slots 0 and 3,
                // which are items 0 and 1.
                for (int index = 0; index < logList.FindCondition.GeneratePlugin; index += 3)
                {
                    string branchPath = "";

                    if (logList[index / 3].AttachControl != null)
                    {
                        // For an item with AttachControl, the text starts with "BranchPath: ",
                        // that control's GenerateLine text and CRLF; without it, the text is just
                        // the item's ReplaceFunction.
                        branchPath = "BranchPath: " + logList[index / 3].AttachControl.GenerateLine.ToString() + "\r\n";
                    }

                    QueueDictionary nodeInfo = new QueueDictionary(branchPath + logList[index / 3].ReplaceFunction);
                    logList[index / 3].AllocateMenu = nodeInfo;

                    // One QueueDictionary instance goes both to the item and into slot index, so
                    // the two refer to the same object.
                    logList.FindCondition[index] = nodeInfo;

                    // When slot index + 1 compares equal to
                    // optionsDisposed.ReplaceFunction.AllocateStub.ProcessOutline, the new text is
                    // also recorded under address in optionsDisposed.AllocateMenu.
                    if (optionsDisposed != null && optionsDisposed.ReplaceFunction != null && logList.FindCondition[index + 1] == optionsDisposed.ReplaceFunction.AllocateStub.ProcessOutline)
                    {
                        optionsDisposed.AllocateMenu[ActivitySite.address] = nodeInfo;
                    }
                }

                logList.AllocateStub();

                parent[ActivitySite.cancelHeader] = logList.FindCondition;
            }
        }

        public override void UnregisterForm(Stream wrapperSet, LineInvoker colorInitialized, bool childCaption)
        {
            // The Random is taken before ToggleCommand runs, and one r.Next() value is passed on.
            // Parameters shadow fields here: this.colorInitialized is the OptionsOptions and
            // this.childCaption is the random byte array, while the unprefixed colorInitialized
            // and childCaption are the LineInvoker and bool arguments.
            Random r = this.colorInitialized.BatchBuild();
            ToggleCommand();
            this.colorInitialized.ReducePath(wrapperSet, this.childCaption, idInstance, colorInitialized, childCaption, r.Next());
        }
    }

    /// <summary>
    /// Each override patches the currentSyncObject links and the lockInstance head on the owner's
    /// AllocateMenu, so list order and chain order stay the same.
    /// </summary>
    public class PageStream : Collection<ProcessDesigner>
    {
        private ProcessDesigner wrapperSet;
        private VectorInfo colorInitialized;

        internal PageStream(ProcessDesigner wrapperSet)
        {
            this.wrapperSet = wrapperSet;

            int index = 0;
            MethodStack data = wrapperSet.AllocateMenu[ActivitySite.lockInstance] as MethodStack;

            while (data != null)
            {
                // Walks the chain from head to tail and calls base.InsertItem instead of the
                // override, so loading neither rewrites existing links nor sets FindStore.
                ProcessDesigner page = new ProcessDesigner(data);

                base.InsertItem(index, page);

                index++;
                data = data[ActivitySite.currentSyncObject] as MethodStack;
            }
        }

        public ProcessDesigner ProcessOutline
        {
            get
            {
                return wrapperSet;
            }
        }

        internal VectorInfo DetachSolution
        {
            get
            {
                return colorInitialized;
            }
            set
            {
                colorInitialized = value;
            }
        }

        protected override void InsertItem(int index, ProcessDesigner newItem)
        {
            if (newItem == null)
            {
                throw new ArgumentNullException("Page");
            }

            // Null is refused before the list changes; after the base insert, AllocateStub splices
            // the page's node into the chain at the same position.
            base.InsertItem(index, newItem);

            newItem.FindStore = wrapperSet;
            AllocateStub(index, newItem);
        }

        protected override void SetItem(int index, ProcessDesigner newItem)
        {
            if (newItem == null)
            {
                throw new ArgumentNullException("Page");
            }

            // The predecessor is found by walking from the head before anything changes; for index
            // 0 it is null, and AllocateStub later makes the new page the head.
            ProcessDesigner oldItem = Items[index];
            MethodStack prev = AllocateMenu(oldItem.AllocateMenu);

            if (prev != null)
            {
                prev[ActivitySite.currentSyncObject] = null;
            }

            oldItem.AllocateMenu[ActivitySite.currentSyncObject] = null;
            oldItem.FindStore = null;

            base.SetItem(index, newItem);

            newItem.FindStore = wrapperSet;
            AllocateStub(index, newItem);
        }

        protected override void RemoveItem(int index)
        {
            ProcessDesigner itemAtIndex = Items[index];
            // The base removal runs first, so Count and Items already show the removal when the
            // chain is patched, while the removed node's own next link is still intact for the
            // splice. Example: removing B from A→B→C sets A.next to C and B.next to null.
            base.RemoveItem(index);

            MethodStack prev = AllocateMenu(itemAtIndex.AllocateMenu);

            if (prev != null)
            {
                prev[ActivitySite.currentSyncObject] = null;
            }

            MethodStack next = itemAtIndex.AllocateMenu[ActivitySite.currentSyncObject] as MethodStack;
            if (prev != null && next != null)
            {
                prev[ActivitySite.currentSyncObject] = next;
            }

            itemAtIndex.AllocateMenu[ActivitySite.currentSyncObject] = null;

            // Removing the head leaves no predecessor to patch, so the head entry moves to the new
            // first item, or is cleared when the list is now empty.
            if (index == 0)
            {
                wrapperSet.AllocateMenu[ActivitySite.lockInstance] = null;

                if (Count > 0)
                {
                    wrapperSet.AllocateMenu[ActivitySite.lockInstance] = Items[0].AllocateMenu;
                }
            }

            itemAtIndex.FindStore = null;
        }

        protected override void ClearItems()
        {
            // The head entry is cleared and each page's DetachEmulator collection is emptied
            // before the base clear drops the pages.
            wrapperSet.AllocateMenu[ActivitySite.lockInstance] = null;

            foreach (ProcessDesigner itemAtIndex in Items)
            {
                itemAtIndex.DetachEmulator.Clear();
            }

            base.ClearItems();
        }

        /// <summary>
        /// Links the node at position wrapperSet, and is called after the item is already in Items,
        /// so Count includes it. Position 0 becomes the head and points at Items[1]; the last
        /// position gets a null next and its predecessor points to it; a middle position is spliced
        /// between its neighbours. Example: inserting X at 1 into [A, C] gives Count 3, A.next = X
        /// and X.next = C.
        /// </summary>
        private void AllocateStub(int wrapperSet, ProcessDesigner colorInitialized)
        {
            if (wrapperSet == 0)
            {
                if (Count > 1)
                {
                    colorInitialized.AllocateMenu[ActivitySite.currentSyncObject] = Items[1].AllocateMenu;
                }

                this.wrapperSet.AllocateMenu[ActivitySite.lockInstance] = colorInitialized.AllocateMenu;
            }
            else if (wrapperSet == Count - 1)
            {
                colorInitialized.AllocateMenu[ActivitySite.currentSyncObject] = null;

                if (Count > 0)
                {
                    Items[wrapperSet - 1].AllocateMenu[ActivitySite.currentSyncObject] = colorInitialized.AllocateMenu;
                }
            }
            else
            {
                Items[wrapperSet - 1].AllocateMenu[ActivitySite.currentSyncObject] = colorInitialized.AllocateMenu;
                colorInitialized.AllocateMenu[ActivitySite.currentSyncObject] = Items[wrapperSet + 1].AllocateMenu;
            }
        }

        /// <summary>
        /// Returns the node before the given one by walking from the head. It returns null when the
        /// given node is the head or the chain is empty, and it returns the last node when the
        /// given node is not in the chain, so callers must pass a linked node.
        /// </summary>
        private MethodStack AllocateMenu(MethodStack wrapperSet)
        {
            MethodStack prev = null;
            MethodStack data = this.wrapperSet.AllocateMenu[ActivitySite.lockInstance] as MethodStack;

            while (data != null && data != wrapperSet)
            {
                prev = data;
                data = data[ActivitySite.currentSyncObject] as MethodStack;
            }

            return prev;
        }
    }

    /// <summary>
    /// Getters return null or DateTime.MinValue when any link of the BitmapService, SymbolConverter
    /// and AspectTable chain is missing, and setters create the missing links. The QueueDictionary
    /// in colorInitialized mirrors ReplaceFunction.
    /// </summary>
    public class ContextDictionary
    {
        private BitmapService wrapperSet;
        private QueueDictionary colorInitialized;
        private ProcessLayout childCaption;
        private ProcessDesigner idInstance;

        public ContextDictionary()
        {
            AspectTable logResult = new AspectTable();

            SymbolConverter event_Renamed = new SymbolConverter();
            event_Renamed.DetachSolution = logResult;

            wrapperSet = new BitmapService();
            wrapperSet.AllocateMenu = event_Renamed;

            colorInitialized = new QueueDictionary();

            // A single DateTime.Now value is used, so both timestamps start equal.
            DateTime now = DateTime.Now;
            DisableVector = now;
            FindStore = now;
        }

        /// <summary>
        /// Wraps an existing node, reading its timestamps and filling each with the current time
        /// only where it is still DateTime.MinValue, so stored values are kept. A ProcessLayout is
        /// made only when a propStoreList node is present; otherwise DetachEmulator stays null.
        /// </summary>
        internal ContextDictionary(MethodStack wrapperSet)
        {
            colorInitialized = new QueueDictionary();

            this.wrapperSet = new BitmapService(wrapperSet);

            MethodStack pageTrace = wrapperSet[ActivitySite.propStoreList] as MethodStack;

            if (pageTrace != null)
            {
                childCaption = new ProcessLayout(pageTrace);
            }

            DateTime now = DateTime.Now;
            if (DisableVector == DateTime.MinValue)
            {
                DisableVector = now;
            }
            if (FindStore == DateTime.MinValue)
            {
                FindStore = now;
            }
        }

        /// <summary>
        /// The default constructor runs first, so the chain exists and both timestamps are set; the
        /// GenerateLine setter then overwrites both timestamps again.
        /// </summary>
        internal ContextDictionary(byte[] wrapperSet)
            : this()
        {
            GenerateLine = wrapperSet;
        }

        internal BitmapService AllocateStub
        {
            get
            {
                return wrapperSet;
            }
            set
            {
                wrapperSet = value;
            }
        }

        internal QueueDictionary AllocateMenu
        {
            get
            {
                return colorInitialized;
            }
            set
            {
                colorInitialized = value;
            }
        }

        public byte[] GenerateLine
        {
            get
            {
                byte[] out_ = null;

                if (wrapperSet != null && wrapperSet.AllocateMenu != null && wrapperSet.AllocateMenu.DetachSolution != null)
                {
                    out_ = wrapperSet.AllocateMenu.DetachSolution.ProcessOutline;
                }

                return out_;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Value");
                }

                if (wrapperSet == null)
                {
                    wrapperSet = new BitmapService();
                }

                if (wrapperSet.AllocateMenu == null)
                {
                    wrapperSet.AllocateMenu = new SymbolConverter();
                }

                if (wrapperSet.AllocateMenu.DetachSolution == null)
                {
                    wrapperSet.AllocateMenu.DetachSolution = new AspectTable();
                }

                // Storing content updates both AspectTable timestamps: AllocateStub, read by
                // DisableVector, and AllocateMenu, read by FindStore. They come from two
                // DateTime.Now calls, so they can differ slightly.
                wrapperSet.AllocateMenu.DetachSolution.ProcessOutline = value;
                wrapperSet.AllocateMenu.DetachSolution.AllocateStub = DateTime.Now;
                wrapperSet.AllocateMenu.DetachSolution.AllocateMenu = DateTime.Now;
            }
        }

        public string ReplaceFunction
        {
            get
            {
                return wrapperSet.DetachSolution;
            }
            set
            {
                // The string comparison is by value, so writes happen only on a real change; they
                // go to both the BitmapService and the QueueDictionary's CopyComponent so the two
                // stay equal.
                if (value != ReplaceFunction)
                {
                    wrapperSet.DetachSolution = value;
                    colorInitialized.CopyComponent = value;
                }
            }
        }

        public string ResolveControl
        {
            get
            {
                string out_ = null;

                if (wrapperSet != null && wrapperSet.AllocateMenu != null && wrapperSet.AllocateMenu.DetachSolution != null)
                {
                    out_ = wrapperSet.AllocateMenu.DetachSolution.DetachSolution;
                }

                return out_;
            }
            set
            {
                if (wrapperSet == null)
                {
                    wrapperSet = new BitmapService();
                }

                if (wrapperSet.AllocateMenu == null)
                {
                    wrapperSet.AllocateMenu = new SymbolConverter();
                }

                if (wrapperSet.AllocateMenu.DetachSolution == null)
                {
                    wrapperSet.AllocateMenu.DetachSolution = new AspectTable();
                }

                // Changing this string refreshes only the timestamp FindStore reads, not the one
                // DisableVector reads.
                wrapperSet.AllocateMenu.DetachSolution.DetachSolution = value;
                wrapperSet.AllocateMenu.DetachSolution.AllocateMenu = DateTime.Now;
            }
        }

        public string AddPage
        {
            get
            {
                return wrapperSet.AllocateStub;
            }
            set
            {
                wrapperSet.AllocateStub = value;
                // Like ResolveControl, a new value here refreshes FindStore but leaves
                // DisableVector unchanged.
                FindStore = DateTime.Now;
            }
        }

        public DateTime DisableVector
        {
            get
            {
                DateTime out_ = DateTime.MinValue;

                if (wrapperSet != null && wrapperSet.AllocateMenu != null && wrapperSet.AllocateMenu.DetachSolution != null)
                {
                    out_ = wrapperSet.AllocateMenu.DetachSolution.AllocateStub;
                }

                return out_;
            }
            set
            {
                if (wrapperSet == null)
                {
                    wrapperSet = new BitmapService();
                }

                if (wrapperSet.AllocateMenu == null)
                {
                    wrapperSet.AllocateMenu = new SymbolConverter();
                }

                if (wrapperSet.AllocateMenu.DetachSolution == null)
                {
                    wrapperSet.AllocateMenu.DetachSolution = new AspectTable();
                }

                wrapperSet.AllocateMenu.DetachSolution.AllocateStub = value;
            }
        }

        public DateTime FindStore
        {
            get
            {
                DateTime out_ = DateTime.MinValue;

                if (wrapperSet != null && wrapperSet.AllocateMenu != null && wrapperSet.AllocateMenu.DetachSolution != null)
                {
                    out_ = wrapperSet.AllocateMenu.DetachSolution.AllocateMenu;
                }

                return out_;
            }
            set
            {
                if (wrapperSet == null)
                {
                    wrapperSet = new BitmapService();
                }

                if (wrapperSet.AllocateMenu == null)
                {
                    wrapperSet.AllocateMenu = new SymbolConverter();
                }

                if (wrapperSet.AllocateMenu.DetachSolution == null)
                {
                    wrapperSet.AllocateMenu.DetachSolution = new AspectTable();
                }

                wrapperSet.AllocateMenu.DetachSolution.AllocateMenu = value;
            }
        }

        public ProcessLayout DetachEmulator
        {
            get
            {
                return childCaption;
            }
            set
            {
                // On change, the layout's FindCondition node is stored under propStoreList in the
                // BitmapService's ProcessOutline, the key the MethodStack constructor reads to
                // rebuild a ProcessLayout; null removes the entry.
                if (childCaption != value)
                {
                    childCaption = value;

                    if (childCaption != null)
                    {
                        wrapperSet.ProcessOutline[ActivitySite.propStoreList] = childCaption.FindCondition;
                    }
                    else
                    {
                        wrapperSet.ProcessOutline[ActivitySite.propStoreList] = null;
                    }
                }
            }
        }

        public ProcessDesigner AttachControl
        {
            get
            {
                return idInstance;
            }
            set
            {
                idInstance = value;
            }
        }
    }

    /// <summary>
    /// Wraps a single SelectionService, exposed as a ServerCollection through ResolveToolbar, whose
    /// CopyComponent backs BuildLine.
    /// </summary>
    public class EmulatorSet : MenuScope
    {
        private SelectionService wrapperSet;

        public EmulatorSet()
        {
            wrapperSet = new SelectionService();
        }

        public EmulatorSet(int wrapperSet)
        {
            this.wrapperSet = new SelectionService(wrapperSet);
        }

        internal EmulatorSet(SelectionService wrapperSet)
        {
            this.wrapperSet = wrapperSet;
        }

        public ServerCollection ResolveToolbar
        {
            get
            {
                return wrapperSet;
            }
        }

        public int BuildLine
        {
            get
            {
                return (int)wrapperSet.CopyComponent;
            }
            set
            {
                wrapperSet.CopyComponent = value;
            }
        }
    }

    /// <summary>
    /// Wraps a MethodStack node; LoadDrive and OrderClient each keep an object and also store that
    /// object's SelectToolbar node, or null, in the wrapped node under queryID and timerCache
    /// respectively.
    /// </summary>
    public class PageSet : MenuScope
    {
        private MethodStack colorInitialized;
        private DialogFactory childCaption;
        private ToolbarResolver idInstance;

        public PageSet()
        {
            colorInitialized = new StoreInfo();
            colorInitialized[ActivitySite.lastNode] = ActivitySite.cancelCache;
        }

        /// <summary>
        /// LoadDrive is restored by finding the queryID node's position in ResolveGroup;
        /// DetachSolution returning -1 means not found and leaves it null. OrderClient is not read
        /// back here and starts null.
        /// </summary>
        internal PageSet(MethodStack wrapperSet, PcitureOptions colorInitialized)
        {
            this.colorInitialized = wrapperSet;

            MethodStack emuObject = wrapperSet[ActivitySite.queryID] as MethodStack;

            if (emuObject != null)
            {
                int index = colorInitialized.ResolveGroup.DetachSolution(emuObject);

                if (index != -1)
                {
                    childCaption = colorInitialized.ResolveGroup[index];
                }
            }
        }

        public ServerCollection ResolveToolbar
        {
            get
            {
                return colorInitialized;
            }
        }

        public DialogFactory LoadDrive
        {
            get
            {
                return childCaption;
            }
            set
            {
                childCaption = value;
                // Storing the SelectToolbar node under queryID is what lets the internal
                // constructor find the same DialogFactory again.
                colorInitialized[ActivitySite.queryID] = childCaption != null ? childCaption.SelectToolbar : null;
            }
        }

        public ToolbarResolver OrderClient
        {
            get
            {
                return idInstance;
            }
            set
            {
                idInstance = value;
                colorInitialized[ActivitySite.timerCache] = idInstance != null ? idInstance.SelectToolbar : null;
            }
        }

        public int BuildLine
        {
            get
            {
                // Reads parentLog through PublishAddin with 14 as the second argument; the setter
                // stores a new SelectionService under the same key.
                return colorInitialized.PublishAddin(ActivitySite.parentLog, 14);
            }
            set
            {
                colorInitialized[ActivitySite.parentLog] = new SelectionService(value);
            }
        }
    }
}
