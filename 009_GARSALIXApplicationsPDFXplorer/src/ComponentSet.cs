/*
 * Keeps a MethodStack of entries keyed by ActivitySite and exposes parts of it as typed
 * properties. The constructor builds a nested MethodStack under activeUrl with four entries set to
 * ActivityOptions.InsertPath and one set to propStoreHeader. DetachSolution converts between the
 * string behind childLock and the StreamAttribute enum. AllocateStub keeps an XmlFileScope
 * together with its MethodStack under lineSet, so the field and the map entry are updated in the
 * same assignment.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class ComponentSet
	{
		private MethodStack props;
		private XmlFileScope _stub;
		public ComponentSet()
		{
			MethodStack shading = new MethodStack();
			shading[ActivitySite.variableDisposed] = (ServerCollection) ActivityOptions.InsertPath;
			shading[ActivitySite.nodeHandle] = (ServerCollection) ActivityOptions.InsertPath;
			shading[ActivitySite.previousCaption] = (ServerCollection) ActivityOptions.InsertPath;
			shading[ActivitySite.generatorSet] = (ServerCollection) ActivityOptions.InsertPath;
			shading[ActivitySite.captionID] = (ServerCollection) ActivitySite.propStoreHeader;
			props = new MethodStack();
			// childLock starts as valuesPosition, the value the setter writes for
			// StreamAttribute.wrapperSet.
			props[ActivitySite.childLock] = (ServerCollection) ActivitySite.valuesPosition; 
			props[ActivitySite.activeUrl] = (ServerCollection) shading; 
			props[ActivitySite.lastNode] = (ServerCollection) ActivitySite.pathCount;
		}
		
		internal ComponentSet(MethodStack set)
		{
			props = set;
		}
		
		// internal properties
		// -------------------
		internal MethodStack ProcessOutline{get{return(props);}}
		
		// public properties
		// -----------------
		public StreamAttribute DetachSolution
		{
			get
			{
				StreamAttribute shadingType = (StreamAttribute) FileStream.ProcessOutline(2424652);
				// The fallback given to ClearProject equals the first string tested, so a fallback
				// result selects the first alternative.
				string sampleConfig = props.ClearProject(DeploymentProvider.FindCondition(422497),DeploymentProvider.FindCondition(427892));
				if (sampleConfig == DeploymentProvider.FindCondition(427892))
					shadingType = (StreamAttribute) FileStream.ProcessOutline(2424656);
				else if (sampleConfig == DeploymentProvider.FindCondition(425550))
					shadingType = (StreamAttribute) FileStream.ProcessOutline(2424660);
				else if (sampleConfig == DeploymentProvider.FindCondition(425838))
					shadingType = (StreamAttribute) FileStream.ProcessOutline(2424664);
				return(shadingType);
			}
			set
			{
				// Unmatched values leave childLock unchanged.
				switch (value)
				{
					case StreamAttribute.wrapperSet: props[ActivitySite.childLock] = (ServerCollection) ActivitySite.valuesPosition; 
						break;
					case StreamAttribute.colorInitialized: props[ActivitySite.childLock] = (ServerCollection) ActivitySite.messageDisposed; 
						break;
					case StreamAttribute.childCaption: props[ActivitySite.childLock] = (ServerCollection) ActivitySite.propStoreID; 
						break;
				}
			}
		}
		
		public XmlFileScope AllocateStub
		{
			get{return(_stub);}
			set
			{
				_stub = value;
				// The entry is taken from the scope's MethodStack at assignment time, so a later
				// assignment to that scope's ProcessOutline is not reflected here; assigning null
				// writes null under lineSet.
				props[ActivitySite.lineSet] = (ServerCollection) (_stub != null ? _stub.ProcessOutline : null); 
			}
		}

	}
}
