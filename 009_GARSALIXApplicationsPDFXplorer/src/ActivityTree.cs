/*
 * Wraps a MethodStack of entries keyed by ActivitySite members and exposes one of them as the
 * FormStream enum. The getter reads the entry back as a string and maps it to an enum value, while
 * the setter writes one of three ActivitySite values under childLock; FindCondition hands the
 * underlying MethodStack to other internal code.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class ActivityTree
	{
		private MethodStack props;
		public ActivityTree()
		{
			props = new MethodStack();
			// Seeds childLock with variableList, which is the same value the setter writes for
			// FormStream.wrapperSet.
			props[ActivitySite.childLock] = (ServerCollection) ActivitySite.variableList; 
			props[ActivitySite.lastNode] = (ServerCollection) ActivitySite.userDataCount;
		}
		
		internal ActivityTree(MethodStack set)
		{
			props = set;
		}
		
		// internal properties
		// -------------------
		internal MethodStack FindCondition{get{return(props);}}
		
		// public properties
		// -----------------
		public FormStream ProcessOutline
		{
			get
			{
				FormStream modeType = (FormStream) FileStream.ProcessOutline(2424688);
				string sampleConfig = props.ClearProject(DeploymentProvider.FindCondition(422497),DeploymentProvider.FindCondition(427892));
				// The fallback passed to ClearProject is the same string tested first here, so a
				// call that returns its fallback maps to this first alternative.
				if (sampleConfig == DeploymentProvider.FindCondition(427892))
					modeType = (FormStream) FileStream.ProcessOutline(2424692);
				else if (sampleConfig == DeploymentProvider.FindCondition(425550))
					modeType = (FormStream) FileStream.ProcessOutline(2424696);
				else if (sampleConfig == DeploymentProvider.FindCondition(425838))
					modeType = (FormStream) FileStream.ProcessOutline(2424700);
				return(modeType);
			}
			set
			{
				// Values other than the three cases leave childLock as it was.
				switch (value)
				{
					case FormStream.wrapperSet: props[ActivitySite.childLock] = (ServerCollection) ActivitySite.variableList; 
						break;
					case FormStream.colorInitialized: props[ActivitySite.childLock] = (ServerCollection) ActivitySite.nodePosition; 
						break;
					case FormStream.childCaption: props[ActivitySite.childLock] = (ServerCollection) ActivitySite.windowPosition; 
						break;
				}
			}
		}
	}

}
