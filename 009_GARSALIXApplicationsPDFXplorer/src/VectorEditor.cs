/*
 * Holds a Collection of QueueSite items backed by a flat PdfArray of name/value pairs, with each
 * item's name at its index times a constant and its value at a constant offset from that. The
 * constructor builds the array either from a flat valuesToken dictionary or from a nodeDisposed
 * tree walked by ToggleDialog and ToggleAssistant. It then turns each pair into a QueueSite. The
 * insert, replace and remove overrides update both the list and the array, and the string indexer
 * finds items by name through an optional map or a linear scan.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GARSALIX.Applications.PDFXplorer
{
	public class VectorEditor : Collection<QueueSite>
	{
		/// <summary>
		/// Gates the sort in BuildFile; the constructor and each mutator assign it from a
		/// SearchFile constant.
		/// </summary>
		private bool keywordsID;

		private Dictionary<string, QueueSite> windowAvailable;

		private PdfArray firstCategory;

		internal PdfArray RebuildToolbar => firstCategory;

		internal VectorEditor(PdfDictionary keywordsID, bool windowAvailable)
		{
			PdfDictionary connectionList = keywordsID[AspectSettings.valuesToken] as PdfDictionary;
			if (connectionList != null)
			{
				firstCategory = new PdfArray();
				// Each key's text becomes a SolutionService name followed by that entry's value,
				// so the array alternates names and values.
				foreach (var entry in connectionList.QuoteCondition)
				{
					GroupEditor groupEditor = entry.Key;
					string text = groupEditor.EditPage;
					firstCategory.CheckDeployment(new SolutionService(text));
					firstCategory.CheckDeployment(entry.Value);
				}
			}
			else
			{
				PdfDictionary connectionList2 = keywordsID[AspectSettings.nodeDisposed] as PdfDictionary;
				if (connectionList2 != null)
				{
					connectionList = (connectionList2[AspectSettings.valuesToken] as PdfDictionary);
					if (connectionList != null)
					{
						firstCategory = ToggleDialog(connectionList);
					}
				}
			}
			if (firstCategory == null)
			{
				firstCategory = new PdfArray();
			}
			var num = QueueHelper.SearchFile(48009);
			var num2 = QueueHelper.SearchFile(48013);
			while (num2 < firstCategory.JoinTextFile)
			{
				PdfDictionary connectionList3 = firstCategory[num2 + QueueHelper.SearchFile(48017)] as PdfDictionary;
				// A bare array value is wrapped in a new dictionary under generatorHeader, so
				// QueueSite always receives a dictionary.
				if (connectionList3 == null && firstCategory[num2 + QueueHelper.SearchFile(48021)] is PdfArray referenceType4)
				{
					connectionList3 = new PdfDictionary();
					connectionList3[AspectSettings.generatorHeader] = referenceType4;
				}
				if (connectionList3 != null)
				{
					QueueSite queueSite = new QueueSite(connectionList3);
					queueSite.ToggleBitmap = (firstCategory[num2] as SolutionService);
					// base.InsertItem skips the override because the pair is already in
					// firstCategory; num counts only the pairs that produced an item.
					base.InsertItem(num, queueSite);
					num += QueueHelper.SearchFile(48025);
				}
				num2 += QueueHelper.SearchFile(48029);
			}
			if (windowAvailable)
			{
				this.windowAvailable = new Dictionary<string, QueueSite>();
				for (var i = QueueHelper.SearchFile(48033); i < Count; i += QueueHelper.SearchFile(48037))
				{
					// A later item with the same name overwrites an earlier one in the map, so the
					// map lookup returns the last match while the scan path returns the first.
					this.windowAvailable[this[i].IncreaseXmlFile] = this[i];
				}
			}
			this.keywordsID = QueueHelper.SearchFile(48041) != 0;
		}

		private PdfArray ToggleDialog(PdfDictionary keywordsID)
		{
			PdfArray referenceType = new PdfArray();
			ToggleAssistant(referenceType, keywordsID);
			return referenceType;
		}

		private void ToggleAssistant(PdfArray keywordsID, PdfDictionary windowAvailable)
		{
			if (windowAvailable[AspectSettings.nodeDisposed] is PdfArray referenceType)
			{
				// The node's pair array is split into JoinTextFile / SearchFile(47877) pairs; each
				// value is taken as a dictionary, or as an array when it is not a dictionary.
				var num = referenceType.JoinTextFile / QueueHelper.SearchFile(47877);
				var i = QueueHelper.SearchFile(47881);
				while (i < num)
				{
					SolutionService solutionService = referenceType[QueueHelper.SearchFile(47885) * i] as SolutionService;
					PdfObject componentLoader = referenceType[QueueHelper.SearchFile(47889) * i + QueueHelper.SearchFile(47893)] as PdfDictionary;
					if (componentLoader == null)
					{
						componentLoader = referenceType[QueueHelper.SearchFile(47897) * i + QueueHelper.SearchFile(47901)] as PdfArray;
					}
					if ((solutionService == null ? QueueHelper.SearchFile(47905) : (componentLoader != null ? 1 : 0)) != 0)
					{
						keywordsID.CheckDeployment(solutionService);
						keywordsID.CheckDeployment(componentLoader);
					}
					i += QueueHelper.SearchFile(47909);
				}
			}
			// Child nodes under filterToken are walked recursively, and their pairs are appended
			// after this node's own.
			if (windowAvailable[AspectSettings.filterToken] is PdfArray referenceType2)
			{
				var i = QueueHelper.SearchFile(47913);
				while (i < referenceType2.JoinTextFile)
				{
					PdfDictionary connectionList = referenceType2[i] as PdfDictionary;
					ToggleAssistant(keywordsID, connectionList);
					i += QueueHelper.SearchFile(47917);
				}
			}
		}

		protected override void InsertItem(int index, QueueSite newItem)
		{
			if (IndexOf(newItem) == QueueHelper.SearchFile(47921))
			{
				base.InsertItem(index, newItem);
				if (string.IsNullOrEmpty(newItem.IncreaseXmlFile))
				{
					// An unnamed item gets a generated name made of the current ticks followed by
					// Count, which already includes the new item; ticks 5000 and Count 3 give
					// "50003".
					firstCategory.TestCondition(index * QueueHelper.SearchFile(47925), new SolutionService(DateTime.Now.Ticks + Count.ToString()));
				}
				else
				{
					firstCategory.TestCondition(index * QueueHelper.SearchFile(47929), newItem.ToggleBitmap);
				}
				firstCategory.TestCondition(index * QueueHelper.SearchFile(47933) + QueueHelper.SearchFile(47937), newItem.LoadOutline);
				keywordsID = QueueHelper.SearchFile(47941) != 0;
			}
		}

		protected override void SetItem(int index, QueueSite newItem)
		{
			base.SetItem(index, newItem);
			firstCategory[index * QueueHelper.SearchFile(47945)] = newItem.ToggleBitmap;
			firstCategory[index * QueueHelper.SearchFile(47949) + QueueHelper.SearchFile(47953)] = newItem.LoadOutline;
			keywordsID = QueueHelper.SearchFile(47957) != 0;
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			// The value slot is removed before the name slot.
			firstCategory.DisposeDockingPane(index * QueueHelper.SearchFile(47961) + QueueHelper.SearchFile(47965));
			firstCategory.DisposeDockingPane(index * QueueHelper.SearchFile(47969));
			keywordsID = QueueHelper.SearchFile(47973) != 0;
		}

		protected override void ClearItems()
		{
			firstCategory.SearchNode();
			base.ClearItems();
		}

		internal void BuildFile()
		{
			if (keywordsID)
			{
				// Each swap goes through the indexer setter and therefore SetItem, which keeps
				// firstCategory in the same order as the items.
				for (var i = QueueHelper.SearchFile(47977); i < Count - QueueHelper.SearchFile(47997); i += QueueHelper.SearchFile(47993))
				{
					for (var j = i + QueueHelper.SearchFile(47981); j < Count; j += QueueHelper.SearchFile(47989))
					{
						if (this[i].IncreaseXmlFile.CompareTo(this[j].IncreaseXmlFile) < QueueHelper.SearchFile(47985))
						{
							QueueSite targetNodeId = this[i];
							this[i] = this[j];
							this[j] = targetNodeId;
						}
					}
				}
			}
		}

		[System.Runtime.CompilerServices.IndexerName("DeleteDomain")]
		public QueueSite this[string keywordsID]
		{
			get
			{
				QueueSite queueSite = null;
				// Returns null when no item has the given name.
				if (windowAvailable != null)
				{
					if (windowAvailable.ContainsKey(keywordsID))
					{
						queueSite = windowAvailable[keywordsID];
					}
				}
				else
				{
					for (var i = QueueHelper.SearchFile(48001); i < Count; i += QueueHelper.SearchFile(48005))
					{
						if (this[i].IncreaseXmlFile == keywordsID)
						{
							queueSite = this[i];
							break;
						}
					}
				}
				return queueSite;
			}
		}
	}
}
