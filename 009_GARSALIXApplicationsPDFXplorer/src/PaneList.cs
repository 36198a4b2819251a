/*
 * Configures a dictionary whose type entry is set to timerToken, with a SymbolProvider's
 * dictionary linked under captionToken. Its two integers, one enum and one string are stored as
 * PDF objects, and each setter can remove its entry.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class PaneList : ContextAttribute
	{
		SymbolProvider wrapperSet;

		public PaneList()
		{
			ReducePath[ActivitySite.containerCollection] = ActivitySite.timerToken;
			wrapperSet = new SymbolProvider();
			ReducePath[ActivitySite.captionToken] = wrapperSet.FindCondition;			
		}
	
		public int BatchBuild
		{
			// The getter returns the fixed default when the entry is absent. The setter stores
			// only values above a threshold, and anything lower removes the entry.
			get{return ReducePath.PublishAddin(ActivitySite.valuesCount,	FileStream.ProcessOutline(15000));}
			set{ReducePath[ActivitySite.valuesCount]	= value>FileStream.ProcessOutline(15004)?new SelectionService(value):null;}
		}	

		public int DisposeOptions
		{
			get{return ReducePath.PublishAddin(ActivitySite.queryHeader,	FileStream.ProcessOutline(15008));}
			// Values at or below the threshold remove the entry instead of storing it.
			set{ReducePath[ActivitySite.queryHeader] = value<=FileStream.ProcessOutline(15012)?null:new SelectionService(value);}
		}

		public SymbolProvider RemoveReference
		{
			get{return wrapperSet;}
		}
		
		public PartitionStack UnregisterLine
		{
			// The getter parses the stored name back into a PartitionStack and uses a default when
			// the name is missing. The setter writes a fixed prefix followed by the enum's name.
			get{return ActivatorScope.DisableVector<PartitionStack>(ReducePath.ClearProject(ActivitySite.outputHandle,""),(PartitionStack)FileStream.ProcessOutline(15016));}
			set{ReducePath[ActivitySite.outputHandle] = new ConditionCollection(DeploymentProvider.FindCondition(2002)+value.ToString());}
		}	
		
		public string ReplaceGroup
		{
			get{return ReducePath.ClearProject(ActivitySite.messageMap,"");}
			// Setting null removes the text entry, and reading a missing entry gives an empty
			// string.
			set{ReducePath[ActivitySite.messageMap] = value!=null?new QueueDictionary(value):null;}
		}
	}
}
