/*
 * Keeps an ordered list of BookmarkToken items owned by one StubContext and mirrors changes into
 * settings.DeployEditor.CheckServer. Inserts, removals and clears are applied there as well. After
 * each change it builds a Toolbox that lists the affected tokens with their indexes and passes it
 * to settings.BuildFile.DisableOutline; this step is skipped when BuildFile is null.
 * RebuildToolbar removes several tokens but sends a single Toolbox for the whole batch.
 * ToggleDialog swaps in a replacement token that shares an existing token's ExitTemplate.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;

	/// <summary>
	/// Summary description for CommandLayout.
	/// </summary>
	public class CommandLayout : Collection<BookmarkToken>
	{
		private StubContext settings;
		/// <summary>
		/// Set through SearchFile; InsertItem reads it to decide how the report condition is
		/// computed.
		/// </summary>
		private bool inList;

		internal CommandLayout(StubContext keywordID)
		{
			this.settings = keywordID;
		}

		internal bool SearchFile
		{
			set{ inList = value; }
			get{ return inList; }
		}

		//  override Collection insert item handler 
		protected override void InsertItem(int index, BookmarkToken item)
		{
            if (item == null)
			{
                throw new ArgumentNullException(LineManager.ExtractControl(341388));
            }

			// The item is stored first. It then gets this collection's StubContext as EditMenu.
			// Its NavigateStub comes from BuildFile.CheckBookmark() when BuildFile exists, or from
			// a QueueHelper.SearchFile value otherwise.
			base.InsertItem (index, item);
			item.EditMenu = settings;
			item.NavigateStub = settings.BuildFile != null ? settings.BuildFile.CheckBookmark() : QueueHelper.SearchFile(60057);
            // The ExitTemplate is added to CheckServer at the same index only when its ViewToolbox
            // is null.
            if (item.ExitTemplate.ViewToolbox == null)
            {
                settings.DeployEditor.CheckServer.Insert(index, item.ExitTemplate);
            }

            // When inList is true, the test uses a QueueHelper.SearchFile value. When inList is
            // false, the change is reported only if BuildFile is not null.
            if ((inList ? QueueHelper.SearchFile(60061) : (settings.BuildFile != null ? 1 : 0)) != 0)
            {
                Dictionary<BookmarkToken, int> pea = new Dictionary<BookmarkToken, int>();
                pea.Add(item, index);
                // The Toolbox carries the new item with its index, plus the position of settings
                // in BuildFile.OpenNetwork.
                settings.BuildFile.DisableOutline(new Toolbox((PackageSite)QueueHelper.SearchFile(60065), pea, settings, settings.BuildFile.OpenNetwork.IndexOf(settings)), null);
            }
        }

		//  override Collection remove item handler 
		protected override void RemoveItem(int index)
		{
			// The token is read before removal so it can be reported with the index it had.
			BookmarkToken bm = base[index];
			base.RemoveItem (index);
			// Assumes CheckServer holds the matching entry at the same index as the removed item.
			settings.DeployEditor.CheckServer.RemoveAt(index);
            if (settings.BuildFile != null)
            {
                Dictionary<BookmarkToken, int> pec = new Dictionary<BookmarkToken, int>();
                pec.Add(bm, index);
                settings.BuildFile.DisableOutline(new Toolbox((PackageSite)QueueHelper.SearchFile(60069), pec, settings, settings.BuildFile.OpenNetwork.IndexOf(settings)), null);
            }
        }

		// override Collection set item handler 
		protected override void SetItem(int index, BookmarkToken item)
		{
			// Goes straight to the base class. Unlike insert and remove, it neither touches
			// CheckServer, sends a report, nor sets the new item's EditMenu.
			base.SetItem(index, item);
		}

		//  override Collection clear items handler 
		protected override void ClearItems()
		{
			base.ClearItems();
			settings.DeployEditor.CheckServer.Clear();
            if (settings.BuildFile != null)
            {
                // A clear is reported with a null token dictionary, since no individual items are
                // listed.
                settings.BuildFile.DisableOutline(new Toolbox((PackageSite)QueueHelper.SearchFile(60073), null, settings, settings.BuildFile.OpenNetwork.IndexOf(settings)), null);
            }
        }

		//  This helper method exclusively performs batch removal of items. 
		//  That way it will generate only one changed event once all 
		//  items have been removed. 
		public void RebuildToolbar(IEnumerable<BookmarkToken> keywordID)
		{
			// Each token is mapped to its current index. Dictionary.Add throws ArgumentException
			// if the same token appears twice, and it does so before anything is removed.
			Dictionary<BookmarkToken, int> pec = new Dictionary<BookmarkToken, int>();
			foreach(BookmarkToken o in keywordID)
			{
				pec.Add(o, IndexOf(o));
			}
			int[] pea = new int[pec.Count];
			pec.Values.CopyTo(pea, QueueHelper.SearchFile(60077));
			// The indexes are sorted before removal. The loop's start, step and end test all come
			// from QueueHelper.SearchFile values.
			Array.Sort(pea);

			for(int i = pea.Length - QueueHelper.SearchFile(60081); (i < QueueHelper.SearchFile(60089) ? 1 : 0) == QueueHelper.SearchFile(60093); i -= QueueHelper.SearchFile(60085))
			{
				base.RemoveItem(pea[i]);
				// Uses base.RemoveItem, so no per-item report is sent. The same index is removed
				// from CheckServer.
				settings.DeployEditor.CheckServer.RemoveAt(pea[i]);
			}
			if(settings.BuildFile != null)
				settings.BuildFile.DisableOutline(
					new Toolbox((PackageSite)QueueHelper.SearchFile(60097), pec, settings, settings.BuildFile.OpenNetwork.IndexOf(settings)), null);
		}

		/// <summary>
		/// Replaces, via base.SetItem, the first item whose ExitTemplate equals keywordID's, then
		/// sets keywordID.EditMenu to this collection's StubContext. The returned flag takes one
		/// QueueHelper.SearchFile value at the start and another on a match.
		/// </summary>
		internal bool ToggleDialog(AspectService keywordID)
		{
			bool sce = QueueHelper.SearchFile(60101) != 0;
            for (int i = QueueHelper.SearchFile(60105); i < Count; i += QueueHelper.SearchFile(60113))
            {
                if (base[i].ExitTemplate == keywordID.ExitTemplate)
                {
                    base.SetItem(i, (BookmarkToken)keywordID);
                    keywordID.EditMenu = settings;
                    sce = QueueHelper.SearchFile(60109) != 0;
                    break;
                }
            }

            return sce;
        }
    }
}
