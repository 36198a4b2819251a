/*
 * Checks a tree of nested ConnectionList, ViewEditor and ReferenceType entries against a
 * ToolboxQueue mode and collects INFO, WARNING and ERROR messages instead of stopping at the first
 * problem. LoadOutline builds a helper for the mode and runs ToggleBitmap over the root entry. If
 * any message was recorded, it throws FunctionQueue with the whole list; otherwise DeployEditor
 * writes mode-specific values and loading continues. ToggleBitmap runs the root checks, then
 * CheckBookmark sets two flags that SearchLine and DisconnectBitmap read later, then ResolvePane
 * walks indexed entries and, through PublishReference, recurses into nested subtrees. A visited
 * dictionary keeps BatchBuildToolbar from handling the same ViewEditor entry twice in one pass.
 */
using System.Collections.Generic;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class TreeNodeHelper : TextFileSerializer
    {
        /// <summary>
        /// Entries already handled by BatchBuildToolbar in the current pass. ToggleBitmap clears it
        /// at the start of every pass, and only the keys are ever looked up.
        /// </summary>
        private Dictionary<ConnectionList, bool> keywordsID; //list of visited connections    
        /// <summary>
        /// Mode fixed at construction. It picks the label in firstCategory, which root checks
        /// ToggleBitmap runs, the values DeployEditor writes, and whether BuildDevice runs.
        /// </summary>
        private ToolboxQueue windowAvailable;
        /// <summary>
        /// Mode label appended to most messages, chosen once in the constructor.
        /// </summary>
        private string firstCategory;
        /// <summary>
        /// Messages from one ToggleBitmap pass. Callers throw if it is non-empty after the pass,
        /// whatever the severity of its entries.
        /// </summary>
        private List<TextFileLoader> lastHandler;
        /// <summary>
        /// Set by CheckBookmark when a matching entry reports 0. SearchLine and DisconnectBitmap
        /// read it to decide whether to add a warning or error.
        /// </summary>
        private bool previousLock;
        /// <summary>
        /// Set by CheckBookmark when a matching entry reports 1. SearchLine and DisconnectBitmap
        /// read it the same way as previousLock.
        /// </summary>
        private bool uriSet;

        /// <summary>
        /// Private so that every instance gets a mode through the public constructor, which chains
        /// here to create the message list.
        /// </summary>
        private TreeNodeHelper() { lastHandler = new List<TextFileLoader>(); }

        public TreeNodeHelper(ToolboxQueue keywordsID)
            : this()
        {
            windowAvailable = keywordsID;
            // Fallback label for any mode value the switch does not list. For example,
            // ToolboxQueue.previousLock replaces it with the text at 23920, and three other modes
            // share the text at 23905.
            firstCategory = LineManager.ExtractControl(23879);
            switch (keywordsID)
            {
                case ToolboxQueue.keywordsID:
                    firstCategory = LineManager.ExtractControl(23890);
                    break;
                case ToolboxQueue.windowAvailable:
                case ToolboxQueue.firstCategory:
                case ToolboxQueue.lastHandler:
                    firstCategory = LineManager.ExtractControl(23905);
                    break;
                case ToolboxQueue.previousLock:
                case ToolboxQueue.uriSet:
                case ToolboxQueue.urlCollection:
                    firstCategory = LineManager.ExtractControl(23920);
                    break;
            }

            this.keywordsID = new Dictionary<ConnectionList, bool>();
        }

        /// <summary>
        /// Opens the file read-only with shared read access and hands the stream to the overload.
        /// The using block disposes the stream even when the overload throws.
        /// </summary>
        public static void LoadOutline(ClientSerializer keywordsID, string windowAvailable, ToolboxQueue firstCategory)
        {
            using (var lastHandler = new FileStream(windowAvailable, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                LoadOutline(keywordsID, lastHandler, firstCategory);
                lastHandler.Flush();
                lastHandler.Close();
            }
        }

        /// <summary>
        /// The steps run in order: the next value is fetched from the connection and passed to
        /// ClearDomain, then the root entry is checked. Only a pass with no messages reaches
        /// DeployEditor, ToggleMenu and UncheckDevice; a throw leaves ToggleMenu unassigned.
        /// </summary>
        public static void LoadOutline(ClientSerializer keywordsID, Stream windowAvailable, ToolboxQueue firstCategory)
        {
            var previousLock = keywordsID.LoadConnection.OpenStream();
            var uriSet = previousLock.Next();
            var urlCollection = new TreeNodeHelper(firstCategory);
            keywordsID.ClearDomain(uriSet);
            // Passes true as the flag that makes UncheckTextFile require the style entry.
            // DeleteDomain lets its callers choose this flag instead.
            urlCollection.ToggleBitmap(keywordsID.OpenStream, true);
            // Any recorded message aborts the load, INFO ones included. The exception carries the
            // full list, so every problem is reported together.
            if (urlCollection.lastHandler.Count > 0) throw new FunctionQueue(ConditionEventArgs.WARNING, 
                LineManager.ExtractControl(15909), urlCollection.lastHandler);
            urlCollection.DeployEditor(keywordsID);            
            keywordsID.ToggleMenu = uriSet;
            keywordsID.UncheckDevice(windowAvailable);
        }

        /// <summary>
        /// Re-runs the checks on an already loaded root with the caller's flag and this instance's
        /// mode.
        /// </summary>
        internal override void DeleteDomain(ClientSerializer keywordsID, bool windowAvailable)
        {
            // Needed because ToggleBitmap resets the visited set and flags but not the message
            // list; without this, messages from an earlier run would make this call throw.
            lastHandler.Clear();
            ToggleBitmap(keywordsID.OpenStream, windowAvailable);
            if (lastHandler.Count > 0) throw new FunctionQueue(ConditionEventArgs.WARNING, 
                LineManager.ExtractControl(15909), lastHandler);
        }

        /// <summary>
        /// Sets IncreaseXmlFile, then two strings chosen by mode. For example, mode uriSet writes
        /// the texts at 15980 and 13899, and mode windowAvailable writes those at 15974 and 1308. A
        /// mode not listed leaves both strings as they were.
        /// </summary>
        internal override void DeployEditor(ClientSerializer keywordsID)
        {
            keywordsID.SearchNode.IncreaseXmlFile=true;
            switch (windowAvailable)
            {
                case ToolboxQueue.keywordsID:
                    keywordsID.SearchNode.OpenNetwork = LineManager.ExtractControl(13896);
                    keywordsID.SearchNode.ListActivity = LineManager.ExtractControl(13899);
                    break;
                case ToolboxQueue.windowAvailable:
                    keywordsID.SearchNode.OpenNetwork = LineManager.ExtractControl(15974);
                    keywordsID.SearchNode.ListActivity = LineManager.ExtractControl(1308);
                    break;
                case ToolboxQueue.firstCategory:
                    keywordsID.SearchNode.OpenNetwork = LineManager.ExtractControl(15974);
                    keywordsID.SearchNode.ListActivity = LineManager.ExtractControl(13899);
                    break;
                case ToolboxQueue.lastHandler:
                    keywordsID.SearchNode.OpenNetwork = LineManager.ExtractControl(15974);
                    keywordsID.SearchNode.ListActivity = LineManager.ExtractControl(15977);
                    break;
                case ToolboxQueue.previousLock:
                    keywordsID.SearchNode.OpenNetwork = LineManager.ExtractControl(15980);
                    keywordsID.SearchNode.ListActivity = LineManager.ExtractControl(1308);
                    break;
                case ToolboxQueue.uriSet:
                    keywordsID.SearchNode.OpenNetwork = LineManager.ExtractControl(15980);
                    keywordsID.SearchNode.ListActivity = LineManager.ExtractControl(13899);
                    break;
                case ToolboxQueue.urlCollection:
                    keywordsID.SearchNode.OpenNetwork = LineManager.ExtractControl(15980);
                    keywordsID.SearchNode.ListActivity = LineManager.ExtractControl(15977);
                    break;
            }
        }

        /// <summary>
        /// Resets the visited set and both flags but not the message list, so the caller must start
        /// from an empty list: a fresh instance in LoadOutline, or an explicit Clear in
        /// DeleteDomain.
        /// </summary>
        private void ToggleBitmap(ConnectionList keywordsID, bool windowAvailable)
        {
            this.keywordsID.Clear();
            previousLock = false;
            uriSet = false;

            // Only one of these two mode-specific checks can run, since the mode is a single
            // value; all other modes skip both.
            if (this.windowAvailable == ToolboxQueue.previousLock) IncreaseXmlFile(keywordsID, firstCategory);
            if (this.windowAvailable == ToolboxQueue.uriSet) OpenNetwork(keywordsID, firstCategory);
            ListActivity(keywordsID, firstCategory);
            AttachView(keywordsID, firstCategory);
            ExitProject(keywordsID, firstCategory);
            // Must run before ResolvePane, because SearchLine and DisconnectBitmap, reached from
            // there, read the flags it sets. Run later, they would see both flags as false.
            CheckBookmark(keywordsID);
            // Passes the caller's flag, the mode and the label unchanged through the whole
            // recursive walk, under shifting parameter names.
            ResolvePane(keywordsID, windowAvailable, this.windowAvailable, firstCategory);
        }

        /// <summary>
        /// Adds an INFO when the nodeDisposed entry itself holds a lockDisposed entry, with both
        /// read as ConnectionList.
        /// </summary>
        private void IncreaseXmlFile(ConnectionList keywordsID, string windowAvailable)
        {
            var connectionList = keywordsID[AspectSettings.nodeDisposed] as ConnectionList;
            if (connectionList != null)
            {
                var list = connectionList[AspectSettings.lockDisposed] as ConnectionList;
                if (list != null)
                {
                    lastHandler.Add(new TextFileLoader(
                        ConditionEventArgs.INFO,
                        LineManager.ExtractControl(15983) + windowAvailable + LineManager.ExtractControl(16080)));
                }
            }
        }

        /// <summary>
        /// Adds an INFO when the root has a colorPosition entry of type ConnectionList.
        /// </summary>
        private void OpenNetwork(ConnectionList keywordsID, string windowAvailable)
        {
            var connectionList = keywordsID[AspectSettings.colorPosition] as ConnectionList;
            if (connectionList != null)
            {
                lastHandler.Add(new TextFileLoader(
                    ConditionEventArgs.INFO,
                    LineManager.ExtractControl(16101) + windowAvailable + LineManager.ExtractControl(16080)));
            }
        }

        /// <summary>
        /// Runs two independent checks, so both can add an INFO in the same pass.
        /// </summary>
        private void ListActivity(ConnectionList keywordsID, string windowAvailable)
        {
            var connectionList = keywordsID[AspectSettings.firstName] as ConnectionList;
            if (connectionList != null)
            {
                lastHandler.Add(new TextFileLoader(
                    ConditionEventArgs.INFO,
                    LineManager.ExtractControl(16196) + windowAvailable + LineManager.ExtractControl(16080)));
            }

            var list = keywordsID[AspectSettings.variableList] as ConnectionList;
            if (list != null)
            {
                var key = list.BuildEmulator(LineManager.ExtractControl(2474), "");
                // CheckDialog judges the value read under key 2474 from the variableList entry,
                // and a true result adds an INFO.
                if (CheckDialog(key))
                {            
                    lastHandler.Add(new TextFileLoader(
                        ConditionEventArgs.INFO,
                        LineManager.ExtractControl(16315) + windowAvailable + LineManager.ExtractControl(16080)));
                }
            }
        }
        
        /// <summary>
        /// Unlike the other root checks, this one reports absence: it adds an INFO when uriInstance
        /// is missing or is not a ViewEditor.
        /// </summary>
        private void AttachView(ConnectionList keywordsID, string windowAvailable)
        {
            var jsonView = keywordsID[AspectSettings.uriInstance] as ViewEditor;
            if (jsonView == null)
            {
                lastHandler.Add(new TextFileLoader( 
                    ConditionEventArgs.INFO,
                    LineManager.ExtractControl(16455) + windowAvailable + LineManager.ExtractControl(16080)));
            }
        }

        /// <summary>
        /// Adds an INFO when SelectFile on the keywordsSet entry, called with key 16548 and true,
        /// returns true.
        /// </summary>
        private void ExitProject(ConnectionList keywordsID, string windowAvailable)
        {
            var list = keywordsID[AspectSettings.keywordsSet] as ConnectionList;
            if (list != null)
            {
                var bNamed = list.SelectFile(LineManager.ExtractControl(16548), true);
                if (bNamed)
                {
                    lastHandler.Add(new TextFileLoader(
                        ConditionEventArgs.INFO,
                        LineManager.ExtractControl(16581) + windowAvailable + LineManager.ExtractControl(16080)));
                }
            }
        }

        /// <summary>
        /// Scans the messageSet array for entries whose 2474 value equals the text at 2498 and
        /// reads a number from each one's generatorDisposed ViewEditor. For example, two such
        /// entries returning 0 and 1 set both flags, while a result of 2 sets neither.
        /// </summary>
        private void CheckBookmark(ConnectionList keywordsID)
        {
            var list = keywordsID[AspectSettings.messageSet] as ReferenceType;
            if (list != null)
            {
                // Slots that are not ConnectionList, or that lack the ViewEditor, are skipped.
                // Flags only ever go from false to true inside this loop.
                for (var i = 0; i < list.JoinTextFile; i++)
                {
                    var connectionList = list[i] as ConnectionList;
                    if (connectionList == null) continue;
                    var obj = connectionList.BuildEmulator(LineManager.ExtractControl(2474), "");
                    if (obj == LineManager.ExtractControl(2498))
                    {
                        var jsonView = connectionList[AspectSettings.generatorDisposed] as ViewEditor;
                        if (jsonView != null)
                        {
                            var nCheck = jsonView.ToggleMemory(LineManager.ExtractControl(16753), 0);
                            if (nCheck == 0)
                            {
                                previousLock = true;
                            }
                            if (nCheck == 1)
                            {
                                uriSet = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the filterToken array under versionInstance and checks each ConnectionList element
        /// together with its position in the array.
        /// </summary>
        private void ResolvePane(ConnectionList keywordsID, bool windowAvailable, ToolboxQueue firstCategory, string lastHandler)        
        {
            var list = keywordsID[AspectSettings.versionInstance] as ConnectionList;
            if (list != null)
            {
                // The counter advances for skipped slots too, so it always equals i. For elements
                // [ConnectionList, other, ConnectionList], OpenOutline receives positions 0 and 2.
                var nReq = 0;
                var list2 = list[AspectSettings.filterToken] as ReferenceType;
                if (list2 != null)
                {
                    for (var i = 0; i < list2.JoinTextFile; i++)
                    {
                        var connectionList = list2[i] as ConnectionList;
                        if(connectionList != null) OpenOutline(connectionList, nReq, windowAvailable, firstCategory, lastHandler);
                        nReq++;
                    }
                }
            }
        }

        /// <summary>
        /// Checks one indexed element in three steps: its 16953 list through FormatTextFile, then
        /// JoinStub, then its captionHeader subtree through PublishReference.
        /// </summary>
        private void OpenOutline(ConnectionList keywordsID, int windowAvailable, bool firstCategory, ToolboxQueue lastHandler, string previousLock)
        {
              FormatTextFile(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock);
              JoinStub(keywordsID, windowAvailable, previousLock);
              var overlay = keywordsID[AspectSettings.captionHeader] as ConnectionList;
              // The path begins with the text at 16758 followed by the index, so index 2 gives
              // that text plus "2". A missing captionHeader makes PublishReference return at once.
              PublishReference(overlay, LineManager.ExtractControl(16758) + windowAvailable,    
                                  firstCategory, lastHandler, previousLock);
        }      

        /// <summary>
        /// For each ConnectionList in the 16953 list, DisableOutline always runs. SortEmulator runs
        /// only when the element's 2322 value equals the text at 14638. Both receive the outer
        /// index and the inner position i.
        /// </summary>
        private void FormatTextFile(ConnectionList keywordsID, int windowAvailable, bool firstCategory, ToolboxQueue lastHandler, string previousLock)
        {
            var list = keywordsID.InsertActivity(LineManager.ExtractControl(16953), null);
            if (list != null)
            {
                for (int i = 0; i < list.JoinTextFile; i++)
                {
                    var connectionList = list[i] as ConnectionList;
                    if (connectionList == null) continue;
                    var category = connectionList.BuildEmulator(LineManager.ExtractControl(2322), "");
                    DisableOutline(connectionList, windowAvailable, i, firstCategory, lastHandler, previousLock);
                    if (category == LineManager.ExtractControl(14638))
                    {
                        SortEmulator(connectionList, windowAvailable, i, lastHandler, previousLock);
                    }
                }
            }
        }
        /// <summary>
        /// Adds ERROR messages that name the outer index, inner position and label.
        /// </summary>
        private void SortEmulator(ConnectionList keywordsID, int windowAvailable, int firstCategory, ToolboxQueue lastHandler, string previousLock)
        {
            // An idHeader entry of type ConnectionList is reported whatever it contains.
            var list = keywordsID[AspectSettings.idHeader] as ConnectionList; if (list != null) this.lastHandler.Add(new TextFileLoader(ConditionEventArgs.ERROR,LineManager.ExtractControl(16758) + windowAvailable.ToString() + LineManager.ExtractControl(18769) + firstCategory.ToString() + LineManager.ExtractControl(18808) + previousLock + LineManager.ExtractControl(16080)));
            // A previousNames entry is reported only when its PublishImage is 0.
            var list2 = keywordsID[AspectSettings.previousNames] as ConnectionList; if (list2 != null && list2.PublishImage == 0) this.lastHandler.Add(new TextFileLoader(ConditionEventArgs.ERROR,LineManager.ExtractControl(16758) + windowAvailable.ToString() + LineManager.ExtractControl(18769) + firstCategory.ToString() + LineManager.ExtractControl(18881) + previousLock + LineManager.ExtractControl(16080)));
            // Follows userDataInitialized links until one is missing, starting from the child link
            // rather than this element. For example, in the chain A to B to C, if A and C hold
            // firstName, two errors are added.
            var list3 = keywordsID[AspectSettings.userDataInitialized] as ConnectionList; while (list3 != null) { if (list3[AspectSettings.firstName] as ConnectionList != null) this.lastHandler.Add(new TextFileLoader(ConditionEventArgs.ERROR,LineManager.ExtractControl(16758) + windowAvailable.ToString() + LineManager.ExtractControl(18769) + firstCategory.ToString() + LineManager.ExtractControl(18972) + previousLock + LineManager.ExtractControl(16080)));
             list3 = list3[AspectSettings.userDataInitialized] as ConnectionList; }
        }


        /// <summary>
        /// Sends each present subentry to its handler in a fixed order and skips missing or wrongly
        /// typed ones. A null subtree ends the call at once, which is what stops the recursive
        /// calls from BatchBuildToolbar and SelectResource.
        /// </summary>
        private void PublishReference(ConnectionList keywordsID, string windowAvailable, bool firstCategory, ToolboxQueue lastHandler, string previousLock)
        {
            if (keywordsID == null) return;            
            var list2 = keywordsID[AspectSettings.lineInstance] as ConnectionList;
            if (list2 != null) BatchBuildToolbar(list2, windowAvailable, firstCategory, lastHandler, previousLock);
            var list3 = keywordsID[AspectSettings.addressInstance] as ConnectionList;
            if (list3 != null) NavigateAssembly(list3, windowAvailable, firstCategory, previousLock);
            var list4 = keywordsID[AspectSettings.addressSet] as ConnectionList;
            if (list4 != null) AllocateNode(list4, windowAvailable, lastHandler, previousLock);
            var list5 = keywordsID[AspectSettings.childPath] as ConnectionList;
            if (list5 != null) SearchLine(list5, windowAvailable, previousLock);
            var list6 = keywordsID[AspectSettings.addressEnabled] as ConnectionList;
            if (list6 != null) SelectResource(list6, windowAvailable, firstCategory, lastHandler, previousLock);
            var list7 = keywordsID[AspectSettings.lineDisposed] as ConnectionList;
            if (list7 != null) GenerateRegistry(list7, windowAvailable);
        }
     
        /// <summary>
        /// Handles only ViewEditor entries among the HideNode names. Each one gets a path made of
        /// the parent path, the text at 1317 and its name; then come its category checks, a visited
        /// mark, and recursion into its captionHeader subtree.
        /// </summary>
        private void BatchBuildToolbar(ConnectionList keywordsID, string windowAvailable, bool firstCategory, ToolboxQueue lastHandler, string previousLock)
        {
            var array = keywordsID.HideNode;
            foreach (var name in array)
            {
                var jsonView = keywordsID[name] as ViewEditor;
                if (jsonView == null) continue;
                // Skips an entry already visited in this pass. An entry reachable from several
                // parents is checked once, and a link back to an ancestor does not recurse
                // forever.
                if (this.keywordsID.ContainsKey((ConnectionList)jsonView)) continue;
                // Runs BuildDevice only in mode ToolboxQueue.firstCategory, and before the
                // category checks.
                if(lastHandler == ToolboxQueue.firstCategory) BuildDevice(jsonView, windowAvailable + LineManager.ExtractControl(1317) + name, previousLock);
                var category = jsonView.BuildEmulator(LineManager.ExtractControl(2322), "");
                if (category == LineManager.ExtractControl(14706)) IncreaseForm(jsonView, windowAvailable + LineManager.ExtractControl(1317) + name, previousLock);
                if (category == LineManager.ExtractControl(15898)) SaveComponent(jsonView, windowAvailable + LineManager.ExtractControl(1317) + name, previousLock);
                // The category at 19071 is reported as ERROR directly, with no further inspection.
                if (category == LineManager.ExtractControl(19071)) this.lastHandler.Add(new TextFileLoader(ConditionEventArgs.ERROR, windowAvailable+LineManager.ExtractControl(1317) + name + LineManager.ExtractControl(19078) + previousLock + LineManager.ExtractControl(16080)));
                // Marks the entry before recursing, so a captionHeader path that leads back here
                // is caught by the skip above.
                this.keywordsID[(ConnectionList)jsonView] = true;
                var list = jsonView[AspectSettings.captionHeader] as ConnectionList;
                if (list != null)
                    PublishReference(list, windowAvailable, firstCategory, lastHandler, previousLock);
            }
        }

        /// <summary>
        /// Runs two ERROR checks. The 19205 value, read with the text at 3453 as second argument,
        /// must equal that same text. The 2474 value of a nextSyncObject entry must not equal the
        /// text at 19331.
        /// </summary>
        private void BuildDevice(ViewEditor keywordsID, string windowAvailable, string firstCategory)
        {
            var obj = keywordsID.BuildEmulator(LineManager.ExtractControl(19205), LineManager.ExtractControl(3453));
            if (obj != LineManager.ExtractControl(3453)) this.lastHandler.Add(new TextFileLoader(ConditionEventArgs.ERROR, windowAvailable + LineManager.ExtractControl(19218) + firstCategory + LineManager.ExtractControl(16080)));
            var list = keywordsID[AspectSettings.nextSyncObject] as ConnectionList;
            if (list != null)
            {
                var value = list.BuildEmulator(LineManager.ExtractControl(2474), "");
                if (value == LineManager.ExtractControl(19331)) this.lastHandler.Add(new TextFileLoader(ConditionEventArgs.ERROR, windowAvailable + LineManager.ExtractControl(19358) + firstCategory + LineManager.ExtractControl(16080)));
            }
        }
        /// <summary>
        /// Adds one ERROR for each of lineInitialized, versionID, windowLength and addressMap that
        /// is present, so an entry holding all four gets four messages. Any non-null value counts,
        /// whatever its type.
        /// </summary>
        private void SaveComponent(ViewEditor keywordsID, string windowAvailable, string firstCategory)
        {
            if (keywordsID[AspectSettings.lineInitialized] != null) lastHandler.Add(new TextFileLoader(ConditionEventArgs.ERROR, windowAvailable + LineManager.ExtractControl(20262) + firstCategory + LineManager.ExtractControl(16080)));
            if (keywordsID[AspectSettings.versionID] != null) lastHandler.Add(new TextFileLoader(ConditionEventArgs.ERROR, windowAvailable + LineManager.ExtractControl(20392) + firstCategory + LineManager.ExtractControl(16080)));
            if (keywordsID[AspectSettings.windowLength] != null) lastHandler.Add(new TextFileLoader(ConditionEventArgs.ERROR, windowAvailable + LineManager.ExtractControl(20532) + firstCategory + LineManager.ExtractControl(16080)));
            if (keywordsID[AspectSettings.addressMap] != null) lastHandler.Add(new TextFileLoader(ConditionEventArgs.ERROR, windowAvailable + LineManager.ExtractControl(20659) + firstCategory + LineManager.ExtractControl(16080)));
        }
        /// <summary>
        /// Passes each ConnectionList child, with its name added to the path, to UncheckTextFile
        /// and ignores other children.
        /// </summary>
        private void NavigateAssembly(ConnectionList keywordsID, string windowAvailable, bool firstCategory, string lastHandler)
        {
            var array = keywordsID.HideNode;
            foreach (var name in array)
            {
                var context = keywordsID[name] as ConnectionList;
                if (context == null) continue;
                UncheckTextFile(context, windowAvailable + LineManager.ExtractControl(1317) + name, firstCategory, lastHandler);
            }
        }

        /// <summary>
        /// Looks for the nextName entry on the entry itself or, failing that, on the first element
        /// of its queryAvailable array. If neither has it, it adds an INFO and returns.
        /// </summary>
        private void UncheckTextFile(ConnectionList keywordsID, string windowAvailable, bool firstCategory, string lastHandler)
        {
            var list = keywordsID[AspectSettings.nextName] as ConnectionList;
            if (list == null)
            {
                var list2 = keywordsID[AspectSettings.queryAvailable] as ReferenceType;
                if (list2 != null)
                {
                    // From here on, the first array element replaces the entry, so the 2322 type
                    // below is read from that element, not from the outer entry.
                    keywordsID = list2[0] as ConnectionList;
                    if (keywordsID != null)
                    {
                        list = keywordsID[AspectSettings.nextName] as ConnectionList;
                    }
                }
            }
            if (list == null)
            {
                this.lastHandler.Add(new TextFileLoader(ConditionEventArgs.INFO, windowAvailable + LineManager.ExtractControl(20789) + lastHandler + LineManager.ExtractControl(16080)));
                return;
            }

            // The three presence flags count only ViewEditor values; an entry of any other type
            // counts as absent.
            var hasShape = list[AspectSettings.firstNames] is ViewEditor;
            var hasStyle = list[AspectSettings.lastCaption] is ViewEditor;
            var hasTimer = list[AspectSettings.timerHeader] is ViewEditor;
            var obj = keywordsID.BuildEmulator(LineManager.ExtractControl(2322), "");
            // Type 20919 gets an INFO unless a timerHeader or a firstNames ViewEditor exists;
            // either one is enough.
            if (obj == LineManager.ExtractControl(20919) && !hasTimer && !hasShape) this.lastHandler.Add(new TextFileLoader(ConditionEventArgs.INFO, windowAvailable + LineManager.ExtractControl(20932) + lastHandler + LineManager.ExtractControl(16080)));
            // Types 21031 and 21050 need lastCaption only when the flag from ToggleBitmap is true,
            // as it is from LoadOutline. DeleteDomain called with false turns this rule off.
            if (((obj == LineManager.ExtractControl(21031)) || (obj == LineManager.ExtractControl(21050))) && !hasStyle && firstCategory) this.lastHandler.Add(new TextFileLoader(ConditionEventArgs.INFO, windowAvailable + LineManager.ExtractControl(21077) + lastHandler + LineManager.ExtractControl(16080)));
            // Type 21182 needs timerHeader; firstNames does not count for it.
            if (obj == LineManager.ExtractControl(21182) && !hasTimer) this.lastHandler.Add(new TextFileLoader(ConditionEventArgs.INFO, windowAvailable + LineManager.ExtractControl(21209) + lastHandler + LineManager.ExtractControl(16080)));
        }
        /// <summary>
        /// Passes every child named by HideNode, cast to ConnectionList, to EnableWindow with its
        /// extended path, the mode and the label.
        /// </summary>
        private void AllocateNode(ConnectionList keywordsID, string windowAvailable, ToolboxQueue firstCategory, string lastHandler)
        {
            var array = keywordsID.HideNode;
            foreach (var name in array)
            {
                var value = keywordsID[name] as ConnectionList;
                EnableWindow(value, windowAvailable + LineManager.ExtractControl(1317) + name, firstCategory, lastHandler);
            }
        }   
        /// <summary>
        /// Reads each named child as an array whose first element is a GroupEditor with EditPage
        /// equal to the text at 22695 or 22718. The second element's EditPage then records whether
        /// the 15807 or 15828 value occurs.
        /// </summary>
        private void SearchLine(ConnectionList keywordsID, string windowAvailable, string firstCategory)
        {
            var bLowEnumFound = false;
            var bHighEnumFound = false;
            var bFormatFound = false;
            var array = keywordsID.HideNode;
            foreach (var name in array)
            {
                var jsonList = keywordsID.InsertActivity(name, null);
                if (jsonList == null) continue;
                var editor = jsonList[0] as GroupEditor;
                if (editor == null) continue;
                // Both accepted first values lead to the same test, and the markers are gathered
                // over all children before any message is added.
                if (editor.EditPage == LineManager.ExtractControl(22695))
                {
                    var list = jsonList[1] as GroupEditor;
                    if (list != null)
                    {
                        if (list.EditPage == LineManager.ExtractControl(15807))
                        {
                            bLowEnumFound = true;
                        }
                        if (list.EditPage == LineManager.ExtractControl(15828))
                        {
                            bHighEnumFound = true;
                        }
                    }
                }
                if (editor.EditPage == LineManager.ExtractControl(22718))
                {
                    var list = jsonList[1] as GroupEditor;
                    if (list != null)
                    {
                        if (list.EditPage == LineManager.ExtractControl(15807))
                        {
                            bLowEnumFound = true;
                        }
                        if (list.EditPage == LineManager.ExtractControl(15828))
                        {
                            bHighEnumFound = true;
                        }
                    }
                }
            }

            // Adds an INFO only when both markers were seen. They may come from different
            // children: one child with 15807 and another with 15828 is enough.
            if (bLowEnumFound && bHighEnumFound)
                lastHandler.Add(new TextFileLoader(
                    ConditionEventArgs.INFO,
                    windowAvailable + LineManager.ExtractControl(22735) + firstCategory + LineManager.ExtractControl(16080)));

            // Compares the markers with the flags from CheckBookmark: 15807 with previousLock, and
            // 15828 with uriSet below. These warnings carry the path and a fragment but not the
            // label.
            if ((bFormatFound || bLowEnumFound) && previousLock)
                lastHandler.Add(new TextFileLoader(
                    ConditionEventArgs.WARNING,
                    windowAvailable + LineManager.ExtractControl(22895)));
            if ((bFormatFound || bHighEnumFound) && uriSet)
                lastHandler.Add(new TextFileLoader(
                    ConditionEventArgs.WARNING,
                    windowAvailable + LineManager.ExtractControl(23095)));
        }
        /// <summary>
        /// Converts each child name with AspectSettings.HideOutline before the lookup, unlike the
        /// sibling loops, and skips entries that are not ConnectionList.
        /// </summary>
        private void SelectResource(ConnectionList keywordsID, string windowAvailable, bool firstCategory, ToolboxQueue lastHandler, string previousLock)
        {
            var array = keywordsID.HideNode;
            foreach (var name in array)
            {
                var value = AspectSettings.HideOutline(name);
                var list = keywordsID[value] as ConnectionList;
                if (list == null) continue;
                // The number read with key 23299 picks the branch. 1 recurses into captionHeader
                // with the text at 23324 added to the path, sharing the visited set. 2 checks the
                // addressSet and lineDisposed subentries. Any other value adds nothing.
                var info = list.ToggleMemory(LineManager.ExtractControl(23299), 0);
                if (info == 1)
                {
                    var list2 = list[AspectSettings.captionHeader] as ConnectionList;
                    if (list2 != null)
                        PublishReference(list2, windowAvailable + LineManager.ExtractControl(1317) + name + LineManager.ExtractControl(23324), firstCategory, lastHandler, previousLock);
                }

                if (info == 2)
                {
                    var list2 = list[AspectSettings.addressSet] as ConnectionList;
                    if (list2 != null) EnableWindow(list2, windowAvailable + LineManager.ExtractControl(1317) + name, lastHandler, previousLock);
                    var list3 = list[AspectSettings.lineDisposed] as ConnectionList;
                    if (list3 != null) DisconnectBitmap(list3, windowAvailable + LineManager.ExtractControl(1317) + name);
                }
            }
        }
        /// <summary>
        /// Passes each ConnectionList child, with its name in the path, to DisconnectBitmap.
        /// </summary>
        private void GenerateRegistry(ConnectionList keywordsID, string windowAvailable)
        {
            var array = keywordsID.HideNode;
            foreach (var name in array)
            {
                var list = keywordsID[name] as ConnectionList;
                if (list == null) continue;
                DisconnectBitmap(list, windowAvailable + LineManager.ExtractControl(1317) + name);
            }
        }
        /// <summary>
        /// Compares the childPath value with the flags from CheckBookmark. For example, a value
        /// equal to the text at 15784 with both flags set yields two ERRORs, while one equal to the
        /// text at 15807 errs only when previousLock is set.
        /// </summary>
        private void DisconnectBitmap(ConnectionList keywordsID, string windowAvailable)
        {
            var obj = keywordsID.BuildEmulator(AspectSettings.childPath, "");
            if ((obj == LineManager.ExtractControl(15784) || obj == LineManager.ExtractControl(15807)) && previousLock == true) lastHandler.Add(new TextFileLoader(ConditionEventArgs.ERROR, windowAvailable + LineManager.ExtractControl(23359)));
            if ((obj == LineManager.ExtractControl(15784) || obj == LineManager.ExtractControl(15828)) && uriSet == true) lastHandler.Add(new TextFileLoader(ConditionEventArgs.ERROR, windowAvailable + LineManager.ExtractControl(23563)));
        }
    }
}
