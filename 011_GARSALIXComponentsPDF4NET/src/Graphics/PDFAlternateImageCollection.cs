/*
 * Keeps a list of PDFAlternateImage objects and a PDFCosArray of their dictionaries side by side.
 * The overridden Collection hooks mirror each insert, replace, remove and clear onto CosArray.
 */
namespace GARSALIX.Components.PDF4NET.Graphics
{
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using System;
    using System.Collections.ObjectModel;
    
    public class PDFAlternateImageCollection : Collection<PDFAlternateImage>
    {
        private PDFCosArray array;

        public PDFAlternateImageCollection()
        {
            this.array = new PDFCosArray();
        }

        internal PDFCosArray CosArray
        {
            get
            {
                return this.array;
            }
        }

        protected override void InsertItem(int index, PDFAlternateImage alternateImage)
        {
            // If the array already contains this item's dictionary, neither list changes and no
            // exception is raised, so adding the same PDFAlternateImage twice has no effect.
            if (this.array.IndexOf(alternateImage.CosDictionary) == -1)
            {
                base.InsertItem(index, alternateImage);
                this.array.Insert(index, alternateImage.CosDictionary);
            }
        }

        protected override void SetItem(int index, PDFAlternateImage alternateImage)
        {
            base.SetItem(index, alternateImage);
            this.array[index] = alternateImage.CosDictionary;
        }

        protected override void RemoveItem(int index)
        {
            PDFAlternateImage alternateImage = base[index];
            base.RemoveItem(index);
            // The array entry is removed by value, using the dictionary captured before the base
            // removal.
            this.array.Remove(alternateImage.CosDictionary);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            this.array.Clear();
        }
    }
}
