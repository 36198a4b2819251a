/*
 * Merges equal objects across a node tree. Each entry point walks top-level nodes, taken either
 * from a page list rebuilt by IncreaseForm or from the entries of ExitTemplate. SearchFile
 * recurses through child maps, sharing one dictionary of stored objects and one visited set for
 * the whole call. Every value in a node's addressSet map is compared with IsEqualTo against the
 * stored objects; a match repoints the map entry to the stored object, and otherwise the value is
 * stored. Child nodes reached through lineInstance are walked in turn when their logDisposed type
 * matches a fixed string.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Applications.PDFXplorer;

namespace GARSALIX.Applications.PDFXplorer;

public class ToolboxCollection
{
	internal ToolboxCollection()
	{
	}

	internal static void ExtractControl(Assistant keywordsID)
	{
		Dictionary<string, PdfObject> dictionary = new Dictionary<string, PdfObject>();
		HashSet<ReferenceManager> hashSet = new HashSet<ReferenceManager>();
		PdfDictionary connectionList = keywordsID.JoinEmulator[AspectSettings.versionInstance] as PdfDictionary;
		// EditMenu is cleared before IncreaseForm runs on the root from JoinEmulator, and the loop
		// then walks what EditMenu holds.
		keywordsID.EditMenu.Clear();
		keywordsID.IncreaseForm(connectionList);
		for (int i = QueueHelper.SearchFile(61077); i < keywordsID.EditMenu.Count; i += QueueHelper.SearchFile(61081))
		{
			PdfDictionary connectionList2 = keywordsID.EditMenu[i];
			PdfDictionary parent = connectionList2[AspectSettings.captionHeader] as PdfDictionary;
			if (parent != null)
			{
				SearchFile(parent, dictionary, hashSet);
			}
		}
	}

	internal static void ExtractControl(ClientSerializer keywordsID)
	{
		Dictionary<string, PdfObject> dictionary = new Dictionary<string, PdfObject>();
		HashSet<ReferenceManager> hashSet = new HashSet<ReferenceManager>();
		for (int i = QueueHelper.SearchFile(61085); i < keywordsID.ExitTemplate.Count; i += QueueHelper.SearchFile(61089))
		{
			PdfDictionary connectionList = keywordsID.ExitTemplate[i].HideNode[AspectSettings.captionHeader] as PdfDictionary;
			if (connectionList != null)
			{
				SearchFile(connectionList, dictionary, hashSet);
			}
		}
	}

	private static void SearchFile(PdfDictionary keywordsID, Dictionary<string, PdfObject> windowAvailable, HashSet<ReferenceManager> firstCategory)
	{
		PdfDictionary connectionList = keywordsID[AspectSettings.addressSet] as PdfDictionary;
		PdfDictionary connectionList3;
		if (connectionList != null)
		{
			string[] hideNode = connectionList.HideNode;
			string[] array = hideNode;
			for (int i = QueueHelper.SearchFile(61093); i < array.Length; i += QueueHelper.SearchFile(61109))
			{
				string text = array[i];
				// Values here are taken as any PdfObject, with no check of their kind, unlike in
				// the lineInstance loop below.
				PdfObject componentLoader = connectionList[text];
				bool flag = QueueHelper.SearchFile(61097) != 0;
				// Stored objects are tried in the dictionary's enumeration order, and the first
				// equal one wins. The cost grows with the number stored: with n stored objects,
				// each value may need up to n IsEqualTo calls.
				using (Dictionary<string, PdfObject>.Enumerator enumerator = windowAvailable.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<string, PdfObject> current = enumerator.Current;
						if (RebuildToolbar(current.Value, componentLoader))
						{
							connectionList[text] = current.Value;
							flag = QueueHelper.SearchFile(61101) != 0;
							break;
						}
					}
				}
				if ((flag ? 1 : 0) == QueueHelper.SearchFile(61105))
				{
					// The key is the prefix plus the count at that moment, which gives distinct
					// keys because entries are only added here.
					windowAvailable[LineManager.ExtractControl(346930) + windowAvailable.Count] = componentLoader;
				}
			}
		}
		connectionList3 = keywordsID[AspectSettings.lineInstance] as PdfDictionary;
		if (connectionList3 == null)
		{
			return;
		}
		string[] hideNode2 = connectionList3.HideNode;
		string[] array2 = hideNode2;
		for (int j = QueueHelper.SearchFile(61113); j < array2.Length; j += QueueHelper.SearchFile(61117))
		{
			string text2 = array2[j];
			ReferenceManager referenceManager = connectionList3[text2] as ReferenceManager;
			if (referenceManager == null)
			{
				continue;
			}
			string text3 = referenceManager.BuildEmulator(AspectSettings.logDisposed, "");
			if (text3 == LineManager.ExtractControl(15898))
			{
				PdfDictionary connectionList4 = referenceManager[AspectSettings.captionHeader] as PdfDictionary;
				// The visited check sits inside the type check, so only nodes of the matching type
				// are recorded and guarded against a second walk.
				if (!firstCategory.Contains(referenceManager))
				{
					firstCategory.Add(referenceManager);
					if (connectionList4 != null)
					{
						SearchFile(connectionList4, windowAvailable, firstCategory);
					}
				}
			}
		}
	}

	private static bool RebuildToolbar(PdfObject keywordsID, PdfObject windowAvailable)
	{
		// Equality is left entirely to PdfObject.IsEqualTo, with the stored object as the receiver
		// and the candidate as the argument.
		return keywordsID.IsEqualTo(windowAvailable);
	}
}
