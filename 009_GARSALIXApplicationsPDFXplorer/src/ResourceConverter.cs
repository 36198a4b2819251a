/*
 * Wraps a MethodStack dictionary for a MenuScope. The default constructor creates a StoreInfo and
 * sets its lastNode entry to handlerCount.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class ResourceConverter : MenuScope
	{
		MethodStack currentCategory;
		DialogFactory childCaption;

		public ResourceConverter()
		{
			currentCategory = new StoreInfo();
			currentCategory[ActivitySite.lastNode] = ActivitySite.handlerCount;
		}

		internal ResourceConverter(MethodStack wrapperSet)
		{
			currentCategory = wrapperSet;
		}
				
		public ServerCollection ResolveToolbar
		{
			get{return currentCategory;}
		}
		
		/// <summary>
		/// Returns only what was set on this instance, so the wrapping constructor leaves it null.
		/// Setting a value also links its SelectToolbar dictionary under queryID, and setting null
		/// removes that entry.
		/// </summary>
		public DialogFactory LoadDrive
		{
			get{return childCaption;}
			set
			{
				childCaption = value;
				currentCategory[ActivitySite.queryID] = childCaption!=null?childCaption.SelectToolbar:null;
			}
		}

		public StoreInfo OrderClient
		{
			get
			{
				// Returns null when the entry is missing or is not a StoreInfo.
				return currentCategory[ActivitySite.managerHandle] as StoreInfo;
			}
			set
			{
				currentCategory[ActivitySite.managerHandle] = value;
			}
		}
	}
}
