/*
 * Builds a mask from 8-bit single-channel pixels on top of PDFStencilMask. Each constructor checks
 * its input, produces a PDFCosStream and stores it in the inherited maskObject, which the
 * inherited FindProject returns. A PDFImage is used after its colour space is switched to gray,
 * while bitmaps from a file, a stream or an object are converted by QueueService.ToggleFunction.
 * Unlike PDFStencilMask, no ImageMask flag is written.
 */
namespace GARSALIX.Components.PDF4NET.Graphics
{
    using GARSALIX.Components.PDF4NET;
    using GARSALIX.Components.PDF4NET.Win;
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;

    public class PDFSoftMask : PDFStencilMask
    {
        public PDFSoftMask(PDFImage sourceImage)
        {
            if (sourceImage == null)
            {
                throw new ArgumentNullException(TreeNodeStack.SortEmulator(75277));
            }
            if (sourceImage.ColorSpace == null)
            {
                throw new ArgumentNullException(TreeNodeStack.SortEmulator(75334));
            }
            // Only exactly 8 bits with one colour component is accepted; an 8-bit RGB image has
            // three components and is rejected, as is a 1-bit gray one.
            if ((sourceImage.BitsPerComponent != 8) || (sourceImage.ColorSpace.ColorComponentCount != 1))
            {
                throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(75413), TreeNodeStack.SortEmulator(75436));
            }
            // This changes the caller's image: its colour space becomes gray before its
            // OrderNetwork is taken as the mask.
            sourceImage.ColorSpace = new PDFGrayColorSpace();
            base.maskObject = sourceImage.OrderNetwork;
        }

        public PDFSoftMask(string fileName)
        {
            // The Bitmap made here is disposed when the block ends, after ToggleFunction has
            // returned the stream.
            using (Bitmap bitmap = new Bitmap(fileName))
            {
                if (bitmap.PixelFormat != PixelFormat.Format8bppIndexed)
                {
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(75533), TreeNodeStack.SortEmulator(75436));
                }
                base.maskObject = QueueService.ToggleFunction(bitmap);
            }
        }

        public PDFSoftMask(Stream stream)
        {
            using (Bitmap bitmap = new Bitmap(stream))
            {
                if (bitmap.PixelFormat != PixelFormat.Format8bppIndexed)
                {
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(72692), TreeNodeStack.SortEmulator(75436));
                }
                base.maskObject = QueueService.ToggleFunction(bitmap);
            }
        }

        /// <summary>
        /// The caller's Bitmap is not disposed here.
        /// </summary>
        public PDFSoftMask(Bitmap image)
        {
            if (image.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(72790), TreeNodeStack.SortEmulator(75436));
            }
            base.maskObject = QueueService.ToggleFunction(image);
        }
    }
}
