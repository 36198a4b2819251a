/*
 * Wraps PDF dictionaries in small typed objects whose properties read and write entries of the
 * underlying PdfDictionary, so changes made through an object land directly in the dictionary
 * tree. Each wrapper has a public constructor that builds a fresh dictionary with starting
 * entries, and an internal one that wraps a dictionary as loaded. A parent links a child by
 * storing the child's dictionary under one of its own keys, and the child-valued setters keep that
 * entry in step with the field holding the child. CommandList and PackageQueue pass list inserts,
 * replacements, removals and clears through to a PdfArray held in a dictionary, so list order and
 * array order move together. Enum-valued properties map between enum members and stored names
 * through chains of string comparisons, and return the value set before the comparisons when
 * nothing matches.
 */
using System;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Wraps one dictionary and an optional FormSerializer whose dictionary is linked into it under
    /// addressPosition through ToggleDialog.
    /// </summary>
    public class StreamResolver
    {
        /// <summary>
        /// Backing dictionary; every property here reads or writes it, and SearchFile hands it to
        /// owners that link it under their own key.
        /// </summary>
        PdfDictionary keywordsID;
        /// <summary>
        /// FormSerializer last assigned through ToggleDialog; the wrapping constructor leaves it
        /// null even when the dictionary already holds an entry under addressPosition.
        /// </summary>
        FormSerializer windowAvailable;

        /// <summary>
        /// Builds a new dictionary: a nested dictionary with four flags and one more entry goes
        /// under lineCollection, and nameEnabled and dataCount get starting values.
        /// </summary>
        public StreamResolver()
        {
            PdfDictionary connectionList = new PdfDictionary();
            connectionList[AspectSettings.categoryMap] = PdfBoolean.ClearDomain;
            connectionList[AspectSettings.lockPosition] = PdfBoolean.ClearDomain;
            connectionList[AspectSettings.generatorToken] = PdfBoolean.ClearDomain;
            connectionList[AspectSettings.queryCache] = PdfBoolean.ClearDomain;
            connectionList[AspectSettings.currentSyncObject] = AspectSettings.dataLength;
            // The nested dictionary is filled before it is attached, so the outer dictionary holds
            // a complete one under lineCollection from the start.
            this.keywordsID = new PdfDictionary();
            this.keywordsID[AspectSettings.nameEnabled] = AspectSettings.optionsInstance;
            this.keywordsID[AspectSettings.lineCollection] = connectionList;
            this.keywordsID[AspectSettings.dataCount] = AspectSettings.nodeCount;
        }

        /// <summary>
        /// Wraps a dictionary as it is, adding no starting entries and reading no child objects
        /// from it.
        /// </summary>
        internal StreamResolver(PdfDictionary keywordsID)
        {
            this.keywordsID = keywordsID;
        }

        /// <summary>
        /// Exposes the wrapped dictionary so DeploymentInvoker can store it under namesToken.
        /// </summary>
        internal PdfDictionary SearchFile
        {
            get
            {
                return this.keywordsID;
            }
        }

        /// <summary>
        /// Maps the name stored under nameEnabled to a FileDictionary member in the getter, and a
        /// member back to a name in the setter.
        /// </summary>
        public FileDictionary RebuildToolbar
        {
            get
            {
                // Result kept when the stored name matches none of the three strings compared
                // below.
                FileDictionary keywordsIDot = (FileDictionary)QueueHelper.SearchFile(2655747);
                // The second argument passed here is the same string that is compared first below.
                string str = this.keywordsID.BuildEmulator(LineManager.ExtractControl(500286), LineManager.ExtractControl(505652));
                string str1 = str;
                if (str1 == LineManager.ExtractControl(505652))
                {
                    keywordsIDot = (FileDictionary)QueueHelper.SearchFile(2655751);
                }
                else if (str1 == LineManager.ExtractControl(503346))
                {
                    keywordsIDot = (FileDictionary)QueueHelper.SearchFile(2655755);
                }
                else if (str1 == LineManager.ExtractControl(503634))
                {
                    keywordsIDot = (FileDictionary)QueueHelper.SearchFile(2655759);
                }
                return keywordsIDot;
            }
            set
            {
                // Only three members are handled; any other value writes nothing and leaves the
                // stored name as it was.
                switch (value)
                {
                    case FileDictionary.keywordsID:
                        {
                            this.keywordsID[AspectSettings.nameEnabled] = AspectSettings.optionsInstance;
                            break;
                        }
                    case FileDictionary.windowAvailable:
                        {
                            this.keywordsID[AspectSettings.nameEnabled] = AspectSettings.nextQuery;
                            break;
                        }
                    case FileDictionary.firstCategory:
                        {
                            this.keywordsID[AspectSettings.nameEnabled] = AspectSettings.rootOutput;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Holds the FormSerializer and mirrors its dictionary into this one under addressPosition.
        /// </summary>
        public FormSerializer ToggleDialog
        {
            get
            {
                return this.windowAvailable;
            }
            set
            {
                // The field is assigned before the link is written; assigning null passes null to
                // the indexer for addressPosition.
                this.windowAvailable = value;
                PdfDictionary connectionList = this.keywordsID;
                GroupEditor keywordsID = AspectSettings.addressPosition;
                PdfDictionary searchFile;
                if (this.windowAvailable != null)
                {
                    searchFile = this.windowAvailable.SearchFile;
                }
                else
                {
                    searchFile = null;
                }
                connectionList[keywordsID] = searchFile;
            }
        }
    }
    /// <summary>
    /// Wraps one dictionary whose name under nameEnabled is mapped to SolutionFactory members, with
    /// no linked child.
    /// </summary>
    public class BitmapType
    {
        PdfDictionary keywordsID;

        /// <summary>
        /// Builds a new dictionary with starting values under nameEnabled and dataCount.
        /// </summary>
        public BitmapType()
        {
            this.keywordsID = new PdfDictionary();
            this.keywordsID[AspectSettings.nameEnabled] = AspectSettings.parentGenerator;
            this.keywordsID[AspectSettings.dataCount] = AspectSettings.cancelLength;
        }
        /// <summary>
        /// Wraps a loaded dictionary without adding starting entries.
        /// </summary>
        internal BitmapType(PdfDictionary keywordsID)
        {
            this.keywordsID = keywordsID;
        }

        /// <summary>
        /// Returns the wrapped dictionary so DeploymentInvoker can link it under childSyncObject.
        /// </summary>
        internal PdfDictionary ExtractControl
        {
            get
            {
                return this.keywordsID;
            }
        }

        /// <summary>
        /// Reads the name under nameEnabled and returns the matching SolutionFactory member; the
        /// setter writes a name back.
        /// </summary>
        public SolutionFactory SearchFile
        {
            get
            {
                // Result when the stored name matches none of the three strings compared below.
                SolutionFactory keywordsIDot = (SolutionFactory)QueueHelper.SearchFile(2655783);
                // Uses the same key and second argument as StreamResolver.RebuildToolbar, so both
                // classes read their name entry the same way.
                string str = this.keywordsID.BuildEmulator(LineManager.ExtractControl(500286), LineManager.ExtractControl(505652));
                string str1 = str;
                if (str1 == LineManager.ExtractControl(505652))
                {
                    keywordsIDot = (SolutionFactory)QueueHelper.SearchFile(2655787);
                }
                else if (str1 == LineManager.ExtractControl(503346))
                {
                    keywordsIDot = (SolutionFactory)QueueHelper.SearchFile(2655791);
                }
                else if (str1 == LineManager.ExtractControl(503634))
                {
                    keywordsIDot = (SolutionFactory)QueueHelper.SearchFile(2655795);
                }
                return keywordsIDot;
            }
            set
            {
                // Only three members are handled; other values write nothing.
                switch (value)
                {
                    case SolutionFactory.keywordsID:
                        {
                            this.keywordsID[AspectSettings.nameEnabled] = AspectSettings.parentGenerator;
                            break;
                        }
                    case SolutionFactory.windowAvailable:
                        {
                            this.keywordsID[AspectSettings.nameEnabled] = AspectSettings.parentLine;
                            break;
                        }
                    case SolutionFactory.firstCategory:
                        {
                            this.keywordsID[AspectSettings.nameEnabled] = AspectSettings.uriLength;
                            break;
                        }
                }
            }
        }
    }
    /// <summary>
    /// List of AddinAttribute objects kept in step with the PdfArray under wrapperCache in its
    /// FormSerializer's dictionary.
    /// </summary>
    public class CommandList : System.Collections.ObjectModel.Collection<GARSALIX.Applications.PDFXplorer.AddinAttribute>
    {
        /// <summary>
        /// Owner whose dictionary holds the array; each change reads the dictionary again through
        /// SearchFile instead of caching the array, so after the owner's dictionary is replaced,
        /// later changes go to the new dictionary's array.
        /// </summary>
        FormSerializer keywordsID;

        /// <summary>
        /// Wraps an existing dictionary and its array under wrapperCache. The array is created and
        /// stored if it is missing. Each array entry that is a PdfDictionary becomes one
        /// AddinAttribute. Entries of any other type are skipped, so list positions can fall behind
        /// array positions.
        /// </summary>
        internal CommandList(FormSerializer keywordsID, GARSALIX.Applications.PDFXplorer.PackageQueue windowAvailable)
        {
            this.keywordsID = keywordsID;
            PdfArray referenceType = this.keywordsID.SearchFile[AspectSettings.wrapperCache] as PdfArray;
            if (referenceType == null)
            {
                referenceType = new PdfArray();
                this.keywordsID.SearchFile[AspectSettings.wrapperCache] = referenceType;
            }
            // Next list index, counted apart from the array index of the loop.
            int keywordsIDot = QueueHelper.SearchFile(2655803);
            for (int windowAvailablet = QueueHelper.SearchFile(2655807); windowAvailablet < referenceType.JoinTextFile; windowAvailablet = windowAvailablet + QueueHelper.SearchFile(2655815))
            {
                PdfDictionary item = referenceType[windowAvailablet] as PdfDictionary;
                if (item != null)
                {
                    GARSALIX.Applications.PDFXplorer.AddinAttribute addinAttribute = new GARSALIX.Applications.PDFXplorer.AddinAttribute(item, windowAvailable);
                    // base.InsertItem is called directly, so the override does not insert the
                    // dictionary into the array a second time.
                    base.InsertItem(keywordsIDot, addinAttribute);
                    keywordsIDot = keywordsIDot + QueueHelper.SearchFile(2655811);
                }
            }
        }

        /// <summary>
        /// Proceeds only when IndexOf for the item equals the value from QueueHelper; otherwise the
        /// call changes neither the list nor the array.
        /// </summary>
        protected override void InsertItem(int index, GARSALIX.Applications.PDFXplorer.AddinAttribute newItem)
        {
            if (this.IndexOf(newItem) == QueueHelper.SearchFile(2655799))
            {
                // When the entry does not hold a PdfArray, as may follow ClearItems storing null
                // there, a new array is created and stored before use.
                PdfArray item = this.keywordsID.SearchFile[AspectSettings.wrapperCache] as PdfArray;
                if (item == null)
                {
                    item = new PdfArray();
                    this.keywordsID.SearchFile[AspectSettings.wrapperCache] = item;
                }
                // The list is updated first and the dictionary is then inserted at the same index
                // in the array, so list and array order stay in step.
                base.InsertItem(index, newItem);
                item.TestCondition(index, newItem.RebuildToolbar);
            }
        }

        /// <summary>
        /// Replaces the list entry, then writes the new item's dictionary into the same array slot;
        /// unlike InsertItem it does not check whether the item is already in the list.
        /// </summary>
        protected override void SetItem(int index, GARSALIX.Applications.PDFXplorer.AddinAttribute newItem)
        {
            base.SetItem(index, newItem);
            PdfArray referenceType = this.keywordsID.SearchFile[AspectSettings.wrapperCache] as PdfArray;
            if (referenceType == null)
            {
                referenceType = new PdfArray();
                this.keywordsID.SearchFile[AspectSettings.wrapperCache] = referenceType;
            }
            referenceType[index] = newItem.RebuildToolbar;
        }

        protected override void RemoveItem(int index)
        {
            // The list entry goes first, then the array entry at the same index, so both shift
            // down together.
            base.RemoveItem(index);
            PdfArray item1 = this.keywordsID.SearchFile[AspectSettings.wrapperCache] as PdfArray;
            item1.DisposeDockingPane(index);
        }

        /// <summary>
        /// Replaces the wrapperCache entry with null instead of emptying the array, then empties
        /// the list; a later insert or replacement creates a new array.
        /// </summary>
        protected override void ClearItems()
        {
            this.keywordsID.SearchFile[AspectSettings.wrapperCache] = null;
            base.ClearItems();
        }
    }
    /// <summary>
    /// List of File objects mirrored into the PdfArray under nodeDisposed, where each File takes
    /// two array slots whose positions are computed from the list index with a multiplier and an
    /// offset.
    /// </summary>
    public class PackageQueue : System.Collections.ObjectModel.Collection<GARSALIX.Applications.PDFXplorer.File>
    {
        /// <summary>
        /// Backing dictionary; ExtractControl hands it to FunctionTree, which links it under
        /// wrapperHandle.
        /// </summary>
        PdfDictionary keywordsID;

        /// <summary>
        /// A new ReferenceManager dictionary gets an empty array under nodeDisposed, so the
        /// overrides find an array from the start.
        /// </summary>
        internal PackageQueue()
        {
            this.keywordsID = new ReferenceManager();
            this.keywordsID[AspectSettings.nodeDisposed] = new PdfArray();
        }
        /// <summary>
        /// Wraps a loaded dictionary and builds one File for each usable pair in its array, storing
        /// a new array first when the entry does not hold one.
        /// </summary>
        internal PackageQueue(PdfDictionary keywordsID)
        {
            this.keywordsID = keywordsID;
            PdfArray referenceType = this.keywordsID[AspectSettings.nodeDisposed] as PdfArray;
            if (referenceType == null)
            {
                referenceType = new PdfArray();
                this.keywordsID[AspectSettings.nodeDisposed] = referenceType;
            }
            // List index for the next File, advanced only when a pair is loaded, so skipped pairs
            // leave no gap in the list.
            int keywordsIDot = QueueHelper.SearchFile(2655863);
            // The bound is the array length divided by a QueueHelper value, and integer division
            // drops any remainder.
            for (int windowAvailablet = QueueHelper.SearchFile(2655867); windowAvailablet < referenceType.JoinTextFile / QueueHelper.SearchFile(2655891); windowAvailablet = windowAvailablet + QueueHelper.SearchFile(2655887))
            {
                // A pair is loaded only when its name slot holds a SolutionService and its value
                // slot holds a PdfDictionary. Any other pair is skipped without being removed
                // from the array.
                SolutionService solutionService = referenceType[QueueHelper.SearchFile(2655871) * windowAvailablet] as SolutionService;
                if (solutionService != null)
                {
                    PdfDictionary connectionList = referenceType[QueueHelper.SearchFile(2655875) * windowAvailablet + QueueHelper.SearchFile(2655879)] as PdfDictionary;
                    if (connectionList != null)
                    {
                        // The File gets the name's text, read through EditPage, and the dictionary
                        // from the value slot.
                        GARSALIX.Applications.PDFXplorer.File activatorType = new GARSALIX.Applications.PDFXplorer.File(solutionService.EditPage, connectionList);
                        int keywordsIDa = keywordsIDot;
                        keywordsIDot = keywordsIDa + QueueHelper.SearchFile(2655883);
                        // base.InsertItem bypasses the override, whose ConnectAction test and
                        // array writes would put the pair into the array again.
                        base.InsertItem(keywordsIDa, activatorType);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the wrapped dictionary for the owner to link.
        /// </summary>
        internal PdfDictionary ExtractControl
        {
            get
            {
                return this.keywordsID;
            }
        }

        /// <summary>
        /// Adds a File only when ConnectAction on the array, given the File's dictionary, returns
        /// the value from QueueHelper; otherwise nothing changes. The name slot is inserted before
        /// the value slot, so the value slot's position counts the name already inserted, and the
        /// list changes last.
        /// </summary>
        protected override void InsertItem(int index, GARSALIX.Applications.PDFXplorer.File newItem)
        {
            PdfArray item = this.keywordsID[AspectSettings.nodeDisposed] as PdfArray;
            if (item.ConnectAction(newItem.FindCondition.SearchFile) == QueueHelper.SearchFile(2655819))
            {
                // The name slot gets a new SolutionService made from the File's ProcessOutline
                // text.
                item.TestCondition(QueueHelper.SearchFile(2655823) * index, new SolutionService(newItem.ProcessOutline));
                item.TestCondition(QueueHelper.SearchFile(2655827) * index + QueueHelper.SearchFile(2655831), newItem.FindCondition.SearchFile);
                base.InsertItem(index, newItem);
            }
        }

        /// <summary>
        /// Overwrites both slots of the pair at the index in place, behind the same ConnectAction
        /// test as InsertItem; when the test fails, neither list nor array changes, and
        /// base.SetItem runs only after both slots are written.
        /// </summary>
        protected override void SetItem(int index, GARSALIX.Applications.PDFXplorer.File newItem)
        {
            PdfArray item = this.keywordsID[AspectSettings.nodeDisposed] as PdfArray;
            if (item.ConnectAction(newItem.FindCondition.SearchFile) == QueueHelper.SearchFile(2655835))
            {
                item[QueueHelper.SearchFile(2655839) * index] = new SolutionService(newItem.ProcessOutline);
                item[QueueHelper.SearchFile(2655843) * index + QueueHelper.SearchFile(2655847)] = newItem.FindCondition.SearchFile;
                base.SetItem(index, newItem);
            }
        }

        /// <summary>
        /// Removes the list entry, then the slot at the offset position before the slot at the
        /// plain multiple; when the offset is positive, the first removal does not shift the
        /// position used by the second.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            PdfArray item = this.keywordsID[AspectSettings.nodeDisposed] as PdfArray;
            item.DisposeDockingPane(QueueHelper.SearchFile(2655851) * index + QueueHelper.SearchFile(2655855));
            item.DisposeDockingPane(QueueHelper.SearchFile(2655859) * index);
        }

        /// <summary>
        /// Calls SearchNode on the array before emptying the list; unlike CommandList.ClearItems,
        /// the array object stays under nodeDisposed.
        /// </summary>
        protected override void ClearItems()
        {
            PdfArray item = this.keywordsID[AspectSettings.nodeDisposed] as PdfArray;
            item.SearchNode();
            base.ClearItems();
        }
    }
    /// <summary>
    /// Wraps one dictionary and owns a CommandList whose entries live in this dictionary's array
    /// under wrapperCache, plus a name under logDisposed mapped to ActivatorCollection.
    /// </summary>
    public class FormSerializer
    {
        PdfDictionary keywordsID;
        /// <summary>
        /// Created in each constructor and never reassigned, since ToggleDialog has no setter.
        /// </summary>
        GARSALIX.Applications.PDFXplorer.CommandList windowAvailable;

        /// <summary>
        /// Builds a new ReferenceManager dictionary with starting values under dataCount and
        /// logDisposed, and an empty CommandList over a fresh PackageQueue.
        /// </summary>
        public FormSerializer()
        {
            this.keywordsID = new ReferenceManager();
            this.keywordsID[AspectSettings.dataCount] = AspectSettings.windowDisposed;
            this.keywordsID[AspectSettings.logDisposed] = AspectSettings.childCategory;
            // The dictionary is assigned before the CommandList is built, because the list's
            // constructor reads, and may create, the array through this object's SearchFile.
            this.windowAvailable = new GARSALIX.Applications.PDFXplorer.CommandList(this, new GARSALIX.Applications.PDFXplorer.PackageQueue());
        }
        /// <summary>
        /// Wraps a loaded dictionary; the PackageQueue is passed on so each AddinAttribute can
        /// match its File entry against the queue.
        /// </summary>
        internal FormSerializer(PdfDictionary keywordsID, GARSALIX.Applications.PDFXplorer.PackageQueue windowAvailable)
        {
            this.keywordsID = keywordsID;
            this.windowAvailable = new GARSALIX.Applications.PDFXplorer.CommandList(this, windowAvailable);
        }

        /// <summary>
        /// The setter swaps the dictionary without rebuilding ToggleDialog, so the list keeps its
        /// items while later changes go to the new dictionary's array.
        /// </summary>
        internal PdfDictionary SearchFile
        {
            get
            {
                return this.keywordsID;
            }
            set
            {
                this.keywordsID = value;
            }
        }

        /// <summary>
        /// Reads the name under logDisposed through EditPage and maps it to one of four
        /// ActivatorCollection members.
        /// </summary>
        public ActivatorCollection RebuildToolbar
        {
            get
            {
                // Result when the entry is missing, is not a GroupEditor, or matches none of the
                // four strings.
                ActivatorCollection keywordsIDot = (ActivatorCollection)QueueHelper.SearchFile(2655895);
                GroupEditor item = this.keywordsID[AspectSettings.logDisposed] as GroupEditor;
                if (item != null)
                {
                    string editPage = item.EditPage;
                    string str = editPage;
                    if (str == LineManager.ExtractControl(499001))
                    {
                        keywordsIDot = (ActivatorCollection)QueueHelper.SearchFile(2655899);
                    }
                    else if (str == LineManager.ExtractControl(501473))
                    {
                        keywordsIDot = (ActivatorCollection)QueueHelper.SearchFile(2655903);
                    }
                    else if (str == LineManager.ExtractControl(23786))
                    {
                        keywordsIDot = (ActivatorCollection)QueueHelper.SearchFile(2655907);
                    }
                    else if (str == LineManager.ExtractControl(505365))
                    {
                        keywordsIDot = (ActivatorCollection)QueueHelper.SearchFile(2655911);
                    }
                }
                return keywordsIDot;
            }
            set
            {
                // A value equal to the QueueHelper-derived member stores null under logDisposed;
                // any other value goes through the switch, where only four members write a name.
                if (value == (ActivatorCollection)QueueHelper.SearchFile(2655915))
                {
                    this.keywordsID[AspectSettings.logDisposed] = null;
                }
                else
                {
                    switch (value)
                    {
                        case ActivatorCollection.keywordsID:
                            {
                                this.keywordsID[AspectSettings.logDisposed] = AspectSettings.childContainer;
                                break;
                            }
                        case ActivatorCollection.windowAvailable:
                            {
                                this.keywordsID[AspectSettings.logDisposed] = AspectSettings.childCategory;
                                break;
                            }
                        case ActivatorCollection.firstCategory:
                            {
                                this.keywordsID[AspectSettings.logDisposed] = AspectSettings.cancelHeader;
                                break;
                            }
                        case ActivatorCollection.lastHandler:
                            {
                                this.keywordsID[AspectSettings.logDisposed] = AspectSettings.versionHeader;
                                break;
                            }
                    }
                }
            }
        }

        public GARSALIX.Applications.PDFXplorer.CommandList ToggleDialog
        {
            get
            {
                return this.windowAvailable;
            }
        }
    }
    /// <summary>
    /// Wraps a dictionary that links a PackageQueue's dictionary under wrapperHandle, plus a
    /// PageHelper built over this object and that queue.
    /// </summary>
    public class FunctionTree
    {
        PdfDictionary keywordsID;
        GARSALIX.Applications.PDFXplorer.PageHelper windowAvailable;
        GARSALIX.Applications.PDFXplorer.PackageQueue firstCategory;

        /// <summary>
        /// The queue is set through ToggleAssistant so its dictionary is linked under
        /// wrapperHandle, and only then is the PageHelper built, because it receives the queue
        /// field.
        /// </summary>
        public FunctionTree()
        {
            this.keywordsID = new ReferenceManager();
            this.keywordsID[AspectSettings.dataCount] = AspectSettings.nextWindow;
            this.ToggleAssistant = new GARSALIX.Applications.PDFXplorer.PackageQueue();
            this.windowAvailable = new GARSALIX.Applications.PDFXplorer.PageHelper(this, this.firstCategory);
        }
        /// <summary>
        /// Loads the queue from wrapperHandle when that entry is a dictionary; the field is then
        /// set directly because the link already exists. Otherwise a new queue is created and
        /// linked through the setter.
        /// </summary>
        internal FunctionTree(PdfDictionary keywordsID)
        {
            this.keywordsID = keywordsID;
            PdfDictionary item = this.keywordsID[AspectSettings.wrapperHandle] as PdfDictionary;
            if (item != null)
            {
                this.firstCategory = new GARSALIX.Applications.PDFXplorer.PackageQueue(item);
            }
            else
            {
                this.ToggleAssistant = new GARSALIX.Applications.PDFXplorer.PackageQueue();
            }
            // Built last, so it receives whichever queue the branches above left in the field.
            this.windowAvailable = new GARSALIX.Applications.PDFXplorer.PageHelper(this, this.firstCategory);
        }

        /// <summary>
        /// The setter swaps the dictionary without rebuilding the queue or the PageHelper.
        /// </summary>
        internal PdfDictionary RebuildToolbar
        {
            get
            {
                return this.keywordsID;
            }
            set
            {
                this.keywordsID = value;
            }
        }

        public GARSALIX.Applications.PDFXplorer.PageHelper ToggleDialog
        {
            get
            {
                return this.windowAvailable;
            }
        }

        /// <summary>
        /// Keeps the queue field and the wrapperHandle entry in step; null stores null. The setter
        /// is internal, so outside code can only read the queue.
        /// </summary>
        public GARSALIX.Applications.PDFXplorer.PackageQueue ToggleAssistant
        {
            get
            {
                return this.firstCategory;
            }
            internal set
            {
                this.firstCategory = value;
                if (this.firstCategory != null)
                {
                    this.keywordsID[AspectSettings.wrapperHandle] = this.firstCategory.ExtractControl;
                }
                else
                {
                    this.keywordsID[AspectSettings.wrapperHandle] = null;
                }
            }
        }
    }
    /// <summary>
    /// Wraps one CommandList entry: a dictionary that may link a ViewSite under idInstance and a
    /// File's dictionary under cancelToken, plus a name under logDisposed mapped to
    /// ActivatorCollection.
    /// </summary>
    public class AddinAttribute
    {
        PdfDictionary keywordsID;
        GARSALIX.Applications.PDFXplorer.ViewSite windowAvailable;
        GARSALIX.Applications.PDFXplorer.File firstCategory;

        /// <summary>
        /// Builds a new dictionary with starting values and a fresh ViewSite linked through
        /// ToggleAssistant; no File is set.
        /// </summary>
        public AddinAttribute()
        {
            this.keywordsID = new ReferenceManager();
            this.keywordsID[AspectSettings.dataCount] = AspectSettings.activeUri;
            this.keywordsID[AspectSettings.logDisposed] = AspectSettings.childCategory;
            this.ToggleAssistant = new GARSALIX.Applications.PDFXplorer.ViewSite();
        }
        /// <summary>
        /// Rebuilds links from a loaded dictionary: the ViewSite from idInstance when that entry is
        /// a dictionary, and the File by finding the queue entry whose dictionary compares equal
        /// with == to the one under cancelToken.
        /// </summary>
        internal AddinAttribute(PdfDictionary keywordsID, GARSALIX.Applications.PDFXplorer.PackageQueue windowAvailable)
        {
            this.keywordsID = keywordsID;
            PdfDictionary item = this.keywordsID[AspectSettings.idInstance] as PdfDictionary;
            if (item != null)
            {
                this.windowAvailable = new GARSALIX.Applications.PDFXplorer.ViewSite(item);
            }
            PdfDictionary connectionList = this.keywordsID[AspectSettings.cancelToken] as PdfDictionary;
            // Scans the whole queue without stopping early, so when several Files have that
            // dictionary, the last one found is kept.
            for (int windowAvailablet = QueueHelper.SearchFile(2655943); windowAvailablet < windowAvailable.Count; windowAvailablet = windowAvailablet + QueueHelper.SearchFile(2655947))
            {
                if (windowAvailable[windowAvailablet].FindCondition.SearchFile == connectionList)
                {
                    this.firstCategory = windowAvailable[windowAvailablet];
                }
            }
            // When no File matched, a new one is made only if cancelToken held a dictionary; when
            // one did match, the outcome rests on the QueueHelper value compared with zero.
            if ((this.firstCategory != null ? QueueHelper.SearchFile(2655951) : connectionList != null ? 1 : 0) != 0)
            {
                // The new File gets a name from LineManager and the cancelToken dictionary.
                this.firstCategory = new GARSALIX.Applications.PDFXplorer.File(LineManager.ExtractControl(656592), connectionList);
            }
        }

        internal PdfDictionary RebuildToolbar
        {
            get
            {
                return this.keywordsID;
            }
            set
            {
                this.keywordsID = value;
            }
        }

        /// <summary>
        /// Same mapping as FormSerializer.RebuildToolbar: the name under logDisposed is read
        /// through EditPage and compared with the same four strings.
        /// </summary>
        public ActivatorCollection ToggleDialog
        {
            get
            {
                // Result when the entry is missing, is not a GroupEditor, or matches none of the
                // four strings.
                ActivatorCollection keywordsIDot = (ActivatorCollection)QueueHelper.SearchFile(2655919);
                GroupEditor item = this.keywordsID[AspectSettings.logDisposed] as GroupEditor;
                if (item != null)
                {
                    string editPage = item.EditPage;
                    string str = editPage;
                    if (str == LineManager.ExtractControl(499001))
                    {
                        keywordsIDot = (ActivatorCollection)QueueHelper.SearchFile(2655923);
                    }
                    else if (str == LineManager.ExtractControl(501473))
                    {
                        keywordsIDot = (ActivatorCollection)QueueHelper.SearchFile(2655927);
                    }
                    else if (str == LineManager.ExtractControl(23786))
                    {
                        keywordsIDot = (ActivatorCollection)QueueHelper.SearchFile(2655931);
                    }
                    else if (str == LineManager.ExtractControl(505365))
                    {
                        keywordsIDot = (ActivatorCollection)QueueHelper.SearchFile(2655935);
                    }
                }
                return keywordsIDot;
            }
            set
            {
                // A value equal to the QueueHelper-derived member stores null; otherwise only the
                // four switch members write a name.
                if (value == (ActivatorCollection)QueueHelper.SearchFile(2655939))
                {
                    this.keywordsID[AspectSettings.logDisposed] = null;
                }
                else
                {
                    switch (value)
                    {
                        case ActivatorCollection.keywordsID:
                            {
                                this.keywordsID[AspectSettings.logDisposed] = AspectSettings.childContainer;
                                break;
                            }
                        case ActivatorCollection.windowAvailable:
                            {
                                this.keywordsID[AspectSettings.logDisposed] = AspectSettings.childCategory;
                                break;
                            }
                        case ActivatorCollection.firstCategory:
                            {
                                this.keywordsID[AspectSettings.logDisposed] = AspectSettings.cancelHeader;
                                break;
                            }
                        case ActivatorCollection.lastHandler:
                            {
                                this.keywordsID[AspectSettings.logDisposed] = AspectSettings.versionHeader;
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the ViewSite field and the idInstance entry in step; null stores null.
        /// </summary>
        public GARSALIX.Applications.PDFXplorer.ViewSite ToggleAssistant
        {
            get
            {
                return this.windowAvailable;
            }
            set
            {
                this.windowAvailable = value;
                if (this.windowAvailable != null)
                {
                    this.keywordsID[AspectSettings.idInstance] = this.windowAvailable.ExtractControl;
                }
                else
                {
                    this.keywordsID[AspectSettings.idInstance] = null;
                }
            }
        }

        /// <summary>
        /// Links a File by storing its dictionary, reached through FindCondition.SearchFile, under
        /// cancelToken, which is the entry the loading constructor matches against the queue.
        /// </summary>
        public GARSALIX.Applications.PDFXplorer.File BuildFile
        {
            get
            {
                return this.firstCategory;
            }
            set
            {
                this.firstCategory = value;
                if (this.firstCategory != null)
                {
                    this.keywordsID[AspectSettings.cancelToken] = this.firstCategory.FindCondition.SearchFile;
                }
                else
                {
                    this.keywordsID[AspectSettings.cancelToken] = null;
                }
            }
        }
    }
    /// <summary>
    /// Wraps a dictionary whose childPropStore entry holds a SolutionService with text, read and
    /// written as a string through SearchFile.
    /// </summary>
    public class ViewSite
    {
        PdfDictionary keywordsID;

        /// <summary>
        /// Builds a new dictionary with starting values and an empty-text SolutionService under
        /// childPropStore.
        /// </summary>
        public ViewSite()
        {
            this.keywordsID = new ReferenceManager();
            this.keywordsID[AspectSettings.dataCount] = AspectSettings.fontList;
            this.keywordsID[AspectSettings.managerLength] = AspectSettings.activeCategory;
            this.keywordsID[AspectSettings.childPropStore] = new SolutionService("");
        }
        /// <summary>
        /// Wraps a loaded dictionary without adding starting entries.
        /// </summary>
        internal ViewSite(PdfDictionary keywordsID)
        {
            this.keywordsID = keywordsID;
        }

        internal PdfDictionary ExtractControl
        {
            get
            {
                return this.keywordsID;
            }
            set
            {
                this.keywordsID = value;
            }
        }

        public string SearchFile
        {
            get
            {
                // Reads with a key from LineManager and an empty string as the second argument;
                // the setter writes childPropStore by its AspectSettings key.
                return this.keywordsID.BuildEmulator(LineManager.ExtractControl(501486), "");
            }
            set
            {
                PdfDictionary connectionList = this.keywordsID;
                GroupEditor groupEditor = AspectSettings.childPropStore;
                string empty;
                // A null value is stored as an empty-text SolutionService instead of a null entry,
                // so after any set, childPropStore holds a SolutionService.
                if (value != null)
                {
                    empty = value;
                }
                else
                {
                    empty = "";
                }
                connectionList[groupEditor] = new SolutionService(empty);
            }
        }
    }
    /// <summary>
    /// Wraps a dictionary that links a StreamResolver's dictionary under namesToken and a
    /// BitmapType's under childSyncObject.
    /// </summary>
    public class DeploymentInvoker
    {
        PdfDictionary keywordsID;
        StreamResolver windowAvailable;
        BitmapType firstCategory;

        /// <summary>
        /// Both children are assigned through their setters so their dictionaries are linked into
        /// this one.
        /// </summary>
        public DeploymentInvoker()
        {
            this.keywordsID = new ReferenceManager();
            this.keywordsID[AspectSettings.dataCount] = AspectSettings.cancelCache;
            this.ToggleDialog = new StreamResolver();
            this.ToggleAssistant = new BitmapType();
        }
        /// <summary>
        /// Each child is wrapped from its entry when that entry is a dictionary, otherwise created
        /// new and linked through its setter, so both properties are non-null after loading.
        /// </summary>
        internal DeploymentInvoker(PdfDictionary keywordsID)
        {
            this.keywordsID = keywordsID;
            PdfDictionary item = this.keywordsID[AspectSettings.namesToken] as PdfDictionary;
            if (item != null)
            {
                this.windowAvailable = new StreamResolver(item);
            }
            else
            {
                this.ToggleDialog = new StreamResolver();
            }
            PdfDictionary connectionList = this.keywordsID[AspectSettings.childSyncObject] as PdfDictionary;
            if (connectionList != null)
            {
                this.firstCategory = new BitmapType(connectionList);
            }
            else
            {
                this.ToggleAssistant = new BitmapType();
            }
        }

        /// <summary>
        /// The setter swaps the dictionary without relinking either child.
        /// </summary>
        internal PdfDictionary RebuildToolbar
        {
            get
            {
                return this.keywordsID;
            }
            set
            {
                this.keywordsID = value;
            }
        }

        /// <summary>
        /// Keeps the StreamResolver field and the namesToken entry in step; the setter is internal,
        /// so outside code can only read it.
        /// </summary>
        public StreamResolver ToggleDialog
        {
            get
            {
                return this.windowAvailable;
            }
            internal set
            {
                this.windowAvailable = value;
                PdfDictionary connectionList = this.keywordsID;
                GroupEditor groupEditor = AspectSettings.namesToken;
                PdfDictionary searchFile;
                if (this.windowAvailable != null)
                {
                    searchFile = this.windowAvailable.SearchFile;
                }
                else
                {
                    searchFile = null;
                }
                connectionList[groupEditor] = searchFile;
            }
        }

        /// <summary>
        /// Keeps the BitmapType field and the childSyncObject entry in step; null stores null.
        /// </summary>
        public BitmapType ToggleAssistant
        {
            get
            {
                return this.firstCategory;
            }
            internal set
            {
                this.firstCategory = value;
                PdfDictionary connectionList = this.keywordsID;
                GroupEditor groupEditor = AspectSettings.childSyncObject;
                PdfDictionary searchFile;
                if (this.firstCategory != null)
                {
                    searchFile = this.firstCategory.ExtractControl;
                }
                else
                {
                    searchFile = null;
                }
                connectionList[groupEditor] = searchFile;
            }
        }
    }
    /// <summary>
    /// Holds five double fields with internal access and no methods.
    /// </summary>
    class MethodResolver
    {
        internal double keywordsID;
        internal double windowAvailable;
        internal double firstCategory;
        internal double lastHandler;
        internal double previousLock;
    }
}
