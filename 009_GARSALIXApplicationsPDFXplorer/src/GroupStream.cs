/*
 * Keeps a Collection of PageResolver items in step with a backing PdfArray of their dictionaries,
 * so each insert, replace, remove or clear is mirrored on the array. The parsing constructor wraps
 * the array it is given rather than building a new one.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GARSALIX.Applications.PDFXplorer
{
	public class GroupStream : Collection<PageResolver>
	{
		private PdfArray keywordsID;

		internal PdfArray ExtractControl => keywordsID;

		public GroupStream()
		{
			keywordsID = new PdfArray();
		}

		internal GroupStream(PdfArray keywordsID, Dictionary<PdfDictionary, PageResolver> windowAvailable)
		{
			PageResolver pageResolver = null;
			this.keywordsID = keywordsID;
			for (var i = QueueHelper.SearchFile(48405); i < keywordsID.JoinTextFile; i += QueueHelper.SearchFile(48409))
			{
				// The base.InsertItem call below skips this class's override, so the array, which
				// already holds these dictionaries, is not written to again.
				if (keywordsID[i] is PdfDictionary connectionList)
				{
					// Reusing the map entry keeps one resolver per dictionary; new resolvers come
					// from PageResolver.OpenNetwork, which receives the same map.
					if (windowAvailable.ContainsKey(connectionList))
					{
						pageResolver = windowAvailable[connectionList];
					}
					else
					{
						pageResolver = PageResolver.OpenNetwork(connectionList, windowAvailable);
					}
					// Only dictionary elements become items, and each is appended in array order.
					base.InsertItem(Count, pageResolver);
				}
			}
		}

		protected override void InsertItem(int index, PageResolver newAction)
		{
			base.InsertItem(index, newAction);
			// The dictionary is added to the array only when ConnectAction returns the
			// SearchFile(48401) value; otherwise only the collection changes.
			if (keywordsID.ConnectAction(newAction.ToggleBitmap) == QueueHelper.SearchFile(48401))
			{
				keywordsID.TestCondition(index, newAction.ToggleBitmap);
			}
		}

		/// <summary>
		/// Replacing an item puts the new dictionary where the old one was in the backing array.
		/// </summary>
		protected override void SetItem(int index, PageResolver action)
		{
			PageResolver replaced = this[index];
			base.SetItem(index, action);
			int position = keywordsID.ConnectAction(replaced.ToggleBitmap);
			keywordsID.ExitIcon(replaced.ToggleBitmap);
			keywordsID.TestCondition(position == QueueHelper.SearchFile(48401) ? index : position, action.ToggleBitmap);
		}

		protected override void RemoveItem(int index)
		{
			PageResolver removed = this[index];
			base.RemoveItem(index);
			// The array entry is removed by its dictionary object, not by index.
			keywordsID.ExitIcon(removed.ToggleBitmap);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			keywordsID.SearchNode();
		}
	}
}
