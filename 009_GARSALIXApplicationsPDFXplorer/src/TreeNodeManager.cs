/*
 * Holds two types. TreeNodeManager extends ClientList with queues, layouts, a plugin list and
 * flags; UnregisterLine resets it and ReplaceGroup fills it from another instance. Each of its
 * queue properties and the matching inherited array property clear one another when set.
 * AddinDictionary drives a BitmapList renderer: DetachEmulator or LoadDrive prepares settings and
 * layouts, DisposeControl walks a linked chain of nodes and hands each one to the renderer method
 * chosen by its type code, and GenerateDialog finishes the pass. The renderer is created lazily
 * and kept for later calls, and a volatile flag lets OrderClient stop a walk between nodes.
 */
using System.Collections.Generic;
using System.ComponentModel;
namespace GARSALIX.Applications.PDFXplorer
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class TreeNodeManager : ClientList
    {
        string groupName;
        RegistryQueue pathQueue;
        RegistryQueue textFileQueue;
        OutlineCollection outlines;
        bool pluginEnabled;
        int fileIndex;
        ConditionToken condition;
        List<PluginLoader> plugins;
        DialogInvoker dialogInvoker;
        TextFileLayout storeLayout;
        TextFileLayout deviceLayout;
        /// <summary>
        /// Creates a new instance of the TreeNodeManager class.
        /// </summary>
        internal TreeNodeManager()
        {
            // Defaults come from the same reset used by the public UnregisterLine, so both paths
            // start from identical state.
            UnregisterLine();
        }
        /// <summary>
        /// Creates a new instance of the TreeNodeManager class.
        /// </summary>
        /// <param name="source">A TreeNodeManager to copy into the new instance.</param>
        internal TreeNodeManager(TreeNodeManager source)
        {
            // storeLayout must exist before ReplaceGroup runs, because ReplaceGroup passes the
            // source layout to storeLayout.IncreaseStub instead of assigning it. deviceLayout is
            // set neither by this constructor nor by ReplaceGroup, so it stays null in a copy.
            storeLayout = new TextFileLayout();
            ReplaceGroup(source);
        }
        /// <inheritdoc/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void UnregisterLine()
        {
            // The base reset runs first. Both layouts are then replaced with new instances,
            // dropping any layout shared with an earlier source.
            base.UnregisterLine();
            storeLayout = new TextFileLayout();
            deviceLayout = new TextFileLayout();
            pluginEnabled = FileStream.ProcessOutline(56253) != 0;
            fileIndex = FileStream.ProcessOutline(56257);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ReplaceGroup(ClientList source)
        {
            base.ReplaceGroup(source);
            // source must be a TreeNodeManager. Otherwise r is null and the next line throws
            // NullReferenceException.
            TreeNodeManager r = source as TreeNodeManager;
            // The fields are written directly rather than through RemoveTreeNode and EditProcess,
            // because those setters would also clear the base arrays that base.ReplaceGroup just
            // copied.
            pathQueue = r.RemoveTreeNode;
            textFileQueue = r.EditProcess;
            condition = r.condition;
            // The plugin list is copied into a new list, so adding or removing plugins here does
            // not affect the source, although the PluginLoader objects themselves are shared. When
            // the source list is null, plugins keeps its current value.
            if (r.LoadGroup != null)
            {
                plugins = new List<PluginLoader>();
                plugins.AddRange(r.LoadGroup);
            }
            storeLayout.IncreaseStub(r.SelectStore);
            pluginEnabled = r.pluginEnabled;
            // outlines and condition are shared references, and groupName and dialogInvoker are
            // not copied.
            outlines = r.outlines;
            fileIndex = r.fileIndex;
        }
        internal string ResolveGroup
        {
            get { return groupName; }
            set { groupName = value; }
        }
        public override double[] ReducePath
        {
            get
            {
                return base.ReducePath;
            }
            set
            {
                // Assigning the array drops the queue, so setting either one through these
                // properties clears the other.
                base.ReducePath = value;
                pathQueue = null;
            }
        }
        public override double[] UpdateTextFile
        {
            get
            {
                return base.UpdateTextFile;
            }
            set
            {
                base.UpdateTextFile = value;
                textFileQueue = null;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RegistryQueue RemoveTreeNode
        {
            get { return pathQueue; }
            set
            {
                // This uses base.ReducePath rather than the override, so clearing the array does
                // not also null the queue. The array is cleared first, and then the queue is
                // stored.
                base.ReducePath = null;
                pathQueue = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RegistryQueue EditProcess
        {
            get { return textFileQueue; }
            set
            {
                // This follows the same pairing as RemoveTreeNode, applied to the UpdateTextFile
                // array.
                base.UpdateTextFile = null;
                textFileQueue = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal OutlineCollection CloneQueue
        {
            get { return outlines; }
            set { outlines = value; }
        }
        internal bool GeneratePlugin
        {
            get { return pluginEnabled; }
            set { pluginEnabled = value; }
        }
        internal int InsertFile
        {
            get { return fileIndex; }
            set { fileIndex = value; }
        }
        internal ConditionToken DisableQueue
        {
            get { return condition; }
            set { condition = value; }
        }
        internal List<PluginLoader> LoadGroup
        {
            get { return plugins; }
            set { plugins = value; }
        }
        internal DialogInvoker IncreaseControl
        {
            get { return dialogInvoker; }
            set { dialogInvoker = value; }
        }
        internal TextFileLayout SelectStore
        {
            get { return storeLayout; }
            set { storeLayout = value; }
        }
        internal TextFileLayout ReplaceDevice
        {
            get { return deviceLayout; }
            set { deviceLayout = value; }
        }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class AddinDictionary
    {
        int width;
        int height;
        TextFileLayout layout;
        int layerIndex;
        /// <summary>
        /// The dictionary is passed to renderer.DisconnectBitmap and renderer.RebuildMethod for
        /// node types 15 and 16. The third constructor lets callers share one dictionary across
        /// instances.
        /// </summary>
        Dictionary<object, object> cache;
        protected bool forceImmediate;
        /// <summary>
        /// The flag is volatile so that a write from another thread is seen by DisposeControl,
        /// which checks it before each node. Only OrderClient writes it in this class, so once it
        /// holds true, every later walk on this instance returns at once.
        /// </summary>
        volatile bool cancelRequested;
        double[] targetBounds;
        /// <summary>
        /// The renderer is created on first use by DetachEmulator or LoadDrive and then kept, or it
        /// can be injected through ResolveToolbar.
        /// </summary>
        protected BitmapList renderer;
        /// <summary>
        /// Initializes a new instance of the AddinDictionary class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public AddinDictionary(int width, int height)
        {
            forceImmediate = FileStream.ProcessOutline(57565) != 0;
            cache = new Dictionary<object, object>();
            layout = new TextFileLayout();
            this.width = width;
            this.height = height;
        }
        /// <summary>
        /// Initializes a new instance of the AddinDictionary class.
        /// </summary>
        /// <param name="forceImmediate">if set to <c>true</c> [force immediate].</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public AddinDictionary(int width, int height, bool forceImmediate)
            : this(width, height)
        {
            this.forceImmediate = forceImmediate;
        }
        /// <summary>
        /// Initializes a new instance of the AddinDictionary class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public AddinDictionary(int width, int height, Dictionary<object, object> cache)
        {
            // The caller's dictionary is kept by reference. forceImmediate keeps its default
            // false, because this constructor does not chain to the first one.
            this.cache = cache;
            layout = new TextFileLayout();
            this.width = width;
            this.height = height;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public BitmapList ResolveToolbar
        {
            get { return renderer; }
            set { renderer = value; }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void BuildLine(PartitionSettings settings, ComponentFactory area, ComponentFactory clip, DiskQueue source, DiskQueue target, DirectoryContext context, RegistryFactory content, int mode, double scale)
        {
            // Order matters here. DetachEmulator ensures the renderer exists and configures it,
            // DisposeControl emits the nodes of content.ProcessOutline, and AttachControl then
            // calls GenerateDialog on that same renderer.
            DetachEmulator(settings, area, clip, source, target, context, mode, scale);
            DisposeControl(content.ProcessOutline, context);
            AttachControl();
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void LoadDrive(int layerIndex, int[] pixels, ComponentFactory clip, DiskQueue source, int mode, DiskQueue target, int left, int top, int areaWidth, int areaHeight, double scale, RegistryFactory content, Dictionary<object, object> resources, DirectoryContext context)
        {
            this.layerIndex = layerIndex;
            // Target bounds are captured in four slots, in the same order DetachEmulator uses,
            // overwriting any earlier value.
            double[] bounds = new double[FileStream.ProcessOutline(57397)];
            bounds[FileStream.ProcessOutline(57401)] = target.ProcessOutline;
            bounds[FileStream.ProcessOutline(57405)] = target.DetachSolution;
            bounds[FileStream.ProcessOutline(57409)] = target.AllocateMenu;
            bounds[FileStream.ProcessOutline(57413)] = target.GenerateLine;
            targetBounds = bounds;
            ComponentFactory area = new ComponentFactory(left, top, left + areaWidth, top + areaHeight);
            PartitionSettings settings = null;
            // Without a renderer, a new PluginManager wraps pixels and a DeviceFactory is built.
            // With one, the renderer supplies the settings, and mode is replaced by a constant,
            // ignoring the caller's mode.
            if (renderer == null)
            {
                settings = new PluginManager(pixels, left, top, areaWidth, areaHeight);
                renderer = new DeviceFactory(FileStream.ProcessOutline(57417), context);
            }
            else
            {
                settings = renderer.UpdateAction(pixels, left, top, areaWidth, areaHeight);
                mode = FileStream.ProcessOutline(57421);
            }
            renderer.NavigateOptions(width);
            settings.UnregisterForm(FileStream.ProcessOutline(57425));
            TextFileLayout sourceLayout = renderer.OrderClient(
                source.ProcessOutline, 
                source.DetachSolution, 
                source.AllocateMenu, 
                source.GenerateLine, 
                mode);
            // The argument positions differ from DetachEmulator's call: clip takes the slot that
            // area uses there, the next slot gets null, and content.DetachSolution replaces mode.
            // The same scale is used for both axes.
            renderer.FormatConfig(settings, 
                sourceLayout, clip, 
                null, 
                source, 
                content.DetachSolution, 
                scale, 
                scale, 
                FileStream.ProcessOutline(57429) != 0);
            // Nodes are walked with a new context whose two values are scale times constants.
            // DisposeControl's scaleX and scaleY therefore follow scale rather than the context
            // parameter.
            DisposeControl(content.ProcessOutline, 
                new DirectoryContext(
                    scale * FileStream.AllocateMenu(57433), 
                    scale * FileStream.AllocateMenu(57441)));
            renderer.GenerateDialog();
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OrderClient()
        {
            // This only sets the flag. A renderer call already in progress finishes its node
            // before DisposeControl sees the change.
            cancelRequested = FileStream.ProcessOutline(57449) != 0;
        }
        internal virtual void DetachEmulator(PartitionSettings settings, ComponentFactory area, ComponentFactory clip, DiskQueue source, DiskQueue target, DirectoryContext context, int mode, double scale)
        {
            double[] bounds = new double[FileStream.ProcessOutline(57453)];
            bounds[FileStream.ProcessOutline(57457)] = target.ProcessOutline;
            bounds[FileStream.ProcessOutline(57461)] = target.DetachSolution;
            bounds[FileStream.ProcessOutline(57465)] = target.AllocateMenu;
            bounds[FileStream.ProcessOutline(57469)] = target.GenerateLine;
            targetBounds = bounds;
            settings.UnregisterForm(context.EditDockingPane);
            // The boolean is reduced to 0 or 1 and compared with a constant to decide the settings
            // flag.
            settings.UnregisterLine = (context.NavigateOptions ? 1 : 0) == FileStream.ProcessOutline(57473);
            // This re-bases area: the far fields lose the current offsets, and then the offsets
            // are set to constants. For example, with wrapperSet 10 and childCaption 110,
            // childCaption becomes 100 before wrapperSet is reset.
            area.childCaption -= area.wrapperSet;
            area.idInstance -= area.colorInitialized;
            area.wrapperSet = FileStream.ProcessOutline(57477);
            area.colorInitialized = FileStream.ProcessOutline(57481);
            settings.syncObjectEnabled = area;
            // The renderer is created once from height and the first context it sees. Later calls
            // reuse it, while NavigateOptions(width) is reapplied on every call.
            if (renderer == null)
            {
                renderer = new DeviceFactory(height, context);
            }
            renderer.NavigateOptions(width);
            TextFileLayout sourceLayout = renderer.OrderClient(
                source.ProcessOutline,
                source.DetachSolution,
                source.AllocateMenu,
                source.GenerateLine,
                mode);
            // The horizontal and vertical scale each combine scale with one of the context's two
            // values, divided by a constant.
            renderer.FormatConfig(
                settings,
                sourceLayout,
                area,
                clip,
                source,
                mode,
                scale * context.ClearPage / FileStream.AllocateMenu(57485),
                scale * context.SortToolbar / FileStream.AllocateMenu(57493),
                context.AttachWindow);
        }
        internal virtual void AttachControl()
        {
            // renderer must already exist. If neither DetachEmulator, LoadDrive nor ResolveToolbar
            // has supplied one, this throws NullReferenceException.
            renderer.GenerateDialog();
        }
        internal virtual void DisposeControl(BookmarkContext node, DirectoryContext context)
        {
            // These ratios are computed once per walk and are passed only for node types 17 and
            // 20.
            double scaleX = context.ClearPage / FileStream.AllocateMenu(57501);
            double scaleY = context.SortToolbar / FileStream.AllocateMenu(57509);
            while (node != null)
            {
                // The flag is checked before every node, so cancelling stops the walk between
                // nodes, not inside a renderer call.
                if (cancelRequested) { return; }
                // The type code is childCaption minus a fixed offset; for example, a node whose
                // value is that offset plus 2 goes to SortToolbar. Codes with no case, such as 5,
                // 8, 12 and 13, match nothing, so the node is passed over.
                switch ((int)node.childCaption - FileStream.ProcessOutline(57517))
                {
                    case 0:
                        renderer.EditDockingPane(node);
                        break;
                    case 1:
                        renderer.ClearPage(node);
                        break;
                    case 2:
                        renderer.SortToolbar(node);
                        break;
                    case 3:
                        // A bit of outputHandle chooses which context flag gates this node, and
                        // the node is skipped when that gate matches. Each skip advances node
                        // before continue, because continue bypasses the advance at the bottom and
                        // would otherwise revisit the same node forever.
                        if (((int)node.outputHandle & FileStream.ProcessOutline(57521)) == FileStream.ProcessOutline(57525))
                        {
                            if ((context.IncreaseStub ? 1 : 0) == FileStream.ProcessOutline(57529)) { node = node.propStoreAvailable; continue; }
                        }
                        else
                        {
                            if ((context.DisconnectBitmap ? 1 : 0) == FileStream.ProcessOutline(57533)) { node = node.propStoreAvailable; continue; }
                        }
                        renderer.CheckMenuItem(node);
                        break;
                    case 4:
                        // This uses the same gating as case 3, applied before ListDatabase.
                        if (((int)node.outputHandle & FileStream.ProcessOutline(57537)) == FileStream.ProcessOutline(57541))
                        {
                            if ((context.IncreaseStub ? 1 : 0) == FileStream.ProcessOutline(57545)) { node = node.propStoreAvailable; continue; }
                        }
                        else
                        {
                            if ((context.DisconnectBitmap ? 1 : 0) == FileStream.ProcessOutline(57549)) { node = node.propStoreAvailable; continue; }
                        }
                        renderer.ListDatabase(node);
                        break;
                    case 6:
                        renderer.AttachWindow(node);
                        break;
                    case 7:
                        renderer.QuoteServer(node);
                        break;
                    case 9:
                        // Type 9 is gated by DisconnectBitmap alone, while types 10 and 11 are
                        // gated by RegisterSymbol.
                        if ((context.DisconnectBitmap ? 1 : 0) == FileStream.ProcessOutline(57553)) { node = node.propStoreAvailable; continue; }
                        renderer.ReplaceWindow(node);
                        break;
                    case 10:
                        if ((context.RegisterSymbol ? 1 : 0) == FileStream.ProcessOutline(57557)) { node = node.propStoreAvailable; continue; }
                        renderer.InsertGroup(node);
                        break;
                    case 11:
                        if ((context.RegisterSymbol ? 1 : 0) == FileStream.ProcessOutline(57561)) { node = node.propStoreAvailable; continue; }
                        renderer.IncreaseStub(node);
                        break;
                    case 14:
                        renderer.RegisterSymbol(node);
                        break;
                    case 15:
                        renderer.DisconnectBitmap(node, cache);
                        break;
                    case 16:
                        renderer.RebuildMethod(node, cache);
                        break;
                    case 17:
                        renderer.ToggleCommand(node, scaleX, scaleY);
                        break;
                    case 18:
                        renderer.UnregisterForm(node);
                        break;
                    case 19:
                        renderer.DisableDisk(node);
                        break;
                    case 20:
                        renderer.PrintNode(node, scaleX, scaleY);
                        break;
                    case 21:
                        renderer.OpenPartition(node);
                        break;
                }
                // Advancing here ends the walk once propStoreAvailable is null.
                node = node.propStoreAvailable;
            }
        }
    }
}
