/*
 * Keeps a document's attachment views and ties each one to the owning document. Inserted or
 * replacing views get this.parent only when their Document differs, and removed views lose their
 * Document.
 */
namespace GARSALIX.Components.EvmeLix
{
	public class PDFFileAttachmentsViewCollection : PDFCollection<PDFFileAttachmentsView, PDFDocument>
	{
		internal PDFFileAttachmentsViewCollection(PDFDocument document) : base(document)
		{
		}

		protected override void InsertItem(int index, PDFFileAttachmentsView newItem)
		{
			base.InsertItem(index, newItem);
			if (newItem.Document != this.parent)
			{
				newItem.Document = this.parent;
			}
		}

		protected override void SetItem(int index, PDFFileAttachmentsView newItem)
		{
			base.SetItem(index, newItem);
			if (newItem.Document != this.parent)
			{
				newItem.Document = this.parent;
			}
		}

		protected override void RemoveItem(int index)
		{
			PDFFileAttachmentsView pDFFileAttachmentsView = base.Items[index];
			base.RemoveItem(index);
			// The view is read before removal and detached after the base call has succeeded.
			pDFFileAttachmentsView.Document = null;
		}

		protected override void ClearItems()
		{
			base.ClearItems();
		}
	}
}
