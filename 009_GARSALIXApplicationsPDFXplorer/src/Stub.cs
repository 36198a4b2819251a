/*
 * Holds a root AddinStack in keywordsToken and wraps chosen entries of it in typed objects; each
 * property setter keeps the wrapper field and the matching store entry in step, and null removes
 * the entry. BatchBuildToolbar records pending objects keyed by their stores. RemovePartition then
 * numbers them from the counter kept in the root, registers them with the ActionToken, walks the
 * pages reachable from LoadMenu through AddProject, and writes the advanced counter back. LoadMenu
 * must be set before RemovePartition runs.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    public class Stub
    {
        /// <summary>
        /// Pending objects keyed by their backing store; recording the same store twice keeps only
        /// the later VectorSite.
        /// </summary>
        private Dictionary<AddinStack, VectorSite> nextValues;
        private AddinStack keywordsToken;
        private IconInfo addressPosition;
        private MenuItemStack outputCache;
        private StubAttribute parentValues;
        private ActionToken childLock;
        private EmulatorToken lastHandler;
        private DockingPaneTree parentPath;
        /// <summary>
        /// Initializes a new instance of the <see cref="Stub"/> class.
        /// </summary>
        public Stub()
        {
            // A new root starts with a type entry, a counter seeded from a fixed value, and the
            // store of a fresh ActionToken attached under parentUrl.
            keywordsToken = new PathEditor();
            this.keywordsToken[ConfigDictionary.childTimer] = ConfigDictionary.sessionAvailable;
            this.keywordsToken[ConfigDictionary.sessionDisposed] = new LineTable(AspectSettings.AllocateQueue(14316));
            childLock = new ActionToken();
            this.keywordsToken[ConfigDictionary.parentUrl] = childLock.ShowBuilder;
            nextValues = new Dictionary<AddinStack, VectorSite>();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Stub"/> class.
        /// </summary>
        /// <param name="nextValues">The next values.</param>
        /// <param name="keywordsToken">The port.</param>
        internal Stub(AddinStack nextValues, IconInfo keywordsToken)
        {
            // Adopts the given store and wraps only the entries that exist with the expected type;
            // the others leave their fields null.
            this.keywordsToken = nextValues;
            this.nextValues = new Dictionary<AddinStack, VectorSite>();
            IconSet current = nextValues[ConfigDictionary.currentValues];
            if (current != null)
            {
                // A dictionary entry is wrapped as a single VectorSite and an array entry as a
                // MenuItemProvider, both given the same IconInfo.
                if (current is AddinStack dictCurrent)
                {
                    outputCache = new VectorSite(dictCurrent, keywordsToken);
                }
                else if (current is AspectStack stackCurrent)
                {
                    outputCache = new MenuItemProvider(stackCurrent, keywordsToken);
                }
            }
            if (nextValues[ConfigDictionary.parentUrl] is AddinStack dictCollection)
                childLock = new ActionToken(dictCollection);
            if (nextValues[ConfigDictionary.categoryHeader] is AddinStack dictSplit)
                parentValues = new StubAttribute(dictSplit);
            if (nextValues[ConfigDictionary.sessionEnabled] is AddinStack dictLast)
                lastHandler = new EmulatorToken(dictLast);
            if (nextValues[ConfigDictionary.namesEnabled] is AddinStack dictParent)
                parentPath = new DockingPaneTree(dictParent);
        }

        internal AddinStack UnregisterPage => keywordsToken;

        internal IconInfo LoadMenu { get => addressPosition; set => addressPosition = value; }

        public MenuItemStack FormatSelection
        {
            get { return outputCache; }
            set
            {
                outputCache = value;
                if (outputCache != null)
                {
                    // Writes the wrapper's store back under currentValues and points the wrapper,
                    // and for an array each of its elements, at this root through RebuildDrive.
                    // Any other MenuItemStack type is kept in the field but leaves the store entry
                    // unchanged.
                    if (value is VectorSite dictTextStream)
                    {
                        keywordsToken[ConfigDictionary.currentValues] = dictTextStream.IncreaseComponent;
                        dictTextStream.RebuildDrive = keywordsToken;
                    }
                    else if (value is MenuItemProvider stackTextStream)
                    {
                        keywordsToken[ConfigDictionary.currentValues] = stackTextStream.ConnectConnection;
                        stackTextStream.RebuildDrive = keywordsToken;
                        for (int index = AspectSettings.DisposeTreeNode(14256); index < stackTextStream.Count; index += AspectSettings.DisposeTreeNode(14260))
                            stackTextStream[index].RebuildDrive = keywordsToken;
                    }
                }
                else
                    keywordsToken[ConfigDictionary.currentValues] = null;
            }
        }

        public StubAttribute SplitProject
        {
            get { return parentValues; }
            set
            {
                parentValues = value;
                keywordsToken[ConfigDictionary.categoryHeader] = parentValues?.DisposeTreeNode;
            }
        }

        internal ActionToken ReduceGroup => childLock;

        internal int OrderOutline
        {
            get
            {
                // Counter for the numbers handed out; it falls back to a fixed default when the
                // entry is missing.
                return keywordsToken.CopyIcon(ConfigDictionary.sessionDisposed, AspectSettings.DisposeTreeNode(14264));
            }
            set
            {
                keywordsToken[ConfigDictionary.sessionDisposed] = new LineTable(value);
            }
        }

        public EmulatorToken DisposeServer
        {
            get { return lastHandler; }
            set
            {
                lastHandler = value;
                keywordsToken[ConfigDictionary.sessionEnabled] = lastHandler?.ShowBuilder;
            }
        }

        public DockingPaneTree ReplaceRegistry
        {
            get { return parentPath; }
            set
            {
                parentPath = value;
                keywordsToken[ConfigDictionary.namesEnabled] = parentPath?.ShowBuilder;
            }
        }

        public void BatchBuildToolbar(SymbolList nextValues, VectorSite keywordsToken)
        {
            // The three overloads differ only in which member of their argument supplies the store
            // used as the key.
            this.nextValues[nextValues.ClearPciture] = keywordsToken;
        }

        public void BatchBuildToolbar(ResourceLayout nextValues, VectorSite keywordsToken)
        {
            this.nextValues[nextValues.ReplaceAssembly] = keywordsToken;
        }

        public void BatchBuildToolbar(DriveHelper nextValues, VectorSite keywordsToken)
        {
            this.nextValues[nextValues.DeleteStub] = keywordsToken;
        }

        internal void RemovePartition()
        {
            // Numbers follow the enumeration order of the pending Dictionary and start at the
            // stored counter; each key store gets its number under generatorID, and its object is
            // registered with the ActionToken under that number.
            int nextCounter = OrderOutline;
            foreach(KeyValuePair<AddinStack, VectorSite> entry in nextValues)
            {
                AddinStack dictEncoding = entry.Key;
                dictEncoding[ConfigDictionary.generatorID] = new LineTable(nextCounter);
                childLock.DisposeTreeNode(nextCounter, entry.Value.IncreaseComponent);
                nextCounter += AspectSettings.DisposeTreeNode(14268);
            }
            // Each page from LoadMenu is then processed; AddProject advances the same counter, so
            // the value written back covers every number used.
            for (int index = AspectSettings.DisposeTreeNode(14272); index < addressPosition.OpenPage.Count; index += AspectSettings.DisposeTreeNode(14276))
                AddProject(addressPosition.OpenPage[index].ReplaceAssembly, ref nextCounter);
            OrderOutline = nextCounter;
        }

        private void AddProject(AddinStack nextValues, ref int keywordsToken)
        {
            // Pending entries are taken off the node and the entry is cleared, so a second run
            // does nothing for this node.
            if (nextValues[PluginTable.keywordsToken] is AspectStack stackEntries)
            {
                nextValues[PluginTable.keywordsToken] = null;
                int objectNumber = AspectSettings.DisposeTreeNode(14280);
                // A node without a number takes the next counter value and moves the counter on; a
                // node that already has one keeps it.
                if (nextValues[ConfigDictionary.userDataDisposed] == null)
                {
                    objectNumber = keywordsToken;
                    keywordsToken += AspectSettings.DisposeTreeNode(14284);
                    nextValues[ConfigDictionary.userDataDisposed] = new LineTable(objectNumber);
                }
                else
                    objectNumber = nextValues.CopyIcon(ConfigDictionary.userDataDisposed, AspectSettings.DisposeTreeNode(14288));
                // The array already registered under that number is reused, so new entries merge
                // into it rather than replacing it.
                AspectStack objects = childLock.DetachView(objectNumber) as AspectStack;
                if (objects == null)
                    objects = new AspectStack();
                for (int index = AspectSettings.DisposeTreeNode(14292); index < stackEntries.FindForm; index += AspectSettings.DisposeTreeNode(14304))
                {
                    // Each position read here must hold a LineTable; its number gives the index at
                    // which the paired value is written into the array.
                    LineTable objectEntry = stackEntries[index] as LineTable;
                    objects.EditXmlFile((int)objectEntry.CheckOutline, stackEntries[index + AspectSettings.DisposeTreeNode(14296)], AspectSettings.DisposeTreeNode(14300) != 0);
                }
                childLock.DisposeTreeNode(objectNumber, objects);
            }
            // Recurses only into children of the nested dictionary whose type text matches
            // parentLine; other children and values that are not dictionaries are skipped.
            if (nextValues[ConfigDictionary.idCollection] is AddinStack dictParts && dictParts[ConfigDictionary.nextUrl] is AddinStack dictWrapper)
            {
                string[] keys = dictWrapper.ReplaceAssembly;
                for (int index = AspectSettings.DisposeTreeNode(14308); index < keys.Length; index += AspectSettings.DisposeTreeNode(14312))
                {
                    string key = keys[index];
                    if (dictWrapper[key] is AddinStack dictDoc)
                    {
                        string refString = dictDoc.GenerateDrive(ConfigDictionary.filterPosition, "");
                        if (refString == ConfigDictionary.parentLine.CheckOutline)
                            AddProject(dictDoc, ref keywordsToken);
                    }
                }
            }
        }
    }
}
