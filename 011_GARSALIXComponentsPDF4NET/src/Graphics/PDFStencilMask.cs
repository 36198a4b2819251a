/*
 * Builds a 1-bit mask and holds it as a PDFCosStream in maskObject, which FindProject returns. A
 * PDFImage is accepted when its bits per component times its colour component count is 1; it is
 * switched to a gray colour space, flagged with ImageMask true and used as the mask. Bitmaps from
 * a file, a stream or an object must be Format1bppIndexed and are converted by
 * QueueService.SortEmulator. PDFSoftMask builds on this class through the protected constructor.
 */
namespace GARSALIX.Components.PDF4NET.Graphics
{
    using GARSALIX.Components.PDF4NET;
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Win;
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;

    public class PDFStencilMask : PDFImageMask
    {
        /// <summary>
        /// Protected so PDFSoftMask can fill it; the protected constructor leaves it null, so
        /// FindProject returns null until a subclass assigns it.
        /// </summary>
        protected PDFCosStream maskObject;

        protected PDFStencilMask()
        {
        }

        public PDFStencilMask(PDFImage sourceImage)
        {
            if (sourceImage == null)
            {
                throw new ArgumentNullException(TreeNodeStack.SortEmulator(75277));
            }
            if (sourceImage.ColorSpace == null)
            {
                throw new ArgumentNullException(TreeNodeStack.SortEmulator(75334));
            }
            // Example: 1 bit with one component gives 1 and passes; 1 bit with three components
            // gives 3 and 8-bit gray gives 8, both rejected.
            if ((sourceImage.BitsPerComponent * sourceImage.ColorSpace.ColorComponentCount) != 1)
            {
                throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(72790), TreeNodeStack.SortEmulator(75550));
            }
            sourceImage.ColorSpace = new PDFGrayColorSpace();
            sourceImage.OrderNetwork[PDFNames.ImageMask] = new PDFCosBoolean(true);
            this.maskObject = sourceImage.OrderNetwork;
        }

        public PDFStencilMask(string fileName)
        {
            // The bitmap is disposed when the using block ends, after conversion.
            using (Bitmap bitmap = new Bitmap(fileName))
            {
                if (bitmap.PixelFormat != PixelFormat.Format1bppIndexed)
                {
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(75533), TreeNodeStack.SortEmulator(75550));
                }
                this.maskObject = QueueService.SortEmulator(bitmap, 0);
            }
        }

        public PDFStencilMask(Stream stream)
        {
            using (Bitmap bitmap = new Bitmap(stream))
            {
                if (bitmap.PixelFormat != PixelFormat.Format1bppIndexed)
                {
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(72692), TreeNodeStack.SortEmulator(75550));
                }
                this.maskObject = QueueService.SortEmulator(bitmap, 0);
            }
        }

        public PDFStencilMask(Bitmap image)
        {
            if (image.PixelFormat != PixelFormat.Format1bppIndexed)
            {
                throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(72790), TreeNodeStack.SortEmulator(75550));
            }
            this.maskObject = QueueService.SortEmulator(image, 0);
        }

        internal override PDFCosObject FindProject()
        {
            return this.maskObject;
        }
    }
}
