/*
 * Provides static helpers over a tree of MethodStack dictionaries, where a node can point to its
 * parent through its ActivitySite.pathEnabled entry and to its children through an AspectFactory
 * under ActivitySite.generatorPosition. ProcessOutline and DetachSolution resolve values by
 * climbing that parent chain, and DetachSolution can cache what it finds or fall back to built-in
 * StoreInfo defaults. GenerateLine builds such a chain from a name split on a separator.
 * AllocateMenu walks children recursively and hands each leaf to ReplaceFunction, which uses
 * ResolveControl to choose a Disk subclass. FindStore and DetachEmulator get an appearance through
 * DisableVector, write a scale-and-offset transform plus a reference to it or an inline copy of it
 * to an output stream, and register what they write in the page's resource dictionaries.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Has no fields. Every method is static and works only through its arguments, adding entries
    /// to the dictionaries passed in rather than keeping state of its own.
    /// </summary>
    internal class BitmapManager
    {
        /// <summary>
        /// Moves the entry under key from source to target. A non-null value is written to target
        /// and the source entry is set to null. A null value leaves both dictionaries untouched, so
        /// an existing target entry is never replaced with null.
        /// </summary>
        private static void FindCondition(string key, MethodStack source, MethodStack target)
        {
            ServerCollection value = source[key];
            if (value != null)
            {
                source[key] = null;
                target[key] = value;
            }
        }

        /// <summary>
        /// Returns the string stored under the DeploymentProvider.FindCondition(341501) key. The
        /// dictionary's own value is read first. Each pass of the loop then overwrites value with
        /// the same key read from the current ancestor and moves one step up the pathEnabled chain.
        /// </summary>
        internal static string ProcessOutline(MethodStack dictionary)
        {
            // The walk starts one level up, at the dictionary's own pathEnabled parent.
            MethodStack parent = dictionary[ActivitySite.pathEnabled] as MethodStack;
            string value = dictionary.ClearProject(DeploymentProvider.FindCondition(341501), "");
            // When value is empty, the loop runs only while an ancestor exists. When it is
            // non-empty, a FileStream.ProcessOutline value decides instead of the parent test.
            while ((value != "" ? FileStream.ProcessOutline(49513) : (parent != null ? 1 : 0)) != 0)
            {
                value = parent.ClearProject(DeploymentProvider.FindCondition(341501), "");
                // Compares whether the ancestor names itself as its own pathEnabled parent against
                // a FileStream.ProcessOutline value. Besides the loop guard, this is the only
                // exit, and it is the check that can stop the walk at a node that refers to
                // itself.
                if ((object.ReferenceEquals(parent, parent[ActivitySite.pathEnabled]) ? 1 : 0) != FileStream.ProcessOutline(49509))
                {
                    break;
                }
                parent = parent[ActivitySite.pathEnabled] as MethodStack;
            }
            return value;
        }

        /// <summary>
        /// Looks up a named entry in two stages. The first stage follows the nested chain
        /// fontEnabled, currentId, parentFont, addressCollection inside the dictionary itself. The
        /// second searches the managerLength cache of the dictionary and of each ancestor, trying
        /// several candidate names in turn. A miss for some fixed names yields a newly built
        /// StoreInfo default. A hit can be stored in the dictionary's own managerLength cache, so
        /// later calls find it there without climbing.
        /// </summary>
        internal static MethodStack DetachSolution(MethodStack dictionary, string name)
        {
            MethodStack result = null;
            // Each level is cast with as, so a missing or differently typed entry at any level
            // leaves result null and sends the search on to the cache stage.
            MethodStack root = dictionary[ActivitySite.fontEnabled] as MethodStack;
            if (root != null)
            {
                MethodStack form = root[ActivitySite.currentId] as MethodStack;
                if (form != null)
                {
                    MethodStack resources = form[ActivitySite.parentFont] as MethodStack;
                    if (resources != null)
                    {
                        MethodStack entries = resources[ActivitySite.addressCollection] as MethodStack;
                        if (entries != null)
                        {
                            result = entries[name] as MethodStack;
                        }
                    }
                }
            }
            // Candidate names for the outer loop: the requested name plus two names from
            // DeploymentProvider that also appear among the names given a default StoreInfo
            // further down.
            string[] names = new string[FileStream.ProcessOutline(49517)];
            names[FileStream.ProcessOutline(49521)] = name;
            names[FileStream.ProcessOutline(49525)] = DeploymentProvider.FindCondition(341508);
            names[FileStream.ProcessOutline(49529)] = DeploymentProvider.FindCondition(341519);
            int index = FileStream.ProcessOutline(49533);
            // Decides whether a hit is written back into the dictionary's cache. It keeps its
            // starting value when the match comes from the first stage or from the dictionary's
            // own cache. The for-loop iterator replaces it each time the walk moves to an
            // ancestor, and it is not reset between candidate names.
            bool cacheResult = FileStream.ProcessOutline(49537) != 0;
            while (true)
            {
                if (result == null)
                {
                    // Climbs from the dictionary through its pathEnabled parents, checking each
                    // node's managerLength/addressCollection cache. The walk ends when a node has
                    // no MethodStack parent.
                    for (MethodStack current = dictionary; current != null; current = current[ActivitySite.pathEnabled] as MethodStack, cacheResult = FileStream.ProcessOutline(49541) != 0)
                    {
                        MethodStack cache = current[ActivitySite.managerLength] as MethodStack;
                        if (cache != null)
                        {
                            MethodStack cachedEntries = cache[ActivitySite.addressCollection] as MethodStack;
                            if (cachedEntries != null)
                            {
                                // NavigatePage is given null as its second argument. Result
                                // changes only when that node has a cache, and a null return lets
                                // the walk continue upward.
                                result = cachedEntries.NavigatePage(names[index], null);
                            }
                        }
                        if (result != null)
                        {
                            break;
                        }
                        // Stops at a node whose parent entry is that same node; without this check
                        // the iterator would keep landing on the same node and the for loop would
                        // never end.
                        if (object.ReferenceEquals(current[ActivitySite.pathEnabled], current))
                        {
                            break;
                        }
                    }
                }
                if (result != null)
                {
                    break;
                }
                // Advances index by a FileStream.ProcessOutline step. The while loop ends only on
                // a hit or when index equals names.Length exactly.
                index += FileStream.ProcessOutline(49545);
                if (index == names.Length)
                {
                    break;
                }
            }
            // Nothing was found under any candidate name. A default StoreInfo is built only for
            // the six names tested below, and any other name returns null. Defaults are not
            // cached, so each call builds a new object with four entries: lastNode, activeWindow,
            // cancelID and timerSet.
            if (result == null)
            {
                if (name == DeploymentProvider.FindCondition(341540) || name == DeploymentProvider.FindCondition(341553) ||
                    name == DeploymentProvider.FindCondition(341508) || name == DeploymentProvider.FindCondition(341519))
                {
                    result = new StoreInfo();
                    result[ActivitySite.lastNode] = ActivitySite.addressCollection;
                    result[ActivitySite.activeWindow] = ActivitySite.firstNames;
                    result[ActivitySite.cancelID] = ActivitySite.pathInstance;
                    result[ActivitySite.timerSet] = ActivitySite.colorList;
                }
                else if (name == DeploymentProvider.FindCondition(341570) || name == DeploymentProvider.FindCondition(341581))
                {
                    // This second group gets the same first three entries as the first group. Only
                    // the timerSet value differs: ActivitySite.cancelInitialized here instead of
                    // ActivitySite.colorList.
                    result = new StoreInfo();
                    result[ActivitySite.lastNode] = ActivitySite.addressCollection;
                    result[ActivitySite.activeWindow] = ActivitySite.firstNames;
                    result[ActivitySite.cancelID] = ActivitySite.pathInstance;
                    result[ActivitySite.timerSet] = ActivitySite.cancelInitialized;
                }
            }
            else if (cacheResult)
            {
                // Caches the hit on the starting dictionary, creating the managerLength and
                // addressCollection containers on first use. An existing entry under name is
                // overwritten.
                MethodStack cache = dictionary[ActivitySite.managerLength] as MethodStack;
                if (cache == null)
                {
                    cache = new MethodStack();
                    dictionary[ActivitySite.managerLength] = cache;
                }
                MethodStack cachedEntries = cache[ActivitySite.addressCollection] as MethodStack;
                if (cachedEntries == null)
                {
                    cachedEntries = new MethodStack();
                    cache[ActivitySite.addressCollection] = cachedEntries;
                }
                cachedEntries[name] = result;
            }
            return result;
        }

        /// <summary>
        /// Collects leaf items of a nested item array into target, depth first and in array order.
        /// An item with children is recursed into unless the first-child test below turns descend
        /// off. Otherwise the item becomes a Disk through ReplaceFunction and is passed to
        /// target.ReplaceFunction. Entries that are not MethodStack instances are skipped.
        /// </summary>
        internal static void AllocateMenu(AspectFactory items, DriveLayout target)
        {
            for (int i = FileStream.ProcessOutline(49581); i < items.GeneratePlugin; i += FileStream.ProcessOutline(49617))
            {
                MethodStack item = items[i] as MethodStack;
                if (item != null)
                {
                    AspectFactory children = item[ActivitySite.generatorPosition] as AspectFactory;
                    // With no children array, the starting choice comes from a
                    // FileStream.ProcessOutline value. With one, the item starts as a branch only
                    // when the array's GeneratePlugin count exceeds another such value.
                    bool descend = (children == null ? FileStream.ProcessOutline(49589) : (children.GeneratePlugin > FileStream.ProcessOutline(49585) ? 1 : 0)) != 0;
                    if (descend)
                    {
                        MethodStack firstChild = children[FileStream.ProcessOutline(49593)] as MethodStack;
                        if (firstChild != null)
                        {
                            // Reads the first child's type and name strings. Both are read through
                            // the same keys that ReplaceFunction and GenerateLine use for type and
                            // name.
                            string childType = firstChild.ClearProject(DeploymentProvider.FindCondition(2322), "");
                            string childName = firstChild.ClearProject(DeploymentProvider.FindCondition(24541), "");
                            // Depending on whether the child's type equals
                            // DeploymentProvider.FindCondition(14612), and on the length of the
                            // child's name, descend may be reset from a FileStream.ProcessOutline
                            // value.
                            if ((childType != DeploymentProvider.FindCondition(14612) ? FileStream.ProcessOutline(49601) : (childName.Length == FileStream.ProcessOutline(49597) ? 1 : 0)) != 0)
                            {
                                descend = FileStream.ProcessOutline(49605) != 0;
                            }
                        }
                        else
                        {
                            // A first child that is not a MethodStack also resets descend from a
                            // FileStream.ProcessOutline value.
                            descend = FileStream.ProcessOutline(49609) != 0;
                        }
                    }
                    if (descend)
                    {
                        AllocateMenu(children, target);
                    }
                    else
                    {
                        // A leaf passes the item dictionary itself to ReplaceFunction. Whatever
                        // that call returns, including null for a kind it has no case for, is
                        // handed on to target.
                        Disk field = ReplaceFunction(item, FileStream.ProcessOutline(49613) != 0);
                        target.ReplaceFunction(field);
                    }
                }
            }
        }

        /// <summary>
        /// Splits the dictionary's name string on a single separator character and turns the
        /// segments into a parent chain. One segment is stored on the dictionary itself under
        /// idEnabled. Each segment the loop visits gets a new StoreInfo that becomes the parent of
        /// the node below it. Returns the topmost node created, or the dictionary itself when the
        /// loop does not run.
        /// </summary>
        internal static MethodStack GenerateLine(MethodStack dictionary)
        {
            string fullName = dictionary.ClearProject(DeploymentProvider.FindCondition(24541), "");
            char[] separators = new char[FileStream.ProcessOutline(49621)];
            separators[FileStream.ProcessOutline(49625)] = (char)FileStream.ProcessOutline(49629);
            // String.Split keeps empty segments, so adjacent or leading separators give empty ids
            // instead of being merged.
            string[] parts = fullName.Split(separators);
            MethodStack current = dictionary;
            dictionary[ActivitySite.idEnabled] = new QueueDictionary(parts[parts.Length - FileStream.ProcessOutline(49633)]);
            // i starts a FileStream.ProcessOutline offset below parts.Length and is reduced by
            // another such value on each pass. The test compares whether i is below a third value
            // against a fourth, so these values set which segments are visited.
            for (int i = parts.Length - FileStream.ProcessOutline(49637); (i < FileStream.ProcessOutline(49645) ? 1 : 0) == FileStream.ProcessOutline(49649); i -= FileStream.ProcessOutline(49641))
            {
                StoreInfo parent = new StoreInfo();
                parent[ActivitySite.idEnabled] = new QueueDictionary(parts[i]);
                // Links both ways. The new parent goes into current's pathEnabled entry, and an
                // AspectFactory holding current goes under the parent's generatorPosition. That is
                // the children array AllocateMenu later descends into.
                current[ActivitySite.pathEnabled] = parent;
                AspectFactory children = new AspectFactory();
                children.DisableQueue(current);
                parent[ActivitySite.generatorPosition] = children;
                // current moves up, so the next segment's node becomes the parent of this one.
                current = parent;
            }
            return current;
        }

        /// <summary>
        /// Builds a Disk subclass for one item dictionary, choosing the class through
        /// ResolveControl from the item's type string and flags. Every subclass constructor gets
        /// the name, the child dictionary and flag; the rootName case gets only the name.
        /// </summary>
        internal static Disk ReplaceFunction(MethodStack dictionary, bool flag)
        {
            string name = dictionary.ClearProject(DeploymentProvider.FindCondition(24541), "");
            string fieldType = dictionary.ClearProject(DeploymentProvider.FindCondition(24206), "");
            // flags is read as an integer through PublishAddin, with a FileStream.ProcessOutline
            // value passed as the fallback argument.
            int flags = dictionary.PublishAddin(DeploymentProvider.FindCondition(28946), FileStream.ProcessOutline(49653));
            ConfigSet kind = ResolveControl(fieldType, flags);
            // Depending on the resolved kind and on whether a parent exists, the name, type and
            // flags are all taken from the parent instead and the kind is resolved again. The Disk
            // is still built around the child dictionary.
            if (((int)kind != FileStream.ProcessOutline(49657) ? FileStream.ProcessOutline(49661) : (dictionary[ActivitySite.pathEnabled] != null ? 1 : 0)) != 0)
            {
                MethodStack parent = dictionary[ActivitySite.pathEnabled] as MethodStack;
                if (parent != null)
                {
                    name = parent.ClearProject(DeploymentProvider.FindCondition(24541), "");
                    fieldType = parent.ClearProject(DeploymentProvider.FindCondition(24206), "");
                    flags = parent.PublishAddin(DeploymentProvider.FindCondition(28946), FileStream.ProcessOutline(49665));
                    kind = ResolveControl(fieldType, flags);
                }
            }
            if (name == "")
            {
                // An empty name is replaced by a new GUID string, so every field built here has a
                // non-empty name.
                name = System.Guid.NewGuid().ToString();
            }
            Disk field = null;
            // A kind with no case leaves field null, and null is returned to the caller.
            switch (kind)
            {
                case ConfigSet.wrapperSet:
                    field = new ReferenceProvider(name, dictionary, flag);
                    break;
                case ConfigSet.colorInitialized:
                    field = new NetworkLoader(name, dictionary, flag);
                    break;
                case ConfigSet.childCaption:
                    field = new ComponentService(name, dictionary, flag);
                    break;
                case ConfigSet.idInstance:
                    field = new DeviceLoader(name, dictionary, flag);
                    break;
                case ConfigSet.currentCategory:
                    field = new DockingPaneEditor(name, dictionary, flag);
                    break;
                case ConfigSet.containerHandle:
                    field = new AssemblyTable(name, dictionary, flag);
                    break;
                case ConfigSet.outputInitialized:
                    field = new ViewInfo(name, dictionary, flag);
                    break;
                case ConfigSet.rootName:
                    field = new Disk(name);
                    break;
            }
            return field;
        }

        /// <summary>
        /// Maps a type string and flag bits to a ConfigSet. The tests are not chained with else, so
        /// every test runs and the last one that holds decides the result. Reordering them changes
        /// which kind wins when more than one matches. The first string tested is the same
        /// DeploymentProvider.FindCondition(341624) value that FindStore and DetachEmulator check.
        /// </summary>
        private static ConfigSet ResolveControl(string fieldType, int flags)
        {
            // Starting kind, kept when no test below holds.
            ConfigSet kind = (ConfigSet)FileStream.ProcessOutline(49669);
            if (fieldType == DeploymentProvider.FindCondition(341624))
            {
                kind = (ConfigSet)FileStream.ProcessOutline(49673);
            }
            // This test and the next two share the DeploymentProvider.FindCondition(341631) type.
            // They tell its kinds apart by masking flags with FileStream.ProcessOutline values and
            // comparing the masked bits.
            if ((fieldType != DeploymentProvider.FindCondition(341631) ? FileStream.ProcessOutline(49685) : ((flags & FileStream.ProcessOutline(49677)) == FileStream.ProcessOutline(49681) ? 1 : 0)) != 0)
            {
                kind = (ConfigSet)FileStream.ProcessOutline(49689);
            }
            if ((!(fieldType == DeploymentProvider.FindCondition(341631) && (flags & FileStream.ProcessOutline(49693)) != FileStream.ProcessOutline(49697))
                ? FileStream.ProcessOutline(49713)
                : (((flags & FileStream.ProcessOutline(49701)) == FileStream.ProcessOutline(49705) ? 1 : 0) == FileStream.ProcessOutline(49709) ? 1 : 0)) != 0)
            {
                kind = (ConfigSet)FileStream.ProcessOutline(49717);
            }
            if ((!(fieldType == DeploymentProvider.FindCondition(341631) && (flags & FileStream.ProcessOutline(49721)) != FileStream.ProcessOutline(49725))
                ? FileStream.ProcessOutline(49737)
                : ((flags & FileStream.ProcessOutline(49729)) == FileStream.ProcessOutline(49733) ? 1 : 0)) != 0)
            {
                kind = (ConfigSet)FileStream.ProcessOutline(49741);
            }
            // The next two tests do the same for the DeploymentProvider.FindCondition(341640) type
            // and differ only in how the masked result is compared.
            if ((fieldType != DeploymentProvider.FindCondition(341640) ? FileStream.ProcessOutline(49753) : ((flags & FileStream.ProcessOutline(49745)) == FileStream.ProcessOutline(49749) ? 1 : 0)) != 0)
            {
                kind = (ConfigSet)FileStream.ProcessOutline(49757);
            }
            if ((fieldType != DeploymentProvider.FindCondition(341640)
                ? FileStream.ProcessOutline(49773)
                : (((flags & FileStream.ProcessOutline(49761)) == FileStream.ProcessOutline(49765) ? 1 : 0) == FileStream.ProcessOutline(49769) ? 1 : 0)) != 0)
            {
                kind = (ConfigSet)FileStream.ProcessOutline(49777);
            }
            // The DeploymentProvider.FindCondition(341647) type sets its kind without any flag
            // test. As the last test, nothing after it can override it.
            if (fieldType == DeploymentProvider.FindCondition(341647))
            {
                kind = (ConfigSet)FileStream.ProcessOutline(49781);
            }
            return kind;
        }

        /// <summary>
        /// Finds the appearance object for a widget dictionary. The fontEnabled dictionary holds a
        /// currentId entry, which may itself be keyed by the dictionary's previousCategory state
        /// string. Returns null when nothing is found or the final value is not a BookmarkStack. A
        /// non-null result has its activeWindow entry set before it is returned.
        /// </summary>
        internal static BookmarkStack DisableVector(ComponentEventArgs widget, MethodStack dictionary, bool flag)
        {
            BookmarkStack result = null;
            MethodStack appearances = dictionary[ActivitySite.fontEnabled] as MethodStack;
            // Depending on whether fontEnabled already exists and whether a widget was given,
            // widget.DeployFile(flag) is called. fontEnabled is then read again to pick up
            // anything that call stored there.
            if ((appearances != null ? FileStream.ProcessOutline(49849) : (widget != null ? 1 : 0)) != 0)
            {
                widget.DeployFile(flag);
                appearances = dictionary[ActivitySite.fontEnabled] as MethodStack;
            }
            if (appearances != null)
            {
                MethodStack normal = appearances[ActivitySite.currentId] as MethodStack;
                // previousCategory is read as a string. Whether the state sub-entry is used
                // depends on that string being empty or normal being present, combined with a
                // FileStream.ProcessOutline value.
                string state = dictionary.ClearProject(ActivitySite.previousCategory, "");
                if ((state == "" ? FileStream.ProcessOutline(49853) : (normal != null ? 1 : 0)) != 0)
                {
                    normal = normal[state] as MethodStack;
                }
                // If the state lookup was skipped, result is the currentId entry itself, cast to
                // BookmarkStack.
                result = normal as BookmarkStack;
            }
            if (result != null)
            {
                result[ActivitySite.activeWindow] = ActivitySite.messageInstance;
            }
            return result;
        }

        /// <summary>
        /// Writes a reference to a widget's appearance into a content stream. It may return early
        /// for certain widgets with an empty value. It then reads the widget rectangle, gets the
        /// appearance through DisableVector, writes a transform that maps the appearance box onto
        /// the rectangle, and registers the appearance under a new unique name in the page
        /// resources, writing that name after the transform.
        /// </summary>
        internal static void FindStore(ComponentEventArgs widget, MethodStack dictionary, System.IO.Stream output, bool checkValue, bool embed)
        {
            // With checkValue set, widgets of the DeploymentProvider.FindCondition(341624) type
            // whose value is empty must pass the actions test below before anything is drawn.
            // Other types go straight to drawing.
            if (checkValue)
            {
                string fieldType = "";
                bool inherited = FileStream.ProcessOutline(49857) != 0;
                // The type comes from the dictionary's own previousPath entry when present.
                // Otherwise it comes from the parent's entry, and inherited is then set from a
                // FileStream.ProcessOutline value, which lets the value lookup below fall back to
                // the parent as well.
                if (dictionary[ActivitySite.previousPath] != null)
                {
                    fieldType = dictionary.ClearProject(ActivitySite.previousPath, "");
                }
                else
                {
                    MethodStack parent = dictionary[ActivitySite.pathEnabled] as MethodStack;
                    if (parent != null)
                    {
                        fieldType = parent.ClearProject(ActivitySite.previousPath, "");
                        inherited = FileStream.ProcessOutline(49861) != 0;
                    }
                }
                if (fieldType == DeploymentProvider.FindCondition(341624))
                {
                    string value = "";
                    if (dictionary[ActivitySite.parentUrl] != null)
                    {
                        value = dictionary.ClearProject(ActivitySite.parentUrl, "");
                        // The non-short-circuit & evaluates both operands. The parent's value is
                        // read only when the own value is empty and inherited holds.
                        if (value == "" & inherited)
                        {
                            MethodStack valueParent = dictionary[ActivitySite.pathEnabled] as MethodStack;
                            value = valueParent.ClearProject(ActivitySite.parentUrl, "");
                        }
                    }
                    else if (inherited)
                    {
                        MethodStack valueParent = dictionary[ActivitySite.pathEnabled] as MethodStack;
                        value = valueParent.ClearProject(ActivitySite.parentUrl, "");
                    }
                    if (value == "")
                    {
                        MethodStack actions = dictionary[ActivitySite.syncObjectSet] as MethodStack;
                        if (actions == null)
                        {
                            // With no actions dictionary, an empty value ends the call without
                            // writing anything.
                            return;
                        }
                        AspectFactory formatAction = actions[ActivitySite.nextOptions] as AspectFactory;
                        AspectFactory calculateAction = actions[ActivitySite.namesInitialized] as AspectFactory;
                        // Whether the call stops depends on whether the nextOptions and
                        // namesInitialized arrays are present in actions, combined with a
                        // FileStream.ProcessOutline value.
                        if ((formatAction != null ? FileStream.ProcessOutline(49865) : (calculateAction == null ? 1 : 0)) != 0)
                        {
                            return;
                        }
                    }
                }
            }
            // The rectangle array under versionDisposed is required. The call returns early when
            // it is missing, or when its GeneratePlugin count, compared to a
            // FileStream.ProcessOutline value, fails the check.
            AspectFactory rect = dictionary[ActivitySite.versionDisposed] as AspectFactory;
            if ((rect == null ? FileStream.ProcessOutline(49877) : ((rect.GeneratePlugin == FileStream.ProcessOutline(49869) ? 1 : 0) == FileStream.ProcessOutline(49873) ? 1 : 0)) != 0)
            {
                return;
            }
            double left = rect.ConnectView(FileStream.ProcessOutline(49881));
            double bottom = rect.ConnectView(FileStream.ProcessOutline(49885));
            double right = rect.ConnectView(FileStream.ProcessOutline(49889));
            double top = rect.ConnectView(FileStream.ProcessOutline(49893));
            // Normalises the four values, so the rectangle may be given in either corner order.
            // For example, left 100, bottom 20, right 40 and top 80 give x 40, y 20, width 60 and
            // height 60.
            double x = System.Math.Min(left, right);
            double y = System.Math.Min(bottom, top);
            double width = System.Math.Abs(right - left);
            double height = System.Math.Abs(top - bottom);
            BookmarkStack appearance = DisableVector(widget, dictionary, FileStream.ProcessOutline(49897) != 0);
            // When an appearance exists and width exceeds a FileStream.AllocateMenu threshold, the
            // block runs only if height exceeds another threshold. Otherwise a
            // FileStream.ProcessOutline value decides.
            if ((appearance != null && width > FileStream.AllocateMenu(49901) ? (height > FileStream.AllocateMenu(49909) ? 1 : 0) : FileStream.ProcessOutline(49917)) != 0)
            {
                // page is the dictionary under timerAvailable. Its resources come from page's
                // parentFont entry, or failing that from the nearest ancestor that has one, or
                // else from a new dictionary stored on page.
                MethodStack page = dictionary[ActivitySite.timerAvailable] as MethodStack;
                MethodStack resources = page[ActivitySite.parentFont] as MethodStack;
                if (resources == null)
                {
                    // The first test repeats the check on page itself before climbing. The walk
                    // ends at the first ancestor with resources, or when the pathEnabled chain
                    // runs out.
                    MethodStack ancestor = page;
                    MethodStack inheritedResources = ancestor[ActivitySite.parentFont] as MethodStack;
                    while (inheritedResources == null)
                    {
                        ancestor = ancestor[ActivitySite.pathEnabled] as MethodStack;
                        if (ancestor == null)
                        {
                            break;
                        }
                        inheritedResources = ancestor[ActivitySite.parentFont] as MethodStack;
                    }
                    if (inheritedResources == null)
                    {
                        resources = new MethodStack();
                        page[ActivitySite.parentFont] = resources;
                    }
                    else
                    {
                        // Inherited resources are used in place, so the object registered below is
                        // added to that ancestor's dictionary, not to page.
                        resources = inheritedResources;
                    }
                }
                MethodStack objects = resources[ActivitySite.sessionMap] as MethodStack;
                if (objects == null)
                {
                    objects = new MethodStack();
                    resources[ActivitySite.sessionMap] = objects;
                }
                // matrix starts as a default TextFileLayout and is replaced only when the
                // appearance has a lastFont array.
                TextFileLayout matrix = new TextFileLayout();
                AspectFactory matrixArray = appearance[ActivitySite.lastFont] as AspectFactory;
                if (matrixArray != null)
                {
                    double[] matrixValues = matrixArray.CloseCondition();
                    // A short array is padded with zeros up to the required length and written
                    // back to the appearance, so later reads of lastFont see the padded array.
                    if (matrixValues.Length < FileStream.ProcessOutline(49921))
                    {
                        double[] padded = new double[FileStream.ProcessOutline(49925)];
                        System.Array.Copy(matrixValues, padded, matrixValues.Length);
                        matrixValues = padded;
                        appearance[ActivitySite.lastFont] = new AspectFactory(matrixValues);
                    }
                    matrix = new TextFileLayout(matrixValues[FileStream.ProcessOutline(49929)], matrixValues[FileStream.ProcessOutline(49933)], matrixValues[FileStream.ProcessOutline(49937)],
                        matrixValues[FileStream.ProcessOutline(49941)], matrixValues[FileStream.ProcessOutline(49945)], matrixValues[FileStream.ProcessOutline(49949)]);
                }
                // Without a logAvailable array, a default box is created with two entries set from
                // FileStream.AllocateMenu and the rest zero, and it is stored on the appearance.
                AspectFactory boxArray = appearance[ActivitySite.logAvailable] as AspectFactory;
                if (boxArray == null)
                {
                    double[] defaultBox = new double[FileStream.ProcessOutline(49953)];
                    defaultBox[FileStream.ProcessOutline(49957)] = FileStream.AllocateMenu(49961);
                    defaultBox[FileStream.ProcessOutline(49969)] = FileStream.AllocateMenu(49973);
                    boxArray = new AspectFactory(defaultBox);
                    appearance[ActivitySite.logAvailable] = boxArray;
                }
                double[] box = boxArray.CloseCondition();
                // Four box values are passed through matrix.InsertGroup, and scaling uses the
                // array it returns instead of the raw box.
                box = matrix.InsertGroup(box[FileStream.ProcessOutline(49981)], box[FileStream.ProcessOutline(49985)], box[FileStream.ProcessOutline(49989)], box[FileStream.ProcessOutline(49993)]);
                // Each scale divides the rectangle size by the difference of two transformed box
                // entries. When the two entries it compares are equal, a FileStream.AllocateMenu
                // value is used instead of the quotient.
                double scaleX = box[FileStream.ProcessOutline(49997)] == box[FileStream.ProcessOutline(50001)]
                    ? FileStream.AllocateMenu(50013)
                    : width / (box[FileStream.ProcessOutline(50005)] - box[FileStream.ProcessOutline(50009)]);
                double scaleY = box[FileStream.ProcessOutline(50021)] == box[FileStream.ProcessOutline(50025)]
                    ? FileStream.AllocateMenu(50037)
                    : height / (box[FileStream.ProcessOutline(50029)] - box[FileStream.ProcessOutline(50033)]);
                // The offsets place the scaled box entry on the rectangle's lower corner. With x
                // 40, a box entry of 10 and scaleX 0.5, offsetX is 35, and 10 times 0.5 plus 35
                // gives back 40.
                double offsetX = x - box[FileStream.ProcessOutline(50045)] * scaleX;
                double offsetY = y - box[FileStream.ProcessOutline(50049)] * scaleY;
                // Repositions the stream before writing, with the position and SeekOrigin taken
                // from FileStream.ProcessOutline values.
                output.Seek(FileStream.ProcessOutline(50053), (System.IO.SeekOrigin)FileStream.ProcessOutline(50057));
                // Writes a fixed string, then the array built from the two scales and two offsets
                // through BitmapHelper.ProcessOutline, then a second fixed string.
                BitmapHelper.FindCondition(output, DeploymentProvider.FindCondition(341864));
                double[] transform = new double[FileStream.ProcessOutline(50061)];
                transform[FileStream.ProcessOutline(50065)] = scaleX;
                transform[FileStream.ProcessOutline(50069)] = scaleY;
                transform[FileStream.ProcessOutline(50073)] = offsetX;
                transform[FileStream.ProcessOutline(50077)] = offsetY;
                BitmapHelper.ProcessOutline(output, transform);
                BitmapHelper.FindCondition(output, DeploymentProvider.FindCondition(341869));
                // The counter starts from a FileStream.ProcessOutline value and grows by another
                // until objects has no entry under the prefixed name, so an existing registration
                // is never overwritten.
                int index = FileStream.ProcessOutline(50081);
                string objectName = DeploymentProvider.FindCondition(341878) + index.ToString();
                while (objects[objectName] != null)
                {
                    index += FileStream.ProcessOutline(50085);
                    objectName = DeploymentProvider.FindCondition(341878) + index.ToString();
                }
                BitmapHelper.FindCondition(output, objectName + DeploymentProvider.FindCondition(341885));
                // Registering the appearance under this name makes the next call on the same
                // resources choose a different counter.
                objects[objectName] = appearance;
            }
        }

        /// <summary>
        /// Follows the same preamble and the same rectangle, resource and transform steps as
        /// FindStore. With embed set, though, the appearance content can be written inline instead
        /// of being referenced by name. A closing fixed string is written after either branch.
        /// </summary>
        internal static void DetachEmulator(ComponentEventArgs widget, MethodStack dictionary, System.IO.Stream output, bool checkValue, bool embed)
        {
            if (checkValue)
            {
                string fieldType = "";
                bool inherited = FileStream.ProcessOutline(50089) != 0;
                if (dictionary[ActivitySite.previousPath] != null)
                {
                    fieldType = dictionary.ClearProject(ActivitySite.previousPath, "");
                }
                else
                {
                    MethodStack parent = dictionary[ActivitySite.pathEnabled] as MethodStack;
                    if (parent != null)
                    {
                        fieldType = parent.ClearProject(ActivitySite.previousPath, "");
                        inherited = FileStream.ProcessOutline(50093) != 0;
                    }
                }
                if (fieldType == DeploymentProvider.FindCondition(341624))
                {
                    string value = "";
                    if (dictionary[ActivitySite.parentUrl] != null)
                    {
                        value = dictionary.ClearProject(ActivitySite.parentUrl, "");
                        if (value == "" & inherited)
                        {
                            MethodStack valueParent = dictionary[ActivitySite.pathEnabled] as MethodStack;
                            value = valueParent.ClearProject(ActivitySite.parentUrl, "");
                        }
                    }
                    else if (inherited)
                    {
                        MethodStack valueParent = dictionary[ActivitySite.pathEnabled] as MethodStack;
                        value = valueParent.ClearProject(ActivitySite.parentUrl, "");
                    }
                    if (value == "")
                    {
                        MethodStack actions = dictionary[ActivitySite.syncObjectSet] as MethodStack;
                        if (actions == null)
                        {
                            return;
                        }
                        AspectFactory formatAction = actions[ActivitySite.nextOptions] as AspectFactory;
                        AspectFactory calculateAction = actions[ActivitySite.namesInitialized] as AspectFactory;
                        if ((formatAction != null ? FileStream.ProcessOutline(50097) : (calculateAction == null ? 1 : 0)) != 0)
                        {
                            return;
                        }
                    }
                }
            }
            AspectFactory rect = dictionary[ActivitySite.versionDisposed] as AspectFactory;
            if ((rect == null ? FileStream.ProcessOutline(50109) : ((rect.GeneratePlugin == FileStream.ProcessOutline(50101) ? 1 : 0) == FileStream.ProcessOutline(50105) ? 1 : 0)) != 0)
            {
                return;
            }
            double left = rect.ConnectView(FileStream.ProcessOutline(50113));
            double bottom = rect.ConnectView(FileStream.ProcessOutline(50117));
            double right = rect.ConnectView(FileStream.ProcessOutline(50121));
            double top = rect.ConnectView(FileStream.ProcessOutline(50125));
            double x = System.Math.Min(left, right);
            double y = System.Math.Min(bottom, top);
            double width = System.Math.Abs(right - left);
            double height = System.Math.Abs(top - bottom);
            // The flag passed to DisableVector comes from comparing embed with a
            // FileStream.ProcessOutline value, rather than from a FileStream.ProcessOutline value
            // alone as in FindStore.
            BookmarkStack appearance = DisableVector(widget, dictionary, (embed ? 1 : 0) == FileStream.ProcessOutline(50129));
            // Without an appearance, or with width at or below the first threshold, a
            // FileStream.ProcessOutline value decides. Otherwise height must exceed the second
            // threshold.
            if ((!(appearance != null && width > FileStream.AllocateMenu(50133)) ? FileStream.ProcessOutline(50149) : (height > FileStream.AllocateMenu(50141) ? 1 : 0)) != 0)
            {
                MethodStack page = dictionary[ActivitySite.timerAvailable] as MethodStack;
                MethodStack resources = page[ActivitySite.parentFont] as MethodStack;
                if (resources == null)
                {
                    MethodStack ancestor = page;
                    MethodStack inheritedResources = ancestor[ActivitySite.parentFont] as MethodStack;
                    while (inheritedResources == null)
                    {
                        ancestor = ancestor[ActivitySite.pathEnabled] as MethodStack;
                        if (ancestor == null)
                        {
                            break;
                        }
                        inheritedResources = ancestor[ActivitySite.parentFont] as MethodStack;
                    }
                    if (inheritedResources == null)
                    {
                        resources = new MethodStack();
                        page[ActivitySite.parentFont] = resources;
                    }
                    else
                    {
                        resources = inheritedResources;
                    }
                }
                MethodStack objects = resources[ActivitySite.sessionMap] as MethodStack;
                if (objects == null)
                {
                    objects = new MethodStack();
                    resources[ActivitySite.sessionMap] = objects;
                }
                TextFileLayout matrix = new TextFileLayout();
                AspectFactory matrixArray = appearance[ActivitySite.lastFont] as AspectFactory;
                if (matrixArray != null)
                {
                    double[] matrixValues = matrixArray.CloseCondition();
                    if (matrixValues.Length < FileStream.ProcessOutline(50153))
                    {
                        double[] padded = new double[FileStream.ProcessOutline(50157)];
                        System.Array.Copy(matrixValues, padded, matrixValues.Length);
                        matrixValues = padded;
                        appearance[ActivitySite.lastFont] = new AspectFactory(matrixValues);
                    }
                    matrix = new TextFileLayout(matrixValues[FileStream.ProcessOutline(50161)], matrixValues[FileStream.ProcessOutline(50165)], matrixValues[FileStream.ProcessOutline(50169)],
                        matrixValues[FileStream.ProcessOutline(50173)], matrixValues[FileStream.ProcessOutline(50177)], matrixValues[FileStream.ProcessOutline(50181)]);
                }
                AspectFactory boxArray = appearance[ActivitySite.logAvailable] as AspectFactory;
                if (boxArray == null)
                {
                    double[] defaultBox = new double[FileStream.ProcessOutline(50185)];
                    defaultBox[FileStream.ProcessOutline(50189)] = FileStream.AllocateMenu(50193);
                    defaultBox[FileStream.ProcessOutline(50201)] = FileStream.AllocateMenu(50205);
                    boxArray = new AspectFactory(defaultBox);
                    appearance[ActivitySite.logAvailable] = boxArray;
                }
                double[] box = boxArray.CloseCondition();
                box = matrix.InsertGroup(box[FileStream.ProcessOutline(50213)], box[FileStream.ProcessOutline(50217)], box[FileStream.ProcessOutline(50221)], box[FileStream.ProcessOutline(50225)]);
                double scaleX = box[FileStream.ProcessOutline(50229)] == box[FileStream.ProcessOutline(50233)]
                    ? FileStream.AllocateMenu(50245)
                    : width / (box[FileStream.ProcessOutline(50237)] - box[FileStream.ProcessOutline(50241)]);
                double scaleY = box[FileStream.ProcessOutline(50253)] == box[FileStream.ProcessOutline(50257)]
                    ? FileStream.AllocateMenu(50269)
                    : height / (box[FileStream.ProcessOutline(50261)] - box[FileStream.ProcessOutline(50265)]);
                double offsetX = x - box[FileStream.ProcessOutline(50277)] * scaleX;
                double offsetY = y - box[FileStream.ProcessOutline(50281)] * scaleY;
                output.Seek(FileStream.ProcessOutline(50285), (System.IO.SeekOrigin)FileStream.ProcessOutline(50289));
                BitmapHelper.FindCondition(output, DeploymentProvider.FindCondition(341864));
                double[] transform = new double[FileStream.ProcessOutline(50293)];
                transform[FileStream.ProcessOutline(50297)] = scaleX;
                transform[FileStream.ProcessOutline(50301)] = scaleY;
                transform[FileStream.ProcessOutline(50305)] = offsetX;
                transform[FileStream.ProcessOutline(50309)] = offsetY;
                BitmapHelper.ProcessOutline(output, transform);
                BitmapHelper.FindCondition(output, DeploymentProvider.FindCondition(341869));
                // Without embed, a FileStream.ProcessOutline value picks the branch. With embed,
                // the inline branch runs when the appearance has an entry under
                // MenuStream.rootName cast to ConditionCollection.
                if ((!embed ? FileStream.ProcessOutline(50313) : (appearance[(ConditionCollection)MenuStream.rootName] != null ? 1 : 0)) != 0)
                {
                    // The six matrix components and a following fixed string are written only when
                    // matrix.BuildLine, compared to a FileStream.ProcessOutline value, holds.
                    // Otherwise the inline content goes out with no matrix of its own.
                    if ((matrix.BuildLine ? 1 : 0) == FileStream.ProcessOutline(50317))
                    {
                        double[] matrixEntries = new double[FileStream.ProcessOutline(50321)];
                        matrixEntries[FileStream.ProcessOutline(50325)] = matrix.GenerateLine;
                        matrixEntries[FileStream.ProcessOutline(50329)] = matrix.ReplaceFunction;
                        matrixEntries[FileStream.ProcessOutline(50333)] = matrix.ResolveControl;
                        matrixEntries[FileStream.ProcessOutline(50337)] = matrix.AddPage;
                        matrixEntries[FileStream.ProcessOutline(50341)] = matrix.DisableVector;
                        matrixEntries[FileStream.ProcessOutline(50345)] = matrix.FindStore;
                        BitmapHelper.ProcessOutline(output, matrixEntries);
                        BitmapHelper.FindCondition(output, DeploymentProvider.FindCondition(341898));
                    }
                    // Copies the appearance's own content to output through InsertLine.WriteTo.
                    appearance.InsertLine.WriteTo(output);
                    // The addressCollection entries of the appearance's resources are copied into
                    // the page resources, and the target dictionary is created if needed. A key
                    // that already exists there is overwritten with the appearance's value.
                    MethodStack targetEntries = resources[ActivitySite.addressCollection] as MethodStack;
                    if (targetEntries == null)
                    {
                        targetEntries = new MethodStack();
                        resources[ActivitySite.addressCollection] = targetEntries;
                    }
                    MethodStack appearanceResources = appearance[ActivitySite.parentFont] as MethodStack;
                    MethodStack sourceEntries = appearanceResources == null ? null : appearanceResources[ActivitySite.addressCollection] as MethodStack;
                    // ListClient supplies the keys. With no source dictionary, the empty array
                    // makes the copy loop do nothing.
                    string[] keys = sourceEntries == null ? new string[0] : sourceEntries.ListClient;
                    for (int i = FileStream.ProcessOutline(50349); i < keys.Length; i += FileStream.ProcessOutline(50353))
                    {
                        string key = keys[i];
                        targetEntries[key] = sourceEntries[key];
                    }
                }
                else
                {
                    // Reference branch: the same unique-name search and registration as FindStore,
                    // but with a different suffix string after the name.
                    int index = FileStream.ProcessOutline(50357);
                    string objectName = DeploymentProvider.FindCondition(341878) + index.ToString();
                    while (objects[objectName] != null)
                    {
                        index += FileStream.ProcessOutline(50361);
                        objectName = DeploymentProvider.FindCondition(341878) + index.ToString();
                    }
                    BitmapHelper.FindCondition(output, objectName + DeploymentProvider.FindCondition(341907));
                    objects[objectName] = appearance;
                }
                // Written after both branches, so inline and referenced output end with the same
                // string.
                BitmapHelper.FindCondition(output, DeploymentProvider.FindCondition(341916));
            }
        }
    }
}
