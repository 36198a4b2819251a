using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Editor model with several display options stored as flags in SortPage, some of them mutually
    /// exclusive.
    /// </summary>
    public class OutlineEventArgs : QueueEditor
    {
        public OutlineEventArgs(String nextValues)
          : base(nextValues)
        {
            // ListPartition entries are filled before BuildStub is generated, and FindForm runs
            // only after that, because the pages indexed below exist only from that point.
            UncheckEditor(nextValues);
            ConnectConnection = (ProjectEventArgs)AspectSettings.DisposeTreeNode(23133);
            this.ListPartition[ConfigDictionary.captionToken] = ConfigDictionary.valuesPosition;
            this.ListPartition[ConfigDictionary.childTimer] = ConfigDictionary.lineCache;
            this.ListPartition[ConfigDictionary.filterPosition] = ConfigDictionary.lastLock;

            // The array is sized and indexed by looked-up values, so the two indexes must lie
            // inside that size.
            double[] values = new double[AspectSettings.DisposeTreeNode(23137)];
            values[AspectSettings.DisposeTreeNode(23141)] = AspectSettings.AllocateQueue(23145);
            values[AspectSettings.DisposeTreeNode(23153)] = AspectSettings.AllocateQueue(23157);
            this.ListPartition[ConfigDictionary.containerCount] = new AspectStack(values);

            this.ListPartition[ConfigDictionary.rootCaption] = new LineTable(AspectSettings.AllocateQueue(23165));
            this.ListPartition[ConfigDictionary.lockList] = new AddinCollection(nextValues);
            
            // Nested stack stored as a single ListPartition entry. It is filled before assignment,
            // so it is complete when GenerateOutline reads it.
            AddinStack item3 = new AddinStack();
            item3[ConfigDictionary.optionsPosition] = ConfigDictionary.optionsPosition;
            item3[ConfigDictionary.dataInitialized] = new LineTable(AspectSettings.AllocateQueue(23173));
            this.ListPartition[ConfigDictionary.outputCount] = item3;

            // Both flags are set before BuildStub is generated.
            this.GenerateSelection = AspectSettings.DisposeTreeNode(23181) != 0;
            this.DisableDatabase = AspectSettings.DisposeTreeNode(23185) != 0;
            this.BuildStub = ServerLayout.GenerateOutline(this.ListPartition);

						FindForm();

            // Indexes TogglePciture directly, so these pages must exist after FindForm. Otherwise
            // an out-of-range exception is thrown.
            this.TogglePciture[AspectSettings.DisposeTreeNode(23189)].LoadAddin = new ContextQueue((BookmarkFactory)AspectSettings.DisposeTreeNode(23193), AspectSettings.AllocateQueue(23197));
            this.TogglePciture[AspectSettings.DisposeTreeNode(23205)].UncheckDevice = new LineTree((byte)AspectSettings.DisposeTreeNode(23209), (byte)AspectSettings.DisposeTreeNode(23213), (byte)AspectSettings.DisposeTreeNode(23217));
        }

        /// <summary>
        /// Unlike the public constructor, this one does not call UncheckEditor.
        /// </summary>
        internal OutlineEventArgs(String nextValues, AddinStack keywordsToken, bool addressPosition)
          : base(nextValues)
        {
            ConnectConnection = (ProjectEventArgs)AspectSettings.DisposeTreeNode(23221);
            ListPartition = keywordsToken;
            if (addressPosition)
            {
                lastHandler = nextValues;
                this.BuildStub = ServerLayout.GenerateOutline(this.ListPartition);
                // Copies an entry from the given stack into the regenerated stub. Only done when
                // addressPosition is true, because only then is BuildStub rebuilt.
                this.BuildStub[ConfigDictionary.nextAddress] = keywordsToken[ConfigDictionary.keywordsID];
            }

						FindForm();
        }

        public String HideDockingPane
        {
            get
            {
                // Reads from ListPartition but writes through RebuildDrive, so a value written and
                // then read back can differ.
                return ListPartition.GenerateDrive(TextFileSerializer.ShowBuilder(24588), (String)null);
            }

            set
            {
                RebuildDrive(value);
            }
        }

				public bool DetachDevice
				{
				    get
				    {
				        int ItemFind = this.SortPage;
				        return (ItemFind & AspectSettings.DisposeTreeNode(22757)) == AspectSettings.DisposeTreeNode(22761);
				    }
				    set
				    {
				        int ItemFind = this.SortPage;
				        if (value)
				        {
				            ItemFind = ItemFind | AspectSettings.DisposeTreeNode(22765);
				        }
				        else
				        {
				            ItemFind = ItemFind & AspectSettings.DisposeTreeNode(22769);
				        }
				        this.SortPage = ItemFind;
				        // Exclusive with ReplaceAssembly and ViewDeployment. Setting one of them
				        // clears the other two through their setters, which re-enter this group,
				        // so the order of these writes matters.
				        if (this.DetachDevice)
				        {
				            this.ReplaceAssembly = AspectSettings.DisposeTreeNode(22773) != 0;
				            this.ViewDeployment = AspectSettings.DisposeTreeNode(22777) != 0;
				        }
				    }
				}

        public bool GenerateSelection
        {
            get
            {
                int ItemFind = this.SortPage;
                // The bit polarity is inverted here: true clears the bit and false sets it, as the
                // setter shows. DeleteBookmark stores its flag the same way.
                return ((ItemFind & AspectSettings.DisposeTreeNode(22781)) == AspectSettings.DisposeTreeNode(22785)) == (AspectSettings.DisposeTreeNode(22789) != 0);
            }

            set
            {
                int ItemFind = this.SortPage;

                if (value)
                {
                    ItemFind &= AspectSettings.DisposeTreeNode(22793);
                }
                else
                {
                    ItemFind = ItemFind | AspectSettings.DisposeTreeNode(22797);
                }

                this.SortPage = ItemFind;
            }
        }

        public bool DeleteBookmark
        {
            get
            {
                int ItemFind = this.SortPage;
                return ((ItemFind & AspectSettings.DisposeTreeNode(22801)) == AspectSettings.DisposeTreeNode(22805)) == (AspectSettings.DisposeTreeNode(22809) != 0);
            }

            set
            {
                int ItemFind = this.SortPage;

                if (value)
                {
                    ItemFind &= AspectSettings.DisposeTreeNode(22813);
                }
                else
                {
                    ItemFind = ItemFind | AspectSettings.DisposeTreeNode(22817);
                }

                this.SortPage = ItemFind;
            }
        }

        public bool ReplaceAssembly
        {
            get
            {
                int ItemFind = this.SortPage;
                return (ItemFind & AspectSettings.DisposeTreeNode(22821)) == AspectSettings.DisposeTreeNode(22825);
            }

            set
            {
                int ItemFind = this.SortPage;
                if (value)
                {
                    ItemFind = ItemFind | AspectSettings.DisposeTreeNode(22829);
                }
                else
                {
                    ItemFind = ItemFind & AspectSettings.DisposeTreeNode(22833);
                }
                this.SortPage = ItemFind;
                // After the write this reads the stored flag, while ViewDeployment tests the
                // incoming value. Both react only when the flag ends up set.
                if (this.ReplaceAssembly)
                {
                    this.DetachDevice = AspectSettings.DisposeTreeNode(22837) != 0;
                    this.ViewDeployment = AspectSettings.DisposeTreeNode(22841) != 0;
                }
            }
        }

        public bool ViewDeployment
        {
            get
            {
                int ItemFind = this.SortPage;
                return (ItemFind & AspectSettings.DisposeTreeNode(22845)) == AspectSettings.DisposeTreeNode(22849);
            }

            set
            {
                int ItemFind = this.SortPage;
                if (value)
                {
                    ItemFind = ItemFind | AspectSettings.DisposeTreeNode(22853);
                }
                else
                {
                    ItemFind = ItemFind & AspectSettings.DisposeTreeNode(22857);
                }
                this.SortPage = ItemFind;
                if (value)
                {
                    this.DetachDevice = AspectSettings.DisposeTreeNode(22861) != 0;
                    this.ReplaceAssembly = AspectSettings.DisposeTreeNode(22865) != 0;
                }
            }
        }

				public bool OpenMenu
				{
				    get
				    {
				        int ItemFind = this.SortPage;
				        return (ItemFind & AspectSettings.DisposeTreeNode(22869)) == AspectSettings.DisposeTreeNode(22873);
				    }
				    set
				    {
				        int ItemFind = this.SortPage;
				        if (value)
				        {
				            ItemFind = ItemFind | AspectSettings.DisposeTreeNode(22877);
				        }
				        else
				        {
				            ItemFind = ItemFind & AspectSettings.DisposeTreeNode(22881);
				        }
				        this.SortPage = ItemFind;
				        // Setting this flag clears DeleteBookmark, GenerateSelection,
				        // ReplaceAssembly and DetachDevice through their own setters, with their
				        // side effects.
				        if (this.OpenMenu)
				        {
				            this.DeleteBookmark = AspectSettings.DisposeTreeNode(22885) != 0;
				            this.GenerateSelection = AspectSettings.DisposeTreeNode(22889) != 0;
				            this.ReplaceAssembly = AspectSettings.DisposeTreeNode(22893) != 0;
				            this.DetachDevice = AspectSettings.DisposeTreeNode(22897) != 0;
				        }
				    }
				}

				internal bool DeployMenuItem
				{
				    get
				    {
				        int ItemFind = this.SortPage;
				        return (ItemFind & AspectSettings.DisposeTreeNode(22901)) == AspectSettings.DisposeTreeNode(22905);
				    }
				    set
				    {
				        int ItemFind = this.SortPage;
				        if (value)
				        {
				            ItemFind = ItemFind | AspectSettings.DisposeTreeNode(22909);
				        }
				        else
				        {
				            ItemFind = ItemFind & AspectSettings.DisposeTreeNode(22913);
				        }
				        this.SortPage = ItemFind;
				    }
				}

        public int ViewMenuItem
        {
            get
            {
                return ListPartition.CopyIcon(TextFileSerializer.ShowBuilder(32117), AspectSettings.DisposeTreeNode(22917));
            }

            set
            {
                // Writes only when the comparison with the current value matches the configured
                // outcome, so the setter may skip storing a value.
                if ((ViewMenuItem == value) == (AspectSettings.DisposeTreeNode(22921) != 0))
                {
                    ListPartition[ConfigDictionary.parentOutput] = new LineTable(value);
                }
            }
        }

				protected override void RebuildDrive(Object nextValues)
				{
				    // A null value removes the stored entry, and any other value is stored through
				    // ToString. Afterwards every page is refreshed with CheckOutline.
				    if ((nextValues == this.SaveVector) == (AspectSettings.DisposeTreeNode(22925) != 0))
				    {
				        if (nextValues != null)
				        {
				            this.ListPartition[ConfigDictionary.idLength] = new AddinCollection(nextValues.ToString());
				        }
				        else
				        {
				            this.ListPartition[ConfigDictionary.idLength] = null;
				        }

				        for (int CacheProjectFactory = AspectSettings.DisposeTreeNode(22929); CacheProjectFactory < this.TogglePciture.Count; CacheProjectFactory += AspectSettings.DisposeTreeNode(22937))
				        {
				            this.TogglePciture[CacheProjectFactory].CheckOutline(AspectSettings.DisposeTreeNode(22933) != 0);
				        }
				    }
				}

				internal override void OrderCondition(VectorSet nextValues)
				{
					// SaveVector is set before HideDockingPane, because RebuildDrive compares its
					// argument against SaveVector. With the order swapped, the comparison would
					// use the old value.
					bool UsageBrowser = this.DisableDatabase;
					this.DisableDatabase = AspectSettings.DisposeTreeNode(22941) != 0;

					    this.SaveVector = nextValues.SplitProject;
					    this.HideDockingPane = nextValues.SplitProject;

					    this.DisableDatabase = UsageBrowser;

					    base.OrderCondition(nextValues);

					    // Each flag setter may clear the others in its exclusive group. With the
					    // assignments in this order, the last one written wins among DetachDevice,
					    // ReplaceAssembly and ViewDeployment.
					    if ((nextValues.OrderOutline == AspectSettings.UncheckView(22945)) == (AspectSettings.DisposeTreeNode(22953) != 0))
					    {
					        this.DetachDevice = (nextValues.OrderOutline & AspectSettings.DisposeTreeNode(22957)) == AspectSettings.DisposeTreeNode(22961);
					        this.ReplaceAssembly = (nextValues.OrderOutline & AspectSettings.DisposeTreeNode(22965)) == AspectSettings.DisposeTreeNode(22969);
					        this.DeleteBookmark = ((nextValues.OrderOutline & AspectSettings.DisposeTreeNode(22973)) == AspectSettings.DisposeTreeNode(22977)) == (AspectSettings.DisposeTreeNode(22981) != 0);
					        this.GenerateSelection = ((nextValues.OrderOutline & AspectSettings.DisposeTreeNode(22985)) == AspectSettings.DisposeTreeNode(22989)) == (AspectSettings.DisposeTreeNode(22993) != 0);
					        this.ViewDeployment = (nextValues.OrderOutline & AspectSettings.DisposeTreeNode(22997)) == AspectSettings.DisposeTreeNode(23001);
					    }
					    else
					    {
					        if ((nextValues.DisposeServer == AspectSettings.UncheckView(23005)) == (AspectSettings.DisposeTreeNode(23013) != 0))
					        {
					            this.DetachDevice = (nextValues.DisposeServer & AspectSettings.DisposeTreeNode(23017)) == AspectSettings.DisposeTreeNode(23021);
					            this.ReplaceAssembly = (nextValues.DisposeServer & AspectSettings.DisposeTreeNode(23025)) == AspectSettings.DisposeTreeNode(23029);
					            this.DeleteBookmark = ((nextValues.DisposeServer & AspectSettings.DisposeTreeNode(23033)) == AspectSettings.DisposeTreeNode(23037)) == (AspectSettings.DisposeTreeNode(23041) != 0);
					            this.GenerateSelection = ((nextValues.DisposeServer & AspectSettings.DisposeTreeNode(23045)) == AspectSettings.DisposeTreeNode(23049)) == (AspectSettings.DisposeTreeNode(23053) != 0);
					            // This branch reads ViewDeployment from OrderOutline, not
					            // DisposeServer, and the ReplaceRegistry branch below reads every
					            // flag from OrderOutline as well.
					            this.ViewDeployment = (nextValues.OrderOutline & AspectSettings.DisposeTreeNode(23057)) == AspectSettings.DisposeTreeNode(23061);
					        }

					        if ((nextValues.ReplaceRegistry == AspectSettings.UncheckView(23065)) == (AspectSettings.DisposeTreeNode(23073) != 0))
					        {
					            this.DetachDevice = ((nextValues.OrderOutline & AspectSettings.DisposeTreeNode(23077)) == AspectSettings.DisposeTreeNode(23081)) == (AspectSettings.DisposeTreeNode(23085) != 0);
					            this.ReplaceAssembly = ((nextValues.OrderOutline & AspectSettings.DisposeTreeNode(23089)) == AspectSettings.DisposeTreeNode(23093)) == (AspectSettings.DisposeTreeNode(23097) != 0);
					            this.DeleteBookmark = (nextValues.OrderOutline & AspectSettings.DisposeTreeNode(23101)) == AspectSettings.DisposeTreeNode(23105);
					            this.GenerateSelection = (nextValues.OrderOutline & AspectSettings.DisposeTreeNode(23109)) == AspectSettings.DisposeTreeNode(23113);
					            this.ViewDeployment = ((nextValues.OrderOutline & AspectSettings.DisposeTreeNode(23117)) == AspectSettings.DisposeTreeNode(23121)) == (AspectSettings.DisposeTreeNode(23125) != 0);
					        }
					    }
					}

				internal override void ClearPciture(AssemblyList nextValues)
				{
					bool UsageBrowser = this.DisableDatabase;
					this.DisableDatabase = AspectSettings.DisposeTreeNode(23129) != 0;

					    // Same ordering as OrderCondition: SaveVector is set before
					    // HideDockingPane so that RebuildDrive compares against the new value.
					    this.SaveVector = nextValues.AllocateQueue;
					    this.HideDockingPane = nextValues.AllocateQueue;

					    this.DisableDatabase = UsageBrowser;
				}
    }
}
