using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents an alternate image to the PDF image.
    /// </summary>
    public class PDFAlternateImage
    {
        private PDFCosDictionary alternateData;
        private PDFImage image;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFAlternateImage"/> class.
        /// </summary>
        /// <param name="image">The alternate image.</param>
        public PDFAlternateImage(PDFImage image)
        {
            this.alternateData = new PDFCosDictionary();
            // Going through the setter rejects a null image and fills the /Image entry.
            this.Image = image;
        }

        internal PDFCosDictionary AddAddin
        {
            get
            {
                return this.alternateData;
            }
        }

        /// <summary>
        /// Gets or sets the alternate image.
        /// </summary>
        /// <value>A PDFImage object that represents the alternate image.</value>
        public PDFImage Image
        {
            get
            {
                return this.image;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Image");
                }
                this.image = value;
                // Only the image's stream goes into the dictionary. Replacing the image overwrites
                // the entry.
                this.alternateData[PDFNames.Image] = this.image.HideActivator;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the alternate image is default especially for printing.
        /// </summary>
        /// <value>True when the alternate image is default especially for printing, otherwise; False. The default value is False.</value>
        public bool DefaultForPrinting
        {
            get
            {
                // A missing entry reads as false.
                return this.alternateData.DisposePartition("/DefaultForPrinting", false);
            }
            set
            {
                this.alternateData[PDFNames.DefaultForPrinting] = new PDFCosBoolean(value);
            }
        }
    }

    /// <summary>
    /// Represents a collection of alternate images.
    /// </summary>
    public class PDFAlternateImageCollection : Collection<PDFAlternateImage>
    {
        private PDFCosArray imageData;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFAlternateImageCollection"/> class.
        /// </summary>
        public PDFAlternateImageCollection() : base()
        {
            // This array parallels the list: item i's dictionary sits at position i.
            this.imageData = new PDFCosArray();
        }

        internal PDFCosArray CloneServer
        {
            get
            {
                return this.imageData;
            }
        }

        /// <summary>
        /// Inserts an element into the <see cref="T:System.Collections.ObjectModel.Collection`1" /> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which <paramref name="alternateImage" /> should be inserted.</param>
        /// <param name="alternateImage">The object to insert.</param>
        protected override void InsertItem(int index, PDFAlternateImage alternateImage)
        {
            // An item whose dictionary is already present is ignored without error. Neither the
            // list nor the array changes, so positions stay aligned.
            if (this.imageData.IndexOf(alternateImage.AddAddin) == -1)
            {
                base.InsertItem(index, alternateImage);
                this.imageData.Insert(index, alternateImage.AddAddin);
            }
        }

        /// <summary>
        /// Replaces the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to replace.</param>
        /// <param name="alternateImage">The new value for the element at the specified index.</param>
        protected override void SetItem(int index, PDFAlternateImage alternateImage)
        {
            // Unlike insertion, replacement does not check for a duplicate dictionary.
            base.SetItem(index, alternateImage);
            this.imageData[index] = alternateImage.AddAddin;
        }

        /// <summary>
        /// Removes the element at the specified index of the <see cref="T:System.Collections.ObjectModel.Collection`1" />.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        protected override void RemoveItem(int index)
        {
            // The item is captured before removal, because afterwards the index refers to another
            // item.
            PDFAlternateImage alternateImage = this[index];
            base.RemoveItem(index);
            // This removes by value. When each dictionary appears once, that is the same position
            // as the list item.
            this.imageData.Remove(alternateImage.AddAddin);
        }

        /// <summary>
        /// Removes all elements from the <see cref="T:System.Collections.ObjectModel.Collection`1" />.
        /// </summary>
        protected override void ClearItems()
        {
            base.ClearItems();
            this.imageData.Clear();
        }
    }

}
