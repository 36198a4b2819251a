/*
 * Specializes QueueEditor for one pane kind. The public constructor validates the name, fills the
 * node dictionary with a fixed set of entries, builds the outline and creates the pane nodes. The
 * internal constructor wraps a dictionary that already exists. NavigateDockingPane falls back to
 * the pane's own NavigateAssistant value when the stored value is empty.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class NetworkLayout : QueueEditor
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NetworkLayout" /> class.
		/// </summary>
		public NetworkLayout(string nextValues): base(nextValues)
		{
			// The base constructor stores the name without checking it, so the name is validated
			// here before anything else is built.
			this.UncheckEditor(nextValues);

			// This is set before FindForm because UncheckQueue chooses the pane node class from
			// this value.
			this.ConnectConnection = (ProjectEventArgs)AspectSettings.DisposeTreeNode(21297);
			// These writes go through the indexer of the dictionary that the base constructor
			// created, not through the ListPartition setter. ResolveStub therefore keeps the name
			// that was passed in, and no context cache is rebuilt.
			this.ListPartition[ConfigDictionary.captionToken] = ConfigDictionary.messagePosition;
			this.ListPartition[ConfigDictionary.previousMessage] = new LineTable(AspectSettings.AllocateQueue(21301));
			this.ListPartition[ConfigDictionary.childTimer] = ConfigDictionary.lineCache;
			this.ListPartition[ConfigDictionary.filterPosition] = ConfigDictionary.lastLock;
			this.ListPartition[ConfigDictionary.keywordsList] = ConfigDictionary.captionSet;
			double[] containerValues = new double[AspectSettings.DisposeTreeNode(21309)];
			containerValues[AspectSettings.DisposeTreeNode(21313)] = AspectSettings.AllocateQueue(21317);
			containerValues[AspectSettings.DisposeTreeNode(21325)] = AspectSettings.AllocateQueue(21329);
			this.ListPartition[ConfigDictionary.containerCount] = new AspectStack(containerValues);
			this.ListPartition[ConfigDictionary.rootCaption] = new LineTable(AspectSettings.AllocateQueue(21337));
			this.ListPartition[ConfigDictionary.lockList] = new AddinCollection(nextValues);
			AddinStack fontsNode = new AddinStack();
			fontsNode[ConfigDictionary.optionsPosition] = ConfigDictionary.optionsPosition;
			fontsNode[ConfigDictionary.dataInitialized] = new LineTable(AspectSettings.AllocateQueue(21345));
			this.ListPartition[ConfigDictionary.outputCount] = fontsNode;
			// The outline is built only after every entry has been written. FindForm then creates
			// the pane nodes that the next two lines configure.
			this.BuildStub = ServerLayout.GenerateOutline(this.ListPartition);
			this.FindForm();

			// This relies on FindForm having just added the pane node at this index.
			this.TogglePciture[AspectSettings.DisposeTreeNode(21353)].LoadAddin = new ContextQueue((BookmarkFactory)AspectSettings.DisposeTreeNode(21357), AspectSettings.AllocateQueue(21361));
			this.TogglePciture[AspectSettings.DisposeTreeNode(21369)].UncheckDevice = new LineTree((byte)AspectSettings.DisposeTreeNode(21373), (byte)AspectSettings.DisposeTreeNode(21377), (byte)AspectSettings.DisposeTreeNode(21381));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NetworkLayout"/> class.
		/// </summary>
		internal NetworkLayout(string nextValues, AddinStack keywordsToken, bool addressPosition)
			: base(nextValues)
		{
			this.ConnectConnection = (ProjectEventArgs)AspectSettings.DisposeTreeNode(21385);
			// Assigning through the setter recomputes ResolveStub from the dictionary's parent
			// chain and rebuilds the four context caches.
			this.ListPartition = keywordsToken;
			// When the flag is true, the caller's name replaces the computed name and the outline
			// is built. When it is false, BuildStub stays null.
			if(addressPosition)
			{
				this.lastHandler = nextValues;
				this.BuildStub = ServerLayout.GenerateOutline(this.ListPartition);
			}
			this.FindForm();
		}

		public string EditXmlFile
		{
			// If the node at this index is not a ContextType, the as-cast yields null and the
			// member access throws NullReferenceException.
			get { return (this.TogglePciture[AspectSettings.DisposeTreeNode(21289)] as ContextType).NavigateAssistant; }
			set { (this.TogglePciture[AspectSettings.DisposeTreeNode(21293)] as ContextType).NavigateAssistant = value; }
		}

		public override string NavigateDockingPane
		{
			get
			{
				string uri = base.NavigateDockingPane;
				// Only an empty string triggers the fallback. A missing entry comes back as null
				// from the base getter and is returned unchanged.
				if(uri == "")
				{
					uri = this.EditXmlFile;
				}
				return uri;
			}
			set { base.NavigateDockingPane = value; }
		}
	}
}
