/*
 * Wraps one node dictionary and exposes its entries as typed properties whose setters keep the
 * field and the dictionary entry together. The internal constructor parses an existing dictionary
 * and registers the wrapper with the ClientSerializer. It then builds child wrappers through
 * DeleteEditor and CopyProcess, which call back into this constructor for nested dictionaries.
 * Parent links run the other way: SortEmulator and IconEditor set FormatTextFile on each child
 * ConnectionContext, which stores the parent's dictionary under lockCollection.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	using System;

    public class ConnectionContext : PcitureDesigner, DeploymentQueue
    {
        /// <summary>
        /// Backing dictionary; every property except CheckDialog reads or writes it.
        /// </summary>
        private PdfDictionary uriSet;
        private ConnectionContext urlCollection;
        private DeploymentQueue urlLength;
        private FileLayout firstCategory;
        private ConnectionHelper firstPropStore;
        private DomainTree linePosition;
        private StubInfo managerCache;

        /// <summary>
        /// Held only in memory: true for wrappers built by the public constructors, false for those
        /// parsed by the internal constructor, which does not call this().
        /// </summary>
        private bool activeWrapper;

        public ConnectionContext()
        {
            // The type entry is seeded only here; the parsing constructor keeps whatever the
            // source dictionary holds.
            uriSet = new ReferenceManager();
            uriSet[AspectSettings.dataCount] = AspectSettings.propStoreCount;
            activeWrapper = true;
        }

        public ConnectionContext(string keywordsID) : this()
        {
            PublishReference = keywordsID;
        }

        internal ConnectionContext(PdfDictionary keywordsID, ClientSerializer windowAvailable)
        {
            uriSet = keywordsID;
            // Registration comes before any child wrapper is built below, so the map already holds
            // this node while nested dictionaries are parsed.
            windowAvailable.NavigateTextFile[keywordsID] = this;

            PdfDictionary pageEntry = keywordsID[AspectSettings.currentLock] as PdfDictionary;
            int pageIndex = windowAvailable.ExitTemplate.RebuildToolbar(pageEntry);
            // The page is set only when RebuildToolbar returns a valid index; when the page is
            // not found firstCategory stays null.
            if ((pageIndex >= 0 ? 1 : 0) == 1)
            {
                firstCategory = windowAvailable.ExitTemplate[pageIndex];
            }

            // DeleteEditor assigns urlLength directly rather than through SortEmulator, so the
            // source dictionary is not rewritten while it is read; child parent links come from
            // CopyProcess and IconEditor instead.
            DeleteEditor(keywordsID, windowAvailable);

            PdfArray helperArray = keywordsID[AspectSettings.addressMap] as PdfArray;
            if (helperArray != null)
            {
                firstPropStore = new ConnectionHelper(helperArray, windowAvailable);
            }

            PdfArray treeArray = keywordsID[AspectSettings.idHeader] as PdfArray;
            if (treeArray != null)
            {
                linePosition = new DomainTree(treeArray);
            }

            // The namesCache entry may be an array or a GroupEditor; StubInfo has a constructor
            // for each, and any other value leaves managerCache null.
            PdfArray stubArray = keywordsID[AspectSettings.namesCache] as PdfArray;
            if (stubArray != null)
            {
                managerCache = new StubInfo(stubArray);
            }
            else
            {
                GroupEditor stubName = keywordsID[AspectSettings.namesCache] as GroupEditor;
                if (stubName != null)
                {
                    managerCache = new StubInfo(stubName);
                }
            }
        }

        public PdfDictionary JoinStub
        {
            get { return uriSet; }
        }

        public ConnectionContext FormatTextFile
        {
            get { return urlCollection; }
            // Writes the parent's dictionary under lockCollection, or null when there is no
            // parent; DisableOutline writes the same key, so whichever setter ran last decides the
            // stored value.
            internal set
            {
                urlCollection = value;
                uriSet[AspectSettings.lockCollection] = urlCollection != null ? urlCollection.JoinStub : null;
            }
        }

        internal PdfObject DisableOutline
        {
            get { return uriSet[AspectSettings.lockCollection]; }
            // Stores any object under lockCollection and drops the typed parent, so FormatTextFile
            // then returns null while the entry stays set; TextFileService and ConnectionHelper
            // use this to point top-level nodes at the root object they hold.
            set
            {
                urlCollection = null;
                uriSet[AspectSettings.lockCollection] = value;
            }
        }

        /// <summary>
        /// Returns the same dictionary as JoinStub; this is the member IconEditor and SortEmulator
        /// read from any DeploymentQueue.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public PdfObject ExitProject
        {
            get { return uriSet; }
        }

        public DeploymentQueue SortEmulator
        {
            get { return urlLength; }
            // The child's object is stored first, then parent links are set: a ConnectionContext
            // child gets this node directly, and an IconEditor gets it as its owner and passes it
            // to each ConnectionContext it already holds; other item types in the editor are left
            // alone.
            set
            {
                urlLength = value;
                uriSet[AspectSettings.queryCollection] = urlLength != null ? urlLength.ExitProject : null;

                ConnectionContext childContext = urlLength as ConnectionContext;
                if (childContext != null)
                {
                    childContext.FormatTextFile = this;
                }
                else
                {
                    IconEditor editor = value as IconEditor;
                    if (editor != null)
                    {
                        editor.FormatTextFile = this;
                        for (int index = 0; index < editor.Count; index += 1)
                        {
                            childContext = editor[index] as ConnectionContext;
                            if (childContext != null)
                            {
                                childContext.FormatTextFile = this;
                            }
                        }
                    }
                }
            }
        }

        public FileLayout ResolvePane
        {
            get { return firstCategory; }
            set
            {
                firstCategory = value;
                uriSet[AspectSettings.currentLock] = firstCategory != null ? firstCategory.HideNode : null;
            }
        }

        public string PublishReference
        {
            get
            {
                // A stored name "#Intro" becomes "Intro" before BuildFile; if BuildEmulator falls
                // back to its default "#", the result is an empty string before BuildFile.
                string name = uriSet.BuildEmulator(AspectSettings.managerHeader, "#");
                if (name.StartsWith("#"))
                {
                    name = name.Substring(1);
                }
				name = ToolboxSettings.BuildFile(name);
                return name;
            }
            set
            {
                // Null or empty removes the entry. Otherwise the value is trimmed and gets a
                // leading # only if it lacks one, then goes through ToggleAssistant and is stored
                // as a GroupEditor; for example " Intro " becomes "#Intro" before that call.
                if (string.IsNullOrEmpty(value))
                {
                    uriSet[AspectSettings.managerHeader] = null;
                }
                else
                {
                    value = value.Trim();
                    if ((!value.StartsWith("#") ? 1 : 0) == 1)
                    {
                        value = "#" + value;
                    }
					value = ToolboxSettings.ToggleAssistant(value, false);
                    uriSet[AspectSettings.managerHeader] = new GroupEditor(value);
                }
            }
        }

        public string BatchBuildToolbar
        {
            // Empty and null both remove the entry here, as in UncheckTextFile, AllocateNode,
            // EnableWindow and SearchLine; SelectResource, GenerateRegistry and DisconnectBitmap
            // remove it only for null and store an empty string.
            get { return uriSet.BuildEmulator(AspectSettings.nextOutput, (string)null); }
            set { uriSet[AspectSettings.nextOutput] = !string.IsNullOrEmpty(value) ? new SolutionService(value) : null; }
        }

        public ConnectionHelper BuildDevice
        {
            get { return firstPropStore; }
            set
            {
                firstPropStore = value;
                uriSet[AspectSettings.addressMap] = firstPropStore != null ? firstPropStore.DisableAddin : null;
            }
        }

        public DomainTree IncreaseForm
        {
            get { return linePosition; }
            set
            {
                linePosition = value;
                uriSet[AspectSettings.idHeader] = linePosition != null ? linePosition.ExtractControl : null;
            }
        }

        public StubInfo SaveComponent
        {
            get { return managerCache; }
            set
            {
                managerCache = value;
                uriSet[AspectSettings.namesCache] = managerCache != null ? managerCache.SearchFile : null;
            }
        }

        public int NavigateAssembly
        {
            get { return (int)uriSet.ToggleMemory(AspectSettings.querySet, 0); }
            // Any negative value removes the entry while zero and above are stored; the getter
            // passes 0 as its default.
            set { uriSet[AspectSettings.querySet] = value < 0 ? null : new PdfNumber(value); }
        }

        public string UncheckTextFile
        {
            get { return uriSet.BuildEmulator(AspectSettings.currentFilter, (string)null); }
            set { uriSet[AspectSettings.currentFilter] = !string.IsNullOrEmpty(value) ? new SolutionService(value) : null; }
        }

        public string AllocateNode
        {
            get { return uriSet.BuildEmulator(AspectSettings.sessionLength, (string)null); }
            set { uriSet[AspectSettings.sessionLength] = !string.IsNullOrEmpty(value) ? new SolutionService(value) : null; }
        }

        public string EnableWindow
        {
            get { return uriSet.BuildEmulator(AspectSettings.handlerToken, (string)null); }
            set { uriSet[AspectSettings.handlerToken] = !string.IsNullOrEmpty(value) ? new SolutionService(value) : null; }
        }

        public string SearchLine
        {
            get { return uriSet.BuildEmulator(AspectSettings.uriID, (string)null); }
            set { uriSet[AspectSettings.uriID] = !string.IsNullOrEmpty(value) ? new SolutionService(value) : null; }
        }

        public string SelectResource
        {
            get { return uriSet.BuildEmulator(AspectSettings.logID, (string)null); }
            set { uriSet[AspectSettings.logID] = value != null ? new SolutionService(value) : null; }
        }

        public string GenerateRegistry
        {
            get { return uriSet.BuildEmulator(AspectSettings.lastCategory, (string)null); }
            set { uriSet[AspectSettings.lastCategory] = value != null ? new SolutionService(value) : null; }
        }

        public string DisconnectBitmap
        {
            get { return uriSet.BuildEmulator(AspectSettings.previousLog, (string)null); }
            set { uriSet[AspectSettings.previousLog] = value != null ? new SolutionService(value) : null; }
        }

        /// <summary>
        /// Not written to the dictionary, so a node parsed again from its dictionary reads false.
        /// </summary>
        public bool CheckDialog
        {
            get { return activeWrapper; }
            set { activeWrapper = value; }
        }

        /// <summary>
        /// Adds a child without replacing earlier ones. Example: adding A to an empty node stores A
        /// itself; adding B wraps A in a new IconEditor, installs it as SortEmulator and appends B,
        /// giving [A, B]; a third child C is appended to the same editor.
        /// </summary>
        public void ExitDevice(DeploymentQueue keywordsID)
        {
            if (SortEmulator == null)
            {
                SortEmulator = keywordsID;
            }
            else
            {
                IconEditor editor = urlLength as IconEditor;
                if (editor == null)
                {
                    editor = new IconEditor();
                    editor.Add(SortEmulator);
                    // The editor is installed before the new child is added: its owner starts
                    // null, so Add first gives A a null parent, and this assignment sets the owner
                    // and re-parents A; B, added afterwards, then gets this node as parent from
                    // IconEditor.InsertItem.
                    SortEmulator = editor;
                }

                // Adding an IconEditor here throws because IconEditor rejects nested editors; only
                // the empty-node path above accepts one.
                editor.Add(keywordsID);
            }
        }

        private void DeleteEditor(PdfDictionary keywordsID, ClientSerializer windowAvailable)
        {
            // An array entry becomes an IconEditor whose elements each go through CopyProcess; any
            // other value goes through CopyProcess directly, which returns null for anything that
            // is neither a number nor a dictionary.
            PdfArray queueArray = keywordsID[AspectSettings.queryCollection] as PdfArray;
            if (queueArray != null)
            {
                urlLength = new IconEditor(this, queueArray, windowAvailable);
            }
            else
            {
                urlLength = CopyProcess(this, keywordsID[AspectSettings.queryCollection], windowAvailable);
            }
        }

        /// <summary>
        /// Maps one child entry to a wrapper. A PdfNumber becomes a ConfigLoader. A dictionary is
        /// chosen by its dataCount string: "Q" gives IconTable, "N" gives TreeNodeOptions, and
        /// anything else, including the empty default, gives a nested ConnectionContext. Every
        /// other value, including null, yields null.
        /// </summary>
        internal static DeploymentQueue CopyProcess(ConnectionContext keywordsID, PdfObject windowAvailable, ClientSerializer firstCategory)
        {
            DeploymentQueue result = null;
            PdfNumber number = windowAvailable as PdfNumber;
            if (number != null)
            {
                result = new ConfigLoader(number);
            }
            else
            {
                PdfDictionary dictionary = windowAvailable as PdfDictionary;
                if (dictionary != null)
                {
                    string type = dictionary.BuildEmulator(AspectSettings.dataCount, "");
                    if (type == "Q")
                    {
                        result = new IconTable(dictionary, firstCategory);
                    }
                    else if (type == "N")
                    {
                        result = new TreeNodeOptions(dictionary);
                    }
                    else
                    {
                        // The parent is assigned after the nested constructor finishes parsing,
                        // which writes keywordsID's dictionary into the child's lockCollection
                        // entry.
                        result = new ConnectionContext(dictionary, firstCategory);
                        ((ConnectionContext)result).FormatTextFile = keywordsID;
                    }
                }
            }

            return result;
        }
    }
}
