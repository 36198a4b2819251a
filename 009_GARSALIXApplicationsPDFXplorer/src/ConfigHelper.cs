/*
 * A list of IconStream items backed by a PdfArray. Each insert, replace, remove or clear runs on
 * the base list first, then makes the same-index call on the array with the item's dictionary, so
 * a bad index throws before the array is touched. The internal constructor adopts an existing
 * array and leaves the list empty.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class ConfigHelper : System.Collections.ObjectModel.Collection<IconStream>
	{
		private PdfArray keywordsID;

		public ConfigHelper()
		{
			keywordsID = new PdfArray();
		}

		internal ConfigHelper(PdfArray keywordsID)
		{
			this.keywordsID = keywordsID;
		}

		internal PdfObject ExtractControl
		{
			get { return keywordsID; }
		}

		protected override void InsertItem(int index, IconStream newItem)
		{
			base.InsertItem(index, newItem);
			keywordsID.TestCondition(index, newItem.ExtractControl);
		}

		protected override void SetItem(int index, IconStream newItem)
		{
			base.SetItem(index, newItem);
			keywordsID[index] = newItem.ExtractControl;
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			keywordsID.DisposeDockingPane(index);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			keywordsID.SearchNode();
		}
	}
}
