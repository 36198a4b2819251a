/*
 * Keeps a document's page views, each linked to that document through its Document property.
 * Incoming views are attached only if their link differs, and replaced, removed or cleared views
 * are detached with null.
 */
namespace GARSALIX.Components.EvmeLix
{
	public class PDFPageViewCollection : PDFCollection<PDFPageView, PDFDocument>
	{
		internal PDFPageViewCollection(PDFDocument document) : base(document)
		{
		}

		protected override void InsertItem(int index, PDFPageView newItem)
		{
			base.InsertItem(index, newItem);
			if (newItem.Document != this.parent)
			{
				newItem.Document = this.parent;
			}
		}

		protected override void SetItem(int index, PDFPageView newItem)
		{
			// The old view is read before the base replace so it can be detached afterwards.
			PDFPageView pDFPageView = base.Items[index];
			base.SetItem(index, newItem);
			if (newItem.Document != this.parent)
			{
				newItem.Document = this.parent;
			}
			pDFPageView.Document = null;
		}

		protected override void RemoveItem(int index)
		{
			PDFPageView pDFPageView = base.Items[index];
			base.RemoveItem(index);
			pDFPageView.Document = null;
		}

		protected override void ClearItems()
		{
			foreach (PDFPageView i in base.Items)
			{
				i.Document = null;
			}
			base.ClearItems();
		}
	}
}
