/*
 * Provides two passes, in ToolboxLoader and DialogProvider, that walk a DeviceSet's pages or a
 * PcitureOptions' ResolveGroup items and merge repeated resource objects. Each pass makes one
 * name-to-object dictionary and one visited set per call and threads them through the recursive
 * FindCondition. This lets sharing span every page and nested object reached in that call.
 * ToolboxLoader merges StoreInfo entries under addressCollection that share a non-empty timerSet
 * name. DialogProvider merges BookmarkStack objects of one subtype by pairwise comparison. Both
 * descend into nested objects of another subtype.
 */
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

		internal static void DisconnectBookmark(DeviceSet wrapperSet)
		{
			Dictionary<string, MethodStack> shared		 = new Dictionary<string, MethodStack>();
			System.Collections.Generic.HashSet<StoreInfo> visited			 = new System.Collections.Generic.HashSet<StoreInfo>();

			MethodStack root				 = wrapperSet.ReplaceGroup[ActivitySite.colorPosition] as MethodStack;

			// EditProcess is cleared before ClearPage(root), so the loop below sees only what that
			// call leaves in the list.
			wrapperSet.EditProcess.Clear();
			wrapperSet.ClearPage(root);

			for (int i = FileStream.ProcessOutline(5804); i < wrapperSet.EditProcess.Count; i += FileStream.ProcessOutline(5808))
			{
				MethodStack page = wrapperSet.EditProcess[i];
				MethodStack resources = page[ActivitySite.parentFont] as MethodStack;

				if (resources != null)
				{
					FindCondition(resources, shared, visited);
				}
			}
		}

		internal static void DisconnectBookmark(PcitureOptions wrapperSet)
		{
			Dictionary<string, MethodStack> shared		 = new Dictionary<string, MethodStack>();
			System.Collections.Generic.HashSet<StoreInfo> visited			 = new System.Collections.Generic.HashSet<StoreInfo>();

			for (int i = FileStream.ProcessOutline(5812); i < wrapperSet.ResolveGroup.Count; i += FileStream.ProcessOutline(5816))
			{
				MethodStack resources = wrapperSet.ResolveGroup[i].SelectToolbar[ActivitySite.parentFont] as MethodStack;

				if (resources != null)
				{
					FindCondition(resources, shared, visited);
				}
			}
		}

		/// <summary>
		/// colorInitialized maps a name to the first entry kept under it, and childCaption holds
		/// the objects already descended into. Both are shared across the whole recursive walk.
		/// </summary>
		private static void FindCondition(MethodStack wrapperSet, Dictionary<string, MethodStack> colorInitialized, System.Collections.Generic.HashSet<StoreInfo> childCaption)
		{
			MethodStack entries = wrapperSet[ActivitySite.addressCollection] as MethodStack;

			if (entries != null)
			{
				string[] keys = entries.ListClient;

				for (int i = FileStream.ProcessOutline(5820); i < keys.Length; i += FileStream.ProcessOutline(5824))
				{
					string key = keys[i];
					StoreInfo entry = entries[key] as StoreInfo;

					if (entry != null)
					{
						string name = entry.ClearProject(ActivitySite.timerSet, "");

						if (name != "")
						{
							// A later entry with a known name is replaced by the kept one only
							// when ProcessOutline accepts the pair. A rejected entry stays in
							// place and does not displace the kept one.
							if (colorInitialized.ContainsKey(name))
							{
								if (ProcessOutline(colorInitialized[name], entry))
								{
									entries[key] = colorInitialized[name];
								}
							}
							else
							{
								colorInitialized[name] = (MethodStack)entry;
							}
						}
					}
				}
			}

			MethodStack objects = wrapperSet[ActivitySite.sessionMap] as MethodStack;

			if (objects != null)
			{
				string[] objectKeys = objects.ListClient;

				for (int j = FileStream.ProcessOutline(5828); j < objectKeys.Length; j += FileStream.ProcessOutline(5832))
				{
					string objectKey = objectKeys[j];
					StoreInfo item = objects[objectKey] as StoreInfo;

					if (item != null)
					{
						// Each StoreInfo is handled once per call; a repeated reference is
						// skipped, so cyclic or shared object graphs do not recurse forever.
						if (childCaption.Contains(item))
						{
							continue;
						}
						else
						{
							childCaption.Add(item);
						}

						string subtype = item.ClearProject(ActivitySite.activeWindow, "");

						// Only objects of this one subtype carry nested resources that are
						// searched in turn.
						if (subtype == DeploymentProvider.FindCondition(15763))
						{
							MethodStack nested = item[ActivitySite.parentFont] as MethodStack;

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
			Dictionary<string, BookmarkStack> shared = new Dictionary<string, BookmarkStack>();
			System.Collections.Generic.HashSet<StoreInfo> visited = new System.Collections.Generic.HashSet<StoreInfo>();

			MethodStack root = wrapperSet.ReplaceGroup[ActivitySite.colorPosition] as MethodStack;

			wrapperSet.EditProcess.Clear();
			wrapperSet.ClearPage(root);

			for (int i = FileStream.ProcessOutline(6172); i < wrapperSet.EditProcess.Count; i += FileStream.ProcessOutline(6176))
			{
				MethodStack page = wrapperSet.EditProcess[i];
				MethodStack resources = page[ActivitySite.parentFont] as MethodStack;

				if (resources != null)
				{
					FindCondition(resources, shared, visited);
				}
			}
		}

		internal static void DisconnectBookmark(PcitureOptions wrapperSet)
		{
			Dictionary<string, BookmarkStack> shared = new Dictionary<string, BookmarkStack>();
			System.Collections.Generic.HashSet<StoreInfo> visited = new System.Collections.Generic.HashSet<StoreInfo>();

			for (int i = FileStream.ProcessOutline(6180); i < wrapperSet.ResolveGroup.Count; i += FileStream.ProcessOutline(6184))
			{
				MethodStack resources = wrapperSet.ResolveGroup[i].SelectToolbar[ActivitySite.parentFont] as MethodStack;

				if (resources != null)
				{
					FindCondition(resources, shared, visited);
				}
			}
		}

		/// <summary>
		/// Unlike ToolboxLoader, this pass has no name key. Each candidate is compared against
		/// every object kept so far, so the cost grows with the number kept.
		/// </summary>
		private static void FindCondition(MethodStack wrapperSet, Dictionary<string, BookmarkStack> colorInitialized, System.Collections.Generic.HashSet<StoreInfo> childCaption)
		{
			MethodStack objects = wrapperSet[ActivitySite.sessionMap] as MethodStack;

			if (objects != null)
			{
				string[] keys = objects.ListClient;

				for (int i = FileStream.ProcessOutline(6188); i < keys.Length; i += FileStream.ProcessOutline(6204))
				{
					string key = keys[i];
					BookmarkStack item = objects[key] as BookmarkStack;

					if (item != null)
					{
						string subtype = item.ClearProject(ActivitySite.activeWindow, "");

						if (subtype == DeploymentProvider.FindCondition(14680))
						{
							bool found = FileStream.ProcessOutline(6192) != 0;

							// On the first kept object that ProcessOutline accepts, the entry
							// under this key is redirected to it and the search stops.
							foreach (System.Collections.Generic.KeyValuePair<string, BookmarkStack> pair in colorInitialized)
							{
								if (ProcessOutline(pair.Value, item))
								{
									objects[key] = pair.Value;
									found = FileStream.ProcessOutline(6196) != 0;
									break;
								}
							}

							// Depending on the flag the search sets, the item is kept under a
							// fixed prefix plus the dictionary's current count. Every added item
							// raises the count, so the generated keys do not collide.
							if ((found ? 1 : 0) == FileStream.ProcessOutline(6200))
							{
								colorInitialized[DeploymentProvider.FindCondition(15779) + colorInitialized.Count.ToString()] = item;
							}
						}

						if (subtype == DeploymentProvider.FindCondition(15763))
						{
							MethodStack nested = item[ActivitySite.parentFont] as MethodStack;

							// Here the visited check applies only to objects of the nested
							// subtype, after the merge step above.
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
