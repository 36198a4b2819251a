/*
 * Builds a WinForms context menu for one selected token and applies the user's pick when an entry
 * in that menu is clicked. ResolvePane stores the token, a receiver object and an icon-size value
 * in fields. It then chooses a set of submenus by the token's type code and appends one closing
 * entry in every case. Each builder adds items whose Tag is an object array holding the token, a
 * category key and the chosen value. NavigateStub reads that array back and passes it to a
 * per-type handler, which writes the value onto the token. QuoteAssembly loads every icon from
 * embedded resources, in a folder picked by the stored size, so ResolvePane must run before any
 * builder or click handler.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Windows.Forms;


namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// One instance holds the state for a single menu: the fields set by ResolvePane are read by
    /// every builder and by the click handler. Building a second menu with the same instance
    /// overwrites them, so clicks on an older menu would then use the newer receiver and icon size.
    /// </summary>
    class TextFileCollection
    {
        #region const

        /// <summary>
        /// Inside methods, parameters and locals reuse these names, so a bare name such as
        /// keywordsID or windowAvailable in a method body refers to the parameter or local, not to
        /// the string constant declared here.
        /// </summary>
        const string keywordsID = "Delete";
        const string windowAvailable = "Contents";
        const string firstCategory = "OutlineColor";
        const string lastHandler = "FillColor";
        const string previousLock = "TextColor";
        const string uriSet = "Opacity";

        const string urlCollection = "Icon";
        const string urlLength = "BorderStyle";
        const string firstPropStore = "BorderWidth";
        const string linePosition = "CloudIntensity";
        const string managerCache = "DownloadDocument";
        const string activeWrapper = "UploadDocument";

        const string nextUrl = "LineStartSymbol";
        const string activePropStore = "LineEndSymbol";

        #endregion

        /// <summary>
        /// The token whose menu is being built. Every item's Tag captures it, and the type-specific
        /// builders cast it to a concrete type (AddinCollection, ServerTree, ProcessContext,
        /// DriveInfo), so the token must be of the type its type code implies.
        /// </summary>
        BookmarkToken controlIterator;
        /// <summary>
        /// Receiver for the closing menu entry: NavigateStub calls ShowWindow on it with the
        /// clicked token.
        /// </summary>
        FunctionEventArgs layerCollection;
        /// <summary>
        /// Icon size selector passed to ResolvePane. QuoteAssembly compares it with two thresholds
        /// to choose the resource folder for every icon.
        /// </summary>
        int pathCollection;

        #region methodn

        /// <summary>
        /// Does nothing, so the fields stay null and zero until ResolvePane assigns them.
        /// </summary>
        public TextFileCollection()
        {

        }

        /// <summary>
        /// Creates and returns a new ContextMenuStrip for the token. The caller owns the strip. The
        /// first argument becomes the receiver for the closing entry, and the third is the icon
        /// size used by all the icons built during this call.
        /// </summary>
        internal ContextMenuStrip ResolvePane(FunctionEventArgs keywordsID, BookmarkToken windowAvailable, int firstCategory)
        {
            // The fields must be set before any builder runs, because QuoteAssembly reads
            // pathCollection and every Tag captures controlIterator.
            this.pathCollection = firstCategory;
            this.layerCollection = keywordsID;
            controlIterator = windowAvailable;

            ContextMenuStrip myContexts = new ContextMenuStrip();
            // Both margins are switched on or off by whether the QueueHelper.SearchFile value is
            // nonzero, so the check and image columns are shared by every item in the strip.
            myContexts.ShowCheckMargin = QueueHelper.SearchFile(57337) != 0;
            myContexts.ShowImageMargin = QueueHelper.SearchFile(57341) != 0;

            // The token's type code selects the layout. A code that matches no case adds no
            // submenus, and the strip then holds only the closing entry appended below.
            switch (windowAvailable.ExitTemplate.TestConfig)
            {
                case VectorToken.ChangeWindow:
                    {
                        JoinStub(myContexts);
                        break;
                    }
                case VectorToken.ToggleAddin:
                    {
                        FormatTextFile(myContexts);
                        break;
                    }
                case VectorToken.VisualAlbum:
                    {
                        DisableOutline(myContexts);
                        break;
                    }
                case VectorToken.OpenParser:
                    {
                        SortEmulator(myContexts);
                        break;
                    }
                case VectorToken.SelectComponent:
                    {
                        PublishReference(myContexts);
                        break;
                    }
                case VectorToken.ChangeFilePath:
                    {
                        BatchBuildToolbar(myContexts);
                        break;
                    }
                // Three type codes share one layout. Only RunScript passes true, which adds the
                // "Custom" submenu; LinkScreen and FileSetting get the same menu without it.
                case VectorToken.RunScript:
                case VectorToken.LinkScreen:
                case VectorToken.FileSetting:
                    {
                        BuildDevice(myContexts, windowAvailable.ExitTemplate.TestConfig == VectorToken.RunScript);
                        break;
                    }
                case VectorToken.ToggleFind:
                    {
                        IncreaseForm(myContexts);
                        break;
                    }
                // Both codes share a layout, and here only UpdateStub passes true to add the
                // "Custom" submenu.
                case VectorToken.RestartProcess:
                case VectorToken.UpdateStub:
                    {
                        SaveComponent(myContexts, windowAvailable.ExitTemplate.TestConfig == VectorToken.UpdateStub);
                        break;
                    }
                case VectorToken.LoadIcon:
                    {
                        NavigateAssembly(myContexts);
                        break;
                    }
            }

            // Added after the switch, so the closing entry sits at the bottom of every menu,
            // including one whose type code matched no case.
            OpenOutline(myContexts);

            return myContexts;
        }

        /// <summary>
        /// Adds the closing entry. Its Tag has only two slots, token and key. NavigateStub tests
        /// this key before its type switch and hands the token to layerCollection.ShowWindow, so
        /// the entry works for every token type.
        /// </summary>
        void OpenOutline(ContextMenuStrip keywordsID)
        {
            PartitionSerializer outlineItem = new PartitionSerializer();
            outlineItem.Image = (System.Drawing.Image)QuoteAssembly("Trvndsirrrik");
            outlineItem.Click += new EventHandler(NavigateStub);

            outlineItem.Tag = new object[] { controlIterator, "Trvndsirrrik" };
            // The index returned by Add is not read; the item's position is simply the end of the
            // strip.
            int index = keywordsID.Items.Add(outlineItem);
        }

        /// <summary>
        /// The order of the calls is the order of the submenus: the options submenu, then dash
        /// style, stroke weight and the ChangeReport colors from GenerateView, then the CopyVideo
        /// colors, then the Backcolor list. SaveSymbol handles every key these submenus use.
        /// </summary>
        void JoinStub(ContextMenuStrip keywordsID)
        {
            GenerateRegistry(keywordsID);
            GenerateView(keywordsID);

            SearchLine(keywordsID);

            DisableAddin(keywordsID);
        }

        /// <summary>
        /// Layout for ProcessContext tokens. AllocateView casts the token to ProcessContext and
        /// reads OpenStream to pick its icon. The two closing entries import and export a
        /// certificate file through JoinTextFile.
        /// </summary>
        void FormatTextFile(ContextMenuStrip keywordsID)
        {
            AllocateView(keywordsID);

            GenerateRegistry(keywordsID);

            EnableWindow(keywordsID);

            SearchLine(keywordsID);

            DisableAddin(keywordsID);

            AttachProcess(keywordsID);

            JoinEmulator(keywordsID);
        }

        /// <summary>
        /// Layout without the options submenu: stroke weight, two color lists, and the Zaorqgmmi
        /// color list. UpdateSelection is the only handler that acts on the Zaorqgmmi key.
        /// </summary>
        void DisableOutline(ContextMenuStrip keywordsID)
        {
            OpenStream(keywordsID);

            EnableWindow(keywordsID);

            SearchLine(keywordsID);

            SelectResource(keywordsID);
        }

        /// <summary>
        /// The same as JoinStub but without the CopyVideo colors; ChangeResource does not handle
        /// CopyVideo or Backcolor, so clicks on the Backcolor list reach no case there.
        /// </summary>
        void SortEmulator(ContextMenuStrip keywordsID)
        {
            GenerateRegistry(keywordsID);
            GenerateView(keywordsID);

            DisableAddin(keywordsID);
        }

        /// <summary>
        /// ExitTemplate and EditMenu cast the token to DriveInfo, and CheckDeployment stores their
        /// picks in FormatRegistry and CheckServer. Those two values in turn decide the icons of
        /// the same submenus the next time the menu is built.
        /// </summary>
        void PublishReference(ContextMenuStrip keywordsID)
        {
            ExitTemplate(keywordsID);
            EditMenu(keywordsID);

            GenerateRegistry(keywordsID);
            GenerateView(keywordsID);

            SearchLine(keywordsID);

            DisableAddin(keywordsID);
        }

        /// <summary>
        /// This type gets only the dash, stroke weight and ChangeReport color submenus, which are
        /// exactly the three keys ChangeResource handles.
        /// </summary>
        void BatchBuildToolbar(ContextMenuStrip keywordsID)
        {
            GenerateView(keywordsID);
        }

        /// <summary>
        /// The flag adds the two-item "Custom" submenu. TestCondition then casts the token to
        /// VectorOptions when one of those items is clicked.
        /// </summary>
        void BuildDevice(ContextMenuStrip keywordsID, bool windowAvailable)
        {
            GenerateRegistry(keywordsID);
            GenerateView(keywordsID);

            SearchLine(keywordsID);

            DisableAddin(keywordsID);

            if (windowAvailable)
            {
                ReplaceFunction(keywordsID);
            }
        }

        /// <summary>
        /// DeleteEditor casts the token to ServerTree. Its submenu and the CopyVideo and Backcolor
        /// lists match the three keys SearchNode handles.
        /// </summary>
        void IncreaseForm(ContextMenuStrip keywordsID)
        {
            DeleteEditor(keywordsID);

            GenerateRegistry(keywordsID);

            SearchLine(keywordsID);

            DisableAddin(keywordsID);
        }

        /// <summary>
        /// Builds the same items as BuildDevice. Here a "Custom" click goes to DisposeDockingPane,
        /// which casts the token to SolutionEventArgs.
        /// </summary>
        void SaveComponent(ContextMenuStrip keywordsID, bool windowAvailable)
        {
            GenerateRegistry(keywordsID);
            GenerateView(keywordsID);

            SearchLine(keywordsID);

            DisableAddin(keywordsID);

            if (windowAvailable)
            {
                ReplaceFunction(keywordsID);
            }
        }

        /// <summary>
        /// CheckDialog casts the token to AddinCollection and uses its OpenStream value for the
        /// icon. ExitIcon writes a new value there when a child is clicked.
        /// </summary>
        void NavigateAssembly(ContextMenuStrip keywordsID)
        {
            CheckDialog(keywordsID);

            GenerateRegistry(keywordsID);

            EnableWindow(keywordsID);

            SearchLine(keywordsID);

            DisableAddin(keywordsID);
        }

        /// <summary>
        /// Fills a submenu with sixteen fixed colors. Each item's Tag carries the Color, which the
        /// handlers unpack into R, G and B; for example Color.Red becomes a ConditionContext built
        /// from 255, 0, 0. The second argument is the category key the handlers switch on.
        /// </summary>
        void UncheckTextFile(ToolStripMenuItem keywordsID, string windowAvailable)
        {
            AllocateNode(keywordsID, windowAvailable, Color.Black, "QuoteAssembly");
            AllocateNode(keywordsID, windowAvailable, Color.White, "UpdateTheme");
            AllocateNode(keywordsID, windowAvailable, Color.Gray, "LineTypes");
            AllocateNode(keywordsID, windowAvailable, Color.Silver, "RemoveRecord");

            AllocateNode(keywordsID, windowAvailable, Color.Maroon, "SourceChange");
            AllocateNode(keywordsID, windowAvailable, Color.Red, "UpdateEditor");

            AllocateNode(keywordsID, windowAvailable, Color.Purple, "UpdateAlias");
            AllocateNode(keywordsID, windowAvailable, Color.Fuchsia, "UnloadVideo");

            AllocateNode(keywordsID, windowAvailable, Color.Green, "BatchCheck");
            AllocateNode(keywordsID, windowAvailable, Color.Lime, "InsertGage");

            AllocateNode(keywordsID, windowAvailable, Color.Olive, "FilterPoint");
            AllocateNode(keywordsID, windowAvailable, Color.Yellow, "ChangeSprite");

            AllocateNode(keywordsID, windowAvailable, Color.Navy, "ApplyReport");
            AllocateNode(keywordsID, windowAvailable, Color.Blue, "UploadNotes");

            AllocateNode(keywordsID, windowAvailable, Color.Teal, "RefreshChange");
            AllocateNode(keywordsID, windowAvailable, Color.Aqua, "WindowQuality");
        }

        /// <summary>
        /// Creates one color item. The item is built from the Color itself, and its text is the
        /// fixed label string passed in, as it stands.
        /// </summary>
        void AllocateNode(ToolStripMenuItem keywordsID, string windowAvailable, Color firstCategory, string lastHandler)
        {
            StubEditor colorItem = new StubEditor(firstCategory);
            colorItem.Text = lastHandler;
            colorItem.Click += new EventHandler(NavigateStub);

            colorItem.Tag = new object[] { controlIterator, windowAvailable, firstCategory };

            keywordsID.DropDownItems.Add(colorItem);
        }

        /// <summary>
        /// The key "ChangeReport" serves both as the icon name and as the Tag key. The handlers
        /// switch on the same literal, so changing it in one place only would break either the icon
        /// lookup or the handling of clicks.
        /// </summary>
        void EnableWindow(ContextMenuStrip keywordsID)
        {
            PartitionSerializer colorMenu = new PartitionSerializer();
            colorMenu.Image = (System.Drawing.Image)QuoteAssembly("ChangeReport");

            UncheckTextFile(colorMenu, "ChangeReport");

            keywordsID.Items.Add(colorMenu);
        }

        /// <summary>
        /// Color submenu under the key "CopyVideo". Most handlers store the pick in
        /// DisposeDockingPane; SearchNode stores it in SelectFile.
        /// </summary>
        void SearchLine(ContextMenuStrip keywordsID)
        {
            PartitionSerializer BuildService = new PartitionSerializer();
            BuildService.Image = (System.Drawing.Image)QuoteAssembly("CopyVideo");

            UncheckTextFile(BuildService, "CopyVideo");

            keywordsID.Items.Add(BuildService);
        }

        /// <summary>
        /// Color submenu under the key "Zaorqgmmi". Among the handlers here only UpdateSelection
        /// has a case for it.
        /// </summary>
        void SelectResource(ContextMenuStrip keywordsID)
        {
            PartitionSerializer DialogCollection = new PartitionSerializer();
            DialogCollection.Image = (System.Drawing.Image)QuoteAssembly("Zaorqgmmi");

            UncheckTextFile(DialogCollection, "Zaorqgmmi");

            keywordsID.Items.Add(DialogCollection);
        }

        /// <summary>
        /// The submenu holds a single OptionsService built from the token's ExitTemplate. No Click
        /// handler or Tag is set here, so NavigateStub never sees this item.
        /// </summary>
        void GenerateRegistry(ContextMenuStrip keywordsID)
        {
            PartitionSerializer FilterValue = new PartitionSerializer();
            FilterValue.Image = (System.Drawing.Image)QuoteAssembly("CopyArea");

            OptionsService StubService = new OptionsService(controlIterator.ExitTemplate);
            int index = FilterValue.DropDownItems.Add(StubService);

            keywordsID.Items.Add(FilterValue);
        }

        /// <summary>
        /// Creates one named-choice item. The constructor flag is whether the QueueHelper value is
        /// nonzero. The icon key is the prefix joined to the choice, and the Tag carries the
        /// category key and the choice string.
        /// </summary>
        void DisconnectBitmap(ToolStripMenuItem keywordsID, string windowAvailable, string firstCategory, string lastHandler)
        {
            PartitionSerializer SliceEditor = new PartitionSerializer(QueueHelper.SearchFile(57385) != 0);
            SliceEditor.Image = (System.Drawing.Image)QuoteAssembly(firstCategory + lastHandler);
            SliceEditor.Click += new EventHandler(NavigateStub);

            SliceEditor.Tag = new object[] { controlIterator, windowAvailable, lastHandler };

            keywordsID.DropDownItems.Add(SliceEditor);
        }

        /// <summary>
        /// Picks the parent icon from the token's current OpenStream, then lists every choice. The
        /// icon key is "QuoteAssembly" plus the name; for example OpenStream "Layer" gives
        /// "QuoteAssemblyLayer", which QuoteAssembly resolves to "QuoteAssemblyLayerbuttons16.png"
        /// in the first size band.
        /// </summary>
        void CheckDialog(ContextMenuStrip keywordsID)
        {
            string windowAvailable = "QuoteAssembly";
            string lastHandler = "Thumbnails";

            AddinCollection addinCollection = controlIterator as AddinCollection;
            // Each listed case maps a name to itself. Any other value keeps the "Thumbnails"
            // fallback unless the default branch accepts it, so an unrecognised OpenStream still
            // yields an icon that exists.
            switch (addinCollection.OpenStream)
            {
                case "Architect":
                    lastHandler = "Architect";
                    break;
                case "ListInfo":
                    lastHandler = "ListInfo";
                    break;
                case "Infomation":
                    lastHandler = "Infomation";
                    break;
                case "Text":
                    lastHandler = "Text";
                    break;
                case "Bookmark":
                    lastHandler = "Bookmark";
                    break;
                case "Annotation":
                    lastHandler = "Annotation";
                    break;
                case "Redaction":
                    lastHandler = "Redaction";
                    break;
                case "Attachment":
                    lastHandler = "Attachment";
                    break;
                case "Thumbnails":
                    lastHandler = "Thumbnails";
                    break;
                case "Layer":
                    lastHandler = "Layer";
                    break;
                case "Field":
                    lastHandler = "Field";
                    break;
                default:
                    // Four further names come from LineManager.ExtractControl. They are compared
                    // at run time because they are not constants, which keeps them out of the case
                    // labels.
                    if (addinCollection.OpenStream == LineManager.ExtractControl(345609)
                        || addinCollection.OpenStream == LineManager.ExtractControl(345634)
                        || addinCollection.OpenStream == LineManager.ExtractControl(345643)
                        || addinCollection.OpenStream == LineManager.ExtractControl(345658))
                        lastHandler = addinCollection.OpenStream;
                    break;
            }

            // The parent icon shows the current choice, so it changes after ExitIcon stores a new
            // OpenStream value and the menu is built again.
            PartitionSerializer iconMenu = new PartitionSerializer();
            iconMenu.Image = (System.Drawing.Image)QuoteAssembly(windowAvailable + lastHandler);

            // Fifteen children share the category key "WindowEmulator". ExitIcon writes the
            // clicked choice string to OpenStream. Adding a name here also needs a matching case
            // above and an embedded icon for every size band.
            DisconnectBitmap(iconMenu, "WindowEmulator", windowAvailable, "Architect");
            DisconnectBitmap(iconMenu, "WindowEmulator", windowAvailable, "ListInfo");
            DisconnectBitmap(iconMenu, "WindowEmulator", windowAvailable, "Infomation");
            DisconnectBitmap(iconMenu, "WindowEmulator", windowAvailable, "Text");
            DisconnectBitmap(iconMenu, "WindowEmulator", windowAvailable, "Bookmark");
            DisconnectBitmap(iconMenu, "WindowEmulator", windowAvailable, "Annotation");
            DisconnectBitmap(iconMenu, "WindowEmulator", windowAvailable, "Redaction");
            DisconnectBitmap(iconMenu, "WindowEmulator", windowAvailable, "Attachment");
            DisconnectBitmap(iconMenu, "WindowEmulator", windowAvailable, "Thumbnails");
            DisconnectBitmap(iconMenu, "WindowEmulator", windowAvailable, "Layer");
            DisconnectBitmap(iconMenu, "WindowEmulator", windowAvailable, "Field");
            DisconnectBitmap(iconMenu, "WindowEmulator", windowAvailable, LineManager.ExtractControl(345609));
            DisconnectBitmap(iconMenu, "WindowEmulator", windowAvailable, LineManager.ExtractControl(345634));
            DisconnectBitmap(iconMenu, "WindowEmulator", windowAvailable, LineManager.ExtractControl(345643));
            DisconnectBitmap(iconMenu, "WindowEmulator", windowAvailable, LineManager.ExtractControl(345658));

            int index = keywordsID.Items.Add(iconMenu);
        }

        /// <summary>
        /// Same shape as DisconnectBitmap; only the QueueHelper value behind the constructor flag
        /// differs.
        /// </summary>
        void ExitDevice(ToolStripMenuItem keywordsID, string windowAvailable, string firstCategory, string lastHandler)
        {
            PartitionSerializer TranslatorService = new PartitionSerializer(QueueHelper.SearchFile(57489) != 0);
            TranslatorService.Image = (System.Drawing.Image)QuoteAssembly(firstCategory + lastHandler);
            TranslatorService.Click += new EventHandler(NavigateStub);

            TranslatorService.Tag = new object[] { controlIterator, windowAvailable, lastHandler };

            int index = keywordsID.DropDownItems.Add(TranslatorService);
        }

        /// <summary>
        /// Same pattern as CheckDialog, for ServerTree.BuildEmulator, with "Caching" as the
        /// fallback. This switch has no default, so any unlisted value shows the Caching icon.
        /// </summary>
        void DeleteEditor(ContextMenuStrip keywordsID)
        {
            string windowAvailable = "QuoteAssembly";
            string lastHandler = "Caching";

            ServerTree _serverTree = controlIterator as ServerTree;
            switch (_serverTree.BuildEmulator)
            {
                case "Transparency":
                    lastHandler = "Transparency";
                    break;
                case "Compression":
                    lastHandler = "Compression";
                    break;
                case "Manual":
                    lastHandler = "Manual";
                    break;
                case "Conversion":
                    lastHandler = "Conversion";
                    break;
                case "Caching":
                    lastHandler = "Caching";
                    break;
                case "Background":
                    lastHandler = "Background";
                    break;
                case "Rendering":
                    lastHandler = "Rendering";
                    break;
                case "Languages":
                    lastHandler = "Languages";
                    break;
                case "Thumbnails":
                    lastHandler = "Thumbnails";
                    break;
                case "Startup":
                    lastHandler = "Startup";
                    break;
                case "Shortcuts":
                    lastHandler = "Shortcuts";
                    break;
                case "Accessibility":
                    lastHandler = "Accessibility";
                    break;
                case "Environment":
                    lastHandler = "Environment";
                    break;
                case "Extensions":
                    lastHandler = "Extensions";
                    break;
            }

            // The local's name matches a framework type name, but here it is only the parent menu
            // item being filled.
            PartitionSerializer MouseEventArgs = new PartitionSerializer();
            MouseEventArgs.Image = (System.Drawing.Image)QuoteAssembly(windowAvailable + lastHandler);

            // Fourteen children with the key "WindowEmulator". SearchNode writes the clicked
            // string to BuildEmulator, which this method reads the next time the menu is built.
            ExitDevice(MouseEventArgs, "WindowEmulator", windowAvailable, "Transparency");
            ExitDevice(MouseEventArgs, "WindowEmulator", windowAvailable, "Compression");
            ExitDevice(MouseEventArgs, "WindowEmulator", windowAvailable, "Manual");
            ExitDevice(MouseEventArgs, "WindowEmulator", windowAvailable, "Conversion");
            ExitDevice(MouseEventArgs, "WindowEmulator", windowAvailable, "Caching");
            ExitDevice(MouseEventArgs, "WindowEmulator", windowAvailable, "Background");
            ExitDevice(MouseEventArgs, "WindowEmulator", windowAvailable, "Rendering");
            ExitDevice(MouseEventArgs, "WindowEmulator", windowAvailable, "Languages");
            ExitDevice(MouseEventArgs, "WindowEmulator", windowAvailable, "Thumbnails");
            ExitDevice(MouseEventArgs, "WindowEmulator", windowAvailable, "Startup");
            ExitDevice(MouseEventArgs, "WindowEmulator", windowAvailable, "Shortcuts");
            ExitDevice(MouseEventArgs, "WindowEmulator", windowAvailable, "Accessibility");
            ExitDevice(MouseEventArgs, "WindowEmulator", windowAvailable, "Environment");
            ExitDevice(MouseEventArgs, "WindowEmulator", windowAvailable, "Extensions");

            keywordsID.Items.Add(MouseEventArgs);
        }

        /// <summary>
        /// Creates one numeric item. Its text is the number in words, so for a value of 5 the label
        /// reads "Color 5". The int stays in the Tag, and the handlers divide it by a
        /// QueueHelper.ToggleAssistant factor before storing it in Detach.
        /// </summary>
        void CopyProcess(ToolStripMenuItem keywordsID, string windowAvailable, int firstCategory)
        {
            BitmapService opacityItem = new BitmapService(firstCategory);
            opacityItem.Text = String.Format("Color {0}", firstCategory);
            opacityItem.Click += new EventHandler(NavigateStub);

            opacityItem.Tag = new object[] { controlIterator, windowAvailable, firstCategory };

            keywordsID.DropDownItems.Add(opacityItem);
        }

        /// <summary>
        /// Eleven numeric entries under the key "Backcolor", each value from a QueueHelper lookup.
        /// Every handler that has this key converts the value the same way.
        /// </summary>
        void DisableAddin(ContextMenuStrip keywordsID)
        {
            PartitionSerializer LineCollection = new PartitionSerializer();
            LineCollection.Image = (System.Drawing.Image)QuoteAssembly("Backcolor");

            CopyProcess(LineCollection, "Backcolor", QueueHelper.SearchFile(57601));
            CopyProcess(LineCollection, "Backcolor", QueueHelper.SearchFile(57605));
            CopyProcess(LineCollection, "Backcolor", QueueHelper.SearchFile(57609));
            CopyProcess(LineCollection, "Backcolor", QueueHelper.SearchFile(57613));
            CopyProcess(LineCollection, "Backcolor", QueueHelper.SearchFile(57617));
            CopyProcess(LineCollection, "Backcolor", QueueHelper.SearchFile(57621));
            CopyProcess(LineCollection, "Backcolor", QueueHelper.SearchFile(57625));
            CopyProcess(LineCollection, "Backcolor", QueueHelper.SearchFile(57629));
            CopyProcess(LineCollection, "Backcolor", QueueHelper.SearchFile(57633));
            CopyProcess(LineCollection, "Backcolor", QueueHelper.SearchFile(57637));
            CopyProcess(LineCollection, "Backcolor", QueueHelper.SearchFile(57641));

            int index = keywordsID.Items.Add(LineCollection);
        }

        /// <summary>
        /// Every dash item gets the text "Custom". The DashStyle goes into the Tag, and the item is
        /// built from it.
        /// </summary>
        void UncheckDevice(ToolStripMenuItem keywordsID, string windowAvailable, DashStyle firstCategory)
        {
            ComponentHelper dashItem = new ComponentHelper(firstCategory);
            dashItem.Text = "Custom";
            dashItem.Click += new EventHandler(this.NavigateStub);

            dashItem.Tag = new object[] { controlIterator, windowAvailable, firstCategory };

            int index = keywordsID.DropDownItems.Add(dashItem);
        }

        /// <summary>
        /// Five entries whose values are cast to DashStyle. In the handlers, Solid and the four
        /// patterned styles each have a case; any other style leaves the QueueScope's
        /// ToggleAssistant and BuildFile unchanged, though the scope is still assigned back.
        /// </summary>
        void ToggleMenu(ContextMenuStrip keywordsID)
        {
            PartitionSerializer LoadConnection = new PartitionSerializer();
            LoadConnection.Image = (System.Drawing.Image)QuoteAssembly("BackcolorStyle");

            UncheckDevice(LoadConnection, "BackcolorStyle", (DashStyle)QueueHelper.SearchFile(57661));
            UncheckDevice(LoadConnection, "BackcolorStyle", (DashStyle)QueueHelper.SearchFile(57665));
            UncheckDevice(LoadConnection, "BackcolorStyle", (DashStyle)QueueHelper.SearchFile(57669));
            UncheckDevice(LoadConnection, "BackcolorStyle", (DashStyle)QueueHelper.SearchFile(57673));
            UncheckDevice(LoadConnection, "BackcolorStyle", (DashStyle)QueueHelper.SearchFile(57677));

            int index = keywordsID.Items.Add(LoadConnection);
        }

        /// <summary>
        /// Creates one stroke weight item; the int weight goes into the Tag and into the item's
        /// constructor.
        /// </summary>
        void LoadConnection(ToolStripMenuItem keywordsID, string windowAvailable, int firstCategory)
        {
            ConnectionDictionary SimpleStroke = new ConnectionDictionary(firstCategory);
            SimpleStroke.Text = "Custom";
            SimpleStroke.Click += new EventHandler(this.NavigateStub);

            SimpleStroke.Tag = new object[] { controlIterator, windowAvailable, firstCategory };

            int index = keywordsID.DropDownItems.Add(SimpleStroke);
        }

        /// <summary>
        /// Five stroke weights. Most handlers store the pick in QueueScope.DeleteDomain, which
        /// ConnectAction later scales dash lengths by.
        /// </summary>
        void OpenStream(ContextMenuStrip keywordsID)
        {
            PartitionSerializer EntityCollection = new PartitionSerializer();
            EntityCollection.Image = (System.Drawing.Image)QuoteAssembly("StrokeWeight");

            LoadConnection(EntityCollection, "StrokeWeight", QueueHelper.SearchFile(57697));
            LoadConnection(EntityCollection, "StrokeWeight", QueueHelper.SearchFile(57701));
            LoadConnection(EntityCollection, "StrokeWeight", QueueHelper.SearchFile(57705));
            LoadConnection(EntityCollection, "StrokeWeight", QueueHelper.SearchFile(57709));
            LoadConnection(EntityCollection, "StrokeWeight", QueueHelper.SearchFile(57713));

            keywordsID.Items.Add(EntityCollection);
        }

        /// <summary>
        /// Groups dash style, stroke weight and the ChangeReport colors so that several layouts add
        /// all three in the same order.
        /// </summary>
        void GenerateView(ContextMenuStrip keywordsID)
        {
            ToggleMenu(keywordsID);
            OpenStream(keywordsID);

            EnableWindow(keywordsID);
        }

        /// <summary>
        /// The icon key is "Custom" plus the number; for example a value of 3 looks for "Custom3"
        /// in the current size folder. The int goes in the Tag for TestCondition or
        /// DisposeDockingPane.
        /// </summary>
        void AllocateTemplate(ToolStripMenuItem keywordsID, string windowAvailable, int firstCategory)
        {
            PartitionSerializer LogHandler = new PartitionSerializer();
            LogHandler.Image = (System.Drawing.Image)QuoteAssembly("Custom" + firstCategory.ToString());
            LogHandler.Click += new EventHandler(NavigateStub);

            LogHandler.Tag = new object[] { controlIterator, windowAvailable, firstCategory };

            keywordsID.DropDownItems.Add(LogHandler);
        }

        /// <summary>
        /// Two numeric entries under the key "Custom", added only when BuildDevice or SaveComponent
        /// is passed true.
        /// </summary>
        void ReplaceFunction(ContextMenuStrip keywordsID)
        {
            PartitionSerializer ConvertWord = new PartitionSerializer();
            ConvertWord.Image = (System.Drawing.Image)QuoteAssembly("Custom");

            AllocateTemplate(ConvertWord, "Custom", QueueHelper.SearchFile(57733));
            AllocateTemplate(ConvertWord, "Custom", QueueHelper.SearchFile(57737));

            keywordsID.Items.Add(ConvertWord);
        }

        /// <summary>
        /// Entry with a two-slot Tag. JoinTextFile handles "CustomStylus" by asking for a .cer file
        /// and loading its bytes onto the token; the third slot is not needed.
        /// </summary>
        void AttachProcess(ContextMenuStrip keywordsID)
        {
            PartitionSerializer ShapeService = new PartitionSerializer();
            ShapeService.Image = (System.Drawing.Image)QuoteAssembly("CustomStylus");
            ShapeService.Click += new EventHandler(NavigateStub);

            ShapeService.Tag = new object[] { controlIterator, "CustomStylus" };

            keywordsID.Items.Add(ShapeService);
        }

        /// <summary>
        /// Entry with a two-slot Tag. JoinTextFile handles "CustomSymbol" by saving the token's
        /// stored bytes to a .cer file.
        /// </summary>
        void JoinEmulator(ContextMenuStrip keywordsID)
        {
            PartitionSerializer FontSwitch = new PartitionSerializer();
            FontSwitch.Image = (System.Drawing.Image)QuoteAssembly("CustomSymbol");
            FontSwitch.Click += new EventHandler(NavigateStub);

            FontSwitch.Tag = new object[] { controlIterator, "CustomSymbol" };

            int index = keywordsID.Items.Add(FontSwitch);
        }

        /// <summary>
        /// Same shape as DisconnectBitmap, with its own QueueHelper value for the constructor flag.
        /// </summary>
        void NavigateTextFile(ToolStripMenuItem keywordsID, string windowAvailable, string firstCategory, string lastHandler)
        {
            PartitionSerializer selectionItem = new PartitionSerializer(QueueHelper.SearchFile(57765) != 0);
            selectionItem.Image = (System.Drawing.Image)QuoteAssembly(firstCategory + lastHandler);
            selectionItem.Click += new EventHandler(NavigateStub);

            selectionItem.Tag = new object[] { controlIterator, windowAvailable, lastHandler };

            keywordsID.DropDownItems.Add(selectionItem);
        }

        /// <summary>
        /// Picks the icon from ProcessContext.OpenStream, defaulting to "Message". For example
        /// "Address" gives the icon key "ChangeComponentAddress". JoinTextFile writes a clicked
        /// choice back to OpenStream.
        /// </summary>
        void AllocateView(ContextMenuStrip keywordsID)
        {
            string windowAvailable = "ChangeComponent";
            string lastHandler = "Message";

            ProcessContext processContext = controlIterator as ProcessContext;
            // "Message" needs no case because it is the default. Any value outside these three
            // also shows the Message icon.
            switch (processContext.OpenStream)
            {
                case "Address":
                    lastHandler = "Address";
                    break;
                case "Resolution":
                    lastHandler = "Resolution";
                    break;
                case "Properties":
                    lastHandler = "Properties";
                    break;
            }

            PartitionSerializer PriorityService = new PartitionSerializer();
            PriorityService.Image = (System.Drawing.Image)QuoteAssembly(windowAvailable + lastHandler);

            NavigateTextFile(PriorityService, "WindowEmulator", windowAvailable, "Address");
            NavigateTextFile(PriorityService, "WindowEmulator", windowAvailable, "Message");
            NavigateTextFile(PriorityService, "WindowEmulator", windowAvailable, "Resolution");
            NavigateTextFile(PriorityService, "WindowEmulator", windowAvailable, "Properties");

            int index = keywordsID.Items.Add(PriorityService);
        }

        /// <summary>
        /// The value is a DirectoryList, and the icon key uses its ToString name, so each name that
        /// can appear needs an embedded icon. The enum value itself goes into the Tag for
        /// CheckDeployment.
        /// </summary>
        void RegisterConfig(ToolStripMenuItem keywordsID, string windowAvailable, string firstCategory, DirectoryList lastHandler)
        {
            PartitionSerializer SettingsActivator = new PartitionSerializer(QueueHelper.SearchFile(57785) != 0);
            SettingsActivator.Image = (System.Drawing.Image)QuoteAssembly(firstCategory + lastHandler.ToString());
            SettingsActivator.Click += new EventHandler(this.NavigateStub);

            SettingsActivator.Tag = new object[] { controlIterator, windowAvailable, lastHandler };

            int index = keywordsID.DropDownItems.Add(SettingsActivator);
        }

        /// <summary>
        /// Builds the "LandscapeWidth" submenu. The parent icon shows the token's FormatRegistry
        /// when it is within range, otherwise a fallback taken from QueueHelper.
        /// </summary>
        void ExitTemplate(ContextMenuStrip keywordsID)
        {
            string windowAvailable = "Landscape";
            string lastHandler = ((DirectoryList)QueueHelper.SearchFile(57805)).ToString();

            DriveInfo disEngine = (controlIterator as DriveInfo);
            // Casting both sides to uint makes one comparison reject negative values as well. For
            // example an underlying value of -1 becomes 4294967295, exceeds the bound, and keeps
            // the fallback icon name.
            if ((uint)disEngine.FormatRegistry <= (uint)QueueHelper.SearchFile(57809))
                lastHandler = disEngine.FormatRegistry.ToString();

            PartitionSerializer FontAssembly = new PartitionSerializer();
            FontAssembly.Image = (System.Drawing.Image)QuoteAssembly(windowAvailable + lastHandler);

            // Four choices, each cast from a QueueHelper value. CheckDeployment stores the clicked
            // one in FormatRegistry, which this method reads the next time.
            RegisterConfig(FontAssembly, "LandscapeWidth", windowAvailable, (DirectoryList)QueueHelper.SearchFile(57813));
            RegisterConfig(FontAssembly, "LandscapeWidth", windowAvailable, (DirectoryList)QueueHelper.SearchFile(57817));
            RegisterConfig(FontAssembly, "LandscapeWidth", windowAvailable, (DirectoryList)QueueHelper.SearchFile(57821));
            RegisterConfig(FontAssembly, "LandscapeWidth", windowAvailable, (DirectoryList)QueueHelper.SearchFile(57825));

            int index = keywordsID.Items.Add(FontAssembly);
        }

        /// <summary>
        /// The portrait counterpart of ExitTemplate: it reads and bounds CheckServer in the same
        /// way, and its choices use the key "PortraitHeight".
        /// </summary>
        void EditMenu(ContextMenuStrip keywordsID)
        {
            string windowAvailable = "Portrait";
            string lastHandler = ((DirectoryList)QueueHelper.SearchFile(57829)).ToString();

            DriveInfo disEngine = (controlIterator as DriveInfo);
            if ((uint)disEngine.CheckServer <= (uint)QueueHelper.SearchFile(57833))
                lastHandler = disEngine.CheckServer.ToString();

            PartitionSerializer DevicePoint = new PartitionSerializer();
            DevicePoint.Image = (System.Drawing.Image)QuoteAssembly(windowAvailable + lastHandler);

            RegisterConfig(DevicePoint, "PortraitHeight", windowAvailable, (DirectoryList)QueueHelper.SearchFile(57837));
            RegisterConfig(DevicePoint, "PortraitHeight", windowAvailable, (DirectoryList)QueueHelper.SearchFile(57841));
            RegisterConfig(DevicePoint, "PortraitHeight", windowAvailable, (DirectoryList)QueueHelper.SearchFile(57845));
            RegisterConfig(DevicePoint, "PortraitHeight", windowAvailable, (DirectoryList)QueueHelper.SearchFile(57849));

            keywordsID.Items.Add(DevicePoint);
        }

        void NavigateStub(object keywordsID, EventArgs windowAvailable)
        {
            // Every item wired to this handler has an object array in its Tag, so the sender is
            // cast back to read it.
            ToolStripItem templateArgs = keywordsID as ToolStripItem;
            object[] itemTag = templateArgs.Tag as object[];

            // Every click handler reads the Tag as an object array of the form {token, category
            // key, value}. The indexes come from QueueHelper and must match the layout that the
            // item builders write. The two-element tags from OpenOutline, AttachProcess and
            // JoinEmulator leave no third slot, so the value is read only when the tag has one.
            BookmarkToken browserIterator = itemTag[QueueHelper.SearchFile(57853)] as BookmarkToken;
            string lastHandler = itemTag[QueueHelper.SearchFile(57857)] as string;
            int valueIndex = QueueHelper.SearchFile(57861);
            object handlerMap = valueIndex < itemTag.Length ? itemTag[valueIndex] : null;

            // The closing entry is handled before the type switch, so it reaches layerCollection
            // no matter what kind of token was clicked.
            if (lastHandler == "Trvndsirrrik")
            {
                layerCollection.ShowWindow(browserIterator);
                return;
            }

            // Uses the same type-code grouping as ResolvePane, so each menu's clicks reach the
            // handler for its token type. Each handler gets the token cast with as to that type.
            switch (browserIterator.ExitTemplate.TestConfig)
            {
                case VectorToken.ChangeWindow:
                    {
                        SaveSymbol(browserIterator as PackageManager, lastHandler, handlerMap);
                        break;
                    }
                case VectorToken.ToggleAddin:
                    {
                        JoinTextFile(browserIterator as ProcessContext, lastHandler, handlerMap);
                        break;
                    }
                case VectorToken.VisualAlbum:
                    {
                        UpdateSelection(browserIterator as SelectionQueue, lastHandler, handlerMap);
                        break;
                    }
                case VectorToken.OpenParser:
                    {
                        FindDialog(browserIterator as DeploymentCollection, lastHandler, handlerMap);
                        break;
                    }
                case VectorToken.SelectComponent:
                    {
                        CheckDeployment(browserIterator as DriveInfo, lastHandler, handlerMap);
                        break;
                    }
                case VectorToken.ChangeFilePath:
                    {
                        ChangeResource(browserIterator as DialogToken, lastHandler, handlerMap);
                        break;
                    }
                case VectorToken.RunScript:
                case VectorToken.LinkScreen:
                case VectorToken.FileSetting:
                    {
                        TestCondition(browserIterator as MenuList, lastHandler, handlerMap);
                        break;
                    }
                case VectorToken.ToggleFind:
                    {
                        SearchNode(browserIterator as ServerTree, lastHandler, handlerMap);
                        break;
                    }
                case VectorToken.RestartProcess:
                case VectorToken.UpdateStub:
                    {
                        DisposeDockingPane(browserIterator as PartitionLayout, lastHandler, handlerMap);
                        break;
                    }
                case VectorToken.LoadIcon:
                    {
                        ExitIcon(browserIterator as AddinCollection, lastHandler, handlerMap);
                        break;

                    }
            }
        }

        #region Category Stub Methods

        /// <summary>
        /// Handler for ChangeWindow tokens. Dash style, stroke weight and ChangeReport color are
        /// kept together in a QueueScope on ExitIcon. The scope is reused when present, so each
        /// pick changes only its own field and keeps the earlier ones.
        /// </summary>
        void SaveSymbol(PackageManager keywordsID, string windowAvailable, object firstCategory)
        {
            switch (windowAvailable)
            {
                case "BackcolorStyle":
                    {
                        DashStyle lastHandler = (DashStyle)firstCategory;

                        QueueScope previousLock = keywordsID.ExitIcon as QueueScope;
                        if (previousLock == null)
                            previousLock = new QueueScope();

                        // Solid sets ToggleAssistant to BaseBrowser and leaves BuildFile as it
                        // was. The patterned styles compute BuildFile from the DeleteDomain
                        // already stored, so choosing a weight after a dash style does not rebuild
                        // the array until a dash style is chosen again.
                        switch (lastHandler)
                        {
                            case DashStyle.Solid:
                                previousLock.ToggleAssistant = VectorManager.BaseBrowser;
                                break;
                            case DashStyle.Dash:
                            case DashStyle.DashDot:
                            case DashStyle.DashDotDot:
                            case DashStyle.Dot:
                                previousLock.ToggleAssistant = VectorManager.BrowserCancel;
                                previousLock.BuildFile = ConnectAction(lastHandler, previousLock.DeleteDomain);
                                break;
                        }

                        keywordsID.ExitIcon = previousLock;
                        break;
                    }
                case "StrokeWeight":
                    {
                        int lastHandler = (int)firstCategory;

                        QueueScope previousLock = keywordsID.ExitIcon as QueueScope;
                        if (previousLock == null)
                            previousLock = new QueueScope();

                        // Only the weight is stored here. The dash array is recalculated the next
                        // time a patterned dash style is picked.
                        previousLock.DeleteDomain = lastHandler;
                        keywordsID.ExitIcon = previousLock;
                        break;
                    }
                case "ChangeReport":
                    {
                        Color lastHandler = (Color)firstCategory;

                        QueueScope previousLock = keywordsID.ExitIcon as QueueScope;
                        if (previousLock == null)
                            previousLock = new QueueScope();

                        // The Color is reduced to its R, G and B channels, and alpha is dropped;
                        // Color.Red, for example, is stored as 255, 0, 0.
                        previousLock.DeployEditor = new ConditionContext(lastHandler.R, lastHandler.G, lastHandler.B);
                        keywordsID.ExitIcon = previousLock;
                        break;
                    }
                case "CopyVideo":
                    {
                        Color lastHandler = (Color)firstCategory;
                        // CopyVideo is stored directly on the token, not in the QueueScope.
                        keywordsID.DisposeDockingPane = new ConditionContext(lastHandler.R, lastHandler.G, lastHandler.B);
                        break;
                    }
                case "Backcolor":
                    {
                        // The picked int is divided by a QueueHelper.ToggleAssistant factor, and
                        // the result is stored in Detach.
                        double lastHandler = (int)firstCategory / QueueHelper.ToggleAssistant(57885);
                        keywordsID.Detach = lastHandler;
                        break;
                    }
            }
        }

        /// <summary>
        /// Handler for ProcessContext tokens. Besides colors and the Backcolor number, it imports
        /// and exports certificate bytes and records a named choice.
        /// </summary>
        void JoinTextFile(ProcessContext keywordsID, string windowAvailable, object firstCategory)
        {
            switch (windowAvailable)
            {
                case "ChangeReport":
                    {
                        Color lthandler = (Color)firstCategory;
                        keywordsID.QuoteAssembly = new ConditionContext(lthandler.R, lthandler.G, lthandler.B);
                        break;
                    }
                case "CopyVideo":
                    {
                        Color lthandler = (Color)firstCategory;
                        keywordsID.DisposeDockingPane = new ConditionContext(lthandler.R, lthandler.G, lthandler.B);
                        break;
                    }
                case "Backcolor":
                    {
                        double lthandler = (int)firstCategory / QueueHelper.ToggleAssistant(57893);
                        keywordsID.Detach = lthandler;
                        break;
                    }
                case "CustomSymbol":
                    {
                        SaveFileDialog DiaglogTools = new SaveFileDialog();
                        DiaglogTools.Filter = "Certificate files (*.cer)|*.cer";

                        // The dialog starts with the file name stored at the last import, or empty
                        // when none is stored.
                        DiaglogTools.FileName = ((keywordsID.SaveConfig != null) ? keywordsID.SaveConfig : "");

                        if (DiaglogTools.ShowDialog() == DialogResult.OK)
                        {
                            try
                            {
                                // Writes the token's byte array to the chosen path. Any exception
                                // is written to the console and not rethrown, so the menu stays
                                // usable after a failed write.
                                System.IO.File.WriteAllBytes(DiaglogTools.FileName, keywordsID.SplitActivator);
                            }
                            catch (Exception exportError)
                            {
                                Console.WriteLine("Exporting certificate went wrong: " + exportError.ToString());
                            }
                        }

                        break;
                    }
                case "CustomStylus":
                    {
                        OpenFileDialog DialogRedirect = new OpenFileDialog();
                        DialogRedirect.Filter = "Certificate files (*.cer)|*.cer";

                        if (DialogRedirect.ShowDialog() == DialogResult.OK)
                        {
                            try
                            {
                                // Loads the whole file and keeps only the name, without the
                                // folder, in SaveConfig. That name later becomes the default file
                                // name in the export dialog. If reading fails, both fields keep
                                // their old values.
                                keywordsID.SplitActivator = System.IO.File.ReadAllBytes(DialogRedirect.FileName);
                                keywordsID.SaveConfig = System.IO.Path.GetFileName(DialogRedirect.FileName);
                            }
                            catch (Exception importError)
                            {
                                Console.WriteLine("Importing certificate went wrong: " + importError.ToString());
                            }
                        }

                        break;
                    }
                case "WindowEmulator":
                    {
                        // Stores the choice string that AllocateView reads to pick the parent icon
                        // next time.
                        keywordsID.OpenStream = (string)firstCategory;
                        break;
                    }
            }
        }

        /// <summary>
        /// Handler for SelectionQueue tokens. Unlike the other handlers, it sets the stroke weight
        /// directly on the token instead of in a QueueScope, and it is the only one that handles
        /// "Zaorqgmmi".
        /// </summary>
        void UpdateSelection(SelectionQueue keywordsID, string windowAvailable, object firstCategory)
        {
            switch (windowAvailable)
            {
                case "StrokeWeight":
                    {
                        keywordsID.ClearDomain = (int)firstCategory;
                        break;
                    }
                case "ChangeReport":
                    {
                        Color lastHandler = (Color)firstCategory;
                        keywordsID.SaveConnection = new ConditionContext(lastHandler.R, lastHandler.G, lastHandler.B);
                        break;
                    }
                case "CopyVideo":
                    {
                        Color lastHandler = (Color)firstCategory;
                        keywordsID.DisposeDockingPane = new ConditionContext(lastHandler.R, lastHandler.G, lastHandler.B);
                        break;
                    }
                case "Zaorqgmmi":
                    {
                        Color lastHandler = (Color)firstCategory;
                        keywordsID.QuoteCondition = new ConditionContext(lastHandler.R, lastHandler.G, lastHandler.B);
                        break;
                    }
            }
        }

        /// <summary>
        /// Handler for DeploymentCollection tokens. It follows SaveSymbol's QueueScope pattern,
        /// with the scope kept on HideNode, and it has no CopyVideo case.
        /// </summary>
        void FindDialog(DeploymentCollection keywordsID, string windowAvailable, object firstCategory)
        {
            switch (windowAvailable)
            {
                case "BackcolorStyle":
                    {
                        DashStyle lastHandler = (DashStyle)firstCategory;

                        QueueScope previousLock = keywordsID.HideNode as QueueScope;
                        if (previousLock == null)
                            previousLock = new QueueScope();

                        switch (lastHandler)
                        {
                            case DashStyle.Solid:
                                previousLock.ToggleAssistant = VectorManager.BaseBrowser;
                                break;
                            case DashStyle.Dash:
                            case DashStyle.DashDot:
                            case DashStyle.DashDotDot:
                            case DashStyle.Dot:
                                previousLock.ToggleAssistant = VectorManager.BrowserCancel;
                                previousLock.BuildFile = ConnectAction(lastHandler, previousLock.DeleteDomain);
                                break;
                        }

                        keywordsID.HideNode = previousLock;
                        break;
                    }
                case "StrokeWeight":
                    {
                        int lastHandler = (int)firstCategory;

                        QueueScope previousLock = keywordsID.HideNode as QueueScope;
                        if (previousLock == null)
                            previousLock = new QueueScope();

                        previousLock.DeleteDomain = lastHandler;
                        keywordsID.HideNode = previousLock;
                        break;
                    }
                case "ChangeReport":
                    {
                        Color lastHandler = (Color)firstCategory;

                        QueueScope previousLock = keywordsID.HideNode as QueueScope;
                        if (previousLock == null)
                            previousLock = new QueueScope();

                        previousLock.DeployEditor = new ConditionContext(lastHandler.R, lastHandler.G, lastHandler.B);
                        keywordsID.HideNode = previousLock;
                        break;
                    }
                case "Backcolor":
                    {
                        double lastHandler = (int)firstCategory / QueueHelper.ToggleAssistant(57925);
                        keywordsID.Detach = lastHandler;
                        break;
                    }
            }
        }

        /// <summary>
        /// Handler for DriveInfo tokens, with its QueueScope on DeleteIcon. It adds two cases that
        /// store the enum picks read by ExitTemplate and EditMenu when the menu is built again.
        /// </summary>
        void CheckDeployment(DriveInfo keywordsID, string windowAvailable, object firstCategory)
        {
            switch (windowAvailable)
            {
                case "BackcolorStyle":
                    {
                        DashStyle lastHandler = (DashStyle)firstCategory;

                        QueueScope previousLock = keywordsID.DeleteIcon as QueueScope;
                        if (previousLock == null)
                            previousLock = new QueueScope();

                        switch (lastHandler)
                        {
                            case DashStyle.Solid:
                                previousLock.ToggleAssistant = VectorManager.BaseBrowser;
                                break;
                            case DashStyle.Dash:
                            case DashStyle.DashDot:
                            case DashStyle.DashDotDot:
                            case DashStyle.Dot:
                                previousLock.ToggleAssistant = VectorManager.BrowserCancel;
                                previousLock.BuildFile = ConnectAction(lastHandler, previousLock.DeleteDomain);
                                break;
                        }

                        keywordsID.DeleteIcon = previousLock;
                        break;
                    }
                case "StrokeWeight":
                    {
                        int lastHandler = (int)firstCategory;

                        QueueScope previousLock = keywordsID.DeleteIcon as QueueScope;
                        if (previousLock == null)
                            previousLock = new QueueScope();

                        previousLock.DeleteDomain = lastHandler;
                        keywordsID.DeleteIcon = previousLock;
                        break;
                    }
                case "ChangeReport":
                    {
                        Color lastHandler = (Color)firstCategory;

                        QueueScope previousLock = keywordsID.DeleteIcon as QueueScope;
                        if (previousLock == null)
                            previousLock = new QueueScope();

                        previousLock.DeployEditor = new ConditionContext(lastHandler.R, lastHandler.G, lastHandler.B);
                        keywordsID.DeleteIcon = previousLock;
                        break;
                    }
                case "CopyVideo":
                    {
                        Color lastHandler = (Color)firstCategory;
                        keywordsID.DisposeDockingPane = new ConditionContext(lastHandler.R, lastHandler.G, lastHandler.B);
                        break;
                    }
                case "Backcolor":
                    {
                        double lastHandler = (int)firstCategory / QueueHelper.ToggleAssistant(57985);
                        keywordsID.Detach = lastHandler;
                        break;
                    }
                case "LandscapeWidth":
                    {
                        DirectoryList lastHandler = (DirectoryList)firstCategory;
                        // ExitTemplate reads FormatRegistry to choose the LandscapeWidth icon.
                        keywordsID.FormatRegistry = lastHandler;
                        break;
                    }
                case "PortraitHeight":
                    {
                        DirectoryList lastHandler = (DirectoryList)firstCategory;
                        // EditMenu reads CheckServer to choose the PortraitHeight icon.
                        keywordsID.CheckServer = lastHandler;
                        break;
                    }
            }
        }

        /// <summary>
        /// Handler for DialogToken tokens. It covers only the three keys that BatchBuildToolbar's
        /// menu can send.
        /// </summary>
        void ChangeResource(DialogToken keywordsID, string windowAvailable, object firstCategory)
        {
            switch (windowAvailable)
            {
                case "BackcolorStyle":
                    {
                        DashStyle lastHandler = (DashStyle)firstCategory;

                        QueueScope previousLock = keywordsID.ExitIcon as QueueScope;
                        if (previousLock == null)
                            previousLock = new QueueScope();

                        switch (lastHandler)
                        {
                            case DashStyle.Solid:
                                previousLock.ToggleAssistant = VectorManager.BaseBrowser;
                                break;
                            case DashStyle.Dash:
                            case DashStyle.DashDot:
                            case DashStyle.DashDotDot:
                            case DashStyle.Dot:
                                previousLock.ToggleAssistant = VectorManager.BrowserCancel;
                                previousLock.BuildFile = ConnectAction(lastHandler, previousLock.DeleteDomain);
                                break;
                        }

                        keywordsID.ExitIcon = previousLock;
                        break;
                    }
                case "StrokeWeight":
                    {
                        int lastHandler = (int)firstCategory;

                        QueueScope previousLock = keywordsID.ExitIcon as QueueScope;
                        if (previousLock == null)
                            previousLock = new QueueScope();

                        previousLock.DeleteDomain = lastHandler;
                        keywordsID.ExitIcon = previousLock;
                        break;
                    }
                case "ChangeReport":
                    {
                        Color lastHandler = (Color)firstCategory;

                        QueueScope previousLock = keywordsID.ExitIcon as QueueScope;
                        if (previousLock == null)
                            previousLock = new QueueScope();

                        previousLock.DeployEditor = new ConditionContext(lastHandler.R, lastHandler.G, lastHandler.B);
                        keywordsID.ExitIcon = previousLock;
                        break;
                    }
            }
        }

        /// <summary>
        /// Handler for the three MenuList types. It follows the QueueScope pattern and adds the
        /// "Custom" case, which only RunScript menus contain.
        /// </summary>
        void TestCondition(MenuList keywordsID, string windowAvailable, object firstCategory)
        {
            switch (windowAvailable)
            {
                case "BackcolorStyle":
                    {
                        DashStyle lastHandler = (DashStyle)firstCategory;

                        QueueScope previousLock = keywordsID.ExitIcon as QueueScope;
                        if (previousLock == null)
                            previousLock = new QueueScope();

                        switch (lastHandler)
                        {
                            case DashStyle.Solid:
                                previousLock.ToggleAssistant = VectorManager.BaseBrowser;
                                break;
                            case DashStyle.Dash:
                            case DashStyle.DashDot:
                            case DashStyle.DashDotDot:
                            case DashStyle.Dot:
                                previousLock.ToggleAssistant = VectorManager.BrowserCancel;
                                previousLock.BuildFile = ConnectAction(lastHandler, previousLock.DeleteDomain);
                                break;
                        }

                        keywordsID.ExitIcon = previousLock;
                        break;
                    }
                case "StrokeWeight":
                    {
                        int lastHandler = (int)firstCategory;

                        QueueScope previousLock = keywordsID.ExitIcon as QueueScope;
                        if (previousLock == null)
                            previousLock = new QueueScope();

                        previousLock.DeleteDomain = lastHandler;
                        keywordsID.ExitIcon = previousLock;
                        break;
                    }
                case "ChangeReport":
                    {
                        Color lastHandler = (Color)firstCategory;

                        QueueScope previousLock = keywordsID.ExitIcon as QueueScope;
                        if (previousLock == null)
                            previousLock = new QueueScope();

                        previousLock.DeployEditor = new ConditionContext(lastHandler.R, lastHandler.G, lastHandler.B);
                        keywordsID.ExitIcon = previousLock;
                        break;
                    }
                case "CopyVideo":
                    {
                        Color lastHandler = (Color)firstCategory;
                        keywordsID.DisposeDockingPane = new ConditionContext(lastHandler.R, lastHandler.G, lastHandler.B);
                        break;
                    }
                case "Backcolor":
                    {
                        double lastHandler = (int)firstCategory / QueueHelper.ToggleAssistant(58025);
                        keywordsID.Detach = lastHandler;
                        break;
                    }
                case "Custom":
                    {
                        // The token is cast to VectorOptions for this write. Only RunScript menus
                        // carry "Custom" items, so only those tokens reach this case.
                        int lastHandler = (int)firstCategory;
                        (keywordsID as VectorOptions).ConnectAction = lastHandler;
                        break;
                    }
            }
        }

        /// <summary>
        /// Handler for ServerTree tokens. The CopyVideo color goes to SelectFile here, and the
        /// "WindowEmulator" choice goes to BuildEmulator for DeleteEditor to read.
        /// </summary>
        void SearchNode(ServerTree keywordsID, string windowAvailable, object firstCategory)
        {
            switch (windowAvailable)
            {
                case "CopyVideo":
                    {
                        Color lthandler = (Color)firstCategory;
                        keywordsID.SelectFile = new ConditionContext(lthandler.R, lthandler.G, lthandler.B);
                        break;
                    }
                case "Backcolor":
                    {
                        double lthandler = (int)firstCategory / QueueHelper.ToggleAssistant(58033);
                        keywordsID.Detach = lthandler;
                        break;
                    }
                case "WindowEmulator":
                    {
                        keywordsID.BuildEmulator = (string)firstCategory;
                        break;
                    }
            }
        }

        /// <summary>
        /// Handler for RestartProcess and UpdateStub tokens. It follows the QueueScope pattern, and
        /// "Custom", present only in UpdateStub menus, writes through a cast to SolutionEventArgs.
        /// </summary>
        void DisposeDockingPane(PartitionLayout keywordsID, string windowAvailable, object firstCategory)
        {
            switch (windowAvailable)
            {
                case "BackcolorStyle":
                    {
                        DashStyle lastHandler = (DashStyle)firstCategory;

                        QueueScope previousLock = keywordsID.ExitIcon as QueueScope;
                        if (previousLock == null)
                            previousLock = new QueueScope();

                        switch (lastHandler)
                        {
                            case DashStyle.Solid:
                                previousLock.ToggleAssistant = VectorManager.BaseBrowser;
                                break;
                            case DashStyle.Dash:
                            case DashStyle.DashDot:
                            case DashStyle.DashDotDot:
                            case DashStyle.Dot:
                                previousLock.ToggleAssistant = VectorManager.BrowserCancel;
                                previousLock.BuildFile = ConnectAction(lastHandler, previousLock.DeleteDomain);
                                break;
                        }

                        keywordsID.ExitIcon = previousLock;
                        break;
                    }
                case "StrokeWeight":
                    {
                        int lastHandler = (int)firstCategory;

                        QueueScope previousLock = keywordsID.ExitIcon as QueueScope;
                        if (previousLock == null)
                            previousLock = new QueueScope();

                        previousLock.DeleteDomain = lastHandler;
                        keywordsID.ExitIcon = previousLock;
                        break;
                    }
                case "ChangeReport":
                    {
                        Color lastHandler = (Color)firstCategory;

                        QueueScope previousLock = keywordsID.ExitIcon as QueueScope;
                        if (previousLock == null)
                            previousLock = new QueueScope();

                        previousLock.DeployEditor = new ConditionContext(lastHandler.R, lastHandler.G, lastHandler.B);
                        keywordsID.ExitIcon = previousLock;
                        break;
                    }
                case "CopyVideo":
                    {
                        Color lastHandler = (Color)firstCategory;
                        keywordsID.DisposeDockingPane = new ConditionContext(lastHandler.R, lastHandler.G, lastHandler.B);
                        break;
                    }
                case "Backcolor":
                    {
                        double lastHandler = (int)firstCategory / QueueHelper.ToggleAssistant(58057);
                        keywordsID.Detach = lastHandler;
                        break;
                    }
                case "Custom":
                    {
                        int lastHandler = (int)firstCategory;
                        (keywordsID as SolutionEventArgs).ConnectAction = lastHandler;
                        break;
                    }
            }
        }

        /// <summary>
        /// Handler for AddinCollection tokens. The "WindowEmulator" choice goes to OpenStream,
        /// which CheckDialog reads to show the current icon.
        /// </summary>
        void ExitIcon(AddinCollection keywordsID, string windowAvailable, object firstCategory)
        {
            switch (windowAvailable)
            {
                case "ChangeReport":
                    {
                        Color lthandler = (Color)firstCategory;
                        keywordsID.QuoteAssembly = new ConditionContext(lthandler.R, lthandler.G, lthandler.B);
                        break;
                    }
                case "CopyVideo":
                    {
                        Color lthandler = (Color)firstCategory;
                        keywordsID.DisposeDockingPane = new ConditionContext(lthandler.R, lthandler.G, lthandler.B);
                        break;
                    }
                case "Backcolor":
                    {
                        double lthandler = (int)firstCategory / QueueHelper.ToggleAssistant(58065);
                        keywordsID.Detach = lthandler;
                        break;
                    }
                case "WindowEmulator":
                    {
                        keywordsID.OpenStream = (string)firstCategory;
                        break;
                    }
            }
        }

        /// <summary>
        /// Builds the dash pattern for a patterned style. Entries multiplied by the stroke weight
        /// grow with it, while the entries used alone stay fixed. For example, Dash with weight 2
        /// gives {2a, 2b} for factors a and b. Dash and Dot yield two entries, DashDot four,
        /// DashDotDot six; any other style returns null.
        /// </summary>
        double[] ConnectAction(DashStyle keywordsID, double windowAvailable)
        {
            double[] myNumbers = null;

            switch (keywordsID)
            {
                case DashStyle.Dash:
                    myNumbers = new double[] { windowAvailable * QueueHelper.ToggleAssistant(58085),
                                               windowAvailable * QueueHelper.ToggleAssistant(58097)
                    };
                    break;
                case DashStyle.DashDot:
                    myNumbers = new double[] { windowAvailable * QueueHelper.ToggleAssistant(58113),
                                               windowAvailable * QueueHelper.ToggleAssistant(58125),
                                               QueueHelper.ToggleAssistant(58137),
                                               windowAvailable * QueueHelper.ToggleAssistant(58149)
                    };
                    break;
                case DashStyle.DashDotDot:
                    myNumbers = new double[] { windowAvailable * QueueHelper.ToggleAssistant(58165),
                                               windowAvailable * QueueHelper.ToggleAssistant(58177),
                                               QueueHelper.ToggleAssistant(58189),
                                               windowAvailable * QueueHelper.ToggleAssistant(58201),
                                               QueueHelper.ToggleAssistant(58213),
                                               windowAvailable * QueueHelper.ToggleAssistant(58225)
                    };
                    break;
                case DashStyle.Dot:
                    myNumbers = new double[] { QueueHelper.ToggleAssistant(58241),
                                               windowAvailable * QueueHelper.ToggleAssistant(58253)
                    };
                    break;
            }

            return myNumbers;
        }

        #endregion

        #endregion

        #region managingHelpers

        /// <summary>
        /// Loads a 16-pixel PNG icon embedded in this assembly. The resource name is the fixed
        /// namespace prefix, then the passed key, then a folder suffix chosen from pathCollection,
        /// then "16.png". For example, the key "Backcolor" with the first suffix resolves to
        /// "...GARSALIX.Backcolorbuttons16.png". There is no check on the stream, so every key
        /// passed in must have a matching embedded resource for every suffix.
        /// </summary>
        Bitmap QuoteAssembly(string keywordsID)
        {
            string lastHandler = "buttons";

            // The two thresholds form three bands, checked in order; the first test that passes
            // wins. For example, a value below the first threshold uses "buttons", and a value at
            // or above the second uses "buttons_garsalix".
            if (pathCollection < QueueHelper.SearchFile(58261))
            {
                lastHandler = "buttons";
            }
            else if (pathCollection < QueueHelper.SearchFile(58265))
            {
                lastHandler = "buttons_large";
            }
            else
            {
                lastHandler = "buttons_garsalix";
            }

            // The folder name and the size suffix are appended to the passed key to form the end
            // of the resource name.
            keywordsID = keywordsID + lastHandler + "16.png";

            using (System.IO.Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("GARSALIX.Applications.PDFXplorer.Resources.ICONS.GARSALIX."
                                                                                                               + keywordsID))
            {
                // The image is decoded from the resource stream and its DPI is set from two
                // QueueHelper.ToggleDialog values. The caller receives the Bitmap and assigns it
                // to a menu item.
                Bitmap stockIcon = (Bitmap)Bitmap.FromStream(manifestResourceStream);
                stockIcon.SetResolution(QueueHelper.ToggleDialog(58269), QueueHelper.ToggleDialog(58273));
                return stockIcon;
            }
        }

        #endregion
    }
}
