/*
 * Typed list of PDFObject items built on CollectionBase. Each member casts to or forwards to the
 * base List, so the base class's change hooks and validation still run.
 */
namespace App.Streams
{
    using System.Collections;

    using GARSALIX.Components.PDFEngine.PDFObjects;


    internal class PDFObjectList : CollectionBase
    {
        public PDFObject this[int index]
        {
            get
            {
                return (PDFObject) base.List[index];
            }
            set
            {
                base.List[index] = value;
            }
        }

        public int Add(PDFObject value)
        {
            // Returns the index where the item was placed, which is the end of the list.
            return base.List.Add(value);
        }

        public int IndexOfItem(PDFObject item)
        {
            return base.List.IndexOf(item);
        }

        public void InsertItem(int index, PDFObject item)
        {
            base.List.Insert(index, item);
        }

        public void RemoveItem(PDFObject item)
        {
            base.List.Remove(item);
        }

        public bool ContainsItem(PDFObject item)
        {
            return base.List.Contains(item);
        }
    }
}
