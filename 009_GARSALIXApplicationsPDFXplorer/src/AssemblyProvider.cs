using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Editor model that checks one page out of the pages in TogglePciture and exposes that page's
    /// action as its value.
    /// </summary>
    public class AssemblyProvider : QueueEditor
    {
        public AssemblyProvider(String nextValues)
          : base(nextValues)
        {
            // UncheckEditor runs before ListPartition is filled, and BuildStub is generated last,
            // so the outline is built from the entries set above it.
            UncheckEditor(nextValues);
            ConnectConnection = (ProjectEventArgs)AspectSettings.DisposeTreeNode(22153);
            this.ListPartition[ConfigDictionary.captionToken] = ConfigDictionary.messagePosition;
            this.ListPartition[ConfigDictionary.lockList] = new AddinCollection(nextValues);
            this.ListPartition[ConfigDictionary.idLength] = ConfigDictionary.categoryList;
            this.ListPartition[ConfigDictionary.uriID] = new AspectStack();
            this.ListPartition[ConfigDictionary.previousMessage] = new LineTable(AspectSettings.AllocateQueue(22157));
            this.BuildStub = ServerLayout.GenerateOutline(this.ListPartition);
        }

        /// <summary>
        /// Rebuilds the editor from an existing AddinStack. BuildStub is regenerated only when
        /// addressPosition is true; otherwise the previous stub is kept.
        /// </summary>
        internal AssemblyProvider(String nextValues, AddinStack keywordsToken, bool addressPosition)
          : base(nextValues)
        {
            UncheckEditor(nextValues);
            ConnectConnection = (ProjectEventArgs)AspectSettings.DisposeTreeNode(22165);
            ListPartition = keywordsToken;
            if(addressPosition)
            {
                lastHandler = nextValues;
                this.BuildStub = ServerLayout.GenerateOutline(this.ListPartition);
            }

            // FindForm runs in both branches, after ListPartition has been replaced.
            FindForm();
        }

				public bool ViewSymbol
				{
				    get
				    {
				        // Every flag property reads SortPage and writes it back whole, so setting
				        // one flag leaves the others in SortPage unchanged.
				        int ItemFind = this.SortPage;
				        return (ItemFind & AspectSettings.DisposeTreeNode(21881)) == AspectSettings.DisposeTreeNode(21885);
				    }
				    set
				    {
				        int ItemFind = this.SortPage;
				        if (value)
				        {
				            ItemFind = ItemFind | AspectSettings.DisposeTreeNode(21889);
				        }
				        else
				        {
				            ItemFind = ItemFind & AspectSettings.DisposeTreeNode(21893);
				        }
				        this.SortPage = ItemFind;
				    }
				}

				public bool OrderFunction
				{
				    get
				    {
				        int ItemFind = this.SortPage;
				        return (ItemFind & AspectSettings.DisposeTreeNode(21897)) == AspectSettings.DisposeTreeNode(21901);
				    }
				    set
				    {
				        int ItemFind = this.SortPage;
				        if (value)
				        {
				            ItemFind = ItemFind | AspectSettings.DisposeTreeNode(21905);
				        }
				        else
				        {
				            ItemFind = ItemFind & AspectSettings.DisposeTreeNode(21909);
				        }
				        this.SortPage = ItemFind;
				    }
				}

				/// <summary>
				/// Gets or sets the index of the checked page.
				/// </summary>
				public int DisposePage
				{
				    get
				    {
				        // Keeps its start value when no page is checked. The setter compares
				        // against that same kind of sentinel, so both must stay in step.
				        int CacheProjectFactory = AspectSettings.DisposeTreeNode(21913);

				        // Returns the first checked page only. If more than one page is checked,
				        // the later ones are ignored.
				        for (int i = AspectSettings.DisposeTreeNode(21917); i < this.TogglePciture.Count; i += AspectSettings.DisposeTreeNode(21921))
				        {
				            // The "as" cast gives null for items that are not ClientStream, and
				            // reading SearchMethod on null then throws. All pages must be
				            // ClientStream.
				            ClientStream page = this.TogglePciture[i] as ClientStream;

				            if (page.SearchMethod)
				            {
				                CacheProjectFactory = i;
				                break;
				            }
				        }

				        return CacheProjectFactory;
				    }
				    set
				    {
				        // Rejects indexes outside the page range before TogglePciture is indexed
				        // below.
				        if (value < AspectSettings.DisposeTreeNode(21925) ? AspectSettings.DisposeTreeNode(21933) != 0 : (value < this.TogglePciture.Count) == (AspectSettings.DisposeTreeNode(21929) != 0))
				        {
				            throw new ArgumentOutOfRangeException(TextFileSerializer.ShowBuilder(31289), TextFileSerializer.ShowBuilder(31670));
				        }

				        // The sentinel index clears every page through SplitImage instead of
				        // checking one.
				        if (value == AspectSettings.DisposeTreeNode(21937))
				        {
				            this.SplitImage = AspectSettings.DisposeTreeNode(21941) != 0;

				            return;
				        }

				        ClientStream page = this.TogglePciture[value] as ClientStream;
				        // Checks the page without unchecking the others, so callers that want a
				        // single checked page must clear first.
				        page.SearchMethod = AspectSettings.DisposeTreeNode(21945) != 0;
				    }
				}

        /// <summary>
        /// Gets the action string of the current page.
        /// </summary>
        internal String AddActivity
        {
            get
            {
                // DisposePage is evaluated twice here. Both reads must agree, because the second
                // one indexes TogglePciture.
                if ((this.DisposePage == AspectSettings.DisposeTreeNode(21949)) == (AspectSettings.DisposeTreeNode(21953) != 0))
                {
                    // Casts to TemplateTree, while the other members cast pages to ClientStream.
                    // The page at this index must be a TemplateTree, or the cast gives null and
                    // the access throws.
                    String ActionProject = (this.TogglePciture[this.DisposePage] as TemplateTree).ReduceAction;

                    return ActionProject;
                }

                return null;
            }

            set
            {
                // Writes go through RebuildDrive, so strings, bools and null follow its rules.
                RebuildDrive(value);
            }
        }

        /// <summary>
        /// Checks or unchecks all pages.
        /// </summary>
        public bool SplitImage
        {
            set
            {
                // Write-only. An empty TogglePciture makes this a no-op.
                for (int i = AspectSettings.DisposeTreeNode(22029); i < this.TogglePciture.Count; i += AspectSettings.DisposeTreeNode(22033))
                {
                    ClientStream page = this.TogglePciture[i] as ClientStream;
                    page.SearchMethod = value;
                }
              
            }
        }

        /// <summary>
        /// Gets the action of the checked page or an empty string.
        /// </summary>
        /// <returns>The action or an empty string.</returns>
        protected override Object AddMethod()
        {
            for (int i = AspectSettings.DisposeTreeNode(22037); i < this.TogglePciture.Count; i += AspectSettings.DisposeTreeNode(22041))
            {
                ClientStream page = this.TogglePciture[i] as ClientStream;

                if (page.SearchMethod)
                {
                    return page.ReduceAction;
                }
            }

            // No checked page gives an empty string, not null, unlike the AddActivity getter.
            return "";
        }

        /// <summary>
        /// Sets the value. If value is a boolean, all pages are set to the value of the boolean.
        /// Otherwise the page whose action equals value is checked.
        /// </summary>
        /// <param name="nextValues">The value or null.</param>
        protected override void RebuildDrive(Object nextValues)
        {
						if (nextValues == null)
						{
						    // null resets all pages through SplitImage, using the same value
						    // source as the bool branch.
						    this.SplitImage = AspectSettings.DisposeTreeNode(22045) != 0;
						}
						else
						{
						    // Only an exact bool is treated as a flag. Any other type, such as a
						    // boxed int, is matched by its ToString against page actions.
						    if (nextValues.GetType() == typeof(bool))
						    {
						        this.SplitImage = (bool)nextValues;
						    }
						    else
						    {
						        string DataStyle = nextValues.ToString();

						        // All pages are reset first, so an action with no matching page
						        // leaves none checked.
						        this.SplitImage = AspectSettings.DisposeTreeNode(22049) != 0;

						        for (int CacheProjectFactory = AspectSettings.DisposeTreeNode(22053); CacheProjectFactory < this.TogglePciture.Count; CacheProjectFactory += AspectSettings.DisposeTreeNode(22061))
						        {
						            ClientStream page = this.TogglePciture[CacheProjectFactory] as ClientStream;

						            // Ordinal string equality is used, and only the first page
						            // with that action is checked.
						            if (page.ReduceAction == DataStyle)
						            {
						                page.SearchMethod = AspectSettings.DisposeTreeNode(22057) != 0;
						                break;
						            }
						        }
						    }
						}
				}

        protected override void UncheckLine(object nextValues)
        {
            // Stores the value only when its result against SaveVector matches the configured
            // outcome. The value is compared by reference because both sides are object. A null
            // value is stored as an empty string.
            if ((nextValues == this.SaveVector) == (AspectSettings.DisposeTreeNode(22065) != 0))
            {
                String ActionProject = nextValues != null ? nextValues.ToString() : "";
                this.ListPartition[ConfigDictionary.sessionMap] = new ActivitySettings(ActionProject);
            }
        }

        internal override void OrderCondition(VectorSet nextValues)
        {
					// DisableDatabase is saved, overridden while AddActivity is assigned, and
					// restored before base.OrderCondition runs, so the base call sees the caller's
					// setting.
					bool UsageBrowser = this.DisableDatabase;
					this.DisableDatabase = AspectSettings.DisposeTreeNode(22069) != 0;

					    if (nextValues.SplitProject.Length > AspectSettings.DisposeTreeNode(22073))
					    {
					        // The prefix test decides how many leading characters are dropped
					        // before the rest is used as the action. An empty SplitProject is
					        // skipped above.
					        Int32 CacheProjectFactory = nextValues.SplitProject.StartsWith(TextFileSerializer.ShowBuilder(1671)) ? AspectSettings.DisposeTreeNode(22081) : AspectSettings.DisposeTreeNode(22077);
					        this.AddActivity = nextValues.SplitProject.Substring(CacheProjectFactory);
					    }

					    this.DisableDatabase = UsageBrowser;

					    base.OrderCondition(nextValues);

					    // OrderOutline is the first source used. DisposeServer and ReplaceRegistry
					    // are read only when it does not match, and ReplaceRegistry is applied
					    // last, so it wins over DisposeServer.
					    if ((nextValues.OrderOutline == AspectSettings.UncheckView(22085)) == (AspectSettings.DisposeTreeNode(22093) != 0))
					    {
					        this.ViewSymbol = (nextValues.OrderOutline & AspectSettings.DisposeTreeNode(22097)) == AspectSettings.DisposeTreeNode(22101);
					    }
					    else
					    {
					        if ((nextValues.DisposeServer == AspectSettings.UncheckView(22105)) == (AspectSettings.DisposeTreeNode(22113) != 0))
					        {
					            this.ViewSymbol = (nextValues.DisposeServer & AspectSettings.DisposeTreeNode(22117)) == AspectSettings.DisposeTreeNode(22121);
					        }

					        if ((nextValues.ReplaceRegistry == AspectSettings.UncheckView(22125)) == (AspectSettings.DisposeTreeNode(22133) != 0))
					        {
					            this.ViewSymbol = ((nextValues.ReplaceRegistry & AspectSettings.DisposeTreeNode(22137)) == AspectSettings.DisposeTreeNode(22141)) == (AspectSettings.DisposeTreeNode(22145) != 0);
					        }
					    }
					}

        internal override void ClearPciture(AssemblyList nextValues)
        {
            // Same save, override and restore pattern as OrderCondition, so that assigning
            // AddActivity runs under the temporary DisableDatabase value.
            bool UsageBrowser = this.DisableDatabase;
            this.DisableDatabase = AspectSettings.DisposeTreeNode(22149) != 0;

            this.AddActivity = nextValues.AllocateQueue;

            this.DisableDatabase = UsageBrowser;
        }
    }
}
