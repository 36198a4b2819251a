/*
 * Keeps a document's file attachments in order and reports every change through one
 * CollectionChanged event. Each item override subscribes to or unsubscribes from the attachment's
 * PropertyChanged and sets or clears its Document link. It then raises an event naming the kind of
 * change together with the old and new items. Property edits on member attachments come back
 * through the same event as ItemUpdate, so a listener sees structure and content changes in one
 * place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GARSALIX.Components.EvmeLix
{
	public class PDFFileAttachmentCollection : PDFCollection<PDFFileAttachment, PDFDocument>
	{
		private EventHandler<PDFCollectionChangedEventArgs<PDFFileAttachment>> collectionChanged;

		/// <summary>
		/// The accessors are synchronized so that concurrent subscribe and unsubscribe calls do not
		/// lose handlers while combining delegates.
		/// </summary>
		public event EventHandler<PDFCollectionChangedEventArgs<PDFFileAttachment>> CollectionChanged
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.collectionChanged = (EventHandler<PDFCollectionChangedEventArgs<PDFFileAttachment>>)Delegate.Combine(this.collectionChanged, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.collectionChanged = (EventHandler<PDFCollectionChangedEventArgs<PDFFileAttachment>>)Delegate.Remove(this.collectionChanged, value);
			}
		}

		internal PDFFileAttachmentCollection(PDFDocument document) : base(document)
		{
		}

		protected override void InsertItem(int index, PDFFileAttachment newItem)
		{
			newItem.PropertyChanged += new PropertyChangedEventHandler(this.OnAttachmentPropertyChanged);
			// The kind of change is decided before the base insert changes Count. For example,
			// inserting at index 3 into 3 items is an Add, while inserting at index 1 is an
			// Insert.
			ChangeType changeType = (index == this.Count) ? ChangeType.Add : ChangeType.Insert;
			base.InsertItem(index, newItem);
			// The Document is assigned only after the base insert has succeeded.
			newItem.Document = this.parent;
			if (this.collectionChanged != null)
			{
				this.collectionChanged(this, new PDFCollectionChangedEventArgs<PDFFileAttachment>(changeType, null, newItem));
			}
		}

		protected override void SetItem(int index, PDFFileAttachment newItem)
		{
			PDFFileAttachment pDFFileAttachment = base.Items[index];
			// The replaced attachment is unhooked and detached first, so later edits to it no
			// longer raise ItemUpdate here.
			pDFFileAttachment.PropertyChanged -= new PropertyChangedEventHandler(this.OnAttachmentPropertyChanged);
			pDFFileAttachment.Document = null;
			newItem.PropertyChanged += new PropertyChangedEventHandler(this.OnAttachmentPropertyChanged);
			base.SetItem(index, newItem);
			newItem.Document = this.parent;
			if (this.collectionChanged != null)
			{
				this.collectionChanged(this, new PDFCollectionChangedEventArgs<PDFFileAttachment>(ChangeType.Replace, pDFFileAttachment, newItem));
			}
		}

		protected override void RemoveItem(int index)
		{
			PDFFileAttachment pDFFileAttachment = base.Items[index];
			// The removed item is read before the base removal, while it is still at that index.
			pDFFileAttachment.PropertyChanged -= new PropertyChangedEventHandler(this.OnAttachmentPropertyChanged);
			pDFFileAttachment.Document = null;
			base.RemoveItem(index);
			if (this.collectionChanged != null)
			{
				this.collectionChanged(this, new PDFCollectionChangedEventArgs<PDFFileAttachment>(ChangeType.Remove, pDFFileAttachment, null));
			}
		}

		protected override void ClearItems()
		{
			// Every member is unhooked and detached before the list empties, because after the
			// clear the items can no longer be reached.
			foreach (PDFFileAttachment i in base.Items)
			{
				i.PropertyChanged -= new PropertyChangedEventHandler(this.OnAttachmentPropertyChanged);
				i.Document = null;
			}
			base.ClearItems();
			if (this.collectionChanged != null)
			{
				this.collectionChanged(this, new PDFCollectionChangedEventArgs<PDFFileAttachment>(ChangeType.Clear, null, null));
			}
		}

		/// <summary>
		/// Relays any property change of a member as an ItemUpdate, with the changed attachment as
		/// the old item.
		/// </summary>
		private void OnAttachmentPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (this.collectionChanged != null)
			{
				this.collectionChanged(this, new PDFCollectionChangedEventArgs<PDFFileAttachment>(ChangeType.ItemUpdate, (PDFFileAttachment)sender, null));
			}
		}
	}
}
