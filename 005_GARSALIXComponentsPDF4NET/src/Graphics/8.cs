using System;
using System.Linq;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Represents an 8 bit-per-sample mask.
    /// </summary>
    public class PDFSoftMask : PDFStencilMask
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PDFSoftMask"/> class.
        /// </summary>
        /// <param name="sourceImage">The source image.</param>
        public PDFSoftMask(PDFImage sourceImage)
        {
            if (sourceImage == null)
            {
                throw new ArgumentNullException("Source image cannot be null.");
            }

            if (sourceImage.ColorSpace == null)
            {
                throw new ArgumentNullException("Source image colorspace cannot be null.");
            }

            // The source must have exactly 8 bits and one component.
            if (sourceImage.BitsPerComponent != 8 || sourceImage.ColorSpace.ColorComponentCount != 1)
            {
                throw new ArgumentOutOfRangeException("sourceImage", "Soft masks can be created only from 8bpp images.");
            }

            // The source image itself is changed to gray, and its stream becomes the mask.
            sourceImage.ColorSpace = new PDFGrayColorSpace();
            this.maskObject = sourceImage.HideActivator;
        }
    }


    /// <summary>
    /// Represents a 1 bit-per-sample mask.
    /// </summary>
    public class PDFStencilMask : PDFImageMask
    {
        /// <summary>
        /// The image stream used as mask.
        /// </summary>
        protected PDFCosStream maskObject;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFStencilMask"/> class.
        /// </summary>
        protected PDFStencilMask() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFStencilMask"/> class.
        /// </summary>
        /// <param name="sourceImage">The source image.</param>
        public PDFStencilMask(PDFImage sourceImage) : base()
        {
            if (sourceImage == null)
            {
                throw new ArgumentNullException("Source image cannot be null.");
            }

            if (sourceImage.ColorSpace == null)
            {
                throw new ArgumentNullException("Source image colorspace cannot be null.");
            }

            // The product must equal 1, so only 1-bit, single-component images pass.
            if (sourceImage.BitsPerComponent * sourceImage.ColorSpace.ColorComponentCount != 1)
            {
                throw new ArgumentOutOfRangeException("image", "Stencil masks can be created only from 1bpp images.");
            }

            sourceImage.ColorSpace = new PDFGrayColorSpace();
            // The source image's stream is marked as an image mask and reused as the mask object.
            sourceImage.HideActivator[PDFNames.ImageMask] = new PDFCosBoolean(true);
            this.maskObject = sourceImage.HideActivator;
        }
        
        internal override PDFCosObject AddAddin()
        {
            // This is null when a subclass has not set maskObject.
            return this.maskObject;
        }
    }
}
