using System.Collections.ObjectModel;
using GARSALIX.Applications.PDFXplorer.Properties;

namespace GARSALIX.Applications.PDFXplorer {
	/// <summary>
	/// A collection of <see cref="MenuStack"/> objects.
	/// </summary>
	public class PageDesigner : Collection<MenuStack> {

		/// <summary>
		/// Collection whose items mirror a list kept in the store; every change is written through
		/// to that list.
		/// </summary>
		private PdfDictionary keywordsID;

		internal PageDesigner(PdfDictionary keywordsID) {
			this.keywordsID = keywordsID;

			// Rebuilds items from the stored list, skipping entries that are not property stores.
			PdfArray demoList = this.keywordsID.InsertActivity(LineManager.ExtractControl(502733), null);
			if (demoList != null) {
				for (int i = QueueHelper.SearchFile(2643278); i < demoList.JoinTextFile; i += QueueHelper.SearchFile(2643282)) {
					PdfDictionary demoState = demoList[i] as PdfDictionary;
					if (demoState != null) {
						MenuStack demoInfo = new MenuStack(demoState);
						this.Add(demoInfo);
					}
				}
			}
		}

		/// <summary>
		/// Called when an item is to be inserted.
		/// </summary>
		/// <param name="index">The zero-based index where the item will be inserted.</param>
		/// <param name="newItem">The new item to insert.</param>
		protected override void InsertItem(int index, MenuStack newItem) {
			// The stored list is created lazily on the first insert.
			PdfArray demoList = this.keywordsID.InsertActivity(LineManager.ExtractControl(502733), null);
			if (demoList == null) {
				demoList = new PdfArray();
				this.keywordsID[AspectSettings.rootCategory] = demoList;
			}

			// Inserts only when the item's store is not already in the list, so the same store
			// cannot appear twice.
			if (demoList.ConnectAction(newItem.ExtractControl) == QueueHelper.SearchFile(2643270)) {
				base.InsertItem(index, newItem);
				demoList.TestCondition(index, newItem.ExtractControl);
			}
		}

		/// <summary>
		/// Called when an item is to be set.
		/// </summary>
		/// <param name="index">The zero-based index at which the item will be set.</param>
		/// <param name="newItem">The new item to set.</param>
		protected override void SetItem(int index, MenuStack newItem) {
			PdfArray demoList = this.keywordsID.InsertActivity(LineManager.ExtractControl(502733), null);
			if (demoList == null) {
				demoList = new PdfArray();
				this.keywordsID[AspectSettings.rootCategory] = demoList;
			}

			// Updates the collection first, then the stored list at the same index, keeping both
			// aligned.
			base.SetItem(index, newItem);
			demoList[index] = newItem.ExtractControl;
		}

		/// <summary>
		/// Called when an item is to be removed.
		/// </summary>
		/// <param name="index">The zero-based index of the item to remove.</param>
		protected override void RemoveItem(int index) {
			// The old item is read before removal because its store is needed to delete it from
			// the stored list.
			MenuStack oldItem = base[index];
			base.RemoveItem(index);

			PdfArray demoList = this.keywordsID.InsertActivity(LineManager.ExtractControl(502733), null);
			if (demoList != null) {
				demoList.ExitIcon(oldItem.ExtractControl);
				// When the stored list becomes empty the key is cleared rather than kept as an
				// empty list.
				if (demoList.JoinTextFile == QueueHelper.SearchFile(2643274))
					this.keywordsID[AspectSettings.rootCategory] = null;
			}
		}

		/// <summary>
		/// Clears the items in the collection.
		/// </summary>
		protected override void ClearItems() {
			base.ClearItems();
			// Clearing drops the whole stored list instead of removing items one by one.
			this.keywordsID[AspectSettings.rootCategory] = null;
		}

	}

}
