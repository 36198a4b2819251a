/*
 * Keeps a list of AssemblyInvoker items in step with a PdfArray stored in an owner's ToggleBitmap
 * dictionary, and defines DomainStack, an AssemblyInvoker whose value is spread over the
 * AspectStack entries of UncheckDevice. ImageSet mirrors each insert, replace, remove and clear
 * onto that array at the same index, and creates the array whenever it is missing. DomainStack
 * either fills a new GenerateRegistry dictionary with defaults or adopts an existing one, then
 * calls JoinTextFile. Its overrides read and write the value by toggling CloseAssistant on the
 * entries and matching their FormatControl strings.
 */
using System;
using System.Collections.ObjectModel;
using Parameter = GARSALIX.Applications.PDFXplorer.IconSite;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ImageSet: Collection<AssemblyInvoker>
    {
        // ----------------
        // member variables
        // ----------------
        private BuilderEditor keywordsID;

        // -----------
        // constructor
        // -----------
        internal ImageSet(BuilderEditor keywordsID)
        {
			// The owner is kept so every list change can update its array; only this constructor
			// checks it for null.
			this.keywordsID = keywordsID;
			if(keywordsID != null)
			{
				// If the field array is missing or holds something other than a PdfArray, an
				// empty one is created so every later list operation finds an array to update.
				if((keywordsID.ToggleBitmap[AspectSettings.rootUri] as PdfArray) == null)
					keywordsID.ToggleBitmap[AspectSettings.rootUri] = new PdfArray();
			}
        }

		// --------------------------------------------
		// Collection<T> standard members overridden
		// --------------------------------------------
		protected override void InsertItem(int index, AssemblyInvoker newItem)
		{
			// Duplicates are silently ignored, so an Add of an item already present changes
			// neither the list nor the array.
			if(this.IndexOf(newItem) == -1)
			{
				// The array may have been set to null by ClearItems, so it is recreated before the
				// first insert that follows.
				if((keywordsID.ToggleBitmap[AspectSettings.rootUri] as PdfArray) == null)
					keywordsID.ToggleBitmap[AspectSettings.rootUri] = new PdfArray();

				// The list is updated first, then the item's GenerateRegistry goes to the array
				// with the same index, so position k in both refers to one item.
				base.InsertItem(index, newItem);
                (keywordsID.ToggleBitmap[AspectSettings.rootUri] as PdfArray).TestCondition(index, newItem.GenerateRegistry);
			}
		}

		protected override void SetItem(int index, AssemblyInvoker newItem)
		{
			// Unlike InsertItem, replacing does not check for duplicates.
			base.SetItem(index, newItem);

			if((keywordsID.ToggleBitmap[AspectSettings.rootUri] as PdfArray) == null)
                keywordsID.ToggleBitmap[AspectSettings.rootUri] = new PdfArray();

			(keywordsID.ToggleBitmap[AspectSettings.rootUri] as PdfArray)[index] = newItem.GenerateRegistry;
		}

		protected override void RemoveItem(int index)
		{
			// The array entry at the same index is removed so later indexes stay aligned.
			base.RemoveItem(index);

			(keywordsID.ToggleBitmap[AspectSettings.rootUri] as PdfArray).DisposeDockingPane(index);
		}

		protected override void ClearItems()
		{
            // The array entry is nulled rather than emptied; InsertItem and SetItem create a fresh
            // array on next use.
            keywordsID.ToggleBitmap[AspectSettings.rootUri] = null;
			base.ClearItems();
		}
    }

    public class DomainStack : AssemblyInvoker
    {
		public DomainStack(string keywordsID) : base(keywordsID) 
		{
			this.SaveSymbol(keywordsID);
			this.ToggleMenu = WindowSet.firstCategory;
			
			this.GenerateRegistry[AspectSettings.logEnabled]        = AspectSettings.optionsEnabled;
			this.GenerateRegistry[AspectSettings.dataCount]         = AspectSettings.parentColor;	
			this.GenerateRegistry[AspectSettings.logDisposed]  = AspectSettings.wrapper;
			this.GenerateRegistry[AspectSettings.wrapperID]       = AspectSettings.filterHandle ;
			this.GenerateRegistry[AspectSettings.keywordsEnabled]         = AspectSettings.messageDisposed;
			this.GenerateRegistry[AspectSettings.propStoreCollection]         = AspectSettings.messageDisposed;
			// Built from a count of 16 and FilterSource.None converted to double.
			this.GenerateRegistry[AspectSettings.versionInitialized]        = new PdfArray(16, Convert.ToDouble(FilterSource.None));
			this.GenerateRegistry[AspectSettings.previousVersion]         = new PdfNumber(FilterSource.Application);
			this.GenerateRegistry[AspectSettings.currentFilter] =                            new SolutionService(keywordsID);
            PdfDictionary id = new PdfDictionary();
            id[AspectSettings.managerHeader] = AspectSettings.managerHeader;
            id[AspectSettings.firstSyncObject] = new PdfNumber(FilterSource.ObjectwithFolder);
            this.GenerateRegistry[AspectSettings.idCollection] = id;
            PdfDictionary objectProperty = new PdfDictionary();
            objectProperty[AspectSettings.reasonToken] = PdfNull.CloseAssistant;
            PdfDictionary ccId = new PdfDictionary();
            ccId[AspectSettings.containerDisposed] = objectProperty;
            this.GenerateRegistry[AspectSettings.previousNames] = ccId;
            // Runs after every default entry has been placed in GenerateRegistry.
            this.DisconnectBitmap = ConditionLayout.DeleteDomain(this.GenerateRegistry);
			this.JoinTextFile(false);

			
			// UncheckDevice is indexed by casting FilterType values to int.
			this.UncheckDevice[(int) FilterType.Builder].SearchMemory = new FileDesigner(Parameter.Root, FilterSource.ObjectwithFolder);
			                                                 
			this.UncheckDevice[(int) FilterType.Front].CloseDisk = 
            new ConditionContext(71, (byte) 131, (byte) 58); 
			
			(this.UncheckDevice[(int) FilterType.Back] as AspectStack).SplitBookmark = new LineEditor(FilterSource.ObjectwithState, FilterSource.None);
			(this.UncheckDevice[(int) FilterType.Console] as AspectStack).DisableEmulator  = new LineEditor(FilterSource.ObjectwithState, FilterSource.ObjectwithStateandEvent);

		}
       
        
        // ---------------------
		// internal constructors
		// ---------------------
		internal DomainStack(string keywordsID, PdfDictionary windowAvailable, bool firstCategory, bool lastHandler) : base(keywordsID)
		{	
			this.ToggleMenu = WindowSet.firstCategory;
			// The given dictionary is adopted as it is; none of the defaults of the public
			// constructor are added.
			this.GenerateRegistry = windowAvailable;
			if(firstCategory)
			{
				// urlLength and DisconnectBitmap are set only when firstCategory is true.
				this.urlLength = keywordsID;				
				this.DisconnectBitmap = ConditionLayout.DeleteDomain(this.GenerateRegistry);
			}

			this.JoinTextFile(lastHandler);
		}

        // -------------------------
        // public properties section
        // -------------------------
		public bool EnableWindow
		{
			get
			{
				// True only when every entry has CloseAssistant set; an empty UncheckDevice yields
				// true.
				for(int k=0; k < this.UncheckDevice.Count; k++)
				{
					if(!(this.UncheckDevice[k] as AspectStack).CloseAssistant)
						return false;
				}
				return true;
			}
			set
			{
				// Assigns the same value to every entry, so true selects all and false clears all.
				for(int k=0; k < this.UncheckDevice.Count; k++)
				{
					AspectStack cf = this.UncheckDevice[k] as AspectStack;
					cf.CloseAssistant = value;
				}
			}
		}

		// ---------------------------
		// protected methods overridden
		// ---------------------------		
		protected override object SortEmulator()
		{
			// Returns the FormatControl of the first selected entry, for example the second
			// entry's when only it is selected.
			for(int k=0; k < this.UncheckDevice.Count; k++)
			{
				AspectStack cf = (this.UncheckDevice[k] as AspectStack);
				if(cf.CloseAssistant)
				{
					return cf.FormatControl;
				}
			}
			
			// No selected entry gives an empty string.
			return "";
		}
        
        protected override void PublishReference(object keywordsID)
		{
			if(keywordsID == null)
				this.EnableWindow = false;
			else
			{
				// A bool selects or clears every entry through EnableWindow.
				if(keywordsID.GetType() == typeof(bool))
					this.EnableWindow = (bool) keywordsID;
				else
				{
					string vs = keywordsID.ToString();
					// All entries are cleared first, then at most one is selected: with
					// FormatControl values "A" and "B" and input "B", only the second entry ends
					// up true; an unmatched string leaves all false.
					this.EnableWindow = false;
		
					for(int k=0; k < this.UncheckDevice.Count; k++)
					{
						AspectStack cf = (this.UncheckDevice[k] as AspectStack);
						if(cf.FormatControl == vs )
						{
							cf.CloseAssistant = true;
							break;
						}
					}
				}
			}
		}

		protected override void BatchBuildToolbar(object keywordsID)
		{
			// A null argument is compared as null, then stored as an empty string.
			if(this.GenerateView == (keywordsID == null ? null : keywordsID.ToString()))
			{
				string sCode = keywordsID == null ? "" : keywordsID.ToString();
				this.GenerateRegistry[AspectSettings.sessionPosition] = new GroupEditor(sCode);
			}			
		}

		internal override void BuildDevice(ViewAttribute keywordsID)
		{
			// AttachProcess is raised only for the GenerateView assignment and restored before the
			// base call.
			bool WxVal = this.AttachProcess;
			this.AttachProcess = true;

			if(keywordsID.IncreaseXmlFile.Length > 0)
                this.GenerateView = keywordsID.IncreaseXmlFile.Substring(keywordsID.IncreaseXmlFile.StartsWith(Utility.OuterXml) ? 2 : 1);

			this.AttachProcess = WxVal;

			base.BuildDevice(keywordsID);
		}

		internal override void IncreaseForm(ConfigConverter keywordsID)
		{
			// Same pattern as BuildDevice, but without calling a base method.
			bool WxVal = this.AttachProcess;
			this.AttachProcess = true;

			this.GenerateView = keywordsID.ToggleAssistant;

			this.AttachProcess = WxVal;
		}
	}
}
