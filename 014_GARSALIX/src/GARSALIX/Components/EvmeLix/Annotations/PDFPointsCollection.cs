using System;
using System.Xml.Serialization;

namespace GARSALIX.Components.EvmeLix.Annotations
{
    /// <summary>
    /// Represents collection of double arrays
    /// </summary>
    public class PDFPointsCollection : PDFCollection<double[], PDFAnnotation>
    {
        /// <summary>
        /// Represents occur when collection is changed
        /// </summary>
        public event EventHandler<PDFCollectionChangedEventArgs<double[]>> CollectionChanged;

        internal PDFPointsCollection(PDFAnnotation annotation):base(annotation)
        {
        }

        /// <summary>
        /// Inserts item into the collection
        /// </summary>
        /// <param name="index"></param>
        /// <param name="newItem"></param>
        protected override void InsertItem(int index, double[] newItem)
        {
            // Add means the item was appended at the end; Insert means it was placed before
            // an existing item.
            ChangeType type = index == Count ? ChangeType.Add : ChangeType.Insert;
            base.InsertItem(index, newItem);
            if (CollectionChanged !=null)
                CollectionChanged(this, new PDFCollectionChangedEventArgs<double[]>(type, null, newItem));
        }

        /// <summary>
        /// Sets item on the specified position
        /// </summary>
        /// <param name="index"></param>
        /// <param name="newItem"></param>
        protected override void SetItem(int index, double[] newItem)
        {
            // The old item is captured before the base call replaces it, so handlers receive both
            // the old and new values.
            double[] oldItem = this.Items[index];
            base.SetItem(index, newItem);
            if (CollectionChanged != null)
                CollectionChanged(this, new PDFCollectionChangedEventArgs<double[]>(ChangeType.Replace, oldItem, newItem));
        }

        /// <summary>
        /// Removes item on the specified position
        /// </summary>
        /// <param name="index"></param>
        protected override void RemoveItem(int index)
        {
            // The item is read before removal, because its index is no longer valid afterwards.
            double[] oldItem = this.Items[index];
            base.RemoveItem(index);
            if (CollectionChanged != null)
                CollectionChanged(this, new PDFCollectionChangedEventArgs<double[]>(ChangeType.Remove, oldItem, null));
        }

        /// <summary>
        /// Clears points
        /// </summary>
        protected override void ClearItems()
        {
            // A clear reports no items, so handlers cannot see which items were removed.
            base.ClearItems();
            if (CollectionChanged != null)
                CollectionChanged(this, new PDFCollectionChangedEventArgs<double[]>(ChangeType.Clear, null, null));
        }
    }
}
