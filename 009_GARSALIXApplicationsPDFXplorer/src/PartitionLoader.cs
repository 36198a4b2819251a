using System.Collections.ObjectModel;
using GARSALIX.Applications.PDFXplorer.Properties;

namespace GARSALIX.Applications.PDFXplorer {
	/// <summary>
	/// A collection of <see cref="PartitionDesigner"/> objects.
	/// </summary>
	public class PartitionLoader : Collection<PartitionDesigner> {

		private PdfDictionary keywordsID;

		/// <summary>
		/// Rebuilds items from the stored list, skipping entries that are not property stores.
		/// </summary>
		internal PartitionLoader(PdfDictionary keywordsID) {
			this.keywordsID = keywordsID;

			PdfArray propertyList = this.keywordsID.InsertActivity(LineManager.ExtractControl(504430), null);
			if (propertyList != null) {
				for (int i = QueueHelper.SearchFile(2643146); i < propertyList.JoinTextFile; i += QueueHelper.SearchFile(2643150)) {
					PdfDictionary propertyState = propertyList[i] as PdfDictionary;
					if (propertyState != null) {
						PartitionDesigner propertyInfo = new PartitionDesigner(propertyState);
						this.Add(propertyInfo);
					}
				}
			}
		}

		/// <summary>
		/// Called when an item is to be inserted.
		/// </summary>
		/// <param name="index">The zero-based index where the item will be inserted.</param>
		/// <param name="newItem">The new item to insert.</param>
		protected override void InsertItem(int index, PartitionDesigner newItem) {
			// The stored list is created lazily on the first insert.
			PdfArray propertyList = this.keywordsID.InsertActivity(LineManager.ExtractControl(504430), null);
			if (propertyList == null) {
				propertyList = new PdfArray();
				this.keywordsID[AspectSettings.currentKeywords] = propertyList;
			}

			// Inserts only when the item's store is not already in the list, so duplicates are
			// ignored without error.
			if (propertyList.ConnectAction(newItem.ExtractControl) == QueueHelper.SearchFile(2643138)) {
				base.InsertItem(index, newItem);
				propertyList.TestCondition(index, newItem.ExtractControl);
			}
		}

		/// <summary>
		/// Called when an item is to be set.
		/// </summary>
		/// <param name="index">The zero-based index at which the item will be set.</param>
		/// <param name="newItem">The new item to set.</param>
		protected override void SetItem(int index, PartitionDesigner newItem) {
			PdfArray propertyList = this.keywordsID.InsertActivity(LineManager.ExtractControl(504430), null);
			if (propertyList == null) {
				propertyList = new PdfArray();
				this.keywordsID[AspectSettings.currentKeywords] = propertyList;
			}

			// Updates the collection first, then the stored list at the same index, keeping both
			// aligned.
			base.SetItem(index, newItem);
			propertyList[index] = newItem.ExtractControl;
		}

		/// <summary>
		/// Called when an item is to be removed.
		/// </summary>
		/// <param name="index">The zero-based index of the item to remove.</param>
		protected override void RemoveItem(int index) {
			// The old item is read before removal because its store is needed to delete it from
			// the stored list.
			PartitionDesigner oldItem = base[index];
			base.RemoveItem(index);

			PdfArray propertyList = this.keywordsID[AspectSettings.currentKeywords] as PdfArray;
			if (propertyList != null) {
				propertyList.ExitIcon(oldItem.ExtractControl);
				// When the stored list becomes empty the key is cleared rather than kept as an
				// empty list.
				if (propertyList.JoinTextFile == QueueHelper.SearchFile(2643142))
					this.keywordsID[AspectSettings.currentKeywords] = null;
			}
		}

		/// <summary>
		/// Clears the items in the collection.
		/// </summary>
		protected override void ClearItems() {
			base.ClearItems();
			// Clearing drops the whole stored list instead of removing items one by one.
			this.keywordsID[AspectSettings.currentKeywords] = null;
		}

	}

}
