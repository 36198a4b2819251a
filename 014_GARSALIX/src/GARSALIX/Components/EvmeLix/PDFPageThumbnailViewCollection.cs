/*
 * Keeps a document's thumbnail views so that each member's Document points at the owning document.
 * Inserted and replacing views are attached only if not already attached. Views that are replaced,
 * removed or cleared have their Document set to null.
 */
namespace GARSALIX.Components.EvmeLix
{
	public class PDFPageThumbnailViewCollection : PDFCollection<PDFPageThumbnailView, PDFDocument>
	{
		internal PDFPageThumbnailViewCollection(PDFDocument document) : base(document)
		{
		}

		protected override void InsertItem(int index, PDFPageThumbnailView newItem)
		{
			base.InsertItem(index, newItem);
			if (newItem.Document != this.parent)
			{
				newItem.Document = this.parent;
			}
		}

		protected override void SetItem(int index, PDFPageThumbnailView newItem)
		{
			PDFPageThumbnailView pDFPageThumbnailView = base.Items[index];
			base.SetItem(index, newItem);
			if (newItem.Document != this.parent)
			{
				newItem.Document = this.parent;
			}
			// The displaced view is detached only after the new view is in place and attached.
			pDFPageThumbnailView.Document = null;
		}

		protected override void RemoveItem(int index)
		{
			PDFPageThumbnailView pDFPageThumbnailView = base.Items[index];
			base.RemoveItem(index);
			pDFPageThumbnailView.Document = null;
		}

		protected override void ClearItems()
		{
			// All views are detached first, because base.ClearItems drops the references.
			foreach (PDFPageThumbnailView i in base.Items)
			{
				i.Document = null;
			}
			base.ClearItems();
		}
	}
}
