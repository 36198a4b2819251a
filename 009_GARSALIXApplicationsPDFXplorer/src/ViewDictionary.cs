/*
 * Decodes three kinds of input-substitution rules from a stream and applies them to ushort
 * sequences. ViewDictionary.UpdateXmlFile peeks a leading type tag and hands the record to one of
 * three readers: 0 StoreContext, 1 AssemblyContext, 2 ReferenceConverter. It then stores the
 * shared CommandSet on the result. Each ResolveActivity walks the input and tests the context
 * before and after each position. Where a rule matches, it emits values mapped through
 * StreamProvider entries in InsertPartition.PrintMemory.RemoveSelection; other inputs pass through
 * unchanged. Because only UpdateXmlFile sets InsertPartition, a searcher built by a subclass
 * reader alone has none for ResolveActivity to use.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System.IO;

    /// <summary>
    /// Base class for lookup and output searcher
    /// </summary>
    internal class ViewDictionary : ImageDesigner
    {
        /// <summary>
        /// The record's type tag: each subclass reader reads it as its first ushort, and
        /// UpdateXmlFile sets it again afterwards.
        /// </summary>
        protected ushort lastWindow;

        public ViewDictionary()
        { }

        internal ushort OrderControl
        {
            get
            {
                return this.lastWindow;
            }

            set
            {
                this.lastWindow = value;
            }
        }

        private CommandSet generatorInstance;

        /// <summary>
        /// Gives ResolveActivity its output mappers via PrintMemory.RemoveSelection; set only by
        /// UpdateXmlFile.
        /// </summary>
        protected CommandSet InsertPartition
        {
            get
            {
                return this.generatorInstance;
            }

            set
            {
                this.generatorInstance = value;
            }
        }

        /// <summary>
        /// Deserialization Method
        /// </summary>
        internal static ViewDictionary UpdateXmlFile(System.IO.Stream keywordsID, CommandSet windowAvailable)
        {
            // The subclass readers expect the stream at the record start, so this position is kept
            // to rewind to.
            long l_pos = keywordsID.Position;

            ViewDictionary l_searcher = null;
            bool l_error = false;
            // The tag is read only to choose the reader; a failed read leaves l_searcher null and
            // the method returns null.
            ushort l_type = ViewFactory.AllocateOptions(keywordsID, ref l_error);
            if (!l_error)
            {
                // Rewinding lets the chosen reader parse the whole record, tag included, from its
                // own start.
                long l_res = keywordsID.Seek(l_pos, SeekOrigin.Begin);
                // Any tag other than 0, 1 or 2 matches no case and yields null.
                switch (l_type)
                {
                    case 0: l_searcher = StoreContext.SortToolbox(keywordsID); break;
                    case 1: l_searcher = AssemblyContext.NavigateView(keywordsID); break;
                    case 2: l_searcher = ReferenceConverter.ExitImage(keywordsID); break;
                }
            }

            // The CommandSet must be attached here, since ResolveActivity dereferences
            // InsertPartition whenever a rule matches.
            if (l_searcher != null)
            {
                l_searcher.generatorInstance = windowAvailable;
                l_searcher.lastWindow = l_type;
            }

            return l_searcher;
        }
        /// <summary>
        /// The base record carries no rules, so it returns null rather than a copy of the input.
        /// </summary>
        internal override ushort[] ResolveActivity(params ushort[] keywordsID)
        {
            return null;
        }
        /// <summary>
        /// The label comes from LineManager.ExtractControl with a fixed key, as in each subclass.
        /// </summary>
        public override string ToString()
        {
            return LineManager.ExtractControl(494587);
        }
    }

    /// <summary>
    /// Lookup object containing a list of input characters
    /// </summary>
    internal class StoreContext : ViewDictionary
    {
        /// <summary>
        /// Container event
        /// </summary>
        private BuilderDesigner filterAvailable;

        internal StoreContext()
        { }

        /// <summary>
        /// Maps an input value to a group index through SearchTreeNode; that index selects the rule
        /// list in PrintTreeNode.
        /// </summary>
        internal BuilderDesigner EnableEditor
        {
            get
            {
                return this.filterAvailable;
            }
        }

        /// <summary>
        /// Output event.
        /// </summary>
        private BuilderFactory[][] parentManager;

        /// <summary>
        /// One rule list per group index; a group whose offset was 0 in the stream has a null list
        /// and is skipped during matching.
        /// </summary>
        internal BuilderFactory[][] PrintTreeNode
        {
            get
            {
                return this.parentManager;
            }
        }



        /// <summary>
        /// Deserialization Method
        /// </summary>
        internal static StoreContext SortToolbox(System.IO.Stream keywordsID)
        {
            // Header layout: tag, designer offset, group count, then one offset per group, all
            // relative to this start.
            long l_pos = keywordsID.Position;
            StoreContext l_searcher = new StoreContext();
            l_searcher.lastWindow = ViewFactory.AllocateOptions(keywordsID, ref l_searcher.logToken);
            ushort l_container_offset = ViewFactory.AllocateOptions(keywordsID, ref l_searcher.logToken);
            ushort l_size = ViewFactory.AllocateOptions(keywordsID, ref l_searcher.logToken);
            ushort[] l_res1_offsets = new ushort[l_size];
            ViewFactory.HideRegistry(keywordsID, l_res1_offsets, ref l_searcher.logToken);

            // An offset of 0 leaves the designer null.
            if (l_container_offset > 0)
            {
                long l_res = keywordsID.Seek(l_pos + l_container_offset, SeekOrigin.Begin);
                l_searcher.filterAvailable = BuilderDesigner.UpdateXmlFile(keywordsID);
            }

            // The outer array always has one slot per group, even for groups with no list.
            l_searcher.parentManager = new BuilderFactory[l_size][];
            for (int i = 0; i < l_size; i++)
            {
                if (l_res1_offsets[i] > 0)
                {
                    // Each group list starts with its own count and rule offsets, and those
                    // offsets are relative to the list start, not the record start.
                    long l_res_pos = keywordsID.Seek(l_pos + l_res1_offsets[i], SeekOrigin.Begin);

                    ushort l_size2 = ViewFactory.AllocateOptions(keywordsID, ref l_searcher.logToken);
                    ushort[] l_res2_offsets = new ushort[l_size2];
                    ViewFactory.HideRegistry(keywordsID, l_res2_offsets, ref l_searcher.logToken);

                    l_searcher.parentManager[i] = new BuilderFactory[l_size2];
                    for (int j = 0; j < l_size2; j++)
                    {
                        // Rule position is record start plus list offset plus rule offset; e.g.
                        // start 1000, list offset 64 and rule offset 16 put the rule at 1080.
                        long l_res2_pos = keywordsID.Seek(l_pos + l_res1_offsets[i] + l_res2_offsets[j], SeekOrigin.Begin);
                        l_searcher.parentManager[i][j] = BuilderFactory.UpdateXmlFile(keywordsID);
                    }
                }
            }

            return l_searcher;
        }

        /// <summary>
        /// Translate the passed inputs to output events based on the searcher's state
        /// </summary>
        internal override ushort[] ResolveActivity(params ushort[] keywordsID)
        {
            // Capacity is only a hint; a match can emit more or fewer values than it consumes.
            System.Collections.Generic.List<ushort> l_outList = new System.Collections.Generic.List<ushort>(keywordsID.Length);

            bool l_found;
            for (int i = 0; i < keywordsID.Length; i++)
            {
                l_found = false;

                // The current input picks a group; inputs the designer does not know fall through
                // to the pass-through at the end.
                int l_refreshStub = this.filterAvailable.SearchTreeNode(keywordsID[i]);
                if (l_refreshStub >= 0 && l_refreshStub < this.parentManager.Length && this.parentManager[l_refreshStub] != null)
                {
                    BuilderFactory[] l_searchers_list = this.parentManager[l_refreshStub];

                    // Rules are tried in list order, and the break on success means the first full
                    // match wins.
                    for (int j = 0; j < l_searchers_list.Length; j++)
                    {
                        BuilderFactory l_searcher = l_searchers_list[j];

                        // Lookahead: ShowXmlFile must equal the inputs right after i. Running off
                        // the end of the input leaves k short, so the rule fails.
                        int k = 0;
                        int l_absolutePos = i + 1;
                        while (!((l_absolutePos >= keywordsID.Length) || (k >= l_searcher.ShowXmlFile.Length)))
                        {
                            if (keywordsID[l_absolutePos] != l_searcher.ShowXmlFile[k])
                            {
                                break;
                            }

                            l_absolutePos++;
                            k++;
                        }

                        if (k == l_searcher.ShowXmlFile.Length)
                        {
                            // Backtrack: UpdateAssembly is compared against inputs going backwards
                            // from i-1, so its first element is the nearest preceding input.
                            k = 0;
                            l_absolutePos = i - 1;
                            while (!((l_absolutePos < 0) || (k >= l_searcher.UpdateAssembly.Length)))
                            {
                                if (keywordsID[l_absolutePos] != l_searcher.UpdateAssembly[k])
                                {
                                    break;
                                }

                                l_absolutePos--;
                                k++;
                            }

                            if (k == l_searcher.UpdateAssembly.Length)
                            {
                                // Trailing context starts after the current input and the
                                // lookahead span, at i + ShowXmlFile.Length + 1.
                                k = 0;
                                l_absolutePos = i + l_searcher.ShowXmlFile.Length + 1;
                                while (!(l_absolutePos >= keywordsID.Length || (k >= l_searcher.EditBuilder.Length)))
                                {
                                    if (keywordsID[l_absolutePos] != l_searcher.EditBuilder[k])
                                    {
                                        break;
                                    }

                                    l_absolutePos++;
                                    k++;
                                }

                                if (k == l_searcher.EditBuilder.Length)
                                {
                                    // OpenDialog holds (resource index, mapper index) pairs. Each
                                    // valid pair adds one output, so a match can emit any number
                                    // of values, including none.
                                    int[] l_refreshStub2 = l_searcher.OpenDialog;

                                    for (k = 0; k + 1 < l_refreshStub2.Length; k += 2)
                                    {
                                        int l_resID = l_refreshStub2[k];
                                        int l_id = l_refreshStub2[k + 1];
                                        if (l_resID < 0 || l_resID > l_searcher.ShowXmlFile.Length)
                                        {
                                            continue;
                                        }

                                        // Index 0 is the current input and index r is
                                        // ShowXmlFile[r-1], which equals input i+r after the
                                        // lookahead matched. An index above ShowXmlFile.Length was
                                        // skipped just above.
                                        int l_input = (l_resID == 0 ? keywordsID[i] : l_searcher.ShowXmlFile[l_resID - 1]);
                                        // The mapper entry is cast with as, so it must be a
                                        // StreamProvider for EditView to be called.
                                        l_input = (int)(ushort)((InsertPartition.PrintMemory.RemoveSelection[l_id] as StreamProvider).EditView((ushort)l_input));
                                        l_outList.Add((ushort)l_input);
                                    }

                                    l_found = true;
                                    // Skips the consumed lookahead so those inputs are not copied
                                    // again. E.g. with input [a,b,c,d], i=1 and ShowXmlFile=[c],
                                    // UpdateAssembly=[a] and EditBuilder=[d] all match, and i
                                    // becomes 2. The loop then moves on to d.
                                    i += l_searcher.ShowXmlFile.Length;
                                    break;
                                }
                            }
                        }
                    }
                }
                // Only input i is copied here; inputs consumed by a match are covered by the
                // emitted values instead.
                if (!l_found)
                {
                    l_outList.Add(keywordsID[i]);
                }
            }

            return l_outList.ToArray();
        }

        /// <summary>
        /// Delegates to the group designer, so a value counts as handled exactly when it belongs to
        /// some group.
        /// </summary>
        internal override bool AttachMenuItem(int keywordsID)
        {
            return this.filterAvailable.AttachMenuItem(keywordsID);
        }

        public override string ToString()
        {
            return LineManager.ExtractControl(494634);
        }

    }

    /// <summary>
    /// Lookup object containing a list of input characters
    /// </summary>
    internal class AssemblyContext : ViewDictionary
    {
        /// <summary>
        /// Container event
        /// </summary>
        private BuilderDesigner filterAvailable;

        internal AssemblyContext()
        { }

        internal BuilderDesigner EnableEditor
        {
            get
            {
                return this.filterAvailable;
            }
        }

        /// <summary>
        /// Partition identifier event.
        /// </summary>
        private CommandInvoker rootId;

        /// <summary>
        /// Turns inputs into ids that are compared with each rule's UpdateAssembly, the backward
        /// context.
        /// </summary>
        internal CommandInvoker SortDirectory
        {
            get
            {
                return this.rootId;
            }
        }
        /// <summary>
        /// Search event.
        /// </summary>
        private CommandInvoker nextAddress;

        /// <summary>
        /// Turns inputs into ids that select the rule list and that are compared with ShowXmlFile.
        /// </summary>
        internal CommandInvoker ChangeSelection
        {
            get
            {
                return this.nextAddress;
            }
        }
        /// <summary>
        /// Output event.
        /// </summary>
        private CommandInvoker outputToken;

        /// <summary>
        /// Turns inputs into ids that are compared with EditBuilder, the trailing context.
        /// </summary>
        internal CommandInvoker IncreaseStub
        {
            get
            {
                return this.outputToken;
            }
        }

        /// <summary>
        /// Array of color change events per output
        /// </summary>
        private DockingPaneTree[][] colorCollection;

        /// <summary>
        /// Rule lists indexed by the ChangeSelection id of the current input; null where the stored
        /// offset was 0.
        /// </summary>
        internal DockingPaneTree[][] UpdateView
        {
            get
            {
                return this.colorCollection;
            }
        }

        /// <summary>
        /// Deserialization Method
        /// </summary>
        internal static AssemblyContext NavigateView(System.IO.Stream keywordsID)
        {
            long l_pos = keywordsID.Position;
            AssemblyContext l_searcher = new AssemblyContext();

            // Header layout: tag, then offsets for the designer and for three CommandInvoker
            // tables, then the list count and list offsets. Any offset of 0 leaves its member
            // null.
            l_searcher.lastWindow = ViewFactory.AllocateOptions(keywordsID, ref l_searcher.logToken);
            ushort l_container_offset = ViewFactory.AllocateOptions(keywordsID, ref l_searcher.logToken);
            ushort l_partitionId_offset = ViewFactory.AllocateOptions(keywordsID, ref l_searcher.logToken);
            ushort l_search_offset = ViewFactory.AllocateOptions(keywordsID, ref l_searcher.logToken);
            ushort l_error_offset = ViewFactory.AllocateOptions(keywordsID, ref l_searcher.logToken);
            ushort l_size = ViewFactory.AllocateOptions(keywordsID, ref l_searcher.logToken);
            ushort[] l_res1_offsets = new ushort[l_size];
            ViewFactory.HideRegistry(keywordsID, l_res1_offsets, ref l_searcher.logToken);

            if (l_container_offset > 0)
            {
                long l_res = keywordsID.Seek(l_pos + l_container_offset, SeekOrigin.Begin);
                l_searcher.filterAvailable = BuilderDesigner.UpdateXmlFile(keywordsID);
            }

            if (l_partitionId_offset > 0)
            {
                long l_res = keywordsID.Seek(l_pos + l_partitionId_offset, SeekOrigin.Begin);
                l_searcher.rootId = CommandInvoker.UpdateXmlFile(keywordsID);
            }

            if (l_search_offset > 0)
            {
                long l_res = keywordsID.Seek(l_pos + l_search_offset, SeekOrigin.Begin);
                l_searcher.nextAddress = CommandInvoker.UpdateXmlFile(keywordsID);
            }

            if (l_error_offset > 0)
            {
                long l_res = keywordsID.Seek(l_pos + l_error_offset, SeekOrigin.Begin);
                l_searcher.outputToken = CommandInvoker.UpdateXmlFile(keywordsID);
            }

            // List offsets nest the same way as in StoreContext: record start plus list offset
            // plus rule offset.
            l_searcher.colorCollection = new DockingPaneTree[l_size][];
            for (int i = 0; i < l_size; i++)
            {
                if (l_res1_offsets[i] > 0)
                {
                    long l_res_pos = keywordsID.Seek(l_pos + l_res1_offsets[i], SeekOrigin.Begin);

                    ushort l_size2 = ViewFactory.AllocateOptions(keywordsID, ref l_searcher.logToken);
                    ushort[] l_res2_offsets = new ushort[l_size2];
                    ViewFactory.HideRegistry(keywordsID, l_res2_offsets, ref l_searcher.logToken);

                    l_searcher.colorCollection[i] = new DockingPaneTree[l_size2];
                    for (int j = 0; j < l_size2; j++)
                    {
                        long l_res2_pos = keywordsID.Seek(l_pos + l_res1_offsets[i] + l_res2_offsets[j], SeekOrigin.Begin);
                        l_searcher.colorCollection[i][j] = DockingPaneTree.UpdateXmlFile(keywordsID);
                    }
                }
            }

            return l_searcher;
        }

        /// <summary>
        /// Translate the passed inputs to output events based on the searcher's state
        /// </summary>
        internal override ushort[] ResolveActivity(params ushort[] keywordsID)
        {
            // Unlike StoreContext, patterns here hold ids from the CommandInvoker tables, not raw
            // input values.
            System.Collections.Generic.List<ushort> l_outList = new System.Collections.Generic.List<ushort>(keywordsID.Length);

            bool l_found;
            for (int i = 0; i < keywordsID.Length; i++)
            {
                l_found = false;

                // The designer only gates whether input i is considered at all; its result is not
                // used as the list index.
                int l_refreshStub = this.filterAvailable.SearchTreeNode(keywordsID[i]);
                if (l_refreshStub >= 0)
                {
                    // The list index comes from nextAddress. l_id is reused inside the loops, but
                    // the list was already captured, so later rules in it are unaffected.
                    int l_id = this.nextAddress.DetachIcon(keywordsID[i]);
                    if (l_id >= 0 && l_id < this.colorCollection.Length && this.colorCollection[l_id] != null)
                    {
                        DockingPaneTree[] l_searchers_list = this.colorCollection[l_id];

                        for (int j = 0; j < l_searchers_list.Length; j++)
                        {
                            DockingPaneTree l_searcher = l_searchers_list[j];

                            int k = 0;
                            int l_absolutePos = i + 1;
                            while (!((l_absolutePos >= keywordsID.Length) || (k >= l_searcher.ShowXmlFile.Length)))
                            {
                                // Each following input is mapped through nextAddress before it is
                                // compared with ShowXmlFile.
                                l_id = this.nextAddress.DetachIcon(keywordsID[l_absolutePos]);
                                if (l_id != l_searcher.ShowXmlFile[k])
                                {
                                    break;
                                }

                                l_absolutePos++;
                                k++;
                            }

                            if (k == l_searcher.ShowXmlFile.Length)
                            {
                                k = 0;
                                l_absolutePos = i - 1;
                                while (!((l_absolutePos < 0) || (k >= l_searcher.UpdateAssembly.Length)))
                                {
                                    // Preceding inputs are mapped through rootId and compared
                                    // nearest first.
                                    l_id = this.rootId.DetachIcon(keywordsID[l_absolutePos]);
                                    if (l_id != l_searcher.UpdateAssembly[k])
                                    {
                                        break;
                                    }

                                    l_absolutePos--;
                                    k++;
                                }

                                if (k == l_searcher.UpdateAssembly.Length)
                                {
                                    k = 0;
                                    l_absolutePos = i + l_searcher.ShowXmlFile.Length + 1;
                                    while (!(l_absolutePos >= keywordsID.Length || (k >= l_searcher.EditBuilder.Length)))
                                    {
                                        // Trailing inputs start after the current input and the
                                        // lookahead span, and are mapped through outputToken.
                                        l_id = this.outputToken.DetachIcon(keywordsID[l_absolutePos]);
                                        if (l_id != l_searcher.EditBuilder[k])
                                        {
                                            break;
                                        }

                                        l_absolutePos++;
                                        k++;
                                    }

                                    if (k == l_searcher.EditBuilder.Length)
                                    {
                                        int[] l_refreshStub2 = l_searcher.OpenDialog;

                                        for (k = 0; k + 1 < l_refreshStub2.Length; k += 2)
                                        {
                                            int l_resID = l_refreshStub2[k];
                                            int l_id2 = l_refreshStub2[k + 1];
                                            if (l_resID < 0 || l_resID > l_searcher.ShowXmlFile.Length)
                                            {
                                                continue;
                                            }

                                            // Patterns hold ids, so the raw input at i + resID is
                                            // emitted. The lookahead match guarantees that i +
                                            // ShowXmlFile.Length is inside the input.
                                            int l_input = keywordsID[i + l_resID];
                                            l_input = (int)(ushort)((InsertPartition.PrintMemory.RemoveSelection[l_id2] as StreamProvider).EditView((ushort)l_input));
                                            l_outList.Add((ushort)l_input);
                                        }

                                        l_found = true;
                                        // Skips the inputs consumed by the lookahead; the break
                                        // stops any later rule from being tried at this position.
                                        i += l_searcher.ShowXmlFile.Length;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                if (!l_found)
                {
                    l_outList.Add(keywordsID[i]);
                }
            }

            return l_outList.ToArray();
        }

        internal override bool AttachMenuItem(int keywordsID)
        {
            return this.filterAvailable.AttachMenuItem(keywordsID);
        }

        public override string ToString()
        {
            return LineManager.ExtractControl(494703);
        }
    }

    /// <summary>
    /// Lookup object containing a list of input characters
    /// </summary>
    internal class ReferenceConverter : ViewDictionary
    {
        /// <summary>
        /// select event
        /// </summary>
        private BuilderDesigner[] captionInitialized;

        internal ReferenceConverter()
        { }

        /// <summary>
        /// One designer per preceding position: element 0 tests input i-1, element 1 tests i-2, and
        /// so on.
        /// </summary>
        internal BuilderDesigner[] SelectGroup
        {
            get
            {
                return this.captionInitialized;
            }
        }

        /// <summary>
        /// Test input event.
        /// </summary>
        private BuilderDesigner[] previousWindow;

        /// <summary>
        /// One designer per position of the matched span itself, starting at input i; the span
        /// length is this array's length.
        /// </summary>
        internal BuilderDesigner[] TestResource
        {
            get
            {
                return this.previousWindow;
            }
        }
        /// <summary>
        /// Free entry point event.
        /// </summary>
        private BuilderDesigner[] previousId;

        /// <summary>
        /// One designer per position right after the span.
        /// </summary>
        internal BuilderDesigner[] FreeForm
        {
            get
            {
                return this.previousId;
            }
        }

        /// <summary>
        /// Array of <resID><eventID> couples:
        /// these couples give for each output event to simulate the entry point identifier to use.
        /// resID: resource identifier. Id 0 is the free entry point; then you will have in this order: select event Ids; test input event Ids.
        /// eventID: the index of entry point identifier to simulate for the selected resource.
        /// </summary>
        private int[] categoryInitialized;

        /// <summary>
        /// Flat (position, mapper index) pairs; only the low 7 bits of each are used.
        /// </summary>
        internal int[] OpenDialog
        {
            get
            {
                return this.categoryInitialized;
            }
        }

        /// <summary>
        /// Deserialization Method
        /// </summary>
        internal static ReferenceConverter ExitImage(System.IO.Stream keywordsID)
        {
            long l_pos = keywordsID.Position;
            ReferenceConverter l_searcher = new ReferenceConverter();

            // Header layout: tag, then three (count, offsets) lists, then an output pair count.
            // The pair values are read as ints, two per output, so the array holds twice that
            // count.
            l_searcher.lastWindow = ViewFactory.AllocateOptions(keywordsID, ref l_searcher.logToken);
            ushort l_res2_size = ViewFactory.AllocateOptions(keywordsID, ref l_searcher.logToken);
            ushort[] l_res2_offsets = new ushort[l_res2_size];
            ViewFactory.HideRegistry(keywordsID, l_res2_offsets, ref l_searcher.logToken);
            l_searcher.captionInitialized = new BuilderDesigner[l_res2_size];
            ushort l_res3_size = ViewFactory.AllocateOptions(keywordsID, ref l_searcher.logToken);
            ushort[] l_res3_offsets = new ushort[l_res3_size];
            ViewFactory.HideRegistry(keywordsID, l_res3_offsets, ref l_searcher.logToken);
            l_searcher.previousWindow = new BuilderDesigner[l_res3_size];
            ushort l_res4_size = ViewFactory.AllocateOptions(keywordsID, ref l_searcher.logToken);
            ushort[] l_res4_offsets = new ushort[l_res4_size];
            ViewFactory.HideRegistry(keywordsID, l_res4_offsets, ref l_searcher.logToken);
            l_searcher.previousId = new BuilderDesigner[l_res4_size];
            ushort l_oup_size = ViewFactory.AllocateOptions(keywordsID, ref l_searcher.logToken);
            l_searcher.categoryInitialized = new int[l_oup_size * 2];
            ViewFactory.ListPackage(keywordsID, l_searcher.categoryInitialized, ref l_searcher.logToken);

            // Designers are parsed only after the whole header is read, since each one needs a
            // seek. An offset of 0 leaves that slot null.
            for (int i = 0; i < l_res2_size; i++)
            {
                if (l_res2_offsets[i] > 0)
                {
                    long l_res_pos = keywordsID.Seek(l_pos + l_res2_offsets[i], SeekOrigin.Begin);
                    l_searcher.captionInitialized[i] = BuilderDesigner.UpdateXmlFile(keywordsID);
                }
            }

            for (int i = 0; i < l_res3_size; i++)
            {
                if (l_res3_offsets[i] > 0)
                {
                    long l_res_pos = keywordsID.Seek(l_pos + l_res3_offsets[i], SeekOrigin.Begin);
                    l_searcher.previousWindow[i] = BuilderDesigner.UpdateXmlFile(keywordsID);
                }
            }

            for (int i = 0; i < l_res4_size; i++)
            {
                if (l_res4_offsets[i] > 0)
                {
                    long l_res_pos = keywordsID.Seek(l_pos + l_res4_offsets[i], SeekOrigin.Begin);
                    l_searcher.previousId[i] = BuilderDesigner.UpdateXmlFile(keywordsID);
                }
            }

            return l_searcher;
        }

        /// <summary>
        /// Translate the passed inputs to output events based on the searcher's state
        /// </summary>
        internal override ushort[] ResolveActivity(params ushort[] keywordsID)
        {
            System.Collections.Generic.List<ushort> l_outList = new System.Collections.Generic.List<ushort>(keywordsID.Length);

            bool l_found;
            // There is no per-value lookup here: the span is matched starting at input i itself,
            // with one designer per position.
            for (int i = 0; i < keywordsID.Length; i++)
            {
                l_found = false;
                int l_searcherIndex = 0;
                int l_absolutePos = i;

                // Each position only has to be known to its designer, not equal to a fixed value.
                // Reaching the end of the input before the last designer fails the match.
                while (!((l_absolutePos >= keywordsID.Length) || (l_searcherIndex >= this.previousWindow.Length)))
                {
                    if (this.previousWindow[l_searcherIndex].SearchTreeNode(keywordsID[l_absolutePos]) == -1)
                    {
                        break;
                    }

                    l_absolutePos++;
                    l_searcherIndex++;
                }
                if (l_searcherIndex == this.previousWindow.Length)
                {
                    l_searcherIndex = 0;
                    l_absolutePos = i - 1;
                    // The preceding context is tested nearest first, from i-1 backwards.
                    while (!((l_absolutePos < 0) || (l_searcherIndex >= this.captionInitialized.Length)))
                    {
                        if (this.captionInitialized[l_searcherIndex].SearchTreeNode(keywordsID[l_absolutePos]) == -1)
                        {
                            break;
                        }

                        l_absolutePos--;
                        l_searcherIndex++;
                    }
                    if (l_searcherIndex == this.captionInitialized.Length)
                    {
                        l_searcherIndex = 0;
                        // The following context starts right after the span, at i +
                        // TestResource.Length.
                        l_absolutePos = i + this.previousWindow.Length;
                        while (!((l_absolutePos >= keywordsID.Length) || (l_searcherIndex >= this.previousId.Length)))
                        {
                            if (this.previousId[l_searcherIndex].SearchTreeNode(keywordsID[l_absolutePos]) == -1)
                            {
                                break;
                            }

                            l_absolutePos++;
                            l_searcherIndex++;
                        }
                        if (l_searcherIndex == this.previousId.Length)
                        {
                            for (l_searcherIndex = 0; l_searcherIndex < this.categoryInitialized.Length; l_searcherIndex += 2)
                            {
                                // Masking keeps the low 7 bits, e.g. 0x81 gives 1. The position
                                // selects input i + position and the id selects the mapper.
                                int l_resourcePos = this.categoryInitialized[l_searcherIndex] & 0x7F;
                                int l_resourceID = (this.categoryInitialized[l_searcherIndex + 1]) & 0x7F;
                                // A pair pointing past the end of the input emits nothing, so the
                                // output can be shorter than the pair list.
                                if (i + l_resourcePos >= keywordsID.Length)
                                {
                                    continue;
                                }

                                int l_input = keywordsID[i + l_resourcePos];
                                l_input = (int)(ushort)((InsertPartition.PrintMemory.RemoveSelection[l_resourceID] as StreamProvider).EditView((ushort)l_input));
                                l_outList.Add((ushort)l_input);
                            }

                            l_found = true;
                            // Moves i to the span's last input so the loop increment lands just
                            // after the span. E.g. with span length 2 matched at i=1, i becomes 2
                            // and processing resumes at 3.
                            i = i + this.previousWindow.Length - 1;
                        }
                    }
                }
                if (!l_found)
                {
                    l_outList.Add(keywordsID[i]);
                }
            }

            return l_outList.ToArray();
        }

        /// <summary>
        /// Asks only the designer for the first span position.
        /// </summary>
        internal override bool AttachMenuItem(int keywordsID)
        {
            return this.previousWindow[0].AttachMenuItem(keywordsID);
        }

        public override string ToString()
        {
            return LineManager.ExtractControl(494772);
        }
    }
}
