using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Coordinates the content element categories and the panels that display their items.
    /// </summary>
    public class ConnectionToken : System.ComponentModel.Component
    {
        #region fields 
        // Counter used to assign item identifiers
        int keywordsID;

        /// <summary>
        /// Collection of all the located match item. 
        /// </summary>
        ReferenceEditor windowAvailable;

        // Worker thread to populate the list of items
        AspectSerializer firstCategory;

        // Dictionary used so that the items are only populated once, when the category is clicked the first time
        Dictionary<FileLayout, TreeNodeList> lastHandler = new Dictionary<FileLayout, TreeNodeList>();

        Dictionary<AssistantConverter, TreeNodeList> previousLock = new Dictionary<AssistantConverter, TreeNodeList>();

        // The panels attached to this component
        DeploymentAttribute firstPropStore;

        // The categories collection
        ControlCollection linePosition;
        #endregion

        #region properties 
        // The current matched items

        ClientSerializer uriSet;
        bool urlCollection;

        /// <summary>
        /// Returns the <see cref="ConnectionToken" />
        /// current matched items
        /// </summary>
        /// <value>
        /// <see cref="ClientSerializer" />
        /// </value>
        internal ClientSerializer ToggleBitmap { get => uriSet; }
        /// <summary>
        /// The panels selector
        /// </summary>
        public DeploymentAttribute IncreaseXmlFile { get => firstPropStore; }

        /// <summary>
        /// The categories collection
        /// </summary>
        public ControlCollection OpenNetwork { get => linePosition; }

        // Set once the component has been disposed
        bool urlLength = false;
        #endregion

        #region methods . 
        /// <summary>
        /// Called when [items changed].
        /// </summary>
        /// <param name="keywordsID">The matched items.</param>
        public void ListActivity(ClientSerializer keywordsID)
        {
            if (urlCollection == false)
            {
                firstCategory = new AspectSerializer();
                // The worker is created lazily on the first item set, so a component that never
                // receives items never starts one. Both callbacks are attached before any work can
                // be queued.
                firstCategory.urlCollection += new System.Threading.SendOrPostCallback(FindStubList);
                firstCategory.urlLength += new System.Threading.SendOrPostCallback(FormatTextFile);
                urlCollection = true;
            }
                
            linePosition.ToggleDialog = true;
            linePosition.Clear();
            linePosition.ToggleDialog = false;

            uriSet = keywordsID;

            // While this flag is set, each Add raises an InsertCommand through DisableOutline.
            // That handler inserts into ExitTemplate only when the category is absent, so
            // re-adding categories taken from ExitTemplate never duplicates them.
            linePosition.RebuildToolbar = true;

            for (int i = 0; i < uriSet.ExitTemplate.Count; i++)
            {
                linePosition.Add(new StubContext(uriSet.ExitTemplate[i]));
            }
            linePosition.RebuildToolbar = false;

            // Update each provider list.
            for (int i = 0; i < firstPropStore.Count; i++)
            {
                // The panels are told only after the category collection has been rebuilt, so they
                // see the new categories.
                firstPropStore[i].UnregisterSymbol();
            }
        }
        /// <summary>
        /// Called when [items changed].
        /// </summary>
        public void AttachView()
        {
            for (int i = 0; i < firstPropStore.Count; i++)
            {
                // The panels are reset before the caches are dropped, so none of them reads data
                // that is about to be cleared.
                firstPropStore[i].ReduceTemplate();
            }
            // Clear all the collected data.

            lastHandler.Clear();

            // Empties the finished results as well as the pending-work cache cleared above, so
            // nothing from the previous item set can be returned later.
            windowAvailable.BuildFile();

            linePosition.ToggleDialog = true;
            linePosition.Clear();
            linePosition.ToggleDialog = false;

            uriSet = null;
        }

        /// <summary>
        /// Exports the items.
        /// </summary>
        /// <param name="keywordsID">The destination file.</param>
        public void ExitProject(string keywordsID)
        {
            uriSet.UncheckDevice(keywordsID);
        }

        /// <summary>
        /// Exports the item.
        /// </summary>
        /// <param name="keywordsID">The destination stream.</param>
        public void ExitProject(System.IO.Stream keywordsID)
        {
            uriSet.UncheckDevice(keywordsID);
        }

        /// <summary>
        /// Returns the next item identifier.
        /// </summary>
        /// <returns></returns>
        internal int CheckBookmark()
        {
            // Pre-increment, so the first identifier handed out is 1. InsertItem treats 0 as "not
            // yet assigned".
            return ++keywordsID;
        }

        /// <summary>
        /// Takes the of items with matches.
        /// </summary>
        /// <param name="keywordsID">The event data.</param>
        /// <param name="windowAvailable">The category.</param>
        internal ImageScope ResolvePane(FunctionEventArgs keywordsID, FileLayout windowAvailable)
        {
            // Finished results come first. A null here means the category has either never been
            // fetched or is still being filled by the worker.
            ImageScope eventArgs = this.windowAvailable.ToggleDialog(windowAvailable);

            if (eventArgs == null)
            {
                // A pending entry means the worker is already filling this category, so the same
                // result object is returned instead of queuing a second job.
                if (lastHandler.ContainsKey(windowAvailable) == false)
                {
                    // The result list keeps two slots per item, at 2*i and 2*i+1. For 3 items it
                    // holds 6 entries, and the second slot of each pair is only filled for
                    // TextFileProvider items.
                    eventArgs = new ImageScope(new StubProvider(), windowAvailable.CheckServer.Count);


                    for (int i = 0; i < windowAvailable.CheckServer.Count; i++)
                    {
                        eventArgs.ToggleAssistant.Add(new StubProvider());
                        StubProvider navHistObject = windowAvailable.CheckServer[i] is TextFileProvider ? new StubProvider() : null;
                        eventArgs.ToggleAssistant.Add(navHistObject);
                    }
                    TreeNodeList workerThreadArgs = new TreeNodeList(keywordsID.QuoteMenuItem, windowAvailable, null, eventArgs);

                    // The job is registered before it is queued. This way a callback from the
                    // worker can always find and remove it.
                    lastHandler.Add(windowAvailable, workerThreadArgs);

                    firstCategory.DeployEditor(workerThreadArgs);
                }
                else
                    eventArgs = lastHandler[windowAvailable].LoadOutline;
            }
            return eventArgs;
        }

        /// <summary>
        /// Populates the items of a single category entry in the worker thread.
        /// </summary>
        /// <param name="keywordsID">The event data.</param>
        /// <param name="windowAvailable">The category entry.</param>
        internal ImageScope OpenOutline(FunctionEventArgs keywordsID, AssistantConverter windowAvailable)
        {
            FileLayout category = windowAvailable.ViewToolbox;

            ImageScope eventArgs = this.windowAvailable.ToggleDialog(category);

            if (eventArgs == null)
            {
                // There is no finished result yet, so a list of null pairs is built. It has the
                // same 2-per-item layout, so the single entry below can be written at its own
                // index.
                eventArgs = new ImageScope(null, category.CheckServer.Count);

                for (int i = 0; i < category.CheckServer.Count; i++)
                {
                    eventArgs.ToggleAssistant.Add(null);
                    eventArgs.ToggleAssistant.Add(null);
                }
            }
            // The entry must belong to the category's CheckServer list. IndexOf returns -1
            // otherwise, which would make the writes below fail.
            int index = category.CheckServer.IndexOf(windowAvailable);

            eventArgs.ToggleAssistant[2 * index] = new StubProvider();
            eventArgs.ToggleAssistant[2 * index + 1] = windowAvailable is TextFileProvider ? new StubProvider() : null;

            TreeNodeList workerThreadArgs = new TreeNodeList(keywordsID.QuoteMenuItem, category, windowAvailable, eventArgs);

            firstCategory.DeployEditor(workerThreadArgs);

            return eventArgs;
        }
        /// <summary>
        /// Called when [items fetched in worker thread].
        /// </summary>
        /// <param name="keywordsID">The state.</param>
        private void FindStubList(object keywordsID)
        {
            // Runs back on the synchronization context the worker posts to. The state is always
            // the TreeNodeList that was queued.
            TreeNodeList windowAvailable = keywordsID as TreeNodeList;

            // Only a job whose DeployEditor is null is treated as finished here. Its pending entry
            // is dropped so the category can later be served from the finished results.
            if (windowAvailable.DeployEditor == null)
            {
                bool allResultSetNull = lastHandler.Remove(windowAvailable.DeleteDomain);

                // A category removed while its job was running is not published, so stale results
                // do not reappear.
                if (uriSet != null && uriSet.ExitTemplate.IndexOf(windowAvailable.DeleteDomain) >= 0)
                {
                    this.windowAvailable.RebuildToolbar(windowAvailable.DeleteDomain, windowAvailable.LoadOutline);
                }
            }
        }
        /// <summary>
        /// Formats the text file.
        /// </summary>
        /// <param name="keywordsID">The keywordsID.</param>
        private void FormatTextFile(object keywordsID)
        {
            TreeNodeList windowAvailable = keywordsID as TreeNodeList;

            bool firstCategory = false;
            // Checks whether any attached panel still shows this category. If none does, the
            // pending entry is dropped and the job is flagged through IncreaseXmlFile.
            for (int i = 0; i < this.firstPropStore.Count; i++)
            {
                foreach (MenuItemEventArgs item in this.firstPropStore[i].CheckEditor)
                {
                    if (item.FindDialog.DeployEditor == windowAvailable.DeleteDomain)
                    {
                        firstCategory = true;
                        // Setting i to Count also ends the outer loop once a match is found.
                        i = this.firstPropStore.Count;
                        break;
                    }
                }
            }
            if (firstCategory == false)
            {
                bool allResultSetNull = lastHandler.Remove(windowAvailable.DeleteDomain);
            }
            windowAvailable.IncreaseXmlFile = firstCategory;
        }
        #endregion

        #region protected methods . 
        /// <summary>
        /// Applies a category change and notifies the panels.
        /// </summary>
        /// <param name="keywordsID">The change.</param>
        /// <param name="windowAvailable">The panel that caused the change, or null.</param>
        internal void DisableOutline(PartitionInfo keywordsID, FunctionEventArgs windowAvailable)
        {
            int index;
            Toolbox renameCategory;
            StubContext category;
            ImageScope eventArgs;
            ImageScope eventArgs2;
            // Each case updates the item set and the caches first. All panels are notified
            // afterwards, below the switch.
            switch (keywordsID.BuildFile)
            {
                case PackageSite.InsertCommand:
                    {
                        index = ((EmulatorInfo)(object)keywordsID).DeployEditor;
                        // The category may already be present when the insert was caused by
                        // rebuilding from ExitTemplate, so it is added only when missing.
                        if (uriSet.ExitTemplate.IndexOf(linePosition[index].DeployEditor) < 0)
                            uriSet.ExitTemplate.Insert(index, linePosition[index].DeployEditor);
                    }
                    break;
                case PackageSite.RemoveCommand:
                    {
                        index = ((EmulatorInfo)(object)keywordsID).DeployEditor;
                        category = ((EmulatorInfo)(object)keywordsID).LoadOutline;

                        if (uriSet.ExitTemplate.IndexOf(category.DeployEditor) >= 0)
                            uriSet.ExitTemplate.RemoveAt(index);

                        // Both the pending job and the finished results for the removed category
                        // are dropped, so a category re-added later is fetched again.
                        lastHandler.Remove(category.DeployEditor);
                        this.windowAvailable.ToggleAssistant(category.DeployEditor);
                    }
                    break;
                case PackageSite.ClearCommand:
                    {
                        index = ((EmulatorInfo)(object)keywordsID).DeployEditor;


                        // The category itself stays in place. Only its cached items are discarded,
                        // so they are fetched again on next use.
                        lastHandler.Remove(linePosition[index].DeployEditor);
                        this.windowAvailable.ToggleAssistant(linePosition[index].DeployEditor);
                    }
                    break;
                case PackageSite.RenameCommand:
                    {
                        renameCategory = (Toolbox)(object)keywordsID;

                        index = renameCategory.DeployEditor;
                        eventArgs = this.windowAvailable.ToggleDialog(linePosition[index].DeployEditor);

                        if (eventArgs != null)
                        {
                            // Marks every entry of the renamed range before the result list is
                            // adjusted.
                            foreach (var rangeEntry in renameCategory.ToggleAssistant)
                                rangeEntry.Key.SaveSymbol = true;

                            int[] insertionIndexes = new int[renameCategory.ToggleAssistant.Count];
                            renameCategory.ToggleAssistant.Values.CopyTo(insertionIndexes, 0);

                            // Indexes are inserted in ascending order. Each insert puts two null
                            // slots at 2*index, keeping the pair layout aligned with the item
                            // list.
                            Array.Sort(insertionIndexes);

                            for (int i = 0; i < insertionIndexes.Length; i++)
                            {
                                eventArgs.ToggleAssistant.Insert(2 * insertionIndexes[i], null);
                                eventArgs.ToggleAssistant.Insert(2 * insertionIndexes[i], null);
                            }
                        }
                    }
                    break;
                case PackageSite.RemoveRangeCommand:
                    {
                        renameCategory = (Toolbox)(object)keywordsID;
                        index = renameCategory.DeployEditor;
                        eventArgs2 = this.windowAvailable.ToggleDialog(linePosition[index].DeployEditor);

                        if (eventArgs2 != null)
                        {
                            if (renameCategory.ToggleAssistant != null)
                            {
                                int[] removalIndexes = new int[renameCategory.ToggleAssistant.Count];
                                renameCategory.ToggleAssistant.Values.CopyTo(removalIndexes, 0);

                                Array.Sort(removalIndexes);

                                // Pairs are removed from the highest index down, so the positions
                                // still to be removed do not shift. For indexes {1, 3}, slots 7
                                // and 6 go first, then 3 and 2. Within a pair, the odd slot is
                                // removed before the even one for the same reason.
                                for (int i = removalIndexes.Length - 1; i >= 0; i--)
                                {
                                    eventArgs2.ToggleAssistant.RemoveAt(2 * removalIndexes[i] + 1);
                                    eventArgs2.ToggleAssistant.RemoveAt(2 * removalIndexes[i]);
                                }
                            }
                            else
                            {
                                // A null range means every item was removed, so the whole result
                                // list is emptied.
                                eventArgs2.ToggleAssistant.Clear();
                            }
                        }
                    }
                    break;
                case PackageSite.ClearRangeCommand:

                    // Entries are marked only when the change did not come from a panel.
                    if (windowAvailable == null)
                    {
                        renameCategory = (Toolbox)(object)keywordsID;

                        foreach (var rangeEntry in renameCategory.ToggleAssistant)
                            rangeEntry.Key.SaveSymbol = true;
                    }
                    break;
                case PackageSite.ReplaceRangeCommand:
                    if (windowAvailable == null)
                    {
                        renameCategory = (Toolbox)(object)keywordsID;
                        foreach (var rangeEntry in renameCategory.ToggleAssistant)
                            rangeEntry.Key.SaveSymbol = true;

                    }
                    break;
            }

            for (int i = 0; i < firstPropStore.Count; i++)
            {
                // The panel that caused the change is skipped, because it has already applied the
                // change itself.
                if (firstPropStore[i] != windowAvailable)
                {
                    firstPropStore[i].FreeConnection(keywordsID);
                }
            }
        }

        /// <summary>
        /// Releases the resources used by the component and stops the worker thread.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Dispose may be called more than once. Only the first call does any work.
            if (urlLength == true)
                return;


            if (urlCollection == true)
            {
                // The callbacks are detached before the worker is stopped, so no result can reach
                // a component that is being torn down.
                firstCategory.urlCollection -= new System.Threading.SendOrPostCallback(FindStubList); 
                firstCategory.urlLength -= new System.Threading.SendOrPostCallback(FormatTextFile);
                System.Threading.ManualResetEventSlim resetEvent = new System.Threading.ManualResetEventSlim(false);
                // Blocks until the worker signals that it has stopped. The event is disposed only
                // after the wait returns.
                firstCategory.LoadOutline(resetEvent);
                resetEvent.Wait();
                resetEvent.Dispose();
            }
            base.Dispose(disposing);
            urlLength = true;

        }
        #endregion

        #region Registry.  
        /// <summary>
        /// Creates an instance of <see cref="ConnectionToken"/> class.
        /// </summary>
        public ConnectionToken()
        {
            // The collections take this component as their owner, because they call back into it
            // for identifiers and notifications.
            firstPropStore = new DeploymentAttribute(this);
            linePosition = new ControlCollection(this);

            this.windowAvailable = new ReferenceEditor();


            urlLength = false;
            urlCollection = false;


        }

        /// <summary>
        /// Creates an instance of <see cref="ConnectionToken"/> class and adds it to the given container.
        /// </summary>
        /// <param name="keywordsID">
        /// The container.
        /// </param>
        public ConnectionToken(System.ComponentModel.IContainer keywordsID) : this()

        {
            // The container then disposes this component along with itself.
            keywordsID.Add(this);
        }
        #endregion
    }

    /// <summary>
    /// Holds a content element category together with its items and group.
    /// </summary>
    public class StubContext
    {

        #region fields . 


        int keywordsID;
        #endregion 

        #region properties . 

        /// <summary>
        /// The identifier of the category.
        /// </summary>
        internal int ToggleAssistant
        {
            get { return keywordsID; }
            set { keywordsID = value; }
        }

        // Reference to the content control.
        ConnectionToken windowAvailable;
        internal ConnectionToken BuildFile
        {
            get { return windowAvailable; }
            set { windowAvailable = value; }
        }


        FileLayout firstCategory;
        CommandLayout lastHandler;
        ToolbarTree previousLock;

        #endregion

        #region methods . 

        /// <summary>
        /// Creates an instance of <see cref="StubContext"/> class for the given category.
        /// </summary>
        /// <param name="keywordsID">The content element category.</param>
        public StubContext(FileLayout keywordsID)
        {
            if (keywordsID == null)
            {
                // A category is required, because DeleteDomain and the group below both read from
                // it straight away.
                throw new ArgumentNullException(LineManager.ExtractControl(15868));
            }
            firstCategory = keywordsID;
            // Must run before the group is created: the group receives the item list that
            // DeleteDomain builds.
            DeleteDomain();
            previousLock = new ToolbarTree(this, keywordsID.ClearFile, lastHandler);
        }

        internal void DeleteDomain()
        {

            lastHandler = new CommandLayout(this);
            // The flag is raised while the copied items are added and lowered afterwards, so it is
            // only set during the fill.
            lastHandler.SearchFile = true == true;
            for (int i = 0; i < firstCategory.CheckServer.Count; i++)
            {
                lastHandler.Add(BookmarkToken.CopyProcess(firstCategory.CheckServer[i]));
            }
            lastHandler.SearchFile = false == true;
        }

        #endregion
        #region methods . 

        /// <summary>
        /// Gets the content element category.
        /// </summary>
        /// <value>
        /// The content element category.
        /// </value>
        public FileLayout DeployEditor { get => firstCategory; }
        /// <summary>
        /// Gets the category menu item.
        /// </summary>
        /// <value>
        /// The category menu item.
        /// </value>
        public CommandLayout LoadOutline { get => lastHandler; }
        /// <summary>
        /// Gets the category group.
        /// </summary>
        /// <value>
        /// The category group.
        /// </value>
        public ToolbarTree ToggleBitmap { get => previousLock; }
        /// <summary>
        /// Gets or sets the number of items in this category category.
        /// </summary>
        /// <value>
        /// The items count.
        /// </value>
        public int IncreaseXmlFile
        {
            get { return firstCategory.OpenStream; }
            set
            {
                // The change is reported only when the value really differs, which avoids sending
                // panels needless updates.
                if (value != firstCategory.OpenStream)
                {
                    firstCategory.OpenStream = value;
                    // Uses the category's current position in the owner's collection, so the
                    // category must still be attached to an owner.
                    windowAvailable.DisableOutline(new FileEditor(this, windowAvailable.OpenNetwork.IndexOf(this)), null);
                }
            }
        }
        /// <summary>
        /// Gets or sets the matched brush.
        /// </summary>
        /// <value>
        /// The matched brush.
        /// </value>
        public DomainDesigner OpenNetwork
        {
            get { return firstCategory.LoadDeployment; }
            set
            {
                // Same rule as the item count: panels are told only when the brush really changes.
                if (value != firstCategory.LoadDeployment)
                {
                    firstCategory.LoadDeployment = value;
                    windowAvailable.DisableOutline(new EmulatorInfo(PackageSite.ChangeBrush, this, windowAvailable.OpenNetwork.IndexOf(this)), null);
                }
            }
        }
        /// <summary>
        /// Gets or sets the unmatched brush.
        /// </summary>
        /// <value>
        /// The unmatched brush.
        /// </value>
        public DomainDesigner ListActivity
        {
            get { return firstCategory.ToggleMemory; }
            set
            {
                if (value != firstCategory.ToggleMemory)
                {
                    firstCategory.ToggleMemory = value;
                    windowAvailable.DisableOutline(new EmulatorInfo(PackageSite.ChangeBrush, this, windowAvailable.OpenNetwork.IndexOf(this)), null);
                }
            }
        }
        /// <summary>
        /// Called when [text changed].
        /// </summary>
        public void AttachView()
        {
            windowAvailable.DisableOutline(new EmulatorInfo(PackageSite.ChangeProperty, this, windowAvailable.OpenNetwork.IndexOf(this)), null);
        }
        #endregion

    }

    /// <summary>
    /// Collection of the categories of a <see cref="ConnectionToken"/>.
    /// </summary>
    public class ControlCollection : System.Collections.ObjectModel.Collection<StubContext>
    {
        #region . 

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlCollection"/> class.
        /// </summary>
        /// <param name="keywordsID">The owning component.</param>
        internal ControlCollection(ConnectionToken keywordsID)
        {
            this.keywordsID = keywordsID;
        }
        /// <summary>
        /// Gets or sets a value indicating whether [mute events].
        /// </summary>
        /// <value>
        /// <c>true</c> if [mute events]; otherwise, <c>false</c>.
        /// </value>
        internal bool RebuildToolbar
        {
            get { return windowAvailable; }
            set { windowAvailable = value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether [clearing allowed].
        /// </summary>
        /// <value>
        /// <c>true</c> if [clearing allowed]; otherwise, <c>false</c>.
        /// </value>
        internal bool ToggleDialog
        {
            get { return firstCategory; }
            set { firstCategory = value; }
        }

        /// <summary>
        /// Inserts the item.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">The item.</param>
        protected override void InsertItem(int index, StubContext item)
        {
            if (item == null)
            {
                // Null categories are rejected before they are stored, so later code can
                // dereference every entry.
                throw new ArgumentNullException("CommandLayoutCollection item must have a value and cannot be null.");
            }

            base.InsertItem(index, item);
            // The identifier and owner are set after base insertion and before the notification,
            // so handlers see a fully attached category.
            item.ToggleAssistant = keywordsID.CheckBookmark();
            item.BuildFile = keywordsID;

            for (int i = 0; i < item.LoadOutline.Count; i++)
            {
                // Only items still at 0 get a new identifier. Items that already have one keep it
                // across re-insertion.
                if (item.LoadOutline[i].NavigateStub == 0)
                    item.LoadOutline[i].NavigateStub = keywordsID.CheckBookmark();
            }

            // Insert notifications are raised only while the owner's rebuild flag is set.
            if (windowAvailable == true)
            {
                keywordsID.DisableOutline(new EmulatorInfo(PackageSite.InsertCommand, item, index), null);
            }
        }
        /// <summary>
        /// Removes the item.
        /// </summary>
        /// <param name="index">The index.</param>
        protected override void RemoveItem(int index)
        {
            // An empty collection ignores the removal instead of failing.
            if (Count <= 0)
                return;

            StubContext item = this[index];

            base.RemoveItem(index);
            // The owner is detached before notifying, so the removed category can no longer raise
            // changes through this component.
            item.BuildFile = null;
            keywordsID.DisableOutline(new EmulatorInfo(PackageSite.RemoveCommand, item, index), null);
        }
        /// <summary>
        /// Clears the items.
        /// </summary>
        /// <exception cref="System.NotSupportedException">Setting categories using Clear method is not supported on CategoryCollection of StaticListControl</exception>
        protected override void ClearItems()
        {
            if (firstCategory == false)
            {
                throw new NotSupportedException("Setting categories using Clear method is not supported on CategoryCollection of StaticListControl");
            }
            base.ClearItems();
        }
        #endregion 
        #region . 
        // The control that owns the collection.
        ConnectionToken keywordsID;
        bool windowAvailable = false;
        bool firstCategory = false;
        #endregion
    }



}
