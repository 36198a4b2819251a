namespace GARSALIX.Components.PDF4NET.Annotations
{
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;

    using System.Collections.ObjectModel;

    /// <summary>
    /// Represents the PDF 3D cross section collection.
    /// </summary>
    public class PDF3DCrossSectionCollection : Collection<PDF3DCrossSection>
    {
        private PDFCosDictionary dictionary;

        internal PDF3DCrossSectionCollection(PDFCosDictionary dictionary)
        {
            this.dictionary = dictionary;
            // Only dictionary entries of /SA become items, so any other element is skipped and
            // item indexes can then drift out of step with /SA indexes.
            PDFCosArray sa = dictionary.PublishStore("/SA", null);

            if (sa != null)
            {
                for (int i = 0; i < sa.Length; i++)
                {
                    PDFCosDictionary dict = sa[i] as PDFCosDictionary;
                    if (dict != null)
                    {
                        PDF3DCrossSection crossSection = new PDF3DCrossSection(dict);
                        this.Items.Add(crossSection);
                    }
                }
            }
        }

        /// <summary>
        /// Inserts an item into the System.Collections.ObjectModel.Collection`1 at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="newItem">The object to insert. The value can be null for reference types.</param>
        protected override void InsertItem(int index, PDF3DCrossSection newItem)
        {
            // /SA is created on first insert, so an empty collection leaves no array in the
            // document.
            PDFCosArray sa = this.dictionary.PublishStore("/SA", null);
            if (sa == null)
            {
                sa = new PDFCosArray();
                this.dictionary[PDFNames.SA] = sa;
            }
            // A section whose dictionary is already in /SA is silently ignored, so adding it twice
            // leaves the count unchanged.
            if (sa.IndexOf(newItem.CloneServer) == -1)
            {
                base.InsertItem(index, newItem);
                // The item list and /SA share the same index, which holds only while every element
                // of /SA is a dictionary.
                sa.Insert(index, newItem.CloneServer);
            }
        }

        /// <summary>
        /// Replaces the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to replace.</param>
        /// <param name="newItem">The new value for the element at the specified index. The value can be null for reference types.</param>
        protected override void SetItem(int index, PDF3DCrossSection newItem)
        {
            PDFCosArray sa = this.dictionary.PublishStore("/SA", null);
            if (sa == null)
            {
                sa = new PDFCosArray();
                this.dictionary[PDFNames.SA] = sa;
            }
            base.SetItem(index, newItem);
            // Replaces the /SA entry at the same index as the item list.
            sa[index] = newItem.CloneServer;
        }

        /// <summary>
        /// Removes the element at the specified index of the System.Collections.ObjectModel.Collection`
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        protected override void RemoveItem(int index)
        {
            // The item is taken before the base removal because afterwards its index refers to a
            // different item.
            PDF3DCrossSection removedItem = this[index];
            base.RemoveItem(index);
            PDFCosArray sa = this.dictionary[PDFNames.SA] as PDFCosArray;
            if (sa != null)
            {
                // Removes the entry by its dictionary rather than by index.
                sa.Remove(removedItem.CloneServer);
                // An empty /SA is dropped from the dictionary instead of being left as an empty
                // array.
                if (sa.Length == 0)
                {
                    this.dictionary[PDFNames.SA] = null;
                }
            }
        }

        /// <summary>
        /// Removes all elements from the System.Collections.ObjectModel.Collection`1.
        /// </summary>
        protected override void ClearItems()
        {
            base.ClearItems();
            // Clearing removes the /SA key entirely.
            this.dictionary[PDFNames.SA] = null;
        }
    }
} // End GARSALIX.Components.PDF4NET.Annotations
