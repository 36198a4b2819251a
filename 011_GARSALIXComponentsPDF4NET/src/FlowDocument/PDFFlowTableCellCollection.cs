namespace GARSALIX.Components.PDF4NET.FlowDocument
{
	/// <summary>
	/// Represents a collection of PDFFlowTableCell objects.
	/// </summary>
	public class PDFFlowTableCellCollection : System.Collections.ObjectModel.Collection<PDFFlowTableCell>
	{
		/// <summary>
		/// This is the row assigned to every cell added through this collection.
		/// </summary>
		private PDFFlowTableRow row;

		internal PDFFlowTableCellCollection(PDFFlowTableRow row)
			: base()
		{
			this.row = row;
		}

		/// <summary>
		/// Inherits System.Collections.ObjectModel.Collection.InsertItem.
		/// Sets cell's row.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="newItem"></param>
		protected override void InsertItem(int index, PDFFlowTableCell newItem)
		{
			// Null items are allowed on insert. SetItem and RemoveItem have no such guard and
			// throw on a null cell.
			if (newItem != null)
			{
				newItem.Row = row;
			}
			base.InsertItem(index, newItem);
		}

		/// <summary>
		/// Inherits System.Collections.ObjectModel.Collection.SetItem.
		/// Sets cell's row.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="newItem"></param>
		protected override void SetItem(int index, PDFFlowTableCell newItem)
		{
			newItem.Row = row;
			base.SetItem(index, newItem);
		}

		/// <summary>
		/// Inherits System.Collections.ObjectModel.Collection.RemoveItem.
		/// Sets cell's row.
		/// </summary>
		/// <param name="index"></param>
		protected override void RemoveItem(int index)
		{
			// The row link is cleared before removal, while the item can still be reached by
			// index.
			base[index].Row = null;
			base.RemoveItem(index);
		}

        protected override void ClearItems()
        {
            // The cells keep their Row reference here, unlike with RemoveItem.
            base.ClearItems();
        }
	}
}
