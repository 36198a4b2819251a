/*
 * Reads a table of numbered entries from a seekable byte stream and turns MenuService references
 * into objects on demand. InsertFile drives a normal load: LoadGroup finds a signature in the
 * first bytes, SelectStore follows linked sections from _startOffset through SaveToolbox or
 * JoinDialog into _entries and _segments, and LoadDrive or a plain EditorOptions sets _impl.
 * InsertPath instead rebuilds the table by scanning tokens from a given position. UpdateAction or
 * ChangeDevice then sets _root, which the page-tree walks, named-dictionary lookups and
 * index-based page access all read. Resolved objects are written back into their owners or
 * entries, so later calls skip ListFunction.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	using System;
	using System.Collections.Generic;

    public partial class DeviceSet
    {
        /// <summary>
        /// Single reader over the caller's stream. _parser is built on this same object, and the
        /// code seeks here immediately before _parser.DisableVector and FindStore calls so they
        /// start at the chosen offset.
        /// </summary>
        private DiskCollection _bitStream;
        /// <summary>
        /// Parser over _bitStream used for tables, dictionaries and stream data; after LoadDrive
        /// its AllocateMenu holds the same object as _impl.
        /// </summary>
        private ClientType _parser;
        /// <summary>
        /// Object handed to every ListFunction call and to most FindStore calls. It starts as a new
        /// EditorOptions at each load step, and LoadDrive or OrderClient replace it with what
        /// PcitureEditor returns. QuoteServer checks for a value that is not an EditorOptions
        /// before passing trimmed data to its AttachWindow.
        /// </summary>
        private LineInvoker _impl;
        /// <summary>
        /// Filled by LoadGroup from the bytes after the signature; stays null when the signature
        /// check fails.
        /// </summary>
        private string _version;
        /// <summary>
        /// Offset from IncreaseControl in InsertFile; SelectStore starts its section chain there.
        /// </summary>
        private long _startOffset;
        /// <summary>
        /// ReplaceDevice sets this and _streamSection only while _sectionFound is false, so both
        /// keep describing the first section it recognised even when later sections of the other
        /// form follow.
        /// </summary>
        private bool _sectionFound;
        /// <summary>
        /// Exposed as UnregisterLine; takes one of two constant values depending on whether
        /// ReplaceDevice sent that first section to SaveToolbox or to JoinDialog.
        /// </summary>
        private bool _streamSection;
        /// <summary>
        /// Trailer dictionaries, one per section read by SaveToolbox or JoinDialog in the order
        /// they were read, plus the synthetic ones InsertPath inserts. LoadDrive, OrderClient,
        /// UpdateAction, SaveClient, InsertFile and ChangeDevice read a fixed index of it.
        /// </summary>
        private List<MethodStack> _segments;
        /// <summary>
        /// Wrapper around the root dictionary, set by UpdateAction or ChangeDevice. The page-tree,
        /// name-dictionary and format/dialog methods dereference it without a null check, so one of
        /// those two must run first.
        /// </summary>
        private StreamHelper _root;
        /// <summary>
        /// These three hold the results of FormatConfig, GenerateDialog and SaveClient
        /// respectively, and stay null until those run or when their keys are absent.
        /// </summary>
        private MethodStack _formatEntry;
        private MethodStack _dialogEntry;
        private StoreInfo _clientEntry;
        /// <summary>
        /// Entry table indexed by number. Each EditorEditor keeps AllocateStub (a byte offset for
        /// the kind parsed in place, a container number for the kind unpacked through
        /// ClearOptions), a generation, the kind char GenerateLine and the cached object
        /// ReplaceFunction. DisableQueue only grows it, and the section readers fill a slot only
        /// when it is null, so the first section read for a number wins.
        /// </summary>
        private EditorEditor[] _entries;
        /// <summary>
        /// StoreInfo pages collected in tree order by EditDockingPane and ClearPage; RebuildMethod
        /// reads it by page index before falling back to CopyComponent.
        /// </summary>
        private List<StoreInfo> _cache;
        /// <summary>
        /// SearchDockingPane numbers of leaf pages, appended by ClearPage and SortToolbar in walk
        /// order, so CloseCondition can turn a number into a page position.
        /// </summary>
        private List<long> _offsets;
        /// <summary>
        /// Page count read from the pages node, set by NavigateOptions or CloneQueue.
        /// CopyComponent, DisconnectBitmap and OpenPartition reject any idx at or above it.
        /// </summary>
        private int _count;
        /// <summary>
        /// Scratch buffer of constant size shared by LoadGroup, InsertPath, CheckMenuItem,
        /// QuoteServer and ClearOptions, and passed as buffer through SelectStore. Each parse
        /// overwrites it, so values must be taken out right after the call that filled them.
        /// </summary>
        private byte[] _dataHeader = new byte[FileStream.ProcessOutline(1440953)];
        /// <summary>
        /// Offsets of sections whose SelectStore call is still on the stack. SelectNested adds and
        /// removes them around each nested call to stop link loops.
        /// </summary>
        private HashSet<long> _pendingSections = new HashSet<long>();

        /// <summary>
        /// Only sets up the reader, the parser and the empty lists. _entries stays null until
        /// DisableQueue sizes it during InsertFile or InsertPath, so the table-based members need
        /// one of those first.
        /// </summary>
        internal DeviceSet(System.IO.Stream stm)
        {
            _bitStream = new DiskCollection(stm);
            _parser = new ClientType(_bitStream);
            _segments = new List<MethodStack>();
            _cache = new List<StoreInfo>();
            _offsets = new List<long>();
        }


        /// <summary>
        /// Sets _impl from a dictionary found under one key of a fixed trailer in _segments, using
        /// password and one item of the list under another key. The password is passed unchanged to
        /// PcitureEditor.DetachBookmark; when the dictionary is missing, _impl stays the fresh
        /// EditorOptions.
        /// </summary>
        internal void LoadDrive(string password)
        {
            // Guard before _segments is indexed below; a count equal to the constant throws
            // TemplateOptions with a message from DeploymentProvider.
            if (_segments.Count == FileStream.ProcessOutline(1438720))
            {
                throw new TemplateOptions(DeploymentProvider.FindCondition(418347));
            }

            MethodStack segment = null;
            // Reset first, so the dictionary that yields the new _impl is read through
            // ListFunction with a fresh EditorOptions rather than with whatever a previous load
            // left here.
            _impl = new EditorOptions();

			// The value may be stored either as a MenuService reference, which is read through
			// ListFunction, or inline as a MethodStack, which is taken as is.
			var mloc = _segments[FileStream.ProcessOutline(1438724)][DeploymentProvider.FindCondition(418440)] as MenuService;
			if(mloc != null)
			{
				segment = this.ListFunction(mloc, _impl, FileStream.ProcessOutline(1438728) != 0, "") as MethodStack;
			}
			else
			{
				segment = _segments[FileStream.ProcessOutline(1438732)][DeploymentProvider.FindCondition(418440)] as MethodStack;
			}

            if (segment != null)
            {
                this.HideSelection(segment, FileStream.ProcessOutline(1438736) != 0, FileStream.ProcessOutline(1438740) != 0);

                byte[] a = null;

                // The list under this key is used only when it holds more items than a constant
                // threshold. In that case the FindAssembly bytes of one constant item become a;
                // otherwise a stays null and PcitureEditor.DetachBookmark receives null.
                AspectFactory ro = _segments[FileStream.ProcessOutline(1438744)][DeploymentProvider.FindCondition(25119)] as AspectFactory;
                if (ro != null && ro.GeneratePlugin > FileStream.ProcessOutline(1438748))
                {
                    a = (ro[FileStream.ProcessOutline(1438756)] as QueueDictionary).FindAssembly;
                }

                // The returned object replaces _impl and is also given to _parser through
                // AllocateMenu, so later ListFunction calls, which pass _impl, and _parser both
                // hold the new object.
                _impl = PcitureEditor.DetachBookmark(segment, a, password);
                _parser.AllocateMenu = _impl;
            }
        }

        /// <summary>
        /// Repeats LoadDrive's lookup for the dictionary, but only when it is held as a reference
        /// that ListFunction returns as a StoreInfo. It builds _impl with PcitureEditor.DeployFile,
        /// which also returns five byte arrays. mode picks which check runs on the first two
        /// arrays; any other mode, a missing reference or a result that is not a StoreInfo returns
        /// the initial success value. _impl is replaced even when the check fails.
        /// </summary>
        internal bool OrderClient(string password, int mode)
        {
            bool success = FileStream.ProcessOutline(1438760) != 0;

            _impl = new EditorOptions();

			var mloc = _segments[FileStream.ProcessOutline(1438764)][DeploymentProvider.FindCondition(418440)] as MenuService;
			if(mloc != null)
			{
				StoreInfo ptmp1 = this.ListFunction(mloc, _impl, FileStream.ProcessOutline(1438768) != 0, "") as StoreInfo;

				if(ptmp1 != null)
				{
					this.HideSelection(ptmp1, FileStream.ProcessOutline(1438772) != 0, FileStream.ProcessOutline(1438776) != 0);

					byte[] a = null;

					AspectFactory ro = _segments[FileStream.ProcessOutline(1438780)][DeploymentProvider.FindCondition(25119)] as AspectFactory;
					if (ro != null && ro.GeneratePlugin > FileStream.ProcessOutline(1438784))
					{
						a = (ro[FileStream.ProcessOutline(1438792)] as QueueDictionary).FindAssembly;
					}
					// Only first and second are read here; the other three outputs are discarded.
					byte[] first, second, third, fourth, fifth;
					_impl = PcitureEditor.DeployFile(ptmp1, a, password, out first, out second, out third, out fourth, out fifth);

                    // Both checks go through _impl as PcitureEditor, so they rely on DeployFile
                    // having returned that type.
                    if (mode == FileStream.ProcessOutline(1438796))
                    {
                        success = (_impl as PcitureEditor).ListFunction(first, second);
                    }
                    else if (mode == FileStream.ProcessOutline(1438800))
                    {
                        success = (_impl as PcitureEditor).ClearOptions(first, second);
                    }
                }
			}

			return success;
		}

        /// <summary>
        /// Builds _root from the object referenced under variableCount of a fixed trailer, and
        /// makes it the cached value of that entry. Throws TemplateOptions when the key holds no
        /// MenuService or when ListFunction returns something other than a StoreInfo; _entries must
        /// already be sized.
        /// </summary>
        internal void UpdateAction()
        {
            var ro = _segments[FileStream.ProcessOutline(1438804)][ActivitySite.variableCount] as MenuService;

            if (ro == null)
            {
                throw new TemplateOptions(DeploymentProvider.FindCondition(418457));
            }

            StoreInfo info = this.ListFunction(ro, _impl, FileStream.ProcessOutline(1438808) != 0, "") as StoreInfo;

            if (info == null)
            {
                throw new TemplateOptions(DeploymentProvider.FindCondition(418534));
            }

            // Both InsertActivity and SearchDockingPane of the wrapper get info's InsertActivity.
            // Storing _root in _entries means later lookups of that number through RemoveTreeNode
            // return the StreamHelper instead of the plain StoreInfo.
            _root = new StreamHelper((MethodStack)info);
            _root.InsertActivity = info.InsertActivity;
            _root.SearchDockingPane = info.InsertActivity;
            _entries[info.InsertActivity].ReplaceFunction = _root;
        }

        /// <summary>
        /// Finds one dictionary under _root, then one dictionary inside it and three lists inside
        /// that, reading each through ListFunction while it is still a reference. Values below
        /// _formatEntry are written back into their owner once read, so a second call finds objects
        /// and skips ListFunction. A missing level ends the descent without an error.
        /// </summary>
        internal void FormatConfig()
        {
            _formatEntry = _root[ActivitySite.reasonCount] as MethodStack;
            if (_formatEntry == null)
            {
                var mloc = _root[ActivitySite.reasonCount] as MenuService;
                if (mloc != null)
                {
                    _formatEntry = this.ListFunction(mloc, _impl, FileStream.ProcessOutline(1438812) != 0, "") as MethodStack;
                }
            }

            if (_formatEntry != null)
            {
                var ro = _formatEntry[ActivitySite.address] as MethodStack;
                if (ro == null)
                {
                    var point = _formatEntry[ActivitySite.address] as MenuService;
                    if (point != null)
                    {
                        ro = this.ListFunction(point, _impl, FileStream.ProcessOutline(1438816) != 0, "") as MethodStack;
                        if (ro != null)
                        {
                            _formatEntry[ActivitySite.address] = (ServerCollection)(ro);
                        }
                    }
                }

                // The three lists share one pattern: take the value as an AspectFactory, otherwise
                // read a MenuService through ListFunction and store the result under the same key.
                if (ro != null)
                {
					var lst = ro[ActivitySite.generatorCollection] as AspectFactory;
					if(lst == null)
					{
						var ptmp2 = ro[ActivitySite.generatorCollection] as MenuService;
						if(ptmp2 != null)
						{
							lst = this.ListFunction(ptmp2, _impl, FileStream.ProcessOutline(1438820) != 0, "") as AspectFactory;
							if(lst != null)
							{
								ro[ActivitySite.generatorCollection] = (ServerCollection)(lst);
							}
						}
					}

					var mdata = ro[ActivitySite.parentSyncObject] as AspectFactory;
					if(mdata == null)
					{
						var ntmp2 = ro[ActivitySite.parentSyncObject] as MenuService;
						if(ntmp2 != null)
						{
							mdata = this.ListFunction(ntmp2, _impl, FileStream.ProcessOutline(1438824) != 0, "") as AspectFactory;
							if(mdata != null)
							{
								ro[ActivitySite.parentSyncObject] = (ServerCollection)(mdata);
							}
						}
					}

					var info = ro[ActivitySite.namesEnabled] as AspectFactory;
					if(info == null)
					{
						var ntmp3 = ro[ActivitySite.namesEnabled] as MenuService;
						if(ntmp3 != null)
						{
							info = this.ListFunction(ntmp3, _impl, FileStream.ProcessOutline(1438828) != 0, "") as AspectFactory;
							if(info != null)
							{
								ro[ActivitySite.namesEnabled] = (ServerCollection)(info);
							}
						}
					}
                }
            }
        }

        /// <summary>
        /// Same lazy descent as FormatConfig on a different key path: _dialogEntry from _root, a
        /// dictionary inside it, and one dictionary under that, which is finally passed to
        /// HideSelection with two constant flags. References below _dialogEntry are written back
        /// into their owners once read.
        /// </summary>
        internal void GenerateDialog()
        {
            _dialogEntry = _root[ActivitySite.generatorList] as MethodStack;
            if (_dialogEntry == null)
            {
                var mloc = _root[ActivitySite.generatorList] as MenuService;
                if (mloc != null)
                {
                    _dialogEntry = this.ListFunction(mloc, _impl, FileStream.ProcessOutline(1438832) != 0, "") as MethodStack;
                }
            }

            if (_dialogEntry != null)
            {
                var ro = _dialogEntry[ActivitySite.managerLength] as MethodStack;
                if (ro == null)
                {
                    var point = _dialogEntry[ActivitySite.managerLength] as MenuService;
                    if (point != null)
                    {
                        ro = this.ListFunction(point, _impl, FileStream.ProcessOutline(1438836) != 0, "") as MethodStack;
                        if (ro != null)
                        {
                            _dialogEntry[ActivitySite.managerLength] = (ServerCollection)(ro);
                        }
                    }
                }

                if (ro != null)
                {
                    var ptlr = ro[ActivitySite.addressCollection] as MethodStack;
                    if (ptlr == null)
                    {
                        var point = ro[ActivitySite.addressCollection] as MenuService;
                        if (point != null)
                        {
                            ptlr = this.ListFunction(point, _impl, FileStream.ProcessOutline(1438840) != 0, "") as MethodStack;
                            if (ptlr != null)
                            {
                                ro[ActivitySite.addressCollection] = (ServerCollection)(ptlr);
                            }
                        }
                    }
                    if (ptlr != null)
                    {
                        this.HideSelection(ptlr, FileStream.ProcessOutline(1438844) != 0, FileStream.ProcessOutline(1438848) != 0);
                    }
                }
            }
        }

        /// <summary>
        /// Only the reference form is handled. If the key holds an inline value or nothing,
        /// _clientEntry keeps its previous value.
        /// </summary>
        internal void SaveClient()
        {
            var ro = _segments[FileStream.ProcessOutline(1438852)][ActivitySite.handlerEnabled] as MenuService;
            if (ro != null)
            {
                _clientEntry = this.ListFunction(ro, _impl, FileStream.ProcessOutline(1438856) != 0, "") as StoreInfo;
            }
        }

        /// <summary>
        /// Rebuilds the page lists from the pages node under _root. EditDockingPane runs first and
        /// reads children of nodes whose stored count disagrees with their child list. _cache is
        /// then emptied so that ClearPage alone decides its contents; ClearPage also appends to
        /// _offsets and is the step that drops children that cannot be read.
        /// </summary>
        internal void EnableCommand()
        {
            MethodStack pages = _root[ActivitySite.colorPosition] as MethodStack;
            this.EditDockingPane(pages);
            _cache.Clear();
            this.ClearPage(pages);
        }

        /// <summary>
        /// Reads the pages node under _root, which must be a MenuService reference, and returns it
        /// as a StoreInfo; both failure cases throw TemplateOptions. The object replaces the
        /// reference in _root, its previousWindow reference is read too, and _count is set from the
        /// node's count key.
        /// </summary>
        internal MethodStack NavigateOptions()
        {
            var mloc = _root[ActivitySite.colorPosition] as MenuService;
            if (mloc == null)
            {
                throw new TemplateOptions(DeploymentProvider.FindCondition(418605));
            }

            StoreInfo pages = null;
            ServerCollection value = this.ListFunction(mloc, _impl, FileStream.ProcessOutline(1438860) != 0, "");
            // ListFunction's result is accepted only with one of two type tags; null or any other
            // tag throws.
            if (value == null ||
                ((int)value.EnableMemory != FileStream.ProcessOutline(1438864) && (int)value.EnableMemory != FileStream.ProcessOutline(1438868)))
            {
                throw new TemplateOptions(DeploymentProvider.FindCondition(418692));
            }

            // When the tag equals the value checked here, the result is wrapped in a new StoreInfo
            // whose InsertActivity and SearchDockingPane take the reference's ChangeFunction;
            // otherwise it is taken with as StoreInfo.
            if ((int)value.EnableMemory == FileStream.ProcessOutline(1438884))
            {
                pages = new StoreInfo(value as MethodStack);
                pages.InsertActivity = mloc.ChangeFunction;
                pages.SearchDockingPane = mloc.ChangeFunction;
            }
            else
            {
                pages = value as StoreInfo;
            }
            // Storing the object back lets later readers of this key, such as EnableCommand,
            // SortToolbar, CopyComponent and ReplaceWindow, get the MethodStack they cast to
            // instead of a reference.
            _root[ActivitySite.colorPosition] = (ServerCollection)pages;

            if (pages[ActivitySite.previousWindow] != null && (int)pages[ActivitySite.previousWindow].EnableMemory == FileStream.ProcessOutline(1438888))
            {
                ServerCollection count = this.ListFunction(pages[ActivitySite.previousWindow] as MenuService, _impl, FileStream.ProcessOutline(1438896) != 0, "");
                pages[ActivitySite.previousWindow] = count;
            }
            // _count comes from the node's count key, with a constant default when the key is
            // absent.
            _count = pages.PublishAddin(DeploymentProvider.FindCondition(2446), FileStream.ProcessOutline(1438900));
            return pages;
        }

        /// <summary>
        /// Walks the page tree below node. A temporary marker key is set on entry and SaveToolbox
        /// is called with it at the end, so a node reached again while it is still being walked is
        /// skipped. Where a node's child list length differs from its stored count, each
        /// MenuService child is read, stored in the list and walked; where they match, children
        /// already held as MethodStack objects are added to _cache, wrapped in StoreInfo when
        /// needed, without recursing.
        /// </summary>
        private void EditDockingPane(MethodStack node)
        {
            if (node[DeploymentProvider.FindCondition(418765)] == null)
            {
                node[DeploymentProvider.FindCondition(418765)] = (ServerCollection)ProcessFactory.ResolveBookmark;

                AspectFactory kids = node[ActivitySite.generatorPosition] as AspectFactory;
                if (kids == null)
                {
                    var point = node[ActivitySite.generatorPosition] as MenuService;
                    if (point != null)
                    {
                        kids = this.ListFunction(point, _impl, FileStream.ProcessOutline(1438904) != 0, "") as AspectFactory;
                    }
                }

                // count is the node's own count key with a constant default; comparing it with
                // kids.GeneratePlugin picks the branch below.
                int count = node.PublishAddin(DeploymentProvider.FindCondition(2446), FileStream.ProcessOutline(1438908));
                if (kids != null)
                {
                    if (kids.GeneratePlugin != count)
                    {
                        for (int i = FileStream.ProcessOutline(1438916); i < kids.GeneratePlugin; i += FileStream.ProcessOutline(1438924))
                        {
                            var point = kids[i] as MenuService;
                            if (point != null)
                            {
                                MethodStack child = this.ListFunction(point, _impl, FileStream.ProcessOutline(1438920) != 0, "") as MethodStack;
                                if (child != null)
                                {
                                    kids[i] = child;
                                    this.EditDockingPane(child);
                                }
                            }
                        }
                        kids.EditProcess = FileStream.ProcessOutline(1438928) != 0;
                    }
                    else
                    {
                        for (int i = FileStream.ProcessOutline(1438932); i < kids.GeneratePlugin; i += FileStream.ProcessOutline(1438936))
                        {
                            MethodStack child = kids[i] as MethodStack;
                            if (child != null)
                            {
                                // A child that is not yet a StoreInfo is wrapped only for _cache;
                                // the list keeps the original object.
                                StoreInfo page = child as StoreInfo;
                                if (page == null)
                                {
                                    page = new StoreInfo(child);
                                }
                                _cache.Add(page);
                            }
                        }
                    }
                }

                node.SaveToolbox(DeploymentProvider.FindCondition(418765));
                node.EditProcess = FileStream.ProcessOutline(1438940) != 0;
            }
        }

        /// <summary>
        /// Full page walk used by EnableCommand and SortToolbar, with the same marker guard as
        /// EditDockingPane. It reads the node's parent link, then either walks each child, dropping
        /// those that cannot be read, or, for a node without a child list, records it as a page in
        /// _cache and its SearchDockingPane in _offsets. modified starts at one constant and takes
        /// another only when a wrapped page is swapped into its parent's list; node.EditProcess
        /// ends with it.
        /// </summary>
        internal void ClearPage(MethodStack node)
        {
            if (node[DeploymentProvider.FindCondition(418765)] == null)
            {
                bool modified = FileStream.ProcessOutline(1438944) != 0;
                node[DeploymentProvider.FindCondition(418765)] = (ServerCollection)ProcessFactory.ResolveBookmark;

                AspectFactory kids = node[ActivitySite.generatorPosition] as AspectFactory;
                if (kids == null)
                {
                    var point = node[ActivitySite.generatorPosition] as MenuService;
                    if (point != null)
                    {
                        kids = this.ListFunction(point, _impl, FileStream.ProcessOutline(1438948) != 0, "") as AspectFactory;
                    }
                }

                // The parent link is read and stored now, so the upward count walk below and later
                // inheritance lookups can follow MethodStack parents.
                var parentRef = node[ActivitySite.pathEnabled] as MenuService;
                if (parentRef != null)
                {
                    node[ActivitySite.pathEnabled] = this.ListFunction(parentRef, _impl, FileStream.ProcessOutline(1438952) != 0, "");
                }

                if (kids != null)
                {
                    for (int i = FileStream.ProcessOutline(1438956); i < kids.GeneratePlugin; i += FileStream.ProcessOutline(1438984))
                    {
                        MethodStack child = kids[i] as MethodStack;
                        if (child == null)
                        {
                            var point = kids[i] as MenuService;
                            if (point != null)
                            {
                                child = this.ListFunction(point, _impl, FileStream.ProcessOutline(1438960) != 0, "") as MethodStack;
                            }
                        }

                        if (child != null)
                        {
                            // The object that was read replaces the reference in the list before
                            // recursing, so the tree keeps the object.
                            kids[i] = child;
                            this.ClearPage(child);
                        }
                        else
                        {
                            // kids.ReplaceDevice(i) is called for the slot that could not be read,
                            // and i is moved back by a constant step so the loop looks at that
                            // index again.
                            kids.ReplaceDevice(i);
                            i -= FileStream.ProcessOutline(1438964);

                            // The count key on node and on each ancestor is then lowered by a
                            // constant step when it is above a constant threshold, so stored
                            // counts follow the shortened list. Parents are followed as
                            // MethodStack objects, or read through ListFunction without being
                            // stored back; the walk ends at the first node without a usable parent
                            // link.
                            MethodStack current = node;
                            MethodStack parent = node;
                            for (; current != null; current = parent)
                            {
                                int count = current.PublishAddin(ActivitySite.previousWindow, FileStream.ProcessOutline(1438968));
                                // The unsigned comparison also treats a negative count as larger
                                // than the threshold.
                                if ((uint)count > (uint)FileStream.ProcessOutline(1438972))
                                {
                                    count -= FileStream.ProcessOutline(1438976);
                                    current[ActivitySite.previousWindow] = (ServerCollection)new SelectionService((double)count);
                                }

                                parent = current[ActivitySite.pathEnabled] as MethodStack;
                                if (parent == null)
                                {
                                    var point = current[ActivitySite.pathEnabled] as MenuService;
                                    if (point != null)
                                    {
                                        parent = this.ListFunction(point, _impl, FileStream.ProcessOutline(1438980) != 0, "") as MethodStack;
                                    }
                                }
                            }
                        }
                    }
                    kids.EditProcess = FileStream.ProcessOutline(1438988) != 0;
                }
                else
                {
                    // Leaf node: a plain MethodStack is wrapped in a StoreInfo. When the wrapper's
                    // parent link is a StoreInfo whose child list contains node, the wrapper takes
                    // node's place in that list, has the marker passed to SaveToolbox, and
                    // modified changes.
                    StoreInfo page = node as StoreInfo;
                    if (page == null)
                    {
                        page = new StoreInfo(node);
                        StoreInfo parent = page[ActivitySite.pathEnabled] as StoreInfo;
                        if (parent != null)
                        {
                            AspectFactory siblings = parent[ActivitySite.generatorPosition] as AspectFactory;
                            if (siblings != null)
                            {
                                int index = siblings.JoinDialog(node);
                                // JoinDialog gives node's position in the siblings list; the swap
                                // happens only when that index differs from a constant value.
                                if (index != FileStream.ProcessOutline(1438992))
                                {
                                    siblings[index] = page;
                                    page.SaveToolbox(DeploymentProvider.FindCondition(418765));
                                    modified = FileStream.ProcessOutline(1439000) != 0;
                                }
                            }
                        }
                    }
                    // Pages are appended in walk order, which is what gives _offsets its positions
                    // for CloseCondition.
                    _cache.Add(page);
                    if (page != null)
                    {
                        _offsets.Add(page.SearchDockingPane);
                    }
                }

                node.SaveToolbox(DeploymentProvider.FindCondition(418765));
                node.EditProcess = modified;
            }
        }

        /// <summary>
        /// Walks the pages node under _root. The node itself is handled by the private overload and
        /// its children by ClearPage, so both _offsets and _cache are appended to.
        /// </summary>
        internal void SortToolbar()
        {
            MethodStack pages = _root[ActivitySite.colorPosition] as MethodStack;
            this.SortToolbar(pages);
        }

        /// <summary>
        /// Like ClearPage for the top node, but a child that cannot be read is skipped instead of
        /// removed. A node without a child list must be a StoreInfo, because its SearchDockingPane
        /// goes straight into _offsets.
        /// </summary>
        private void SortToolbar(MethodStack node)
        {
            if (node[DeploymentProvider.FindCondition(418765)] == null)
            {
                node[DeploymentProvider.FindCondition(418765)] = (ServerCollection)ProcessFactory.ResolveBookmark;

                AspectFactory kids = node[ActivitySite.generatorPosition] as AspectFactory;
                if (kids == null)
                {
                    var point = node[ActivitySite.generatorPosition] as MenuService;
                    if (point != null)
                    {
                        kids = this.ListFunction(point, _impl, FileStream.ProcessOutline(1439004) != 0, "") as AspectFactory;
                    }
                }

                if (kids != null)
                {
                    for (int i = FileStream.ProcessOutline(1439008); i < kids.GeneratePlugin; i += FileStream.ProcessOutline(1439016))
                    {
                        MethodStack child = kids[i] as MethodStack;
                        if (child == null)
                        {
                            var point = kids[i] as MenuService;
                            if (point != null)
                            {
                                child = this.ListFunction(point, _impl, FileStream.ProcessOutline(1439012) != 0, "") as MethodStack;
                            }
                        }
                        if (child != null)
                        {
                            kids[i] = child;
                            this.ClearPage(child);
                        }
                    }
                    kids.EditProcess = FileStream.ProcessOutline(1439020) != 0;
                }
                else
                {
                    _offsets.Add((node as StoreInfo).SearchDockingPane);
                }

                node.SaveToolbox(DeploymentProvider.FindCondition(418765));
                node.EditProcess = FileStream.ProcessOutline(1439024) != 0;
            }
        }

        /// <summary>
        /// Fills ReplaceFunction for each entry that has none, choosing by kind. One kind gets the
        /// shared ProcessFactory.ResolveBookmark value, one is parsed at its byte offset, and one
        /// names a container that ClearOptions unpacks into the entries pointing at it. Objects
        /// parsed in place that carry stream data but no DisposeProcess yet have the data read
        /// immediately, with its length from the nodeCount key or computed from two size keys.
        /// </summary>
        internal void CheckMenuItem()
        {
            for (int i = FileStream.ProcessOutline(1439028); i < _entries.Length; i += FileStream.ProcessOutline(1439096))
            {
                if (_entries[i] != null && _entries[i].ReplaceFunction == null)
                {
                    char kind = _entries[i].GenerateLine;
                    if (kind == FileStream.ProcessOutline(1439036))
                    {
                        _entries[i].ReplaceFunction = ProcessFactory.ResolveBookmark;
                    }
                    else if (kind == FileStream.ProcessOutline(1439040))
                    {
                        // AllocateStub is a byte offset here; the Seek puts _bitStream where
                        // _parser.DisableVector reads the object, with _dataHeader as its work
                        // buffer.
                        _bitStream.Seek(_entries[i].AllocateStub, (System.IO.SeekOrigin)FileStream.ProcessOutline(1439048));
                        _entries[i].ReplaceFunction = _parser.DisableVector(_dataHeader, FileStream.ProcessOutline(1439052) != 0, "");

                        BookmarkStack stream = _entries[i].ReplaceFunction as BookmarkStack;
                        // Stream data is read only when ExitAssistant is above a constant and no
                        // DisposeProcess exists yet.
                        if (stream != null && stream.ExitAssistant > FileStream.ProcessOutline(1439056) && stream.DisposeProcess == null)
                        {
                            var lengthRef = stream[ActivitySite.nodeCount] as MenuService;
                            if (lengthRef != null)
                            {
                                SelectionService length = this.ListFunction(lengthRef, _impl, FileStream.ProcessOutline(1439064) != 0, "") as SelectionService;
                                if (length == null)
                                {
                                    // When the length reference cannot be read as a
                                    // SelectionService, the size is width times height times a
                                    // constant factor, taken from two other keys that each have a
                                    // constant default; width 10 and height 20, for example, give
                                    // 200 times that factor.
                                    int width = stream.PublishAddin(ActivitySite.messageHeader, FileStream.ProcessOutline(1439068));
                                    int height = stream.PublishAddin(ActivitySite.nodeInstance, FileStream.ProcessOutline(1439072));
                                    length = new SelectionService((double)(width * height * FileStream.ProcessOutline(1439076)));
                                }
                                if (length != null)
                                {
                                    // Reading starts at ExitAssistant; FindStore gets the size,
                                    // the object's InsertActivity and RemoveActivator numbers, and
                                    // _impl.
                                    _bitStream.Seek(stream.ExitAssistant, (System.IO.SeekOrigin)FileStream.ProcessOutline(1439080));
                                    int size = (int)length.CopyComponent;
                                    stream.DisposeProcess = _parser.FindStore(size, (int)stream.InsertActivity, (int)stream.RemoveActivator, _impl, _dataHeader);
                                }
                            }
                        }
                    }
                    else if (kind == FileStream.ProcessOutline(1439044))
                    {
                        // For this kind AllocateStub is a container number, not an offset. A
                        // MenuService is built from it, read through ListFunction as a
                        // BookmarkStack, and ClearOptions fills the entries whose values live
                        // inside that container.
                        MenuService reference = new MenuService((int)_entries[i].AllocateStub, FileStream.ProcessOutline(1439088));
                        BookmarkStack container = this.ListFunction(reference, _impl, FileStream.ProcessOutline(1439092) != 0, "") as BookmarkStack;
                        if (container != null)
                        {
                            this.ClearOptions(container, i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Variant of CheckMenuItem that copes with missing lengths. Objects parsed in place whose
        /// stream data is absent or empty are collected in pending by entry number. Containers get
        /// their data read when their length reference can be read, and are then unpacked by
        /// ClearOptions. Each pending stream is afterwards sized from its length key, a constant
        /// default, or the gap to the next entry offset, and may be cut at the last occurrence of a
        /// marker sequence.
        /// </summary>
        internal void QuoteServer()
        {
            Dictionary<int, BookmarkStack> pending = new Dictionary<int, BookmarkStack>();
            for (int i = FileStream.ProcessOutline(1439100); i < _entries.Length; i += FileStream.ProcessOutline(1439160))
            {
                if (_entries[i] != null && _entries[i].ReplaceFunction == null)
                {
                    char kind = _entries[i].GenerateLine;
                    if (kind == FileStream.ProcessOutline(1439108))
                    {
                        _entries[i].ReplaceFunction = ProcessFactory.ResolveBookmark;
                    }
                    else if (kind == FileStream.ProcessOutline(1439112))
                    {
                        _bitStream.Seek(_entries[i].AllocateStub, (System.IO.SeekOrigin)FileStream.ProcessOutline(1439120));
                        _entries[i].ReplaceFunction = _parser.DisableVector(_dataHeader, FileStream.ProcessOutline(1439124) != 0, "");

                        BookmarkStack stream = _entries[i].ReplaceFunction as BookmarkStack;
                        if (stream != null)
                        {
                            // An empty DisposeProcess counts the same as a missing one.
                            if (stream.ExitAssistant > FileStream.ProcessOutline(1439128) &&
                                (stream.DisposeProcess == null || stream.DisposeProcess.Length == FileStream.ProcessOutline(1439132)))
                            {
                                pending[i] = stream;
                            }
                        }
                    }
                    else if (kind == FileStream.ProcessOutline(1439116))
                    {
                        MenuService reference = new MenuService((int)_entries[i].AllocateStub, FileStream.ProcessOutline(1439144));
                        BookmarkStack container = this.ListFunction(reference, _impl, FileStream.ProcessOutline(1439148) != 0, "") as BookmarkStack;
                        if (container != null)
                        {
                            if (container.DisposeProcess == null)
                            {
                                var lengthRef = container[ActivitySite.nodeCount] as MenuService;
                                if (lengthRef != null)
                                {
                                    SelectionService length = this.ListFunction(lengthRef, _impl, FileStream.ProcessOutline(1439152) != 0, "") as SelectionService;
                                    if (length != null)
                                    {
                                        _bitStream.Seek(container.ExitAssistant, (System.IO.SeekOrigin)FileStream.ProcessOutline(1439156));
                                        int size = (int)length.CopyComponent;
                                        container.DisposeProcess = _parser.FindStore(size, (int)container.InsertActivity, (int)container.RemoveActivator, _impl, _dataHeader);
                                        // Keys of pending are entry numbers, so this drops a
                                        // pending stream whose number equals the container's
                                        // SearchDockingPane, since that container's data has just
                                        // been read the normal way.
                                        pending.Remove((int)container.SearchDockingPane);
                                    }
                                }
                            }
                            if (container.DisposeProcess != null)
                            {
                                this.ClearOptions(container, i);
                            }
                        }
                    }
                }
            }

            // Second pass, only when some streams remain. offsets holds every entry offset sorted
            // ascending and bounds each stream by the next larger entry offset.
            if (pending.Count > FileStream.ProcessOutline(1439164))
            {
                long[] offsets = this.ListDatabase();
                foreach (KeyValuePair<int, BookmarkStack> pair in pending)
                {
                    BookmarkStack stream = pair.Value;
                    // filter is the string under one key, with an empty default; it decides below
                    // whether a guessed length allows trimming.
                    string filter = stream.ClearProject(DeploymentProvider.FindCondition(2322), "");

                    SelectionService length = null;
                    var lengthRef = stream[ActivitySite.nodeCount] as MenuService;
                    if (lengthRef != null)
                    {
                        length = this.ListFunction(lengthRef, _impl, FileStream.ProcessOutline(1439168) != 0, "") as SelectionService;
                    }
                    else
                    {
                        length = stream[ActivitySite.nodeCount] as SelectionService;
                    }
                    // With no usable length value, a SelectionService built from a constant from
                    // FileStream.AllocateMenu stands in.
                    if (length == null)
                    {
                        length = new SelectionService(FileStream.AllocateMenu(1439172));
                    }

                    bool guessed = FileStream.ProcessOutline(1439180) != 0;
                    _bitStream.Seek(stream.ExitAssistant, (System.IO.SeekOrigin)FileStream.ProcessOutline(1439184));
                    int size = (int)length.CopyComponent;
                    int available = FileStream.ProcessOutline(1439188);
                    // available is the distance from ExitAssistant to the next greater entry
                    // offset, or to the end of DetachSolution when this entry has the largest. For
                    // example, sorted offsets 0, 0, 120, 500, 900 with start 500 and ExitAssistant
                    // 540 give available 900 minus 540, that is 360.
                    long start = _entries[pair.Key].AllocateStub;
                    int index = Array.IndexOf(offsets, start);
                    if (index != FileStream.ProcessOutline(1439192))
                    {
                        // Several entries can share an offset, so the index is moved past every
                        // copy of start before the next offset is taken.
                        while (index < offsets.Length && offsets[index] == start)
                        {
                            index += FileStream.ProcessOutline(1439200);
                        }
                        if (index == offsets.Length)
                        {
                            available = (int)(_parser.DetachSolution.Length - stream.ExitAssistant);
                        }
                        else
                        {
                            available = (int)(offsets[index] - stream.ExitAssistant);
                        }
                        // When size equals a constant, the measured gap is used instead and
                        // guessed is set, marking the length as inferred.
                        if (size == FileStream.ProcessOutline(1439208))
                        {
                            size = available;
                            guessed = FileStream.ProcessOutline(1439212) != 0;
                        }
                    }

                    // The single & evaluates both sides; trim depends on filter differing from one
                    // constant string and on guessed.
                    bool trim = filter != DeploymentProvider.FindCondition(14680) & guessed;
                    if (size > FileStream.ProcessOutline(1439216))
                    {
                        // The length of one constant string is taken off the gap before it is
                        // compared with size plus a constant margin; a gap clearly larger than the
                        // declared size replaces it and changes trim.
                        available -= DeploymentProvider.FindCondition(418782).Length;
                        if (available > size + FileStream.ProcessOutline(1439220))
                        {
                            trim = FileStream.ProcessOutline(1439224) != 0;
                            size = available;
                        }

                        if (trim)
                        {
                            // In trim mode the bytes are read with a new EditorOptions, not _impl,
                            // so the cut is made on the data as stored and _impl.AttachWindow is
                            // applied only afterwards.
                            stream.DisposeProcess = _parser.FindStore(size, (int)stream.InsertActivity, (int)stream.RemoveActivator, new EditorOptions(), _dataHeader);

                            // The marker is filled by FileStream.GenerateLine. window slides from
                            // the end of DisposeProcess toward its start, so the first match
                            // found, which is the last one in the data, sets the cut position.
                            byte[] marker = new byte[FileStream.ProcessOutline(1439228)];
                            FileStream.GenerateLine(marker, 1439232);
                            byte[] window = new byte[marker.Length];
                            if (stream.DisposeProcess.Length > marker.Length)
                            {
                                long pos = stream.DisposeProcess.Length - marker.Length;
                                for (; pos > FileStream.ProcessOutline(1439258); pos -= FileStream.ProcessOutline(1439254))
                                {
                                    stream.DisposeProcess.Position = pos;
                                    stream.DisposeProcess.Read(window, FileStream.ProcessOutline(1439242), window.Length);
                                    if (ActivatorScope.ProcessOutline(marker, FileStream.ProcessOutline(1439246), window, FileStream.ProcessOutline(1439250), marker.Length))
                                    {
                                        break;
                                    }
                                }
                                // When a match was found above a constant position, the data is
                                // cut there; otherwise short data, like data no longer than the
                                // marker, is set to a constant length.
                                if (pos > FileStream.ProcessOutline(1439262))
                                {
                                    stream.DisposeProcess.SetLength(pos);
                                }
                                else if (stream.DisposeProcess.Length <= FileStream.ProcessOutline(1439266))
                                {
                                    stream.DisposeProcess.SetLength((long)FileStream.ProcessOutline(1439274));
                                }
                            }
                            else
                            {
                                stream.DisposeProcess.SetLength((long)FileStream.ProcessOutline(1439278));
                            }

                            // Only non-empty data goes through AttachWindow, and only when _impl
                            // is something other than EditorOptions; the result is taken as
                            // DockingPaneLayout.
                            if (stream.DisposeProcess.Length > FileStream.ProcessOutline(1439282) && !(_impl is EditorOptions))
                            {
                                stream.DisposeProcess = _impl.AttachWindow((System.IO.Stream)stream.DisposeProcess, (int)stream.InsertActivity, (int)stream.RemoveActivator) as DockingPaneLayout;
                            }
                        }
                        else
                        {
                            stream.DisposeProcess = _parser.FindStore(size, (int)stream.InsertActivity, (int)stream.RemoveActivator, _impl, _dataHeader);
                        }
                    }
                    else
                    {
                        // A size not above a constant gives an empty DiskContext instead of a
                        // read.
                        stream.DisposeProcess = new DiskContext();
                    }
                }
            }
        }

        /// <summary>
        /// Returns all entry offsets sorted ascending, one slot per table position. Null entries
        /// leave 0, so zeros gather at the front; QuoteServer searches it with Array.IndexOf.
        /// </summary>
        private long[] ListDatabase()
        {
            long[] offsets = new long[_entries.Length];
            for (int i = FileStream.ProcessOutline(1439294); i < _entries.Length; i += FileStream.ProcessOutline(1439298))
            {
                if (_entries[i] != null)
                {
                    offsets[i] = _entries[i].AllocateStub;
                }
            }
            Array.Sort(offsets);
            return offsets;
        }

        /// <summary>
        /// Finds key on _root or, failing that, in the names dictionary under cancelHeader, which
        /// is read through ListFunction once and stored back into _root. A reference value is read,
        /// the result is written back to whichever dictionary held the key, and values with one of
        /// three type tags are also passed to HideSelection.
        /// </summary>
        internal void AttachWindow(string key)
        {
            MethodStack owner = _root;
            ServerCollection value = owner[key];
            if (value == null)
            {
                MethodStack names = owner[ActivitySite.cancelHeader] as MethodStack;
                if (names == null)
                {
                    var point = _root[ActivitySite.cancelHeader] as MenuService;
                    if (point != null)
                    {
                        names = this.ListFunction(point, _impl, FileStream.ProcessOutline(1439302) != 0, "") as MethodStack;
                        if (names != null)
                        {
                            _root[ActivitySite.cancelHeader] = (ServerCollection)names;
                        }
                    }
                }
                if (names != null)
                {
                    owner = names;
                    value = owner[key];
                }
            }

            if (value != null && (int)value.EnableMemory == FileStream.ProcessOutline(1439306))
            {
                value = this.ListFunction(value as MenuService, _impl, FileStream.ProcessOutline(1439314) != 0, "");
            }

            if (value != null)
            {
                owner[key] = value;
                if ((int)value.EnableMemory == FileStream.ProcessOutline(1439318) ||
                    (int)value.EnableMemory == FileStream.ProcessOutline(1439322) ||
                    (int)value.EnableMemory == FileStream.ProcessOutline(1439326))
                {
                    this.HideSelection(value, FileStream.ProcessOutline(1439334) != 0, FileStream.ProcessOutline(1439338) != 0);
                }
            }
        }

		/// <summary>
		/// Runs EditDockingPane over the pages node, which adds to _cache without clearing it, then
		/// reads the dictionary under filterToken, passes it to HideSelection and returns it; null
		/// is returned when the key is absent.
		/// </summary>
		internal MethodStack ReplaceWindow()
		{
			this.EditDockingPane(_root[ActivitySite.colorPosition] as MethodStack);
			MethodStack d = _root[ActivitySite.filterToken] as MethodStack;
			if (d == null)
			{
				var x = _root[ActivitySite.filterToken] as MenuService;
				if (x != null)
				{
					d = this.ListFunction(x, _impl, FileStream.ProcessOutline(1439342) != 0, "") as MethodStack;
				}
			}
			if (d != null)
			{
				this.HideSelection(d, FileStream.ProcessOutline(1439346) != 0, FileStream.ProcessOutline(1439350) != 0);
			}
			return d;
		}

		/// <summary>
		/// Reads the dictionary under cancelHeader once and stores it back into _root, as
		/// IncreaseStub and RegisterSymbol also do. Then it reads the uriInstance entry inside it,
		/// stores that and passes it to HideSelection with constant flags.
		/// </summary>
		internal void InsertGroup()
		{
			var dpb = _root[ActivitySite.cancelHeader] as MethodStack;

			if (dpb == null)
			{
				var point = _root[ActivitySite.cancelHeader] as MenuService;
				if (point != null)
				{
					dpb = this.ListFunction(point, _impl, FileStream.ProcessOutline(1439354) != 0, "") as MethodStack;
					if (dpb != null)
					{
						_root[ActivitySite.cancelHeader] = (ServerCollection)(dpb);
					}
				}
			}

			if (dpb != null)
			{
				var ptlr = dpb[ActivitySite.uriInstance] as MethodStack;
				if (ptlr == null)
				{
					var point = dpb[ActivitySite.uriInstance] as MenuService;
					if (point != null)
					{
						ptlr = this.ListFunction(point, _impl, FileStream.ProcessOutline(1439358) != 0, "") as MethodStack;
					}
				}
				if (ptlr != null)
				{
					dpb[ActivitySite.uriInstance] = (ServerCollection)(ptlr);
					this.HideSelection(ptlr, FileStream.ProcessOutline(1439362) != 0, FileStream.ProcessOutline(1439366) != 0);
				}
			}
		}

        /// <summary>
        /// Same steps as InsertGroup for the parentGenerator entry, except that the caller's
        /// metaStream becomes HideSelection's last flag.
        /// </summary>
        internal void IncreaseStub(bool metaStream)
        {
			var dpb = _root[ActivitySite.cancelHeader] as MethodStack;

			if (dpb == null)
			{
				var point = _root[ActivitySite.cancelHeader] as MenuService;
				if (point != null)
				{
					dpb = this.ListFunction(point, _impl, FileStream.ProcessOutline(1439370) != 0, "") as MethodStack;
					if (dpb != null)
					{
						_root[ActivitySite.cancelHeader] = (ServerCollection)(dpb);
					}
				}
			}

            if (dpb != null)
            {
                var ptlr = dpb[ActivitySite.parentGenerator] as MethodStack;
                if (ptlr == null)
                {
					var point = dpb[ActivitySite.parentGenerator] as MenuService;
					if (point != null)
					{
                        ptlr = this.ListFunction(point, _impl, FileStream.ProcessOutline(1439374) != 0, "") as MethodStack;
					}
                }
                if (ptlr != null)
                {
                    dpb[ActivitySite.parentGenerator] = (ServerCollection)(ptlr);
                    this.HideSelection(ptlr, FileStream.ProcessOutline(1439378) != 0, metaStream);
                }
            }
        }

        /// <summary>
        /// Same steps as InsertGroup for the nextLock entry, with constant HideSelection flags.
        /// </summary>
        internal void RegisterSymbol()
        {
			var dpb = _root[ActivitySite.cancelHeader] as MethodStack;

			if (dpb == null)
			{
				var point = _root[ActivitySite.cancelHeader] as MenuService;
				if (point != null)
				{
					dpb = this.ListFunction(point, _impl, FileStream.ProcessOutline(1439382) != 0, "") as MethodStack;
					if (dpb != null)
					{
						_root[ActivitySite.cancelHeader] = (ServerCollection)(dpb);
					}
				}
			}

            if (dpb != null)
            {
                var lst = dpb[ActivitySite.nextLock] as MethodStack;
                if (lst == null)
                {
					var point = dpb[ActivitySite.nextLock] as MenuService;
					if (point != null)
					{
                        lst = this.ListFunction(point, _impl, FileStream.ProcessOutline(1439386) != 0, "") as MethodStack;
					}
                }
                if (lst != null)
                {
                    dpb[ActivitySite.nextLock] = (ServerCollection)(lst);
                    this.HideSelection(lst, FileStream.ProcessOutline(1439390) != 0, FileStream.ProcessOutline(1439394) != 0);
                }
            }
        }

        /// <summary>
        /// Returns page idx from CopyComponent with its values read through ListFunction according
        /// to key. The list under one key is expanded only when expandList is set and the content
        /// value only when expandContent is set; the resources dictionary and six of its
        /// sub-entries are always read, and any other reference directly. Keys are matched against
        /// strings from DeploymentProvider.FindCondition.
        /// </summary>
        internal MethodStack DisconnectBitmap(int idx, bool expandList, bool expandContent)
        {
			if(idx < FileStream.ProcessOutline(1439398) || idx >= _count)
			{
                throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(418819));
			}

            MethodStack data = this.CopyComponent(idx);
            string[] keys = data.ListClient;
            for (int i = FileStream.ProcessOutline(1439410); i < keys.Length; i += FileStream.ProcessOutline(1439482))
            {
                string key = keys[i];
                if (key == DeploymentProvider.FindCondition(17022))
                {
                    if (expandList)
                    {
                        this.HideSelection(data[ActivitySite.versionInitialized], FileStream.ProcessOutline(1439414) != 0, FileStream.ProcessOutline(1439418) != 0);
                    }
                }
                else if (key == DeploymentProvider.FindCondition(418840))
                {
                    if (expandContent)
                    {
                        ServerCollection contents = data[ActivitySite.optionsEnabled];
                        // Content held as a reference is read. Depending on the type tag of the
                        // result, the entry's cached ReplaceFunction is cleared and the page keeps
                        // either a new AspectFactory given the reference through DisableQueue, or
                        // the result itself.
                        if ((int)contents.EnableMemory == FileStream.ProcessOutline(1439422))
                        {
                            MenuService reference = contents as MenuService;
                            long number = reference.ChangeFunction;
                            contents = this.ListFunction(reference, _impl, FileStream.ProcessOutline(1439426) != 0, "");
                            if ((int)contents.EnableMemory == FileStream.ProcessOutline(1439430))
                            {
                                _entries[number].ReplaceFunction = null;
                                AspectFactory lst = new AspectFactory();
                                lst.DisableQueue(reference);
                                data[ActivitySite.optionsEnabled] = (ServerCollection)lst;
                            }
                            else if ((int)contents.EnableMemory == FileStream.ProcessOutline(1439434))
                            {
                                _entries[number].ReplaceFunction = null;
                                data[ActivitySite.optionsEnabled] = contents;
                            }
                        }
                    }
                }
                else if (key == DeploymentProvider.FindCondition(418859))
                {
                    ServerCollection resources = data[ActivitySite.parentFont];
                    // The resources value is read when it is a reference; the code then treats it
                    // as a MethodStack and reads its six keyed sub-entries through ListFunction
                    // when they are references.
                    if ((int)resources.EnableMemory == FileStream.ProcessOutline(1439438))
                    {
                        resources = this.ListFunction(resources as MenuService, _impl, FileStream.ProcessOutline(1439442) != 0, "");
                    }
                    if (resources != null)
                    {
                        data[ActivitySite.parentFont] = resources;
                        MethodStack dict = resources as MethodStack;

                        var r1 = dict[ActivitySite.addressCollection] as MenuService;
                        if (r1 != null)
                        {
                            dict[ActivitySite.addressCollection] = this.ListFunction(r1, _impl, FileStream.ProcessOutline(1439446) != 0, "");
                        }
                        var r2 = dict[ActivitySite.sessionMap] as MenuService;
                        if (r2 != null)
                        {
                            dict[ActivitySite.sessionMap] = this.ListFunction(r2, _impl, FileStream.ProcessOutline(1439450) != 0, "");
                        }
                        var r3 = dict[ActivitySite.uriDisposed] as MenuService;
                        if (r3 != null)
                        {
                            dict[ActivitySite.uriDisposed] = this.ListFunction(r3, _impl, FileStream.ProcessOutline(1439454) != 0, "");
                        }
                        var r4 = dict[ActivitySite.propStoreHandle] as MenuService;
                        if (r4 != null)
                        {
                            dict[ActivitySite.propStoreHandle] = this.ListFunction(r4, _impl, FileStream.ProcessOutline(1439458) != 0, "");
                        }
                        var r5 = dict[ActivitySite.lastContainer] as MenuService;
                        if (r5 != null)
                        {
                            dict[ActivitySite.lastContainer] = this.ListFunction(r5, _impl, FileStream.ProcessOutline(1439462) != 0, "");
                        }
                        var r6 = dict[ActivitySite.queryDisposed] as MenuService;
                        if (r6 != null)
                        {
                            dict[ActivitySite.queryDisposed] = this.ListFunction(r6, _impl, FileStream.ProcessOutline(1439466) != 0, "");
                        }
                        dict.EditProcess = FileStream.ProcessOutline(1439470) != 0;
                    }
                }
                else
                {
                    // Any other key whose value has the reference tag is read and written back;
                    // other values are left untouched.
                    ServerCollection value = data[key];
                    if ((int)value.EnableMemory == FileStream.ProcessOutline(1439474))
                    {
                        value = this.ListFunction(value as MenuService, _impl, FileStream.ProcessOutline(1439478) != 0, "");
                        data[key] = value;
                    }
                }
            }

            data.EditProcess = FileStream.ProcessOutline(1439486) != 0;
            return data;
        }

        /// <summary>
        /// Prepares a copy of each listed page for separate use. Unless detach and shareEntries are
        /// both true, _entries is swapped for a table of new EditorEditor objects made from each
        /// entry, so values cached while preparing stay out of the real table; the original array
        /// is put back before returning. Each page gets merged resources from DisableDisk, five
        /// inherited keys from ToggleCommand and one from UnregisterForm. With detach, it is first
        /// replaced by BookmarkManager.DisconnectBookmark's result and its versionInitialized list
        /// is rebuilt.
        /// </summary>
        internal MethodStack[] RebuildMethod(int[] segments, bool detach, bool shareEntries)
        {
            EditorEditor[] memento = _entries;

            if (!detach || !shareEntries)
            {
                EditorEditor[] attempt = new EditorEditor[_entries.Length];
                for (int i = FileStream.ProcessOutline(1439498); i < attempt.Length; i += FileStream.ProcessOutline(1439502))
                {
                    if (_entries[i] != null)
                    {
                        attempt[i] = new EditorEditor(_entries[i]);
                    }
                }
                _entries = attempt;
            }

            MethodStack[] datum = new MethodStack[segments.Length];
            for (int i1 = FileStream.ProcessOutline(1439506); i1 < segments.Length; i1 += FileStream.ProcessOutline(1439526))
            {
                MethodStack seg = null;
                // A page index within _cache uses the collected page; otherwise, or when that slot
                // is null, CopyComponent walks the tree.
                if (segments[i1] < _cache.Count)
                {
                    seg = _cache[segments[i1]];
                }

                if (seg == null)
                {
                    seg = this.CopyComponent(segments[i1]);
                }

                this.DisableDisk(seg);

                if (detach)
                {
                    // The SearchDockingPane number is saved before DisconnectBookmark and put back
                    // on the result, so it survives the replacement.
                    long number = (seg as StoreInfo).SearchDockingPane;
                    seg = BookmarkManager.DisconnectBookmark(seg);
                    (seg as StoreInfo).SearchDockingPane = number;
                    this.HideSelection(seg, FileStream.ProcessOutline(1439510) != 0, FileStream.ProcessOutline(1439514) != 0);

                    AspectFactory lst = seg[ActivitySite.versionInitialized] as AspectFactory;
                    if (lst != null)
                    {
                        // A new AspectFactory is filled item by item, so the page no longer shares
                        // its list object with the original.
                        AspectFactory copy = new AspectFactory();
                        for (int j = FileStream.ProcessOutline(1439518); j < lst.GeneratePlugin; j += FileStream.ProcessOutline(1439522))
                        {
                            copy.DisableQueue(lst[j]);
                        }
                        seg[ActivitySite.versionInitialized] = (ServerCollection)copy;
                    }
                }

                this.ToggleCommand(seg, ActivitySite.currentCancel);
                this.ToggleCommand(seg, ActivitySite.childUserData);
                this.ToggleCommand(seg, ActivitySite.syncObjectPosition);
                this.ToggleCommand(seg, ActivitySite.currentUserData);
                this.ToggleCommand(seg, ActivitySite.reasonList);
                this.UnregisterForm(seg);

                datum[i1] = seg;
            }

			_entries = memento;

            return datum;
        }

        /// <summary>
        /// Gives page an inherited value for key when it has none. The first loop follows parent
        /// links held as MenuService references through RemoveTreeNode and stops at a parent whose
        /// entry is missing or not cached as a MethodStack. The second follows parents held as
        /// MethodStack objects, reading a referenced value through ListFunction and caching it in
        /// its entry. An AspectFactory found this way is stored on page; otherwise nothing changes.
        /// </summary>
        private void ToggleCommand(MethodStack page, ConditionCollection key)
        {
            if (page[key] == null)
            {
                AspectFactory value = null;
                if (page[ActivitySite.pathEnabled] != null)
                {
                    var parentRef = page[ActivitySite.pathEnabled] as MenuService;
                    while (parentRef != null)
                    {
                        // RemoveTreeNode is _entries itself, so during RebuildMethod this reads
                        // the temporary table.
                        EditorEditor entry = RemoveTreeNode[parentRef.ChangeFunction];
                        if (entry == null)
                        {
                            break;
                        }
                        MethodStack parent = entry.ReplaceFunction as MethodStack;
                        if (parent == null)
                        {
                            break;
                        }
                        value = parent[key] as AspectFactory;
                        if (value != null)
                        {
                            break;
                        }
                        parentRef = parent[ActivitySite.pathEnabled] as MenuService;
                    }

                    MethodStack ancestor = page[ActivitySite.pathEnabled] as MethodStack;
                    while (ancestor != null)
                    {
                        value = ancestor[key] as AspectFactory;
                        if (value == null)
                        {
                            var valueRef = ancestor[key] as MenuService;
                            if (valueRef != null)
                            {
                                EditorEditor entry = RemoveTreeNode[valueRef.ChangeFunction];
                                if (entry == null)
                                {
                                    break;
                                }
                                if (entry.ReplaceFunction == null)
                                {
                                    entry.ReplaceFunction = this.ListFunction(valueRef, _impl, FileStream.ProcessOutline(1439530) != 0, "") as AspectFactory;
                                }
                                value = entry.ReplaceFunction as AspectFactory;
                            }
                        }
                        if (value != null)
                        {
                            break;
                        }
                        ancestor = ancestor[ActivitySite.pathEnabled] as MethodStack;
                    }
                }

                if (value != null)
                {
                    page[key] = (ServerCollection)value;
                }
            }
        }

        /// <summary>
        /// Same inheritance search as ToggleCommand, fixed to the childId key and to
        /// SelectionService values.
        /// </summary>
        private void UnregisterForm(MethodStack page)
        {
            if (page[ActivitySite.childId] == null)
            {
                SelectionService value = null;
                if (page[ActivitySite.pathEnabled] != null)
                {
                    var parentRef = page[ActivitySite.pathEnabled] as MenuService;
                    while (parentRef != null)
                    {
                        EditorEditor entry = RemoveTreeNode[parentRef.ChangeFunction];
                        if (entry == null)
                        {
                            break;
                        }
                        MethodStack parent = entry.ReplaceFunction as MethodStack;
                        if (parent == null)
                        {
                            break;
                        }
                        value = parent[ActivitySite.childId] as SelectionService;
                        if (value != null)
                        {
                            break;
                        }
                        parentRef = parent[ActivitySite.pathEnabled] as MenuService;
                    }

                    MethodStack ancestor = page[ActivitySite.pathEnabled] as MethodStack;
                    while (ancestor != null)
                    {
                        value = ancestor[ActivitySite.childId] as SelectionService;
                        if (value == null)
                        {
                            var valueRef = ancestor[ActivitySite.childId] as MenuService;
                            if (valueRef != null)
                            {
                                EditorEditor entry = RemoveTreeNode[valueRef.ChangeFunction];
                                if (entry == null)
                                {
                                    break;
                                }
                                if (entry.ReplaceFunction == null)
                                {
                                    entry.ReplaceFunction = this.ListFunction(valueRef, _impl, FileStream.ProcessOutline(1439534) != 0, "");
                                }
                                value = entry.ReplaceFunction as SelectionService;
                            }
                        }
                        if (value != null)
                        {
                            break;
                        }
                        ancestor = ancestor[ActivitySite.pathEnabled] as MethodStack;
                    }
                }

                if (value != null)
                {
                    page[ActivitySite.childId] = (ServerCollection)value;
                }
            }
        }

        /// <summary>
        /// Sets page's resources dictionary under parentFont from its own value and the nearest one
        /// inherited from its parents. Both are fetched through the entry table, caching results in
        /// ReplaceFunction, and seven sub-entries of each are read by PrintNode. When both exist
        /// and are distinct objects, AssemblyList.AllocateMenu combines them; a result with a
        /// certain type tag is rebuilt as a new MethodStack from its ChangeDevice before being
        /// stored.
        /// </summary>
        private void DisableDisk(MethodStack page)
        {
            MethodStack inherited = null;
            MethodStack own;

            // Parent walk as in ToggleCommand: references through cached entries first, then
            // MethodStack parents, reading parentFont references on the way.
            if (page[ActivitySite.pathEnabled] != null)
            {
                var parentRef = page[ActivitySite.pathEnabled] as MenuService;
                while (parentRef != null)
                {
                    EditorEditor entry = RemoveTreeNode[parentRef.ChangeFunction];
                    if (entry == null)
                    {
                        break;
                    }
                    MethodStack parent = entry.ReplaceFunction as MethodStack;
                    if (parent == null)
                    {
                        break;
                    }
                    inherited = parent[ActivitySite.parentFont] as MethodStack;
                    if (inherited != null)
                    {
                        break;
                    }
                    parentRef = parent[ActivitySite.pathEnabled] as MenuService;
                }

                MethodStack ancestor = page[ActivitySite.pathEnabled] as MethodStack;
                while (ancestor != null)
                {
                    inherited = ancestor[ActivitySite.parentFont] as MethodStack;
                    if (inherited == null)
                    {
                        var valueRef = ancestor[ActivitySite.parentFont] as MenuService;
                        if (valueRef != null)
                        {
                            EditorEditor entry = RemoveTreeNode[valueRef.ChangeFunction];
                            if (entry != null)
                            {
                                if (entry.ReplaceFunction == null)
                                {
                                    entry.ReplaceFunction = this.ListFunction(valueRef, _impl, FileStream.ProcessOutline(1439538) != 0, "");
                                }
                                inherited = entry.ReplaceFunction as MethodStack;
                            }
                        }
                    }
                    if (inherited != null)
                    {
                        break;
                    }
                    ancestor = ancestor[ActivitySite.pathEnabled] as MethodStack;
                }
            }

            own = page[ActivitySite.parentFont] as MethodStack;
            if (own == null)
            {
                var ownRef = page[ActivitySite.parentFont] as MenuService;
                if (ownRef != null)
                {
                    EditorEditor entry = RemoveTreeNode[ownRef.ChangeFunction];
                    if (entry != null)
                    {
                        if (entry.ReplaceFunction == null)
                        {
                            entry.ReplaceFunction = this.ListFunction(ownRef, _impl, FileStream.ProcessOutline(1439542) != 0, "");
                        }
                        own = entry.ReplaceFunction as MethodStack;
                        // A freshly cached own dictionary has its lastNode key set to null before
                        // use.
                        if (own != null)
                        {
                            own[ActivitySite.lastNode] = (ServerCollection)null;
                        }
                    }
                }
            }

            if (own != null)
            {
                this.PrintNode(ActivitySite.addressCollection, own);
                this.PrintNode(ActivitySite.sessionMap, own);
                this.PrintNode(ActivitySite.previousTimer, own);
                this.PrintNode(ActivitySite.lastContainer, own);
                this.PrintNode(ActivitySite.propStoreHandle, own);
                this.PrintNode(ActivitySite.queryDisposed, own);
                this.PrintNode(ActivitySite.uriDisposed, own);
            }
            if (inherited != null)
            {
                this.PrintNode(ActivitySite.addressCollection, inherited);
                this.PrintNode(ActivitySite.sessionMap, inherited);
                this.PrintNode(ActivitySite.previousTimer, inherited);
                this.PrintNode(ActivitySite.lastContainer, inherited);
                this.PrintNode(ActivitySite.propStoreHandle, inherited);
                this.PrintNode(ActivitySite.queryDisposed, inherited);
                this.PrintNode(ActivitySite.uriDisposed, inherited);
            }

            if (own != null && inherited != null)
            {
                if (!object.ReferenceEquals(own, inherited))
                {
                    own = AssemblyList.AllocateMenu(own, inherited);
                }
            }
            else
            {
                own = inherited;
            }

            if (own != null)
            {
                if ((int)own.EnableMemory == FileStream.ProcessOutline(1439554))
                {
                    own = new MethodStack(own.ChangeDevice);
                }
                page[ActivitySite.parentFont] = (ServerCollection)own;
            }
        }

        /// <summary>
        /// If owner holds a reference at key, the target is read through the entry table, cached
        /// there, flagged through PrintProject when it is a MethodStack, and put in place of the
        /// reference. References without a table entry stay as they are.
        /// </summary>
        private void PrintNode(ConditionCollection key, MethodStack owner)
        {
            var reference = owner[key] as MenuService;
            if (reference != null)
            {
                EditorEditor entry = RemoveTreeNode[reference.ChangeFunction];
                if (entry != null)
                {
                    if (entry.ReplaceFunction == null)
                    {
                        entry.ReplaceFunction = this.ListFunction(reference, _impl, FileStream.ProcessOutline(1439558) != 0, "");
                    }
                    MethodStack dict = entry.ReplaceFunction as MethodStack;
                    if (dict != null)
                    {
                        dict.PrintProject = FileStream.ProcessOutline(1439562) != 0;
                    }
                    owner[key] = entry.ReplaceFunction;
                }
            }
        }

        /// <summary>
        /// Returns a new dictionary with seven keys of page idx copied over, two of them first
        /// inherited from ancestors by ToggleCommand. The copy goes through HideSelection and a
        /// second inheritance pass. Its versionInitialized list is replaced by a new AspectFactory
        /// with the same items, so the stored page and the result no longer share that list object.
        /// </summary>
        internal MethodStack OpenPartition(int idx)
        {
			if(idx < FileStream.ProcessOutline(1439566) || idx >= _count)
			{
                throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(418819));
			}

            MethodStack data = this.CopyComponent(idx);
            this.ToggleCommand(data, ActivitySite.currentCancel);
            this.ToggleCommand(data, ActivitySite.childUserData);

            MethodStack dict = new MethodStack();
            dict[ActivitySite.currentCancel] = data[ActivitySite.currentCancel];
            dict[ActivitySite.childUserData] = data[ActivitySite.childUserData];
            dict[ActivitySite.childId] = data[ActivitySite.childId];
            dict[ActivitySite.optionsEnabled] = data[ActivitySite.optionsEnabled];
            dict[ActivitySite.parentFont] = data[ActivitySite.parentFont];
            dict[ActivitySite.sessionDisposed] = data[ActivitySite.sessionDisposed];
            dict[ActivitySite.versionInitialized] = data[ActivitySite.versionInitialized];

            this.HideSelection(dict, FileStream.ProcessOutline(1439578) != 0, FileStream.ProcessOutline(1439582) != 0);
            this.ToggleCommand(dict, ActivitySite.currentCancel);
            this.ToggleCommand(dict, ActivitySite.childUserData);

            AspectFactory lst = dict[ActivitySite.versionInitialized] as AspectFactory;
            if (lst != null)
            {
                AspectFactory copy = new AspectFactory();
                for (int i = FileStream.ProcessOutline(1439586); i < lst.GeneratePlugin; i += FileStream.ProcessOutline(1439590))
                {
                    copy.DisableQueue(lst[i]);
                }
                dict[ActivitySite.versionInitialized] = (ServerCollection)copy;
            }
            return dict;
        }

        internal ClientType SortOutline
        {
            get { return _parser; }
        }

        internal LineInvoker BatchBuild
        {
            get { return _impl; }
        }

        internal string DisposeOptions
        {
            get { return _version; }
        }

        internal long RemoveReference
        {
            get { return _startOffset; }
        }

        internal bool UnregisterLine
        {
            get { return _streamSection; }
        }

        internal StreamHelper ReplaceGroup
        {
            get { return _root; }
        }

        internal MethodStack ReducePath
        {
            get { return _formatEntry; }
        }

        internal MethodStack UpdateTextFile
        {
            get { return _dialogEntry; }
        }

        internal StoreInfo ResolveGroup
        {
            get { return _clientEntry; }
        }

        /// <summary>
        /// Returns the live _entries array, not a copy; while RebuildMethod runs it is the
        /// temporary table.
        /// </summary>
        public EditorEditor[] RemoveTreeNode
        {
            get { return _entries; }
        }

        /// <summary>
        /// Returns the live _cache list that EnableCommand and ClearPage rebuild.
        /// </summary>
        public List<StoreInfo> EditProcess
        {
            get { return _cache; }
        }

        /// <summary>
        /// Writing it changes the idx bounds used by CopyComponent, DisconnectBitmap and
        /// OpenPartition.
        /// </summary>
        internal int CloneQueue
        {
            get { return _count; }
            set { _count = value; }
        }

        /// <summary>
        /// Size of the entry table; reading it before DisableQueue has sized _entries throws
        /// NullReferenceException.
        /// </summary>
        internal long GeneratePlugin
        {
            get { return _entries.Length; }
        }

        /// <summary>
        /// Loads the entry table and checks it. LoadGroup must pass the signature check,
        /// IncreaseControl must give a start offset above a constant, and SelectStore must read the
        /// section chain; then each entry of one kind must point inside _bitStream. On success
        /// _impl comes from LoadDrive when decrypt is set, or is a fresh EditorOptions. The result
        /// also requires a root reference in a fixed trailer that reads as a StoreInfo with a pages
        /// reference, which is itself read when decrypt is set.
        /// </summary>
        internal bool InsertFile(string password, bool decrypt)
        {
            bool success = FileStream.ProcessOutline(1439594) != 0;
            int headerOffset = this.LoadGroup();
            if (headerOffset >= FileStream.ProcessOutline(1439598))
            {
                _startOffset = this.IncreaseControl();
                if (_startOffset > FileStream.ProcessOutline(1439606))
                {
                    if (this.SelectStore(_dataHeader, _startOffset, headerOffset))
                    {
                        success = FileStream.ProcessOutline(1439610) != 0;
                        for (int i = FileStream.ProcessOutline(1439614); i < _entries.Length; i += FileStream.ProcessOutline(1439642))
                        {
                            if (_entries[i] != null && _entries[i].GenerateLine == FileStream.ProcessOutline(1439618))
                            {
                                // An offset below a constant, or at or past the stream length,
                                // fails the load and ends the scan.
                                if (_entries[i].AllocateStub < FileStream.ProcessOutline(1439626) || _entries[i].AllocateStub >= _bitStream.Length)
                                {
                                    success = FileStream.ProcessOutline(1439638) != 0;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            if (success)
            {
                if (decrypt)
                {
                    this.LoadDrive(password);
                }
                else
                {
                    _impl = new EditorOptions();
                }

                StoreInfo root = null;
                var rootRef = _segments[FileStream.ProcessOutline(1439646)][ActivitySite.variableCount] as MenuService;
                if (rootRef != null)
                {
                    root = this.ListFunction(rootRef, _impl, FileStream.ProcessOutline(1439650) != 0, "") as StoreInfo;
                }
                success = root != null;
                if (success)
                {
                    var pagesRef = root[ActivitySite.colorPosition] as MenuService;
                    success = pagesRef != null;
                    if (success & decrypt)
                    {
                        MethodStack pages = this.ListFunction(pagesRef, _impl, FileStream.ProcessOutline(1439654) != 0, "") as StoreInfo;
                        success = pages != null;
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Grows _entries to size slots and never shrinks it; the existing _entries.Length entries
        /// are copied into the new array. For example, 10 entries and size 25 give a 25-slot array
        /// holding the 10 copied entries and 15 empty slots, while size 8 leaves the array as is.
        /// </summary>
        private void DisableQueue(long size)
        {
            if (_entries == null)
            {
                _entries = new EditorEditor[size];
            }
            else if (size > _entries.Length)
            {
                EditorEditor[] grown = new EditorEditor[size];
                Array.Copy(_entries, FileStream.ProcessOutline(1439658), grown, FileStream.ProcessOutline(1439662), _entries.Length);
                _entries = grown;
            }
        }

        /// <summary>
        /// Reads a constant number of bytes from a constant offset into _dataHeader and searches
        /// them for the signature bytes that FileStream.GenerateLine fills. The returned position
        /// is InsertFile's headerOffset; when it passes the check, _version is parsed from bytes a
        /// constant distance past it, otherwise _version is left unchanged.
        /// </summary>
        internal int LoadGroup()
        {
            _bitStream.Seek((long)FileStream.ProcessOutline(1439666), (System.IO.SeekOrigin)FileStream.ProcessOutline(1439670));
            _bitStream.Read(_dataHeader, FileStream.ProcessOutline(1439674), FileStream.ProcessOutline(1439678));

            byte[] signature = new byte[FileStream.ProcessOutline(1439682)];
            FileStream.GenerateLine(signature, 1439686);

            int position = ActivatorScope.FindCondition(_dataHeader, FileStream.ProcessOutline(1439692), signature);
            if (position >= FileStream.ProcessOutline(1439696))
            {
                _version = ActivityToken.SaveClient.OrderClient(_dataHeader, position + FileStream.ProcessOutline(1439704), FileStream.ProcessOutline(1439708));
            }
            return position;
        }

        /// <summary>
        /// Reads the section at offset, then follows up to two offsets stored in the trailer it
        /// produced, each through SelectNested. A link not above a constant is ignored, and a
        /// failed nested read fails the whole call. The second link is also rejected when it points
        /// at offset itself or at or past the end of _bitStream.
        /// </summary>
        internal bool SelectStore(byte[] buffer, long offset, int headerOffset)
        {
            if (this.ReplaceDevice(buffer, offset, headerOffset))
            {
                // The trailer is taken a constant distance back from the end of _segments, where
                // this call's ReplaceDevice appended it.
                MethodStack trailer = _segments[_segments.Count - FileStream.ProcessOutline(1439798)];

                long previous = (long)trailer.ListEditor(DeploymentProvider.FindCondition(418880), FileStream.AllocateMenu(1439802));
                if (previous > FileStream.ProcessOutline(1439810))
                {
                    if (!this.SelectNested(buffer, offset, previous, headerOffset))
                    {
                        return FileStream.ProcessOutline(1439818) != 0;
                    }
                }

                long streamOffset = (long)trailer.ListEditor(DeploymentProvider.FindCondition(418897), FileStream.AllocateMenu(1439822));
                if (streamOffset > FileStream.ProcessOutline(1439830))
                {
                    if (streamOffset == offset || streamOffset >= _bitStream.Length)
                    {
                        return FileStream.ProcessOutline(1439842) != 0;
                    }
                    if (!this.SelectNested(buffer, offset, streamOffset, headerOffset))
                    {
                        return FileStream.ProcessOutline(1439850) != 0;
                    }
                }
                return FileStream.ProcessOutline(1439854) != 0;
            }
            else
            {
                return FileStream.ProcessOutline(1439858) != 0;
            }
        }

        /// <summary>
        /// Follows a link to target unless target equals offset or is already on the current chain,
        /// keeping offset in _pendingSections only for the duration of the nested SelectStore. For
        /// example, a section at 1000 linking to 2000, which links back to 1000: inside the call
        /// for 2000 the set holds 1000, so the link back returns false and SelectStore for 2000
        /// takes its early return.
        /// </summary>
        private bool SelectNested(byte[] buffer, long offset, long target, int headerOffset)
        {
            if (target == offset || _pendingSections.Contains(target))
            {
                return false;
            }
            _pendingSections.Add(offset);
            try
            {
                return this.SelectStore(buffer, target, headerOffset);
            }
            finally
            {
                _pendingSections.Remove(offset);
            }
        }

        /// <summary>
        /// Reads one section at offset, choosing the reader from its first byte after skipping
        /// bytes that ActivatorScope.DetachSolution accepts: one byte value goes to SaveToolbox, a
        /// byte range to JoinDialog. Failed reads are retried a constant number of times, each time
        /// headerOffset bytes further on, with shift set to headerOffset; offset 5000 and
        /// headerOffset 12, for example, retry at 5012 and add 12 to the offsets read. A
        /// headerOffset equal to a constant stops after the first try.
        /// </summary>
        internal bool ReplaceDevice(byte[] buffer, long offset, int headerOffset)
        {
            bool success = FileStream.ProcessOutline(1439862) != 0;
            int shift = FileStream.ProcessOutline(1439866);
            int attempt = FileStream.ProcessOutline(1439870);
            while (attempt < FileStream.ProcessOutline(1439942))
            {
                _bitStream.Seek(offset, (System.IO.SeekOrigin)FileStream.ProcessOutline(1439874));
                int c = _bitStream.ReadByte();
                while (ActivatorScope.DetachSolution(c))
                {
                    c = _bitStream.ReadByte();
                }
                // After the byte check the stream is sought again with constant arguments before
                // the chosen reader starts.
                _bitStream.Seek((long)FileStream.ProcessOutline(1439878), (System.IO.SeekOrigin)FileStream.ProcessOutline(1439882));

                if (c == FileStream.ProcessOutline(1439886))
                {
                    if (!_sectionFound)
                    {
                        _sectionFound = FileStream.ProcessOutline(1439894) != 0;
                        _streamSection = FileStream.ProcessOutline(1439898) != 0;
                    }
                    success = this.SaveToolbox(buffer, shift);
                }
                else if (c >= FileStream.ProcessOutline(1439902) && c <= FileStream.ProcessOutline(1439906))
                {
                    if (!_sectionFound)
                    {
                        _sectionFound = FileStream.ProcessOutline(1439922) != 0;
                        _streamSection = FileStream.ProcessOutline(1439926) != 0;
                    }
                    success = this.JoinDialog(buffer, shift);
                }

                if (success || headerOffset == FileStream.ProcessOutline(1439930))
                {
                    break;
                }
                attempt += FileStream.ProcessOutline(1439938);
                offset += headerOffset;
                shift = headerOffset;
            }
            return success;
        }

        /// <summary>
        /// Reads a table-form section: a leading token of one type, then subsections each made of a
        /// first number and a count followed by count rows of offset, generation and a kind byte,
        /// until the next byte falls outside a constant range. Two more tokens of constant types
        /// and a trailer dictionary follow, and the trailer's JoinVector copy is appended to
        /// _segments. A token of the wrong type fails the section.
        /// </summary>
        private bool SaveToolbox(byte[] buffer, int shift)
        {
            StreamLoader tokenType;
            int length = _parser.AllocateStub.DisableVector(buffer, out tokenType);
            if ((int)tokenType != FileStream.ProcessOutline(1439946))
            {
                return FileStream.ProcessOutline(1439954) != 0;
            }

            while (true)
            {
                _parser.AllocateStub.AllocateStub();
                int next = _bitStream.Peek();
                if (next < FileStream.ProcessOutline(1439958) || next > FileStream.ProcessOutline(1439962))
                {
                    break;
                }

                length = _parser.AllocateStub.DisableVector(buffer, out tokenType);
                if ((uint)tokenType > (uint)FileStream.ProcessOutline(1439970))
                {
                    return FileStream.ProcessOutline(1439974) != 0;
                }
                // MethodLayout.ReplaceFunction converts the length bytes of the token left in
                // buffer into the number.
                int first = (int)MethodLayout.ReplaceFunction(buffer, FileStream.ProcessOutline(1439978), length);

                length = _parser.AllocateStub.DisableVector(buffer, out tokenType);
                if ((uint)tokenType > (uint)FileStream.ProcessOutline(1439982))
                {
                    return FileStream.ProcessOutline(1439986) != 0;
                }
                int count = (int)MethodLayout.ReplaceFunction(buffer, FileStream.ProcessOutline(1439990), length);

                // The sum is computed as long, so a large first plus count does not wrap: first
                // 2,000,000,000 and count 500,000,000 give 2,500,000,000, which is then compared
                // with the stream length instead of turning negative.
                if (first < 0 || count < 0 || (long)first + count > _bitStream.Length)
                {
                    return false;
                }

                this.DisableQueue(first + count);

                for (int number = first; number < first + count; number += FileStream.ProcessOutline(1440042))
                {
                    length = _parser.AllocateStub.DisableVector(buffer, out tokenType);
                    if ((uint)tokenType > (uint)FileStream.ProcessOutline(1439994))
                    {
                        return FileStream.ProcessOutline(1439998) != 0;
                    }
                    long offset = (long)MethodLayout.ReplaceFunction(buffer, FileStream.ProcessOutline(1440002), length);

                    length = _parser.AllocateStub.DisableVector(buffer, out tokenType);
                    if ((uint)tokenType > (uint)FileStream.ProcessOutline(1440006))
                    {
                        return FileStream.ProcessOutline(1440010) != 0;
                    }
                    int generation = (int)MethodLayout.ReplaceFunction(buffer, FileStream.ProcessOutline(1440014), length);

                    _parser.AllocateStub.DisableVector(buffer, out tokenType);
                    // The kind is the byte at a constant position of buffer after the third token
                    // of the row.
                    char kind = (char)buffer[FileStream.ProcessOutline(1440018)];

                    // One specific row, with offset 0 and constant generation, kind and number,
                    // moves number to another constant; since number is the loop variable, the
                    // rest of the subsection continues from there.
                    if (offset == 0L && generation == FileStream.ProcessOutline(1440022) && kind == FileStream.ProcessOutline(1440026) && number == FileStream.ProcessOutline(1440030))
                    {
                        number = FileStream.ProcessOutline(1440038);
                    }
                    // Rows only fill empty slots; because SelectStore reads a section before the
                    // ones it links to, the values from the section read first are kept.
                    if (_entries[number] == null)
                    {
                        // shift adds the displacement found by ReplaceDevice's retries to each
                        // offset.
                        _entries[number] = new EditorEditor(offset + shift, generation, kind);
                    }
                }
            }

            _parser.AllocateStub.DisableVector(buffer, out tokenType);
            if ((int)tokenType != FileStream.ProcessOutline(1440050))
            {
                return FileStream.ProcessOutline(1440058) != 0;
            }

            _parser.AllocateStub.DisableVector(buffer, out tokenType);
            if ((int)tokenType != FileStream.ProcessOutline(1440062))
            {
                return FileStream.ProcessOutline(1440070) != 0;
            }

            MethodStack trailer = _parser.ReplaceFunction(buffer, FileStream.ProcessOutline(1440074), FileStream.ProcessOutline(1440078));
            if (trailer == null)
            {
                return FileStream.ProcessOutline(1440082) != 0;
            }

            BookmarkStack copy = trailer.JoinVector();
            _segments.Add(copy);
            return FileStream.ProcessOutline(1440086) != 0;
        }

        /// <summary>
        /// Reads a stream-form section as one BookmarkStack at the current position and appends it
        /// to _segments. _entries is sized from its size key, and grown further when the object's
        /// own InsertActivity number would not fit, before BuildDialog decodes its rows.
        /// </summary>
        internal bool JoinDialog(byte[] buffer, int shift)
        {
            bool success = FileStream.ProcessOutline(1440090) != 0;
            BookmarkStack stream = _parser.DisableVector(buffer, FileStream.ProcessOutline(1440094) != 0, "") as BookmarkStack;
            if (stream != null)
            {
                _segments.Add(stream);
                int size = stream.PublishAddin(DeploymentProvider.FindCondition(24993), FileStream.ProcessOutline(1440098));
                this.DisableQueue(size);
                if (stream.InsertActivity >= _entries.Length)
                {
                    this.DisableQueue(stream.InsertActivity + FileStream.ProcessOutline(1440106));
                }
                success = this.BuildDialog(stream, size, shift);
            }
            return success;
        }

        /// <summary>
        /// Decodes the stream's rows using the three field widths from its widths list. Without an
        /// index list, the rows cover numbers from a constant start for size entries; with one,
        /// each pair of items gives a first number and a count. The returned value is that of the
        /// last ConnectView call.
        /// </summary>
        internal bool BuildDialog(BookmarkStack stream, int size, int shift)
        {
            bool success = FileStream.ProcessOutline(1440110) != 0;
            AspectFactory widths = stream[DeploymentProvider.FindCondition(14969)] as AspectFactory;
            if (widths != null)
            {
                int typeWidth = widths.ListFunction(FileStream.ProcessOutline(1440114));
                int offsetWidth = widths.ListFunction(FileStream.ProcessOutline(1440118));
                int generationWidth = widths.ListFunction(FileStream.ProcessOutline(1440122));
                DiskContext data = stream.InsertLine as DiskContext;

                AspectFactory index = stream[DeploymentProvider.FindCondition(418908)] as AspectFactory;
                if (index == null)
                {
                    success = this.ConnectView(data, FileStream.ProcessOutline(1440126), size, typeWidth, offsetWidth, generationWidth, shift);
                }
                else
                {
                    for (int i = FileStream.ProcessOutline(1440130); i < index.GeneratePlugin; i += FileStream.ProcessOutline(1440138))
                    {
                        int first = index.ListFunction(i);
                        int count = index.ListFunction(i + FileStream.ProcessOutline(1440134));
                        success = this.ConnectView(data, first, count, typeWidth, offsetWidth, generationWidth, shift);
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Decodes count fixed-width rows from data into _entries, starting at number first. Each
        /// field is built by shifting the running value left by a constant and adding the next
        /// byte, so earlier bytes weigh more. A zero width uses a constant default for that field,
        /// the type value maps to one of four kind chars, and only one kind has shift added to its
        /// position. Slots already filled are skipped, but their bytes are still consumed.
        /// </summary>
        internal bool ConnectView(DiskContext data, int first, int count, int typeWidth, int offsetWidth, int generationWidth, int shift)
        {
            // Comparing first with Length minus count avoids computing first plus count: with 100
            // slots, first 95 and count 10 give 95 > 90, and the range is rejected.
            if (first < 0 || count < 0 || first > _entries.Length - count)
            {
                return false;
            }

            int type = FileStream.ProcessOutline(1440142);
            int field2 = FileStream.ProcessOutline(1440146);
            int field3 = FileStream.ProcessOutline(1440150);
            for (int number = first; number < first + count; number += FileStream.ProcessOutline(1440234))
            {
                int zero = FileStream.ProcessOutline(1440154);
                field3 = zero;
                field2 = zero;
                type = zero;

                for (int j = FileStream.ProcessOutline(1440158); j < typeWidth; j += FileStream.ProcessOutline(1440166))
                {
                    type = (type << FileStream.ProcessOutline(1440162)) + data.ReadByte();
                }
                for (int j = FileStream.ProcessOutline(1440170); j < offsetWidth; j += FileStream.ProcessOutline(1440178))
                {
                    field2 = (field2 << FileStream.ProcessOutline(1440174)) + data.ReadByte();
                }
                for (int j = FileStream.ProcessOutline(1440182); j < generationWidth; j += FileStream.ProcessOutline(1440190))
                {
                    field3 = (field3 << FileStream.ProcessOutline(1440186)) + data.ReadByte();
                }

                if (_entries[number] == null)
                {
                    int typeValue = typeWidth != 0 ? type : FileStream.ProcessOutline(1440194);
                    // Type 0 and two other constant type values pick three kind chars; any other
                    // value picks a fourth.
                    char kind = (char)(typeValue == 0 ? FileStream.ProcessOutline(1440218) :
                        typeValue == FileStream.ProcessOutline(1440198) ? FileStream.ProcessOutline(1440214) :
                        typeValue == FileStream.ProcessOutline(1440202) ? FileStream.ProcessOutline(1440210) :
                        FileStream.ProcessOutline(1440206));
                    long position = offsetWidth != 0 ? field2 : FileStream.ProcessOutline(1440222);
                    if (kind == FileStream.ProcessOutline(1440226))
                    {
                        position += shift;
                    }
                    int generation = generationWidth != 0 ? field3 : FileStream.ProcessOutline(1440230);
                    _entries[number] = new EditorEditor(position, generation, kind);
                }
            }
            return FileStream.ProcessOutline(1440238) != 0;
        }

        /// <summary>
        /// Unpacks a container stream. Its header holds count pairs of entry number and relative
        /// offset, read with a separate ClientType over the container data. Each value is parsed at
        /// first plus its offset and stored in entry number only when that entry has the kind
        /// checked here and names this container through AllocateStub. Numbers outside the table
        /// throw TemplateOptions, and tokens of the wrong type leave the pair's number or offset at
        /// 0.
        /// </summary>
        private void ClearOptions(BookmarkStack stream, int index)
        {
            int count = stream.PublishAddin(DeploymentProvider.FindCondition(16822), FileStream.ProcessOutline(1440290));
            int first = stream.PublishAddin(DeploymentProvider.FindCondition(418934), FileStream.ProcessOutline(1440294));
            int[] numbers = new int[count];
            int[] offsets = new int[count];
            DiskContext data = stream.InsertLine as DiskContext;
            ClientType parser = new ClientType(data);
            StreamLoader tokenType;

            for (int i = FileStream.ProcessOutline(1440302); i < count; i += FileStream.ProcessOutline(1440322))
            {
                // Both numbers are parsed into the shared _dataHeader, so each value must be taken
                // before the next DisableVector call.
                int length = parser.AllocateStub.DisableVector(_dataHeader, out tokenType);
                if ((int)tokenType == FileStream.ProcessOutline(1440306))
                {
                    numbers[i] = (int)MethodLayout.ReplaceFunction(_dataHeader, FileStream.ProcessOutline(1440310), length);
                }
                length = parser.AllocateStub.DisableVector(_dataHeader, out tokenType);
                if ((int)tokenType == FileStream.ProcessOutline(1440314))
                {
                    offsets[i] = (int)MethodLayout.ReplaceFunction(_dataHeader, FileStream.ProcessOutline(1440318), length);
                }
            }

            for (int i = FileStream.ProcessOutline(1440326); i < count; i += FileStream.ProcessOutline(1440358))
            {
                if (numbers[i] < FileStream.ProcessOutline(1440330) || numbers[i] >= _entries.Length)
                {
                    throw new TemplateOptions(string.Format(DeploymentProvider.FindCondition(418947), numbers[i], _entries.Length - FileStream.ProcessOutline(1440342)));
                }
                data.Seek((long)(first + offsets[i]), (System.IO.SeekOrigin)FileStream.ProcessOutline(1440346));
                ServerCollection value = parser.AddPage(_dataHeader, numbers[i]);
                if (_entries[numbers[i]].GenerateLine == FileStream.ProcessOutline(1440350) && _entries[numbers[i]].AllocateStub == stream.InsertActivity)
                {
                    _entries[numbers[i]].ReplaceFunction = value;
                }
            }
        }

        /// <summary>
        /// Reads every reference reachable from the cached entry values: dictionaries with a tag in
        /// a constant range are walked by DetachBookmark, lists with another tag by DeployFile. It
        /// then walks the _cache pages whose SearchDockingPane equals a constant.
        /// </summary>
        internal void OrderAssembly()
        {
            for (int i = FileStream.ProcessOutline(1440362); i < _entries.Length; i += FileStream.ProcessOutline(1440382))
            {
                if (_entries[i] != null && _entries[i].ReplaceFunction != null)
                {
                    AspectInfo type = _entries[i].ReplaceFunction.EnableMemory;
                    // The unsigned subtraction tests a range with one comparison, because tags
                    // below the lower bound wrap to large values and fail.
                    if ((uint)((int)type - FileStream.ProcessOutline(1440370)) <= (uint)FileStream.ProcessOutline(1440374))
                    {
                        this.DetachBookmark(_entries[i].ReplaceFunction as MethodStack);
                    }
                    else if ((int)type == FileStream.ProcessOutline(1440378))
                    {
                        this.DeployFile(_entries[i].ReplaceFunction as AspectFactory);
                    }
                }
            }

            for (int i = FileStream.ProcessOutline(1440386); i < _cache.Count; i += FileStream.ProcessOutline(1440394))
            {
                if (_cache[i].SearchDockingPane == FileStream.ProcessOutline(1440390))
                {
                    this.DetachBookmark(_cache[i]);
                }
            }
        }

        /// <summary>
        /// Replaces each MenuService value in dict with ListFunction's result, or with
        /// ProcessFactory.ResolveBookmark when that is null, and recurses into nested dictionaries
        /// and lists.
        /// </summary>
        private void DetachBookmark(MethodStack dict)
        {
            string[] keys = dict.ListClient;
            for (int i = FileStream.ProcessOutline(1440398); i < keys.Length; i += FileStream.ProcessOutline(1440406))
            {
                string key = keys[i];
                switch (dict[key].EnableMemory)
                {
                    case AspectInfo.wrapperSet:
                        ServerCollection value = this.ListFunction(dict[key] as MenuService, _impl, FileStream.ProcessOutline(1440402) != 0, "");
                        if (value == null)
                        {
                            value = ProcessFactory.ResolveBookmark;
                        }
                        dict[key] = value;
                        break;
                    case AspectInfo.idInstance:
                        this.DetachBookmark(dict[key] as MethodStack);
                        break;
                    case AspectInfo.currentCategory:
                        this.DeployFile(dict[key] as AspectFactory);
                        break;
                }
            }
        }

        /// <summary>
        /// List counterpart of DetachBookmark, with the same three cases for each item.
        /// </summary>
        private void DeployFile(AspectFactory lst)
        {
            for (int i = FileStream.ProcessOutline(1440410); i < lst.GeneratePlugin; i += FileStream.ProcessOutline(1440418))
            {
                switch (lst[i].EnableMemory)
                {
                    case AspectInfo.wrapperSet:
                        ServerCollection value = this.ListFunction(lst[i] as MenuService, _impl, FileStream.ProcessOutline(1440414) != 0, "");
                        if (value == null)
                        {
                            value = ProcessFactory.ResolveBookmark;
                        }
                        lst[i] = value;
                        break;
                    case AspectInfo.idInstance:
                        this.DetachBookmark(lst[i] as MethodStack);
                        break;
                    case AspectInfo.currentCategory:
                        this.DeployFile(lst[i] as AspectFactory);
                        break;
                }
            }
        }

        /// <summary>
        /// Position of number in _offsets, that is the page index for a SearchDockingPane number,
        /// or -1, as List.IndexOf returns, when it is absent.
        /// </summary>
        internal int CloseCondition(long number)
        {
            return _offsets.IndexOf(number);
        }

        /// <summary>
        /// Finds page idx by walking the pages node under _root with a running counter. Throws
        /// ArgumentOutOfRangeException when idx is outside the range bounded by _count, and returns
        /// null when no page is found.
        /// </summary>
        internal MethodStack CopyComponent(int idx)
        {
			if(idx < FileStream.ProcessOutline(1440422) || idx >= _count)
			{
                throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(418819));
			}

            MethodStack pages = _root[ActivitySite.colorPosition] as MethodStack;
            int counter = FileStream.ProcessOutline(1440434);
            MethodStack data = this.CopyComponent(pages, idx, ref counter);
            return data;
        }

        /// <summary>
        /// Recursive search in which counter is the index of the first page under node. A node is
        /// returned when it is a leaf, judged by one type string or a missing child list, and
        /// counter equals idx. Otherwise the node's count key tells whether idx lies in its range:
        /// if so its children are searched in order, if not counter jumps by count. With idx 7 and
        /// two subtrees counting 5 and 4 from counter 0, the first is skipped with counter 5 and
        /// the second covers 5 to 8.
        /// </summary>
        private MethodStack CopyComponent(MethodStack node, int idx, ref int counter)
        {
            if ((node.ClearProject(DeploymentProvider.FindCondition(25387), "") == DeploymentProvider.FindCondition(419018) || node[ActivitySite.generatorPosition] == null) &&
                idx == counter)
            {
                return node;
            }
            else
            {
                int count = node.PublishAddin(DeploymentProvider.FindCondition(2446), FileStream.ProcessOutline(1440442));
                if (idx >= counter && idx < counter + count)
                {
                    AspectFactory kids = node[ActivitySite.generatorPosition] as AspectFactory;
                    if (kids == null)
                    {
                        var point = node[ActivitySite.generatorPosition] as MenuService;
                        if (point != null)
                        {
                            kids = this.ListFunction(point, _impl, FileStream.ProcessOutline(1440450) != 0, "") as AspectFactory;
                        }
                    }
                    if (kids == null)
                    {
                        return null;
                    }

                    MethodStack child = null;
                    for (int i = FileStream.ProcessOutline(1440454); i < kids.GeneratePlugin; i += FileStream.ProcessOutline(1440462))
                    {
                        child = kids[i] as MethodStack;
                        if (child == null)
                        {
                            var point = kids[i] as MenuService;
                            if (point != null)
                            {
                                child = this.ListFunction(point, _impl, FileStream.ProcessOutline(1440458) != 0, "") as MethodStack;
                            }
                        }
                        // counter is passed by ref, so each skipped child subtree advances it for
                        // the next sibling.
                        child = this.CopyComponent(child, idx, ref counter);
                        if (child != null)
                        {
                            return child;
                        }
                    }
                }
                else
                {
                    counter = counter + count;
                }
                return null;
            }
        }

        /// <summary>
        /// Rebuilds the entry table by scanning tokens from position, without following section
        /// links. After an optional signature, it records an entry for each token of one type that
        /// follows number tokens, and builds trailer dictionaries from the values it finds. It then
        /// sizes _entries to the highest number seen, fills it, decodes any stream-form trailers,
        /// and sets one constant entry to constant values.
        /// </summary>
        internal bool InsertPath(long position)
        {
            _bitStream.Position = position;
            long start = _bitStream.Position;
            _bitStream.Read(_dataHeader, FileStream.ProcessOutline(1440582), FileStream.ProcessOutline(1440586));
            _bitStream.Position = start;

            byte[] signature = new byte[FileStream.ProcessOutline(1440590)];
            FileStream.GenerateLine(signature, 1440594);

            // When the signature occurs in the bytes read, scanning starts a constant distance
            // past it; otherwise it starts at position.
            int found = ActivatorScope.FindCondition(_dataHeader, FileStream.ProcessOutline(1440600), signature);
            if (found >= FileStream.ProcessOutline(1440604))
            {
                _bitStream.Position = start + found + FileStream.ProcessOutline(1440612);
            }

            ServerCollection userDataValue = null;
            ServerCollection urlValue = null;
            ServerCollection variableValue = null;
            ServerCollection handlerValue = null;
            ServerCollection filterValue = null;
            long tokenStart = FileStream.ProcessOutline(1440616);
            long number = FileStream.ProcessOutline(1440620);
            long highest = FileStream.ProcessOutline(1440624);
            long generation = FileStream.ProcessOutline(1440628);
            long offset = FileStream.ProcessOutline(1440632);
            long lastOffset = FileStream.ProcessOutline(1440636);
            List<long[]> records = new List<long[]>();
            int length = FileStream.ProcessOutline(1440640);

            while (true)
            {
                tokenStart = _bitStream.Position;
                StreamLoader tokenType;
                length = _parser.AllocateStub.DisableVector(_dataHeader, out tokenType);

                // Number tokens are kept as a sliding pair: generation holds the last value and
                // number the one before, with their start positions in lastOffset and offset. For
                // tokens at 100 and 103 with values 12 and 0, a following token of the record type
                // produces number 12, generation 0, offset 100.
                if ((int)tokenType == FileStream.ProcessOutline(1440644))
                {
                    offset = lastOffset;
                    number = generation;
                    lastOffset = tokenStart;
                    generation = (int)MethodLayout.ReplaceFunction(_dataHeader, FileStream.ProcessOutline(1440648), length);
                }

                if ((int)tokenType == FileStream.ProcessOutline(1440652))
                {
                    long[] record = new long[FileStream.ProcessOutline(1440656)];
                    record[FileStream.ProcessOutline(1440660)] = number;
                    record[FileStream.ProcessOutline(1440664)] = generation;
                    record[FileStream.ProcessOutline(1440668)] = offset;
                    records.Add(record);
                    if (number > highest)
                    {
                        highest = number;
                    }

                    // ShowMethod parses the object after the record token, with the running values
                    // passed by ref. An object whose lastNode string matches one constant
                    // contributes its five keys, and a BookmarkStack trailer sized highest plus a
                    // constant is inserted into _segments at a constant index.
                    MethodStack obj = this.ShowMethod(ref userDataValue, ref urlValue);
                    if (obj != null)
                    {
                        string type = obj.ClearProject(ActivitySite.lastNode, "");
                        if (type == DeploymentProvider.FindCondition(419042))
                        {
                            if (obj[ActivitySite.userDataHeader] != null)
                            {
                                userDataValue = obj[ActivitySite.userDataHeader];
                            }
                            if (obj[ActivitySite.urlDisposed] != null)
                            {
                                urlValue = obj[ActivitySite.urlDisposed];
                            }
                            if (obj[ActivitySite.variableCount] != null)
                            {
                                variableValue = obj[ActivitySite.variableCount];
                            }
                            if (obj[ActivitySite.handlerEnabled] != null)
                            {
                                handlerValue = obj[ActivitySite.handlerEnabled];
                            }
                            if (obj[ActivitySite.filterList] != null)
                            {
                                filterValue = obj[ActivitySite.filterList];
                            }

                            BookmarkStack trailer = new BookmarkStack(obj.ChangeDevice);
                            trailer[ActivitySite.categoryMap] = (ServerCollection)new SelectionService((double)(highest + FileStream.ProcessOutline(1440672)));
                            BookmarkStack source = obj as BookmarkStack;
                            if (source != null)
                            {
                                trailer.DisposeProcess = source.DisposeProcess;
                            }
                            trailer[ActivitySite.variableCount] = variableValue;
                            trailer[ActivitySite.userDataHeader] = userDataValue;
                            trailer[ActivitySite.handlerEnabled] = handlerValue;
                            trailer[ActivitySite.filterList] = filterValue;
                            trailer[ActivitySite.urlDisposed] = urlValue;
                            _segments.Insert(FileStream.ProcessOutline(1440676), trailer);
                        }
                    }
                }

                // A token of this type starts a dictionary parsed by _parser.ReplaceFunction; its
                // five keys update the running values, and a plain MethodStack trailer is inserted
                // the same way.
                if ((int)tokenType == FileStream.ProcessOutline(1440680))
                {
                    MethodStack dict = _parser.ReplaceFunction(_dataHeader, FileStream.ProcessOutline(1440684), FileStream.ProcessOutline(1440688));
                    if (dict[ActivitySite.userDataHeader] != null)
                    {
                        userDataValue = dict[ActivitySite.userDataHeader];
                    }
                    if (dict[ActivitySite.urlDisposed] != null)
                    {
                        urlValue = dict[ActivitySite.urlDisposed];
                    }
                    if (dict[ActivitySite.variableCount] != null)
                    {
                        variableValue = dict[ActivitySite.variableCount];
                    }
                    if (dict[ActivitySite.handlerEnabled] != null)
                    {
                        handlerValue = dict[ActivitySite.handlerEnabled];
                    }
                    if (dict[ActivitySite.filterList] != null)
                    {
                        filterValue = dict[ActivitySite.filterList];
                    }

                    MethodStack trailer = new MethodStack();
                    trailer[ActivitySite.categoryMap] = (ServerCollection)new SelectionService((double)(highest + FileStream.ProcessOutline(1440692)));
                    trailer[ActivitySite.variableCount] = variableValue;
                    trailer[ActivitySite.userDataHeader] = userDataValue;
                    trailer[ActivitySite.handlerEnabled] = handlerValue;
                    trailer[ActivitySite.filterList] = filterValue;
                    trailer[ActivitySite.urlDisposed] = urlValue;
                    _segments.Insert(FileStream.ProcessOutline(1440696), trailer);
                }

                // For this token type, one more byte is consumed from _bitStream.
                if ((int)tokenType == FileStream.ProcessOutline(1440700))
                {
                    _bitStream.ReadByte();
                }

                if ((int)tokenType == FileStream.ProcessOutline(1440704))
                {
                    break;
                }
            }

            // Record entries get the kind given by a constant and overwrite any slot, unlike the
            // section readers, so the last record for a number wins.
            this.DisableQueue(highest + FileStream.ProcessOutline(1440712));
            for (int i = FileStream.ProcessOutline(1440716); i < records.Count; i += FileStream.ProcessOutline(1440736))
            {
                long[] record = records[i];
                number = record[FileStream.ProcessOutline(1440720)];
                generation = record[FileStream.ProcessOutline(1440724)];
                offset = record[FileStream.ProcessOutline(1440728)];
                _entries[number] = new EditorEditor(offset, (int)generation, (char)FileStream.ProcessOutline(1440732));
            }

            // Stream-form trailers then add their rows through BuildDialog with a constant shift;
            // these fill only slots that the records left empty.
            for (int i = FileStream.ProcessOutline(1440740); i < _segments.Count; i += FileStream.ProcessOutline(1440752))
            {
                BookmarkStack stream = _segments[i] as BookmarkStack;
                if (stream != null)
                {
                    int size = stream.PublishAddin(DeploymentProvider.FindCondition(24993), FileStream.ProcessOutline(1440744));
                    this.BuildDialog(stream, size, FileStream.ProcessOutline(1440748));
                }
            }

            _entries[FileStream.ProcessOutline(1440756)] = new EditorEditor((long)FileStream.ProcessOutline(1440760), FileStream.ProcessOutline(1440764), (char)FileStream.ProcessOutline(1440768));
            return FileStream.ProcessOutline(1440772) != 0;
        }

        /// <summary>
        /// Sets _root from the entry named by variableCount in a fixed trailer, using that entry's
        /// cached ReplaceFunction directly without ListFunction. The value must therefore be filled
        /// already, for example by CheckMenuItem or QuoteServer.
        /// </summary>
        internal void ChangeDevice()
        {
            MethodStack trailer = _segments[FileStream.ProcessOutline(1440949)];
            var rootRef = trailer[ActivitySite.variableCount] as MenuService;
            if (rootRef != null)
            {
                EditorEditor entry = RemoveTreeNode[rootRef.ChangeFunction];
                _root = new StreamHelper(entry.ReplaceFunction as MethodStack);
            }
        }

	}
}
