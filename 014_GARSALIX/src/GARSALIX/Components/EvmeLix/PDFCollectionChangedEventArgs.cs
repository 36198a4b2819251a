/*
 * Immutable event data for a collection change: the change kind, the old and new items, a position
 * and a changed-property name. Senders pass null for an item that does not apply; the reply
 * collection passes a null old item on Add and nulls for both on Clear.
 */
using System;

namespace GARSALIX.Components.EvmeLix
{
    public class PDFCollectionChangedEventArgs<T> : EventArgs
    {
        private T oldItem;
        private T newItem;
        /// <summary>
        /// This defaults to 0 when the constructor takes no position, so a change at index 0 looks
        /// the same as an unset position.
        /// </summary>
        private int position;
        private ChangeType changeType;
        /// <summary>
        /// This stays null unless one of the property-name constructors is used.
        /// </summary>
        private string changedProperty;

        public PDFCollectionChangedEventArgs(ChangeType changeType, T oldItem, T newItem)
        {
            this.changeType = changeType;
            this.oldItem = oldItem;
            this.newItem = newItem;
        }

        public PDFCollectionChangedEventArgs(ChangeType changeType, T oldItem, T newItem, int position)
        {
            this.changeType = changeType;
            this.oldItem = oldItem;
            this.newItem = newItem;
            this.position = position;
        }

        /// <summary>
        /// This chains to the full constructor with position 0.
        /// </summary>
        public PDFCollectionChangedEventArgs(ChangeType changeType, T oldItem, T newItem, string changedProperty)
            : this(changeType, oldItem, newItem, changedProperty, 0)
        {
        }

        public PDFCollectionChangedEventArgs(ChangeType changeType, T oldItem, T newItem, string changedProperty, int position)
        {
            this.changeType = changeType;
            this.oldItem = oldItem;
            this.newItem = newItem;
            this.changedProperty = changedProperty;
            this.position = position;
        }

        public T OldItem
        {
            get { return oldItem; }
        }

        public T NewItem
        {
            get { return newItem; }
        }

        public int Position
        {
            get { return position; }
        }

        public ChangeType ChangeType
        {
            get { return changeType; }
        }

        public string ChangedProperty
        {
            get { return changedProperty; }
        }
    }
}
