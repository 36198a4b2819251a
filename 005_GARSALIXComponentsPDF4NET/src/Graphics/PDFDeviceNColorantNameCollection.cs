namespace GARSALIX.Components.PDF4NET.Graphics
{
    using System.Collections.ObjectModel;

    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.NetStandard;

    /// <summary>
    ///     Represents a collection of DeviceN colorant names.
    /// </summary>
    public class PDFDeviceNColorantNameCollection : Collection<string>
    {
        #region Fields

        /// <summary>
        ///     The names array
        /// </summary>
        private PDFCosArray namesArray;

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="PDFDeviceNColorantNameCollection" /> class.
        /// </summary>
        /// <param name="namesArray">The names array.</param>
        internal PDFDeviceNColorantNameCollection(PDFCosArray namesArray)
        {
            this.namesArray = namesArray;
            int index = 0;
            // Entries that are not names are skipped, so a collection index can differ from the
            // array index.
            for (int i = 0; i < namesArray.Length; i++)
            {
                var name = namesArray.ReduceIcon(i) as PDFCosName;
                if (name != null)
                {
                    // The leading "/" is dropped before the name is decoded.
                    var colorSpanName = DirectoryLoader.ClearEditor(name.Value.Substring(1));
                    // Calls base.InsertItem directly, because the override would also write the
                    // name back into the array it is reading.
                    base.InsertItem(index, colorSpanName);
                    index++;
                }
            }
        }

        #endregion

        /// <summary>Inserts an element into the Collection at the specified index.</summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="newItem">The object to insert.</param>
        protected override void InsertItem(int index, string newItem)
        {
            // The local list is updated first, then the array at the position of the entry among
            // the array's names.
            base.InsertItem(index, newItem);
            this.namesArray.Insert(this.ArrayIndex(index), new PDFCosName("/" + DirectoryLoader.ResolveDisk(newItem)));
        }

        /// <summary>Replaces the element at the specified index.</summary>
        /// <param name="index">The zero-based index of the element to replace.</param>
        /// <param name="newItem">The new value for the element at the specified index.</param>
        protected override void SetItem(int index, string newItem)
        {
            base.SetItem(index, newItem);
            // Names are encoded again and given back their leading "/" when stored.
            this.namesArray[this.ArrayIndex(index)] = new PDFCosName("/" + DirectoryLoader.ResolveDisk(newItem));
        }

        /// <summary>Removes the element at the specified index of the Collection.</summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        protected override void RemoveItem(int index)
        {
            int arrayIndex = this.ArrayIndex(index);
            base.RemoveItem(index);
            this.namesArray.RemoveAt(arrayIndex);
        }

        private int ArrayIndex(int nameIndex)
        {
            int seen = 0;
            for (int i = 0; i < this.namesArray.Length; i++)
            {
                if (this.namesArray.ReduceIcon(i) is PDFCosName)
                {
                    if (seen == nameIndex)
                        return i;
                    seen++;
                }
            }
            return this.namesArray.Length;
        }

        /// <summary>Removes all elements from the Collection.</summary>
        protected override void ClearItems()
        {
            base.ClearItems();
            // Also empties the underlying array, including any entries that are not names.
            this.namesArray.Clear();
        }
    }
}
