namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Applier of a StreamProvider lookup (DatabaseEventArgs hands it out, NetworkAttribute asks it
	/// at a MemorySerializer site): one handler per subtable, picked by the subtable's class as
	/// Node does for a NetworkQueue, asked in order until one applies. PageScope and DeviceInvoker
	/// subtables have no handler class in 009 and are passed over.
	/// </summary>
	internal class DeploymentManager : NetworkSettings
	{
		private GroupCollection[] keywordsID;

		internal DeploymentManager(StreamProvider keywordsID)
		{
			windowAvailable = keywordsID;
			this.keywordsID = new GroupCollection[keywordsID.ReplaceOptions.Length];
			for (int index = 0; index < this.keywordsID.Length; index++)
			{
				ImageDesigner entry = keywordsID.ReplaceOptions[index];
				if (entry is ConnectionTree)
					this.keywordsID[index] = new DiskEditor((ConnectionTree)entry);
				else if (entry is ConditionProvider)
					this.keywordsID[index] = new PcitureSite((ConditionProvider)entry);
				else if (entry is CommandResolver)
					this.keywordsID[index] = new QueueEventArgs((CommandResolver)entry);
				else if (entry is GroupSite)
					this.keywordsID[index] = new PluginTree((GroupSite)entry);
				else if (entry is ViewDictionary)
					this.keywordsID[index] = DatabaseCollection.ExitProject((ViewDictionary)entry);
			}
		}

		internal override bool ToggleDialog(MemorySerializer keywordsID)
		{
			foreach (GroupCollection handler in this.keywordsID)
				if (handler != null && handler.ToggleAssistant(keywordsID))
					return true;
			return false;
		}

		internal override bool SearchFile(DiskSite keywordsID)
		{
			foreach (GroupCollection handler in this.keywordsID)
				if (handler != null && handler.ToggleDialog(keywordsID))
					return true;
			return false;
		}

		internal override bool RebuildToolbar(int keywordsID)
		{
			return windowAvailable.AttachMenuItem(keywordsID);
		}
	}
}
