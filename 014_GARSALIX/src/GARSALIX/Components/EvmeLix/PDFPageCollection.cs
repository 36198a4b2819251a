using System;

namespace GARSALIX.Components.EvmeLix
{
	/// <summary>
	/// The pages of a document. Each change is reported through CollectionChanged unless
	/// notifications are held back (SuppressNotifications(true)) while the document loads.
	/// </summary>
	public class PDFPageCollection : PDFCollection<PDFPage, PDFDocument>
	{
		private bool suppressNotifications;

		public event EventHandler<PDFCollectionChangedEventArgs<PDFPage>> CollectionChanged;

		internal PDFPageCollection(PDFDocument document) : base(document)
		{
		}

		internal void SuppressNotifications(bool suppress)
		{
			this.suppressNotifications = suppress;
		}

		/// <summary>
		/// Moves the page by offset places (negative towards the start).
		/// </summary>
		public void MoveItem(PDFPage page, int offset)
		{
			int index = this.IndexOf(page);
			if (index < 0 || offset == 0)
			{
				return;
			}
			base.RemoveItem(index);
			base.InsertItem(index + offset, page);
			this.Notify(ChangeType.Move, page, page, index + offset);
		}

		protected override void InsertItem(int index, PDFPage newItem)
		{
			base.InsertItem(index, newItem);
			newItem.Document = this.parent;
			this.Notify(ChangeType.Insert, default(PDFPage), newItem, index);
		}

		protected override void SetItem(int index, PDFPage newItem)
		{
			PDFPage oldItem = this.Items[index];
			base.SetItem(index, newItem);
			newItem.Document = this.parent;
			this.Notify(ChangeType.Replace, oldItem, newItem, index);
		}

		protected override void RemoveItem(int index)
		{
			PDFPage oldItem = this.Items[index];
			base.RemoveItem(index);
			this.Notify(ChangeType.Remove, oldItem, null, index);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			this.Notify(ChangeType.Clear, null, null, 0);
		}

		private void Notify(ChangeType type, PDFPage oldItem, PDFPage newItem, int position)
		{
			if (!this.suppressNotifications && this.CollectionChanged != null)
			{
				this.CollectionChanged(this, new PDFCollectionChangedEventArgs<PDFPage>(type, oldItem, newItem, position));
			}
		}
	}
}
