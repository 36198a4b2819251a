/*
 * Keeps a set of settings in a keyed dictionary, and holds typed fields that mirror its entries:
 * each setter writes back to the dictionary and each constructor reads from it. The constructors
 * parse the stored boxes through CheckAssembly, load the two ViewSettings through OrderFunction,
 * and build the split and crop AssemblyToken windows through EditXmlFile. Whenever the effective
 * box or SaveVector changes, the windows are refreshed through OpenPage. The effective box is
 * resolveNode when set, otherwise publishCommand. ListDialog, DisconnectResource and
 * AttachEmulator write collected objects to viewDeployment.ListConfig in two passes: first
 * assigning positions, then writing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    public class MenuItemScope : MenuItemInfo
    {
        bool shapeSubpath;

        IconInfo viewDeployment;
        ComponentHelper lastHandler;
        MenuConverter deployMenuItem;
        RegistryConverter viewMenuItem;

        /// <summary>
        /// viewWindow points at whichever of cropWindow or splitWindow is current; either of those
        /// may be null.
        /// </summary>
        AssemblyToken viewWindow;
        AssemblyToken cropWindow;
        AssemblyToken splitWindow;

        /// <summary>
        /// publishCommand is never null once construction finishes, because CheckAssembly or the
        /// default constructor always assigns it. resolveNode is optional and takes precedence
        /// wherever both are considered.
        /// </summary>
        ToolboxTree publishCommand;
        ToolboxTree resolveNode;
        ToolboxTree disconnectBookmark;
        ToolboxTree copyIcon;
        ToolboxTree resolvePackage;

        FunctionStream deleteEditor;
        WindowStream rebuildNode;
        
        /// <summary>
        /// These two are loaded from, and written back to, the variableSet sub-dictionary under the
        /// reference and create keys.
        /// </summary>
        ViewSettings orderBuilder;
        ViewSettings reduceAction;

        /// <summary>
        /// Reads every setting from the given dictionary; the bool arguments decide whether the two
        /// converters are created. Only the copy constructor then calls ViewSymbol, which needs
        /// deployMenuItem. So when addressPosition is false, ViewSymbol or HideDockingPane must not
        /// be called later.
        /// </summary>
        internal MenuItemScope(
                PathEditor nextValues,
                int keywordsToken,
                bool addressPosition,
                bool outputCache
                )
            : base(nextValues)
        {
            CheckAssembly(PublishOutline);
            OrderFunction();

            // EditXmlFile is only called for values above 0x3F, yet it only tests bits 0x01, 0x02,
            // 0x10 and 0x20. For example, 0x40 passes this check but builds no window, while 0x73
            // builds both windows and inserts both contents.
            if (keywordsToken > 0x3F)
            {
                EditXmlFile(keywordsToken);
            }

            if (addressPosition)
            {
                deployMenuItem = new MenuConverter(this);
            }

            if (outputCache)
            {
                viewMenuItem = new RegistryConverter(null);
                viewMenuItem.DetachView = this;
            }

            // The converter is built only when the entry is a ToolboxCollection; any other type
            // leaves lastHandler null.
            ToolboxCollection dataDisposed = nextValues[ConfigDictionary.colorHeader] as ToolboxCollection;
            if (dataDisposed != null)
            {
                lastHandler = new ComponentHelper(dataDisposed);
            }

            AspectStack nextHandle = nextValues[ConfigDictionary.parentAddress] as AspectStack;
            if (nextHandle != null)
            {
                deleteEditor = new FunctionStream(nextHandle);
            }

            // rebuildNode is always created here, so DisconnectEmulator always has a WindowStream
            // to look up in.
            rebuildNode = new WindowStream(false);
        }

        /// <summary>
        /// Builds a fresh instance with only a crop window. The manager array starts with the crop
        /// window's content, and the box is all zeros.
        /// </summary>
        public MenuItemScope()
            : base(new PathEditor())
        {
            cropWindow = new AssemblyToken(this, false, false);
            PublishOutline[ConfigDictionary.childTimer] = ConfigDictionary.childCaption;

            PublishOutline[ConfigDictionary.idCollection] = new AddinStack();
            AspectStack keywordsToken = new AspectStack();
            PublishOutline[ConfigDictionary.manager] = keywordsToken;
            keywordsToken.DisposeActivity(cropWindow.UnregisterPage);

            // Going through the PublishCommand setter also stores the box in the dictionary.
            // Because resolveNode is still null, the setter already calls cropWindow.OpenPage, so
            // the next line opens it a second time with the same box.
            PublishCommand = new ToolboxTree(0, 0, 0, 0);
            cropWindow.OpenPage(resolveNode != null ? resolveNode : publishCommand);

            viewWindow = cropWindow;
            deployMenuItem = new MenuConverter(this);
            viewMenuItem = new RegistryConverter(null);
            viewMenuItem.DetachView = this;
            rebuildNode = new WindowStream(false);
        }

        /// <summary>
        /// Copy constructor: the source's dictionary entries are copied one by one into a new
        /// PathEditor, then construction runs as in the internal constructor. A null source throws
        /// before anything is read.
        /// </summary>
        public MenuItemScope(MenuItemScope nextValues)
            : base(null)
        {
            if (nextValues == null)
            {
                throw new ArgumentNullException("value");
            }

            addressPosition = new PathEditor();
            foreach (var item in nextValues.PublishOutline.GenerateSelection)
            {
                addressPosition[item.Key] = item.Value.OrderAssembly();
            }

            // Box and SaveVector entries missing from the source dictionary are filled from the
            // source's live fields, so CheckAssembly below finds them.
            if (addressPosition[ConfigDictionary.dataDisposed] == null && nextValues.publishCommand != null)
            {
                addressPosition[ConfigDictionary.dataDisposed] = nextValues.publishCommand.ShowBuilder;
            }

            if (addressPosition[ConfigDictionary.previousReason] == null && nextValues.resolveNode != null)
            {
                addressPosition[ConfigDictionary.previousReason] = nextValues.resolveNode.ShowBuilder;
            }

            if (addressPosition[ConfigDictionary.urlLength] == null)
            {
                addressPosition[ConfigDictionary.urlLength] = new LineTable(nextValues.SaveVector);
            }

            CheckAssembly(PublishOutline);
            OrderFunction();
            // 0x3F sets all four tested bits, so both windows are created, the split content is
            // inserted and the crop content is appended; viewWindow ends as cropWindow.
            EditXmlFile(0x3F);

            deployMenuItem = new MenuConverter(this);
            viewMenuItem = new RegistryConverter(null);
            viewMenuItem.DetachView = this;

            ToolboxCollection dataDisposed = addressPosition[ConfigDictionary.colorHeader] as ToolboxCollection;
            if (dataDisposed != null)
            {
                lastHandler = new ComponentHelper(dataDisposed);
            }

            AspectStack nextHandle = addressPosition[ConfigDictionary.parentAddress] as AspectStack;
            if (nextHandle != null)
            {
                deleteEditor = new FunctionStream(nextHandle);
            }

            rebuildNode = new WindowStream(false);

            // ViewSymbol fills deployMenuItem before HideDockingPane rewrites its entries. When
            // the source has no ViewDeployment, an empty AddinStack is passed in its place.
            ViewSymbol();
            HideDockingPane(nextValues.ViewDeployment != null ? nextValues.ViewDeployment.UncheckEditor.FormatSelection : new AddinStack());

            AddActivity(nextValues.ViewDeployment != null && nextValues.ViewDeployment.ClosePage != null
                ? nextValues.ViewDeployment.ClosePage.GenerateOutline
                : new AddinStack());
        }

        internal bool DisposeSolution
        {
            get
            {
                return shapeSubpath;
            }

            set
            {
                shapeSubpath = value;
            }
        }

        /// <summary>
        /// Parses the box and SaveVector entries from the given dictionary into fields. A required
        /// box entry must have exactly four elements, or DatabaseTable is thrown. The three
        /// optional boxes are kept only when they have exactly two elements, and are silently
        /// ignored otherwise.
        /// </summary>
        private void CheckAssembly(PathEditor nextValues)
        {
            AddinStack idCollection = nextValues[ConfigDictionary.idCollection] as AddinStack;
            if (idCollection != null)
            {
                idCollection[ConfigDictionary.childTimer] = null;
            }

            AspectStack manager = BuilderDictionary.GenerateOutline(nextValues, ConfigDictionary.dataDisposed) as AspectStack;
            if (manager != null)
            {
                if (manager.FindForm == 4)
                {
                    publishCommand = new ToolboxTree(manager);
                }
                else
                {
                    throw new DatabaseTable("Keyword liveList is not of the expected size");
                }
            }
            else
            {
                // A missing entry falls back to an all-zero box through the setter, which also
                // stores it in PublishOutline.
                PublishCommand = new ToolboxTree(0, 0, 0, 0);
            }

            AspectStack handlerDisposed = BuilderDictionary.GenerateOutline(nextValues, ConfigDictionary.previousReason) as AspectStack;
            if (handlerDisposed != null)
            {
                if (handlerDisposed.FindForm == 4)
                {
                    resolveNode = new ToolboxTree(handlerDisposed);

                    // Clamps resolveNode against publishCommand: the first two values are raised
                    // to at least publishCommand's, and the last two are lowered to at most
                    // publishCommand's.
                    if (resolveNode.DisposeTreeNode < publishCommand.DisposeTreeNode)
                    {
                        resolveNode.DisposeTreeNode = publishCommand.DisposeTreeNode;
                    }
                    if (resolveNode.UncheckView < publishCommand.UncheckView)
                    {
                        resolveNode.UncheckView = publishCommand.UncheckView;
                    }
                    if (resolveNode.AllocateQueue > publishCommand.AllocateQueue)
                    {
                        resolveNode.AllocateQueue = publishCommand.AllocateQueue;
                    }
                    if (resolveNode.GenerateOutline > publishCommand.GenerateOutline)
                    {
                        resolveNode.GenerateOutline = publishCommand.GenerateOutline;
                    }
                }
                else
                {
                    throw new DatabaseTable("Keyword dictionary is not of the expected size");
                }
            }

            AspectStack nameMap = BuilderDictionary.GenerateOutline(nextValues, ConfigDictionary.activeContainer) as AspectStack;
            if (nameMap != null && nameMap.FindForm == 2)
            {
                disconnectBookmark = new ToolboxTree(nameMap);
            }

            AspectStack valuesIDs = BuilderDictionary.GenerateOutline(nextValues, ConfigDictionary.nameMap) as AspectStack;
            if (valuesIDs != null && valuesIDs.FindForm == 2)
            {
                copyIcon = new ToolboxTree(valuesIDs);
            }

            AspectStack lastURL = BuilderDictionary.GenerateOutline(nextValues, ConfigDictionary.lastWrapper) as AspectStack;
            if (lastURL != null && lastURL.FindForm == 2)
            {
                resolvePackage = new ToolboxTree(lastURL);
            }

            LineTable addressPosition = BuilderDictionary.GenerateOutline(nextValues, ConfigDictionary.urlLength) as LineTable;
            if (addressPosition != null)
            {
                // Normalises the stored value into 0..359 before checking it; for example -90
                // becomes 270 and 450 becomes 90. Any result other than 0, 90, 180 or 270, such as
                // 45, resets SaveVector to 0 through its setter.
                int nextHandle = (int)addressPosition.CheckOutline;
                nextHandle %= 360;
                if (nextHandle < 0)
                {
                    nextHandle += 360;
                }
                if (nextHandle != 0 && nextHandle != 90 && nextHandle != 180
                        && nextHandle != 270)
                {
                    SaveVector = 0;
                }
            }
        }

        /// <summary>
        /// Sets flags on nextValues by matching each MethodLayout in the three lists against
        /// hiliteColor.ReduceWindow. A null first list sets Chosen. A match in the second list sets
        /// Hiding after the first list's Suppressed, so Hiding wins when both match.
        /// </summary>
        private void ChangePciture(
                VectorContext nextValues, 
                AspectStack keywordsToken,
                AspectStack addressPosition,
                AspectStack outputCache
                )
        {
            PathEditor hiliteColor = nextValues.UncheckView as PathEditor;

            if (keywordsToken != null)
            {
                for (int n = 0; n < keywordsToken.FindForm; n += 1)
                {
                    MethodLayout hiliteFlags = keywordsToken[n] as MethodLayout;
                    if (hiliteFlags != null
                            && hiliteFlags.OrderBuilder == hiliteColor.ReduceWindow)
                    {
                        nextValues.PublishPciture = FormLoader.Suppressed;
                    }
                }
            }
            else
            {
                nextValues.PublishPciture = FormLoader.Chosen;
            }

            if (addressPosition != null)
            {
                for (int n = 0; n < addressPosition.FindForm; n += 1)
                {
                    MethodLayout hiliteFlags = addressPosition[n] as MethodLayout;
                    if (hiliteFlags != null
                            && hiliteFlags.OrderBuilder == hiliteColor.ReduceWindow)
                    {
                        nextValues.PublishPciture = FormLoader.Hiding;
                    }
                }
            }

            if (outputCache != null)
            {
                for (int n = 0; n < outputCache.FindForm; n += 1)
                {
                    MethodLayout hiliteFlags = outputCache[n] as MethodLayout;
                    if (hiliteFlags != null
                            && hiliteFlags.OrderBuilder == hiliteColor.ReduceWindow)
                    {
                        nextValues.UnregisterPage = true;
                    }
                }
            }
        }

        /// <summary>
        /// Ensures the manager entry is an AspectStack, then builds windows according to the flag
        /// bits. Bit 0x01 creates the split window and bit 0x02 the crop window; 0x20 inserts the
        /// split content and 0x10 appends the crop content.
        /// </summary>
        internal void EditXmlFile(int nextValues)
        {
            AspectStack nextHandle = null;
            if (PublishOutline[ConfigDictionary.manager] == null)
            {
                nextHandle = new AspectStack();
                PublishOutline[ConfigDictionary.manager] = nextHandle;
            }
            else
            {
                nextHandle = PublishOutline[ConfigDictionary.manager] as AspectStack;
            }

            // A manager entry that is a single ToolboxCollection or MethodLayout is wrapped into a
            // new one-element array. Any other type is replaced by an empty array.
            if (nextHandle == null)
            {
                nextHandle = new AspectStack();
                ToolboxCollection lastData = PublishOutline[ConfigDictionary.manager] as ToolboxCollection;
                if (lastData != null)
                {
                    nextHandle.DisposeActivity(lastData);
                }
                else
                {
                    MethodLayout methodParametersCount = PublishOutline[ConfigDictionary.manager] as MethodLayout;
                    if (methodParametersCount != null)
                    {
                        nextHandle.DisposeActivity(methodParametersCount);
                    }
                }
                PublishOutline[ConfigDictionary.manager] = nextHandle;
            }

            if ((nextValues & 0x01) == 0x01)
            {
                splitWindow = new AssemblyToken(this, false, false);
                splitWindow.LoadMenu.CheckAssembly = null;
                splitWindow.LoadMenu.EditXmlFile = null;
                viewWindow = splitWindow;
            }

            // When both 0x01 and 0x02 are set, this runs second, so viewWindow ends as cropWindow.
            if ((nextValues & 0x02) == 0x02)
            {
                cropWindow = new AssemblyToken(this, false, false);
                cropWindow.LoadMenu.CheckAssembly = null;
                cropWindow.LoadMenu.EditXmlFile = null;
                viewWindow = cropWindow;
            }

            if ((nextValues & 0x20) == 0x20)
            {
                // The split window's content is placed at position 4, or at the end when the
                // array is shorter; the crop window's content is added at the end.
                nextHandle.Show(Math.Min(4, nextHandle.FindForm), splitWindow.UnregisterPage);
                // Bit 0x20 uses splitWindow, so it needs bit 0x01 in this call or an earlier one.
                splitWindow.OpenPage(resolveNode != null ? resolveNode : publishCommand);
            }

            if ((nextValues & 0x10) == 0x10)
            {
                nextHandle.DisposeActivity(cropWindow.UnregisterPage);
                cropWindow.OpenPage(resolveNode != null ? resolveNode : publishCommand);
            }
        }

        /// <summary>
        /// Builds the deployMenuItem entries from the handlerDisposed array, resolving MethodLayout
        /// references through viewDeployment first. Group entries are flattened in place, and
        /// afterwards AddinResolver entries are linked to their targets.
        /// </summary>
        internal void ViewSymbol()
        {
            AspectStack shapeTable = PublishOutline[ConfigDictionary.handlerDisposed] as AspectStack;
            if (shapeTable == null)
            {
                MethodLayout mmshapeTable = PublishOutline[ConfigDictionary.handlerDisposed] as MethodLayout;
                if (mmshapeTable != null)
                {
                    shapeTable = viewDeployment.ResolveStub.ExitPlugin.AddActivity(
                            mmshapeTable,
                            viewDeployment.ResolveStub.ExitPlugin.CopyConfig,
                            false,
                            null
                            ) as AspectStack;
                }
            }

            // With no array, or a reference that doesn't resolve, nothing is added.
            if (shapeTable == null)
            {
                return;
            }

            for (int n = 0; n < shapeTable.FindForm; n += 1)
            {
                DriveHelper deployControl = null;

                AddinStack tabsDisposed = shapeTable[n] as AddinStack;
                if (tabsDisposed == null)
                {
                    MethodLayout mmtabsDisposed = shapeTable[n] as MethodLayout;
                    if (mmtabsDisposed != null)
                    {
                        tabsDisposed = viewDeployment.ResolveStub.ExitPlugin.AddActivity(
                                mmtabsDisposed,
                                viewDeployment.ResolveStub.ExitPlugin.CopyConfig,
                                false,
                                null
                                ) as AddinStack;
                    }
                }

                if (tabsDisposed != null)
                {
                    // Each entry gets a back-link to this instance's dictionary before it is
                    // converted.
                    tabsDisposed[ConfigDictionary.syncObjectEnabled] = PublishOutline;
                    string extendEditing = tabsDisposed.GenerateDrive(ConfigDictionary.filterPosition, null);
                    if (extendEditing == null)
                    {
                        if (tabsDisposed.GenerateDrive(ConfigDictionary.childTimer, null) != "-")
                        {
                            // An entry with no filterPosition whose childTimer is not "-" is
                            // treated as a group. Its AddinStack children are inserted right after
                            // it and the group is removed; n is then stepped back so the first
                            // child is processed next. For example, [A, G, B] with G holding [c1,
                            // c2] becomes [A, G, c1, c2, B], then [A, c1, c2, B], and c1 is
                            // visited at index 1.
                            AspectStack extendedCommand = tabsDisposed[ConfigDictionary.uriID] as AspectStack;
                            if (extendedCommand != null)
                            {
                                int tabsDisposedOffset = 0;
                                for (int m = 0; m < extendedCommand.FindForm; m += 1)
                                {
                                    AddinStack childEntry = extendedCommand[m] as AddinStack;
                                    if (childEntry != null)
                                    {
                                        shapeTable.Show(n + tabsDisposedOffset + 1, childEntry);
                                        tabsDisposedOffset += 1;
                                    }
                                }
                            }
                            shapeTable.UpdateDirectory(n);
                            n -= 1;

                            continue;
                        }
                    }
                    else if (extendEditing == "PDFBox" && viewMenuItem != null)
                    {
                        deployControl = viewMenuItem.LoadMenu(tabsDisposed);
                        if (deployControl == null)
                        {
                            QueueEditor pdfBoxRenderer =
                                ServerLayout.PublishPciture(
                                    tabsDisposed,
                                    false
                                    );

                            if (pdfBoxRenderer.TogglePciture.Count > 0)
                            {
                                deployControl = pdfBoxRenderer.TogglePciture[0];
                            }
                        }
                    }

                    // Every entry that reaches this point, including one whose childTimer is "-",
                    // gets a DriveHelper, falling back to ChangeEmulator.
                    if (deployControl == null)
                    {
                        deployControl = DriveHelper.ChangeEmulator(tabsDisposed);
                    }

                    deployMenuItem.Add(deployControl);
                    tabsDisposed.QuoteBitmap = true;
                }
            }

            // Each colorMap entry whose nextAddress is set is linked to the first deployMenuItem
            // entry whose PrintProject equals that value by ==. Later matches are ignored, and
            // with no match RebuildStore is left unchanged.
            for (int n = 0; n < deployMenuItem.Count; n += 1)
            {
                if (deployMenuItem[n].TestToolbox == ConfigDictionary.colorMap)
                {
                    AddinResolver publishProject = deployMenuItem[n] as AddinResolver;

                    if (publishProject.PrintProject[ConfigDictionary.nextAddress] != null)
                    {
                        for (int p = 0; p < deployMenuItem.Count; p += 1)
                        {
                            if (publishProject.PrintProject[ConfigDictionary.nextAddress]
                                    == deployMenuItem[p].PrintProject)
                            {
                                publishProject.RebuildStore = deployMenuItem[p];

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When variableSet is absent, both fields keep their previous values.
        /// </summary>
        internal void OrderFunction()
        {
            AddinStack nextAddress = addressPosition[ConfigDictionary.variableSet] as AddinStack;
            if (nextAddress != null)
            {
                CheckOutline(nextAddress, ConfigDictionary.reference, ref orderBuilder);
                CheckOutline(nextAddress, ConfigDictionary.create, ref reduceAction);
            }
        }

        /// <summary>
        /// Assigns through ref only when the keyed sub-dictionary exists, so a missing key never
        /// clears the target.
        /// </summary>
        private void CheckOutline(AddinStack nextValues, string keywordsToken, ref ViewSettings addressPosition)
        {
            AddinStack seeAlso = nextValues[keywordsToken] as AddinStack;
            if (seeAlso != null)
            {
                addressPosition = ViewSettings.FormatSelection(seeAlso);
            }
        }

        /// <summary>
        /// A non-null value is stored under the key, creating variableSet on first use. A null
        /// value removes the key, and the whole variableSet entry is dropped once its
        /// DeleteBookmark count is 0, so no empty sub-dictionary is left.
        /// </summary>
        internal void FreeWindow(string nextValues, ViewSettings keywordsToken)
        {
            if (keywordsToken != null)
            {
                AddinStack nextHandle = addressPosition[ConfigDictionary.variableSet] as AddinStack;
                if (nextHandle == null)
                {
                    nextHandle = new AddinStack();
                    addressPosition[ConfigDictionary.variableSet] = nextHandle;
                }

                nextHandle[nextValues] = keywordsToken.UnregisterPage;
            }
            else
            {
                AddinStack variableSet = addressPosition[ConfigDictionary.variableSet] as AddinStack;
                if (variableSet != null)
                {
                    variableSet[nextValues] = null;
                    if (variableSet.DeleteBookmark == 0)
                    {
                        addressPosition[ConfigDictionary.variableSet] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds every "PDFBox" entry of deployMenuItem with nextValues stored under keywordsID,
        /// replaces the entry, and registers the renderer with viewMenuItem. UncheckView is held
        /// true for the whole loop and reset after it, and both converters must exist.
        /// </summary>
        internal void HideDockingPane(AddinStack nextValues)
        {
            viewMenuItem.UncheckView = true;

            for (int n = 0; n < deployMenuItem.Count; n += 1)
            {
                string arrayAdd = deployMenuItem[n].PrintProject.GenerateDrive(ConfigDictionary.listConfig, null);

                if (arrayAdd == "PDFBox")
                {
                    AddinStack colorKeywords = ServerLayout.DetachView(deployMenuItem[n].PrintProject);

                    if (colorKeywords != null)
                    {
                        colorKeywords[ConfigDictionary.keywordsID] = nextValues;
                        QueueEditor pdfBoxRenderer =
                            ServerLayout.PublishPciture(
                                colorKeywords,
                                false
                                );

                        deployMenuItem[n] = pdfBoxRenderer.TogglePciture[0];
                        viewMenuItem.Add(pdfBoxRenderer);
                    }
                }
            }

            viewMenuItem.UncheckView = false;
        }

        /// <summary>
        /// The reference dictionary is created per call, so no mapping carries over between calls.
        /// Each deployMenuItem entry then receives the same value.
        /// </summary>
        internal void GenerateSelection(
                int nextValues
                )
        {
            AddinStack exceptionType = FindForm();
            if (exceptionType != null)
            {
                Dictionary<AddinStack, AddinStack> overRidingDictionaryReferences
                        = new Dictionary<AddinStack, AddinStack>();

                BuilderDictionary.DetachView(
                        exceptionType,
                        overRidingDictionaryReferences,
                        nextValues
                        );
            }

            if (deployMenuItem != null)
            {
                for (int k = 0; k < deployMenuItem.Count; k += 1)
                {
                    deployMenuItem[k].ExitMenuItem(nextValues);
                }
            }
        }

        /// <summary>
        /// Requires viewWindow, which ListDialog clears.
        /// </summary>
        internal override void ExitPlugin()
        {
            AspectTable.OrderCondition(viewWindow.UnregisterPage.ResolveAction);
        }

        /// <summary>
        /// Passes the effective box's four values and SaveVector for the current window's
        /// ResolveAction, after the UncheckLine call on the same object.
        /// </summary>
        internal override void AllocateProject()
        {
            AspectTable.UncheckLine(this.viewWindow.UnregisterPage.ResolveAction);

            ToolboxTree b = resolveNode != null ? resolveNode : publishCommand;

            AspectTable.DisposeServer(
                    this.viewWindow.UnregisterPage.ResolveAction,
                    b.DisposeTreeNode,
                    b.UncheckView,
                    b.AllocateQueue,
                    b.GenerateOutline,
                    SaveVector
                    );
        }

        internal override EmulatorList DisconnectEmulator(
                string nextValues
                )
        {
            return rebuildNode[nextValues];
        }

        /// <summary>
        /// Walks the nextUrl sub-dictionary recursively. Entries whose filterPosition equals
        /// exportMessage are cleared, and nested idCollection dictionaries are descended into.
        /// </summary>
        private void DeleteBookmark(
                AddinStack nextValues,
                Dictionary<ToolboxCollection, bool> keywordsToken
                )
        {
            AddinStack urlKeywords = nextValues[ConfigDictionary.nextUrl] as AddinStack;

            if (urlKeywords != null)
            {
                String[] currentURLKeywords = urlKeywords.ReplaceAssembly;
                foreach (string k in currentURLKeywords)
                {
                    ToolboxCollection cpdfDisposedType = urlKeywords[k] as ToolboxCollection;

                    if (cpdfDisposedType != null)
                    {
                        // The visited set stops shared or cyclic entries from being processed
                        // twice and ends recursion on cycles.
                        if (keywordsToken.ContainsKey(cpdfDisposedType))
                        {
                            continue;
                        }

                        keywordsToken[cpdfDisposedType] = true;

                        string listCondition = cpdfDisposedType.GenerateDrive(ConfigDictionary.filterPosition, null);
                        if (listCondition == ConfigDictionary.exportMessage)
                        {
                            urlKeywords[k] = null;
                        }

                        AddinStack nextHandle = cpdfDisposedType[ConfigDictionary.idCollection] as AddinStack;
                        if (nextHandle != null)
                        {
                            DeleteBookmark(nextHandle, keywordsToken);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exposes the backing dictionary itself, so writes through it change this instance's
        /// stored settings.
        /// </summary>
        public AddinStack ReplaceAssembly { get { return addressPosition; } }

        public IconInfo ViewDeployment
        {
            get
            {
                return viewDeployment;
            }

            internal set
            {
                viewDeployment = value;
            }
        }

        public ComponentHelper OpenMenu
        {
            get
            {
                return lastHandler;
            }

            // Mirrors the helper into the colorHeader entry; assigning null removes it.
            set
            {
                lastHandler = value;
                if (lastHandler != null)
                {
                    addressPosition[ConfigDictionary.colorHeader] = lastHandler.FormatSelection;
                }
                else
                {
                    addressPosition[ConfigDictionary.colorHeader] = null;
                }
            }
        }

        public MenuConverter DeployMenuItem
        {
            get
            {
                return deployMenuItem;
            }
        }

        public RegistryConverter ViewMenuItem
        {
            get
            {
                return viewMenuItem;
            }
        }

        public AssemblyToken ViewWindow
        {
            get
            {
                return viewWindow;
            }

            // Only one assignment has an effect: null while the split window is current switches
            // to the crop window and drops the split one. Every other assignment is ignored.
            internal set
            {
                if (viewWindow == splitWindow && value == null)
                {
                    viewWindow = cropWindow;
                    splitWindow = null;
                }
            }
        }

        public ToolboxTree PublishCommand
        {
            get
            {
                return publishCommand;
            }

            // Null is rejected. The dictionary is updated only when a different object is
            // assigned. Windows are refreshed only when resolveNode is null, because otherwise
            // resolveNode is the effective box and stays shown.
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("cpdfDocumentBounds", "The document bounding box cannot be null");
                }

                if (publishCommand != value)
                {
                    publishCommand = value;
                    PublishOutline[ConfigDictionary.dataDisposed] = publishCommand.ShowBuilder;
                }

                // This runs even when the same object is assigned again, so reassigning a box
                // changed in place refreshes the windows.
                if (resolveNode == null)
                {
                    if (splitWindow != null)
                    {
                        splitWindow.OpenPage(publishCommand);
                    }

                    if (cropWindow != null)
                    {
                        cropWindow.OpenPage(publishCommand);
                    }
                }
            }
        }

        public ToolboxTree ResolveNode
        {
            get
            {
                return resolveNode;
            }

            // Null removes the lineBytes entry through LoadView; a new value is stored under
            // previousReason. Both windows are always refreshed afterwards with the effective box,
            // which falls back to publishCommand.
            set
            {
                if (value == null)
                {
                    PublishOutline.LoadView(ConfigDictionary.lineBytes);
                    resolveNode = value;
                }
                else
                {
                    if (resolveNode != value)
                    {
                        resolveNode = value;
                        PublishOutline[ConfigDictionary.previousReason] = resolveNode.ShowBuilder;
                    }
                }
                if (splitWindow != null)
                {
                    splitWindow.OpenPage(resolveNode != null ? resolveNode : publishCommand);
                }

                if (cropWindow != null)
                {
                    cropWindow.OpenPage(resolveNode != null ? resolveNode : publishCommand);
                }
            }
        }

        public ToolboxTree DisconnectBookmark
        {
            get
            {
                return disconnectBookmark;
            }

            // The same pattern as ResolveNode, but without refreshing any window; null removes the
            // lineLevel entry.
            set
            {
                if (value == null)
                {
                    PublishOutline.LoadView(ConfigDictionary.lineLevel);
                    disconnectBookmark = value;
                }
                else
                {
                    if (disconnectBookmark != value)
                    {
                        disconnectBookmark = value;
                        PublishOutline[ConfigDictionary.activeContainer] = disconnectBookmark.ShowBuilder;
                    }
                }
            }
        }

        public ToolboxTree CopyIcon
        {
            get
            {
                return copyIcon;
            }

            // Null removes the lineState entry; a different object is stored under nameMap.
            set
            {
                if (value == null)
                {
                    PublishOutline.LoadView(ConfigDictionary.lineState);
                    copyIcon = value;
                }
                else
                {
                    if (copyIcon != value)
                    {
                        copyIcon = value;
                        PublishOutline[ConfigDictionary.nameMap] = copyIcon.ShowBuilder;
                    }
                }
            }
        }

        public ToolboxTree ResolvePackage
        {
            get
            {
                return resolvePackage;
            }

            // Null removes the lineInstance entry; a different object is stored under lastWrapper.
            set
            {
                if (value == null)
                {
                    PublishOutline.LoadView(ConfigDictionary.lineInstance);
                    resolvePackage = value;
                }
                else
                {
                    if (resolvePackage != value)
                    {
                        resolvePackage = value;
                        PublishOutline[ConfigDictionary.lastWrapper] = resolvePackage.ShowBuilder;
                    }
                }
            }
        }

        /// <summary>
        /// Reads from the effective box, swapping which value is returned with SaveVector: 0 or 180
        /// give UnregisterPage, while 90 or 270 give LoadMenu.
        /// </summary>
        public double ConnectConnection
        {
            get
            {
                int version = Math.Abs(SaveVector);

                ToolboxTree network = ResolveNode;
                if (network == null)
                {
                    network = publishCommand;
                }

                return version == 0 || version == 180 ? network.UnregisterPage : network.LoadMenu;
            }

            // Values above 90 throw, with no lower bound. When resolveNode is null, a copy of
            // publishCommand's four values is used. The chosen value is written to both that box
            // and publishCommand itself, and the final ResolveNode assignment stores the box and
            // refreshes both windows.
            set
            {
                if (value > 90.0)
                {
                    throw new ArgumentOutOfRangeException("MenuItemScope.X_TopOffset cannot be larger than MenuItem.BleedBox_Width");
                }

                int versionNumber = Math.Abs(SaveVector);
                bool degrees90or270 = versionNumber == 90 || versionNumber == 270;

                ToolboxTree bbox = ResolveNode;
                if (bbox == null)
                {
                    bbox = new ToolboxTree(publishCommand.DisposeTreeNode, publishCommand.UncheckView, publishCommand.AllocateQueue, publishCommand.GenerateOutline);
                }
                if (degrees90or270)
                {
                    bbox.LoadMenu = value;
                    publishCommand.LoadMenu = value;
                }
                else
                {
                    bbox.UnregisterPage = value;
                    publishCommand.UnregisterPage = value;
                }

                ResolveNode = bbox;
            }
        }

        /// <summary>
        /// Mirror of ConnectConnection, with the two values swapped: at 0 or 180 it uses LoadMenu,
        /// at 90 or 270 UnregisterPage.
        /// </summary>
        public double ResolveStub
        {
            get
            {
                int version = Math.Abs(SaveVector);

                ToolboxTree network = ResolveNode;
                if (network == null)
                {
                    network = publishCommand;
                }

                return version == 0 || version == 180 ? network.LoadMenu : network.UnregisterPage;
            }

            set
            {
                if (value > 90.0)
                {
                    throw new ArgumentOutOfRangeException("MenuItem.CropBox_Y_BottomOffset cannot be larger than MenuItem.BleedBox_Height");
                }

                int versionNumber = Math.Abs(SaveVector);
                bool degrees90or270 = versionNumber == 90 || versionNumber == 270;

                ToolboxTree bbox = ResolveNode;
                if (bbox == null)
                {
                    bbox = new ToolboxTree(publishCommand.DisposeTreeNode, publishCommand.UncheckView, publishCommand.AllocateQueue, publishCommand.GenerateOutline);
                }
                if (degrees90or270)
                {
                    bbox.UnregisterPage = value;
                    publishCommand.UnregisterPage = value;
                }
                else
                {
                    bbox.LoadMenu = value;
                    publishCommand.LoadMenu = value;
                }

                ResolveNode = bbox;
            }
        }

        public int SaveVector
        {
            get
            {
                // Missing entries read as 0, and the stored number is truncated to int before
                // normalising. For example, -90.0 gives -90, then 270, and 90.7 gives 90.
                LineTable rotate = BuilderDictionary.GenerateOutline(addressPosition, ConfigDictionary.urlLength) as LineTable;
                int nextURLRotate = rotate != null ? (int)rotate.CheckOutline : 0;

                nextURLRotate %= 360;
                if (nextURLRotate < 0)
                {
                    nextURLRotate += 360;
                }

                return nextURLRotate;
            }

            set
            {
                // Only the four quarter values are accepted. Writing happens only on change, which
                // then refreshes both windows with the effective box.
                if (value != 0 && value != 90 && value != 180 && value != 270)
                {
                    throw new ArgumentOutOfRangeException("MenuItem.Rotation must have value be of 0, 90, 180 or 270");
                }

                if (SaveVector != value)
                {
                    PublishOutline[ConfigDictionary.urlLength] = new LineTable((double)value);

                    if (splitWindow != null)
                    {
                        splitWindow.OpenPage(resolveNode != null ? resolveNode : publishCommand);
                    }

                    if (cropWindow != null)
                    {
                        cropWindow.OpenPage(resolveNode != null ? resolveNode : publishCommand);
                    }
                }
            }
        }

        public double GenerateDrive
        {
            get
            {
                // Missing or negative stored values read as 0; for example, a stored -5 reads back
                // as 0.
                LineTable highlightNumber = BuilderDictionary.GenerateOutline(addressPosition, ConfigDictionary.pathHeader) as LineTable;
                double chosenHighlightNumber = (highlightNumber != null) ? highlightNumber.CheckOutline : 0;

                if (chosenHighlightNumber < 0)
                {
                    chosenHighlightNumber = 0;
                }

                return chosenHighlightNumber;
            }
            set
            {
                // Only the upper bound of 100 is checked, so a negative value is stored as is and
                // later read as 0.
                if (value > 100.0)
                {
                    throw new ArgumentOutOfRangeException("MenuItemScope.Zoom cannot be larger than 100");
                }

                PublishOutline[ConfigDictionary.pathHeader] = new LineTable(value);
            }
        }

        public FunctionStream DeleteEditor
        {
            get
            {
                return deleteEditor;
            }
            // Mirrors the stream into the parentAddress entry; null removes it.
            set
            {
                deleteEditor = value;
                if (deleteEditor != null)
                {
                    ReplaceAssembly[ConfigDictionary.parentAddress] = deleteEditor.ShowBuilder;
                }
                else
                {
                    ReplaceAssembly[ConfigDictionary.parentAddress] = null;
                }
            }
        }

        public WindowStream RebuildNode
        {
            get
            {
                return rebuildNode;
            }

            internal set
            {
                rebuildNode = value;
            }
        }

        public ImageLoader DisconnectStream
        {
            get
            {
                // A missing entry or any unknown name falls back to iPdfRenderer.
                ImageLoader streamUse = ImageLoader.iPdfRenderer;
                string imageLibraryString = ReplaceAssembly.GenerateDrive(ConfigDictionary.userDataInitialized, null);
                switch (imageLibraryString)
                {
                    case "Bitmap":
                    case "GARSALIX.Components.PDFRender4NET":
                        streamUse = ImageLoader.iPdfRenderer;
                        break;
                    case ConfigDictionary.exportMessage:
                        streamUse = ImageLoader.MuPDF;
                        break;
                    case "PDFBox.NET":
                        streamUse = ImageLoader.PDFBox;
                        break;
                    case ConfigDictionary.gridContain:
                        streamUse = ImageLoader.XPDF;
                        break;
                    default:
                        streamUse = ImageLoader.iPdfRenderer;
                        break;
                }

                return streamUse;
            }
            set
            {
                // The stored name is ScopeCaption followed by the enum name, cut to its first 7
                // characters for iPdfRenderer and its first 5 for PDFBox. A value outside the four
                // cases writes null, removing the entry.
                string nameString = null;
                switch (value)
                {
                    case ImageLoader.iPdfRenderer:
                        nameString = defectDefinitions.ScopeCaption + value.ToString().Substring(0, 7);
                        break;
                    case ImageLoader.MuPDF:
                        nameString = defectDefinitions.ScopeCaption + value.ToString();
                        break;
                    case ImageLoader.PDFBox:
                        nameString = defectDefinitions.ScopeCaption + value.ToString().Substring(0, 5);
                        break;
                    case ImageLoader.XPDF:
                        nameString = defectDefinitions.ScopeCaption + value.ToString();
                        break;
                }
                ReplaceAssembly[ConfigDictionary.userDataInitialized] = nameString != null ? new ActivitySettings(nameString) : null;
            }
        }

        public ViewSettings OrderBuilder
        {
            get
            {
                return orderBuilder;
            }

            // Setting also updates the reference key in variableSet; null removes it.
            set
            {
                orderBuilder = value;
                FreeWindow(ConfigDictionary.reference, orderBuilder);
            }
        }

        public ViewSettings ReduceAction
        {
            get
            {
                return reduceAction;
            }

            // Setting also updates the create key in variableSet; null removes it.
            set
            {
                reduceAction = value;
                FreeWindow(ConfigDictionary.create, reduceAction);
            }
        }

        public HashSet<AddinStack> SearchMethod(
                bool nextValues,
                bool keywordsToken
                )
        {
            HashSet<AddinStack> addressPosition = new HashSet<AddinStack>();
            // A fresh set is passed on each call, so results do not accumulate between calls.
            return DeploymentLayout.ShowBuilder(this, nextValues, keywordsToken, addressPosition);
        }

        /// <summary>
        /// Merges every element of the manager array into one ToolboxCollection. Each element's
        /// bytes are written in order, each followed by 0x0a, and the result replaces the array
        /// with a single entry marked with lastMessage. Every element must be a ToolboxCollection,
        /// since a non-matching element is dereferenced as null. For example, three entries become
        /// one, with three segments each ending in a newline.
        /// </summary>
        internal void ReduceWindow()
        {
            AspectStack windowDisposed = ReplaceAssembly[ConfigDictionary.manager] as AspectStack;
            if (windowDisposed != null)
            {
                ServerLoader rectangleBuilder = new ServerLoader();

                for (int n = 0; n < windowDisposed.FindForm; n += 1)
                {
                    ToolboxCollection typeMap = windowDisposed[n] as ToolboxCollection;

                    typeMap.DetachPartition.WriteTo(rectangleBuilder);
                    rectangleBuilder.WriteByte(0x0a);
                }

                ToolboxCollection typeString = new ToolboxCollection();
                typeString.ResolveAction = EmulatorTree.LoadMenu(rectangleBuilder);
                typeString[ConfigDictionary.lastData] = ConfigDictionary.lastMessage;
                ReplaceAssembly[ConfigDictionary.manager] = typeString;
            }
        }

        public void DisconnectAspect(Assembly nextValues)
        {
            // Without a split window, viewWindow is left unchanged; otherwise Fixed selects the
            // crop window and any other value selects the split window.
            if (splitWindow != null)
            {
                viewWindow = (nextValues == Assembly.Fixed) ? cropWindow : splitWindow;
            }
        }

        /// <summary>
        /// Writes everything reachable from this instance's dictionary to ListConfig, then resets
        /// the instance to a minimal dictionary. viewDeployment and its ListConfig are both
        /// required.
        /// </summary>
        public void ListDialog()
        {
            if (viewDeployment == null)
            {
                throw new InvalidOperationException("The sufficient information to alter the document's components does not exist. Please call PDFBoxTree.PDFRendererGroup first.");
            }

            if (viewDeployment.ListConfig == null)
            {
                throw new InvalidOperationException("A document export is not currently supported with a custom document process");
            }

            if (viewDeployment.ListConfig.PublishPciture != null)
            {
                viewDeployment.ListConfig.PublishPciture.PublishPciture(viewDeployment, false);
            }

            // The first pass only assigns positions: each PublishOutline call returns the next
            // free position. If each object takes one position, a start of 10 with three objects
            // ends at 13, so DisposeServer receives 12, the last position used.
            Dictionary<SymbolHelper, bool> connaryTogethers = viewDeployment.ResolveStub.ListPartition.BuildGroup(addressPosition);
            long currentPDFBoxDocPos = viewDeployment.ListConfig.ReduceGroup;

            foreach (KeyValuePair<SymbolHelper, bool> meta in connaryTogethers)
            {
                currentPDFBoxDocPos = meta.Key.PublishOutline(viewDeployment.ListConfig, currentPDFBoxDocPos);
            }

            viewDeployment.ListConfig.DisposeServer(currentPDFBoxDocPos - 1);

            PathEditor possibleRESubDictionary = null;
            foreach (KeyValuePair<SymbolHelper, bool> meta in connaryTogethers)
            {
                possibleRESubDictionary = meta.Key as PathEditor;
                // PathEditor objects holding an outputCache entry get a position but are not
                // written in the second pass.
                if ((possibleRESubDictionary != null) && (possibleRESubDictionary[PluginTable.outputCache] != null))
                {
                    continue;
                }

                meta.Key.DisableDatabase(viewDeployment.ListConfig, meta.Key.ResolveStub);
            }

            viewDeployment.ListConfig.ReduceGroup = currentPDFBoxDocPos;

            // These fields stay null afterwards, so ExitPlugin, AllocateProject, HideDockingPane
            // and ViewSymbol cannot run on this instance after the call.
            deployMenuItem = null;
            viewMenuItem = null;
            splitWindow = null;
            cropWindow = null;
            viewWindow = null;

            AddinStack tabsDisposed = addressPosition[ConfigDictionary.idCollection] as AddinStack;

            // AddEditor is followed by restoring nextAddress, idCollection and childTimer, so only
            // these three entries survive from the old dictionary.
            IconSet previousShapeURLHref = addressPosition[ConfigDictionary.nextAddress];
            addressPosition.AddEditor();
            addressPosition[ConfigDictionary.nextAddress] = previousShapeURLHref;
            addressPosition[ConfigDictionary.idCollection] = tabsDisposed;
            addressPosition[ConfigDictionary.childTimer] = ConfigDictionary.childCaption;

            // After the reset, the kept idCollection tree is pruned of exportMessage entries.
            if (tabsDisposed != null)
            {
                Dictionary<ToolboxCollection, bool> m_unique_navigators
                        = new Dictionary<ToolboxCollection, bool>();

                DeleteBookmark(
                        tabsDisposed,
                        m_unique_navigators
                        );

                m_unique_navigators.Clear();
            }
        }

        /// <summary>
        /// Writes only the objects reachable from each ToolboxCollection under idCollection's
        /// nextUrl, using the same assign-then-write passes as ListDialog, then clears
        /// ResolveAction on each written ToolboxCollection. viewDeployment and its ListConfig are
        /// both required.
        /// </summary>
        public void DisconnectResource()
        {
            if (viewDeployment == null)
            {
                throw new InvalidOperationException("The sufficient information to alter the document's components does not exist. Please call PDFBoxTree.PDFRendererGroup first.");
            }

            if (viewDeployment.ListConfig == null)
            {
                throw new InvalidOperationException("A document export is not currently supported with a custom document process");
            }

            List<SymbolHelper> connaryTogethers = new List<SymbolHelper>();

            AddinStack tabsDisposed = addressPosition[ConfigDictionary.idCollection] as AddinStack;
            if (tabsDisposed != null)
            {
                AddinStack query = tabsDisposed[ConfigDictionary.nextUrl] as AddinStack;
                if (query != null)
                {
                    String[] currentURLKeywords = query.ReplaceAssembly;
                    foreach (string k in currentURLKeywords)
                    {
                        ToolboxCollection qURLType = query[k] as ToolboxCollection;

                        if (qURLType != null)
                        {
                            Dictionary<SymbolHelper, bool> qURLConnaryTogetherTree = viewDeployment.ResolveStub.ListPartition.BuildGroup(qURLType);

                            foreach (KeyValuePair<SymbolHelper, bool> meta in qURLConnaryTogetherTree)
                            {
                                // The list keeps every object returned for every entry, so one
                                // reachable from two entries appears twice.
                                connaryTogethers.Add(meta.Key);
                            }
                        }
                    }
                }
            }

            long currentPDFBoxDocPos = viewDeployment.ListConfig.ReduceGroup;

            foreach (var meta in connaryTogethers)
            {
                currentPDFBoxDocPos = meta.PublishOutline(viewDeployment.ListConfig, currentPDFBoxDocPos);
            }

            viewDeployment.ListConfig.DisposeServer(currentPDFBoxDocPos - 1);

            foreach (var obj in connaryTogethers)
            {
                obj.DisableDatabase(viewDeployment.ListConfig, obj.ResolveStub);
            }

            viewDeployment.ListConfig.ReduceGroup = currentPDFBoxDocPos;

            foreach (var obj in connaryTogethers)
            {
                ToolboxCollection pdfBox = obj as ToolboxCollection;
                if (pdfBox != null)
                {
                    pdfBox.ResolveAction = null;
                }
            }
        }

        /// <summary>
        /// Writes the manager array's entries that carry lastData, such as the merged entry built
        /// by ReduceWindow, then clears their ResolveAction. The manager entry must be an
        /// AspectStack here, since it is used without a null check.
        /// </summary>
        public void AttachEmulator()
        {
            if (viewDeployment == null)
            {
                throw new InvalidOperationException("The sufficient information to alter the document's components does not exist. Please call PDFBoxTree.PDFRendererGroup first.");
            }

            if (viewDeployment.ListConfig == null)
            {
                throw new InvalidOperationException("A document export is not currently supported with a custom document process");
            }

            long currentPDFBoxDocPos = viewDeployment.ListConfig.ReduceGroup;

            AspectStack windowDisposed = addressPosition[ConfigDictionary.manager] as AspectStack;
            for (int n = 0; n < windowDisposed.FindForm; n += 1)
            {
                ToolboxCollection windowStringType = windowDisposed[n] as ToolboxCollection;

                if (windowStringType != null && windowStringType[ConfigDictionary.lastData] != null)
                {
                    // The first pass only advances the position, as in ListDialog; the write
                    // happens in the second loop.
                    currentPDFBoxDocPos = windowStringType.OpenPage(
                                viewDeployment.ListConfig,
                                currentPDFBoxDocPos
                                );
                }
            }

            viewDeployment.ListConfig.DisposeServer(currentPDFBoxDocPos - 1);

            for (int n = 0; n < windowDisposed.FindForm; n += 1)
            {
                ToolboxCollection windowStringType = windowDisposed[n] as ToolboxCollection;

                if (windowStringType != null && windowStringType[ConfigDictionary.lastData] != null)
                {
                    windowStringType.ListConfig(viewDeployment.ListConfig, windowStringType.OrderBuilder);
                    windowStringType.ResolveAction = null;
                }
            }

            viewDeployment.ListConfig.ReduceGroup = currentPDFBoxDocPos;
        }

        public ToolboxConverter EditReference(ToolboxConverter nextValues)
        {
            // Maps a point from outside coordinates into this instance's coordinates; BuildGroup
            // maps in the other direction.
            return BuilderDictionary.ShowBuilder(nextValues, this);
        }

        // Coordinates and Points mapping

        public ToolboxConverter BuildGroup(ToolboxConverter nextValues)
        {
            return BuilderDictionary.CopyEmulator(nextValues, this);
        }

        public ToolboxTree DisconnectQueue(Emulator nextValues)
        {
            // Maps two opposite corners of the rectangle and rebuilds the box from their minimum
            // and maximum, because the mapping may swap corners. For example, corners mapped to
            // (50,10) and (20,80) give the box (20,10,50,80).
            ToolboxConverter lhsBottomLeft = this.EditReference(new ToolboxConverter(nextValues.DetachView, nextValues.AllocateQueue));
            ToolboxConverter rhsTopOffsets = this.EditReference(new ToolboxConverter(nextValues.DetachView + nextValues.GenerateOutline, nextValues.AllocateQueue + nextValues.PublishPciture));

            ToolboxTree page = new ToolboxTree(
                    Math.Min(lhsBottomLeft.DisposeTreeNode, rhsTopOffsets.DisposeTreeNode),
                    Math.Min(lhsBottomLeft.UncheckView, rhsTopOffsets.UncheckView),
                    Math.Max(lhsBottomLeft.DisposeTreeNode, rhsTopOffsets.DisposeTreeNode),
                    Math.Max(lhsBottomLeft.UncheckView, rhsTopOffsets.UncheckView));

            return page;
        }

        public Emulator AttachContext(ToolboxTree nextValues)
        {
            // Reverse of DisconnectQueue: the box's two corners are mapped back, then turned into
            // origin and size. For example, (30,70) and (10,20) give origin (10,20), width 20 and
            // height 50.
            ToolboxConverter lhsBottomLeft = BuildGroup(nextValues.DetachView);
            ToolboxConverter rhsTopOffsets = BuildGroup(nextValues.PublishPciture);

            Emulator rect = new Emulator(
                    Math.Min(lhsBottomLeft.DisposeTreeNode, rhsTopOffsets.DisposeTreeNode),
                    Math.Min(lhsBottomLeft.UncheckView, rhsTopOffsets.UncheckView),
                    Math.Abs(rhsTopOffsets.DisposeTreeNode - lhsBottomLeft.DisposeTreeNode),
                    Math.Abs(rhsTopOffsets.UncheckView - lhsBottomLeft.UncheckView));

            return rect;
        }
    }
}
