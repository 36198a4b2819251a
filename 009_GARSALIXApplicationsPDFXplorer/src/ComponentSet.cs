namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Wrapper over a property set; the default constructor writes a complete default shading
	/// dictionary.
	/// </summary>
	public class ComponentSet
	{
		private ConnectionList props;
		private XmlFileScope _stub;
		public ComponentSet()
		{
			ConnectionList shading = new ConnectionList();
			shading[AspectSettings.variableDisposed] = (ComponentLoader) ActivityOptions.InsertPath;
			shading[ActivitySite.nodeHandle] = (ComponentLoader) ActivityOptions.InsertPath;
			shading[AspectSettings.previousCaption] = (ComponentLoader) ActivityOptions.InsertPath;
			shading[AspectSettings.generatorSet] = (ComponentLoader) ActivityOptions.InsertPath;
			shading[ActivitySite.captionID] = (ComponentLoader) AspectSettings.propStoreHeader;
			props = new ConnectionList();
			props[AspectSettings.childLock] = (ComponentLoader) AspectSettings.valuesPosition; 
			props[AspectSettings.activeUrl] = (ComponentLoader) shading; 
			props[AspectSettings.lastNode] = (ComponentLoader) AspectSettings.pathCount;
		}
		
		internal ComponentSet(ConnectionList set)
		{
			props = set;
		}
		
		// internal properties
		// -------------------
		internal ConnectionList ProcessOutline{get{return(props);}}
		
		// public properties
		// -----------------
		public StreamAttribute DetachSolution
		{
			get
			{
				StreamAttribute shadingType = (StreamAttribute) FileStream.ProcessOutline(2424652);
				// An absent entry reads as the first default name, so the first branch also covers
				// a missing value.
				string sampleConfig = props.BuildEmulator(DeploymentProvider.FindCondition(422497),DeploymentProvider.FindCondition(427892));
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
				// Values not listed in the switch leave the store unchanged.
				switch (value)
				{
					case StreamAttribute.wrapperSet: props[AspectSettings.childLock] = (ComponentLoader) AspectSettings.valuesPosition; 
						break;
					case StreamAttribute.colorInitialized: props[AspectSettings.childLock] = (ComponentLoader) AspectSettings.messageDisposed; 
						break;
					case StreamAttribute.childCaption: props[AspectSettings.childLock] = (ComponentLoader) AspectSettings.propStoreID; 
						break;
				}
			}
		}
		
		public XmlFileScope AllocateStub
		{
			get{return(_stub);}
			// The stored entry follows the assigned object; null clears it.
			set
			{
				_stub = value;
				props[AspectSettings.lineSet] = (ComponentLoader) (_stub != null ? _stub.ProcessOutline : null); 
			}
		}

	}
}
