namespace GARSALIX.Applications.PDFXplorer
{
	#region Using Directives

	using System;
	using System.Collections.Generic;

	using DevExpress.XtraTreeList.Nodes;

	#endregion

	internal partial class ToolboxLoader
	{
		internal ToolboxLoader()
		{
		}

		/// <summary>
		/// Rebuilds the page list from the root, then merges resource entries that share the same
		/// name, across all pages.
		/// </summary>
		internal static void DisconnectBookmark(DeviceSet wrapperSet)
		{
			Dictionary<string, ConnectionList> shared		 = new Dictionary<string, ConnectionList>();
			System.Collections.Generic.HashSet<ReferenceManager> visited			 = new System.Collections.Generic.HashSet<ReferenceManager>();

			ConnectionList root				 = wrapperSet.ReplaceGroup[AspectSettings.colorPosition] as ConnectionList;

			// The page list is cleared before ClearPage(root) refills it, so pages are not listed
			// twice.
			wrapperSet.EditProcess.Clear();
			wrapperSet.ClearPage(root);

			for (int i = FileStream.ProcessOutline(5804); i < wrapperSet.EditProcess.Count; i += FileStream.ProcessOutline(5808))
			{
				ConnectionList page = wrapperSet.EditProcess[i];
				ConnectionList resources = page[AspectSettings.parentFont] as ConnectionList;

				if (resources != null)
				{
					FindCondition(resources, shared, visited);
				}
			}
		}

		internal static void DisconnectBookmark(PcitureOptions wrapperSet)
		{
			Dictionary<string, ConnectionList> shared		 = new Dictionary<string, ConnectionList>();
			System.Collections.Generic.HashSet<ReferenceManager> visited			 = new System.Collections.Generic.HashSet<ReferenceManager>();

			for (int i = FileStream.ProcessOutline(5812); i < wrapperSet.ResolveGroup.Count; i += FileStream.ProcessOutline(5816))
			{
				ConnectionList resources = wrapperSet.ResolveGroup[i].SelectToolbar[AspectSettings.parentFont] as ConnectionList;

				if (resources != null)
				{
					FindCondition(resources, shared, visited);
				}
			}
		}

		/// <summary>
		/// Entries with the same name are replaced by the first one found when ProcessOutline
		/// accepts them. Nested objects of the matching subtype are walked recursively.
		/// </summary>
		private static void FindCondition(ConnectionList wrapperSet, Dictionary<string, ConnectionList> colorInitialized, System.Collections.Generic.HashSet<ReferenceManager> childCaption)
		{
			ConnectionList entries = wrapperSet[AspectSettings.addressCollection] as ConnectionList;

			if (entries != null)
			{
				string[] keys = entries.HideNode;

				for (int i = FileStream.ProcessOutline(5820); i < keys.Length; i += FileStream.ProcessOutline(5824))
				{
					string key = keys[i];
					ReferenceManager entry = entries[key] as ReferenceManager;

					if (entry != null)
					{
						string name = entry.BuildEmulator(AspectSettings.timerSet, "");

						if (name != "")
						{
							if (colorInitialized.ContainsKey(name))
							{
								if (ProcessOutline(colorInitialized[name], entry))
								{
									entries[key] = colorInitialized[name];
								}
							}
							else
							{
								colorInitialized[name] = (ConnectionList)entry;
							}
						}
					}
				}
			}

			ConnectionList objects = wrapperSet[AspectSettings.sessionMap] as ConnectionList;

			if (objects != null)
			{
				string[] objectKeys = objects.HideNode;

				for (int j = FileStream.ProcessOutline(5828); j < objectKeys.Length; j += FileStream.ProcessOutline(5832))
				{
					string objectKey = objectKeys[j];
					ReferenceManager item = objects[objectKey] as ReferenceManager;

					if (item != null)
					{
						// The visited set makes sure each object is only walked once, which stops
						// endless recursion when objects refer to each other in a cycle.
						if (childCaption.Contains(item))
						{
							continue;
						}
						else
						{
							childCaption.Add(item);
						}

						string subtype = item.BuildEmulator(AspectSettings.activeWindow, "");

						if (subtype == DeploymentProvider.FindCondition(15763))
						{
							ConnectionList nested = item[AspectSettings.parentFont] as ConnectionList;

							if (nested != null)
							{
								FindCondition(nested, colorInitialized, childCaption);
							}
						}
					}
				}
			}
		}
	}


