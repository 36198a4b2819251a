/*
 * Keeps a dictionary of PdfObject entries (reached through GenerateView, firstCategory and
 * HideNode) in step with typed fields that cache parts of it: two four-number DomainDesigner
 * boxes, three optional boxes, an orientation normalized to 0–3, a DeviceTable of entries, a
 * DialogScope, two PageResolver lookups, a BookmarkConverter, and up to two PartitionType objects
 * that receive the box in effect. The constructors parse the dictionary into those fields with
 * OrderTreeNode, IncreaseDomain and QuoteRegistry, and most property setters write a changed value
 * back into the dictionary and re-push the box. Wherever both boxes are read, activePropStore wins
 * and nextUrl is the fallback. ReplaceFile, FreeBitmap and FindDatabase write objects through the
 * DeleteIcon object's JoinEmulator in two passes: offsets first, content second.
 */
using System;
using System.Collections.Generic;

using ActiproSoftware.SyntaxEditor;

using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Class that holds the PDF data structure and provides access to the PDF structure.
    /// </summary>
    public partial class FileLayout : FileManager
    {
        #region Fields
        /// <summary>
        /// Backing store for QuoteAssembly; after the internal constructor resets it to false, only
        /// that property reads or writes it.
        /// </summary>
        private bool previousLock;
        private ClientSerializer uriSet;
        private AspectDesigner urlCollection;
        /// <summary>
        /// DeviceTable of AssistantConverter entries filled by TestNetwork; it stays null when the
        /// internal constructor gets toggleMemory false, and ReplaceFile sets it to null.
        /// QuoteCondition checks for null before using it.
        /// </summary>
        private DeviceTable urlLength;
        /// <summary>
        /// DialogScope whose ToggleDialog points back at this object; TestNetwork looks entries up
        /// in it and ClearDomain adds to it.
        /// </summary>
        private DialogScope firstPropStore;
        /// <summary>
        /// The PartitionType in use, pointing at either managerCache or activeWrapper; DeleteEditor
        /// and CopyProcess read its OpenNetwork.UnregisterActivator, and ReplaceFile sets it to
        /// null.
        /// </summary>
        private PartitionType linePosition;
        /// <summary>
        /// Optional second PartitionType, created only by QuoteRegistry's first flag test;
        /// InsertActivity and ReplaceFile can drop it, and ResolvePackage does nothing while it is
        /// null.
        /// </summary>
        private PartitionType managerCache;
        /// <summary>
        /// Created by the PageSize constructor or by QuoteRegistry's second flag test.
        /// </summary>
        private PartitionType activeWrapper;
        /// <summary>
        /// The base box, read from the reasonHandle entry and written back there through
        /// LoadDeployment; whenever activePropStore is null it is the box pushed to the
        /// PartitionType objects and handed to ClientHelper.
        /// </summary>
        private DomainDesigner nextUrl;
        /// <summary>
        /// The optional override box from the reasonMap entry; OrderTreeNode clips it into nextUrl,
        /// and when present it takes precedence over nextUrl in LoadReference, CopyProcess,
        /// ToggleMenu, LoadConnection and every NavigateStub call.
        /// </summary>
        private DomainDesigner activePropStore;
        /// <summary>
        /// Optional boxes for the logLength, currentQuery and windowInitialized entries, parsed
        /// only when the entry has exactly four elements and exposed by Detach, BuildEmulator and
        /// SelectFile; they take no part in the box in effect.
        /// </summary>
        private DomainDesigner rootVariable;
        private DomainDesigner versionMap;
        private DomainDesigner pathCollection;
        private BookmarkConverter reasonList;
        /// <summary>
        /// TreeNodeEditor exposed as BatchBuildEditor; SaveConfig appends one StubInvoker to it for
        /// each matching resource name.
        /// </summary>
        private TreeNodeEditor logCount;
        /// <summary>
        /// PageResolver caches of two named sub-entries of the firstName dictionary, filled by
        /// IncreaseDomain and written back by BatchBuildPciture and ProcessActivity through
        /// SaveConnection.
        /// </summary>
        private PageResolver nodeInitialized;
        private PageResolver firstValues;
        #endregion

        #region Constructor
        /// <summary>
        /// Builds from an existing ReferenceManager. OrderTreeNode must run before QuoteRegistry,
        /// because QuoteRegistry pushes activePropStore or nextUrl to the PartitionType objects it
        /// creates. dispose is the flag word QuoteRegistry tests; toggleMemory and pdfHandler
        /// decide whether the DeviceTable and DialogScope exist, and with false they stay null.
        /// </summary>
        internal FileLayout(ReferenceManager navigateSound, int dispose, bool toggleMemory, bool pdfHandler)
            : base(navigateSound)
        {
            this.previousLock = false;

            this.OrderTreeNode(this.GenerateView);

            this.IncreaseDomain();

            // QuoteRegistry runs only when dispose exceeds the QueueHelper.SearchFile(5660)
            // constant; otherwise no PartitionType is created and linePosition stays null.
            if (dispose > QueueHelper.SearchFile(5660))
                this.QuoteRegistry(dispose);

            if (toggleMemory)
                this.urlLength = new DeviceTable(this);

            if (pdfHandler)
            {
                // Created only when pdfHandler is true; with false, TestNetwork skips its
                // DialogScope lookup and falls back to AssistantConverter.ExitPackage.
                this.firstPropStore = new DialogScope(null);
                this.firstPropStore.ToggleDialog = this;
            }

            // An AspectDesigner is built only if the uriInstance entry is a ViewEditor; any other
            // type or a missing entry leaves FormatRegistry null.
            ViewEditor colorPartition = navigateSound[AspectSettings.uriInstance] as ViewEditor;
            if (colorPartition != null)
                this.urlCollection = new AspectDesigner(colorPartition);

            // Likewise the colorCount entry feeds RemoveFile only when it is a PdfArray.
            PdfArray dirtyFields = navigateSound[AspectSettings.colorCount] as PdfArray;
            if (dirtyFields != null)
                this.reasonList = new BookmarkConverter(dirtyFields);

            // logCount exists after every constructor, with its flag taken from a constant.
            this.logCount = new TreeNodeEditor(QueueHelper.SearchFile(5664) != 0);
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public FileLayout()
            : this(PageSize.lineCache)
        {
        }

        /// <summary>
        /// Builds a new document: a fresh ReferenceManager gets dataCount, an empty captionHeader
        /// dictionary and a timerToken array whose first element is activeWrapper's OpenNetwork.
        /// Unlike the other constructors it calls neither OrderTreeNode nor IncreaseDomain, so the
        /// box comes only from vector or the default constants.
        /// </summary>
        public FileLayout(PageSize vector)
            : base(new ReferenceManager())
        {
            this.activeWrapper = new PartitionType(this, QueueHelper.SearchFile(5668) != 0, QueueHelper.SearchFile(5672) != 0);
            this.GenerateView[AspectSettings.dataCount] = (PdfObject)AspectSettings.lastData;
            this.GenerateView[AspectSettings.captionHeader] = (PdfObject)new PdfDictionary();
            PdfArray a = new PdfArray();
            this.GenerateView[AspectSettings.timerToken] = (PdfObject)a;
            a.CheckDeployment(this.activeWrapper.OpenNetwork);

            // Width and height default to two constants, and a non-null vector replaces both. With
            // vector 300 wide and 400 high, nextUrl is built from the two origin constants
            // followed by 300 and 400.
            double b = QueueHelper.ToggleAssistant(5676), e = QueueHelper.ToggleAssistant(5684);
            if (vector != null)
            {
                b = vector.Width;
                e = vector.Height;
            }
            // Going through the LoadDeployment setter, not the field, also writes the reasonHandle
            // entry and, since activePropStore is still null, pushes the box to activeWrapper.
            this.LoadDeployment = new DomainDesigner(QueueHelper.ToggleAssistant(5692), QueueHelper.ToggleAssistant(5700), b, e);

            this.activeWrapper.NavigateStub(this.activePropStore != null ? this.activePropStore : this.nextUrl);

            // managerCache remains null here, so ResolvePackage does nothing until QuoteRegistry
            // creates one.
            this.linePosition = this.activeWrapper;

            this.urlLength = new DeviceTable(this);

            this.firstPropStore = new DialogScope(null);
            this.firstPropStore.ToggleDialog = this;

            this.logCount = new TreeNodeEditor(QueueHelper.SearchFile(5708) != 0);
        }

        /// <summary>
        /// Initializes a copy of the specified <see cref="FileLayout"/>.
        /// </summary>
        /// <param name="elementWidth">The <see cref="FileLayout"/> from which to copy.</param>
        public FileLayout(FileLayout elementWidth)
            : base(null)
        {
            // Copy constructor. Every value in the source dictionary is duplicated through
            // DeepCopy. After that, edits to the copy do not reach the source's entries.
            if (elementWidth == null)
                throw new ArgumentNullException(LineManager.ExtractControl(15607));

            // The base receives null, so a new ReferenceManager is assigned here before any entry
            // is copied into it.
            this.firstCategory = new ReferenceManager();
            // Enumerates the source's QuoteCondition dictionary directly and disposes the
            // enumerator in finally, as a foreach would.
            System.Collections.Generic.Dictionary<GroupEditor, PdfObject>.Enumerator enumerator = elementWidth.GenerateView.QuoteCondition.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<GroupEditor, PdfObject> entry = enumerator.Current;
                    this.firstCategory[entry.Key] = entry.Value.DeepCopy();
                }
            }
            finally
            {
                ((IDisposable)(enumerator)).Dispose();
            }

            // reasonHandle, reasonMap and queryList are filled only when the copied entries lack
            // them, from the source's nextUrl, activePropStore and normalized orientation. For
            // example, a source with no queryList reads as orientation 0, so the copy gets an
            // explicit 0.
            if (this.firstCategory[AspectSettings.reasonHandle] == null && elementWidth.LoadDeployment != null)
                this.firstCategory[AspectSettings.reasonHandle] = (PdfObject)elementWidth.LoadDeployment.ExtractControl;
            if (this.firstCategory[AspectSettings.reasonMap] == null && elementWidth.ToggleMemory != null)
                this.firstCategory[AspectSettings.reasonMap] = (PdfObject)elementWidth.ToggleMemory.ExtractControl;
            if (this.firstCategory[AspectSettings.queryList] == null)
                this.firstCategory[AspectSettings.queryList] = (PdfObject)new PdfNumber((double)elementWidth.OpenStream);

            // Same parsing order as the internal constructor, except that QuoteRegistry runs with
            // a constant flag word and the DeviceTable and DialogScope are created
            // unconditionally.
            this.OrderTreeNode(this.GenerateView);

            this.IncreaseDomain();

            this.QuoteRegistry(QueueHelper.SearchFile(5720));

            this.urlLength = new DeviceTable(this);
            this.firstPropStore = new DialogScope(null);
            this.firstPropStore.ToggleDialog = this;

            ViewEditor colorPartition = this.firstCategory[AspectSettings.uriInstance] as ViewEditor;
            if (colorPartition != null)
                this.urlCollection = new AspectDesigner(colorPartition);

            PdfArray dirtyFields = this.firstCategory[AspectSettings.colorCount] as PdfArray;
            if (dirtyFields != null)
                this.reasonList = new BookmarkConverter(dirtyFields);

            this.logCount = new TreeNodeEditor(QueueHelper.SearchFile(5724) != 0);

            // TestNetwork receives no Assistant here and rebuilds urlLength from the copied
            // rootName entry.
            this.TestNetwork(null);
            // ClearDomain and SaveConfig take their dictionaries from the source's DeleteIcon,
            // with an empty PdfDictionary when it or its TestCondition is null. With an empty one,
            // SaveConfig finds no on, off or locked arrays, so AttachToolbox gives each group the
            // value it uses for a null first array.
            this.ClearDomain(elementWidth.DeleteIcon != null ? elementWidth.DeleteIcon.NavigateStub.ToggleBitmap : new PdfDictionary());

            PdfDictionary deleteIcon = elementWidth.DeleteIcon != null && elementWidth.DeleteIcon.TestCondition != null ? elementWidth.DeleteIcon.TestCondition.BuildFile : new PdfDictionary();
            this.SaveConfig(deleteIcon);
        }

        internal bool QuoteAssembly
        {
            get
            {
                return this.previousLock;
            }

            set
            {
                this.previousLock = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Parses the box entries of navigateSound into fields. A missing reasonHandle installs a
        /// default box from four constants through LoadDeployment. A reasonHandle or reasonMap
        /// array with fewer than four elements throws ServerDictionary.
        /// </summary>
        private void OrderTreeNode(ReferenceManager navigateSound)
        {
            // Clears the dataCount entry of the captionHeader dictionary, when that dictionary is
            // present.
            PdfDictionary trailer = navigateSound[AspectSettings.captionHeader] as PdfDictionary;
            if (trailer != null)
                trailer[AspectSettings.dataCount] = (PdfObject)null;

            PdfArray reasonField = DeploymentSettings.DeployEditor(navigateSound, AspectSettings.reasonHandle) as PdfArray;
            if (reasonField != null)
            {
                if (reasonField.JoinTextFile >= 4)
                {
                    this.nextUrl = this.SplitActivator(reasonField);
                }
                else
                    throw new ServerDictionary(LineManager.ExtractControl(14363));
            }
            else
                this.LoadDeployment = new DomainDesigner(QueueHelper.ToggleAssistant(4772), QueueHelper.ToggleAssistant(4780), QueueHelper.ToggleAssistant(4788), QueueHelper.ToggleAssistant(4796));

            PdfArray pageField = DeploymentSettings.DeployEditor(navigateSound, AspectSettings.reasonMap) as PdfArray;
            if (pageField != null)
            {
                if (pageField.JoinTextFile >= 4)
                {
                    this.activePropStore = this.SplitActivator(pageField);

                    // Clips activePropStore into nextUrl: its first two values are raised to
                    // nextUrl's and its last two lowered to nextUrl's. Example: nextUrl (0, 0,
                    // 600, 800) and a reasonMap of (-5, 10, 650, 790) give (0, 10, 600, 790).
                    if (this.activePropStore.SearchFile < this.nextUrl.SearchFile)
                        this.activePropStore.SearchFile = this.nextUrl.SearchFile;

                    if (this.activePropStore.RebuildToolbar < this.nextUrl.RebuildToolbar)
                        this.activePropStore.RebuildToolbar = this.nextUrl.RebuildToolbar;

                    if (this.activePropStore.ToggleAssistant > this.nextUrl.ToggleAssistant)
                        this.activePropStore.ToggleAssistant = this.nextUrl.ToggleAssistant;

                    if (this.activePropStore.BuildFile > this.nextUrl.BuildFile)
                        this.activePropStore.BuildFile = this.nextUrl.BuildFile;
                }
                else
                    throw new ServerDictionary(LineManager.ExtractControl(14495));
            }

            // The remaining three boxes need exactly four elements; any other length, or a missing
            // entry, leaves the field as it was rather than clearing it.
            PdfArray driveField = DeploymentSettings.DeployEditor(navigateSound, AspectSettings.logLength) as PdfArray;
            if (driveField != null && driveField.JoinTextFile == 4)
                this.rootVariable = new DomainDesigner(driveField);
            PdfArray versionField = DeploymentSettings.DeployEditor(navigateSound, AspectSettings.currentQuery) as PdfArray;
            if (versionField != null && versionField.JoinTextFile == 4)
                versionMap = new DomainDesigner(versionField);

            PdfArray sizeField = DeploymentSettings.DeployEditor(navigateSound, AspectSettings.windowInitialized) as PdfArray;
            if (sizeField != null && sizeField.JoinTextFile == 4)
                pathCollection = new DomainDesigner(sizeField);

            PdfNumber modeField = DeploymentSettings.DeployEditor(navigateSound, AspectSettings.queryList) as PdfNumber;
            if (modeField != null)
            {
                // Normalized modulo 4 with a negative remainder shifted up, as in the OpenStream
                // getter: -1 becomes 3 and 6 becomes 2.
                int value = (int)modeField.EditPage;
                value %= 4;
                if (value < 0)
                    value += 4;

                if (value != 0 && value != 1 && value != 3 && value != 2)
                    this.OpenStream = 0;
            }
        }

        /// <summary>
        /// Copies the numeric elements of the array, in order, into a fixed-size buffer and builds
        /// a DomainDesigner from it. Non-number elements are skipped, not counted, so an array that
        /// passed the four-element check may still fill fewer slots; unfilled slots keep 0 or one
        /// of the two values preset from constants. Copying stops once the buffer is full, so extra
        /// numbers are ignored.
        /// </summary>
        private DomainDesigner SplitActivator(PdfArray navigateSound)
        {
            double[] margins = new double[QueueHelper.SearchFile(4872)];
            margins[QueueHelper.SearchFile(4876)] = QueueHelper.ToggleAssistant(4880);
            margins[QueueHelper.SearchFile(4888)] = QueueHelper.ToggleAssistant(4892);

            int j = 0;
            for (int i = 0; i < navigateSound.JoinTextFile; i++)
            {
                PdfNumber number = navigateSound[i] as PdfNumber;
                if (number != null)
                {
                    margins[j] = number.EditPage;
                    j = j + 1;
                    if (j == margins.Length)
                        break;
                }
            }
            // When two selected values lie closer together than a threshold constant, one is set
            // to the other plus a fixed constant, so that pair ends up separated by that amount;
            // the second test does the same for another pair.
            if (System.Math.Abs(margins[QueueHelper.SearchFile(4916)] - margins[QueueHelper.SearchFile(4920)]) < QueueHelper.ToggleAssistant(4924))
                margins[QueueHelper.SearchFile(4932)] = margins[QueueHelper.SearchFile(4936)] + QueueHelper.ToggleAssistant(4940);
            if (System.Math.Abs(margins[QueueHelper.SearchFile(4948)] - margins[QueueHelper.SearchFile(4952)]) < QueueHelper.ToggleAssistant(4956))
                margins[QueueHelper.SearchFile(4964)] = margins[QueueHelper.SearchFile(4968)] + QueueHelper.ToggleAssistant(4972);
            return new DomainDesigner(margins);
        }

        /// <summary>
        /// Sets the state of one StubInvoker from three arrays of references: an element matches
        /// when its BatchBuildEditor equals the ProcessActivity of the group's ReferenceManager.
        /// The arrays are checked in order, so a match in toggleMemory overrides one in dispose. A
        /// null dispose array sets DeleteDomain from another constant; null toggleMemory or
        /// pdfHandler arrays change nothing. pdfHandler sets the DeployEditor flag instead of
        /// DeleteDomain.
        /// </summary>
        private void AttachToolbox(StubInvoker navigateSound, PdfArray dispose, PdfArray toggleMemory, PdfArray pdfHandler)
        {
            ReferenceManager height = navigateSound.RebuildToolbar as ReferenceManager;

            if (dispose != null)
                for (int i = 0; i < dispose.JoinTextFile; i++)
                {
                    ObjectReference font = dispose[i] as ObjectReference;
                    if (font != null && font.BatchBuildEditor == height.ProcessActivity)
                        navigateSound.DeleteDomain = (ControlService)QueueHelper.SearchFile(5016);
                }
            else
                navigateSound.DeleteDomain = (ControlService)QueueHelper.SearchFile(5024);

            if (toggleMemory != null)
                for (int i = 0; i < toggleMemory.JoinTextFile; i++)
                {
                    ObjectReference resource = toggleMemory[i] as ObjectReference;
                    if (resource != null && resource.BatchBuildEditor == height.ProcessActivity)
                        navigateSound.DeleteDomain = (ControlService)QueueHelper.SearchFile(5036);
                }

            if (pdfHandler != null)
                for (int i = 0; i < pdfHandler.JoinTextFile; i++)
                {
                    ObjectReference content = pdfHandler[i] as ObjectReference;
                    if (content != null && content.BatchBuildEditor == height.ProcessActivity)
                        navigateSound.DeployEditor = QueueHelper.SearchFile(5052) != 0;
                }
        }

        /// <summary>
        /// navigateSound is a flag word: each of four masks is compared with a constant, and each
        /// match creates a PartitionType or links one into the timerToken array. Before that, the
        /// timerToken entry is made into a PdfArray.
        /// </summary>
        internal void QuoteRegistry(int navigateSound)
        {
            PdfArray timerDocuments = null;
            // Three cases: a missing entry becomes a new empty array; an existing array is used as
            // is; a single ViewEditor or ObjectReference is wrapped in a new array that replaces
            // the entry, and any other value is replaced by an empty array.
            if (this.GenerateView[AspectSettings.timerToken] == null)
            {
                timerDocuments = new PdfArray();
                GenerateView[AspectSettings.timerToken] = (PdfObject)timerDocuments;
            }
            else
                timerDocuments = this.GenerateView[AspectSettings.timerToken] as PdfArray;

            if (timerDocuments == null)
            {
                timerDocuments = new PdfArray();
                ViewEditor viewer = this.GenerateView[AspectSettings.timerToken] as ViewEditor;
                if (viewer != null)
                    timerDocuments.CheckDeployment(viewer);
                else
                {
                    ObjectReference navigator = this.GenerateView[AspectSettings.timerToken] as ObjectReference;
                    if (navigator != null)
                        timerDocuments.CheckDeployment(navigator);
                }
                this.GenerateView[AspectSettings.timerToken] = (PdfObject)timerDocuments;
            }

            // Every ViewEditor element gets ExitIcon(FunctionToken.firstCategory) before any new
            // PartitionType object is linked in.
            for (int i = 0; i < timerDocuments.JoinTextFile; i++)
            {
                ViewEditor service = timerDocuments[i] as ViewEditor;
                if (service != null)
                    service.ExitIcon(FunctionToken.firstCategory);
            }

            // The new PartitionType objects have OrderTreeNode and AttachToolbox of their
            // ListActivity cleared. When the first and second flags are both set, linePosition
            // ends at activeWrapper, because that assignment runs later.
            if ((navigateSound & QueueHelper.SearchFile(5068)) == QueueHelper.SearchFile(5072))
            {
                this.managerCache = new PartitionType(this, QueueHelper.SearchFile(5076) != 0, QueueHelper.SearchFile(5080) != 0);
                this.managerCache.ListActivity.OrderTreeNode = null;
                this.managerCache.ListActivity.AttachToolbox = null;
                this.linePosition = this.managerCache;
            }

            if ((navigateSound & QueueHelper.SearchFile(5084)) == QueueHelper.SearchFile(5088))
            {
                this.activeWrapper = new PartitionType(this, QueueHelper.SearchFile(5092) != 0, QueueHelper.SearchFile(5096) != 0);
                this.activeWrapper.ListActivity.OrderTreeNode = null;
                this.activeWrapper.ListActivity.AttachToolbox = null;
                this.linePosition = this.activeWrapper;
            }

            // The third flag inserts managerCache's OpenNetwork at index 0 and the fourth appends
            // activeWrapper's at the end. The third uses managerCache, so it needs the first flag,
            // in this call or an earlier one, to have created it.
            if ((navigateSound & QueueHelper.SearchFile(5100)) == QueueHelper.SearchFile(5104))
            {
                timerDocuments.TestCondition(0, this.managerCache.OpenNetwork);
                this.managerCache.NavigateStub(this.activePropStore != null ? this.activePropStore : this.nextUrl);
            }

            if ((navigateSound & QueueHelper.SearchFile(5112)) == QueueHelper.SearchFile(5116))
            {
                timerDocuments.CheckDeployment(this.activeWrapper.OpenNetwork);
                this.activeWrapper.NavigateStub(this.activePropStore != null ? this.activePropStore : this.nextUrl);
            }
        }

        /// <summary>
        /// Adds one AssistantConverter to urlLength for each dictionary in the rootName entry after
        /// container entries are flattened, resolving ObjectReference values through navigateSound.
        /// A second pass then links ConnectionQueue entries to their targets.
        /// </summary>
        internal void TestNetwork(Assistant navigateSound)
        {
            PdfArray documentList = this.GenerateView[AspectSettings.rootName] as PdfArray;
            if (documentList == null)
            {
                ObjectReference document = this.GenerateView[AspectSettings.rootName] as ObjectReference;
                if (document != null)
                    documentList = navigateSound.OrderTreeNode(document, navigateSound.GenerateView, QueueHelper.SearchFile(5120) != 0, "") as PdfArray;
            }
            if (documentList != null)
            {
                for (int i = 0; i < documentList.JoinTextFile; i++)
                {
                    AssistantConverter idDocumentsCollection = null;
                    PdfDictionary document = documentList[i] as PdfDictionary;
                    if (document == null)
                    {
                        ObjectReference documentNavigator = documentList[i] as ObjectReference;
                        if (documentNavigator != null)
                            document = navigateSound.OrderTreeNode(documentNavigator, navigateSound.GenerateView, QueueHelper.SearchFile(5128) != 0, "") as PdfDictionary;
                    }
                    if (document != null)
                    {
                        // Each dictionary gets a lockCollection entry pointing back to
                        // GenerateView.
                        document[AspectSettings.lockCollection] = (PdfObject)this.GenerateView;
                        string a = document.BuildEmulator(AspectSettings.logDisposed, "");

                        // A dictionary with an empty logDisposed and a dataCount other than one
                        // ExtractControl string is treated as a container. Its filterToken
                        // dictionaries are spliced in right after it, it is removed, and i steps
                        // back so the first spliced child is visited next. Example: [A, G, B] with
                        // G's filterToken [C, D] becomes [A, G, C, D, B], then [A, C, D, B], and
                        // the loop continues at C.
                        if (a == "" && document.BuildEmulator(AspectSettings.dataCount, "") != LineManager.ExtractControl(14625))
                        {
                            PdfArray referencesArray = document[AspectSettings.filterToken] as PdfArray;
                            if (referencesArray != null)
                            {
                                int k = 0;
                                for (int j = 0; j < referencesArray.JoinTextFile; j++)
                                {
                                    PdfDictionary reference = referencesArray[j] as PdfDictionary;
                                    if (reference != null)
                                    {
                                        // Non-dictionary elements of filterToken are not inserted;
                                        // k counts only inserted ones, so each goes right after
                                        // the previous one.
                                        documentList.TestCondition(i + k + 1, reference);
                                        k++;
                                    }
                                }
                            }
                            documentList.DisposeDockingPane(i);
                            i--;
                            continue;
                        }
                        else if (a == LineManager.ExtractControl(14638) && this.firstPropStore != null)
                        {
                            // For this kind, an existing entry in the DialogScope is reused;
                            // otherwise ConditionLayout.DeployEditor builds a set and only the
                            // first item of its UncheckDevice list is taken.
                            idDocumentsCollection = this.firstPropStore.LoadOutline(document);
                            if (idDocumentsCollection == null)
                            {
                                AssemblyInvoker info = ConditionLayout.DeployEditor(document, QueueHelper.SearchFile(5160) != 0, QueueHelper.SearchFile(5164) != 0);
                                if (info.UncheckDevice.Count > 0)
                                    idDocumentsCollection = info.UncheckDevice[0];
                            }
                        }
                        // Anything still unresolved falls back to AssistantConverter.ExitPackage.
                        if (idDocumentsCollection == null)
                            idDocumentsCollection = AssistantConverter.ExitPackage(document);

                        this.urlLength.Add(idDocumentsCollection);
                        document.NavigateStub = QueueHelper.SearchFile(5176) != 0;
                    }
                }
                // Runs after all entries exist. Each entry of the selected TestConfig kind is cast
                // to ConnectionQueue, and its SplitSelection is set to the first entry whose
                // BuildAssistant equals its userDataInitialized value; with no match,
                // SplitSelection is left unchanged.
                for (int i = 0; i < this.urlLength.Count; i++)
                {
                    if ((int)this.urlLength[i].TestConfig == QueueHelper.SearchFile(5188))
                    {
                        ConnectionQueue idDocument = this.urlLength[i] as ConnectionQueue;
                        if (idDocument.BuildAssistant[AspectSettings.userDataInitialized] != null)
                        {
                            for (int j = 0; j < this.urlLength.Count; j++)
                            {
                                if (idDocument.BuildAssistant[AspectSettings.userDataInitialized] == this.urlLength[j].BuildAssistant)
                                {
                                    idDocument.SplitSelection = this.urlLength[j];
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills nodeInitialized and firstValues from two named sub-dictionaries of firstName; a
        /// missing one leaves its field as it was.
        /// </summary>
        internal void IncreaseDomain()
        {
            PdfDictionary sizeField = this.firstCategory[AspectSettings.firstName] as PdfDictionary;
            if (sizeField != null)
            {
                this.EditPage(sizeField, LineManager.ExtractControl(14653), ref this.nodeInitialized);
                this.EditPage(sizeField, LineManager.ExtractControl(14658), ref this.firstValues);
            }
        }

        /// <summary>
        /// The ref parameter lets one helper fill either field; the field is assigned only when the
        /// named value is a PdfDictionary.
        /// </summary>
        private void EditPage(PdfDictionary navigateSound, string dispose, ref PageResolver toggleMemory)
        {
            PdfDictionary valueField = navigateSound[dispose] as PdfDictionary;
            if (valueField != null)
                toggleMemory = PageResolver.OpenNetwork(valueField);
        }

        /// <summary>
        /// Writes a PageResolver's ToggleBitmap under a name in the firstName dictionary, creating
        /// that dictionary on demand. A null PageResolver clears the name and drops the whole
        /// firstName entry once PublishImage reports 0. BatchBuildPciture and ProcessActivity use
        /// the same two names IncreaseDomain reads, so values round-trip.
        /// </summary>
        internal void SaveConnection(string navigateSound, PageResolver dispose)
        {
            if (dispose != null)
            {
                PdfDictionary signatureField = this.firstCategory[AspectSettings.firstName] as PdfDictionary;
                if (signatureField == null)
                {
                    signatureField = new PdfDictionary();
                    this.firstCategory[AspectSettings.firstName] = (PdfObject)signatureField;
                }
                signatureField[navigateSound] = (PdfObject)dispose.ToggleBitmap;
            }
            else
            {
                PdfDictionary signatureField = this.firstCategory[AspectSettings.firstName] as PdfDictionary;
                if (signatureField != null)
                {
                    signatureField[navigateSound] = (PdfObject)null;
                    if (signatureField.PublishImage == 0)
                        this.firstCategory[AspectSettings.firstName] = (PdfObject)null;
                }
            }
        }

        /// <summary>
        /// Sets firstPropStore.RebuildToolbar to one constant before the loop and another after,
        /// bracketing the updates. Entries whose name matches the string TestNetwork also tests get
        /// a dictionary from ConditionLayout.ToggleAssistant, which records navigateSound under
        /// keywordsSet. The entry is replaced by the first UncheckDevice item, and the whole set is
        /// added to the DialogScope. Entries that resolve to null are left as they are.
        /// </summary>
        internal void ClearDomain(PdfDictionary navigateSound)
        {
            this.firstPropStore.RebuildToolbar = QueueHelper.SearchFile(5208) != 0;
            for (int i = 0; i < this.urlLength.Count; i++)
            {
                string name = this.urlLength[i].BuildAssistant.BuildEmulator(LineManager.ExtractControl(2322), "");
                if (name == LineManager.ExtractControl(14638))
                {
                    PdfDictionary memory = ConditionLayout.ToggleAssistant(this.urlLength[i].BuildAssistant, navigateSound);
                    if (memory != null)
                    {
                        memory[AspectSettings.keywordsSet] = (PdfObject)navigateSound;
                        AssemblyInvoker nodes = ConditionLayout.DeployEditor(memory, QueueHelper.SearchFile(5216) != 0, QueueHelper.SearchFile(5220) != 0);
                        if (nodes.UncheckDevice.Count > 0)
                            this.urlLength[i] = (AssistantConverter)nodes.UncheckDevice[0];
                        this.firstPropStore.Add(nodes);
                    }
                }
            }
            this.firstPropStore.RebuildToolbar = QueueHelper.SearchFile(5232) != 0;
        }

        /// <summary>
        /// Lists the page's optional-content groups (the resource names' entries of the group type,
        /// read as RegistryType.DisableAddin reads them) in BatchBuildEditor, each with its state
        /// from the default configuration of the optional-content properties in navigateSound (the
        /// three arrays Assistant.FormatTextFile resolves).
        /// </summary>
        internal void SaveConfig(PdfDictionary navigateSound)
        {
            // A missing generatorHeader dictionary leaves on, off and locked null, and
            // AttachToolbox then gives each group the DeleteDomain value it uses for a null first
            // array.
            PdfDictionary config = navigateSound[AspectSettings.generatorHeader] as PdfDictionary;
            PdfArray on = config != null ? config[AspectSettings.lastValues] as PdfArray : null;
            PdfArray off = config != null ? config[AspectSettings.childAddress] as PdfArray : null;
            PdfArray locked = config != null ? config[AspectSettings.previousOptions] as PdfArray : null;
            PdfDictionary resources = this.SaveSymbol();
            PdfDictionary names = resources != null ? resources[AspectSettings.handlerCollection] as PdfDictionary : null;
            // When SaveSymbol returns no resources or they lack a handlerCollection dictionary, no
            // groups are added.
            if (names == null)
                return;
            foreach (string name in names.HideNode)
            {
                ReferenceManager member = names[name] as ReferenceManager;
                // Only ReferenceManager values whose dataCount equals one ExtractControl string
                // become groups. BatchBuildEditor is not cleared first, so a repeated call appends
                // the groups again.
                if (member != null && member.BuildEmulator(AspectSettings.dataCount, "") == LineManager.ExtractControl(14343))
                {
                    StubInvoker group = new StubInvoker(member);
                    this.AttachToolbox(group, on, off, locked);
                    this.BatchBuildEditor.Add(group);
                }
            }
        }

        /// <summary>
        /// Passes navigateSound to DeploymentSettings.ToggleAssistant with a fresh table on each
        /// call, then to UnregisterEditor of every urlLength entry; a null urlLength skips the
        /// second step.
        /// </summary>
        internal void QuoteCondition(int navigateSound)
        {
            PdfDictionary signature = this.SaveSymbol();
            if (signature != null)
            {
                Dictionary<PdfDictionary, PdfDictionary> table = new Dictionary<PdfDictionary, PdfDictionary>();
                DeploymentSettings.ToggleAssistant(signature, table, navigateSound);
            }

            if (this.urlLength != null)
            {
                for (int i = 0; i < this.urlLength.Count; i++)
                    this.urlLength[i].UnregisterEditor(navigateSound);
            }
        }

        /// <summary>
        /// Hands the UnregisterActivator of the current linePosition's OpenNetwork to
        /// ClientHelper.BatchBuildToolbar, so linePosition must be set.
        /// </summary>
        internal override void DeleteEditor()
        {
            ClientHelper.BatchBuildToolbar(this.linePosition.OpenNetwork.UnregisterActivator);
        }

        /// <summary>
        /// After ClientHelper.PublishReference, passes the four values of the box in effect and the
        /// normalized orientation to ClientHelper.ExitProject.
        /// </summary>
        internal override void CopyProcess()
        {
            ClientHelper.PublishReference(this.linePosition.OpenNetwork.UnregisterActivator);

            DomainDesigner pageSizeDefinition = this.activePropStore != null ? this.activePropStore : this.nextUrl;

            ClientHelper.ExitProject(this.linePosition.OpenNetwork.UnregisterActivator, pageSizeDefinition.SearchFile, pageSizeDefinition.RebuildToolbar, pageSizeDefinition.ToggleAssistant, pageSizeDefinition.BuildFile, this.OpenStream);
        }

        /// <summary>
        /// Looks up navigateSound in BatchBuildEditor under the handlerCollection dictionary; the
        /// null-conditional passes null as that dictionary when SaveSymbol returns null.
        /// </summary>
        internal override DiskOptions DisableAddin(string navigateSound)
        {
            return this.BatchBuildEditor[this.SaveSymbol()?[AspectSettings.handlerCollection] as PdfDictionary, navigateSound];
        }

        /// <summary>
        /// Walks lineInstance dictionaries recursively through each ViewEditor's captionHeader.
        /// dispose records visited ViewEditors, so one shared by several dictionaries, or one
        /// reached again through a cycle, is handled once. An entry whose logDisposed equals one
        /// ExtractControl string is removed from its dictionary, but its own captionHeader is still
        /// walked.
        /// </summary>
        private void PublishImage(PdfDictionary navigateSound, Dictionary<ViewEditor, bool> dispose)
        {
            PdfDictionary dirtyFields = navigateSound[AspectSettings.lineInstance] as PdfDictionary;
            if (dirtyFields != null)
            {
                string[] names = dirtyFields.HideNode;
                foreach (string name in names)
                {
                    ViewEditor dirtyField = dirtyFields[name] as ViewEditor;
                    if (dirtyField != null)
                    {
                        if (dispose.ContainsKey(dirtyField))
                            continue;
                        dispose[dirtyField] = QueueHelper.SearchFile(5300) != 0;

                        string a = dirtyField.BuildEmulator(AspectSettings.logDisposed, "") as string;
                        if (a == LineManager.ExtractControl(14706))
                            dirtyFields[name] = (PdfObject)null;

                        PdfDictionary fontMap = dirtyField[AspectSettings.captionHeader] as PdfDictionary;
                        if (fontMap != null)
                            this.PublishImage(fontMap, dispose);
                    }
                }
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns firstCategory itself; writing through it does not refresh cached fields such as
        /// nextUrl or activePropStore.
        /// </summary>
        public PdfDictionary HideNode
        {
            get
            {
                return this.firstCategory;
            }
        }

        /// <summary>
        /// The ClientSerializer that ReplaceFile, FreeBitmap and FindDatabase require and the copy
        /// constructor reads.
        /// </summary>
        public ClientSerializer DeleteIcon
        {
            get
            {
                return this.uriSet;
            }
            internal set
            {
                this.uriSet = value;
            }
        }

        /// <summary>
        /// The setter mirrors the AspectDesigner's ToggleBitmap into the uriInstance entry, or
        /// assigns null there when given null.
        /// </summary>
        public AspectDesigner FormatRegistry
        {
            get
            {
                return this.urlCollection;
            }
            set
            {
                this.urlCollection = value;
                if (this.urlCollection != null)
                    this.firstCategory[AspectSettings.uriInstance] = (PdfObject)this.urlCollection.ToggleBitmap;
                else
                    this.firstCategory[AspectSettings.uriInstance] = (PdfObject)null;
            }
        }

        public DeviceTable CheckServer
        {
            get
            {
                return this.urlLength;
            }
        }

        public DialogScope ClearFile
        {
            get
            {
                return this.firstPropStore;
            }
        }

        /// <summary>
        /// The setter acts only when the current PartitionType is managerCache and null is
        /// assigned: it falls back to activeWrapper and drops managerCache. Any other assignment is
        /// ignored.
        /// </summary>
        public PartitionType InsertActivity
        {
            get
            {
                return this.linePosition;
            }
            internal set
            {
                if (this.linePosition == this.managerCache && value == null)
                {
                    this.linePosition = this.activeWrapper;
                    this.managerCache = null;
                }
            }
        }

        /// <summary>
        /// The getter builds a PageSize from DeployEditor and LoadOutline of the box in effect. The
        /// setter keeps nextUrl's first two values and sets the last two to them plus the new width
        /// and height: nextUrl (10, 20, 300, 400) with a 100 by 200 size gives (10, 20, 110, 220).
        /// Without nextUrl, two constants give the origin and the size is used directly.
        /// activePropStore is then replaced by a copy of nextUrl.
        /// </summary>
        public PageSize LoadReference
        {
            get
            {
                DomainDesigner pageSizeDefinition = this.activePropStore;
                if (pageSizeDefinition == null)
                    pageSizeDefinition = this.nextUrl;

                return PageSize.AllocateView(pageSizeDefinition.DeployEditor, pageSizeDefinition.LoadOutline);
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException(LineManager.ExtractControl(14719), LineManager.ExtractControl(14730));

                if (this.nextUrl == null)
                    this.nextUrl = new DomainDesigner(QueueHelper.ToggleAssistant(5312), QueueHelper.ToggleAssistant(5320), value.Width, value.Height);
                else
                    this.nextUrl = new DomainDesigner(this.nextUrl.SearchFile, this.nextUrl.RebuildToolbar, this.nextUrl.SearchFile + value.Width, this.nextUrl.RebuildToolbar + value.Height);

                this.firstCategory[AspectSettings.reasonHandle] = (PdfObject)this.nextUrl.ExtractControl;

                this.ToggleMemory = new DomainDesigner(this.nextUrl.SearchFile, this.nextUrl.RebuildToolbar, this.nextUrl.ToggleAssistant, this.nextUrl.BuildFile);
            }
        }

        /// <summary>
        /// With both boxes, combines them through DomainDesigner.IncreaseXmlFile and replaces a
        /// result with zero DeployEditor or LoadOutline by an all-zero box. With one box it returns
        /// that box, and with neither it returns null.
        /// </summary>
        public DomainDesigner EnableSelection
        {
            get
            {
                DomainDesigner result = null;
                DomainDesigner main = this.activePropStore, back = this.nextUrl;
                if (main != null && back != null)
                {
                    result = DomainDesigner.IncreaseXmlFile(main, back);
                    if (result.DeployEditor == 0 || result.LoadOutline == 0)
                        result = new DomainDesigner(0, 0, 0, 0);
                }
                else if (main == null)
                    result = back;
                else
                    result = main;
                return result;
            }
        }

        /// <summary>
        /// Rejects null. reasonHandle is rewritten only when a different DomainDesigner is
        /// assigned. The box is pushed to the PartitionType objects only while activePropStore is
        /// null, because otherwise nextUrl is not the box in effect.
        /// </summary>
        public DomainDesigner LoadDeployment
        {
            get
            {
                return this.nextUrl;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException(LineManager.ExtractControl(14793), LineManager.ExtractControl(14810));

                if (this.nextUrl != value)
                {
                    this.nextUrl = value;
                    this.GenerateView[AspectSettings.reasonHandle] = (PdfObject)this.nextUrl.ExtractControl;
                }
                if (this.activePropStore == null)
                {
                    if (this.managerCache != null)
                        this.managerCache.NavigateStub(this.nextUrl);
                    if (this.activeWrapper != null)
                        this.activeWrapper.NavigateStub(this.nextUrl);
                }
            }
        }

        /// <summary>
        /// Null clears the field and removes an entry named by an ExtractControl string through
        /// ExitIcon. The box in effect is re-pushed to both PartitionType objects on every
        /// assignment; after null, nextUrl takes over.
        /// </summary>
        public DomainDesigner ToggleMemory
        {
            get
            {
                return this.activePropStore;
            }
            set
            {
                if (value == null)
                {
                    this.GenerateView.ExitIcon(LineManager.ExtractControl(14859));
                    this.activePropStore = value;
                }
                else
                {
                    if (this.activePropStore != value)
                    {
                        this.activePropStore = value;
                        this.GenerateView[AspectSettings.reasonMap] = (PdfObject)this.activePropStore.ExtractControl;
                    }
                }
                if (this.managerCache != null)
                    this.managerCache.NavigateStub(this.activePropStore != null ? this.activePropStore : this.nextUrl);
                if (this.activeWrapper != null)
                    this.activeWrapper.NavigateStub(this.activePropStore != null ? this.activePropStore : this.nextUrl);
            }
        }

        /// <summary>
        /// Same store-and-mirror pattern for logLength; BuildEmulator and SelectFile repeat it for
        /// currentQuery and windowInitialized. These boxes are not part of the box in effect, so
        /// nothing is pushed.
        /// </summary>
        public DomainDesigner Detach
        {
            get
            {
                return this.rootVariable;
            }
            set
            {
                if (value == null)
                {
                    this.GenerateView.ExitIcon(LineManager.ExtractControl(14876));
                    this.rootVariable = value;
                }
                else
                {
                    if (this.rootVariable != value)
                    {
                        this.rootVariable = value;
                        this.GenerateView[AspectSettings.logLength] = (PdfObject)this.rootVariable.ExtractControl;
                    }
                }
            }
        }

        public DomainDesigner BuildEmulator
        {
            get
            {
                return this.versionMap;
            }
            set
            {
                if (value == null)
                {
                    this.GenerateView.ExitIcon(LineManager.ExtractControl(14891));
                    this.versionMap = value;
                }
                else
                {
                    if (this.versionMap != value)
                    {
                        this.versionMap = value;
                        this.GenerateView[AspectSettings.currentQuery] = (PdfObject)this.versionMap.ExtractControl;
                    }
                }
            }
        }

        public DomainDesigner SelectFile
        {
            get
            {
                return this.pathCollection;
            }
            set
            {
                if (value == null)
                {
                    this.GenerateView.ExitIcon(LineManager.ExtractControl(14908));
                    this.pathCollection = value;
                }
                else
                {
                    if (this.pathCollection != value)
                    {
                        this.pathCollection = value;
                        this.GenerateView[AspectSettings.windowInitialized] = (PdfObject)this.pathCollection.ExtractControl;
                    }
                }
            }
        }

        /// <summary>
        /// With orientation 1 or 3 the getter reads LoadOutline; with 0 or 2 it reads DeployEditor.
        /// LoadConnection reads the other one, so the two swap with orientation. The setter rejects
        /// values at or below 1/144, about 0.0069, with ArgumentOutOfRangeException.
        /// </summary>
        public double ToggleMenu
        {
            get
            {
                int absOpenStream = System.Math.Abs(this.OpenStream);
                DomainDesigner documentSize = this.ToggleMemory;
                if (documentSize == null)
                    documentSize = this.LoadDeployment;
                return absOpenStream == 0 || absOpenStream == 2 ? documentSize.DeployEditor : documentSize.LoadOutline;
            }
            set
            {
                if (value <= 1.0 / 144.0)
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(14927));
                int absOpenStream = System.Math.Abs(this.OpenStream);
                bool changeWidth = absOpenStream == 1 || absOpenStream == 3;
                // When activePropStore is null, a copy of nextUrl is edited. The same component is
                // also written into nextUrl, and assigning ToggleMemory stores the result and
                // re-pushes it. Example: orientation 1 and value 500 set LoadOutline to 500 in
                // both boxes, and the getter, which reads LoadOutline for orientation 1, returns
                // 500.
                DomainDesigner documentSize = this.ToggleMemory;
                if (documentSize == null)
                    documentSize = new DomainDesigner(this.nextUrl.SearchFile, this.nextUrl.RebuildToolbar, this.nextUrl.ToggleAssistant, this.nextUrl.BuildFile);
                if (changeWidth)
                {
                    documentSize.LoadOutline = value;
                    this.nextUrl.LoadOutline = value;
                }
                else
                {
                    documentSize.DeployEditor = value;
                    this.nextUrl.DeployEditor = value;
                }
                this.ToggleMemory = documentSize;
            }
        }

        /// <summary>
        /// Mirror of ToggleMenu: orientation 0 or 2 uses LoadOutline and 1 or 3 uses DeployEditor,
        /// and the setter writes the same component the getter reads, with the same 1/144 lower
        /// bound.
        /// </summary>
        public double LoadConnection
        {
            get
            {
                int absOpenStream = System.Math.Abs(this.OpenStream);
                DomainDesigner documentSize = this.ToggleMemory;
                if (documentSize == null)
                    documentSize = this.LoadDeployment;
                return absOpenStream == 0 || absOpenStream == 2 ? documentSize.LoadOutline : documentSize.DeployEditor;
            }
            set
            {
                if (value <= 1.0 / 144.0)
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(14938));
                int absOpenStream = System.Math.Abs(this.OpenStream);
                bool changeHeight = absOpenStream == 1 || absOpenStream == 3;
                DomainDesigner documentSize = this.ToggleMemory;
                if (documentSize == null)
                    documentSize = new DomainDesigner(this.nextUrl.SearchFile, this.nextUrl.RebuildToolbar, this.nextUrl.ToggleAssistant, this.nextUrl.BuildFile);
                if (changeHeight)
                {
                    documentSize.DeployEditor = value;
                    this.nextUrl.DeployEditor = value;
                }
                else
                {
                    documentSize.LoadOutline = value;
                    this.nextUrl.LoadOutline = value;
                }
                this.ToggleMemory = documentSize;
            }
        }

        /// <summary>
        /// Gets or sets the orientation of the page.
        /// </summary>
        public int OpenStream
        {
            // A missing queryList reads as 0. The value is normalized modulo 4, so 7 reads as 3
            // and -1 as 3.
            get
            {
                PdfNumber documentOrientation = DeploymentSettings.DeployEditor(this.firstCategory, AspectSettings.queryList) as PdfNumber;
                int value = documentOrientation != null ? (int)documentOrientation.EditPage : 0;

                value = value % 4;
                if (value < 0)
                    value = value + 4;

                return value;
            }
            set
            {
                // Only 0 through 3 are accepted. The entry is written, and the box re-pushed, only
                // when the normalized value actually changes.
                if (value != 0 && value != 1 && value != 3 && value != 2)
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(14951));
                if (this.OpenStream != value)
                {
                    this.GenerateView[AspectSettings.queryList] = (PdfObject)new PdfNumber((double)value);
                    if (this.managerCache != null)
                        this.managerCache.NavigateStub(this.activePropStore != null ? this.activePropStore : this.nextUrl);
                    if (this.activeWrapper != null)
                        this.activeWrapper.NavigateStub(this.activePropStore != null ? this.activePropStore : this.nextUrl);
                }
            }
        }

        public double ClearDisk
        {
            get
            {
                // A missing entry reads as 0 and negative values are clamped to 0; the setter
                // rejects anything at or below 1/144.
                PdfNumber documentRotation = DeploymentSettings.DeployEditor(this.firstCategory, AspectSettings.categoryToken) as PdfNumber;
                double value = documentRotation != null ? (double)documentRotation.EditPage : 0;
                if (value < 0.0)
                    value = 0.0;
                return value;
            }
            set
            {
                if (value <= 1.0 / 144.0)
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(14968));
                this.GenerateView[AspectSettings.categoryToken] = (PdfObject)new PdfNumber(value);
            }
        }

        /// <summary>
        /// The setter mirrors the BookmarkConverter's ExtractControl into the colorCount entry, or
        /// assigns null there when given null.
        /// </summary>
        public BookmarkConverter RemoveFile
        {
            get
            {
                return this.reasonList;
            }
            set
            {
                this.reasonList = value;
                if (this.reasonList != null)
                    this.HideNode[AspectSettings.colorCount] = (PdfObject)this.reasonList.ExtractControl;
                else
                    this.HideNode[AspectSettings.colorCount] = (PdfObject)null;
            }
        }

        public TreeNodeEditor BatchBuildEditor
        {
            get
            {
                return this.logCount;
            }
            internal set
            {
                this.logCount = value;
            }
        }

        public PathStack CheckContext
        {
            get
            {
                // Compares the parentUserData string with five ExtractControl strings; anything
                // else, including a missing entry, yields DetachOutline.
                PathStack result = PathStack.DetachOutline;
                string checkContext = this.HideNode.BuildEmulator(AspectSettings.parentUserData, "");
                if (checkContext == LineManager.ExtractControl(14985))
                    result = PathStack.BuildConfig;
                else if (checkContext == LineManager.ExtractControl(14658))
                    result = PathStack.MoveToken;
                else if (checkContext == LineManager.ExtractControl(2474))
                    result = PathStack.ExtractConfig;
                else if (checkContext == LineManager.ExtractControl(14990))
                    result = PathStack.OpenHandler;
                else if (checkContext == LineManager.ExtractControl(14995))
                    result = PathStack.AssignProcess;
                return result;
            }
            set
            {
                string checkContext = null;
                // For enum values from 0 up to a constant, a name is built from an ExtractControl
                // prefix and a substring of the enum value's name; any other value assigns null to
                // the entry.
                if ((int)value >= 0 && (int)value <= QueueHelper.SearchFile(5560))
                    checkContext = LineManager.ExtractControl(2002) + value.ToString().Substring(QueueHelper.SearchFile(5564), QueueHelper.SearchFile(5568));
                this.HideNode[AspectSettings.parentUserData] = checkContext == null ? null : new GroupEditor(checkContext);
            }
        }

        public PageResolver BatchBuildPciture
        {
            get
            {
                return this.nodeInitialized;
            }
            set
            {
                this.nodeInitialized = value;
                this.SaveConnection(LineManager.ExtractControl(14653), this.nodeInitialized);
            }
        }

        public PageResolver ProcessActivity
        {
            get
            {
                return this.firstValues;
            }
            set
            {
                this.firstValues = value;
                this.SaveConnection(LineManager.ExtractControl(14658), this.firstValues);
            }
        }

        /// <summary>
        /// Passes this object, both flags and a new empty set to MethodSettings.SearchFile and
        /// returns what it returns.
        /// </summary>
        public HashSet<PdfDictionary> UnregisterTemplate(bool navigateSound, bool dispose)
        {
            HashSet<PdfDictionary> result = new HashSet<PdfDictionary>();
            return MethodSettings.SearchFile(this, navigateSound, dispose, result);
        }

        /// <summary>
        /// Merges the ViewEditor elements of the timerToken array into one. Each element's Enable
        /// is written into a single BitmapEventArgs, followed by one constant byte. A new
        /// ViewEditor is built from TemplateResolver.ToggleBitmap, its outputInitialized entry is
        /// set to fontMap, and it replaces the array. A non-array entry is left alone.
        /// </summary>
        internal void CheckPlugin()
        {
            PdfArray timerDocuments = this.HideNode[AspectSettings.timerToken] as PdfArray;
            if (timerDocuments != null)
            {
                BitmapEventArgs imageHandler = new BitmapEventArgs();
                ViewEditor temp;
                for (int i = 0; i < timerDocuments.JoinTextFile; i++)
                {
                    temp = timerDocuments[i] as ViewEditor;
                    temp.Enable.WriteTo(imageHandler);
                    imageHandler.WriteByte((byte)QueueHelper.SearchFile(5576));
                }
                temp = new ViewEditor();
                temp.UnregisterActivator = TemplateResolver.ToggleBitmap(imageHandler);
                temp[AspectSettings.outputInitialized] = (PdfObject)AspectSettings.fontMap;
                this.HideNode[AspectSettings.timerToken] = (PdfObject)temp;
            }
        }

        /// <summary>
        /// Acts only when managerCache exists: an argument equal to the constant selects
        /// activeWrapper, and any other value selects managerCache.
        /// </summary>
        public void ResolvePackage(int navigateSound)
        {
            if (this.managerCache != null)
                this.linePosition = (int)navigateSound == QueueHelper.SearchFile(5584) ? this.activeWrapper : this.managerCache;
        }

        /// <summary>
        /// Needs DeleteIcon and its JoinEmulator and throws InvalidOperationException otherwise.
        /// Offsets are allocated for every object FindDatabase returns, starting at
        /// JoinEmulator.OpenNetwork and chaining each AllocateTemplate result into the next call.
        /// AttachView(offset - 1) runs before any content is written. Example: starting at 10, if
        /// the calls return 13 and then 18, AttachView gets 17 and OpenNetwork ends at 18.
        /// </summary>
        public void ReplaceFile()
        {
            if (this.uriSet == null)
                throw new InvalidOperationException(LineManager.ExtractControl(15000));
            if (this.uriSet.JoinEmulator == null)
                throw new InvalidOperationException(LineManager.ExtractControl(15127));
            if (this.uriSet.JoinEmulator.DeleteDomain != null)
                this.uriSet.JoinEmulator.DeleteDomain.DeleteDomain(this.uriSet, QueueHelper.SearchFile(5588) != 0);
            Dictionary<TreeNodeStream, bool> table = this.uriSet.LoadConnection.DisconnectBitmap.FindDatabase(this.firstCategory);
            long offset = this.uriSet.JoinEmulator.OpenNetwork;
            foreach (KeyValuePair<TreeNodeStream, bool> step in table)
                offset = step.Key.AllocateTemplate(this.uriSet.JoinEmulator, offset);
            this.uriSet.JoinEmulator.AttachView(offset - 1);
            ReferenceManager navigateSound = null;
            // The table is not modified between the two passes, so they see entries in the same
            // order; ReferenceManagers with a lastHandler entry get no content written.
            foreach (KeyValuePair<TreeNodeStream, bool> step in table)
            {
                navigateSound = step.Key as ReferenceManager;
                if (navigateSound != null && navigateSound[FunctionToken.lastHandler] != null)
                    continue;
                step.Key.AttachProcess(this.uriSet.JoinEmulator, step.Key.OpenStream);
            }
            this.uriSet.JoinEmulator.OpenNetwork = offset;
            // Afterwards the cached helpers are null; DeleteEditor and CopyProcess dereference
            // linePosition and cannot be used on this object again.
            this.urlLength = null;
            this.firstPropStore = null;
            this.managerCache = null;
            this.activeWrapper = null;
            this.linePosition = null;
            // userDataInitialized and captionHeader are saved before AllocateView and put back
            // after it, and dataCount is set to lastData.
            PdfDictionary pdfUserDataCollection = this.firstCategory[AspectSettings.captionHeader] as PdfDictionary;
            PdfObject pdfPassPhrase = this.firstCategory[AspectSettings.userDataInitialized];
            this.firstCategory.AllocateView();
            this.firstCategory[AspectSettings.userDataInitialized] = pdfPassPhrase;
            this.firstCategory[AspectSettings.captionHeader] = (PdfObject)pdfUserDataCollection;
            this.firstCategory[AspectSettings.dataCount] = (PdfObject)AspectSettings.lastData;
            if (pdfUserDataCollection != null)
            {
                // A fresh visited table is used for each walk.
                Dictionary<ViewEditor, bool> table2 = new Dictionary<ViewEditor, bool>();
                this.PublishImage(pdfUserDataCollection, table2);
                table2.Clear();
            }
        }

        /// <summary>
        /// Same preconditions and two-pass write as ReplaceFile, restricted to objects found under
        /// each ViewEditor of captionHeader's lineInstance dictionary. streams is a List, so an
        /// object reached from two ViewEditors is added twice.
        /// </summary>
        public void FreeBitmap()
        {
            if (this.uriSet == null)
                throw new InvalidOperationException(LineManager.ExtractControl(15297));
            if (this.uriSet.JoinEmulator == null)
                throw new InvalidOperationException(LineManager.ExtractControl(15433));
            List<TreeNodeStream> streams = new List<TreeNodeStream>();
            PdfDictionary componentUserDataCollection = this.firstCategory[AspectSettings.captionHeader] as PdfDictionary;
            long offset;
            if (componentUserDataCollection != null)
            {
                PdfDictionary solidDictionary = componentUserDataCollection[AspectSettings.lineInstance] as PdfDictionary;
                if (solidDictionary != null)
                {
                    string[] names = solidDictionary.HideNode;
                    foreach (string name in names)
                    {
                        ViewEditor solid = solidDictionary[name] as ViewEditor;
                        if (solid != null)
                        {
                            Dictionary<TreeNodeStream, bool> table = this.uriSet.LoadConnection.DisconnectBitmap.FindDatabase(solid);
                            foreach (KeyValuePair<TreeNodeStream, bool> step in table)
                                streams.Add(step.Key);
                        }
                    }
                }
            }
            offset = this.uriSet.JoinEmulator.OpenNetwork;
            for (int i = 0; i < streams.Count; i++)
                offset = streams[i].AllocateTemplate(this.uriSet.JoinEmulator, offset);
            this.uriSet.JoinEmulator.AttachView(offset - 1);
            for (int i = 0; i < streams.Count; i++)
                streams[i].AttachProcess(this.uriSet.JoinEmulator, streams[i].OpenStream);
            this.uriSet.JoinEmulator.OpenNetwork = offset;
            // Clears UnregisterActivator on every written object that is a ViewEditor.
            for (int i = 0; i < streams.Count; i++)
            {
                ViewEditor solid = streams[i] as ViewEditor;
                if (solid != null)
                    solid.UnregisterActivator = null;
            }
        }

        /// <summary>
        /// Writes only the timerToken ViewEditors that carry an outputInitialized entry. EditMenu
        /// reserves their offsets, AttachView(offset - 1) runs, and then each is written with
        /// WriteTo using its BatchBuildEditor and has UnregisterActivator cleared. A single
        /// ViewEditor entry is wrapped in a temporary array that is not stored back.
        /// </summary>
        public void FindDatabase()
        {
            if (this.uriSet == null)
                throw new InvalidOperationException(LineManager.ExtractControl(15297));
            if (this.uriSet.JoinEmulator == null)
                throw new InvalidOperationException(LineManager.ExtractControl(15433));
            long offset = this.uriSet.JoinEmulator.OpenNetwork;
            PdfArray timerDocuments = this.firstCategory[AspectSettings.timerToken] as PdfArray;
            if (timerDocuments == null)
            {
                timerDocuments = new PdfArray();
                ViewEditor singleDocument = this.firstCategory[AspectSettings.timerToken] as ViewEditor;
                if (singleDocument != null)
                    timerDocuments.CheckDeployment(singleDocument);
            }
            for (int i = 0; i < timerDocuments.JoinTextFile; i++)
            {
                ViewEditor timerDocument = timerDocuments[i] as ViewEditor;
                if (timerDocument != null && timerDocument[AspectSettings.outputInitialized] != null)
                    offset = timerDocument.EditMenu(this.uriSet.JoinEmulator, offset);
            }
            this.uriSet.JoinEmulator.AttachView(offset - 1);
            for (int i = 0; i < timerDocuments.JoinTextFile; i++)
            {
                ViewEditor timerDocument = timerDocuments[i] as ViewEditor;
                if (timerDocument != null && timerDocument[AspectSettings.outputInitialized] != null)
                {
                    timerDocument.WriteTo(this.uriSet.JoinEmulator, timerDocument.BatchBuildEditor);
                    timerDocument.UnregisterActivator = null;
                }
            }
            this.uriSet.JoinEmulator.OpenNetwork = offset;
        }

        /// <summary>
        /// Delegates to DeploymentSettings.SearchFile; SplitBookmark maps its points through this
        /// method and DisableEmulator through CloseAssistant.
        /// </summary>
        public PartitionCollection FormatControl(PartitionCollection navigateSound)
        {
            return DeploymentSettings.SearchFile(navigateSound, this);
        }

        public PartitionCollection CloseAssistant(PartitionCollection navigateSound)
        {
            return DeploymentSettings.ExtractControl(navigateSound, this);
        }

        /// <summary>
        /// Returns null for null. Maps two corners, (ToggleDialog, ToggleAssistant) and that point
        /// plus (BuildFile, DeleteDomain), and takes the minimum and maximum on each axis, so the
        /// box is ordered even when the mapping flips an axis. Example: corners mapped to (150,
        /// 700) and (50, 600) give (50, 600, 150, 700).
        /// </summary>
        public DomainDesigner SplitBookmark(IconCollection navigateSound)
        {
            if (navigateSound == null)
                return null;
            PartitionCollection here = this.FormatControl(new PartitionCollection(navigateSound.ToggleDialog, navigateSound.ToggleAssistant));
            PartitionCollection there = this.FormatControl(new PartitionCollection(navigateSound.ToggleDialog + navigateSound.BuildFile, navigateSound.ToggleAssistant + navigateSound.DeleteDomain));
            DomainDesigner result = new DomainDesigner(System.Math.Min(here.SearchFile, there.SearchFile), System.Math.Min(here.RebuildToolbar, there.RebuildToolbar), System.Math.Max(here.SearchFile, there.SearchFile), System.Math.Max(here.RebuildToolbar, there.RebuildToolbar));
            return result;
        }

        /// <summary>
        /// Maps the box's ToggleDialog and DeleteDomain points through CloseAssistant. The origin
        /// is taken from the smaller coordinates and the extents from absolute differences: points
        /// (150, 700) and (50, 600) give origin (50, 600) with extents 100 and 100.
        /// </summary>
        public IconCollection DisableEmulator(DomainDesigner navigateSound)
        {
            PartitionCollection here = this.CloseAssistant(navigateSound.ToggleDialog);
            PartitionCollection there = this.CloseAssistant(navigateSound.DeleteDomain);
            IconCollection result = new IconCollection(System.Math.Min(here.SearchFile, there.SearchFile), System.Math.Min(here.RebuildToolbar, there.RebuildToolbar), System.Math.Abs(there.SearchFile - here.SearchFile), System.Math.Abs(there.RebuildToolbar - here.RebuildToolbar));
            return result;
        }
        #endregion
    }
}
