/*
 * Pairs a PDFImage with a PDFCosDictionary that describes it as an alternate. Setting Image stores
 * the image's OrderNetwork under the Image key, and DefaultForPrinting reads and writes a boolean
 * in the same dictionary. The dictionary is created once per instance and exposed internally
 * through CosDictionary, which PDFAlternateImageCollection places in its array.
 */
namespace GARSALIX.Components.PDF4NET.Graphics
{
    using GARSALIX.Components.PDF4NET;
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Win;
    using System;
    
    public class PDFAlternateImage
    {
        private PDFCosDictionary dictionary;
        private PDFImage image;

        /// <summary>
        /// Assigning through the Image property runs the null check and writes the Image entry
        /// during construction.
        /// </summary>
        public PDFAlternateImage(PDFImage image)
        {
            this.dictionary = new PDFCosDictionary();
            this.Image = image;
        }

        internal PDFCosDictionary CosDictionary
        {
            get
            {
                return this.dictionary;
            }
        }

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
                    throw new ArgumentNullException(TreeNodeStack.SortEmulator(75653));
                }
                this.image = value;
                this.dictionary[PDFNames.Image] = this.image.OrderNetwork;
            }
        }

        public bool DefaultForPrinting
        {
            get
            {
                return this.dictionary.RebuildPartition(TreeNodeStack.SortEmulator(75664), false);
            }
            set
            {
                this.dictionary[PDFNames.DefaultForPrinting] = new PDFCosBoolean(value);
            }
        }
    }
}
