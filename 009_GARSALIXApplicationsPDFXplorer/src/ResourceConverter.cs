namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Keeps the optional DialogFactory and the dictionary entry for it in step; the entry is set
	/// only through LoadDrive.
	/// </summary>
	public class ResourceConverter : MenuScope
	{
		ConnectionList currentCategory;
		DialogFactory childCaption;

		public ResourceConverter()
		{
			currentCategory = new ReferenceManager();
			// A new dictionary gets its type entry up front so it is recognisable before any other
			// key is set.
			currentCategory[AspectSettings.lastNode] = AspectSettings.handlerCount;
		}

		internal ResourceConverter(ConnectionList wrapperSet)
		{
			currentCategory = wrapperSet;
		}
				
		public ComponentLoader ResolveToolbar
		{
			get{return currentCategory;}
		}
		
		public DialogFactory LoadDrive
		{
			get{return childCaption;}
			set
			{
				childCaption = value;
				// Assigning null removes the reference from the dictionary instead of leaving an
				// entry pointing at the old object.
				currentCategory[AspectSettings.queryID] = childCaption!=null?childCaption.SelectToolbar:null;
			}
		}

		public ReferenceManager OrderClient
		{
			get
			{
				return currentCategory[ActivitySite.managerHandle] as ReferenceManager;
			}
			set
			{
				currentCategory[ActivitySite.managerHandle] = value;
			}
		}
	}
}
