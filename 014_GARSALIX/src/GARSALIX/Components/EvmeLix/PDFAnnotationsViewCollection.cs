/*
 * Keeps each PDFAnnotationsView's Document tied to this collection's parent PDFDocument: inserting
 * or replacing an item sets it to the parent, while replacing it out, removing it or clearing the
 * collection sets it to null.
 */
namespace GARSALIX.Components.EvmeLix
{
	public class PDFAnnotationsViewCollection : PDFCollection<PDFAnnotationsView, PDFDocument> 
	{

		#region Constructors

		internal PDFAnnotationsViewCollection(PDFDocument document) : base(document)
		{
		}

		#endregion

		#region Collection implementation

		protected override void InsertItem(int index, PDFAnnotationsView newItem)
		{
			base.InsertItem(index, newItem);

			//If Document is diferent thats done
			if (newItem.Document != parent)
			{
				newItem.Document = parent;
			}
		}

		protected override void SetItem(int index, PDFAnnotationsView newItem)
		{
			// Read before base.SetItem, since afterwards this slot holds the new view.
			PDFAnnotationsView oldAnnotationsView = Items[index];

			base.SetItem(index, newItem);

			if (newItem.Document != parent)
			{
				newItem.Document = parent;
			}

			//Clean Document for discarted PDFAnnotationsView
			if (oldAnnotationsView != newItem)
			{
				// Skipped when the same view is set into its own slot, so it keeps its document.
				oldAnnotationsView.Document = null;
			}
		}

		protected override void RemoveItem(int index)
		{
			PDFAnnotationsView removedItem = Items[index];

			base.RemoveItem(index);

			//Clean Document for discarted PDFAnnotationsView
			removedItem.Document = null;
		}

		protected override void ClearItems()
		{
			//Clean Document for discarted PDFAnnotationsViews
			foreach(PDFAnnotationsView annotationsView in Items)
			{
				annotationsView.Document = null;
			}

			base.ClearItems();
		}

		#endregion

	}

}
