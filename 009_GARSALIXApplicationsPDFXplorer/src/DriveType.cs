/*
 * Merges equal objects of one kind across a node tree. Each entry point starts a walk from
 * top-level nodes: one uses a page list rebuilt through IncreaseForm, the other uses the entries
 * of ExitTemplate. SearchFile then recurses through child nodes. One dictionary of stored objects
 * and one visited set last for the whole call, so an object met on one page can stand in for an
 * equal one met later. When RebuildToolbar accepts a pair, the map entry is repointed to the
 * stored object.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Applications.PDFXplorer;

namespace GARSALIX.Applications.PDFXplorer;

internal partial class DriveType
{
	internal DriveType()
	{
	}

	internal static void ExtractControl(Assistant keywordsID)
	{
		Dictionary<string, ViewEditor> dictionary = new Dictionary<string, ViewEditor>();
		HashSet<ReferenceManager> hashSet = new HashSet<ReferenceManager>();
		ConnectionList connectionList = keywordsID.JoinEmulator[AspectSettings.versionInstance] as ConnectionList;
		// EditMenu is cleared before IncreaseForm runs on the root taken from JoinEmulator, and
		// the loop below then walks whatever EditMenu holds.
		keywordsID.EditMenu.Clear();
		keywordsID.IncreaseForm(connectionList);
		for (int i = QueueHelper.SearchFile(61121); i < keywordsID.EditMenu.Count; i += QueueHelper.SearchFile(61125))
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
		Dictionary<string, ViewEditor> dictionary = new Dictionary<string, ViewEditor>();
		HashSet<ReferenceManager> hashSet = new HashSet<ReferenceManager>();
		for (int i = QueueHelper.SearchFile(61129); i < keywordsID.ExitTemplate.Count; i += QueueHelper.SearchFile(61133))
		{
			ConnectionList connectionList = keywordsID.ExitTemplate[i].HideNode[AspectSettings.captionHeader] as ConnectionList;
			if (connectionList != null)
			{
				SearchFile(connectionList, dictionary, hashSet);
			}
		}
	}

	/// <summary>
	/// Handles one node. Only its lineInstance map is scanned, and a node without that map is left
	/// unchanged.
	/// </summary>
	private static void SearchFile(ConnectionList keywordsID, Dictionary<string, ViewEditor> windowAvailable, HashSet<ReferenceManager> firstCategory)
	{
		ConnectionList connectionList = keywordsID[AspectSettings.lineInstance] as ConnectionList;
		if (connectionList == null)
		{
			return;
		}
		string[] hideNode = connectionList.HideNode;
		string[] array = hideNode;
		for (int i = QueueHelper.SearchFile(61137); i < array.Length; i += QueueHelper.SearchFile(61153))
		{
			string text = array[i];
			ViewEditor viewEditor = connectionList[text] as ViewEditor;
			if (viewEditor == null)
			{
				continue;
			}
			string text2 = viewEditor.BuildEmulator(AspectSettings.logDisposed, "");
			// Only entries whose logDisposed value equals this string take part in merging. The
			// first stored object that RebuildToolbar accepts replaces the entry in place.
			if (text2 == LineManager.ExtractControl(14706))
			{
				bool flag = QueueHelper.SearchFile(61141) != 0;
				using (Dictionary<string, ViewEditor>.Enumerator enumerator = windowAvailable.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<string, ViewEditor> current = enumerator.Current;
						if (RebuildToolbar(current.Value, viewEditor))
						{
							connectionList[text] = current.Value;
							flag = QueueHelper.SearchFile(61145) != 0;
							break;
						}
					}
				}
				if ((flag ? 1 : 0) == QueueHelper.SearchFile(61149))
				{
					// The key is a fixed prefix plus the current count, so with two stored objects
					// the next one goes in under the prefix followed by 2. Keys stay distinct
					// because this is the only place entries are added.
					windowAvailable[LineManager.ExtractControl(346935) + windowAvailable.Count] = viewEditor;
				}
			}
			if (text2 != LineManager.ExtractControl(15898))
			{
				continue;
			}
			ConnectionList connectionList2 = viewEditor[AspectSettings.captionHeader] as ConnectionList;
			// The visited set makes each child node be walked once, even when several maps point
			// at it or the links form a loop.
			if (!firstCategory.Contains(viewEditor))
			{
				firstCategory.Add(viewEditor);
				if (connectionList2 != null)
				{
					SearchFile(connectionList2, windowAvailable, firstCategory);
				}
			}
		}
	}
}
