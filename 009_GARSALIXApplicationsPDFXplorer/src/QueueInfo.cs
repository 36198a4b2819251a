/*
 * Collects placement records for objects drawn by a PDF content stream, and holds supporting types
 * for writing and scoping that parsing. QueueInfo keeps a stack of MethodConverter states
 * (captionDisposed) while operators arrive through LoadReference. For each drawn object it maps
 * four corner points through the top state's FormatRegistry matrix and stores the result with size
 * values in a DriveLayout added to lastProject. Nested content is parsed by a child QueueInfo
 * whose records are appended to the parent's list. AssemblyToken builds a linked set of resource
 * dictionaries and writes a MethodConverter state to a stream in a fixed order, and ReferenceScope
 * pairs a DatabaseStack with a DirectorySite.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{

    /// <summary>
    /// Content stream parser that builds one DriveLayout per drawn object it can resolve. The stack
    /// of MethodConverter states is pushed, popped and multiplied as operators arrive, and
    /// ExtractOptions returns the records gathered so far.
    /// </summary>
    public class QueueInfo : ContentStreamParser
    {
        /// <summary>
        /// Chooses how records are built in LoadReference. When true, WindowLoader.ExtractControl
        /// produces the whole record; when false, the fields are read one by one from the resource
        /// dictionary. The flag is also copied into each child parser used for nested content.
        /// </summary>
        private bool isErrored;

        /// <summary>
        /// Records in the order their operators were processed; records from nested content are
        /// inserted at the point where that content is drawn.
        /// </summary>
        private List<DriveLayout> lastProject;

        /// <summary>
        ///   Constructor
        /// </summary>
        ///
        internal QueueInfo(FileManager keywordsID,byte[] windowAvailable)
            : base(keywordsID, windowAvailable)
        {
            // The list is created empty by both constructors, so ExtractOptions never returns
            // null.
            lastProject = new List<DriveLayout>();

        }

        /// <summary>
        /// Constructor
        /// </summary>
        ///
        internal QueueInfo(FileManager keywordsID, MethodConverter windowAvailable, byte[] firstCategory)
            : base(keywordsID, windowAvailable, firstCategory)
        {
            // Takes an explicit starting MethodConverter so a nested parse begins from the
            // caller's current state instead of a fresh one.
            lastProject = new List<DriveLayout>();
        }

        /// <summary>
        /// Set this before parsing starts, because LoadReference reads it at each record it builds.
        /// </summary>
        internal bool AllocateCondition
        {
            get
            {
                return isErrored;
            }
            set
            {
                isErrored = value;
            }
        }

        /// <summary>
        /// Returns the live list and not a copy, so a caller that adds to or clears it changes what
        /// later parsing appends to.
        /// </summary>
        internal List<DriveLayout> ExtractOptions
        {
            get
            {
                return lastProject;
            }
        }

        /// <summary>
        /// Processes one PDF content stream operator. 
        /// </summary>
        ///
        /// 
        /// <param name="keywordsID">PDF content stream operator.</param>
        /// 
        /// <param name="windowAvailable">Numeric operands of the current PDF content stream operator.</param>
        ///
        /// <param name="firstCategory">Object operands of the current PDF content stream operator.</param>
        ///
        ///
        public override void LoadReference(
            PDFContentStreamOperatorType keywordsID,
            double[] windowAvailable,
            List<PdfObject> firstCategory)
        {
            // The first operator saves state: NavigateTextFile loads a new MethodConverter from
            // the current top, and that new state is pushed, so later changes act on it alone.
            if (((int)keywordsID == QueueHelper.SearchFile(2631880)))
            {
                MethodConverter loaderData = new MethodConverter();
                loaderData.NavigateTextFile(captionDisposed.Peek());
                captionDisposed.Push(loaderData);
            }
            else
            {
                if (((int)keywordsID == QueueHelper.SearchFile(2631884)))
                {
                    // Restores state by removing the top entry. The stack must not be empty here,
                    // or Pop throws.
                    MethodConverter loaderData = captionDisposed.Pop();
                }
                else
                {
                    if (((int)keywordsID == QueueHelper.SearchFile(2631888)))
                    {
                        // Six numeric operands form a matrix, which is multiplied into the top
                        // state's FormatRegistry, so all later corner points pass through it.
                        AffineTransform matchInfo = new AffineTransform(
                            windowAvailable[QueueHelper.SearchFile(2631892)], windowAvailable[QueueHelper.SearchFile(2631896)], windowAvailable[QueueHelper.SearchFile(2631900)],
                            windowAvailable[QueueHelper.SearchFile(2631904)], windowAvailable[QueueHelper.SearchFile(2631908)], windowAvailable[QueueHelper.SearchFile(2631912)]);
                        MethodConverter loaderData = captionDisposed.Peek();
                        loaderData.FormatRegistry.Multiply(matchInfo);
                    }
                    else
                    {
                        if (((int)keywordsID == QueueHelper.SearchFile(2631916)))
                        {
                            // The first object operand is treated as a name, and the object is
                            // looked up under it in the current resource dictionary (timerMap).
                            // When the lookup does not give a ViewEditor, nothing is recorded.
                            GroupEditor lineEditor = firstCategory[QueueHelper.SearchFile(2631920)] as GroupEditor;
                            object pathDisposed = FileManager.JoinTextFile(timerMap as PdfDictionary, AspectSettings.lineInstance, lineEditor);
                            ViewEditor dataDestination = pathDisposed as ViewEditor;
                            if (dataDestination != null)
                            {
                                MethodConverter loaderData = captionDisposed.Peek();
                                // The string read from the resolved object selects between two
                                // kinds. The first kind gives a DriveLayout record; the second
                                // kind is parsed as nested content. Any other value is ignored.
                                string commandString = dataDestination.BuildEmulator(LineManager.ExtractControl(2322), LineManager.ExtractControl(2368));
                                if ((commandString == LineManager.ExtractControl(14706)))
                                {
                                    DriveLayout cloneEditor = null;
                                    if (isErrored)
                                    {
                                        // In this mode WindowLoader builds the whole record from
                                        // the object, and only the name, corner points and sizes
                                        // below are filled in afterwards.
                                        cloneEditor = WindowLoader.ExtractControl(dataDestination, QueueHelper.SearchFile(2631924) != 0, QueueHelper.SearchFile(2631928) != 0, QueueHelper.SearchFile(2631932) != 0, null);
                                    }
                                    else
                                    {
                                        // Without the flag, the record is built from single
                                        // dictionary entries: a numeric value with a default, an
                                        // optional entry turned into DeleteEditor through
                                        // BitmapInvoker, and a flag-style lookup. The resolved
                                        // object itself is kept in SortEmulator.
                                        cloneEditor = new DriveLayout();
                                        cloneEditor.ExitDevice = dataDestination.ToggleMemory(
                                            AspectSettings.addressDisposed, QueueHelper.SearchFile(2631936));
                                        PdfObject currentSite = dataDestination[AspectSettings.childPath];
                                        if ((currentSite != null))
                                        {
                                            cloneEditor.DeleteEditor = BitmapInvoker.DeleteEditor(currentSite);
                                        }
                                        cloneEditor.PublishReference = dataDestination.SelectFile(
                                            AspectSettings.pathCache,
                                            QueueHelper.SearchFile(2631940) != 0);
                                        cloneEditor.SortEmulator = dataDestination;
                                    }
                                    // The resource name is stored so the record can be matched
                                    // back to the operand that drew it.
                                    cloneEditor.SearchLine = lineEditor.EditPage;
                                    // Four unit-space corner points are created and mapped through
                                    // the top state's matrix in place. The mapped array, now in
                                    // the page's coordinates, is stored as SelectResource.
                                    PartitionCollection[] undoesCount = new PartitionCollection[QueueHelper.SearchFile(2631944)];
                                    undoesCount[QueueHelper.SearchFile(2631948)] = new PartitionCollection(QueueHelper.ToggleAssistant(2631952), QueueHelper.ToggleAssistant(2631960));
                                    undoesCount[QueueHelper.SearchFile(2631968)] = new PartitionCollection(QueueHelper.ToggleAssistant(2631972), QueueHelper.ToggleAssistant(2631980));
                                    undoesCount[QueueHelper.SearchFile(2631988)] = new PartitionCollection(QueueHelper.ToggleAssistant(2631992), QueueHelper.ToggleAssistant(2632000));
                                    undoesCount[QueueHelper.SearchFile(2632008)] = new PartitionCollection(QueueHelper.ToggleAssistant(2632012), QueueHelper.ToggleAssistant(2632020));
                                    PartitionCollection[] pageCleanup = undoesCount;
                                    loaderData.FormatRegistry.TransformPoints(pageCleanup);
                                    cloneEditor.SelectResource = pageCleanup;
                                    // The two size values are read from the dictionary by key,
                                    // each with a SearchFile default when the entry is absent.
                                    cloneEditor.IncreaseForm = dataDestination.ToggleMemory(LineManager.ExtractControl(347902), QueueHelper.SearchFile(2632028));
                                    cloneEditor.SaveComponent = dataDestination.ToggleMemory(LineManager.ExtractControl(347915), QueueHelper.SearchFile(2632032));
                                    // NavigateAssembly is read after SelectResource has been set,
                                    // and AllocateNode is computed only when the comparison with
                                    // the ToggleAssistant value is met. For example, IncreaseForm
                                    // 300 and NavigateAssembly 150 give twice the SearchFile
                                    // factor.
                                    if (((cloneEditor.NavigateAssembly == QueueHelper.ToggleAssistant(2632036) ? 1 : 0) == QueueHelper.SearchFile(2632044)))
                                    {
                                        cloneEditor.AllocateNode = cloneEditor.IncreaseForm * QueueHelper.SearchFile(2632048) / cloneEditor.NavigateAssembly;
                                    }
                                    if (((cloneEditor.UncheckTextFile == QueueHelper.ToggleAssistant(2632052) ? 1 : 0) == QueueHelper.SearchFile(2632060)))
                                    {
                                        // Each resolution value divides by its own placed size,
                                        // so the height path mirrors the width case with height
                                        // values.
                                        cloneEditor.EnableWindow = cloneEditor.SaveComponent * QueueHelper.SearchFile(2632064) / cloneEditor.UncheckTextFile;
                                    }
                                    // When the record has a DisconnectBitmap, it takes the
                                    // parent's placed sizes but keeps its own IncreaseForm and
                                    // SaveComponent. Its ratios are therefore computed from its
                                    // own values over the same placement.
                                    if ((cloneEditor.DisconnectBitmap != null))
                                    {
                                        cloneEditor.DisconnectBitmap.NavigateAssembly = cloneEditor.NavigateAssembly;
                                        cloneEditor.DisconnectBitmap.UncheckTextFile = cloneEditor.UncheckTextFile;
                                        cloneEditor.SelectResource = pageCleanup;
                                        if (((cloneEditor.DisconnectBitmap.NavigateAssembly == QueueHelper.ToggleAssistant(2632068) ? 1 : 0) == QueueHelper.SearchFile(2632076)))
                                        {
                                            cloneEditor.DisconnectBitmap.AllocateNode = cloneEditor.DisconnectBitmap.IncreaseForm * QueueHelper.SearchFile(2632080) / cloneEditor.DisconnectBitmap.NavigateAssembly;
                                        }
                                        if (((cloneEditor.DisconnectBitmap.UncheckTextFile == QueueHelper.ToggleAssistant(2632084) ? 1 : 0) == QueueHelper.SearchFile(2632092)))
                                        {
                                            cloneEditor.DisconnectBitmap.EnableWindow = cloneEditor.DisconnectBitmap.SaveComponent * QueueHelper.SearchFile(2632096) / cloneEditor.DisconnectBitmap.UncheckTextFile;
                                        }
                                    }
                                    // The record is added only after all its fields are filled, so
                                    // the list never holds a partly built entry.
                                    lastProject.Add(cloneEditor);
                                }
                                else
                                {
                                    if ((commandString == LineManager.ExtractControl(15898)))
                                    {
                                        // An optional array on the nested object gives a further
                                        // matrix. It is applied to the state returned by
                                        // MethodConverter.ExitIcon, and that state is then handed
                                        // to the child parser.
                                        PdfArray contexts = (dataDestination[AspectSettings.lineList] as PdfArray);
                                        if ((contexts != null))
                                        {
                                            AffineTransform matchInfo = new AffineTransform(contexts.IncreaseDomain());
                                            loaderData = MethodConverter.ExitIcon(loaderData);
                                            loaderData.FormatRegistry.Multiply(matchInfo);
                                        }
                                        // The child shares lastWindow and parentNames with this
                                        // parser, and it starts from loaderData, which includes
                                        // any matrix applied above.
                                        QueueInfo tableExtractor = new QueueInfo(lastWindow, loaderData, parentNames);
                                        // The current resource dictionary is stored on the nested
                                        // object only while JoinAction runs, and it is set back to
                                        // null right after, so the key does not stay on the
                                        // object.
                                        dataDestination[AspectSettings.userDataInitialized] = timerMap as PdfDictionary;
                                        tableExtractor.AttachDirectory = dataDestination;
                                        tableExtractor.AllocateCondition = isErrored;
                                        tableExtractor.JoinAction(
                                            dataDestination.Enable,
                                            QueueHelper.SearchFile(2632100) != 0, QueueHelper.SearchFile(2632104) != 0);
                                        dataDestination[AspectSettings.userDataInitialized] = null;
                                        // The child's records are copied in order after its parse
                                        // finishes, so they follow every record added before this
                                        // operator.
                                        for (int initCurrent = QueueHelper.SearchFile(2632108); (initCurrent < tableExtractor.ExtractOptions.Count); initCurrent += QueueHelper.SearchFile(2632112))
                                        {
                                            lastProject.Add(tableExtractor.ExtractOptions[initCurrent]);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (((int)keywordsID == QueueHelper.SearchFile(2632116)))
                            {
                                // This branch reads a parameter dictionary straight from the
                                // stream (fontCount.DeleteDomain) and not from resources. For that
                                // reason SearchLine stays null: the record has no resource name.
                                PdfDictionary formContent = fontCount.DeleteDomain(parentNames, QueueHelper.SearchFile(2632120), QueueHelper.SearchFile(2632124));
                                DriveLayout foundChunks = new DriveLayout();
                                foundChunks.SearchLine = null;
                                PartitionCollection[] imageTitle = new PartitionCollection[QueueHelper.SearchFile(2632128)];
                                imageTitle[QueueHelper.SearchFile(2632132)] = new PartitionCollection(QueueHelper.ToggleAssistant(2632136), QueueHelper.ToggleAssistant(2632144));
                                imageTitle[QueueHelper.SearchFile(2632152)] = new PartitionCollection(QueueHelper.ToggleAssistant(2632156), QueueHelper.ToggleAssistant(2632164));
                                imageTitle[QueueHelper.SearchFile(2632172)] = new PartitionCollection(QueueHelper.ToggleAssistant(2632176), QueueHelper.ToggleAssistant(2632184));
                                imageTitle[QueueHelper.SearchFile(2632192)] = new PartitionCollection(QueueHelper.ToggleAssistant(2632196), QueueHelper.ToggleAssistant(2632204));
                                PartitionCollection[] windowTools = imageTitle;
                                MethodConverter loaderData = captionDisposed.Peek();
                                loaderData.FormatRegistry.TransformPoints(windowTools);
                                foundChunks.SelectResource = windowTools;
                                // Each size is first read under one key, and an alternate key is
                                // tried only when the first read returns the SearchFile default. A
                                // dictionary that uses either spelling therefore still gives a
                                // value.
                                foundChunks.IncreaseForm = formContent.ToggleMemory(LineManager.ExtractControl(347902), QueueHelper.SearchFile(2632212));
                                if ((foundChunks.IncreaseForm == QueueHelper.SearchFile(2632216)))
                                {
                                    foundChunks.IncreaseForm = formContent.ToggleMemory(LineManager.ExtractControl(14995), QueueHelper.SearchFile(2632220));
                                }
                                foundChunks.SaveComponent = formContent.ToggleMemory(LineManager.ExtractControl(347915), QueueHelper.SearchFile(2632224));
                                if ((foundChunks.SaveComponent == QueueHelper.SearchFile(2632228)))
                                {
                                    foundChunks.SaveComponent = formContent.ToggleMemory(LineManager.ExtractControl(24974), QueueHelper.SearchFile(2632232));
                                }
                                // The ratio formulas match the resource branch, applied to this
                                // record's own sizes and mapped corners.
                                if (((foundChunks.NavigateAssembly == QueueHelper.ToggleAssistant(2632236) ? 1 : 0) == QueueHelper.SearchFile(2632244)))
                                {
                                    foundChunks.AllocateNode = foundChunks.IncreaseForm * QueueHelper.SearchFile(2632248) / foundChunks.NavigateAssembly;
                                }
                                if (((foundChunks.UncheckTextFile == QueueHelper.ToggleAssistant(2632252) ? 1 : 0) == QueueHelper.SearchFile(2632260)))
                                {
                                    foundChunks.EnableWindow = foundChunks.SaveComponent * QueueHelper.SearchFile(2632264) / foundChunks.UncheckTextFile;
                                }
                                // One byte is consumed after the dictionary. A second byte is
                                // consumed only when the first byte matches one value and the next
                                // byte, seen through Peek without reading, matches another, which
                                // leaves the stream positioned past both.
                                int categoryPlaceholder = fontCount.RebuildToolbar.ReadByte();
                                if ((categoryPlaceholder == QueueHelper.SearchFile(2632268)))
                                {
                                    if ((fontCount.RebuildToolbar.Peek() == QueueHelper.SearchFile(2632272)))
                                    {
                                        categoryPlaceholder = fontCount.RebuildToolbar.ReadByte();
                                    }
                                }
                                // CopyMenu is tried first. When it returns a record, only three of
                                // its fields are copied over, and corners and sizes stay as
                                // computed above.
                                DriveLayout imageSyntax = CopyMenu(
                                    new FileManager(timerMap as ReferenceManager), formContent, isErrored, null);
                                if ((imageSyntax != null))
                                {
                                    foundChunks.GenerateRegistry = imageSyntax.GenerateRegistry;
                                    foundChunks.DeleteEditor = imageSyntax.DeleteEditor;
                                    foundChunks.ExitDevice = imageSyntax.ExitDevice;
                                }
                                else
                                {
                                    // When CopyMenu gives null, the fields are read directly, each
                                    // key falling back to an alternate key, so both long and short
                                    // entry names are handled.
                                    PdfObject currentSite = formContent[AspectSettings.childPath];
                                    if ((currentSite == null))
                                    {
                                        currentSite = formContent[LineManager.ExtractControl(500462)];
                                    }
                                    if ((currentSite != null))
                                    {
                                        foundChunks.DeleteEditor = BitmapInvoker.DeleteEditor(currentSite);
                                    }
                                    foundChunks.ExitDevice =
                                        formContent.ToggleMemory(AspectSettings.addressDisposed, QueueHelper.SearchFile(2632276));
                                    if ((foundChunks.ExitDevice == QueueHelper.SearchFile(2632280)))
                                    {
                                        foundChunks.ExitDevice =
                                            formContent.ToggleMemory(LineManager.ExtractControl(624750), QueueHelper.SearchFile(2632284));
                                    }
                                }
                                // Records from this branch join the same list as resource-based
                                // records, so their order follows the operator order.
                                lastProject.Add(foundChunks);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Parser subtype that owns a tree of resource dictionaries and can write a MethodConverter
    /// state out to a stream.
    /// </summary>
    public class AssemblyToken : ContentStreamParser
    {
        /// <summary>
        /// Backing store for UnregisterActivator. No constructor sets it, so it stays null until
        /// that property is assigned.
        /// </summary>
        private string firstReason;

        private int versionDisposed;

        private bool rootPath;

        /// <summary>
        /// Built in the constructor around pathDisposed, so it holds the same BitmapEventArgs
        /// instance that Enable returns until Enable is set to another one.
        /// </summary>
        private MethodStream currentValues;

        private BitmapEventArgs pathDisposed;

        /// <summary>
        /// Root dictionary. Each of the seven child fields below is stored in it under its own key.
        /// </summary>
        private PdfDictionary propStoreCache;

        private PdfDictionary userDataCount;

        private PdfDictionary lockAvailable;

        private PdfDictionary messageHandle;

        private PdfDictionary sessionCount;

        private PdfDictionary session;

        private PdfDictionary lastCategory;

        private PdfDictionary previousLog;

        /// <summary>
        ///   Constructor
        /// </summary>
        ///
        internal AssemblyToken(FileManager keywordsID,byte[] windowAvailable)
            : this(keywordsID,
                    new MethodConverter(), windowAvailable)
        {

        }

        /// <summary>
        /// Constructor
        /// </summary>
        ///
        internal AssemblyToken(FileManager keywordsID, MethodConverter windowAvailable, byte[] firstCategory)
            : base(keywordsID, windowAvailable, firstCategory)
        {

            // pathDisposed must exist before currentValues is built, since it is passed into the
            // MethodStream constructor.
            pathDisposed = new BitmapEventArgs();
            currentValues = new MethodStream(QueueHelper.SearchFile(2633032), pathDisposed, new NodeType(), QueueHelper.SearchFile(2633036) != 0);
            versionDisposed = QueueHelper.SearchFile(2633040);
            rootPath = QueueHelper.SearchFile(2633044) != 0;
            userDataCount = new PdfDictionary();
            lockAvailable = new PdfDictionary();
            messageHandle = new PdfDictionary();
            sessionCount = new PdfDictionary();
            session = new PdfDictionary();
            lastCategory = new PdfDictionary();
            previousLog = new PdfDictionary();
            propStoreCache = new PdfDictionary();
            // Linking the fields into the root means an entry added through a field such as
            // userDataCount is also seen through GenerateDatabase. This holds only until
            // GenerateDatabase is given another dictionary.
            propStoreCache[AspectSettings.lineInstance] = userDataCount;
            propStoreCache[AspectSettings.addressInstance] = lockAvailable;
            propStoreCache[AspectSettings.childPath] = messageHandle;
            propStoreCache[AspectSettings.addressSet] = sessionCount;
            propStoreCache[AspectSettings.lineDisposed] = session;
            propStoreCache[AspectSettings.addressEnabled] = lastCategory;
            propStoreCache[AspectSettings.handlerCollection] = previousLog;
        }

        internal string UnregisterActivator
        {
            get
            {
                return firstReason;
            }
            set
            {
                firstReason = value;
            }
        }

        internal BitmapEventArgs Enable
        {
            get
            {
                return pathDisposed;
            }
            set
            {
                pathDisposed = value;
            }
        }

        /// <summary>
        /// Replacing this root does not update the seven child fields, so afterwards they refer to
        /// the old sub-dictionaries.
        /// </summary>
        internal PdfDictionary GenerateDatabase
        {
            get
            {
                return propStoreCache;
            }
            set
            {
                propStoreCache = value;
            }
        }

        /// <summary>
        /// Writes every field of the state in a fixed order: matrix, two integer values, then
        /// several single values, stroke and fill data, and finally the text items. A reader of
        /// this stream must expect the same order.
        /// </summary>
        private void HideWindow(System.IO.Stream keywordsID, MethodConverter windowAvailable)
        {
            ClientHelper.DisableOutline(
                keywordsID, windowAvailable.FormatRegistry.A, windowAvailable.FormatRegistry.B, windowAvailable.FormatRegistry.C, windowAvailable.FormatRegistry.D, windowAvailable.FormatRegistry.E, windowAvailable.FormatRegistry.F);

            // The two values are cast to int before writing, so any fractional part is dropped.
            ClientHelper.OpenOutline(keywordsID, (int)windowAvailable.SaveConnection);
            ClientHelper.JoinStub(keywordsID, (int)windowAvailable.ClearDomain);

            ClientHelper.CheckBookmark(keywordsID, windowAvailable.IncreaseDomain);
            ClientHelper.ResolvePane(keywordsID, windowAvailable.EditPage);
            ClientHelper.SaveComponent(keywordsID, windowAvailable.SaveConfig);

            // Picks the writer for the first color group. The chosen value is the SearchFile
            // constant when SaveConfig equals one string, another constant when OrderTreeNode is
            // null, and otherwise the result of comparing ExitDevice with a constant. A nonzero
            // value selects the overload that also writes SplitActivator.
            if ((windowAvailable.SaveConfig == LineManager.ExtractControl(15851) ? QueueHelper.SearchFile(2632952) :
                windowAvailable.OrderTreeNode == null ? QueueHelper.SearchFile(2632948) :
                (int)windowAvailable.OrderTreeNode.ExitDevice == QueueHelper.SearchFile(2632944) ? 1 : 0) != 0)
            {
                // The whole AllocateView array is written, starting from the SearchFile offset and
                // running to its Length.
                ClientHelper.AllocateNode(keywordsID,
                    windowAvailable.OrderTreeNode,
                    windowAvailable.SplitActivator,
                    windowAvailable.AllocateView,
                    QueueHelper.SearchFile(2632956),
                    windowAvailable.AllocateView.Length);
            }
            else
            {
                ClientHelper.UncheckTextFile(keywordsID, windowAvailable.OrderTreeNode,
                    windowAvailable.AllocateView,
                    QueueHelper.SearchFile(2632960),
                    windowAvailable.AllocateView.Length);
            }

            ClientHelper.NavigateAssembly(keywordsID, windowAvailable.TestNetwork);
            // The second color group uses the same three-step choice with TestNetwork,
            // AttachToolbox, QuoteRegistry and RegisterConfig.
            if ((windowAvailable.TestNetwork == LineManager.ExtractControl(15851) ? QueueHelper.SearchFile(2632972) :
                windowAvailable.AttachToolbox == null ? QueueHelper.SearchFile(2632968) :
                (int)windowAvailable.AttachToolbox.ExitDevice == QueueHelper.SearchFile(2632964) ? 1 : 0) != 0)
            {
                ClientHelper.SearchLine(keywordsID,
                    windowAvailable.AttachToolbox,
                    windowAvailable.QuoteRegistry,
                    windowAvailable.RegisterConfig,
                    QueueHelper.SearchFile(2632976),
                    windowAvailable.RegisterConfig.Length);
            }
            else
            {
                ClientHelper.EnableWindow(keywordsID,
                    windowAvailable.AttachToolbox,
                    windowAvailable.RegisterConfig,
                    QueueHelper.SearchFile(2632980),
                    windowAvailable.RegisterConfig.Length);
            }

            ClientHelper.FormatTextFile(keywordsID, windowAvailable.DeleteIcon, windowAvailable.HideNode);
            // A fixed token is written first, then the optional InsertActivity block, then the
            // number for SelectFile and the six values of LoadReference, and a closing token last.
            PaneSerializer.SearchFile(keywordsID, LineManager.ExtractControl(31498));
            // The InsertActivity block is written only when the empty-check result equals the
            // SearchFile value. The block writes the string with a suffix and then ClearFile as a
            // one-element array.
            if ((string.IsNullOrEmpty(windowAvailable.InsertActivity) ? 1 : 0) == QueueHelper.SearchFile(2632984))
            {
                PaneSerializer.SearchFile(keywordsID, windowAvailable.InsertActivity + LineManager.ExtractControl(1317));
                double[] clearValues = new double[QueueHelper.SearchFile(2632988)];
                clearValues[QueueHelper.SearchFile(2632992)] = windowAvailable.ClearFile;
                PaneSerializer.RebuildToolbar(keywordsID, clearValues);
                PaneSerializer.SearchFile(keywordsID, LineManager.ExtractControl(347841));
            }
            // SelectFile is written as its number, the one operand the parser reads into it.
            long[] selectValues = new long[QueueHelper.SearchFile(2632996)];
            selectValues[QueueHelper.SearchFile(2633000)] = (long)windowAvailable.SelectFile;
            PaneSerializer.ToggleDialog(keywordsID, selectValues);
            PaneSerializer.SearchFile(keywordsID, LineManager.ExtractControl(347816));
            // The six parts of the LoadReference matrix are written as one array in the order A
            // through F, matching the order used for FormatRegistry at the start.
            double[] referenceValues = new double[QueueHelper.SearchFile(2633004)];
            referenceValues[QueueHelper.SearchFile(2633008)] = windowAvailable.LoadReference.A;
            referenceValues[QueueHelper.SearchFile(2633012)] = windowAvailable.LoadReference.B;
            referenceValues[QueueHelper.SearchFile(2633016)] = windowAvailable.LoadReference.C;
            referenceValues[QueueHelper.SearchFile(2633020)] = windowAvailable.LoadReference.D;
            referenceValues[QueueHelper.SearchFile(2633024)] = windowAvailable.LoadReference.E;
            referenceValues[QueueHelper.SearchFile(2633028)] = windowAvailable.LoadReference.F;
            PaneSerializer.RebuildToolbar(keywordsID, referenceValues);
            PaneSerializer.SearchFile(keywordsID, LineManager.ExtractControl(347800));
            PaneSerializer.SearchFile(keywordsID, LineManager.ExtractControl(31879));
        }
    }

    /// <summary>
    /// Thin wrapper that passes its dictionary to FormAttribute and adds no members.
    /// </summary>
    public class CommandEditor : FormAttribute
    {
        internal CommandEditor(PdfDictionary keywordsID) : base(keywordsID)
        { }
        
    }

	/// <summary>
	/// Holds a DatabaseStack and a DirectorySite for the lifetime of the instance. Both are created
	/// at construction and cannot be replaced, because their properties have no setters.
	/// </summary>
	public class ReferenceScope
	{
	 
		private DatabaseStack myServer;

		private DirectorySite myConfig;

		/// <summary>
		/// Its length is fixed at construction from a SearchFile value, and the field is internal
		/// so other code can fill it.
		/// </summary>
		internal byte[] firstCategory = new byte[QueueHelper.SearchFile(2633048)];
      
        /// <summary>
		/// Constructor
		/// </summary>
		/// 
        public ReferenceScope()
		{
			// myServer must be created before ToggleDialog is assigned, because that setter writes
			// through myServer. Reversing the order would throw a NullReferenceException.
			myServer = new DatabaseStack(null);
			myConfig = new DirectorySite(null);
			ToggleDialog	= new IconDesigner();
		}


        internal DatabaseStack RebuildToolbar 
		{
			get
			{
				return myServer;
			}
		}

        /// <summary>
        /// Stores nothing itself; reads and writes go to myServer.IncreaseXmlFile, so the value is
        /// shared with anyone holding RebuildToolbar.
        /// </summary>
        public  IconDesigner ToggleDialog
		{
			
			get
			{
				return myServer.IncreaseXmlFile;
			}
			set 
			{
				myServer.IncreaseXmlFile = value;
			}
		}

        internal DirectorySite ToggleAssistant
		{
			get
			{
				return myConfig;
			}
		}

	}
}
