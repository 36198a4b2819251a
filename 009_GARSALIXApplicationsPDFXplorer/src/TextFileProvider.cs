/*
 * Ties a GroupQueue subclass to a named or numbered entry, and keeps editor objects for it in
 * section dictionaries under BuildAssistant's previousNames entry. firstCategory holds the name
 * and columnTabNav holds an index into the bodyAppend PdfArray. ReplaceFile builds this instance's
 * key from one or the other. Six LineEditor properties store their editor's GenerateView through
 * DeleteProject, under either that key or a fixed key, and DeleteIcon reads the same sections back
 * into the backing fields. FormatRegistry makes fresh editors sized from SelectFile and lays them
 * out through OpenVector and AllocateCondition, whose drawing branch is picked by FindDatabase.
 * CloseAssistant keeps FreeBitmap in step across the sibling providers listed in
 * UnregisterActivator.UncheckDevice.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    public class TextFileProvider : GroupQueue
    {
        /// <summary>
        /// Index into bodyAppend. One looked-up value of it means the instance is keyed by
        /// firstCategory instead, as ReplaceFile and FormatControl test.
        /// </summary>
        private int columnTabNav;
        /// <summary>
        /// Array of names shared with the underlying dictionary. FormatControl's index branch
        /// writes into it.
        /// </summary>
        private PdfArray bodyAppend;
        /// <summary>
        /// Current name, exposed as FormatControl. In index mode it is read from bodyAppend at
        /// construction.
        /// </summary>
        protected string firstCategory;
        /// <summary>
        /// Cache fields behind the LineEditor properties. DeleteIcon assigns them directly, which
        /// skips the setters and their writes back through DeleteProject.
        /// </summary>
        private LineEditor batchCache;
        private LineEditor propertiesCache;
        private LineEditor networkCache;
        private LineEditor displayCache;
        private LineEditor valueCache;

        /// <summary>
        /// Initializes a new instance of the TextFileProvider class with default settings.
        /// </summary>
        public TextFileProvider()
        {
            firstCategory = LineManager.ExtractControl(28717);
            columnTabNav = QueueHelper.SearchFile(17877);
        }

        /// <summary>
        /// Reads an existing dictionary and takes the name from the first key in the
        /// containerDisposed section of previousNames that differs from the fixed key.
        /// </summary>
        internal TextFileProvider(PdfDictionary originalBuilder, bool keywordsID)
            : base(originalBuilder, keywordsID)
        {
            firstCategory = LineManager.ExtractControl(28717);
            this.columnTabNav = QueueHelper.SearchFile(17881);
            PdfDictionary currentParentBuilder = BuildAssistant[
                AspectSettings.previousNames] as PdfDictionary;
            if (currentParentBuilder != null)
            {
                PdfDictionary designerHeader = currentParentBuilder[
                    AspectSettings.containerDisposed] as PdfDictionary;
                if (designerHeader != null)
                {
                    string[] keys = designerHeader.HideNode;
                    for (int n = QueueHelper.SearchFile(17885); n < keys.Length; n += QueueHelper.SearchFile(17901))
                    {
                        string key = keys[n];
                        if (key != LineManager.ExtractControl(26633))
                        {
                            // The key's leading characters, up to a looked-up offset, are dropped.
                            // The rest is the name, which may instead be a number that indexes
                            // bodyAppend.
                            firstCategory = key.Substring(QueueHelper.SearchFile(17889));
                            // bodyAppend is looked for first directly on BuildAssistant and then
                            // inside its userDataInitialized dictionary.
                            this.bodyAppend = BuildAssistant[
                                AspectSettings.handlerPosition] as PdfArray;
                            if (this.bodyAppend == null)
                            {
                                PdfDictionary rootRegistry = BuildAssistant[
                                    AspectSettings.userDataInitialized] as PdfDictionary;
                                if (rootRegistry != null)
                                {
                                    this.bodyAppend = rootRegistry[
                                        AspectSettings.handlerPosition] as PdfArray;
                                }
                            }
                            if (this.bodyAppend != null)
                            {
                                int tempIndex = QueueHelper.SearchFile(17893);
                                // A name that parses as an integer below the array's JoinTextFile
                                // value becomes an index. For example, a key whose remainder is
                                // "2" takes entry 2 of the array as the name and stores 2 in
                                // columnTabNav.
                                if (int.TryParse(firstCategory, (System.Globalization.NumberStyles)QueueHelper.SearchFile(17897),
                                    System.Globalization.CultureInfo.InvariantCulture, out tempIndex))
                                {
                                    if (tempIndex < this.bodyAppend.JoinTextFile)
                                    {
                                        firstCategory = this.bodyAppend.SaveConfig(tempIndex);
                                        columnTabNav = tempIndex;
                                    }
                                }
                            }
                            // The loop stops at the first key that is not the fixed one, so any
                            // later keys in HideNode are ignored.
                            break;
                        }
                    }
                }
            }
        }

        internal string ReplaceFile
        {
            get
            {
                string keyName = "";
                // In name mode the key is the looked-up prefix followed by the name, and otherwise
                // it is the prefix followed by the decimal index, such as the prefix plus "3" for
                // index 3.
                if (columnTabNav == QueueHelper.SearchFile(17197))
                    keyName = LineManager.ExtractControl(2002) + FormatControl;
                else
                    keyName = LineManager.ExtractControl(2002) + columnTabNav.ToString();
                return keyName;
            }
        }

        internal string FreeBitmap
        {
            get
            {
                // Reads the stored string under a looked-up key, with a looked-up default when it
                // is absent.
                return BuildAssistant.BuildEmulator(LineManager.ExtractControl(26626), LineManager.ExtractControl(26633));
            }
            set
            {
                // Nothing is written when the value matches the current one. propStoreCollection
                // is updated as well only when the ExtractControl(24807) entry is non-empty.
                if (value != FreeBitmap)
                {
                    BuildAssistant[AspectSettings.keywordsEnabled] = new GroupEditor(value);
                    if (BuildAssistant.BuildEmulator(LineManager.ExtractControl(24807), "") != "")
                        BuildAssistant[AspectSettings.propStoreCollection] = new GroupEditor(value);
                }
            }
        }

        public PartitionSet FindDatabase
        {
            // The inverse of the setter: no entry reads as the threshold value, and a stored name
            // maps back to the value that writes it.
            get
            {
                PdfDictionary balloonHeader = BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
                if (balloonHeader == null || balloonHeader[AspectSettings.lineEnabled] == null)
                    return (PartitionSet)QueueHelper.SearchFile(17233);
                string fieldName = balloonHeader.BuildEmulator(AspectSettings.lineEnabled, "");
                if (fieldName == LineManager.ExtractControl(26645))
                    return (PartitionSet)QueueHelper.SearchFile(17241);
                if (fieldName == LineManager.ExtractControl(26648))
                    return (PartitionSet)QueueHelper.SearchFile(17245);
                if (fieldName == LineManager.ExtractControl(26657))
                    return (PartitionSet)QueueHelper.SearchFile(17249);
                if (fieldName == LineManager.ExtractControl(26660))
                    return (PartitionSet)QueueHelper.SearchFile(17253);
                if (fieldName == LineManager.ExtractControl(26663))
                    return (PartitionSet)QueueHelper.SearchFile(17257);
                return (PartitionSet)QueueHelper.SearchFile(17237);
            }
            set
            {
                // Values at or below the threshold remove the stored name. Higher values write a
                // name, and any value not in the list gets the same name as the first case.
                if ((int)value > QueueHelper.SearchFile(17233))
                {
                    PdfDictionary balloonHeader = BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
                    if (balloonHeader == null)
                    {
                        balloonHeader = new PdfDictionary();
                        BuildAssistant[AspectSettings.outputEnabled] = balloonHeader;
                    }
                    string fieldName = LineManager.ExtractControl(26642);
                    if ((int)value == QueueHelper.SearchFile(17237))
                        fieldName = LineManager.ExtractControl(26642);
                    else if ((int)value == QueueHelper.SearchFile(17241))
                        fieldName = LineManager.ExtractControl(26645);
                    else if ((int)value == QueueHelper.SearchFile(17245))
                        fieldName = LineManager.ExtractControl(26648);
                    else if ((int)value == QueueHelper.SearchFile(17249))
                        fieldName = LineManager.ExtractControl(26657);
                    else if ((int)value == QueueHelper.SearchFile(17253))
                        fieldName = LineManager.ExtractControl(26660);
                    else if ((int)value == QueueHelper.SearchFile(17257))
                        fieldName = LineManager.ExtractControl(26663);
                    balloonHeader[AspectSettings.lineEnabled] = new SolutionService(fieldName);
                }
                else
                {
                    PdfDictionary balloonHeader = BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
                    if (balloonHeader != null)
                    {
                        balloonHeader[AspectSettings.lineEnabled] = null;
                        // Once the entry is cleared, the outer dictionary itself is dropped when
                        // its PublishImage equals a looked-up value.
                        if (balloonHeader.PublishImage == QueueHelper.SearchFile(17261))
                            BuildAssistant[AspectSettings.outputEnabled] = null;
                    }
                }
                // Every assignment, including removal, ends by rebuilding the editors, so a change
                // of this value is drawn at once.
                FormatRegistry(QueueHelper.SearchFile(17265) != 0);
            }
        }

        public string FormatControl
        {
            get
            {
                return firstCategory;
            }
            set
            {
                // The check is made on the name currently held, before the new value is stored,
                // and throws ArgumentException when that name fails it.
                if (firstCategory == null ? QueueHelper.SearchFile(17273) != 0 : firstCategory.Length == QueueHelper.SearchFile(17269))
                {
                    throw new ArgumentException(LineManager.ExtractControl(26666));
                }
                if (columnTabNav == QueueHelper.SearchFile(17277))
                {
                    // The old key must be built before firstCategory changes, because it is what
                    // finds the existing entries to move.
                    string keyValue = LineManager.ExtractControl(2002) + firstCategory;
                    firstCategory = value;
                    PdfDictionary rootRegistry = BuildAssistant[
                        AspectSettings.previousNames] as PdfDictionary;
                    if (rootRegistry != null)
                    {
                        PdfDictionary designerHeader = rootRegistry[
                            AspectSettings.containerDisposed] as PdfDictionary;
                        if (designerHeader != null)
                        {
                            // Each section that exists has its entry re-keyed: the data stored
                            // under the old key is read, the old key is removed and the data is
                            // stored again under the new key.
                            var data = designerHeader[keyValue];
                            designerHeader.ExitIcon(keyValue);
                            designerHeader[LineManager.ExtractControl(2002) + firstCategory] = data;
                        }
                        PdfDictionary generatorHeader = rootRegistry[
                            AspectSettings.generatorHeader] as PdfDictionary;
                        if (generatorHeader != null)
                        {
                            var data = generatorHeader[keyValue];
                            generatorHeader.ExitIcon(keyValue);
                            generatorHeader[LineManager.ExtractControl(2002) + firstCategory] = data;
                        }
                        PdfDictionary keywordsInitialized = rootRegistry[
                            AspectSettings.querySet] as PdfDictionary;
                        if (keywordsInitialized != null)
                        {
                            var data = keywordsInitialized[keyValue];
                            keywordsInitialized.ExitIcon(keyValue);
                            keywordsInitialized[LineManager.ExtractControl(2002) + firstCategory] = data;
                        }
                    }
                }
                else
                {
                    // In index mode the key uses the index, so no entries need to move, and only
                    // the name stored in bodyAppend is replaced.
                    firstCategory = value;
                    bodyAppend[columnTabNav] = new SolutionService(value);
                }
            }
        }

        public bool CloseAssistant
        {
            get
            {
                // True when FreeBitmap currently holds this instance's own key, built the same way
                // ReplaceFile builds it.
                if (columnTabNav == QueueHelper.SearchFile(17281))
                    return FreeBitmap == LineManager.ExtractControl(2002) + FormatControl;
                else
                    return FreeBitmap == LineManager.ExtractControl(2002) + columnTabNav.ToString();
            }
            set
            {
                // The parent settings dictionary is UnregisterActivator's GenerateRegistry, or its
                // userDataInitialized dictionary when the ExtractControl(24365) entry there is
                // empty.
                PdfDictionary currentParentBuilder = UnregisterActivator.GenerateRegistry;
                if (currentParentBuilder.BuildEmulator(LineManager.ExtractControl(24365), "") == "")
                    currentParentBuilder = currentParentBuilder[AspectSettings.userDataInitialized] as PdfDictionary;
                if (value)
                {
                    // The parent entry is reset first. Then each sibling with the same name gets a
                    // FreeBitmap built from its own key, and the parent entry is set to that
                    // value, while siblings with other names are reset to the fixed value.
                    currentParentBuilder[AspectSettings.propStoreCollection] = AspectSettings.messageDisposed;
                    for (int n = QueueHelper.SearchFile(17285); n < UnregisterActivator.UncheckDevice.Count; n += QueueHelper.SearchFile(17289))
                    {
                        TextFileProvider registrarBuilder = UnregisterActivator.UncheckDevice[
                            n] as TextFileProvider;
                        if (registrarBuilder.FormatControl == FormatControl)
                        {
                            registrarBuilder.FreeBitmap = ToolboxSettings.BuildFile(registrarBuilder.ReplaceFile);
                            currentParentBuilder[AspectSettings.propStoreCollection] = new GroupEditor(registrarBuilder.FreeBitmap);
                        }
                        else
                            registrarBuilder.FreeBitmap = LineManager.ExtractControl(26633);
                    }
                }
                else
                {
                    for (int n = QueueHelper.SearchFile(17293); n < UnregisterActivator.UncheckDevice.Count; n += QueueHelper.SearchFile(17297))
                    {
                        TextFileProvider registrarBuilder = UnregisterActivator.UncheckDevice[
                            n] as TextFileProvider;
                        if (registrarBuilder.FormatControl == FormatControl)
                        {
                            // When turning the flag off, the parent entry is reset only if it
                            // still points at this sibling's FreeBitmap, so a selection held by
                            // another name is left alone.
                            if (currentParentBuilder.BuildEmulator(LineManager.ExtractControl(24807), "") == registrarBuilder.FreeBitmap)
                                currentParentBuilder[AspectSettings.propStoreCollection] = AspectSettings.messageDisposed;
                            registrarBuilder.FreeBitmap = LineManager.ExtractControl(26633);
                        }
                    }
                }
            }
        }

        public LineEditor SplitBookmark
        {
            get
            {
                return parentMapping;
            }
            set
            {
                // The equality test is turned into 1 or 0 and compared with a looked-up number.
                // Only when they match is the editor stored and its view written under this
                // instance's key.
                if ((parentMapping == value ? 1 : 0) == QueueHelper.SearchFile(17301))
                {
                    parentMapping = value;
                    DeleteProject(LineManager.ExtractControl(16753), ReplaceFile, parentMapping);
                }
            }
        }

        public LineEditor DisableEmulator
        {
            get
            {
                return batchCache;
            }
            set
            {
                if ((batchCache == value ? 1 : 0) == QueueHelper.SearchFile(17305))
                {
                    batchCache = value;
                    // The same section as SplitBookmark is used, but under the fixed key instead
                    // of this instance's key.
                    DeleteProject(LineManager.ExtractControl(16753), LineManager.ExtractControl(26633), batchCache);
                }
            }
        }

        public LineEditor ToggleXmlFile
        {
            get
            {
                return propertiesCache;
            }
            set
            {
                if ((propertiesCache == value ? 1 : 0) == QueueHelper.SearchFile(17309))
                {
                    propertiesCache = value;
                    // A second section: ToggleXmlFile uses this instance's key and LoadGroup uses
                    // the fixed key.
                    DeleteProject(LineManager.ExtractControl(14985), ReplaceFile, propertiesCache);
                }
            }
        }

        public LineEditor LoadGroup
        {
            get
            {
                return networkCache;
            }
            set
            {
                if ((networkCache == value ? 1 : 0) == QueueHelper.SearchFile(17313))
                {
                    networkCache = value;
                    DeleteProject(LineManager.ExtractControl(14985), LineManager.ExtractControl(26633), networkCache);
                }
            }
        }

        public LineEditor InsertPath
        {
            get
            {
                return displayCache;
            }
            set
            {
                if ((displayCache == value ? 1 : 0) == QueueHelper.SearchFile(17317))
                {
                    displayCache = value;
                    // A third section: InsertPath uses this instance's key and ConnectMethod uses
                    // the fixed key.
                    DeleteProject(LineManager.ExtractControl(24360), ReplaceFile, displayCache);
                }
            }
        }

        public LineEditor ConnectMethod
        {
            get
            {
                return valueCache;
            }
            set
            {
                if ((valueCache == value ? 1 : 0) == QueueHelper.SearchFile(17321))
                {
                    valueCache = value;
                    DeleteProject(LineManager.ExtractControl(24360), LineManager.ExtractControl(26633), valueCache);
                }
            }
        }

        /// <summary>
        /// A non-null editor stores its GenerateView under the given section and key, creating
        /// previousNames and the section on demand. A null editor removes that key instead.
        /// </summary>
        private void DeleteProject(string keywordsID, string windowAvailable, LineEditor objectToCache)
        {
            if (objectToCache != null)
            {
                PdfDictionary rootRegistry = BuildAssistant[AspectSettings.previousNames] as PdfDictionary;
                if (rootRegistry == null)
                {
                    rootRegistry = new PdfDictionary();
                    BuildAssistant[AspectSettings.previousNames] = rootRegistry;
                }
                PdfDictionary readData = rootRegistry[keywordsID] as PdfDictionary;
                if (readData == null)
                {
                    readData = new PdfDictionary();
                    rootRegistry[keywordsID] = readData;
                }
                readData[windowAvailable] = objectToCache.GenerateView;
            }
            else
            {
                PdfDictionary rootRegistry = BuildAssistant[AspectSettings.previousNames] as PdfDictionary;
                if (rootRegistry != null)
                {
                    PdfDictionary readData = rootRegistry[keywordsID] as PdfDictionary;
                    if (readData != null)
                    {
                        readData.ExitIcon(windowAvailable);
                        // After the removal, the section itself is removed from previousNames when
                        // its PublishImage equals a looked-up value.
                        if (readData.PublishImage == QueueHelper.SearchFile(17325))
                            rootRegistry.ExitIcon(keywordsID);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the cache fields from the stored sections. The fixed key fills the shared
        /// cache, and every other key fills the per-instance cache, so when several such keys exist
        /// the last one in HideNode order wins.
        /// </summary>
        internal override void DeleteIcon()
        {
            PdfDictionary rootRegistry = BuildAssistant[AspectSettings.previousNames] as PdfDictionary;
            if (rootRegistry != null)
            {
                PdfDictionary designerHeader = rootRegistry[AspectSettings.containerDisposed] as PdfDictionary;
                if (designerHeader != null)
                {
                    string[] keys = designerHeader.HideNode;
                    for (int n = QueueHelper.SearchFile(17329); n < keys.Length; n += QueueHelper.SearchFile(17341))
                    {
                        string key = keys[n];
                        if (key == LineManager.ExtractControl(26633))
                        {
                            ViewEditor lineItem = designerHeader[key] as ViewEditor;
                            if (lineItem != null)
                            {
                                batchCache = new LineEditor(lineItem);
                                // Each reloaded editor has NavigateStub set on its view from a
                                // looked-up value, and entries that are not ViewEditor objects are
                                // skipped.
                                batchCache.GenerateView.NavigateStub = QueueHelper.SearchFile(17333) != 0;
                            }
                        }
                        else
                        {
                            ViewEditor lineItem = designerHeader[key] as ViewEditor;
                            if (lineItem != null)
                            {
                                parentMapping = new LineEditor(lineItem);
                                parentMapping.GenerateView.NavigateStub = QueueHelper.SearchFile(17337) != 0;
                            }
                        }
                    }
                }
                PdfDictionary keywordsInitialized = rootRegistry[AspectSettings.querySet] as PdfDictionary;
                if (keywordsInitialized != null)
                {
                    string[] keys = keywordsInitialized.HideNode;
                    for (int n = QueueHelper.SearchFile(17345); n < keys.Length; n += QueueHelper.SearchFile(17357))
                    {
                        string key = keys[n];
                        if (key == LineManager.ExtractControl(26633))
                        {
                            ViewEditor lineItem = keywordsInitialized[key] as ViewEditor;
                            if (lineItem != null)
                            {
                                networkCache = new LineEditor(lineItem);
                                networkCache.GenerateView.NavigateStub = QueueHelper.SearchFile(17349) != 0;
                            }
                        }
                        else
                        {
                            ViewEditor lineItem = keywordsInitialized[key] as ViewEditor;
                            if (lineItem != null)
                            {
                                propertiesCache = new LineEditor(lineItem);
                                propertiesCache.GenerateView.NavigateStub = QueueHelper.SearchFile(17353) != 0;
                            }
                        }
                    }
                }
                PdfDictionary generatorHeader = rootRegistry[AspectSettings.generatorHeader] as PdfDictionary;
                if (generatorHeader != null)
                {
                    string[] keys = generatorHeader.HideNode;
                    for (int n = QueueHelper.SearchFile(17361); n < keys.Length; n += QueueHelper.SearchFile(17373))
                    {
                        string key = keys[n];
                        if (key == LineManager.ExtractControl(26633))
                        {
                            ViewEditor lineItem = generatorHeader[key] as ViewEditor;
                            if (lineItem != null)
                            {
                                valueCache = new LineEditor(lineItem);
                                valueCache.GenerateView.NavigateStub = QueueHelper.SearchFile(17365) != 0;
                            }
                        }
                        else
                        {
                            ViewEditor lineItem = generatorHeader[key] as ViewEditor;
                            if (lineItem != null)
                            {
                                displayCache = new LineEditor(lineItem);
                                displayCache.GenerateView.NavigateStub = QueueHelper.SearchFile(17369) != 0;
                            }
                        }
                    }
                }
            }
        }

        internal override void FormatRegistry(bool keywordsID)
        {
            // No rebuild happens while SelectFile reports ListActivity.
            if (SelectFile.ListActivity)
                return;
            DomainDesigner projectInitializer = SelectFile;
            int elementIndex = ClearFile;
            double upperPosition = projectInitializer.DeployEditor;
            double lowerPosition = projectInitializer.LoadOutline;
            // For the listed ClearFile values the result is a looked-up constant, and for others
            // it is the test against 17389. When true, the two dimensions are swapped before the
            // editors are built.
            if (elementIndex == QueueHelper.SearchFile(17377) || elementIndex == QueueHelper.SearchFile(17381) || elementIndex == QueueHelper.SearchFile(17385)
                ? QueueHelper.SearchFile(17393) != 0
                : elementIndex == QueueHelper.SearchFile(17389))
            {
                double tempPosition = upperPosition;
                upperPosition = lowerPosition;
                lowerPosition = tempPosition;
            }
            SplitBookmark = new LineEditor(upperPosition, lowerPosition);
            SplitBookmark.InsertActivity.BuildFile();
            // Both editors receive the same sizes array instance as their lineList entry.
            PdfArray sizes = RemovePage();
            parentMapping.GenerateView[AspectSettings.lineList] = sizes;
            OpenVector(parentMapping, LineManager.ExtractControl(16753), QueueHelper.SearchFile(17397) != 0);
            DisableEmulator = new LineEditor(upperPosition, lowerPosition);
            DisableEmulator.InsertActivity.BuildFile();
            batchCache.GenerateView[AspectSettings.lineList] = sizes;
            OpenVector(batchCache, LineManager.ExtractControl(16753), QueueHelper.SearchFile(17401) != 0);
        }

        /// <summary>
        /// Prepares the editor, computes layout values, draws only when the flag is set, and always
        /// calls InsertActivity.DeleteDomain at the end.
        /// </summary>
        private void OpenVector(LineEditor objectToCache, string keywordsID, bool windowAvailable)
        {
            EnableSelection(objectToCache);
            // The second argument is true only when the section name equals the
            // ExtractControl(24360) string.
            double[] parameters = LoadDeployment(objectToCache, keywordsID == LineManager.ExtractControl(24360));
            if (windowAvailable)
                AllocateCondition(objectToCache, parameters);
            objectToCache.InsertActivity.DeleteDomain();
        }

        private void AllocateCondition(LineEditor objectToCache, double[] keywordsID)
        {
            // Four layout values each move inward by a looked-up amount. The last two are measured
            // back from the editor's ToggleMenu and LoadConnection, so for ToggleMenu 100, layout
            // value 10 and amount 2, the third value is 88.
            DomainDesigner projectInitializer = new DomainDesigner(keywordsID[QueueHelper.SearchFile(17405)] +
                QueueHelper.ToggleAssistant(17409), keywordsID[QueueHelper.SearchFile(17417)] + QueueHelper.ToggleAssistant(17421),
                objectToCache.ToggleMenu - keywordsID[QueueHelper.SearchFile(17429)] - QueueHelper.ToggleAssistant(17433),
                objectToCache.LoadConnection - keywordsID[QueueHelper.SearchFile(17441)] - QueueHelper.ToggleAssistant(17445));
            MethodSerializer templateBuilder = CloseDisk;
            // Nothing is drawn without a CloseDisk serializer, and its OpenOutline result feeds
            // both ClientHelper calls below.
            if (templateBuilder != null)
            {
                int keyHelper = templateBuilder.OpenOutline(inputIndices, QueueHelper.SearchFile(17453));
                ClientHelper.NavigateAssembly(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator,
                    templateBuilder.NavigateAssembly.BuildDevice);
                ClientHelper.EnableWindow(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator,
                    templateBuilder.NavigateAssembly, inputIndices, QueueHelper.SearchFile(17457), keyHelper);
                ClientHelper.SaveComponent(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator,
                    templateBuilder.NavigateAssembly.BuildDevice);
                ClientHelper.UncheckTextFile(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator,
                    templateBuilder.NavigateAssembly, inputIndices, QueueHelper.SearchFile(17461), keyHelper);
                string tagHelper;
                // The case is FindDatabase minus a looked-up offset. Values outside 0 to 5 draw
                // nothing beyond the calls above.
                switch ((int)FindDatabase - QueueHelper.SearchFile(17465))
                {
                    // This case and case 5 issue four DisableOutline calls with different
                    // constants and finish with a different looked-up string passed to
                    // PaneSerializer.
                    case 0:
                        ClientHelper.DisableOutline(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator,
                            QueueHelper.ToggleAssistant(17469), QueueHelper.ToggleAssistant(17477),
                            QueueHelper.ToggleAssistant(17485), QueueHelper.ToggleAssistant(17493),
                            projectInitializer.SearchFile, projectInitializer.BuildFile);
                        ClientHelper.DisableOutline(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator,
                            projectInitializer.DeployEditor / QueueHelper.ToggleAssistant(17501),
                            QueueHelper.ToggleAssistant(17509), QueueHelper.ToggleAssistant(17517),
                            projectInitializer.LoadOutline / QueueHelper.ToggleAssistant(17525),
                            QueueHelper.ToggleAssistant(17533), QueueHelper.ToggleAssistant(17541));
                        ClientHelper.DisableOutline(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator,
                            QueueHelper.ToggleAssistant(17549), QueueHelper.ToggleAssistant(17557),
                            QueueHelper.ToggleAssistant(17565), QueueHelper.ToggleAssistant(17573),
                            QueueHelper.ToggleAssistant(17581), QueueHelper.ToggleAssistant(17589));
                        ClientHelper.DisableOutline(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator,
                            QueueHelper.ToggleAssistant(17597), QueueHelper.ToggleAssistant(17605),
                            QueueHelper.ToggleAssistant(17613), QueueHelper.ToggleAssistant(17621),
                            QueueHelper.ToggleAssistant(17629), QueueHelper.ToggleAssistant(17637));
                        tagHelper = LineManager.ExtractControl(26798);
                        PaneSerializer.SearchFile(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator,
                            tagHelper);
                        break;
                    case 1:
                        ClientHelper.RegisterConfig(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator,
                            projectInitializer.SearchFile, projectInitializer.RebuildToolbar,
                            projectInitializer.DeployEditor, projectInitializer.LoadOutline,
                            QueueHelper.ToggleAssistant(17645));
                        ClientHelper.GenerateRegistry(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator);
                        break;
                    case 2:
                        // The two AllocateTemplate calls pass the same corners with the second and
                        // fourth arguments swapped.
                        ClientHelper.CheckBookmark(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator,
                            QueueHelper.ToggleAssistant(17653));
                        ClientHelper.AllocateTemplate(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator,
                            projectInitializer.SearchFile, projectInitializer.RebuildToolbar,
                            projectInitializer.ToggleAssistant, projectInitializer.BuildFile);
                        ClientHelper.AllocateTemplate(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator,
                            projectInitializer.SearchFile, projectInitializer.BuildFile,
                            projectInitializer.ToggleAssistant, projectInitializer.RebuildToolbar);
                        ClientHelper.SelectResource(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator);
                        break;
                    case 3:
                        // Each call mixes a corner with one dimension divided by a looked-up
                        // number, and the four calls end with GenerateRegistry.
                        ClientHelper.UncheckDevice(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator,
                            projectInitializer.SearchFile, projectInitializer.RebuildToolbar + projectInitializer.LoadOutline / QueueHelper.ToggleAssistant(17661));
                        ClientHelper.ToggleMenu(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator,
                            projectInitializer.SearchFile + projectInitializer.DeployEditor / QueueHelper.ToggleAssistant(17669),
                            projectInitializer.BuildFile);
                        ClientHelper.ToggleMenu(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator,
                            projectInitializer.ToggleAssistant, projectInitializer.RebuildToolbar + projectInitializer.LoadOutline / QueueHelper.ToggleAssistant(17677));
                        ClientHelper.ToggleMenu(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator,
                            projectInitializer.SearchFile + projectInitializer.DeployEditor / QueueHelper.ToggleAssistant(17685),
                            projectInitializer.RebuildToolbar);
                        ClientHelper.GenerateRegistry(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator);
                        break;
                    case 4:
                        ClientHelper.ReplaceFunction(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator,
                            projectInitializer.SearchFile, projectInitializer.RebuildToolbar,
                            projectInitializer.DeployEditor, projectInitializer.LoadOutline,
                            QueueHelper.ToggleAssistant(17693));
                        ClientHelper.GenerateRegistry(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator);
                        break;
                    case 5:
                        ClientHelper.DisableOutline(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator,
                            QueueHelper.ToggleAssistant(17701), QueueHelper.ToggleAssistant(17709),
                            QueueHelper.ToggleAssistant(17717), QueueHelper.ToggleAssistant(17725),
                            projectInitializer.SearchFile, projectInitializer.BuildFile);
                        ClientHelper.DisableOutline(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator,
                            projectInitializer.DeployEditor / QueueHelper.ToggleAssistant(17733),
                            QueueHelper.ToggleAssistant(17741), QueueHelper.ToggleAssistant(17749),
                            projectInitializer.LoadOutline / QueueHelper.ToggleAssistant(17757),
                            QueueHelper.ToggleAssistant(17765), QueueHelper.ToggleAssistant(17773));
                        ClientHelper.DisableOutline(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator,
                            QueueHelper.ToggleAssistant(17781), QueueHelper.ToggleAssistant(17789),
                            QueueHelper.ToggleAssistant(17797), QueueHelper.ToggleAssistant(17805),
                            QueueHelper.ToggleAssistant(17813), QueueHelper.ToggleAssistant(17821));
                        ClientHelper.DisableOutline(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator,
                            QueueHelper.ToggleAssistant(17829), QueueHelper.ToggleAssistant(17837),
                            QueueHelper.ToggleAssistant(17845), QueueHelper.ToggleAssistant(17853),
                            QueueHelper.ToggleAssistant(17861), QueueHelper.ToggleAssistant(17869));
                        tagHelper = LineManager.ExtractControl(28246);
                        PaneSerializer.SearchFile(objectToCache.InsertActivity.OpenNetwork.UnregisterActivator,
                            tagHelper);
                        break;
                }
            }
        }

        internal override string CheckServer(OptionsTree keywordsID, string windowAvailable, MethodSerializer firstCategory)
        {
            string baseRef = base.CheckServer(keywordsID, windowAvailable, firstCategory);
            // The base result gets a looked-up prefix only when no OptionsTree is supplied.
            if (keywordsID == null)
                baseRef = LineManager.ExtractControl(28678) + baseRef;
            return baseRef;
        }
    }
}
