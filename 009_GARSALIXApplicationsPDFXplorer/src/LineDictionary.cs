/*
 * Abstract base for a selection-list field that keeps its selection in two forms: a single index
 * (reasonList) and an index array (logCount). It mirrors both into GenerateRegistry, with indices
 * under filterHandle and item names under propStoreCollection. Items live in a DirectoryDesigner
 * owned by this object. The public setters QuoteAssembly, SplitActivator, OrderTreeNode and
 * SaveConfig funnel into ConnectAction or write the registry directly, then refresh each
 * UncheckDevice entry. PublishReference dispatches incoming values by type. IncreaseForm and
 * AllocateNode turn item names into indices while AttachProcess is temporarily overridden.
 * AttachToolbox reads a stored index array back.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents a selection list.
    /// </summary>
    public abstract class LineDictionary : AssemblyInvoker
    {
        #region Fields

        /// <summary>
        /// Chooses what the SaveConfig getter reports: when set, the text from GenerateView, or an
        /// empty string if there is none; when clear, the name of the item at reasonList. Each
        /// selection setter rewrites this flag before it changes the index.
        /// </summary>
        protected bool rootVariable;
        /// <summary>
        /// Read only by the SaveConfig setter. Text that matches no item name is published as free
        /// text only when this flag is set.
        /// </summary>
        protected bool versionMap;
        /// <summary>
        /// The collection keeps this object as its owner and reads GenerateRegistry through it each
        /// time it syncs. The registry can therefore be replaced later, as the derived constructor
        /// does, without rebuilding the collection.
        /// </summary>
        internal DirectoryDesigner pathCollection;
        /// <summary>
        /// The current single selection index, also returned by QuoteAssembly. When it equals the
        /// QueueHelper value that the getters test against, SplitActivator returns null and the
        /// name branch of SaveConfig returns null.
        /// </summary>
        protected int reasonList;
        /// <summary>
        /// The selected indices as an array, or null. ConnectAction, OrderTreeNode and
        /// AttachToolbox keep it alongside reasonList.
        /// </summary>
        protected int[] logCount;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LineDictionary"/> class.
        /// </summary>
        internal LineDictionary(string keywordsID)
            : base(keywordsID)
        {
            // All three start values come from QueueHelper, and logCount starts null. A new list
            // therefore has no index array until a setter or AttachToolbox supplies one.
            this.versionMap = QueueHelper.SearchFile(21497) != 0;
            this.rootVariable = QueueHelper.SearchFile(21501) != 0;
            this.pathCollection = new DirectoryDesigner(this);
            this.reasonList = QueueHelper.SearchFile(21505);
            this.logCount = null;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the collection of items in the selection list.
        /// </summary>
        /// <value>
        /// An <see cref="System.Collections.ObjectModel.Collection{T}"/> of type
        /// <see cref="DatabaseInfo"/> that contains the items in the selection
        /// list.
        /// </value>
        public DirectoryDesigner SearchNode
        {
            get
            {
                // Returns the field itself, so items added or removed by callers go through
                // DirectoryDesigner's overrides and reach the registry.
                return this.pathCollection;
            }
        }

        /// <summary>
        /// Gets or sets a display flag of the selection list.
        /// </summary>
        public bool DisposeDockingPane
        {
            get
            {
                // The flag is one bit group of ExitDevice: the whole value is masked with one
                // QueueHelper value and compared with another.
                int enumValue = this.ExitDevice;
                return (enumValue & QueueHelper.SearchFile(21141)) ==
                    QueueHelper.SearchFile(21145);
            }
            set
            {
                // Reads all of ExitDevice, ORs in a mask to set the flag or ANDs with a second
                // mask to clear it, then writes the whole value back. Bits outside those masks are
                // carried over.
                int enumValue = this.ExitDevice;
                if (value)
                {
                    enumValue |= QueueHelper.SearchFile(21149);
                }
                else
                {
                    enumValue &= QueueHelper.SearchFile(21153);
                }
                this.ExitDevice = enumValue;
            }
        }

        /// <summary>
        /// Gets or sets a display flag of the selection list.
        /// </summary>
        public bool ExitIcon
        {
            get
            {
                // Same read, mask and compare pattern as DisposeDockingPane, using its own masks.
                int enumValue = this.ExitDevice;
                return (enumValue & QueueHelper.SearchFile(21157)) ==
                    QueueHelper.SearchFile(21161);
            }
            set
            {
                // Same OR-to-set, AND-to-clear rewrite of ExitDevice as DisposeDockingPane.
                int enumValue = this.ExitDevice;
                if (value)
                {
                    enumValue |= QueueHelper.SearchFile(21165);
                }
                else
                {
                    enumValue &= QueueHelper.SearchFile(21169);
                }
                this.ExitDevice = enumValue;
            }
        }

        /// <summary>
        /// Private funnel for single-index changes. It updates reasonList and logCount together,
        /// publishes the selected item to the base class, and asks each UncheckDevice entry to
        /// refresh through FormatRegistry. Unlike QuoteAssembly, it performs no range check and
        /// does not touch filterHandle.
        /// </summary>
        private int ConnectAction
        {
            get
            {
                return this.reasonList;
            }
            set
            {
                // The whole update is gated on whether the new index equals the stored one.
                if ((this.reasonList == value ? 1 : 0) == QueueHelper.SearchFile(21173))
                {
                    // reasonList is assigned before publishing because SplitActivator, which is
                    // read a few steps below, indexes pathCollection with it.
                    this.reasonList = value;
                    // One QueueHelper value clears the index array. Any other index becomes a
                    // fresh array holding only that index, which drops entries left from an
                    // earlier multi-selection.
                    if (value == QueueHelper.SearchFile(21177))
                    {
                        this.logCount = null;
                    }
                    else
                    {
                        int[] selectedIndices = new int[QueueHelper.SearchFile(21181)];
                        selectedIndices[QueueHelper.SearchFile(21185)] = value;
                        this.logCount = selectedIndices;
                    }
                    // Calls base.PublishReference rather than the override in this class, which
                    // would route the value back into ConnectAction, OrderTreeNode or SaveConfig.
                    base.PublishReference((this.reasonList != QueueHelper.SearchFile(21189) ?
                        SplitActivator.ToggleDialog : null));
                    for (int i = QueueHelper.SearchFile(21193); i < this.UncheckDevice.Count; i += QueueHelper.SearchFile(21201))
                    {
                        this.UncheckDevice[i].FormatRegistry(QueueHelper.SearchFile(21197) != 0);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the index in the <see cref="SearchNode"/> collection that indicates which item
        /// should be selected by default.
        /// </summary>
        /// <value>
        /// The index of the default selection.
        /// </value>
        public int QuoteAssembly
        {
            get
            {
                return this.reasonList;
            }
            set
            {
                // Throws ArgumentOutOfRangeException when the combined lower-bound test and the
                // check against pathCollection.Count reject the index. Nothing has been changed at
                // the point of the throw.
                if ((byte)(value < QueueHelper.SearchFile(21205) ? QueueHelper.SearchFile(21213) : (value < this.pathCollection.Count ? 1 : 0) == QueueHelper.SearchFile(21209) ? 1 : 0) != 0)
                {
                    throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(0x7B11),
                        LineManager.ExtractControl(0x7B2C));
                }

                // rootVariable is set before the index changes, so SaveConfig's choice between
                // free text and item name is settled before ConnectAction publishes.
                this.rootVariable = QueueHelper.SearchFile(21217) != 0;
                this.ConnectAction = value;

                // filterHandle is rebuilt from reasonList after ConnectAction, not from value. It
                // holds a one-element PdfArray with the stored index when the QueueHelper test
                // passes, and null otherwise.
                PdfArray AttachView = null;
                if ((this.reasonList < QueueHelper.SearchFile(21221) ? 1 : 0) == QueueHelper.SearchFile(21225))
                {
                    double[] indexValues = new double[QueueHelper.SearchFile(21229)];
                    indexValues[QueueHelper.SearchFile(21233)] = this.reasonList;
                    AttachView = new PdfArray(indexValues);
                }
                this.GenerateRegistry[AspectSettings.filterHandle] = AttachView;
            }
        }

        /// <summary>
        /// Multi-selection as an index array. The setter filters the input, records the kept
        /// indices and their item names in GenerateRegistry under filterHandle and
        /// propStoreCollection, and then refreshes each UncheckDevice entry.
        /// </summary>
        public int[] OrderTreeNode
        {
            get
            {
                return this.logCount;
            }
            set
            {
                this.rootVariable = QueueHelper.SearchFile(21237) != 0;

                PdfArray AttachView = null;
                PdfArray AttachToolbox = null;

                System.Collections.Generic.List<int> enumValues = new System.Collections.Generic.List<int>();
                // With a null array, both registry entries below are set to null. reasonList and
                // logCount are rewritten only inside this branch.
                if (value != null)
                {
                    // Sort the indices so that we can rely on ordering.
                    System.Array.Sort(value);

                    AttachView = new PdfArray();
                    AttachToolbox = new PdfArray();
                    // The indices are visited in sorted order, so AttachView, AttachToolbox and
                    // enumValues all come out ascending, and names line up with numbers position
                    // by position. Array.Sort works in place, so a caller passing {4, 0, 2} finds
                    // its own array reordered to {0, 2, 4}.
                    for (int i = QueueHelper.SearchFile(21241); i < value.Length; i += QueueHelper.SearchFile(21253))
                    {
                        int keywordsID = value[i];
                        // Indices that fail the range test are skipped without raising, unlike in
                        // QuoteAssembly. A repeated index is kept each time it appears.
                        if ((byte)(keywordsID < QueueHelper.SearchFile(21245) ? QueueHelper.SearchFile(21249) : keywordsID < this.pathCollection.Count ? 1 : 0) != 0)
                        {
                            AttachView.CheckDeployment(new PdfNumber(keywordsID));
                            AttachToolbox.CheckDeployment(new SolutionService(
                                this.pathCollection[keywordsID].ToggleDialog));
                            enumValues.Add(keywordsID);
                        }
                    }
                    // An array left with nothing in it is replaced by null, so the registry entry
                    // below is cleared rather than left holding an empty array.
                    if (AttachView.JoinTextFile == QueueHelper.SearchFile(21257))
                    {
                        AttachView = null;
                    }
                    if (AttachToolbox.JoinTextFile == QueueHelper.SearchFile(21261))
                    {
                        AttachToolbox = null;
                    }

                    // The unsigned comparison of the kept count against a QueueHelper value
                    // decides the outcome. Either reasonList takes an element of the kept list and
                    // logCount a copy of it, or both are reset to QueueHelper-derived defaults.
                    if ((uint)enumValues.Count > (uint)QueueHelper.SearchFile(21265))
                    {
                        this.reasonList = enumValues[QueueHelper.SearchFile(21269)];
                        this.logCount = enumValues.ToArray();
                    }
                    else
                    {
                        this.reasonList = QueueHelper.SearchFile(21273);
                        this.logCount = null;
                    }
                }
                // These two writes run whether or not value was null.
                this.GenerateRegistry[AspectSettings.filterHandle] = AttachView;
                this.GenerateRegistry[AspectSettings.propStoreCollection] = AttachToolbox;

                for (int i = QueueHelper.SearchFile(21277); i < this.UncheckDevice.Count; i += QueueHelper.SearchFile(21285))
                {
                    this.UncheckDevice[i].FormatRegistry(QueueHelper.SearchFile(21281) != 0);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected item in the selection list.
        /// </summary>
        /// <value>
        /// The selected item; or null if nothing is selected.
        /// </value>
        public DatabaseInfo SplitActivator
        {
            get
            {
                // Returns null for the no-selection value. Any other reasonList indexes
                // pathCollection directly, and an index outside the collection makes Collection<T>
                // throw ArgumentOutOfRangeException.
                return this.reasonList == QueueHelper.SearchFile(21289) ?
                    null : this.pathCollection[this.reasonList];
            }
            set
            {
                // IndexOf uses DatabaseInfo's default equality, which that class does not
                // override. Only the very instance held in the list is found; a separate item with
                // the same text is not.
                int oldIndex = this.pathCollection.IndexOf(value);
                // The throw test combines the lookup result with whether value is null. When no
                // exception is thrown, the index goes through QuoteAssembly and its range check
                // again.
                if ((byte)(oldIndex != QueueHelper.SearchFile(21293) ? QueueHelper.SearchFile(21297) : value != null ? 1 : 0) != 0)
                {
                    throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(0x7BCA),
                        LineManager.ExtractControl(0x7BE3));
                }

                this.rootVariable = QueueHelper.SearchFile(21301) != 0;
                this.QuoteAssembly = oldIndex;
            }
        }

        /// <summary>
        /// Gets or sets the text that is displayed in the selection list.
        /// </summary>
        /// <value>
        /// The text displayed in the selection list. This can be null.
        /// </value>
        internal string SaveConfig
        {
            get
            {
                // With rootVariable set, this returns the free text from GenerateView, or an empty
                // string. Otherwise it returns the selected item's name, or null when reasonList
                // holds the no-selection value.
                return

                    this.rootVariable ?
                    (this.GenerateView != null ? this.GenerateView.ToString() : "") :

                    (this.reasonList == QueueHelper.SearchFile(21305) ?
                    null : this.pathCollection[this.reasonList].ToggleDialog);
            }
            set
            {
                // The whole setter does nothing unless AttachProcess matches the QueueHelper
                // value. IncreaseForm and AllocateNode set AttachProcess around their own
                // assignments.
                if ((this.AttachProcess ? 1 : 0) == QueueHelper.SearchFile(21309))
                {
                    // Null clears the single index through ConnectAction, which in turn publishes
                    // null to the base.
                    if (value == null)
                    {
                        this.rootVariable = QueueHelper.SearchFile(21313) != 0;
                        this.ConnectAction = QueueHelper.SearchFile(21317);
                    }
                    else
                    {
                        bool found = QueueHelper.SearchFile(21321) != 0;
                        // Linear search using ordinal, case-sensitive string equality. The first
                        // item whose ToggleDialog matches is selected through QuoteAssembly, so
                        // duplicate names resolve to the earliest one in the list.
                        for (int i = QueueHelper.SearchFile(21325); i < this.pathCollection.Count; i += QueueHelper.SearchFile(21333))
                        {
                            if (this.pathCollection[i].ToggleDialog == value)
                            {
                                this.QuoteAssembly = i;
                                found = QueueHelper.SearchFile(21329) != 0;
                                break;
                            }
                        }
                        if ((found ? 1 : 0) == QueueHelper.SearchFile(21337))
                        {
                            // Text that names no item clears the index first, so the null it
                            // publishes does not overwrite the text stored below; if free text
                            // is not allowed, the text is dropped as well.
                            this.ConnectAction = QueueHelper.SearchFile(21345);
                            // If the value is not already in the list, then set the
                            // value directly,
                            // assuming the supportsValue flag is enabled.
                            if (this.versionMap)
                            {
                                // rootVariable is set before the raw text goes straight to the
                                // base publisher, so the getter's choice of source is settled
                                // first.
                                this.rootVariable = QueueHelper.SearchFile(21341) != 0;
                                base.PublishReference(value);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// Called when the value of a property has been changed.
        /// </summary>
        /// <param name="keywordsID">New value, which can be null.</param>
        protected override void PublishReference(object keywordsID)
        {
            // Dispatches on the runtime type of the new value. Null clears both the index and the
            // array.
            if (keywordsID == null)
            {
                this.ConnectAction = QueueHelper.SearchFile(21437);
                this.logCount = null;
            }
            else
            {
                // Check the choice index first.
                if (keywordsID is int)
                {
                    // A boxed int is treated as a single index and sent through ConnectAction,
                    // bypassing QuoteAssembly's range check and its filterHandle write.
                    this.ConnectAction = (int)keywordsID;
                }
                else if (keywordsID is int[])
                {
                    // An int[] is treated as a multi-selection and is sorted and filtered by
                    // OrderTreeNode.
                    this.OrderTreeNode = (int[])keywordsID;
                }
                else
                {
                    // Any other value, a string included, is matched by its ToString text against
                    // item names through SaveConfig.
                    this.SaveConfig = keywordsID.ToString();
                }
            }
        }

        /// <summary>
        /// Takes the selection from loaded field data: the index array that QuoteAssembly and
        /// OrderTreeNode write. Without one the selection stays as the constructor set it.
        /// </summary>
        protected void AttachToolbox()
        {
            // Only a non-null PdfArray with a positive JoinTextFile is used. If TestNetwork yields
            // {2, 5}, logCount becomes {2, 5} and reasonList becomes 2.
            PdfArray indices = this.GenerateRegistry[AspectSettings.filterHandle] as PdfArray;
            if (indices != null && indices.JoinTextFile > 0)
            {
                this.logCount = indices.TestNetwork();
                this.reasonList = this.logCount[0];
            }
        }

        #endregion

        #region Element Methods

        /// <summary>
        /// Loads the selection state from the specified element data.
        /// </summary>
        internal override void IncreaseForm(ConfigConverter keywordsID)
        {
            // AttachProcess is saved and overridden so the SaveConfig setter's gate is in a known
            // state while loading, then put back at the end.
            bool wasScanning = this.AttachProcess;
            this.AttachProcess = QueueHelper.SearchFile(21441) != 0;

            // Without a name array, the loaded text goes through SaveConfig, which either selects
            // a matching item or stores the text as free text.
            if (keywordsID.BuildFile == null)
            {
                this.SaveConfig = keywordsID.ToggleAssistant;
            }
            else
            {
                System.Collections.Generic.List<int> enumValues =
                    new System.Collections.Generic.List<int>();
                int i = QueueHelper.SearchFile(21445);
                // Each name is mapped through RebuildToolbar to the index of the first item with
                // that name. Names that match nothing produce the not-found value and are dropped.
                // A name given twice adds its index twice.
                for (int num = QueueHelper.SearchFile(21449); num < keywordsID.BuildFile.Length; num += QueueHelper.SearchFile(21461))
                {
                    i = this.pathCollection.RebuildToolbar(keywordsID.BuildFile[num]);
                    if ((i == QueueHelper.SearchFile(21453) ? 1 : 0) == QueueHelper.SearchFile(21457))
                    {
                        enumValues.Add(i);
                    }
                }
                // If the kept list fails the count test, OrderTreeNode is not assigned and the
                // previous selection remains.
                if (enumValues.Count > QueueHelper.SearchFile(21465))
                {
                    this.OrderTreeNode = enumValues.ToArray();
                }
            }

            this.AttachProcess = wasScanning;
        }

        /// <summary>
        /// Selects the items whose names are in the specified array.
        /// </summary>
        internal override void AllocateNode(string[] keywordsID)
        {
            // Applies the same name-to-index mapping as IncreaseForm to a plain name array, with
            // AttachProcess saved and restored around it.
            bool wasScanning = this.AttachProcess;
            this.AttachProcess = QueueHelper.SearchFile(21469) != 0;

            System.Collections.Generic.List<int> enumValues =
                new System.Collections.Generic.List<int>();
            int i = QueueHelper.SearchFile(21473);
            for (int num = QueueHelper.SearchFile(21477); num < keywordsID.Length; num += QueueHelper.SearchFile(21489))
            {
                i = this.pathCollection.RebuildToolbar(keywordsID[num]);
                if ((i == QueueHelper.SearchFile(21481) ? 1 : 0) == QueueHelper.SearchFile(21485))
                {
                    enumValues.Add(i);
                }
            }
            if (enumValues.Count > QueueHelper.SearchFile(21493))
            {
                this.OrderTreeNode = enumValues.ToArray();
            }

            this.AttachProcess = wasScanning;
        }

        #endregion
    }
}
