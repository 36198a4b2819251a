/*
 * Merges objects by name across a node tree. Each entry point walks top-level nodes, and
 * SearchFile descends through child maps, sharing one name-keyed map and one visited set for the
 * whole call. In a node's addressInstance map, each reference with a non-empty rootOptions name is
 * checked against the object already stored under that name. When RebuildToolbar accepts the pair,
 * the map entry is repointed to the stored object, so equal named objects end up shared. The first
 * object seen under a name is the one kept.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Applications.PDFXplorer;

namespace GARSALIX.Applications.PDFXplorer;

internal partial class MenuOptions
{
	internal MenuOptions()
	{
	}

	internal static void ExtractControl(Assistant keywordsID)
	{
		Dictionary<string, ConnectionList> dictionary = new Dictionary<string, ConnectionList>();
		HashSet<ReferenceManager> hashSet = new HashSet<ReferenceManager>();
		ConnectionList connectionList = keywordsID.JoinEmulator[AspectSettings.versionInstance] as ConnectionList;
		// EditMenu is cleared before IncreaseForm runs on the root from JoinEmulator, and the loop
		// then walks what EditMenu holds.
		keywordsID.EditMenu.Clear();
		keywordsID.IncreaseForm(connectionList);
		for (int i = QueueHelper.SearchFile(60753); i < keywordsID.EditMenu.Count; i += QueueHelper.SearchFile(60757))
		{
			ConnectionList connectionList2 = keywordsID.EditMenu[i];
			ConnectionList parent = connectionList2[AspectSettings.captionHeader] as ConnectionList;
			if (parent != null)
			{
				SearchFile(parent, dictionary, hashSet);
			}
		}
	}

	internal static void ExtractControl(ClientSerializer keywordsID)
	{
		Dictionary<string, ConnectionList> dictionary = new Dictionary<string, ConnectionList>();
		HashSet<ReferenceManager> hashSet = new HashSet<ReferenceManager>();
		for (int i = QueueHelper.SearchFile(60761); i < keywordsID.ExitTemplate.Count; i += QueueHelper.SearchFile(60765))
		{
			ConnectionList connectionList = keywordsID.ExitTemplate[i].HideNode[AspectSettings.captionHeader] as ConnectionList;
			if (connectionList != null)
			{
				SearchFile(connectionList, dictionary, hashSet);
			}
		}
	}

	/// <summary>
	/// Runs two passes over the node: first it merges the named references in addressInstance, then
	/// it descends through the lineInstance children.
	/// </summary>
	private static void SearchFile(ConnectionList keywordsID, Dictionary<string, ConnectionList> windowAvailable, HashSet<ReferenceManager> firstCategory)
	{
		ConnectionList connectionList = keywordsID[AspectSettings.addressInstance] as ConnectionList;
		ConnectionList connectionList3;
		if (connectionList != null)
		{
			string[] hideNode = connectionList.HideNode;
			string[] array = hideNode;
			for (int i = QueueHelper.SearchFile(60769); i < array.Length; i += QueueHelper.SearchFile(60773))
			{
				string text = array[i];
				ReferenceManager referenceManager = connectionList[text] as ReferenceManager;
				if (referenceManager != null)
				{
					string text2 = referenceManager.BuildEmulator(AspectSettings.rootOptions, "");
					// An empty name, which is also the default passed to BuildEmulator, means the
					// reference takes no part in merging.
					if (text2 != "")
					{
						// When a name is already stored but RebuildToolbar rejects the pair,
						// nothing changes: the stored object stays, and this entry keeps its own
						// reference.
						if (windowAvailable.ContainsKey(text2))
						{
							ConnectionList connectionList2 = windowAvailable[text2];
							if (RebuildToolbar(connectionList2, referenceManager))
							{
								connectionList[text] = connectionList2;
							}
						}
						else
						{
							windowAvailable[text2] = (ConnectionList)referenceManager;
						}
					}
				}
			}
		}
		connectionList3 = keywordsID[AspectSettings.lineInstance] as ConnectionList;
		if (connectionList3 == null)
		{
			return;
		}
		string[] hideNode2 = connectionList3.HideNode;
		string[] array2 = hideNode2;
		for (int j = QueueHelper.SearchFile(60777); j < array2.Length; j += QueueHelper.SearchFile(60781))
		{
			string text3 = array2[j];
			ReferenceManager parent = connectionList3[text3] as ReferenceManager;
			if (parent == null)
			{
				continue;
			}
			// Unlike in DriveType, a reference here is marked visited before its logDisposed type
			// is checked, so a node of any type is never looked at twice.
			if (firstCategory.Contains(parent))
			{
				continue;
			}
			firstCategory.Add(parent);
			string text4 = parent.BuildEmulator(AspectSettings.logDisposed, "");
			if (text4 == LineManager.ExtractControl(15898))
			{
				ConnectionList connectionList4 = parent[AspectSettings.captionHeader] as ConnectionList;
				if (connectionList4 != null)
				{
					// The recursion shares the same name map, so names met deeper in the tree
					// merge with those met higher up.
					SearchFile(connectionList4, windowAvailable, firstCategory);
				}
			}
		}
	}
}
