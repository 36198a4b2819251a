/*
 * Keeps the replies of one parent annotation in step with each reply's own link to that parent.
 * Each insert, replace, remove or clear first updates the collection, then sets or clears the
 * reply's InReplyTo, then raises the internal CollectionChanged event. Setting InReplyTo calls
 * back into this collection through the parent's Replies.Add. The duplicate check in InsertItem
 * and the equality check in the InReplyTo setter stop that callback from looping or adding the
 * reply twice.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Components.EvmeLix.Annotations
{
    public class PDFAnnotationReplyCollection : PDFCollection<PDFMarkupAnnotation, PDFAnnotation>
    {
        /// <summary>
        /// Backing delegate for CollectionChanged; it stays null until a handler subscribes.
        /// </summary>
        private EventHandler<PDFCollectionChangedEventArgs<PDFMarkupAnnotation>> collectionChanged;

        internal PDFAnnotationReplyCollection(PDFAnnotation parentAnnotation)
            : base(parentAnnotation)
        {
        }

        internal event EventHandler<PDFCollectionChangedEventArgs<PDFMarkupAnnotation>> CollectionChanged
        {
            add { collectionChanged += value; }
            remove { collectionChanged -= value; }
        }

        protected override void InsertItem(int index, PDFMarkupAnnotation newItem)
        {
            // An item already in the list is not added again, but the Add event below is still
            // raised. That covers the nested Add that the InReplyTo setter makes.
            if (IndexOf(newItem) == -1)
                base.InsertItem(index, newItem);

            // The setter runs only when the link differs. When it runs, it calls
            // parent.Replies.Add, which lands back in InsertItem and is stopped by the IndexOf
            // check.
            if (newItem.InReplyTo != this.parent)
                newItem.InReplyTo = this.parent;
            
            RaiseCollectionChanged(new PDFCollectionChangedEventArgs<PDFMarkupAnnotation>(ChangeType.Add, null, newItem));
        }

        protected override void SetItem(int index, PDFMarkupAnnotation newItem)
        {
            // The old item is read before the slot is overwritten so that its link can be cleared
            // afterwards.
            PDFMarkupAnnotation oldItem =  this.Items[index];

            // If newItem already sits anywhere in the list, the slot keeps its old item, yet that
            // old item is still unlinked below.
            if (IndexOf(newItem) == -1)
                base.SetItem(index, newItem);

            if (newItem.InReplyTo != this.parent)
                newItem.InReplyTo = this.parent;

            // Setting InReplyTo to null removes /IRT and /RT from the replaced item's dictionary.
            oldItem.InReplyTo = null;

            RaiseCollectionChanged(new PDFCollectionChangedEventArgs<PDFMarkupAnnotation>(ChangeType.Replace, oldItem, newItem));
        }

        protected override void RemoveItem(int index)
        {
            var oldItem = this.Items[index];
            base.RemoveItem(index);
            // The item is unlinked only after it has left the list.
            oldItem.InReplyTo = null;
            RaiseCollectionChanged(new PDFCollectionChangedEventArgs<PDFMarkupAnnotation>(ChangeType.Remove, oldItem, null));
        }

        protected override void ClearItems()
        {
            // Each reply is unlinked while Items still holds it; after base.ClearItems there is
            // nothing left to walk.
            foreach (var annot in this.Items)
                annot.InReplyTo = null;

            base.ClearItems();
            RaiseCollectionChanged(new PDFCollectionChangedEventArgs<PDFMarkupAnnotation>(ChangeType.Clear, null, null));
        }

        /// <summary>
        /// This is internal so a markup annotation can forward its own replies' events up to its
        /// parent's Replies collection.
        /// </summary>
        internal void RaiseCollectionChanged(PDFCollectionChangedEventArgs<PDFMarkupAnnotation> e)
        {
            if (this.collectionChanged != null)
                this.collectionChanged(this, e);
        }
    }
}
