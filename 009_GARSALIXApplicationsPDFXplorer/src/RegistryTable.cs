/*
 * Maps a dictionary marked with type logLength to typed properties. OpenPartition translates
 * between FormQueue sizes A4 to A0 and stored name strings. SortOutline reads three known names
 * into a DirectoryCollection, and PrintNode is plain text.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
	public class RegistryTable : ContextAttribute
	{
		public RegistryTable()
		{
			ReducePath[ActivitySite.containerCollection] = ActivitySite.logLength;
		}

		public string PrintNode
		{
			get{return ReducePath.ClearProject(ActivitySite.namesMap,"");}
			// Null removes the entry; a missing entry reads back as an empty string.
			set{ReducePath[ActivitySite.namesMap] = (value!=null?new QueueDictionary(value):null);}
		}

		public FormQueue OpenPartition
		{
			get
			{
				// This default is returned when the stored name is absent or matches none of the
				// five names.
				FormQueue wrapperSet = (FormQueue)FileStream.ProcessOutline(14956);
				string colorInitialized = ReducePath.ClearProject(ActivitySite.currentColor,"");
				if(colorInitialized == DeploymentProvider.FindCondition(25964))
					wrapperSet = (FormQueue)FileStream.ProcessOutline(14960);
				else if(colorInitialized == DeploymentProvider.FindCondition(25971))
					wrapperSet = (FormQueue)FileStream.ProcessOutline(14964);
				else if(colorInitialized == DeploymentProvider.FindCondition(25978))
					wrapperSet = (FormQueue)FileStream.ProcessOutline(14968);
				else if(colorInitialized == DeploymentProvider.FindCondition(25985))
					wrapperSet = (FormQueue)FileStream.ProcessOutline(14972);
				else if(colorInitialized == DeploymentProvider.FindCondition(25992))
					wrapperSet = (FormQueue)FileStream.ProcessOutline(14976);
				return 	wrapperSet;
			}
			
			set
			{
				string wrapperSet = null;
				FormQueue colorInitialized = value;
				// FormQueue values other than A4 to A0 leave the name null, and the entry is then
				// removed.
				switch(colorInitialized)
				{
					case FormQueue.A4:
						wrapperSet = DeploymentProvider.FindCondition(25964);
						break;
					case FormQueue.A3:
						wrapperSet = DeploymentProvider.FindCondition(25971);
						break;
					case FormQueue.A2:
						wrapperSet = DeploymentProvider.FindCondition(25978);
						break;
					case FormQueue.A1:
						wrapperSet = DeploymentProvider.FindCondition(25985);
						break;
					case FormQueue.A0:
						wrapperSet = DeploymentProvider.FindCondition(25992);
						break;
				}
				ReducePath[ActivitySite.currentColor] = (wrapperSet!=null?new ConditionCollection(wrapperSet):null);
			}
		}

		public DirectoryCollection SortOutline
		{
			get
			{
				// The default applies when the stored name matches none of the three compared
				// strings.
				DirectoryCollection wrapperSet = (DirectoryCollection)FileStream.ProcessOutline(14984);
				string colorInitialized = ReducePath.ClearProject(ActivitySite.propStoreAvailable,"");
				if(colorInitialized == DeploymentProvider.FindCondition(25999))
					wrapperSet = (DirectoryCollection)FileStream.ProcessOutline(14988);
				else if(colorInitialized == DeploymentProvider.FindCondition(26008))
					wrapperSet = (DirectoryCollection)FileStream.ProcessOutline(14992);
				else if(colorInitialized == DeploymentProvider.FindCondition(26015))
					wrapperSet = (DirectoryCollection)FileStream.ProcessOutline(14996);
				return wrapperSet;
			}
			set
			{
				// The setter writes a fixed prefix plus the lowercased enum name. The getter
				// compares against separately encoded strings.
				ReducePath[ActivitySite.propStoreAvailable] = new ConditionCollection(DeploymentProvider.FindCondition(2002)+value.ToString().ToLower());
			}
		}
	}
}
