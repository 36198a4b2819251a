/*
 * Manages one document node: an AddinStack dictionary, the pane nodes made from it, its name and
 * four cached contexts. Setting ListPartition derives the name by walking parent links and then
 * rebuilds the caches from the dictionary's variableSet entry. The context setters write back into
 * that same entry. ResolveStub renames the node: it validates the name, notifies the owning
 * DomainStack if there is one, and rewrites the lockList entry and the outline. FindForm turns the
 * dictionary, or each of its children, into pane nodes whose class follows ConnectConnection, so
 * that value must be set first.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	public class QueueEditor
	{
		/// <summary>
		/// This is the node dictionary behind ListPartition and AllocateProject. The constructor
		/// starts it as a new PathEditor.
		/// </summary>
		private AddinStack cntl;
		/// <summary>
		/// Holds the outline built from the dictionary. BuildStub exposes it, and the ResolveStub
		/// setter rebuilds it.
		/// </summary>
		private AddinStack controlElement;
		protected bool addressPosition;
		private DomainStack owner;
		private TreeNodeOptions nodes;
		private ProjectEventArgs linkType;
		/// <summary>
		/// Holds the node name. The ListPartition setter overwrites it with a path computed from
		/// parent links.
		/// </summary>
		protected string lastHandler;
		protected object parentPath;
		protected object outputPosition;
		/// <summary>
		/// DisposeActivity clears and refills these four caches together, and each cache's property
		/// setter mirrors it into the dictionary.
		/// </summary>
		private MemoryContext editorContext = null;
		private MemoryContext assemblyContext = null;
		private MemoryContext storeContext = null;
		private MemoryContext pageContext = null;

		internal QueueEditor(string nextValues)
		{
			this.lastHandler = nextValues;
			// The collection starts empty and is filled by FindForm.
			this.nodes = new TreeNodeOptions(this);
			this.linkType = (ProjectEventArgs)AspectSettings.DisposeTreeNode(18505);
			// The field is assigned directly rather than through ListPartition, so the name passed
			// in is kept and no context cache is built.
			this.cntl = new PathEditor();
		}

		internal AddinStack ListPartition
		{
			get { return this.cntl; }
			set
			{
				// The dictionary is stored first because DisposeActivity reads it back through
				// this property.
				this.cntl = value;
				string nextValues = "";
				AddinStack iCurNode = this.cntl;
				bool emptyFlag = AspectSettings.DisposeTreeNode(18205) != 0;
				// Walks up through nextAddress parent links and puts each visited value and a
				// separator in front of the text collected so far. If the walk visits c, then b,
				// then a, the name reads a, separator, b, separator, c.
				while(iCurNode != null)
				{
					string cornerValue = iCurNode.GenerateDrive(TextFileSerializer.ShowBuilder(24146), "");
					// Whether a value ends the walk depends on whether it is empty and on
					// emptyFlag. emptyFlag is reassigned after the first step.
					if(((cornerValue != "") ? AspectSettings.DisposeTreeNode(18213) : ((emptyFlag ? 1 : 0) == AspectSettings.DisposeTreeNode(18209) ? 1 : 0)) != 0)
						break;
					if(nextValues != "")
					{
						nextValues = cornerValue + TextFileSerializer.ShowBuilder(26393) + nextValues;
					}
					else
					{
						nextValues = cornerValue;
					}
					AddinStack iParentNode = iCurNode[ConfigDictionary.nextAddress] as AddinStack;
					emptyFlag = AspectSettings.DisposeTreeNode(18217) != 0;
					// A node that names itself as its parent ends the walk, so a self-loop cannot
					// spin forever. A null parent ends the walk either here or at the while test.
					if(((iParentNode == null) ? AspectSettings.DisposeTreeNode(18221) : ((object)iParentNode == (object)iCurNode ? 1 : 0)) != 0)
						break;
					iCurNode = iParentNode;
				}
				// The computed path replaces the stored name before the caches are rebuilt from
				// the new dictionary.
				this.lastHandler = nextValues;
				this.DisposeActivity();
			}
		}
		internal AddinStack BuildStub
		{
			get { return this.controlElement; }
			set { this.controlElement = value; }
		}

		internal System.Collections.Generic.List<AddinStack> UncheckDomain
		{
			get
			{
				// Collects the node and its ancestors. The walk stops at a null parent or at the
				// first ancestor that holds a childVersion array, and that ancestor is left out of
				// the list.
				System.Collections.Generic.List<AddinStack> nodelist = new System.Collections.Generic.List<AddinStack>();

				nodelist.Add(this.cntl);
				AddinStack iCurNode = this.cntl;
				while(iCurNode != null)
				{
					AddinStack iParentNode = iCurNode[ConfigDictionary.nextAddress] as AddinStack;
					if(iParentNode == null)
						break;
					iCurNode = iParentNode;
					AspectStack children = iCurNode[ConfigDictionary.childVersion] as AspectStack;
					if(children != null)
						break;
					// Ancestors are inserted at a fixed position rather than appended.
					nodelist.Insert(AspectSettings.DisposeTreeNode(18229), iCurNode);
				}
				return nodelist;
			}
		}

		internal int SortPage
		{
			// The getter supplies a default when the number is missing. The setter stores the
			// value as a double wrapped in a LineTable.
			get { return this.cntl.CopyIcon(TextFileSerializer.ShowBuilder(28551), AspectSettings.DisposeTreeNode(18237)); }
			set { this.cntl[ConfigDictionary.previousMessage] = new LineTable((double)value); }
		}

		internal bool ExitPlugin
		{
			get { return this.addressPosition; }
			set { this.addressPosition = value; }
		}

		public AddinStack AllocateProject
		{
			get { return this.cntl; }
		}

		public DomainStack DisconnectEmulator
		{
			get { return this.owner; }
			internal set { this.owner = value; }
		}

		public TreeNodeOptions TogglePciture
		{
			get { return this.nodes; }
		}

		public ProjectEventArgs ConnectConnection
		{
			get { return this.linkType; }
			internal set { this.linkType = value; }
		}

		public string ResolveStub
		{
			get { return this.lastHandler; }
			set
			{
				// Null names, empty names and names with a blank segment are rejected before
				// anything changes.
				this.UncheckEditor(value);

				if(this.DisconnectEmulator != null)
				{
					// GenerateOutline is called on the group, and on each page's ViewMenuItem,
					// only when the owner's ReduceGroup already has an entry under the new name.
					if(this.DisconnectEmulator.ReduceGroup[value] != null)
					{
						this.DisconnectEmulator.ReduceGroup.GenerateOutline(this);
						for(int i = AspectSettings.DisposeTreeNode(18241); i < this.DisconnectEmulator.SplitProject.OpenPage.Count; i += AspectSettings.DisposeTreeNode(18245))
						{
							this.DisconnectEmulator.SplitProject.OpenPage[i].ViewMenuItem.GenerateOutline(this);
						}
					}
					this.DisconnectEmulator.BatchBuildToolbar(this);
				}

				// The entry and the outline are rewritten before ReplaceRegistry, and the field is
				// set last, so ResolveStub still returns the old name during that call.
				this.ListPartition[ConfigDictionary.lockList] = new AddinCollection(value);
				this.controlElement = ServerLayout.GenerateOutline(this.cntl);
				if(this.DisconnectEmulator != null)
				{
					this.DisconnectEmulator.ReplaceRegistry(this, value);
				}
				this.lastHandler = value;
			}
		}

		public object SaveVector
		{
			// Both accessors go through virtual methods, so derived editors can change how the
			// value is read and stored.
			get { return AddMethod(); }
			set { RebuildDrive(value); }
		}

		public object PublishOutline
		{
			get { return CleanBitmap(); }
			set { UncheckLine(value); }
		}

		public virtual string NavigateDockingPane
		{
			get { return this.cntl.GenerateDrive(TextFileSerializer.ShowBuilder(28558), null); }
			set
			{
				// Writes only when the value differs from the stored one. Null clears the entry by
				// storing null, and the getter returns null when the entry is missing.
				if(value != this.NavigateDockingPane)
				{
					if(value != null)
					{
						this.cntl[ConfigDictionary.propStoreInitialized] = new AddinCollection(value);
					}
					else
					{
						this.cntl[ConfigDictionary.propStoreInitialized] = null;
					}
				}
			}
		}

		public string CopyConfig
		{
			get { return this.cntl.GenerateDrive(TextFileSerializer.ShowBuilder(28565), null); }
			set
			{
				// Follows the same pattern as NavigateDockingPane under its own key.
				if(value != this.CopyConfig)
				{
					if(value != null)
					{
						this.cntl[ConfigDictionary.rootValues] = new AddinCollection(value);
					}
					else
					{
						this.cntl[ConfigDictionary.rootValues] = null;
					}
				}
			}
		}

		public bool DisableDatabase
		{
			get
			{
				int iType = this.SortPage;
				// Each flag is a bit test on SortPage. The setters read the number, OR in or AND
				// with a mask, and write the result back through the SortPage setter.
				return(iType & AspectSettings.DisposeTreeNode(18249)) == AspectSettings.DisposeTreeNode(18253);
			}
			set
			{
				int iType = this.SortPage;
				if(value)
				{
					iType |= AspectSettings.DisposeTreeNode(18257);
				}
				else
				{
					iType &= AspectSettings.DisposeTreeNode(18261);
				}
				this.SortPage = iType;
			}
		}

		public bool EnableMemory
		{
			get
			{
				int iType = this.SortPage;
				return(iType & AspectSettings.DisposeTreeNode(18265)) == AspectSettings.DisposeTreeNode(18269);
			}
			set
			{
				int iType = this.SortPage;
				if(value)
				{
					iType |= AspectSettings.DisposeTreeNode(18273);
				}
				else
				{
					iType &= AspectSettings.DisposeTreeNode(18277);
				}
				this.SortPage = iType;
			}
		}

		public bool ListConfig
		{
			get
			{
				int iType = this.SortPage;
				return((iType & AspectSettings.DisposeTreeNode(18281)) == AspectSettings.DisposeTreeNode(18285) ? 1 : 0) == AspectSettings.DisposeTreeNode(18289);
			}
			set
			{
				int iType = this.SortPage;
				if(value)
				{
					// This setter is the reverse of the two above: true applies the AND mask and
					// false applies the OR mask.
					iType &= AspectSettings.DisposeTreeNode(18293);
				}
				else
				{
					iType |= AspectSettings.DisposeTreeNode(18297);
				}
				this.SortPage = iType;
			}
		}

		public MemoryContext AddEditor
		{
			get { return this.editorContext; }
			set
			{
				this.editorContext = value;
				// Each context setter also mirrors the context's UnregisterPage into the
				// variableSet entry under its own key, or removes that key when the value is null.
				this.AllocateDockingPane(TextFileSerializer.ShowBuilder(28572), this.editorContext);
			}
		}

		public MemoryContext OrderAssembly
		{
			get { return this.assemblyContext; }
			set
			{
				this.assemblyContext = value;
				this.AllocateDockingPane(TextFileSerializer.ShowBuilder(2015), this.assemblyContext);
			}
		}

		public MemoryContext ResolveStore
		{
			get { return this.storeContext; }
			set
			{
				this.storeContext = value;
				this.AllocateDockingPane(TextFileSerializer.ShowBuilder(24588), this.storeContext);
			}
		}

		public MemoryContext OpenPage
		{
			get { return this.pageContext; }
			set
			{
				this.pageContext = value;
				this.AllocateDockingPane(TextFileSerializer.ShowBuilder(14326), this.pageContext);
			}
		}

		protected virtual object AddMethod()
		{
			return this.cntl.GenerateDrive(TextFileSerializer.ShowBuilder(24588), "");
		}

		protected virtual void RebuildDrive(object nextValues)
		{
			// Both sides are object, so this is a reference comparison with the current
			// SaveVector. A null value is stored as empty text, and any other value as its
			// ToString result.
			if((nextValues == this.SaveVector ? 1 : 0) == AspectSettings.DisposeTreeNode(18301))
			{
				string strValue = (nextValues != null) ? nextValues.ToString() : "";
				this.cntl[ConfigDictionary.idLength] = new AddinCollection(strValue);
			}
		}

		protected virtual object CleanBitmap()
		{
			return this.cntl.GenerateDrive(TextFileSerializer.ShowBuilder(28577), "");
		}

		protected virtual void UncheckLine(object nextValues)
		{
			if((nextValues == this.SaveVector ? 1 : 0) == AspectSettings.DisposeTreeNode(18305))
			{
				string strValue = (nextValues != null) ? nextValues.ToString() : "";
				// Works like RebuildDrive but writes the sessionMap entry.
				this.cntl[ConfigDictionary.sessionMap] = new AddinCollection(strValue);
			}
		}

		/// <summary>
		/// Does nothing here. Derived editors may override it.
		/// </summary>
		protected internal virtual void CloseBuilder()
		{
		}

		internal void QuoteBitmap()
		{
			// Runs only when the dictionary's type string matches. It copies the dictionary, hands
			// the copy to a pane node and, depending on the index found, also places the copy in
			// the parent's handlerDisposed array.
			string sType = this.cntl.GenerateDrive(TextFileSerializer.ShowBuilder(1991), "");
			if(sType == TextFileSerializer.ShowBuilder(14306))
			{
				int iIndex = AspectSettings.DisposeTreeNode(18309);
				if(((this.nodes[AspectSettings.DisposeTreeNode(18313)].InsertTextFile == null) ? AspectSettings.DisposeTreeNode(18321) : (this.nodes[AspectSettings.DisposeTreeNode(18317)].InsertTextFile.DeployMenuItem != null ? 1 : 0)) != 0)
				{
					// IndexOf gives this node's position in its parent's DeployMenuItem list. The
					// copy is written to that same slot below.
					iIndex = this.nodes[AspectSettings.DisposeTreeNode(18325)].InsertTextFile.DeployMenuItem.IndexOf(this.nodes[AspectSettings.DisposeTreeNode(18329)]);
				}
				AddinStack newPdfCtrl = ServerLayout.CopyEmulator(this.cntl);
				if(newPdfCtrl != null)
				{
					this.nodes[AspectSettings.DisposeTreeNode(18333)].PrintProject = newPdfCtrl;
					if((iIndex == AspectSettings.DisposeTreeNode(18337) ? 1 : 0) == AspectSettings.DisposeTreeNode(18341))
					{
						AspectStack fileNameData = this.nodes[AspectSettings.DisposeTreeNode(18345)].InsertTextFile.PublishOutline[ConfigDictionary.handlerDisposed] as AspectStack;
						fileNameData[iIndex] = newPdfCtrl;
					}
				}
			}
		}

		internal void UncheckEditor(string nextValues)
		{
			// Null or empty input raises ArgumentNullException. Otherwise the name is split on one
			// separator character, and an empty or whitespace-only segment, such as two separators
			// in a row would produce, raises ArgumentException.
			if(string.IsNullOrEmpty(nextValues))
			{
				throw new System.ArgumentNullException(TextFileSerializer.ShowBuilder(25312), TextFileSerializer.ShowBuilder(24529));
			}

			char[] separators = new char[AspectSettings.DisposeTreeNode(18349)];
			separators[AspectSettings.DisposeTreeNode(18353)] = (char)AspectSettings.DisposeTreeNode(18357);
			string[] items = nextValues.Split(separators);
			for(int i = AspectSettings.DisposeTreeNode(18361); i < items.Length; i += AspectSettings.DisposeTreeNode(18365))
			{
				if(items[i].Trim() == "")
				{
					throw new System.ArgumentException(TextFileSerializer.ShowBuilder(28584) + nextValues + TextFileSerializer.ShowBuilder(28625), TextFileSerializer.ShowBuilder(25312));
				}
			}
		}

		internal void FindForm()
		{
			// For the matching type string, the dictionary itself becomes one pane node. Otherwise
			// each AddinStack entry of its uriID array becomes a node, and other entries are
			// skipped. Nodes are appended to the collection; existing ones are not replaced.
			string sType = this.cntl.GenerateDrive(TextFileSerializer.ShowBuilder(1991), "");
			if(sType == TextFileSerializer.ShowBuilder(14306))
			{
				PaneManager node = UncheckQueue(cntl);
				this.nodes.Add(node);
			}
			else
			{
				AspectStack children = this.cntl[ConfigDictionary.uriID] as AspectStack;
				if(children != null)
				{
					for(int i = AspectSettings.DisposeTreeNode(18369); i < children.FindForm; i += AspectSettings.DisposeTreeNode(18373))
					{
						AddinStack node = children[i] as AddinStack;
						if(node != null)
						{
							PaneManager childNode = UncheckQueue(node);
							this.nodes.Add(childNode);
						}
					}
				}
			}
		}

		private PaneManager UncheckQueue(AddinStack nextValues)
		{
			PaneManager node = null;
			// The pane node class follows ConnectConnection. For a value not listed here the
			// result is null.
			switch(this.linkType)
			{
				case ProjectEventArgs.nextValues:
					node = new DockingPaneDictionary(nextValues);
					break;
				case ProjectEventArgs.keywordsToken:
					node = new ContextType(nextValues);
					break;
				case ProjectEventArgs.addressPosition:
					node = new SolutionSettings(nextValues);
					break;
				case ProjectEventArgs.outputCache:
					node = new ClientStream(nextValues);
					break;
				case ProjectEventArgs.parentValues:
					node = new DockingPaneEditor(nextValues);
					break;
				case ProjectEventArgs.childLock:
					node = new ToolbarDesigner(nextValues);
					break;
				case ProjectEventArgs.lastHandler:
					node = new ActionSettings(nextValues);
					break;
				case ProjectEventArgs.parentPath:
					node = new PaneManager(nextValues);
					break;
			}
			return node;
		}

		private void DisposeActivity()
		{
			// All four caches are cleared first, so a context whose entry is missing ends up null
			// instead of keeping an old value.
			this.pageContext = null;
			this.assemblyContext = null;
			this.storeContext = null;
			this.editorContext = null;
			AddinStack textElem = this.ListPartition[ConfigDictionary.variableSet] as AddinStack;
			if(textElem != null)
			{
				AddinStack cornerEvent = textElem[ConfigDictionary.categoryID] as AddinStack;
				if(cornerEvent != null)
				{
					this.pageContext = new MemoryContext(cornerEvent);
				}
				AddinStack introFrame = textElem[ConfigDictionary.rootCaption] as AddinStack;
				if(introFrame != null)
				{
					this.assemblyContext = new MemoryContext(introFrame);
				}
				AddinStack txtStroke = textElem[ConfigDictionary.idLength] as AddinStack;
				if(txtStroke != null)
				{
					this.storeContext = new MemoryContext(txtStroke);
				}
				AddinStack areaColl = textElem[ConfigDictionary.currentValues] as AddinStack;
				if(areaColl != null)
				{
					this.editorContext = new MemoryContext(areaColl);
				}
			}
		}

		private void AllocateDockingPane(string nextValues, ViewSettings keywordsToken)
		{
			// A non-null context creates the variableSet dictionary on demand and stores its
			// UnregisterPage under the key. Null removes the key and drops the whole dictionary
			// once DeleteBookmark reaches the tested value.
			if(keywordsToken != null)
			{
				AddinStack textElem = this.ListPartition[ConfigDictionary.variableSet] as AddinStack;
				if(textElem == null)
				{
					textElem = new AddinStack();
					this.ListPartition[ConfigDictionary.variableSet] = textElem;
				}
				textElem[nextValues] = keywordsToken.UnregisterPage;
			}
			else
			{
				AddinStack textElem = this.ListPartition[ConfigDictionary.variableSet] as AddinStack;
				if(textElem != null)
				{
					textElem[nextValues] = null;
					if(textElem.DeleteBookmark == AspectSettings.DisposeTreeNode(18377))
					{
						this.ListPartition[ConfigDictionary.variableSet] = null;
					}
				}
			}
		}

		internal virtual void OrderCondition(VectorSet nextValues)
		{
			// The flags come from OrderOutline when its test passes. Otherwise DisposeServer and
			// then ReplaceRegistry are tried, and if both pass, the ReplaceRegistry results win
			// because they are assigned last.
			if((nextValues.OrderOutline == AspectSettings.UncheckView(18381) ? 1 : 0) == AspectSettings.DisposeTreeNode(18389))
			{
				this.DisableDatabase = (nextValues.OrderOutline & AspectSettings.DisposeTreeNode(18393)) == AspectSettings.DisposeTreeNode(18397);
				this.EnableMemory = (nextValues.OrderOutline & AspectSettings.DisposeTreeNode(18401)) == AspectSettings.DisposeTreeNode(18405);
				this.ListConfig = (nextValues.OrderOutline & AspectSettings.DisposeTreeNode(18409)) == AspectSettings.DisposeTreeNode(18413);
			}
			else
			{
				if((nextValues.DisposeServer == AspectSettings.UncheckView(18417) ? 1 : 0) == AspectSettings.DisposeTreeNode(18425))
				{
					this.DisableDatabase = (nextValues.DisposeServer & AspectSettings.DisposeTreeNode(18429)) == AspectSettings.DisposeTreeNode(18433);
					this.EnableMemory = (nextValues.DisposeServer & AspectSettings.DisposeTreeNode(18437)) == AspectSettings.DisposeTreeNode(18441);
					this.ListConfig = (nextValues.DisposeServer & AspectSettings.DisposeTreeNode(18445)) == AspectSettings.DisposeTreeNode(18449);
				}
				if((nextValues.ReplaceRegistry == AspectSettings.UncheckView(18453) ? 1 : 0) == AspectSettings.DisposeTreeNode(18461))
				{
					this.DisableDatabase = ((nextValues.ReplaceRegistry & AspectSettings.DisposeTreeNode(18465)) == AspectSettings.DisposeTreeNode(18469) ? 1 : 0) == AspectSettings.DisposeTreeNode(18473);
					this.EnableMemory = ((nextValues.ReplaceRegistry & AspectSettings.DisposeTreeNode(18477)) == AspectSettings.DisposeTreeNode(18481) ? 1 : 0) == AspectSettings.DisposeTreeNode(18485);
					this.ListConfig = ((nextValues.ReplaceRegistry & AspectSettings.DisposeTreeNode(18489)) == AspectSettings.DisposeTreeNode(18493) ? 1 : 0) == AspectSettings.DisposeTreeNode(18497);
				}
			}
		}

		internal virtual void ClearPciture(AssemblyList nextValues)
		{
			// Goes through the SaveVector setter, so the virtual RebuildDrive decides whether the
			// value is stored.
			this.SaveVector = nextValues.AllocateQueue;
		}

		internal virtual void CloneWindow(string[] nextValues)
		{
			// Reads a single element, so the array must be long enough for that index.
			this.SaveVector = nextValues[AspectSettings.DisposeTreeNode(18501)];
		}
	}
}
