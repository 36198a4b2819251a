/*
 * A list of MenuInvoker items backed by a PdfArray. Each insert, replace, remove or clear runs on
 * the base list first, then makes the same-index call on the array with the item's JoinEmulator
 * dictionary. The internal constructor adopts an existing array without creating items for it.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class DomainTree : System.Collections.ObjectModel.Collection<MenuInvoker>
	{
		private PdfArray keywordsID;

		public DomainTree()
		{
			keywordsID = new PdfArray();
		}

		internal DomainTree(PdfArray keywordsID)
		{
			this.keywordsID = keywordsID;
		}

		internal PdfObject ExtractControl
		{
			get { return keywordsID; }
		}

		protected override void InsertItem(int index, MenuInvoker newItem)
		{
			base.InsertItem(index, newItem);
			keywordsID.TestCondition(index, newItem.JoinEmulator);
		}

		protected override void SetItem(int index, MenuInvoker newItem)
		{
			base.SetItem(index, newItem);
			keywordsID[index] = newItem.JoinEmulator;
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
