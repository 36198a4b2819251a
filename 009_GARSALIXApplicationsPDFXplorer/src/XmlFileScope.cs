/*
 * Holds a MethodStack, created as a StoreInfo by default, together with an EditorFactory that
 * receives this scope. The default constructor seeds two entries, and the internal one adopts a
 * given MethodStack and ResourceEditor. DetachSolution maps between the ConditionCollection stored
 * under activeWindow and the AssistantInfo enum, and one enum value stands for having no entry.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class XmlFileScope
	{
		private MethodStack props;
		private EditorFactory _collection;
		public XmlFileScope()
		{
			// The StoreInfo is held through a MethodStack field, and the ProcessOutline setter can
			// later replace it with any MethodStack.
			props = new StoreInfo();
			props[ActivitySite.lastNode] = (ServerCollection) ActivitySite.firstSyncObject; 
			// windowID is also the value the setter writes for AssistantInfo.colorInitialized.
			props[ActivitySite.activeWindow] = (ServerCollection) ActivitySite.windowID; 
			_collection = new EditorFactory(this, new ResourceEditor());
		}
		
		internal XmlFileScope(MethodStack set, ResourceEditor parent)
		{
			props = set;
			_collection = new EditorFactory(this, parent);
		}
		
		// internal properties
		// -------------------
		internal MethodStack ProcessOutline{get{return(props);}set{props = value;}}
		
		// public properties
		// -----------------
		public AssistantInfo DetachSolution
		{
			get 
			{
				AssistantInfo axis = (AssistantInfo) FileStream.ProcessOutline(2424800);
				// A missing entry, one that is not a ConditionCollection, or a name matching none
				// of the four strings all leave the default from FileStream.
				if (props[ActivitySite.activeWindow] is ConditionCollection collection)
				{
					string name = collection.CopyComponent;
					if (name == DeploymentProvider.FindCondition(421212))
						axis = (AssistantInfo) FileStream.ProcessOutline(2424804);
					else if (name == DeploymentProvider.FindCondition(423684))
						axis = (AssistantInfo) FileStream.ProcessOutline(2424808);
					else if (name == DeploymentProvider.FindCondition(23962))
						axis = (AssistantInfo) FileStream.ProcessOutline(2424812);
					else if (name == DeploymentProvider.FindCondition(427605))
						axis = (AssistantInfo) FileStream.ProcessOutline(2424816);
				}
				return(axis);
			}
			set
			{
				// This value clears the entry by writing null, which the getter then reports as
				// its default; values outside the four cases leave the entry unchanged.
				if (value == (AssistantInfo) FileStream.ProcessOutline(2424820))
					props[ActivitySite.activeWindow] = (ServerCollection) null; 
				else
				{
					switch (value)
					{
						case AssistantInfo.wrapperSet: props[ActivitySite.activeWindow] = (ServerCollection) ActivitySite.lockDisposed; 
							break;
						case AssistantInfo.colorInitialized: props[ActivitySite.activeWindow] = (ServerCollection) ActivitySite.windowID; 
							break;
						case AssistantInfo.childCaption: props[ActivitySite.activeWindow] = (ServerCollection) ActivitySite.namesInstance; 
							break;
						case AssistantInfo.idInstance: props[ActivitySite.activeWindow] = (ServerCollection) ActivitySite.managerSet; 
							break;
					}
				}
			}
		}
		
		public EditorFactory AllocateStub{get{return(_collection);}}
	}
}
