/*
 * Builds typed field objects from PDF form dictionaries and writes field placements into a content
 * stream. Most lookups climb a chain of parent dictionaries through the
 * AspectSettings.userDataInitialized entry, stopping at a missing or non-dictionary parent or at a
 * dictionary that names itself. BuildFile walks a field array, recurses into nested arrays, and
 * hands each object made by DeployEditor (classified by LoadOutline) to a DialogScope. OpenNetwork
 * and ListActivity first check a field's type, then read its four-number rectangle and find its
 * appearance through IncreaseXmlFile. They then write a scale-and-offset placement into the stream
 * and register the appearance under a name no other entry uses.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    class ConditionLayout
    {
        /// <summary>
        /// Nothing is set up here; every other member is static and works only on the dictionaries,
        /// arrays and streams passed to it.
        /// </summary>
        public ConditionLayout()
        {

        }

        /// <summary>
        /// Move a reusable item based on Id from one list to another
        /// </summary>
        static void SearchFile(string keywordsID, PdfDictionary windowAvailable, PdfDictionary firstCategory)
        {
            // If the key is absent from the source, neither dictionary changes.
            PdfObject reuse = windowAvailable[keywordsID];
            if (reuse != null)
            {
                // The source entry is cleared before the target is set, so the object ends up
                // under the key in the target only.
                windowAvailable[keywordsID] = null;
                firstCategory[keywordsID] = reuse;
            }
        }

        /// <summary>
        /// Look up a string entry, walking up the parent chain while it is empty
        /// </summary>
        internal static string RebuildToolbar(PdfDictionary keywordsID)
        {
            PdfDictionary layout1;
            // Starts one level up; the dictionary's own value is read first and the parent chain
            // is only a fallback.
            layout1 = keywordsID[AspectSettings.userDataInitialized] as PdfDictionary;
            string layout_string = keywordsID.BuildEmulator(LineManager.ExtractControl(347048), "");
            // Climbs while the value is still empty. For example, an empty own value with a parent
            // holding "A" returns "A"; if no dictionary in the chain has a value, "" is returned.
            while (layout_string == "" && layout1 != null)
            {
                layout_string = layout1.BuildEmulator(LineManager.ExtractControl(347048), "");
                // A dictionary that lists itself as its own parent ends the walk here, which keeps
                // the loop from spinning on that entry forever.
                if (layout1 != layout1[AspectSettings.userDataInitialized])
                {
                    layout1 = layout1[AspectSettings.userDataInitialized] as PdfDictionary;
                }
                else
                {
                    break;
                }
            }
            return layout_string;
        }

        /// <summary>
        /// Find a dialog entry by name, or create a default one
        /// </summary>
        internal static PdfDictionary ToggleDialog(PdfDictionary keywordsID, string windowAvailable)
        {
            // The first lookup only checks a fixed nested path on the dictionary itself and never
            // climbs to parents.
            PdfDictionary dialog = null;
            PdfDictionary windows = keywordsID[AspectSettings.previousNames] as PdfDictionary;
            if (windows != null)
            {
                PdfDictionary window = windows[AspectSettings.containerDisposed] as PdfDictionary;
                if (window != null)
                {
                    PdfDictionary dialog_pane = window[AspectSettings.captionHeader] as PdfDictionary;
                    if (dialog_pane != null)
                    {
                        PdfDictionary dlg = dialog_pane[AspectSettings.addressInstance] as PdfDictionary;
                        if (dlg != null)
                        {
                            dialog = dlg[windowAvailable] as PdfDictionary;
                        }
                    }
                }
            }
            // Fallback names are tried in this order: the requested name, then two fixed names,
            // then null. The loop below stops after all four fail.
            string[] dlg_names = new string[4] { windowAvailable, LineManager.ExtractControl(347055), LineManager.ExtractControl(347066), null };
            int i = 0;
            // Turns true as soon as any walk steps to a parent. It stays true even if a later name
            // is then found on the starting dictionary.
            bool create_dialog = false;
            while (dialog == null)
            {
                // For each candidate name, the search restarts at the starting dictionary and
                // climbs the parent chain until a match or the top.
                PdfDictionary layoutx = keywordsID;
                while (layoutx != null)
                {
                    PdfDictionary dx1;
                    dx1 = layoutx[AspectSettings.versionPosition] as PdfDictionary;
                    if (dx1 != null)
                    {
                        PdfDictionary dlgx1;
                        dlgx1 = dx1[AspectSettings.addressInstance] as PdfDictionary;
                        if (dlgx1 != null)
                        {
                            dialog = dlgx1.LoadReference(dlg_names[i], null);
                        }
                    }
                    if (dialog != null)
                    {
                        break;
                    }
                    // A dictionary whose parent entry is itself ends the climb, so a
                    // self-reference cannot loop forever.
                    if (layoutx[AspectSettings.userDataInitialized] == layoutx)
                    {
                        break;
                    }
                    layoutx = layoutx[AspectSettings.userDataInitialized] as PdfDictionary;
                    create_dialog = true;
                }
                if (dialog != null)
                {
                    break;
                }
                i += 1;
                if (i == dlg_names.Length)
                {
                    break;
                }
            }
            // Nothing matched under any name, so a default dictionary is built for six known
            // names. Four of them get containerCache as rootOptions and two get
            // previousSyncObject; any other name leaves dialog null. These defaults are returned
            // but not stored anywhere.
            if (dialog == null)
            {
                string layoutxx = windowAvailable;
                if (layoutxx == LineManager.ExtractControl(347087))
                {
                    dialog = new ReferenceManager();
                    dialog[AspectSettings.dataCount] = AspectSettings.addressInstance;
                    dialog[AspectSettings.logDisposed] = AspectSettings.childValues;
                    dialog[AspectSettings.currentNode] = AspectSettings.colorToken;
                    dialog[AspectSettings.rootOptions] = AspectSettings.containerCache;
                }
                else if (layoutxx == LineManager.ExtractControl(347100))
                {
                    dialog = new ReferenceManager();
                    dialog[AspectSettings.dataCount] = AspectSettings.addressInstance;
                    dialog[AspectSettings.logDisposed] = AspectSettings.childValues;
                    dialog[AspectSettings.currentNode] = AspectSettings.colorToken;
                    dialog[AspectSettings.rootOptions] = AspectSettings.containerCache;
                }
                else if (layoutxx == LineManager.ExtractControl(347055))
                {
                    dialog = new ReferenceManager();
                    dialog[AspectSettings.dataCount] = AspectSettings.addressInstance;
                    dialog[AspectSettings.logDisposed] = AspectSettings.childValues;
                    dialog[AspectSettings.currentNode] = AspectSettings.colorToken;
                    dialog[AspectSettings.rootOptions] = AspectSettings.containerCache;
                }
                else if (layoutxx == LineManager.ExtractControl(347066))
                {
                    dialog = new ReferenceManager();
                    dialog[AspectSettings.dataCount] = AspectSettings.addressInstance;
                    dialog[AspectSettings.logDisposed] = AspectSettings.childValues;
                    dialog[AspectSettings.currentNode] = AspectSettings.colorToken;
                    dialog[AspectSettings.rootOptions] = AspectSettings.containerCache;
                }
                else if (layoutxx == LineManager.ExtractControl(347117))
                {
                    dialog = new ReferenceManager();
                    dialog[AspectSettings.dataCount] = AspectSettings.addressInstance;
                    dialog[AspectSettings.logDisposed] = AspectSettings.childValues;
                    dialog[AspectSettings.currentNode] = AspectSettings.colorToken;
                    dialog[AspectSettings.rootOptions] = AspectSettings.previousSyncObject;
                }
                else if (layoutxx == LineManager.ExtractControl(347128))
                {
                    dialog = new ReferenceManager();
                    dialog[AspectSettings.dataCount] = AspectSettings.addressInstance;
                    dialog[AspectSettings.logDisposed] = AspectSettings.childValues;
                    dialog[AspectSettings.currentNode] = AspectSettings.colorToken;
                    dialog[AspectSettings.rootOptions] = AspectSettings.previousSyncObject;
                }
            }
            else
            {
                // A dialog found only through a parent or a fallback name is copied into the
                // starting dictionary under the requested name. The intermediate dictionaries are
                // created if missing, so the next call finds it on the first level.
                if (create_dialog)
                {
                    PdfDictionary dx2 = keywordsID[AspectSettings.versionPosition] as PdfDictionary;
                    if (dx2 == null)
                    {
                        dx2 = new PdfDictionary();
                        keywordsID[AspectSettings.versionPosition] = dx2;
                    }
                    PdfDictionary dlgx2 = dx2[AspectSettings.addressInstance] as PdfDictionary;
                    if (dlgx2 == null)
                    {
                        dlgx2 = new PdfDictionary();
                        dx2[AspectSettings.addressInstance] = dlgx2;
                    }
                    dlgx2[windowAvailable] = dialog;
                }
            }
            return dialog;
        }

        /// <summary>
        /// Deploy the items of a list, descending into nested documents
        /// </summary>
        internal static void BuildFile(PdfArray keywordsID, DialogScope windowAvailable, bool firstCategory)
        {
            // Entries that are not dictionaries are skipped without error.
            for (int i = 0; i < keywordsID.JoinTextFile; i += 1)
            {
                PdfDictionary layout1 = keywordsID[i] as PdfDictionary;
                if (layout1 != null)
                {
                    PdfArray child2 = layout1[AspectSettings.filterToken] as PdfArray;
                    // An entry counts as a nested group only if its child array is non-empty and
                    // only the first child passes the checks below; the other children are not
                    // inspected.
                    bool is_document = child2 != null && child2.JoinTextFile > 0;
                    if (is_document)
                    {
                        PdfDictionary child2property = child2[0] as PdfDictionary;
                        if (child2property != null)
                        {
                            // The key used here for the value is the same key DeployEditor reads
                            // as the object's name.
                            string child2property_name = child2property.BuildEmulator(LineManager.ExtractControl(2322), "");
                            string child2property_value = child2property.BuildEmulator(LineManager.ExtractControl(24365), "");
                            // The first child must carry the fixed name under the first key and a
                            // non-empty value under the second; otherwise the entry is built as a
                            // single object.
                            if (child2property_name != LineManager.ExtractControl(14638) || child2property_value.Length == 0)
                            {
                                is_document = false;
                            }
                        }
                        else
                        {
                            is_document = false;
                        }
                    }
                    if (is_document)
                    {
                        // Recursion keeps the same scope and flag, so nested items land in the
                        // same DialogScope as top-level ones.
                        BuildFile(child2, windowAvailable, firstCategory);
                    }
                    else
                    {
                        // DeployEditor is always called with true for its second argument here.
                        // Its result, which can be null for unhandled kinds, is passed on
                        // unchanged.
                        AssemblyInvoker item = DeployEditor(layout1, true, firstCategory);
                        windowAvailable.DeleteDomain(item);
                    }
                }
            }
        }

        /// <summary>
        /// Converts a dotted name into a chain of parent nodes and returns the topmost one
        /// </summary>
        internal static PdfDictionary DeleteDomain(PdfDictionary keywordsID)
        {
            // The full dotted name is split on '.'; an empty name gives a single empty part, so
            // the loop below does not run.
            string name_parts = keywordsID.BuildEmulator(LineManager.ExtractControl(24365), "");
            string[] name_arr = name_parts.Split(new char[1] { '.' });
            PdfDictionary exec;
            exec = keywordsID;
            // The dictionary keeps only the last part as its own name entry. Its original name
            // entry is left as it was.
            keywordsID[AspectSettings.currentFilter] = new SolutionService(name_arr[name_arr.Length - 1]);
            // Builds ancestors from the second-last part up. For "a.b.c" the dictionary gets "c",
            // a new node "b" becomes its parent with the dictionary as its only child, and "a"
            // becomes the parent of "b" and is returned. The returned top node has no parent
            // entry.
            for (int i = name_arr.Length - 2; i >= 0; i -= 1)
            {
                ReferenceManager node = new ReferenceManager();
                node[AspectSettings.currentFilter] = new SolutionService(name_arr[i]);
                exec[AspectSettings.userDataInitialized] = node;
                PdfArray children = new PdfArray();
                children.CheckDeployment(exec);
                node[AspectSettings.filterToken] = children;
                exec = node;
            }
            return exec;
        }

        /// <summary>
        /// Binds a widget's field to the form data: the topmost node of its parent chain is listed
        /// in the form's field list (made when missing) unless it is there already. Returns the
        /// widget, whose entries DeployEditor reads (taking them from the parent where needed).
        /// </summary>
        internal static PdfDictionary ToggleAssistant(PdfDictionary keywordsID, PdfDictionary windowAvailable)
        {
            // A missing widget or form gives null, and nothing is added to the form.
            if (keywordsID == null || windowAvailable == null)
                return null;
            PdfDictionary top = keywordsID;
            // Climbs while the parent entry is a dictionary other than the node itself, so a
            // self-reference or a non-dictionary parent ends the climb.
            while (top[AspectSettings.userDataInitialized] is PdfDictionary && top[AspectSettings.userDataInitialized] != top)
                top = (PdfDictionary)top[AspectSettings.userDataInitialized];
            PdfArray fields = windowAvailable[AspectSettings.categoryCache] as PdfArray;
            if (fields == null)
            {
                fields = new PdfArray();
                windowAvailable[AspectSettings.categoryCache] = fields;
            }
            // A negative result from ConnectAction is treated as "not present". Calling this twice
            // for fields sharing the same top node adds that node only once.
            if (fields.ConnectAction(top) < 0)
                fields.CheckDeployment(top);
            return keywordsID;
        }

        /// <summary>
        /// Deploy an object using layout
        /// </summary>
        internal static AssemblyInvoker DeployEditor(PdfDictionary keywordsID, bool windowAvailable, bool firstCategory)
        {
            // Name, type string and flag integer are read from the same dictionary; a missing flag
            // entry counts as 0.
            string name = keywordsID.BuildEmulator(LineManager.ExtractControl(24365), "");
            string value = keywordsID.BuildEmulator(LineManager.ExtractControl(24030), "");
            int version = keywordsID.ToggleMemory(LineManager.ExtractControl(28778), 0);
            WindowSet @class = LoadOutline(value, version);
            // Only the fallback kind triggers a retry with the parent. In that case the name, type
            // and flags are all taken from the parent, replacing the widget's own name even if it
            // was non-empty.
            if (@class == WindowSet.urlLength)
            {
                if (keywordsID[AspectSettings.userDataInitialized] != null)
                {
                    PdfDictionary layoutx = keywordsID[AspectSettings.userDataInitialized] as PdfDictionary;
                    if (layoutx != null)
                    {
                        name = layoutx.BuildEmulator(LineManager.ExtractControl(24365), "");
                        value = layoutx.BuildEmulator(LineManager.ExtractControl(24030), "");
                        version = layoutx.ToggleMemory(LineManager.ExtractControl(28778), 0);
                        @class = LoadOutline(value, version);
                    }
                }
            }
            // The fixed substitution runs after the possible switch to the parent's name, so it
            // applies to whichever name was kept.
            name = name.Replace(LineManager.ExtractControl(28772), LineManager.ExtractControl(28775));
            if (name == "")
            {
                // An empty name, whether the dictionary's own or the parent's, is replaced by a
                // fresh GUID string, so every created object gets a non-empty name.
                name = System.Guid.NewGuid().ToString();
            }
            AssemblyInvoker obj = null;
            // Kinds not listed here return null.
            switch (@class)
            {
                case WindowSet.keywordsID:
                    obj = new ProcessDesigner(name, keywordsID, windowAvailable, firstCategory);
                    break;
                case WindowSet.windowAvailable:
                    obj = new ViewTable(name, keywordsID, windowAvailable, firstCategory);
                    break;
                case WindowSet.firstCategory:
                    obj = new DomainStack(name, keywordsID, windowAvailable, firstCategory);
                    break;
                case WindowSet.lastHandler:
                    obj = new Selection(name, keywordsID, windowAvailable, firstCategory);
                    break;
                case WindowSet.previousLock:
                    obj = new PluginConverter(name, keywordsID, windowAvailable, firstCategory);
                    break;
                case WindowSet.uriSet:
                    obj = new NetworkFactory(name, keywordsID, windowAvailable, firstCategory);
                    break;
                case WindowSet.urlCollection:
                    obj = new ContextProvider(name, keywordsID, windowAvailable, firstCategory);
                    break;
                // The fallback kind still produces a plain AssemblyInvoker carrying only the name.
                case WindowSet.urlLength:
                    obj = new AssemblyInvoker(name);
                    break;
            }
            return obj;
        }

        /// <summary>
        /// Determine the kind of object from its type name and flags
        /// </summary>
        static WindowSet LoadOutline(string keywordsID, int windowAvailable)
        {
            // Every test below runs in order and a later match overwrites an earlier one, so the
            // last matching rule decides. With no match the fallback kind is returned.
            WindowSet obj = WindowSet.urlLength;
            if (keywordsID == LineManager.ExtractControl(347171))
            {
                obj = WindowSet.keywordsID;
            }
            // For the second type string with flags 0x48, the tests here give windowAvailable,
            // then firstCategory (0x10 clear), then lastHandler (0x40 set), so lastHandler wins.
            // Flags 0x28 skip this test and yield firstCategory; flags 0x20 alone match nothing
            // and give the fallback.
            if (keywordsID == LineManager.ExtractControl(347178) && (windowAvailable & 0x20) == 0)
            {
                obj = WindowSet.windowAvailable;
            }
            if (keywordsID == LineManager.ExtractControl(347178) && (windowAvailable & 0x8) != 0 && (windowAvailable & 0x10) == 0)
            {
                obj = WindowSet.firstCategory;
            }
            if (keywordsID == LineManager.ExtractControl(347178) && (windowAvailable & 0x8) != 0 && (windowAvailable & 0x40) != 0)
            {
                obj = WindowSet.lastHandler;
            }
            // For the third type string, flags 0 give previousLock and flags 0x8 give uriSet,
            // because the next test overwrites. Flags 0x20 alone match neither and give the
            // fallback.
            if (keywordsID == LineManager.ExtractControl(347187) && (windowAvailable & 0x20) == 0)
            {
                obj = WindowSet.previousLock;
            }
            if (keywordsID == LineManager.ExtractControl(347187) && (windowAvailable & 0x8) != 0 && (windowAvailable & 0x10) == 0)
            {
                obj = WindowSet.uriSet;
            }
            if (keywordsID == LineManager.ExtractControl(347194))
            {
                obj = WindowSet.urlCollection;
            }
            return obj;
        }


        /// <summary>
        /// Find the item of an entry in its window list
        /// </summary>
        internal static ViewEditor IncreaseXmlFile(AssistantConverter keywordsID, PdfDictionary windowAvailable, bool firstCategory)
        {
            ViewEditor create = null;
            PdfDictionary windows = windowAvailable[AspectSettings.previousNames] as PdfDictionary;
            // When the entry is missing and a converter is given, FormatRegistry is called and the
            // entry is read again. The caller's flag is passed through to that call.
            if (windows == null && keywordsID != null)
            {
                keywordsID.FormatRegistry(firstCategory);
                windows = windowAvailable[AspectSettings.previousNames] as PdfDictionary;
            }
            if (windows != null)
            {
                PdfDictionary window = windows[AspectSettings.containerDisposed] as PdfDictionary;
                string window_name = windowAvailable.BuildEmulator(AspectSettings.keywordsEnabled, "");
                // A non-empty name selects a sub-entry by that name; an empty name or a missing
                // container leaves the lookup one level higher.
                if (window_name != "" && window != null)
                {
                    window = window[window_name] as PdfDictionary;
                }
                // Only a ViewEditor is returned; any other dictionary found gives null.
                create = window as ViewEditor;
            }
            if (create != null)
            {
                // A successful lookup writes this entry on the found object on every call, so
                // finding an item also changes it.
                create[AspectSettings.logDisposed] = AspectSettings.rootNames;
            }
            return create;
        }


        /// <summary>
        /// Write the placement of an item to a stream
        /// </summary>
        internal static void OpenNetwork(AssistantConverter keywordsID, PdfDictionary windowAvailable, Stream firstCategory, bool lastHandler, bool previousLock)
        {
            // The type check runs only when requested. It takes the field's own type, or the
            // parent's when the field has none, and marks the result as inherited.
            if (lastHandler)
            {
                string self_type = "";
                bool inherited = false;
                if (windowAvailable[AspectSettings.logEnabled] != null)
                {
                    self_type = windowAvailable.BuildEmulator(AspectSettings.logEnabled, "");
                }
                else
                {
                    PdfDictionary layoutx = windowAvailable[AspectSettings.userDataInitialized] as PdfDictionary;
                    if (layoutx != null)
                    {
                        self_type = layoutx.BuildEmulator(AspectSettings.logEnabled, "");
                        inherited = true;
                    }
                }
                // For the one type checked here, an empty list string requires an outputEnabled
                // dictionary holding at least one of the two arrays. Otherwise the method returns
                // without writing anything.
                if (self_type == LineManager.ExtractControl(347171))
                {
                    string enum_list = "";
                    if (windowAvailable[AspectSettings.propStoreCollection] != null)
                    {
                        enum_list = windowAvailable.BuildEmulator(AspectSettings.propStoreCollection, "");
                        // An own entry that is present but empty falls back to the parent's value
                        // only when the type itself came from the parent.
                        if (enum_list == "" && inherited)
                        {
                            PdfDictionary layoutxx = windowAvailable[AspectSettings.userDataInitialized] as PdfDictionary;
                            enum_list = layoutxx.BuildEmulator(AspectSettings.propStoreCollection, "");
                        }
                    }
                    else if (inherited)
                    {
                        PdfDictionary layoutxx = windowAvailable[AspectSettings.userDataInitialized] as PdfDictionary;
                        enum_list = layoutxx.BuildEmulator(AspectSettings.propStoreCollection, "");
                    }
                    if (enum_list == "")
                    {
                        PdfDictionary enums = windowAvailable[AspectSettings.outputEnabled] as PdfDictionary;
                        if (enums == null)
                        {
                            return;
                        }
                        PdfArray key_list = enums[AspectSettings.nameMap] as PdfArray;
                        PdfArray value_list = enums[AspectSettings.timerCollection] as PdfArray;
                        if (key_list == null && value_list == null)
                        {
                            return;
                        }
                    }
                }
            }
            PdfArray line = windowAvailable[AspectSettings.versionInitialized] as PdfArray;
            // The rectangle must hold exactly four numbers; anything else writes nothing.
            if (line == null || line.JoinTextFile != 4)
            {
                return;
            }
            double line_x1 = line.OrderTreeNode(0);
            double line_y1 = line.OrderTreeNode(1);
            double line_x2 = line.OrderTreeNode(2);
            double line_y2 = line.OrderTreeNode(3);
            // Corners may come in any order. For example, [100, 200, 40, 260] gives x = 40, y =
            // 200, w = 60, h = 60.
            double x = Math.Min(line_x1, line_x2);
            double y = Math.Min(line_y1, line_y2);
            double w = Math.Abs(line_x2 - line_x1);
            double h = Math.Abs(line_y2 - line_y1);
            ViewEditor rect = IncreaseXmlFile(keywordsID, windowAvailable, false);
            // Nothing is written unless the appearance is found and both width and height exceed
            // fixed thresholds.
            if (rect != null && w > QueueHelper.ToggleAssistant(61965) && h > QueueHelper.ToggleAssistant(61973))
            {
                PdfDictionary mark = windowAvailable[AspectSettings.lockCollection] as PdfDictionary;
                PdfDictionary lpsx = mark[AspectSettings.captionHeader] as PdfDictionary;
                // When the marked dictionary lacks the sub-dictionary, the nearest ancestor that
                // has one is used as it is. A new one is created and attached to the marked
                // dictionary only when no ancestor has one.
                if (lpsx == null)
                {
                    PdfDictionary layoutx = mark;
                    PdfDictionary node = layoutx[AspectSettings.captionHeader] as PdfDictionary;
                    while (node == null)
                    {
                        layoutx = layoutx[AspectSettings.userDataInitialized] as PdfDictionary;
                        if (layoutx == null)
                        {
                            break;
                        }
                        node = layoutx[AspectSettings.captionHeader] as PdfDictionary;
                    }
                    if (node == null)
                    {
                        lpsx = new PdfDictionary();
                        mark[AspectSettings.captionHeader] = lpsx;
                    }
                    else
                    {
                        lpsx = node;
                    }
                }
                // The named-entry dictionary is created on demand, so the registration at the end
                // always has a target.
                PdfDictionary curves = lpsx[AspectSettings.lineInstance] as PdfDictionary;
                if (curves == null)
                {
                    curves = new PdfDictionary();
                    lpsx[AspectSettings.lineInstance] = curves;
                }
                double[] rect_list = null;
                AffineTransform lpsx2 = new AffineTransform();
                PdfArray prop = rect[AspectSettings.lineList] as PdfArray;
                if (prop != null)
                {
                    rect_list = prop.IncreaseDomain();
                    // A short number array is zero-padded into a new array, and that array is
                    // stored back on the appearance, so later calls read the padded version.
                    if (rect_list.Length < QueueHelper.SearchFile(61985))
                    {
                        double[] rect_list2 = new double[QueueHelper.SearchFile(61989)];
                        Array.Copy(rect_list, rect_list2, rect_list.Length);
                        rect_list = rect_list2;
                        rect[AspectSettings.lineList] = new PdfArray(rect_list);
                    }
                    // The first six numbers form the transform. Without the array the
                    // default-constructed AffineTransform is kept.
                    lpsx2 = new AffineTransform(rect_list[0], rect_list[1], rect_list[2], rect_list[3], rect_list[4], rect_list[5]);
                }
                PdfArray orig_proportionals_prop = rect[AspectSettings.sessionHandle] as PdfArray;
                // A missing box is created with two slots set to fixed values and stored on the
                // appearance, so it is made only once per appearance.
                if (orig_proportionals_prop == null)
                {
                    double[] ls = new double[QueueHelper.SearchFile(62017)];
                    ls[QueueHelper.SearchFile(62021)] = QueueHelper.ToggleAssistant(62025);
                    ls[QueueHelper.SearchFile(62033)] = QueueHelper.ToggleAssistant(62037);
                    orig_proportionals_prop = new PdfArray(ls);
                    rect[AspectSettings.sessionHandle] = orig_proportionals_prop;
                }
                double[] orig_proportionals = orig_proportionals_prop.IncreaseDomain();
                // The box is passed through the transform before it is compared with the field
                // rectangle.
                orig_proportionals = lpsx2.TransformBox(orig_proportionals[0], orig_proportionals[1], orig_proportionals[2], orig_proportionals[3]);
                // The scale maps box width to field width, and a zero-width box gets a fixed value
                // instead, to avoid dividing by zero. For example, a box [0, 0, 20, 10] with w =
                // 60 and h = 60 gives scales 3 and 6, with offsets x and y unchanged.
                double prop_x = orig_proportionals[0] == orig_proportionals[2] ? QueueHelper.ToggleAssistant(62077) : w / (orig_proportionals[2] - orig_proportionals[0]);
                double prop_y = orig_proportionals[1] == orig_proportionals[3] ? QueueHelper.ToggleAssistant(62101) : h / (orig_proportionals[3] - orig_proportionals[1]);
                double prop_orig_x = x - orig_proportionals[0] * prop_x;
                double prop_orig_y = y - orig_proportionals[1] * prop_y;
                // The stream is repositioned before writing, so the placement text goes at that
                // fixed position rather than wherever the stream last stopped.
                firstCategory.Seek(QueueHelper.SearchFile(62117), (SeekOrigin)QueueHelper.SearchFile(62121));
                PaneSerializer.SearchFile(firstCategory, LineManager.ExtractControl(347411));
                PaneSerializer.RebuildToolbar(firstCategory, prop_x, prop_y, prop_orig_x, prop_orig_y);
                PaneSerializer.SearchFile(firstCategory, LineManager.ExtractControl(347416));
                int count = QueueHelper.SearchFile(62145);
                string name = LineManager.ExtractControl(347425) + count;
                // The counter climbs until the name is free in the named-entry dictionary, so an
                // existing entry is never replaced. For example, if the first two counter values
                // are taken, the third is used.
                while (curves[name] != null)
                {
                    count += 1;
                    name = LineManager.ExtractControl(347425) + count;
                }
                PaneSerializer.SearchFile(firstCategory, name + LineManager.ExtractControl(347432));
                // The name just written to the stream is mapped to the appearance object.
                curves[name] = rect;
            }
        }


        /// <summary>
        /// Write the placement of an item to a stream, reusing its appearance where requested
        /// </summary>
        internal static void ListActivity(AssistantConverter keywordsID, PdfDictionary windowAvailable, Stream firstCategory, bool lastHandler, bool previousLock)
        {
            if (lastHandler)
            {
                string self_type = "";
                bool inherited = false;
                if (windowAvailable[AspectSettings.logEnabled] != null)
                {
                    self_type = windowAvailable.BuildEmulator(AspectSettings.logEnabled, "");
                }
                else
                {
                    PdfDictionary layoutx = windowAvailable[AspectSettings.userDataInitialized] as PdfDictionary;
                    if (layoutx != null)
                    {
                        self_type = layoutx.BuildEmulator(AspectSettings.logEnabled, "");
                        inherited = true;
                    }
                }
                if (self_type == LineManager.ExtractControl(347171))
                {
                    string enum_list = "";
                    if (windowAvailable[AspectSettings.propStoreCollection] != null)
                    {
                        enum_list = windowAvailable.BuildEmulator(AspectSettings.propStoreCollection, "");
                        if (enum_list == "" && inherited)
                        {
                            PdfDictionary layoutxx = windowAvailable[AspectSettings.userDataInitialized] as PdfDictionary;
                            enum_list = layoutxx.BuildEmulator(AspectSettings.propStoreCollection, "");
                        }
                    }
                    else if (inherited)
                    {
                        PdfDictionary layoutxx = windowAvailable[AspectSettings.userDataInitialized] as PdfDictionary;
                        enum_list = layoutxx.BuildEmulator(AspectSettings.propStoreCollection, "");
                    }
                    if (enum_list == "")
                    {
                        PdfDictionary enums = windowAvailable[AspectSettings.outputEnabled] as PdfDictionary;
                        if (enums == null)
                        {
                            return;
                        }
                        PdfArray key_list = enums[AspectSettings.nameMap] as PdfArray;
                        PdfArray value_list = enums[AspectSettings.timerCollection] as PdfArray;
                        if (key_list == null && value_list == null)
                        {
                            return;
                        }
                    }
                }
            }
            PdfArray line = windowAvailable[AspectSettings.versionInitialized] as PdfArray;
            if (line == null || line.JoinTextFile != 4)
            {
                return;
            }
            double line_x1 = line.OrderTreeNode(0);
            double line_y1 = line.OrderTreeNode(1);
            double line_x2 = line.OrderTreeNode(2);
            double line_y2 = line.OrderTreeNode(3);
            double x = Math.Min(line_x1, line_x2);
            double y = Math.Min(line_y1, line_y2);
            double w = Math.Abs(line_x2 - line_x1);
            double h = Math.Abs(line_y2 - line_y1);
            // The caller's reuse flag is passed on to IncreaseXmlFile; the other steps up to the
            // placement write match OpenNetwork.
            ViewEditor rect = IncreaseXmlFile(keywordsID, windowAvailable, previousLock ? true : false);
            if (rect != null && w > QueueHelper.ToggleAssistant(62197) && h > QueueHelper.ToggleAssistant(62205))
            {
                PdfDictionary mark = windowAvailable[AspectSettings.lockCollection] as PdfDictionary;
                PdfDictionary lpsx = mark[AspectSettings.captionHeader] as PdfDictionary;
                if (lpsx == null)
                {
                    PdfDictionary layoutxx = mark;
                    PdfDictionary node = layoutxx[AspectSettings.captionHeader] as PdfDictionary;
                    while (node == null)
                    {
                        layoutxx = layoutxx[AspectSettings.userDataInitialized] as PdfDictionary;
                        if (layoutxx == null)
                        {
                            break;
                        }
                        node = layoutxx[AspectSettings.captionHeader] as PdfDictionary;
                    }
                    if (node == null)
                    {
                        lpsx = new PdfDictionary();
                        mark[AspectSettings.captionHeader] = lpsx;
                    }
                    else
                    {
                        lpsx = node;
                    }
                }
                PdfDictionary curves = lpsx[AspectSettings.lineInstance] as PdfDictionary;
                if (curves == null)
                {
                    curves = new PdfDictionary();
                    lpsx[AspectSettings.lineInstance] = curves;
                }
                double[] rect_list = null;
                AffineTransform lpsx2 = new AffineTransform();
                PdfArray prop = rect[AspectSettings.lineList] as PdfArray;
                if (prop != null)
                {
                    rect_list = prop.IncreaseDomain();
                    if (rect_list.Length < QueueHelper.SearchFile(62217))
                    {
                        double[] rect_list2 = new double[QueueHelper.SearchFile(62221)];
                        Array.Copy(rect_list, rect_list2, rect_list.Length);
                        rect_list = rect_list2;
                        rect[AspectSettings.lineList] = new PdfArray(rect_list);
                    }
                    lpsx2 = new AffineTransform(rect_list[0], rect_list[1], rect_list[2], rect_list[3], rect_list[4], rect_list[5]);
                }
                PdfArray orig_proportionals_prop = rect[AspectSettings.sessionHandle] as PdfArray;
                if (orig_proportionals_prop == null)
                {
                    double[] ls = new double[QueueHelper.SearchFile(62249)];
                    ls[QueueHelper.SearchFile(62253)] = QueueHelper.ToggleAssistant(62257);
                    ls[QueueHelper.SearchFile(62265)] = QueueHelper.ToggleAssistant(62269);
                    orig_proportionals_prop = new PdfArray(ls);
                    rect[AspectSettings.sessionHandle] = orig_proportionals_prop;
                }
                double[] orig_proportionals = orig_proportionals_prop.IncreaseDomain();
                orig_proportionals = lpsx2.TransformBox(orig_proportionals[0], orig_proportionals[1], orig_proportionals[2], orig_proportionals[3]);
                double prop_x = orig_proportionals[0] == orig_proportionals[2] ? QueueHelper.ToggleAssistant(62309) : w / (orig_proportionals[2] - orig_proportionals[0]);
                double prop_y = orig_proportionals[1] == orig_proportionals[3] ? QueueHelper.ToggleAssistant(62333) : h / (orig_proportionals[3] - orig_proportionals[1]);
                double prop_orig_x = x - orig_proportionals[0] * prop_x;
                double prop_orig_y = y - orig_proportionals[1] * prop_y;
                firstCategory.Seek(QueueHelper.SearchFile(62349), (SeekOrigin)QueueHelper.SearchFile(62353));
                PaneSerializer.SearchFile(firstCategory, LineManager.ExtractControl(347411));
                PaneSerializer.RebuildToolbar(firstCategory, prop_x, prop_y, prop_orig_x, prop_orig_y);
                PaneSerializer.SearchFile(firstCategory, LineManager.ExtractControl(347416));
                // Reuse happens only when asked for and when the appearance has the entry checked
                // here. Otherwise the appearance is registered under a new name, as in
                // OpenNetwork.
                if (previousLock && rect[(GroupEditor)FunctionToken.urlLength] != null)
                {
                    if (lpsx2.IsIdentity)
                    {
                        // The six transform numbers are written before the reused content only
                        // when IsIdentity is true.
                        PaneSerializer.RebuildToolbar(firstCategory, lpsx2.A, lpsx2.B, lpsx2.C, lpsx2.D, lpsx2.E, lpsx2.F);
                        PaneSerializer.SearchFile(firstCategory, LineManager.ExtractControl(31891));
                    }
                    // The appearance content is written directly into the stream instead of being
                    // referenced by name.
                    rect.Enable.WriteTo(firstCategory);
                    PdfDictionary attrs = lpsx[AspectSettings.addressInstance] as PdfDictionary;
                    if (attrs == null)
                    {
                        attrs = new PdfDictionary();
                        lpsx[AspectSettings.addressInstance] = attrs;
                    }
                    PdfDictionary extra_attrs = rect[AspectSettings.captionHeader] as PdfDictionary;
                    PdfDictionary lpsx_attrs = extra_attrs[AspectSettings.addressInstance] as PdfDictionary;
                    // Each entry of the appearance's nested dictionary is copied into the target's
                    // matching dictionary, replacing any entry with the same name.
                    string[] attr_names = lpsx_attrs.HideNode;
                    foreach (string attr_name in attr_names)
                    {
                        attrs[attr_name] = lpsx_attrs[attr_name];
                    }
                }
                else
                {
                    int count = QueueHelper.SearchFile(62421);
                    string name = LineManager.ExtractControl(347425) + count;
                    while (curves[name] != null)
                    {
                        count += 1;
                        name = LineManager.ExtractControl(347425) + count;
                    }
                    // The naming path uses a different suffix from OpenNetwork, and the closing
                    // text below follows both paths.
                    PaneSerializer.SearchFile(firstCategory, name + LineManager.ExtractControl(31900));
                    curves[name] = rect;
                }
                // Written after either path, so every placement that passed the size check ends
                // with the same closing text.
                PaneSerializer.SearchFile(firstCategory, LineManager.ExtractControl(31909));
            }
        }
    }
}
