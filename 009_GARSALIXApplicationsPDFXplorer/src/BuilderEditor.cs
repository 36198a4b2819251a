/*
 * Keeps a tree of PDF dictionaries, called levels, whose root is stored under keywordsSet in a
 * host dictionary and whose top-level array sits under the root's categoryCache entry. Each level
 * holds its children in a filterToken array and points to its parent through userDataInitialized.
 * ExitProject merges an AssemblyInvoker's level chain into the tree, and CheckBookmark unlinks it
 * again. ResolvePane rebuilds the DialogScope collection from the tree, ties each device to a
 * matching ClientSerializer ExitTemplate owner, and then marks the whole tree through JoinStub.
 * The FormatTextFile overloads import values from a path or stream in one of three formats picked
 * by PluginAttribute, and the PublishReference overloads export in three formats. OpenOutline and
 * EnableWindow reset the tree to an empty root.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{

    public partial class BuilderEditor
    {

        private bool disableSort = false;
        /// <summary>
        /// Created empty by the constructor and exposed read/write through DeployEditor; a setter
        /// can replace it with any dictionary, including null.
        /// </summary>
        private Dictionary<string, object> nameAvailable = null;
        /// <summary>
        /// Starts as a new FormLayout and can only be replaced with a non-null value through
        /// LoadOutline.
        /// </summary>
        private FormLayout layoutFirst = null;
        /// <summary>
        /// Root dictionary of the level tree, not the dictionary passed to the constructor; its
        /// categoryCache entry holds the top-level level array that every tree walk here starts
        /// from.
        /// </summary>
        private PdfDictionary parent = null;
        private ClientSerializer iocontext = null;
        /// <summary>
        /// Collection of AssemblyInvoker entries addressable by name and by index; ResolvePane
        /// refills it from the tree and OpenOutline empties it.
        /// </summary>
        private DialogScope samples = null;
        private ImageSet imageSet = null;

        internal BuilderEditor(ClientSerializer iocontext,
            PdfDictionary parent)
        {
            this.iocontext = iocontext;
            // The constructor parameter shadows the field, so this reads the existing root from
            // the host dictionary; the as cast yields null when the entry is missing or is not a
            // dictionary.
            this.parent =
                parent[AspectSettings.keywordsSet] as
                PdfDictionary;
            // With no usable root, a fresh ReferenceManager with an empty categoryCache array is
            // created and written back into the host dictionary, so later reads of keywordsSet
            // find this same object.
            if (this.parent == null)
            {
                this.parent = new ReferenceManager();
                this.parent[AspectSettings.categoryCache] =
                    new PdfArray();
                parent[AspectSettings.keywordsSet] = this.parent;
            }
            // Both helpers receive this editor so they can reach back into it; they are built
            // after the root is settled.
            this.samples = new DialogScope(this);
            this.imageSet = new ImageSet(this);
            this.nameAvailable = new Dictionary<string, object>();
            this.layoutFirst = new FormLayout();
        }//BuilderEditor()

        internal bool DeleteDomain
        {
            get
            {
                return this.disableSort;
            }
            set
            {
                this.disableSort = value;
            }
        }//DeleteDomain

        internal Dictionary<string, object> DeployEditor
        {
            get
            {
                return this.nameAvailable;
            }
            set
            {
                this.nameAvailable = value;
            }
        }//DeployEditor

        public FormLayout LoadOutline
        {
            get
            {
                return this.layoutFirst;
            }
            set
            {
                // Rejecting null keeps layoutFirst non-null for the life of the editor, because
                // the constructor also starts it with an instance.
                if (value == null)
                    throw new ArgumentNullException
                        (LineManager.ExtractControl(30972));
                this.layoutFirst = value;
            }
        }//LoadOutline

        public PdfDictionary ToggleBitmap
        {
            get
            {
                return this.parent;
            }
            // Replacing the root only changes the field; the keywordsSet entry in the host
            // dictionary keeps pointing at whatever it held before.
            internal set
            {
                this.parent = value;
            }
        }//ToggleBitmap

        internal ClientSerializer IncreaseXmlFile
        {
            get
            {
                return this.iocontext;
            }
        }//IncreaseXmlFile

        public DialogScope OpenNetwork
        {
            get
            {
                return this.samples;
            }
        }//OpenNetwork

        public ImageSet ListActivity
        {
            get
            {
                return this.imageSet;
            }
        }//ListActivity

        public bool AttachView
        {
            get
            {
                // Reads the windowID entry through SelectFile, passing a flag computed from a
                // QueueHelper lookup; the setter below always stores a new PdfBoolean, replacing
                // any earlier object under that key.
                return this.parent.SelectFile
                    (AspectSettings.windowID, QueueHelper.SearchFile(20009) != 0);
            }
            set
            {
                this.parent[AspectSettings.windowID] =
                    new PdfBoolean(value);
            }
        }//AttachView

        /// <summary>
        /// Adds source under name. If the collection already has an invoker under that name,
        /// source's devices are appended to it; otherwise source's level chain is merged into the
        /// tree, reusing existing levels that have the same name.
        /// </summary>
        internal void ExitProject
            (AssemblyInvoker source, string name)
        {
            // An existing invoker under the same name means the tree already holds its levels, so
            // only the devices are combined.
            if (this.samples[name] != null)
            {
                AssemblyInvoker sample2 =
                    this.samples[name];
                // NavigateStub is called on both invokers before any device moves between them.
                sample2.NavigateStub();
                source.NavigateStub();
                for (int i = QueueHelper.SearchFile(20013); i <
                    source.UncheckDevice.Count;
                    i += QueueHelper.SearchFile(20017))
                {
                    // Each device's UnregisterActivator link is cleared before it is appended to
                    // the existing invoker; the devices stay in source's own UncheckDevice list as
                    // well.
                    source.UncheckDevice[i].
                        UnregisterActivator = null;
                    sample2.UncheckDevice.Add(
                        source.UncheckDevice[i]);
                }
            }
            else
            {
                // Deepest existing level matched so far; stays null while nothing has matched, and
                // then becomes the parent of the first unmatched level.
                PdfDictionary finalSample = null;
                // Array being searched at the current depth: it starts as the top-level array and
                // moves into the matched level's filterToken children after each match.
                PdfArray toLevel =
                    this.parent[AspectSettings.categoryCache]
                        as PdfArray;
                // Levels of source's chain, walked in order so that each entry is searched for one
                // depth below the previous match.
                List<PdfDictionary>
                    levels = source.CheckDialog;
                // The merge happens only when ConnectAction on the top-level array, given the
                // chain's first level, returns the looked-up value.
                if (toLevel.
                    ConnectAction(levels[QueueHelper.SearchFile(20021)]) == QueueHelper.SearchFile(20025))
                {
                    for (int i = QueueHelper.SearchFile(20029); i <
                        levels.Count; i += QueueHelper.SearchFile(20061))
                    {
                        bool find = QueueHelper.SearchFile(20033) != 0;
                        // Levels are compared by the string read through BuildEmulator with an
                        // empty default, so two unnamed levels compare equal.
                        string theTo = levels[i].BuildEmulator
                            (LineManager.ExtractControl
                                (24365), "");
                        // Linear scan of the current array; entries that are not dictionaries are
                        // skipped, and the first level with an equal name wins.
                        for (int j = QueueHelper.SearchFile(20037); j < toLevel.JoinTextFile;
                            j += QueueHelper.SearchFile(20045))
                        {
                            PdfDictionary level =
                                toLevel[j]
                                    as PdfDictionary;
                            if (level != null)
                            {
                                string fromLevel =
                                    level.BuildEmulator
                                        (LineManager.
                                            ExtractControl
                                            (24365), "");
                                if (fromLevel == theTo)
                                {
                                    find = QueueHelper.SearchFile(20041) != 0;
                                    finalSample = level;
                                    // Descend into the matched level's children; this becomes null
                                    // when the matched level has no filterToken array.
                                    toLevel = finalSample[
                                        AspectSettings.filterToken] as
                                        PdfArray;
                                    break;
                                }//if
                            }//if
                        }//for j
                        if (find)
                        {
                            // When the index test against levels.Count holds, the chain's level
                            // duplicates an existing one, so its children are moved under the
                            // existing level rather than adding a second copy.
                            if (i + QueueHelper.SearchFile(20049) == levels.Count)
                            {
                                PdfDictionary
                                    matchLevel = ConditionLayout.
                                    DeleteDomain
                                    (finalSample);
                                PdfDictionary
                                    matchValue =
                                    ConditionLayout.
                                    DeleteDomain
                                        (levels
                                            [i]);
                                PdfArray fromList =
                                    finalSample[
                                            AspectSettings.filterToken]
                                        as
                                        PdfArray;
                                PdfArray toList =
                                    levels[i]
                                            [
                                                AspectSettings.
                                                    filterToken]
                                        as
                                        PdfArray;
                                // Each child is appended to the existing level's children array
                                // and its back-link is repointed at that existing level, so later
                                // upward walks such as CheckBookmark reach the level that is
                                // really in the tree.
                                for (int j = QueueHelper.SearchFile(20053);
                                    j < toList.JoinTextFile;
                                    j += QueueHelper.SearchFile(20057))
                                {
                                    PdfDictionary value =
                                        toList[j]
                                            as PdfDictionary;
                                    fromList.CheckDeployment(
                                        value);
                                    value[
                                            AspectSettings
                                                .userDataInitialized] =
                                        finalSample;
                                }//for j
                            }
                            else
                            {
                                // A matched level with no children array leaves nowhere to
                                // descend, so the merge stops and nothing more of the chain is
                                // added.
                                if (toLevel == null)
                                    break;
                            }
                        }//find
                        else
                        {
                            // First unmatched level: it is attached under the deepest match, or
                            // gets a null back-link when nothing matched, and is appended with its
                            // own subtree to the array being searched. For example, if the tree
                            // has A whose children hold B and the chain is A then X, A matches, X
                            // is not found among A's children, so X gets A as parent and ends up
                            // beside B.
                            if (finalSample != null)
                            {
                                levels[i][
                                        AspectSettings
                                            .userDataInitialized] =
                                    finalSample;
                            }
                            else
                            {
                                levels[i][
                                        AspectSettings
                                            .userDataInitialized] =
                                    null;
                            }
                            toLevel.CheckDeployment(
                                levels[i]);
                            // The rest of the chain already hangs below this appended level, so
                            // the walk ends here.
                            break;
                        }//not find
                    }//i
                }//if
            }//else
        }//ExitProject()

        /// <summary>
        /// Removes sample's bottom level from the tree and climbs through userDataInitialized
        /// back-links, removing each ancestor that the removal leaves with no more than the
        /// looked-up number of children.
        /// </summary>
        internal void CheckBookmark(AssemblyInvoker sample)
        {
            // GenerateRegistry is the starting level; its userDataInitialized entry gives its
            // parent.
            PdfDictionary currentLevel = sample.GenerateRegistry;
            PdfDictionary nextLevel =
                currentLevel[AspectSettings.userDataInitialized] as
                PdfDictionary;
            while (nextLevel != null)
            {
                PdfArray list =
                    nextLevel[AspectSettings.filterToken] as
                    PdfArray;
                // Only a parent with a filterToken children array is detached from here; a parent
                // without one, such as a root that keeps its children under categoryCache, ends
                // the climb and leaves the removal to the top-level step below.
                if (list != null)
                {
                    // The back-link is cleared before ExitIcon is called on the parent's children
                    // array, so the detached level no longer points into the tree.
                    currentLevel[AspectSettings.
                            userDataInitialized] =
                        null;
                    list.ExitIcon(currentLevel);
                    // A parent still holding more children than the looked-up bound must stay, so
                    // currentLevel is set to null to skip the top-level removal and the climb
                    // ends.
                    if (list.JoinTextFile > QueueHelper.SearchFile(20065))
                    {
                        currentLevel = null;
                        break;
                    }
                    // The parent has become removable, so it is the next level to detach and its
                    // own parent is read.
                    currentLevel = nextLevel;
                    nextLevel =
                        currentLevel[
                                AspectSettings
                                    .userDataInitialized] as
                            PdfDictionary;
                }//if
                else
                {
                    break;
                }//else
            }//while
            // Reached when the climb stopped at a level whose parent has no children array; that
            // level is detached from the top-level categoryCache array instead.
            if (currentLevel != null)
            {
                PdfArray infoTo =
                    this.ToggleBitmap[AspectSettings.categoryCache] as PdfArray;
                infoTo.ExitIcon(currentLevel);
            }//if
        }//CheckBookmark()

        /// <summary>
        /// Rebuilds the invoker collection from the tree, links each invoker back to this editor,
        /// ties devices to ExitTemplate owners, and finally marks every level through JoinStub with
        /// a new random stamp.
        /// </summary>
        internal void ResolvePane()
        {
            if (this.parent == null)
                return;
            // The collection is emptied first, so invokers whose levels are gone from the tree do
            // not survive the rebuild.
            this.samples.Clear();
            PdfArray infoFrom =
                this.parent[AspectSettings.categoryCache] as
                PdfArray;
            // Walks the top-level array from the end downward, so removing a non-dictionary entry
            // with DisposeDockingPane does not shift entries that are still to be visited.
            for (int i = infoFrom.JoinTextFile - QueueHelper.SearchFile(20069);
                (i < QueueHelper.SearchFile(20081) ? 1 : 0) == QueueHelper.SearchFile(20085);
                i -= QueueHelper.SearchFile(20077))
            {
                PdfDictionary level =
                    infoFrom[i] as PdfDictionary;
                if (level != null)
                {
                    // Top-level levels get the root as their parent, which lets CheckBookmark's
                    // upward climb reach the root.
                    level[AspectSettings.userDataInitialized] =
                        this.parent;
                    level.NavigateStub = QueueHelper.SearchFile(20073) != 0;
                }//if
                else
                {
                    infoFrom.DisposeDockingPane(i);
                }//else
            }//for
            // ConditionLayout.BuildFile fills the emptied collection from the cleaned top-level
            // array.
            ConditionLayout.BuildFile(infoFrom,
                this.samples, QueueHelper.SearchFile(20089) != 0);
            for (int i = QueueHelper.SearchFile(20093); i < this.samples.Count; i += QueueHelper.SearchFile(20157))
            {
                AssemblyInvoker sample2 = this.samples[i];
                // Each invoker gets this editor as its DisableAddin owner.
                sample2.DisableAddin = this;
                for (int j = QueueHelper.SearchFile(20097);
                    j < sample2.UncheckDevice.Count; j += QueueHelper.SearchFile(20153))
                {
                    // Starts at a looked-up sentinel and is overwritten with an owner index k when
                    // that owner's rootName array refers to the device.
                    int find = QueueHelper.SearchFile(20101);
                    for (int k = QueueHelper.SearchFile(20105); k <
                        this.iocontext.ExitTemplate.
                            Count; k += QueueHelper.SearchFile(20141))
                    {
                        // Each owner's root entry may be a PdfArray or a ObjectReference; a
                        // ObjectReference is resolved through OrderTreeNode first.
                        PdfDictionary level =
                            this.iocontext.ExitTemplate[k].
                                GenerateView;
                        // The rootName entry is used directly when it is an array; otherwise an
                        // ObjectReference is resolved below, and any other value leaves temp null
                        // so the owner is skipped.
                        PdfArray temp =
                            level[AspectSettings.rootName] as
                            PdfArray;
                        if (temp == null)
                        {
                            ObjectReference node =
                                level[AspectSettings.rootName]
                                    as ObjectReference;
                            if (node != null)
                            {
                                temp =
                                    this.iocontext.
                                        LoadConnection.
                                        CopyProcess.
                                        OrderTreeNode(node,
                                            this.iocontext.
                                                LoadConnection.
                                                CopyProcess.
                                                GenerateView,
                                            QueueHelper.SearchFile(20109) != 0,
                                            "") as
                                        PdfArray;
                            }//if
                        }//if
                        if (temp != null)
                        {
                            // First try: ConnectAction on the owner's array with the device's
                            // BuildAssistant object itself.
                            if (
                                (temp.ConnectAction
                                     (sample2.UncheckDevice
                                         [j].BuildAssistant) ==
                                 QueueHelper.SearchFile(20113)
                                    ? 1
                                    : 0) == QueueHelper.SearchFile(20117))
                            {
                                find = k;
                            }//if
                            else
                            {
                                // Fallback match by reference identity: when the device's
                                // BuildAssistant is a ReferenceManager, each ObjectReference in
                                // the array is compared through BatchBuildEditor against the
                                // activator's BatchBuildPciture.
                                ReferenceManager
                                    activator =
                                    sample2.UncheckDevice
                                            [j]
                                        .BuildAssistant as
                                        ReferenceManager;
                                if (activator != null)
                                {
                                    ObjectReference node =
                                        null;
                                    // The scan does not stop at a hit; every hit assigns the same
                                    // k, so the outcome is identical.
                                    for (int l = QueueHelper.SearchFile(20121);
                                        l <
                                        temp.JoinTextFile;
                                        l += QueueHelper.SearchFile(20129))
                                    {
                                        node =
                                            temp[l]
                                                as
                                                ObjectReference;
                                        if (
                                            (byte) (
                                             node ==
                                             null ? QueueHelper.SearchFile(20125) :
                                             node.BatchBuildEditor ==
                                             activator.
                                                 BatchBuildPciture
                                             ? 1
                                             : 0) != 0)
                                        {
                                            find = k;
                                        }//if
                                    }//for l
                                }//if
                            }//else
                            // Once find passes this test, the owner scan breaks, so later
                            // ExitTemplate entries are not checked for this device.
                            if (
                                (find == QueueHelper.SearchFile(20133)
                                    ? 1
                                    : 0) == QueueHelper.SearchFile(20137))
                            {
                                break;
                            }//if
                        }//if
                    }//for k
                    // When find passes the index test, the invoker is handed to that owner's
                    // ClearFile through DeleteDomain and the device records the owner in
                    // ViewToolbox.
                    if (
                        (find <
                         QueueHelper.SearchFile(20145)
                            ? 1
                            : 0) == QueueHelper.SearchFile(20149))
                    {
                        this.iocontext.ExitTemplate[find].
                            ClearFile.
                            DeleteDomain(
                                sample2);
                        sample2.UncheckDevice[j].
                                ViewToolbox =
                            this.iocontext.
                                ExitTemplate[find];
                    }//if
                }//for j
            }//for i
            // Read again from the root after the cleanup above; the loops in between did not
            // replace the array object.
            infoFrom = this.parent[AspectSettings.categoryCache] as
                PdfArray;
            // One visited map is shared across the whole recursive JoinStub walk.
            Dictionary<PdfDictionary, bool>
                log = new Dictionary<PdfDictionary, bool>();
            // A new Random supplies the stamp that JoinStub passes to every SaveSymbol call in
            // this pass.
            Random rand = new Random();
            JoinStub(infoFrom, QueueHelper.SearchFile(20161) != 0, log, rand.Next());
        }//ResolvePane()

        /// <summary>
        /// Throws away the current tree: the collection is emptied, and a new root with an empty
        /// categoryCache array is stored under keywordsSet in iocontext.LoadConnection's
        /// DisconnectBitmap dictionary.
        /// </summary>
        internal void OpenOutline()
        {
            this.samples.Clear();
            this.parent = new ReferenceManager();
            this.parent[AspectSettings.categoryCache] =
                new PdfArray();
            this.iocontext.LoadConnection.DisconnectBitmap
                [AspectSettings.keywordsSet] = this.parent;
        }//OpenOutline()

        /// <summary>
        /// Recursively sets NavigateStub to state on each level in list and below it, and on each
        /// level's previousNames dictionary and that dictionary's containerDisposed dictionary;
        /// those two also get SaveSymbol with the same state and stamp.
        /// </summary>
        internal void JoinStub(PdfArray list,
            bool state,
            Dictionary<PdfDictionary, bool> visited,
            int stamp)
        {
            for (int i = QueueHelper.SearchFile(20165); i < list.JoinTextFile;
                i += QueueHelper.SearchFile(20181))
            {
                PdfDictionary level =
                    list[i] as PdfDictionary;
                // The test consults visited before a level is processed, and the level is recorded
                // before its children are walked, so a dictionary reached again through another
                // array or a loop back up finds its entry already set.
                if (
                    (byte) (
                     level ==
                     null
                        ? QueueHelper.SearchFile(20173)
                        : (visited.ContainsKey(level)
                          ? 1
                          : 0) == QueueHelper.SearchFile(20169)
                          ? 1
                          : 0) != 0)
                {
                    level.NavigateStub =
                        state;
                    visited[level] =
                        QueueHelper.SearchFile(20177) != 0;
                    // Children are walked before this level's previousNames dictionary is handled,
                    // so the marking runs depth-first down the filterToken arrays.
                    PdfArray children =
                        level[AspectSettings.filterToken]
                            as PdfArray;
                    if (children != null)
                    {
                        JoinStub(children,
                            state,
                            visited,
                            stamp);
                    }//if
                    PdfDictionary value =
                        level[AspectSettings.previousNames]
                            as PdfDictionary;
                    // Levels without a previousNames dictionary are still marked and walked; only
                    // the extra dictionaries are skipped.
                    if (value != null)
                    {
                        value.NavigateStub =
                            state;
                        value.SaveSymbol(
                            state,
                            stamp);
                        PdfDictionary value2 =
                            value[
                                    AspectSettings
                                        .containerDisposed
                                ] as
                                PdfDictionary;
                        if (value2 != null)
                        {
                            value2.NavigateStub =
                                state;
                            value2.SaveSymbol(
                                state,
                                stamp);
                        }//if
                    }//if
                }//if
            }//for i
        }//JoinStub()

        public void FormatTextFile(string path,
            PluginAttribute format)
        {
            // The options argument is a looked-up integer cast to DialogResolver.
            FormatTextFile(path, format,
                (DialogResolver) QueueHelper.SearchFile(20185));
        }//FormatTextFile

        public void FormatTextFile
            (string path, PluginAttribute
                format,
                DialogResolver options)
        {
            System.IO.FileStream fileStream = null;
            try
            {
                // FileMode, FileAccess and FileShare are looked-up integers cast to the enums; the
                // finally block closes the stream whether the import succeeds or throws.
                fileStream = new
                    System.IO.FileStream(path,
                    (FileMode) QueueHelper.SearchFile(20189),
                    (FileAccess) QueueHelper.SearchFile(20193),
                    (FileShare) QueueHelper.SearchFile(20197));
                FormatTextFile(fileStream, format,
                    options);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (fileStream != null)
                    fileStream.Close();
            }//finally
        }//FormatTextFile()

        public void FormatTextFile(Stream stream,
            PluginAttribute format)
        {
            FormatTextFile(stream, format,
                (DialogResolver) QueueHelper.SearchFile(20201));
        }//FormatTextFile

        /// <summary>
        /// Chooses the import by comparing format with three looked-up values in separate if
        /// blocks; a format matching none of them reads nothing, and the stream is left open for
        /// the caller.
        /// </summary>
        public void FormatTextFile(Stream stream,
            PluginAttribute format,
            DialogResolver options)
        {
            if ((int) format
             == QueueHelper.SearchFile(20205))
            {
                // First format: a PartitionInvoker is read from the stream and applied through the
                // PartitionInvoker overload.
                PartitionInvoker box =
                    PartitionInvoker.LoadOutline(stream);
                FormatTextFile(box, options);
            }//if
            if ((int) format ==
                QueueHelper.SearchFile(20209))
            {
                // Second format: a DockingPaneInfo is read and applied through its own overload.
                DockingPaneInfo info =
                    DockingPaneInfo.ToggleBitmap(
                        stream);
                FormatTextFile(info, options);
            }//if
            if ((int) format ==
                QueueHelper.SearchFile(20213))
            {
                // Third format: the stream is parsed as XML by DisableOutline.
                this.DisableOutline(stream);
            }//if
        }//FormatTextFile

        /// <summary>
        /// Applies a parsed PartitionInvoker in two parts, each run only when its bit in options
        /// passes the masked comparison: invoker values first, then converters handed to
        /// ExitTemplate owners.
        /// </summary>
        internal void FormatTextFile(PartitionInvoker box,
            DialogResolver options)
        {
            if (((int) options &
                QueueHelper.SearchFile(20217)) == QueueHelper.SearchFile(20221))
            {
                for (int i = QueueHelper.SearchFile(20225); i < box.ToggleAssistant.Count; i += QueueHelper.SearchFile(20229))
                {
                    ViewAttribute sampleInfo =
                        box.ToggleAssistant[i];
                    // Values are matched to invokers by the name carried in ToggleBitmap; names
                    // with no invoker are skipped.
                    AssemblyInvoker sample2 =
                        this.samples[sampleInfo.ToggleBitmap];
                    if (sample2 != null)
                    {
                        // An exception from one invoker is discarded so the remaining values are
                        // still applied.
                        try
                        {
                            sample2.BuildDevice(sampleInfo);
                        }
                        catch { }
                    }//if
                }//for
            }//if
            if (((int) options &
                QueueHelper.SearchFile(20233)) == QueueHelper.SearchFile(20237))
            {
                for (int i = QueueHelper.SearchFile(20241); i < box.BuildFile.Count; i += QueueHelper.SearchFile(20257))
                {
                    AssistantConverter converter =
                        box.BuildFile[i];
                    // The owner index comes from the lastData entry, read through ToggleMemory
                    // with a looked-up default.
                    int index =
                        converter.BuildAssistant.ToggleMemory(
                            AspectSettings.lastData, QueueHelper.SearchFile(20245));
                    // Only an index below the ExitTemplate count is accepted for the upper bound;
                    // with three owners, index 2 is attached and index 3 is dropped, and the lower
                    // side is decided by the looked-up comparison.
                    if (
                        (byte)
                        (index <
                         QueueHelper.SearchFile(20249)
                            ? QueueHelper.SearchFile(20253)
                            : index <
                              this.iocontext.
                                  ExitTemplate.Count
                              ? 1
                              : 0) != 0)
                    {
                        // The index entry is removed before the converter is stored, so the
                        // attached converter no longer carries it; on export, IncreaseForm passes
                        // the owner's position to DeleteQueue.
                        converter.BuildAssistant[AspectSettings.
                                lastData] =
                            null;
                        this.iocontext.
                                ExitTemplate[index].
                            CheckServer.Add(converter);
                    }//if
                }//for
            }//if
        }//FormatTextFile()

        /// <summary>
        /// Same two-part import as the PartitionInvoker overload, but values come from the
        /// DeleteDomain list and converters are built from XML nodes.
        /// </summary>
        internal void FormatTextFile(DockingPaneInfo info,
            DialogResolver options)
        {
            if (((int) options &
                QueueHelper.SearchFile(20261)) == QueueHelper.SearchFile(20265))
            {
                ConnectionResolver list =
                    info.DeleteDomain;
                if (list != null)
                {
                    for (int i = QueueHelper.SearchFile(20269); i < list.Count; i += QueueHelper.SearchFile(20273))
                    {
                        // Invokers are matched by each item's ToggleDialog name; missing names are
                        // skipped, and a failing IncreaseForm call is discarded so later items
                        // continue.
                        AssemblyInvoker sample2 =
                            this.samples[
                                list[i].ToggleDialog];
                        if (sample2 != null)
                        {
                            try
                            {
                                sample2.IncreaseForm(list[i]);
                            }
                            catch { }
                        }//if
                    }//for
                }//if
            }//if
            if (((int) options &
                QueueHelper.SearchFile(20277)) == QueueHelper.SearchFile(20281))
            {
                List<GARSALIX.Components.PDF4NET.Core.Xml.XmlNode>
                    toXml = info.DeployEditor;
                if (toXml != null)
                {
                    // One XmlNameCache is shared by every SelectDeployment call in this loop.
                    GARSALIX.Components.PDF4NET.Core.Xml.XmlNameCache
                        nameCache =
                            new
                                GARSALIX.Components.PDF4NET.Core.Xml.
                                XmlNameCache();
                    for (int i = QueueHelper.SearchFile(20285); i < toXml.Count; i += QueueHelper.SearchFile(20301))
                    {
                        AssistantConverter converter =
                            AssistantConverter.SelectDeployment(
                                toXml[i],
                                nameCache);
                        int index =
                            converter.BuildAssistant.ToggleMemory(
                                AspectSettings.lastData, QueueHelper.SearchFile(20289));
                        // Same acceptance rule as the PartitionInvoker path: the index must be
                        // below the ExitTemplate count, and the lower side is decided by the
                        // looked-up comparison.
                        if (
                            (byte)
                            (index <
                             QueueHelper.SearchFile(20293)
                                ? QueueHelper.SearchFile(20297)
                                : index <
                                  this.iocontext.
                                      ExitTemplate.Count
                                  ? 1
                                  : 0) != 0)
                        {
                            converter.BuildAssistant[AspectSettings.
                                    lastData] =
                                null;
                            this.iocontext.
                                    ExitTemplate[index].
                                CheckServer.Add(converter);
                        }//if
                    }//for
                }//if
            }//if
        }//FormatTextFile()

        /// <summary>
        /// Loads XML from the stream and passes the root's child nodes to SortEmulator; a root
        /// element with any other name raises ArgumentException before any value is applied.
        /// </summary>
        private void DisableOutline
            (Stream stream)
        {
            GARSALIX.Components.PDF4NET.Core.Xml.XmlDocument xmlDoc =
                new GARSALIX.Components.PDF4NET.Core.Xml.XmlDocument();
            xmlDoc.Load(stream);
            if (xmlDoc.Root.Name.Value !=
                LineManager.ExtractControl(31003))
                throw new ArgumentException(LineManager.ExtractControl(31016));
            SortEmulator(xmlDoc.Root.ChildNodes);
        }//DisableOutline

        /// <summary>
        /// Applies XML elements to invokers: for each node it gathers the values, builds the full
        /// invoker name by walking ancestors up to the root element, applies the values, and
        /// recurses into child elements that are not value lists.
        /// </summary>
        private void SortEmulator(
            List<GARSALIX.Components.PDF4NET.Core.Xml.XmlNode>
                nodes)
        {
            // Name of the attribute that, when present on an ancestor, replaces that ancestor's
            // element name in the path.
            GARSALIX.Components.PDF4NET.Core.Xml.XmlName
                attributeName =
                    new
                        GARSALIX.Components.PDF4NET.Core.Xml.
                        XmlName(LineManager.ExtractControl
                        (31091));
            for (int index = QueueHelper.SearchFile(20305); index < nodes.Count;
                index += QueueHelper.SearchFile(20353))
            {
                // leaf starts from a looked-up value and flips when value child elements are
                // found; it decides whether the node's own name starts the path and whether
                // recursion happens.
                bool leaf = QueueHelper.SearchFile(20309) != 0;
                string value = nodes[index].Content;
                // Default value array sized by a lookup, holding the node's Content at a looked-up
                // index.
                string[] values = new string[QueueHelper.SearchFile(20313)];
                values[QueueHelper.SearchFile(20317)] = value;
                if (nodes[index].ChildNodes.Count >
                    QueueHelper.SearchFile(20321))
                {
                    // Child elements with the value element's local name are collected as a
                    // multi-value list; other children are ignored here.
                    List<string>
                        multiValues = new List<string>();
                    for (int j = QueueHelper.SearchFile(20325); j <
                        nodes[index].ChildNodes.Count;
                        j += QueueHelper.SearchFile(20329))
                    {
                        if (nodes[index].ChildNodes[j].
                                Name.LocalName == LineManager.ExtractControl(14719))
                        {
                            multiValues
                                .Add(nodes[index].
                                    ChildNodes[j].Content);
                        }//if
                    }//for j
                    // Only when at least the looked-up count of value elements was found do they
                    // replace the single Content value.
                    if (multiValues.Count > QueueHelper.SearchFile(20333))
                    {
                        values = multiValues.ToArray();
                        leaf = QueueHelper.SearchFile(20337) != 0;
                    }//if
                }//if
                GARSALIX.Components.PDF4NET.Core.Xml.XmlNode
                    node =
                        nodes[index].ParentNode;
                // The path begins with the node's own local name when leaf is true, and empty
                // otherwise, so it is then built from ancestors alone.
                string name = leaf
                    ? nodes[index].Name.LocalName
                    : "";
                // Climbs until the root element. Each ancestor adds its name attribute, or its
                // element name when that attribute is absent, in front of the path, with the
                // separator inserted whenever the path length passes the looked-up bound; for Age
                // under Person under the root, Person ends up in front of Age.
                while (
                    node.Name.Value !=
                    LineManager.ExtractControl(31003))
                {
                    if (name.Length > QueueHelper.SearchFile(20341))
                        name = LineManager.ExtractControl(26623) + name;
                    if (node.Attributes.ContainsKey(
                        attributeName))
                    {
                        name =
                            node.Attributes[
                                    attributeName]
                                + name;
                    }//if
                    else
                    {
                        name =
                            node.Name.Value +
                            name;
                    }//else
                    node = node.ParentNode;
                }//while
                // Nodes whose assembled name has no invoker are skipped, and an exception from
                // AllocateNode is discarded so the remaining nodes are still applied.
                AssemblyInvoker sample2 =
                    this.samples[name];
                if (sample2 != null)
                {
                    try
                    {
                        sample2.AllocateNode(values);
                    }
                    catch { }
                }//if
                // Recursion depends on the leaf flag together with a null check on ChildNodes, so
                // nested container elements are walked and their descendants get longer paths.
                if (
                    (byte)
                    (nodes[index].ChildNodes ==
                     null ? QueueHelper.SearchFile(20349) : (leaf
                        ? 1
                        : 0) == QueueHelper.SearchFile(20345) ? 1 : 0)
                    != 0)
                {
                    SortEmulator
                        (nodes[index].ChildNodes);
                }//if
            }//for
        }//SortEmulator()

        public void PublishReference(string path,
            PluginAttribute format,
            string id)
        {
            // The options argument is a looked-up integer cast to DialogResolver, as with the
            // FormatTextFile path overloads.
            PublishReference(path, format,
                id, (DialogResolver) QueueHelper.SearchFile(20357));
        }//PublishReference

        public void PublishReference(string path,
            PluginAttribute format,
            string id,
            DialogResolver options)
        {
            System.IO.FileStream
                fileStream = null;
            try
            {
                // File mode, access and share come from looked-up integers; the finally block
                // closes the stream even when the export throws.
                fileStream =
                    new
                        System.IO.FileStream(path,
                        (FileMode) QueueHelper.SearchFile(20361),
                        (FileAccess) QueueHelper.SearchFile(20365),
                        (FileShare) QueueHelper.SearchFile(20369));
                PublishReference(fileStream,
                    format, id,
                    options);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (fileStream != null)
                    fileStream.Close();
            }//finally
        }//PublishReference

        public void PublishReference
            (Stream stream,
                PluginAttribute format,
                string id)
        {
            PublishReference(stream, format,
                id, (DialogResolver) QueueHelper.SearchFile(20373));
        }//PublishReference

        /// <summary>
        /// Chooses the exporter by comparing format with three looked-up values: BatchBuildToolbar,
        /// IncreaseForm or NavigateAssembly; any other value writes nothing.
        /// </summary>
        public void PublishReference
            (Stream stream,
                PluginAttribute format,
                string id,
                DialogResolver options)
        {
            if ((int) format ==
                QueueHelper.SearchFile(20377))
            {
                BatchBuildToolbar(stream,
                    id,
                    options);
            }//if
            if ((int) format ==
                QueueHelper.SearchFile(20381))
            {
                IncreaseForm(stream, id,
                    options);
            }//if
            if ((int) format ==
                QueueHelper.SearchFile(20385))
            {
                NavigateAssembly(stream);
            }//if
        }//PublishReference

        /// <summary>
        /// Appends to target a trimmed copy of source: the copy keeps only currentFilter,
        /// propStoreCollection and recursively copied children. A level without currentFilter is
        /// dropped together with its whole subtree.
        /// </summary>
        private void BuildDevice
            (PdfArray target,
                PdfDictionary source)
        {
            PdfObject
                preference = source[AspectSettings.currentFilter];
            if (preference != null)
            {
                PdfDictionary
                    sample = new PdfDictionary();
                sample[AspectSettings.currentFilter] = preference;
                PdfArray
                    children =
                        source[AspectSettings.filterToken]
                            as PdfArray;
                if (children != null)
                {
                    // The copy gets its own children array, so the copied subtree shares no arrays
                    // with the source tree.
                    PdfArray
                        childCategory = new PdfArray();
                    sample[AspectSettings.filterToken] =
                        childCategory;
                    for (int i = QueueHelper.SearchFile(20469); i <
                        children.JoinTextFile; i += QueueHelper.SearchFile(20473))
                    {
                        PdfDictionary
                            child =
                                children[i] as
                                PdfDictionary;
                        BuildDevice(childCategory, child);
                    }//for i
                }//if
                if (source[AspectSettings.propStoreCollection] != null)
                {
                    sample[
                            AspectSettings.
                                propStoreCollection] =
                        source[
                            AspectSettings.propStoreCollection];
                }//if
                target.CheckDeployment(sample);
            }//if
        }//BuildDevice()

        /// <summary>
        /// Writes a UTF-8 XML document: a namespaced outer element, an element carrying id, an
        /// element carrying time and date attributes, and then, depending on bits in options, the
        /// level tree and the owners' converters.
        /// </summary>
        private void IncreaseForm
            (Stream stream, string id,
             DialogResolver options)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = Encoding.UTF8;
            // The writer is flushed at the end but never closed, so the stream stays open for the
            // caller to close.
            XmlWriter writer = XmlWriter.Create(stream, settings);
            writer.WriteStartDocument();
            writer.WriteStartElement("", LineManager.ExtractControl(31201), LineManager.ExtractControl(31210));
            writer.WriteAttributeString(LineManager.ExtractControl(31261), LineManager.ExtractControl(31210));
            writer.WriteStartElement(LineManager.ExtractControl(31272));
            writer.WriteAttributeString(LineManager.ExtractControl(31275), id);
            writer.WriteEndElement();
            writer.WriteStartElement(LineManager.ExtractControl(31284));
            // Time and date both come from TreeNodeAttribute.ToggleAssistant on
            // iocontext.GenerateView with looked-up arguments, and each is trimmed by Substring
            // with looked-up offsets before it is written.
            string time =
                TreeNodeAttribute.ToggleAssistant(iocontext.GenerateView, QueueHelper.SearchFile(20477), QueueHelper.SearchFile(20481));
            time = time.Substring(QueueHelper.SearchFile(20485), time.Length - QueueHelper.SearchFile(20489));
            writer.WriteAttributeString(LineManager.ExtractControl(31291), time);
            string date =
                TreeNodeAttribute.ToggleAssistant(iocontext.GenerateView, QueueHelper.SearchFile(20493), QueueHelper.SearchFile(20497));
            date = date.Substring(QueueHelper.SearchFile(20501), date.Length - QueueHelper.SearchFile(20505));
            writer.WriteAttributeString(LineManager.ExtractControl(31308), date);
            writer.WriteEndElement();
            // Level tree section: written only when its option bit passes, under an element whose
            // name is the one DisableOutline requires as its root.
            if (((int) options &
                QueueHelper.SearchFile(20509)) == QueueHelper.SearchFile(20513))
            {
                writer.WriteStartElement(LineManager.ExtractControl(31003));
                PdfArray infoFrom =
                    this.ToggleBitmap[AspectSettings.categoryCache] as PdfArray;
                if (infoFrom != null)
                {
                    for (int i = QueueHelper.SearchFile(20517); i < infoFrom.JoinTextFile; i += QueueHelper.SearchFile(20521))
                    {
                        PdfDictionary level =
                            infoFrom[i] as PdfDictionary;
                        SaveComponent(writer, level);
                    }//for
                }//if
                writer.WriteEndElement();
            }//if
            // Converter section: each owner's CheckServer converters write themselves, receiving
            // the owner's position s, so owners that appear earlier in ExitTemplate come first.
            if (((int) options &
                QueueHelper.SearchFile(20525)) == QueueHelper.SearchFile(20529))
            {
                writer.WriteStartElement(LineManager.ExtractControl(31325));
                for (int s = QueueHelper.SearchFile(20533); s < this.iocontext.
                        ExitTemplate.Count; s += QueueHelper.SearchFile(20545))
                {
                    FileLayout sample =
                        this.iocontext.ExitTemplate[s];
                    for (int i = QueueHelper.SearchFile(20537); i < sample.CheckServer.Count; i += QueueHelper.SearchFile(20541))
                    {
                        AssistantConverter converter =
                            sample.CheckServer[i];
                        converter.DeleteQueue(writer, s);
                    }//for
                }//for
                writer.WriteEndElement();
            }//if
            // Closes the outer element opened after WriteStartDocument.
            writer.WriteEndElement();
            writer.Flush();
        }//IncreaseForm

        /// <summary>
        /// Writes one level and its subtree as nested elements of a single fixed element name, with
        /// the level's name as an attribute; children come first, then the values.
        /// </summary>
        private void SaveComponent
            (XmlWriter writer,
                PdfDictionary level)
        {
            string name =
                level.BuildEmulator(LineManager.ExtractControl(24365), "");
            string value =
                level.BuildEmulator(LineManager.ExtractControl(24807), "");
            PdfArray values =
                level[
                        AspectSettings
                            .propStoreCollection] as
                    PdfArray;
            PdfArray children =
                level[AspectSettings.filterToken] as
                PdfArray;
            // When name is empty, the level is written only if it has a children array; with a
            // name, the looked-up value decides.
            if ((byte)
                (name != "" ? QueueHelper.SearchFile(20549) : children != null ? 1 : 0) != 0)
            {
                writer.
                    WriteStartElement(LineManager.ExtractControl(31338));
                writer.WriteAttributeString(LineManager.ExtractControl(25531),
                    name);
                if (children != null)
                {
                    for (int i = QueueHelper.SearchFile(20553); i < children.JoinTextFile; i += QueueHelper.SearchFile(20557))
                    {
                        PdfDictionary child =
                            children[i] as PdfDictionary;
                        SaveComponent(writer, child);
                    }//for i
                }//if
                // A propStoreCollection array takes precedence over the single value string: each
                // entry becomes its own value element via ToString.
                if (values != null)
                {
                    for (int i = QueueHelper.SearchFile(20561); i < values.JoinTextFile; i += QueueHelper.SearchFile(20565))
                    {
                        writer.WriteStartElement(LineManager.ExtractControl(14719));
                        writer.
                            WriteString(values[i].ToString());
                        writer.WriteEndElement();
                    }//for
                }//if
                else if (value != "")
                {
                    writer.
                        WriteStartElement(LineManager.ExtractControl(14719));
                    // A value starting with the looked-up prefix has leading characters removed by
                    // a looked-up count and is then converted by ToolboxSettings.BuildFile before
                    // it is written.
                    if (value.StartsWith(LineManager.ExtractControl(2002)))
                    {
                        value = value.Substring(QueueHelper.SearchFile(20569));
                        value =
                            ToolboxSettings.BuildFile(value);
                    }//if
                    writer.WriteString(value);
                    writer.WriteEndElement();
                }//if
                writer.
                WriteEndElement();
            }//if
        }//SaveComponent

        /// <summary>
        /// Writes the level tree as UTF-8 XML whose root element carries the name DisableOutline
        /// checks for, with a namespace declaration attribute; as with IncreaseForm, the writer is
        /// flushed and the stream left open.
        /// </summary>
        private void NavigateAssembly(Stream stream)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = Encoding.UTF8;
            XmlWriter writer = XmlWriter.Create(stream, settings);
            writer.WriteStartDocument();
            writer.
                WriteStartElement(LineManager.ExtractControl(31003));
            writer.
                WriteAttributeString(LineManager.ExtractControl(31201), LineManager.ExtractControl(31349), LineManager.ExtractControl(31408));
            PdfArray infoFrom =
                this.ToggleBitmap[AspectSettings.categoryCache] as PdfArray;
            if (infoFrom != null)
            {
                for (int i = QueueHelper.SearchFile(20573); i < infoFrom.JoinTextFile; i += QueueHelper.SearchFile(20577))
                {
                    PdfDictionary level =
                        infoFrom[i] as PdfDictionary;
                    this.UncheckTextFile(writer, level);
                }//for i
            }//if
            writer.WriteEndElement();
            writer.Flush();
        }//NavigateAssembly()

        /// <summary>
        /// Writes one named level as an element whose name comes from AllocateNode; unnamed levels
        /// are skipped along with their children. Unlike SaveComponent, a single value is written
        /// as text directly in the element.
        /// </summary>
        private void UncheckTextFile
            (XmlWriter writer, PdfDictionary level)
        {
            string name =
                level.BuildEmulator(LineManager.ExtractControl(24365), "");
            string value =
                level.BuildEmulator(LineManager.ExtractControl(24807), "");
            PdfArray values =
                level[
                        AspectSettings
                            .propStoreCollection] as
                    PdfArray;
            PdfArray children =
                level[AspectSettings.filterToken] as
                PdfArray;
            if (name != "")
            {
                // AllocateNode maps the level name to the element name; a different result means
                // the real name travels in a namespaced attribute instead.
                string parentName =
                    this.AllocateNode(name);
                if (parentName != name)
                {
                    // An empty mapped name falls back to the fixed element name, again keeping the
                    // real name in the attribute.
                    if (parentName == "")
                    {
                        writer.WriteStartElement(LineManager.ExtractControl(31338));
                        writer.WriteAttributeString(LineManager.ExtractControl(31291),
                            LineManager.ExtractControl(31408), name);
                    }//if
                    else
                    {
                        writer.WriteStartElement(parentName);
                        writer.WriteAttributeString(LineManager.ExtractControl(31291),
                           LineManager.ExtractControl(31408), name);
                    }//else
                }//if
                else
                {
                    writer.WriteStartElement(name);
                }//else
                if (children != null)
                {
                    for (int i = QueueHelper.SearchFile(20581); i < children.JoinTextFile; i += QueueHelper.SearchFile(20585))
                    {
                        PdfDictionary child =
                            children[i] as PdfDictionary;
                        UncheckTextFile(writer, child);
                    }//for i
                }//if
                if (values != null)
                {
                    for (int i = QueueHelper.SearchFile(20589); i < values.JoinTextFile; i += QueueHelper.SearchFile(20593))
                    {
                        writer.WriteStartElement(LineManager.ExtractControl(14719));
                        writer.
                            WriteString(values[i].ToString());
                        writer.WriteEndElement();
                    }//for
                }//if
                else if (value != "")
                {
                    // The same prefix stripping and BuildFile conversion as in SaveComponent, so
                    // both exporters write such values identically.
                    if (value.StartsWith(LineManager.ExtractControl(2002)))
                    {
                        value = value.Substring(QueueHelper.SearchFile(20597));
                        value =
                            ToolboxSettings.BuildFile(value);
                    }//if
                    writer.WriteString(value);
                }//if
                writer.WriteEndElement();
            }//if
        }//UncheckTextFile

        /// <summary>
        /// Calls PublishSolution on every ExitTemplate owner with a looked-up flag, and only then
        /// discards the tree through OpenOutline, so the owners run while the old tree still
        /// exists.
        /// </summary>
        public void EnableWindow()
        {
            bool sort = QueueHelper.SearchFile(20617) != 0;
            for (int i = QueueHelper.SearchFile(20621); i < this.iocontext.ExitTemplate.Count; i += QueueHelper.SearchFile(20625))
            {
                this.iocontext.ExitTemplate[i].PublishSolution
                    (sort);
            }//for i
            this.OpenOutline();
        }//EnableWindow

        public void SearchLine(AssemblyInvoker sample)
        {
            // Passes a null context to the full overload.
            SearchLine(sample, null);
        }//SearchLine

        public void SearchLine(AssemblyInvoker sample,
             ConnectionContext context)
        {
            // Calls InsertActivity on each device from last to first, so the indices still to be
            // visited stay valid if a call shrinks the list.
            for (int i = sample.UncheckDevice.Count - QueueHelper.SearchFile(20629);
                (i < QueueHelper.SearchFile(20637) ? 1 : 0) == QueueHelper.SearchFile(20641);
                i -= QueueHelper.SearchFile(20633))
            {
                sample.UncheckDevice[i].InsertActivity(context);
            }//for i
        }//SearchLine

    }//end BuilderEditor

}//end namespace