	internal partial class DialogProvider
	{
		internal DialogProvider()
		{
		}

		internal static void DisconnectBookmark(DeviceSet wrapperSet)
		{
			Dictionary<string, ViewEditor> shared = new Dictionary<string, ViewEditor>();
			System.Collections.Generic.HashSet<ReferenceManager> visited = new System.Collections.Generic.HashSet<ReferenceManager>();

			ConnectionList root = wrapperSet.ReplaceGroup[AspectSettings.colorPosition] as ConnectionList;

			wrapperSet.EditProcess.Clear();
			wrapperSet.ClearPage(root);

			for (int i = FileStream.ProcessOutline(6172); i < wrapperSet.EditProcess.Count; i += FileStream.ProcessOutline(6176))
			{
				ConnectionList page = wrapperSet.EditProcess[i];
				ConnectionList resources = page[AspectSettings.parentFont] as ConnectionList;

				if (resources != null)
				{
					FindCondition(resources, shared, visited);
				}
			}
		}

		internal static void DisconnectBookmark(PcitureOptions wrapperSet)
		{
			Dictionary<string, ViewEditor> shared = new Dictionary<string, ViewEditor>();
			System.Collections.Generic.HashSet<ReferenceManager> visited = new System.Collections.Generic.HashSet<ReferenceManager>();

			for (int i = FileStream.ProcessOutline(6180); i < wrapperSet.ResolveGroup.Count; i += FileStream.ProcessOutline(6184))
			{
				ConnectionList resources = wrapperSet.ResolveGroup[i].SelectToolbar[AspectSettings.parentFont] as ConnectionList;

				if (resources != null)
				{
					FindCondition(resources, shared, visited);
				}
			}
		}

		/// <summary>
		/// Objects of the tested subtype are compared with all shared ones; a match replaces the
		/// entry, and an object with no match is added under a key ending with the current count.
		/// </summary>
		private static void FindCondition(ConnectionList wrapperSet, Dictionary<string, ViewEditor> colorInitialized, System.Collections.Generic.HashSet<ReferenceManager> childCaption)
		{
			ConnectionList objects = wrapperSet[AspectSettings.sessionMap] as ConnectionList;

			if (objects != null)
			{
				string[] keys = objects.HideNode;

				for (int i = FileStream.ProcessOutline(6188); i < keys.Length; i += FileStream.ProcessOutline(6204))
				{
					string key = keys[i];
					ViewEditor item = objects[key] as ViewEditor;

					if (item != null)
					{
						string subtype = item.BuildEmulator(AspectSettings.activeWindow, "");

						if (subtype == DeploymentProvider.FindCondition(14680))
						{
							bool found = FileStream.ProcessOutline(6192) != 0;

							foreach (System.Collections.Generic.KeyValuePair<string, ViewEditor> pair in colorInitialized)
							{
								if (ProcessOutline(pair.Value, item))
								{
									objects[key] = pair.Value;
									found = FileStream.ProcessOutline(6196) != 0;
									break;
								}
							}

							if ((found ? 1 : 0) == FileStream.ProcessOutline(6200))
							{
								// The count suffix keeps keys unique as long as entries are only
								// added and never removed.
								colorInitialized[DeploymentProvider.FindCondition(15779) + colorInitialized.Count.ToString()] = item;
							}
						}

						if (subtype == DeploymentProvider.FindCondition(15763))
						{
							ConnectionList nested = item[AspectSettings.parentFont] as ConnectionList;

							// Nested objects are marked as visited before recursing so that cycles
							// end.
							if (childCaption.Contains(item))
							{
								continue;
							}

							childCaption.Add(item);

							if (nested != null)
							{
								FindCondition(nested, colorInitialized, childCaption);
							}
						}
					}
				}
			}
		}
	}
}
