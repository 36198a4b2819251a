/*
 * Base type that keeps its settings in the CloseAddin map inherited from ComponentEventArgs and
 * serializes them as XML attributes. The constructor stamps a time value and records the runtime
 * type name. AddControl clamps a number into a range and triggers the virtual DeployFile, and
 * DisableTextFile links a parent's CloseAddin and copies selected defaults from it. SelectToolbar
 * and ListClient use matching attribute names, so reading goes back through the same setters.
 */
using System;
using GARSALIX.Components.PDF4NET.Core.Xml;

namespace GARSALIX.Applications.PDFXplorer
{
	public class PluginContext : ComponentEventArgs
	{
		// fields
		// ------
		private ComponentEventArgs queryInstance;
		
		
		// constructors
		// ------------
		protected PluginContext()
		{
			// DateTime.Now is the local time at construction, passed through MethodLayout.AddPage
			// before being stored.
			CloseAddin[ActivitySite.urlInitialized] = (ServerCollection) new QueueDictionary(MethodLayout.AddPage(DateTime.Now));
			// GetType() returns the runtime type, so a PcitureResolver records "PcitureResolver"
			// rather than "PluginContext".
			SplitMenuItem = GetType().Name;
		}
		
		internal PluginContext(MethodStack set) : base(set)
		{
		}
		
		
		// public properties
		// -----------------
		public virtual double AddControl
		{
			get
			{
				// The stored number is clamped after reading; the bounds and their replacement
				// values all come from FileStream.AllocateMenu.
				double retValue = CloseAddin.ListEditor(DeploymentProvider.FindCondition(17440), FileStream.AllocateMenu(2419535));
				if (retValue > FileStream.AllocateMenu(2419543))
					retValue = FileStream.AllocateMenu(2419551);
				if (retValue < FileStream.AllocateMenu(2419559))
					retValue = FileStream.AllocateMenu(2419567);
				return(retValue);
			}
			
			set
			{
				// The update runs only when the equality with the current value matches a flag; it
				// then clamps as the getter does, stores under childLog and calls DeployFile,
				// which in PcitureResolver regenerates the content.
				if ((AddControl == value) == (FileStream.ProcessOutline(2419575) != 0))
				{
					if (value>FileStream.AllocateMenu(2419579))
						value = FileStream.AllocateMenu(2419587);
					if (value<FileStream.AllocateMenu(2419595))
						value = FileStream.AllocateMenu(2419603);
					CloseAddin[ActivitySite.childLog] = (ServerCollection) new SelectionService(value);
					DeployFile(FileStream.ProcessOutline(2419611) != 0);
				}
			}
		}
		
		public string CloseStore
		{
			get {return (CloseAddin.ClearProject(DeploymentProvider.FindCondition(24541), ""));}
			// The entry is rewritten only when the text differs; the getter passes "" as the
			// fallback to ClearProject.
			set { if (value!=CloseStore) CloseAddin[ActivitySite.idEnabled] = (ServerCollection) new QueueDictionary(value);}
		}
		
		public string SplitMenuItem
		{
			get {return (CloseAddin.ClearProject(DeploymentProvider.FindCondition(427066), ""));}
			set { if (value!=SplitMenuItem) CloseAddin[ActivitySite.idHandle] = (ServerCollection) new QueueDictionary(value);}
		}
		
		
		public ComponentEventArgs DisableTextFile
		{
			get{return(queryInstance); }
			// The update happens only when the reference comparison with the current parent
			// matches a flag. Clearing removes parentName and lineEnabled; linking stores the
			// parent's CloseAddin, sets JoinMenuItem and fills lineEnabled and versionDisposed
			// only while they are null, so an existing value such as the one the PcitureResolver
			// constructor sets is kept.
			set {if (ReferenceEquals(value, DisableTextFile) == (FileStream.ProcessOutline(2419615) != 0))
				{
					queryInstance = value;
					if (queryInstance==null)
					{
						CloseAddin[ActivitySite.parentName] = (ServerCollection) null;
						CloseAddin[ActivitySite.lineEnabled] = (ServerCollection) null;
					}
					else
					{	// add the global properties of the parent
						CloseAddin[ActivitySite.parentName] = (ServerCollection) value.CloseAddin;
						JoinMenuItem = FileStream.ProcessOutline(2419619) != 0;
						if (CloseAddin[ActivitySite.lineEnabled]==null)
							CloseAddin[ActivitySite.lineEnabled] = (ServerCollection) ActivitySite.propStoreCollection;
						if (CloseAddin[ActivitySite.versionDisposed]==null)
							CloseAddin[ActivitySite.versionDisposed] = queryInstance.CloseAddin[ActivitySite.versionDisposed];
					}
				}
			}
		}
		
		
		// protected methods
		// -----------------
		protected override void SelectToolbar(System.Xml.XmlWriter client)
		{
			base.SelectToolbar(client);
			// Formatting with the invariant culture matches the invariant parse in ListClient, so
			// the value reads back the same on any locale.
			if ((AddControl == FileStream.AllocateMenu(2419623)) == (FileStream.ProcessOutline(2419631) != 0))
			{
				object[] args = new object[FileStream.ProcessOutline(2419635)];
				args[FileStream.ProcessOutline(2419639)] = AddControl;
				client.WriteAttributeString(DeploymentProvider.FindCondition(560372), string.Format(System.Globalization.CultureInfo.InvariantCulture, DeploymentProvider.FindCondition(344289), args));
			}
			if (string.IsNullOrEmpty(SplitMenuItem) == (FileStream.ProcessOutline(2419643) != 0))
				client.WriteAttributeString(DeploymentProvider.FindCondition(560387), SplitMenuItem);
			if (DisableTextFile!=null)
				client.WriteAttributeString(DeploymentProvider.FindCondition(560402), DisableTextFile.GenerateTemplate);
		}
		
		internal override void ListClient(XmlNode parent, XmlNameCache cache)
		{
			base.ListClient(parent, cache);			
			// and now, the extended properties
			string zoom;			
			// AddControl is assigned only when parsing succeeds, so the value goes through
			// clamping and DeployFile; unparsable text keeps the current setting.
			if (parent.Attributes.TryGetValue(cache.GetName(DeploymentProvider.FindCondition(560372)), out zoom))
			{
				double zoomDouble;
				// parse the value
				if (double.TryParse(zoom
									, (System.Globalization.NumberStyles) FileStream.ProcessOutline(2419647)
					                                   , System.Globalization.CultureInfo.InvariantCulture
					                                   , out zoomDouble))
					AddControl = zoomDouble;
			}
			
			string plugin;
			if (parent.Attributes.TryGetValue(cache.GetName(DeploymentProvider.FindCondition(560387)), out plugin))
				SplitMenuItem = plugin;
			string local;
			// The text is stored as a QueueDictionary under a string key; DisableTextFile is not
			// set from it, so no parent is linked by reading.
			if (parent.Attributes.TryGetValue(cache.GetName(DeploymentProvider.FindCondition(560402)), out local))
				CloseAddin[DeploymentProvider.FindCondition(560421)] = (ServerCollection) new QueueDictionary(local);
		}
	}
}
