namespace GARSALIX.Components.EvmeLix
{
	/// <summary>
	/// PDFBookmarksViewCollection class provides methods for manipulating a collection of PDF bookmarks views
	/// </summary>
	public class PDFBookmarksViewCollection :
		PDFCollection<PDFBookmarksView, PDFDocument>
	{
		internal PDFBookmarksViewCollection(PDFDocument parent)
			: base(parent)
		{

		}

		/// <summary>
		/// see PDFCollection
		/// </summary>
		protected override void InsertItem(int index, PDFBookmarksView newItem)
		{
			base.InsertItem(index, newItem);

			// Sets Document only when it differs, so the setter runs only when the view is not
			// already bound to this document.
			if (newItem.Document != this.parent)
			{
				newItem.Document = this.parent;
			}
		}

		/// <summary>
		/// see PDFCollection
		/// </summary>
		protected override void SetItem(int index, PDFBookmarksView newItem)
		{
			base.SetItem(index, newItem);

			if (newItem.Document != this.parent)
			{
				newItem.Document = this.parent;
			}
		}

		/// <summary>
		/// see PDFCollection
		/// </summary>
		protected override void RemoveItem(int index)
		{
			PDFBookmarksView oldItem = this.Items[index];
			base.RemoveItem(index);

			// Clears the link after the base removal, so a removed view is no longer tied to the
			// document.
			oldItem.Document = null;
		}

		/// <summary>
		/// see PDFCollection
		/// </summary>
		protected override void ClearItems()
		{
			base.ClearItems();
		}
	}
}
