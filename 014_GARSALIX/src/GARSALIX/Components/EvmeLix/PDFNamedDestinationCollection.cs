/*
 * Holds a document's named destinations and reports every change through its own CollectionChanged
 * event. The Collection overrides for insert, replace, remove and clear raise that event with the
 * kind of change and the old and new items. Each destination's PropertyChanged is subscribed when
 * it enters the collection and unsubscribed when it leaves, and a property change is raised again
 * as ItemUpdate. The string indexer looks destinations up by name.
 */
using GARSALIX.Components.PDFEngine.PDFObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GARSALIX.Components.EvmeLix
{
    /// <summary>
    /// A collection of named destinations.
    /// </summary>
    public class PDFNamedDestinationCollection : PDFCollection<PDFNamedDestination, PDFDocument>
    {
        /// <summary>
        /// Backing delegate for the explicit add and remove accessors. Each raise site tests it for
        /// null, because no handler may be attached.
        /// </summary>
        private EventHandler<PDFCollectionChangedEventArgs<PDFNamedDestination>> collectionChanged;

        /// <summary>
        /// Raised when a collection change occurs.
        /// </summary>
        public event EventHandler<PDFCollectionChangedEventArgs<PDFNamedDestination>> CollectionChanged
        {
            add
            {
                // Combine appends the handler, so the same handler added twice runs twice and must
                // be removed twice.
                collectionChanged = (EventHandler<PDFCollectionChangedEventArgs<PDFNamedDestination>>)
                    Delegate.Combine(collectionChanged, value);
            }

            remove
            {
                collectionChanged = (EventHandler<PDFCollectionChangedEventArgs<PDFNamedDestination>>)
                    Delegate.Remove(collectionChanged, value);
            }
        }

        internal PDFNamedDestinationCollection(PDFDocument document) : base(document)
        {

        }

        /// <summary>
        /// Gets the named destination with the specified name.
        /// </summary>
        /// <param name="name">The destination name.</param>
        /// <returns></returns>
        internal PDFNamedDestination this[string name]
        {
            get
            {
                // Linear scan with ordinal string equality. The first matching destination is
                // returned, so a duplicate name hides later entries, and null means no match.
                PDFNamedDestination retval = null;
                
                for (int i = 0; i < Count; i++)
                {
                    PDFNamedDestination destination = this[i];
                
                    if (destination.Name == name)
                    {
                        retval = destination;
                        break;
                    }
                }

                return retval;
            }
        }

        /// <summary>
        /// Inserts an element into the System.Collections.ObjectModel.Collection(Of T)
        /// at the specified index
        /// </summary>
        /// <param name="index"></param>
        /// <param name="newItem"></param>
        protected override void InsertItem(int index, PDFNamedDestination newItem)
        {
            newItem.PropertyChanged += namedDestination_PropertyChanged;

            // Computed before the insert, because Count grows afterwards. With 3 items, index 3
            // gives Add and indexes 0 to 2 give Insert.
            ChangeType changeType = index == Count ? ChangeType.Add : ChangeType.Insert;

            base.InsertItem(index, newItem);

            if (collectionChanged != null)
            {
                collectionChanged(this, new PDFCollectionChangedEventArgs<PDFNamedDestination>(changeType, null, newItem));
            }
        }

        /// <summary>
        /// Replaces the element at the specified index.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="newItem"></param>
        protected override void SetItem(int index, PDFNamedDestination newItem)
        {
            // The handler moves from the old item to the new one, so later changes to the replaced
            // destination raise nothing.
            PDFNamedDestination oldItem = Items[index];
            oldItem.PropertyChanged -= namedDestination_PropertyChanged;
            newItem.PropertyChanged += namedDestination_PropertyChanged;
            base.SetItem(index, newItem);

            if (collectionChanged != null)
            {
                // Carries both items so a listener can find the row of the old item and refill it
                // from the new one.
                collectionChanged(this, new PDFCollectionChangedEventArgs<PDFNamedDestination>(ChangeType.Replace, oldItem, newItem));
            }
        }

        /// <summary>
        /// Removes the element at the specified index of the
        /// System.Collections.ObjectModel.Collection(Of T).
        /// </summary>
        /// <param name="index"></param>
        protected override void RemoveItem(int index)
        {
            PDFNamedDestination oldItem = Items[index];
            oldItem.PropertyChanged -= namedDestination_PropertyChanged;
            base.RemoveItem(index);

            if (collectionChanged != null)
            {
                // The removed destination is passed as the old item so listeners can find and drop
                // its row.
                collectionChanged(this, new PDFCollectionChangedEventArgs<PDFNamedDestination>(ChangeType.Remove, oldItem, null));
            }
        }

        /// <summary>
        /// Removes all elements from the System.Collections.ObjectModel.Collection(Of T).
        /// </summary>
        protected override void ClearItems()
        {
            // Every item is unsubscribed before the base clear empties Items, while the list can
            // still be walked.
            foreach (PDFNamedDestination dest in Items)
            {
                dest.PropertyChanged -= namedDestination_PropertyChanged;
            }

            base.ClearItems();

            if (collectionChanged != null)
            {
                // Clear carries no items, so listeners must drop everything they hold for this
                // collection.
                collectionChanged(this, new PDFCollectionChangedEventArgs<PDFNamedDestination>(ChangeType.Clear, null, null));
            }
        }

        private void namedDestination_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (collectionChanged != null)
            {
                // The changed destination is passed as OldItem with NewItem null. The property
                // name in e is not passed on.
                collectionChanged(this, new PDFCollectionChangedEventArgs<PDFNamedDestination>(ChangeType.ItemUpdate, (PDFNamedDestination)sender, null));
            }
        }
    }
}
