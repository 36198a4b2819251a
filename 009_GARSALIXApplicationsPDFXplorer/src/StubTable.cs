/*
 * Manages a dictionary that owns a numbered registry (StoreContext) and an optional root wrapper,
 * the items under parentId. BuildLine maps element dictionaries to their BuilderCollections.
 * LoadDrive then numbers each registered element, records it in the registry, and walks the pages
 * from AddPage through OrderClient. That walk numbers nested entries and moves their arrays into
 * the registry. AttachControl holds the next free number between passes, and every property setter
 * writes its wrapper's object back into the dictionary.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	public class StubTable
	{
		/// <summary>
		/// Elements registered through BuildLine, keyed by the element's dictionary. Adding the
		/// same key again replaces the earlier value.
		/// </summary>
		Dictionary<MethodStack,BuilderCollection> wrapperSet;
		MethodStack colorInitialized;
		/// <summary>
		/// Must be set before LoadDrive, which reads its ResolveGroup. The internal constructor
		/// does not assign it.
		/// </summary>
		PcitureOptions childCaption;
		DeviceAttribute idInstance;
		Selection currentCategory;
		StoreContext containerHandle;
		NetworkConverter outputInitialized;
		DatabaseResolver rootName;
		
		public StubTable()
		{
			colorInitialized = new StoreInfo();
			colorInitialized[ActivitySite.lastNode] = ActivitySite.nextUri;
			// Seeds the next free number, which LoadDrive reads and advances.
			colorInitialized[ActivitySite.versionAvailable] = new SelectionService(FileStream.AllocateMenu(15136));
			containerHandle = new StoreContext();
			// The registry's dictionary is linked into the owner dictionary immediately.
			colorInitialized[ActivitySite.wrapperCount] = containerHandle.FindCondition;
			wrapperSet = new Dictionary<MethodStack,BuilderCollection>();
		}

		/// <summary>
		/// Rebuilds the wrappers from an existing dictionary, passing the options to the root
		/// wrapper only.
		/// </summary>
		internal StubTable(MethodStack wrapperSet, PcitureOptions colorInitialized)
		{
			this.colorInitialized = wrapperSet;

			this.wrapperSet = new Dictionary<MethodStack,BuilderCollection>();

			// A dictionary under parentId becomes a BuilderCollection and an array becomes a
			// PageScope. Any other type leaves DisableVector null.
			ServerCollection wrapperSetX = wrapperSet[ActivitySite.parentId];
			if(wrapperSetX!=null)
			{
				MethodStack backoff = wrapperSetX as MethodStack;
				if(backoff!=null)
					idInstance = new BuilderCollection(backoff,colorInitialized);
				else
				{
					AspectFactory variable = wrapperSetX as AspectFactory;
					if(variable!=null)
						idInstance = new PageScope(variable,colorInitialized);
				}
			}
			
			// Creates and links an empty registry when none is stored, so DetachEmulator is never
			// null after construction.
			MethodStack containerHandleX = wrapperSet[ActivitySite.wrapperCount] as MethodStack;
			if(containerHandleX!=null)
				containerHandle = new StoreContext(containerHandleX);
			else
			{
				containerHandle = new StoreContext();
				wrapperSet[ActivitySite.wrapperCount] = containerHandle.FindCondition;
			}
		
			// The three optional wrappers stay null when their entry is absent or is not a
			// dictionary.
			MethodStack backoffX = wrapperSet[ActivitySite.urlCache] as MethodStack;
			if(backoffX!=null)
				currentCategory = new Selection(backoffX);
			
			MethodStack outputInitializedX = wrapperSet[ActivitySite.fontList] as MethodStack;
			if(outputInitializedX!=null)
				outputInitialized = new NetworkConverter(outputInitializedX);

			MethodStack rootNameX = wrapperSet[ActivitySite.activeCancel] as MethodStack;
			if(rootNameX!=null)
				rootName = new DatabaseResolver(rootNameX);
		}

		internal MethodStack ResolveControl
		{
			get{return colorInitialized;}
		}

		internal PcitureOptions AddPage
		{
			get
			{
				return childCaption;
			}
			set
			{
				childCaption = value;
			}
		}

		/// <summary>
		/// For a BuilderCollection, the setter stores its UpdateAction. For a PageScope, it stores
		/// DisableDisk and points the PageScope and each child at this dictionary as parent. Other
		/// types update only the field, and null removes the entry.
		/// </summary>
		public DeviceAttribute DisableVector
		{
			get{ return idInstance;}
			set
			{
				idInstance = value;
				if(idInstance!=null)
				{
					BuilderCollection action = value as BuilderCollection;
					if(action!=null)
					{
						colorInitialized[ActivitySite.parentId] = action.UpdateAction;
						action.GenerateDialog = colorInitialized;
					}
					else
					{
						PageScope root = value as PageScope;
						if(root!=null)
						{
							colorInitialized[ActivitySite.parentId] = root.DisableDisk;
							root.GenerateDialog = colorInitialized;
							for(int i=FileStream.ProcessOutline(15076);i<root.Count;i+=FileStream.ProcessOutline(15080))
							{
								root[i].GenerateDialog = colorInitialized;
							}
						}
					}
				}
				else
				{
					colorInitialized[ActivitySite.parentId] = null;
				}
			}
		}

		/// <summary>
		/// Setting null removes the entry; otherwise the selection's dictionary is linked.
		/// </summary>
		public Selection FindStore
		{
			get{ return currentCategory;}
			set
			{
				currentCategory = value;
				colorInitialized[ActivitySite.urlCache] = currentCategory!=null?currentCategory.ProcessOutline:null;
			}
		}

		internal StoreContext DetachEmulator
		{
			get{ return containerHandle;}
		}
		
		/// <summary>
		/// Next free number. A missing entry reads as the fixed default.
		/// </summary>
		internal int AttachControl
		{
			get{return colorInitialized.PublishAddin(ActivitySite.versionAvailable,FileStream.ProcessOutline(15084));}
			set{ colorInitialized[ActivitySite.versionAvailable] = new SelectionService(value);}
		}

		public NetworkConverter DisposeControl
		{
			get{ return outputInitialized;}
			set
			{
				outputInitialized = value;
				colorInitialized[ActivitySite.fontList] = outputInitialized!=null?outputInitialized.FindCondition:null;
			}
		}

		public DatabaseResolver ResolveToolbar
		{
			get{ return rootName;}
			set
			{
				rootName = value;
				colorInitialized[ActivitySite.activeCancel] = rootName!=null?rootName.FindCondition:null;
			}
		}

		/// <summary>
		/// Each overload registers the element under its own dictionary, so several elements can
		/// share one BuilderCollection.
		/// </summary>
		public void BuildLine(DialogStack wrapperSet,BuilderCollection colorInitialized)
		{
			this.wrapperSet[wrapperSet.NavigateOptions] = colorInitialized;
		}

		public void BuildLine(ToolbarResolver wrapperSet,BuilderCollection colorInitialized)
		{
			this.wrapperSet[wrapperSet.SelectToolbar] = colorInitialized;
		}

		public void BuildLine(ComponentEventArgs wrapperSet,BuilderCollection colorInitialized)
		{
			this.wrapperSet[wrapperSet.UpdateComponent] = colorInitialized;
		}

		/// <summary>
		/// Numbers come from AttachControl and advance by a fixed step per element, then pass by
		/// reference through OrderClient, so all numbers in one pass are distinct.
		/// </summary>
		internal void LoadDrive()
		{
			int varV = AttachControl;
			foreach(KeyValuePair<MethodStack,BuilderCollection> elementID in wrapperSet)
			{
				MethodStack element = elementID.Key;
				// The number is written into the element's dictionary and also used as its
				// registry key for the BuilderCollection's UpdateAction.
				element[ActivitySite.rootCaption] = new SelectionService(varV);
				containerHandle.ProcessOutline(varV,elementID.Value.UpdateAction);
				varV+=FileStream.ProcessOutline(15088);
			}
			for(int i=FileStream.ProcessOutline(15092);i<childCaption.ResolveGroup.Count;i+=FileStream.ProcessOutline(15096))
			{
				OrderClient(childCaption.ResolveGroup[i].SelectToolbar,ref varV);
			}
			// Stores the counter so the next pass continues after the numbers used here.
			AttachControl = varV;
		}

		/// <summary>
		/// Processes one node and its qualifying children recursively, sharing the caller's
		/// counter.
		/// </summary>
		private void OrderClient(MethodStack wrapperSet, ref int colorInitialized)
		{
			// The array is removed from the node once read, so a second pass finds nothing here to
			// move.
			AspectFactory pageList = wrapperSet[MenuStream.colorInitialized] as AspectFactory;
			
			if(pageList!=null)
			{
				wrapperSet[MenuStream.colorInitialized] = null;
				int varV = FileStream.ProcessOutline(15100);
				// A node without a number takes the current counter value, which then advances. A
				// node that already has one keeps it.
				if(wrapperSet[ActivitySite.valuesLength]==null)
				{
					varV = colorInitialized;
					colorInitialized+=FileStream.ProcessOutline(15104);
					wrapperSet[ActivitySite.valuesLength] = new SelectionService(varV);
				}
				else
					varV = wrapperSet.PublishAddin(ActivitySite.valuesLength,FileStream.ProcessOutline(15108));

				// Merges into an existing registry array for that number when one is present, and
				// otherwise starts a new one.
				AspectFactory informationCollection = containerHandle.AllocateStub(varV) as AspectFactory;
				if(informationCollection==null)
					informationCollection = new AspectFactory();
				// Reads the array as number/value pairs. Each number becomes the position for its
				// value in the merged array.
				for(int i=FileStream.ProcessOutline(15112);i<pageList.GeneratePlugin;i+=FileStream.ProcessOutline(15124))
				{
					SelectionService currentLine = pageList[i] as SelectionService;
					informationCollection.DetachBookmark((int)currentLine.CopyComponent,pageList[i+FileStream.ProcessOutline(15116)],FileStream.ProcessOutline(15120) != 0);
				}
				containerHandle.ProcessOutline(varV,informationCollection);
			}
			// Recursion follows children under parentFont and sessionMap, but only those whose
			// activeWindow name matches messageInstance.
			MethodStack subOptions = wrapperSet[ActivitySite.parentFont] as MethodStack;
			if(subOptions!=null)
			{
				MethodStack linkOptions = subOptions[ActivitySite.sessionMap] as MethodStack;
				if(linkOptions!=null)
				{
					string [] childSet = linkOptions.ListClient;
					foreach(string child in childSet)
					{
						MethodStack rootSet = linkOptions[child] as MethodStack;
						if(rootSet!=null)
						{
							string rootString = rootSet.ClearProject(ActivitySite.activeWindow,"");
							if(rootString==ActivitySite.messageInstance.CopyComponent)
							{
								OrderClient(rootSet,ref colorInitialized);
							}
						}
					}
				}
			}
		}
	}
}
