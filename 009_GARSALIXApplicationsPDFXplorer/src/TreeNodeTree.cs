/*
 * Builds the configuration dictionary for a document, either from defaults or from a layout passed
 * in, and tracks two flags stored as bits of SortPage. The public constructor fills ListPartition
 * with default entries, derives the format line from it and sets content and colour on
 * TogglePciture entries. The internal constructor adopts the given layout and builds the format
 * line only for the first page. OrderCondition copies values from a VectorSet and then sets the
 * four flags from bits of its OrderOutline, choosing among three bit mappings.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    #region TreeNodeTree
    /// <summary>
    /// Summary description for TreeNodeTree.
    /// </summary>
    public class TreeNodeTree : StreamScope
    {
        #region members...
        /// <summary>
        /// Initializes a new instance of the TreeNodeTree class.
        /// </summary>
        /// <param name="doc">Text document</param>
        public TreeNodeTree(string doc)
            : base(doc)
        {
            #region init values
            // UncheckEditor runs twice, and ConnectConnection is set after each run, so the value
            // assigned second is the one that remains.
            this.UncheckEditor(doc);
            this.ConnectConnection = ProjectEventArgs.scaleCount;

            this.UncheckEditor(doc);
            this.ConnectConnection = ProjectEventArgs.viewCount;

            this.ListPartition[ConfigDictionary.captionToken] = ConfigDictionary.colorPosition;
            this.ListPartition[ConfigDictionary.previousMessage] = new LineTable(AspectSettings.AllocateQueue(17937));
            this.ListPartition[ConfigDictionary.childTimer] = ConfigDictionary.lineCache;
            this.ListPartition[ConfigDictionary.filterPosition] = ConfigDictionary.lastLock;
            // The box array gets its length from a lookup value, and only two of its slots are
            // filled; any other slots stay 0.
            double[] box = new double[AspectSettings.DisposeTreeNode(17945)];
            box[AspectSettings.DisposeTreeNode(17949)] = AspectSettings.AllocateQueue(17953);
            box[AspectSettings.DisposeTreeNode(17961)] = AspectSettings.AllocateQueue(17965);
            this.ListPartition[ConfigDictionary.containerCount] = new AspectStack(box);
            this.ListPartition[ConfigDictionary.rootCaption] = new LineTable(AspectSettings.AllocateQueue(17973));
            this.ListPartition[ConfigDictionary.lockList] = new AddinCollection(doc);
            this.ListPartition[ConfigDictionary.variableInitialized] = new AspectStack();

            // The output sub-dictionary maps optionsPosition to itself and adds a LineTable, and
            // it is stored in the partition as a whole.
            AddinStack output = new AddinStack();
            output[ConfigDictionary.optionsPosition] = ConfigDictionary.optionsPosition;
            output[ConfigDictionary.dataInitialized] = new LineTable(AspectSettings.AllocateQueue(17981));
            this.ListPartition[ConfigDictionary.outputCount] = output;
            #endregion

            // -- Set the format line
            this.BuildStub = ServerLayout.GenerateOutline(this.ListPartition);
            this.FindForm();
            // The TogglePciture entries are indexed by lookup values after FindForm has run.
            this.TogglePciture[AspectSettings.DisposeTreeNode(17989)].LoadAddin = new ContextQueue(
                (BookmarkFactory)AspectSettings.DisposeTreeNode(17993), AspectSettings.AllocateQueue(17997));
            this.TogglePciture[AspectSettings.DisposeTreeNode(18005)].UncheckDevice = new LineTree(
                (byte)AspectSettings.DisposeTreeNode(18009),
                (byte)AspectSettings.DisposeTreeNode(18013),
                (byte)AspectSettings.DisposeTreeNode(18017));
        }

        /// <summary>
        /// Initializes a new instance of the TreeNodeTree class.
        /// </summary>
        /// <param name="doc">Text document</param>
        /// <param name="layout">Working layout</param>
        /// <param name="first">Flag for first page</param>
        internal TreeNodeTree(string doc, AddinStack layout, bool first) : base(doc)
        {
            #region init values
            this.ConnectConnection = ProjectEventArgs.dsCount;
            // The caller's layout is modified: a missing variableInitialized stack is added to it.
            // Because that same object then becomes ListPartition, the change is visible to the
            // caller.
            AspectStack pd = layout[ConfigDictionary.variableInitialized] as AspectStack;
            if (pd == null)
            {
                pd = new AspectStack();
                layout[ConfigDictionary.variableInitialized] = pd;
            }
            #endregion

            this.ListPartition = layout;

            // -- Set the pane active
            if (first)
            {
                // Only the first page records the document as lastHandler and derives its format
                // line; later pages keep whatever the base constructor set.
                this.lastHandler = doc;

                // -- Set the format line
                this.BuildStub = ServerLayout.GenerateOutline(this.ListPartition);
            }
            this.FindForm();
            this.ChangePciture();
        }
        #endregion

        /// <summary>
        /// Gets or sets the info
        /// </summary>
        public bool SaveProcess
        {
            get
            {
                // The flag is true when the masked bits of SortPage equal a lookup value.
                int first = this.SortPage;
                return (first & AspectSettings.DisposeTreeNode(17737)) == AspectSettings.DisposeTreeNode(17741);
            }
            set
            {
                int first = this.SortPage;
                if (value)
                {
                    // Setting ORs in one mask and clearing ANDs with another mask; the result is
                    // written back to SortPage.
                    first |= AspectSettings.DisposeTreeNode(17745);
                }
                else
                {
                    first &= AspectSettings.DisposeTreeNode(17749);
                }
                this.SortPage = first;
                // windowDisposed takes the value read back through the getter, so it follows what
                // the masks actually produce and not the assigned value itself.
                this.windowDisposed = this.SaveProcess;
            }
        }

        /// <summary>
        /// Gets or sets the info
        /// </summary>
        public bool HideBitmap
        {
            get
            {
                int first = this.SortPage;
                // The masked bit test is turned into 1 or 0 and compared with a lookup value,
                // which can invert its sense.
                return ((first & AspectSettings.DisposeTreeNode(17753)) == AspectSettings.DisposeTreeNode(17757) ? 1 : 0)
                    == AspectSettings.DisposeTreeNode(17761);
            }
            set
            {
                int first = this.SortPage;
                if (value)
                {
                    // This flag works the other way round from SaveProcess: true ANDs with a mask
                    // and false ORs one in.
                    first &= AspectSettings.DisposeTreeNode(17765);
                }
                else
                {
                    first |= AspectSettings.DisposeTreeNode(17769);
                }
                this.SortPage = first;
            }
        }
        
        /// <summary>
        /// Generates the graphic code
        /// </summary>
        /// <param name="tmi">Source of the values</param>
        internal override void OrderCondition(VectorSet tmi)
        {
            #region InitLayoutValues
            // DisableDatabase is overridden only while AddActivity is copied from the source, and
            // is restored before the base method runs.
            bool cs = this.DisableDatabase;
            this.DisableDatabase = AspectSettings.DisposeTreeNode(17773) != 0;
            this.AddActivity = tmi.SplitProject;
            this.DisableDatabase = cs;

            base.OrderCondition(tmi);

            // -- Setting from expanding the values
            if ((tmi.OrderOutline == AspectSettings.UncheckView(17777) ? 1 : 0) == AspectSettings.DisposeTreeNode(17785))
            {
                this.SaveProcess = (tmi.OrderOutline & AspectSettings.DisposeTreeNode(17789)) == AspectSettings.DisposeTreeNode(17793);
                this.UpdateDirectory = (tmi.OrderOutline & AspectSettings.DisposeTreeNode(17797)) == AspectSettings.DisposeTreeNode(17801);
                this.HideBitmap = ((tmi.OrderOutline & AspectSettings.DisposeTreeNode(17805)) == AspectSettings.DisposeTreeNode(17809) ? 1 : 0)
                    == AspectSettings.DisposeTreeNode(17813);
                this.LoadView = (tmi.OrderOutline & AspectSettings.DisposeTreeNode(17817)) == AspectSettings.DisposeTreeNode(17821);
            }
            else
            {
                // Two independent checks follow. When both match, the second overwrites all four
                // flags set by the first.
                if ((tmi.DisposeServer == AspectSettings.UncheckView(17825) ? 1 : 0) == AspectSettings.DisposeTreeNode(17833))
                {
                    this.SaveProcess = (tmi.OrderOutline & AspectSettings.DisposeTreeNode(17837)) == AspectSettings.DisposeTreeNode(17841);
                    this.UpdateDirectory = (tmi.OrderOutline & AspectSettings.DisposeTreeNode(17845)) == AspectSettings.DisposeTreeNode(17849);

                    this.HideBitmap = ((tmi.OrderOutline & AspectSettings.DisposeTreeNode(17853)) == AspectSettings.DisposeTreeNode(17857) ? 1 : 0)
                        == AspectSettings.DisposeTreeNode(17861);
                    this.LoadView = (tmi.OrderOutline & AspectSettings.DisposeTreeNode(17865)) == AspectSettings.DisposeTreeNode(17869);
                }
                if ((tmi.ReplaceRegistry == AspectSettings.UncheckView(17873) ? 1 : 0) == AspectSettings.DisposeTreeNode(17881))
                {
                    // This mapping inverts the opposite flags compared with the previous block:
                    // SaveProcess, UpdateDirectory and LoadView use the 1-or-0 comparison, while
                    // HideBitmap uses the plain mask test.
                    this.SaveProcess = ((tmi.OrderOutline & AspectSettings.DisposeTreeNode(17885)) == AspectSettings.DisposeTreeNode(17889) ? 1 : 0)
                        == AspectSettings.DisposeTreeNode(17893);
                    this.UpdateDirectory = ((tmi.OrderOutline & AspectSettings.DisposeTreeNode(17897)) == AspectSettings.DisposeTreeNode(17901) ? 1 : 0)
                        == AspectSettings.DisposeTreeNode(17905);

                    this.HideBitmap = (tmi.OrderOutline & AspectSettings.DisposeTreeNode(17909)) == AspectSettings.DisposeTreeNode(17913);
                    this.LoadView = ((tmi.OrderOutline & AspectSettings.DisposeTreeNode(17917)) == AspectSettings.DisposeTreeNode(17921) ? 1 : 0)
                        == AspectSettings.DisposeTreeNode(17925);
                }
            }
            #endregion
        }
    }
    #endregion
}
