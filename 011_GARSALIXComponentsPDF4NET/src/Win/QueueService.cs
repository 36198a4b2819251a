/*
 * Converts GDI+ bitmaps into PDF image streams and sets a constant opacity on existing PDF image
 * streams. SortEmulator picks a frame of a multi-frame bitmap, then sends the bitmap to one
 * builder chosen by pixel format, and returns null for formats it does not handle. Each raw-pixel
 * builder fills the image dictionary, locks the bitmap, copies the locked bits into a managed
 * buffer, unlocks, and then keeps only the pixel bytes of each row before storing them. Alpha
 * becomes a separate DeviceGray SMask stream, a transparent palette entry becomes a color-key
 * Mask, 24-bit images are stored as JPEG, and 1-bit images are stored as CCITT data. All methods
 * are static and share no state.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using System.Runtime.InteropServices;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Image conversion helpers
    /// </summary>
    internal class QueueService
    {
        #region Internal Methods
        /// <summary>
        /// Set alpha channel of an image stream
        /// </summary>
        /// <param name="image">image stream</param>
        /// <param name="alpha">alpha value</param>
        internal static void ShowPane(PDFCosStream image, double alpha)
        {
            // The mask must match the image's dimensions. If either value comes back 0, width *
            // height is 0 and a new mask gets no bytes.
            int width = image.PrintSolution(PDFNames.Width, 0);
            int height = image.PrintSolution(PDFNames.Height, 0);
            PDFCosStream aSmask = image[PDFNames.SMask] as PDFCosStream;
            // With no SMask present, the image is treated as fully opaque, and a uniform mask is
            // built carrying the requested alpha for every pixel.
            if (aSmask == null)
            {
                PDFBlockStream bufSmask = new PDFBlockStream();
                for (int i = 0; i < width * height; ++i)
                {
                    // Alpha is scaled to 0..255 and rounded by adding 0.5 before the byte cast.
                    // For example, 0.5 gives 128.0, which becomes 128, and 1.0 gives 255.5, which
                    // becomes 255.
                    bufSmask.WriteByte( (byte) (255 * alpha + 0.5));
                }
                aSmask = new PDFCosStream();
                aSmask[PDFNames.Width] = new PDFCosNumber(width);
                aSmask[PDFNames.Height] = new PDFCosNumber(height);
                aSmask[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
                aSmask[PDFNames.Filter] = PDFNames.FlateDecode;
                aSmask[PDFNames.Subtype] = PDFNames.Image;
                aSmask[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                // The raw mask bytes go through Filter.UncheckAspect, and the dictionary declares
                // FlateDecode for the stored result.
                aSmask.InternalStream = Filter.UncheckAspect(bufSmask);
                // Length is taken from the stored stream after filtering, so it counts the encoded
                // bytes rather than width * height.
                aSmask[PDFNames.Length] = new PDFCosNumber(aSmask.Stream.Length);

                image[PDFNames.SMask] = aSmask;
            }
            else
            {
                // The existing mask is edited in its decoded form, then re-encoded below.
                PDFBlockStream bufSmask = aSmask.DecodedStream as PDFBlockStream;
                byte nValue = (byte)(255 * alpha + 0.5);
                for (int i = 0; i < bufSmask.Length; ++i)
                {
                    // Zero mask bytes are skipped so that fully transparent pixels stay
                    // transparent. Every other byte is replaced by the new alpha. For example,
                    // mask bytes [0, 200, 255] with alpha 0.5 become [0, 128, 128].
                    if (bufSmask.Peek() != 0)
                    {
                        bufSmask.WriteByte(nValue);
                    }
                    else
                    {
                        // Reading the byte advances past it, which keeps the loop position aligned
                        // with the index i.
                        bufSmask.ReadByte();
                    }
                }

                // The edited mask is re-encoded and its Length refreshed, as on the new-mask path.
                aSmask.InternalStream = Filter.UncheckAspect(bufSmask);
                aSmask[PDFNames.Length] = new PDFCosNumber(aSmask.Stream.Length);
            }
        }

        /// <summary>
        /// Converts the first frame of a bitmap to a PDF image stream
        /// </summary>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        internal static PDFCosStream SortEmulator(Bitmap bitmap)
        {
            // Frame 0 is requested, and the overload leaves the bitmap's currently active frame as
            // it is.
            return SortEmulator(bitmap, 0);
        }

        /// <summary>
        /// Converts the given frame of a bitmap to a PDF image stream
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="frameIndex">index of the frame to convert</param>
        /// <returns></returns>
        internal static PDFCosStream SortEmulator(Bitmap bitmap, int frameIndex)
        {
            PDFCosStream pdfImageData = null;

            // Check Multi-image
            Guid[] dimIDs = bitmap.FrameDimensionsList;
            FrameDimension dimension = null;
            if (dimIDs != null)
            {
                // The active frame is changed only for a nonzero index, so frame 0 never triggers
                // a SelectActiveFrame call.
                if (frameIndex != 0)
                {
                    // Dimensions are tried in order, and the first one with more than frameIndex
                    // frames is selected. If none has enough frames, the active frame stays
                    // unchanged.
                    for (int i = 0; i < dimIDs.Length; ++i)
                    {
                        dimension = new FrameDimension(dimIDs[i]);

                        int framCount = bitmap.GetFrameCount(dimension);

                        if (frameIndex < framCount)
                        {
                            int activeFrage = bitmap.SelectActiveFrame(dimension, frameIndex);
                            break;
                        }
                    }
                }
            }

            // Only these five pixel formats are converted. Any other format falls to default and
            // leaves pdfImageData null, so callers receive null.
            switch (bitmap.PixelFormat)
            {
                case PixelFormat.Format32bppRgb:
                case PixelFormat.Format32bppPArgb:
                case PixelFormat.Format32bppArgb:
                    // Format32bppRgb carries no usable alpha, so only the PArgb and Argb formats
                    // request an SMask.
                    pdfImageData = SaveConfig(bitmap, bitmap.PixelFormat != PixelFormat.Format32bppRgb);
                    break;
                case PixelFormat.Format24bppRgb:
                    pdfImageData = FindProject(bitmap);
                    break;
                case PixelFormat.Format8bppIndexed:
                    pdfImageData = AddBuilder(bitmap);
                    break;
                case PixelFormat.Format4bppIndexed:
                    pdfImageData = CleanMemory(bitmap);
                    break;
                case PixelFormat.Format1bppIndexed:
                    pdfImageData = ReduceFunction(bitmap);
                    break;
                default:
                    break;
            }

            return pdfImageData;
        }

        private static PDFCosStream FindProject(Bitmap bitmap)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;

            PDFCosStream aImage = new PDFCosStream();

            aImage[PDFNames.Width] = new PDFCosNumber(width);
            aImage[PDFNames.Height] = new PDFCosNumber(height);
            aImage[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            aImage[PDFNames.Subtype] = PDFNames.Image;
            aImage[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
            // The image is stored as JPEG bytes, and DCTDecode lets a PDF reader decode them
            // directly. No Flate step is applied.
            aImage[PDFNames.Filter] = PDFNames.DCTDecode;

            PDFBlockStream jpegStream = new PDFBlockStream();

            ImageCodecInfo[] codecs;
            ImageCodecInfo jgpEncoder = null;
            // Get image codecs for all image formats
            codecs = ImageCodecInfo.GetImageDecoders();

            // Find the correct image codec
            foreach (ImageCodecInfo codec in codecs)
            {
                if (codec.FormatID == ImageFormat.Jpeg.Guid)
                {
                    jgpEncoder = codec;
                    break;
                }
            }

            // Create an Encoder object based on the GUID
            // for the Quality parameter category
            System.Drawing.Imaging.Encoder qualityEncoder = System.Drawing.Imaging.Encoder.Quality;
            // Create an EncoderParameters object.
            // An EncoderParameters object has an array of EncoderParameter
            // objects. In this case, there is only one
            // EncoderParameter object in the array.
            EncoderParameters myEncoderParameters = new EncoderParameters(1);
            // The quality parameter must be a long value on a 0 to 100 scale, and 95 favors
            // fidelity over size.
            EncoderParameter myEncoderParameter = new EncoderParameter(qualityEncoder, 95L);
            myEncoderParameters.Param[0] = myEncoderParameter;
            // The bitmap is written straight into jpegStream, and that stream becomes the image
            // data.
            bitmap.Save(jpegStream, jgpEncoder, myEncoderParameters);

            aImage.InternalStream = jpegStream;

            return aImage;
        }

        [System.Security.SecuritySafeCritical]
        internal static PDFCosStream ToggleFunction(Bitmap bitmap)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;

            PDFCosStream image = new PDFCosStream();

            image[PDFNames.Width] = new PDFCosNumber(width);
            image[PDFNames.Height] = new PDFCosNumber(height);
            image[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            // A [0 1] decode range maps each 8-bit sample v to v/255, so a gray of 255 comes
            // out as 1.
            image[PDFNames.Decode] = new ViewStream("[0 1]");
            image[PDFNames.Filter] = PDFNames.FlateDecode;
            image[PDFNames.Subtype] = PDFNames.Image;
            image[PDFNames.ColorSpace] = PDFNames.DeviceGray;

            PDFBlockStream bufImage = new PDFBlockStream();
            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData imgData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);
            // A bottom-up bitmap reports a negative stride, so the absolute value is used as the
            // row length in the copy buffer.
            int stride = imgData.Stride >= 0 ? imgData.Stride : -(imgData.Stride);
            byte[] bufTemp = new byte[height * stride];
            Marshal.Copy(imgData.Scan0, bufTemp, 0, bufTemp.Length);
            // The bits are copied out before unlocking, so all later work reads only the managed
            // copy.
            bitmap.UnlockBits(imgData);

            for (int i = 0; i < height; ++i)
            {
                // Only the first width bytes of each row are kept, which drops the padding that
                // rounds a stride up to a multiple of 4. For example, width 5 with stride 8 keeps
                // 5 bytes per row.
                bufImage.Write(bufTemp, i * stride, width);
            }

            // The stream is rewound so the second pass walks the palette indices just written.
            bufImage.Position = 0;
            for (int i = 0; i < bufImage.Length; ++i)
            {
                // Each byte is used as an index into the palette. The loop relies on WriteByte
                // putting the gray value where that index was.
                int pix = bufImage.Peek();
                // Gray is the rounded mean of R, G and B. For example, pure red (255, 0, 0) gives
                // 85.0 + 0.5, which becomes 85.
                byte gray = (byte)((bitmap.Palette.Entries[pix].R +
                                    bitmap.Palette.Entries[pix].G +
                                    bitmap.Palette.Entries[pix].B) / 3.0 + 0.5);
                bufImage.WriteByte(gray);
            }

            image.InternalStream = Filter.UncheckAspect(bufImage);

            return image;
        }

        [System.Security.SecuritySafeCritical]
        private static PDFCosStream SaveConfig(Bitmap bitmap, bool hasAlpha)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;

            PDFCosStream pdfImageData = new PDFCosStream();

            pdfImageData[PDFNames.Width] = new PDFCosNumber(width);
            pdfImageData[PDFNames.Height] = new PDFCosNumber(height);
            pdfImageData[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            pdfImageData[PDFNames.Subtype] = PDFNames.Image;
            pdfImageData[PDFNames.ColorSpace] = PDFNames.DeviceRGB;

            PDFBlockStream bufPdfData = new PDFBlockStream();
            PDFBlockStream bufSmask = new PDFBlockStream();
            Rectangle rect = new Rectangle(0, 0, width, height);
            // The bytes are copied out with the bitmap's own 32-bit format, 4 bytes per pixel, and
            // unlocked after the loop.
            BitmapData imgData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);
            int stride = imgData.Stride >= 0 ? imgData.Stride : -(imgData.Stride);
            byte[] bufTemp = new byte[height * stride];
            Marshal.Copy(imgData.Scan0, bufTemp, 0, bufTemp.Length);
            for (int i = 0; i < height; ++i)
            {
                int offset = i * stride;
                for (int j = 0; j < width; ++j)
                {
                    if (hasAlpha)
                    {
                        // GDI+ keeps 32-bit pixels in B, G, R, A byte order, so offset 3 holds
                        // alpha.
                        bufSmask.WriteByte(bufTemp[offset + 4 * j + 3]);
                    }

                    // The bytes are written in reverse of the memory order, bytes 2, 1, 0, which
                    // produces the R, G, B order that DeviceRGB expects.
                    bufPdfData.WriteByte(bufTemp[offset + 4 * j + 2]);
                    bufPdfData.WriteByte(bufTemp[offset + 4 * j + 1]);
                    bufPdfData.WriteByte(bufTemp[offset + 4 * j]);
                }
            }
            bitmap.UnlockBits(imgData);

            pdfImageData[PDFNames.Filter] = PDFNames.FlateDecode;
            pdfImageData.InternalStream = Filter.UncheckAspect(bufPdfData);

            // An SMask is attached only when at least one alpha byte is below 255. A fully opaque
            // ARGB bitmap therefore gets no mask.
            if (hasAlpha)
            {
                // Do we really need SMask ?
                bool getSmask = false;
                // The alpha bytes were just written and the stream position is at their end, so it
                // is rewound before scanning.
                bufSmask.Position = 0;
                for (int i = 0; i < bufSmask.Length; ++i)
                {
                    if (bufSmask.ReadByte() != 255)
                    {
                        getSmask = true;
                        break;
                    }
                }
                if (getSmask)
                {
                    PDFCosStream smask = new PDFCosStream();
                    smask[PDFNames.Width] = new PDFCosNumber(width);
                    smask[PDFNames.Height] = new PDFCosNumber(height);
                    smask[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
                    smask[PDFNames.Filter] = PDFNames.FlateDecode;
                    smask[PDFNames.Subtype] = PDFNames.Image;
                    smask[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                    smask.InternalStream = Filter.UncheckAspect(bufSmask);
                    pdfImageData[PDFNames.SMask] = smask;
                }
            }

            return pdfImageData;
        }

        [System.Security.SecuritySafeCritical]
        private static PDFCosStream AddBuilder(Bitmap bitmap)
        {
            // Holds the index of the first palette entry with alpha 0, or -1 when no entry is
            // fully transparent. Only that one entry can become the color key.
            int iTransparent = -1;
            PDFBlockStream bufPalette = new PDFBlockStream();
            // Each palette entry contributes 3 bytes (R, G, B) to the lookup table of the Indexed
            // color space.
            for (int i = 0; i < bitmap.Palette.Entries.Length; ++i)
            {
                bufPalette.WriteByte(bitmap.Palette.Entries[i].R);
                bufPalette.WriteByte(bitmap.Palette.Entries[i].G);
                bufPalette.WriteByte(bitmap.Palette.Entries[i].B);

                if (bitmap.Palette.Entries[i].A == 0)
                {
                    if (iTransparent == -1)
                    {
                        iTransparent = i;
                    }
                }
            }

            PDFCosStream paletteCompressed = new PDFCosStream();
            paletteCompressed.InternalStream = Filter.UncheckAspect(bufPalette);
            paletteCompressed[PDFNames.Filter] = PDFNames.FlateDecode;

            PDFCosArray cs = new PDFCosArray();
            cs.Add(PDFNames.Indexed);
            cs.Add(PDFNames.DeviceRGB);
            // The Indexed color space takes the highest valid index, so a 256-entry palette gives
            // 255.
            cs.Add(new PDFCosNumber(bitmap.Palette.Entries.Length - 1));
            cs.Add(paletteCompressed);

            int width = bitmap.Width;
            int height = bitmap.Height;
            PDFCosStream imgStream = new PDFCosStream();
            imgStream[PDFNames.Width] = new PDFCosNumber(width);
            imgStream[PDFNames.Height] = new PDFCosNumber(height);
            imgStream[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            imgStream[PDFNames.Filter] = PDFNames.FlateDecode;
            imgStream[PDFNames.Subtype] = PDFNames.Image;
            imgStream[PDFNames.ColorSpace] = cs;

            if (iTransparent != -1)
            {
                // A Mask of [i i] makes color-key masking skip every pixel whose index equals i,
                // which stops the transparent entry from being painted.
                PDFCosArray mask = new PDFCosArray(iTransparent, iTransparent);
                imgStream[PDFNames.Mask] = mask;
            }

            PDFBlockStream bufImage = new PDFBlockStream();
            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData imgData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);
            int stride = imgData.Stride >= 0 ? imgData.Stride : -(imgData.Stride);
            byte[] bufTemp = new byte[height * stride];
            Marshal.Copy(imgData.Scan0, bufTemp, 0, bufTemp.Length);
            bitmap.UnlockBits(imgData);

            for (int i = 0; i < height; ++i)
            {
                // One byte is one pixel here, so width bytes per row keep the indices and drop the
                // stride padding.
                bufImage.Write(bufTemp, i * stride, width);
            }

            imgStream.InternalStream = Filter.UncheckAspect(bufImage);

            return imgStream;
        }

        [System.Security.SecuritySafeCritical]
        private static PDFCosStream CleanMemory(Bitmap bitmap)
        {
            int iTransparent = -1;
            PDFBlockStream bufPalette = new PDFBlockStream();
            for (int i = 0; i < bitmap.Palette.Entries.Length; ++i)
            {
                bufPalette.WriteByte(bitmap.Palette.Entries[i].R);
                bufPalette.WriteByte(bitmap.Palette.Entries[i].G);
                bufPalette.WriteByte(bitmap.Palette.Entries[i].B);

                if (bitmap.Palette.Entries[i].A == 0)
                {
                    if (iTransparent == -1)
                    {
                        iTransparent = i;
                    }
                }
            }

            PDFCosStream paletteCompressed = new PDFCosStream();
            // The palette table is stored with no filter here. The 8-bit path compresses its
            // palette instead.
            paletteCompressed.InternalStream = bufPalette;

            PDFCosArray cs = new PDFCosArray();
            cs.Add(PDFNames.Indexed);
            cs.Add(PDFNames.DeviceRGB);
            // As in the 8-bit path, the highest index is the palette size minus one, for example
            // 15 for 16 entries.
            cs.Add(new PDFCosNumber(bitmap.Palette.Entries.Length - 1));
            cs.Add(paletteCompressed);

            int width = bitmap.Width;
            int height = bitmap.Height;
            PDFCosStream img = new PDFCosStream();

            img[PDFNames.Width] = new PDFCosNumber(width);
            img[PDFNames.Height] = new PDFCosNumber(height);
            img[PDFNames.BitsPerComponent] = new PDFCosNumber(4);
            img[PDFNames.Filter] = PDFNames.FlateDecode;
            img[PDFNames.Subtype] = PDFNames.Image;
            img[PDFNames.ColorSpace] = cs;

            if (iTransparent != -1)
            {
                PDFCosArray mask = new PDFCosArray(iTransparent, iTransparent);
                img[PDFNames.Mask] = mask;
            }

            // Two 4-bit pixels share a byte, so an odd width rounds up. For example, width 5 gives
            // (5 + 1) / 2 = 3 bytes per row.
            int copyBytesEachLine = (width + 1) / 2;

            PDFBlockStream bufImage = new PDFBlockStream();
            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData imgData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);
            int stride = imgData.Stride >= 0 ? imgData.Stride : -(imgData.Stride);
            byte[] bufTemp = new byte[height * stride];
            Marshal.Copy(imgData.Scan0, bufTemp, 0, bufTemp.Length);
            bitmap.UnlockBits(imgData);

            for (int i = 0; i < height; ++i)
            {
                // The high nibble of each byte is the left pixel, the same order PDF uses for
                // 4-bit samples, so the bytes are copied unchanged.
                bufImage.Write(bufTemp, i * stride, copyBytesEachLine);
            }

            img.InternalStream = Filter.UncheckAspect(bufImage);

            return img;
        }

        [System.Security.SecuritySafeCritical]
        private static PDFCosStream ReduceFunction(Bitmap bitmap)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;
            // bytes per row, rounded up
            int rowSize = (width + 7) / 8;

            // Holds the packed 1-bit rows without stride padding. For example, width 10 gives
            // rowSize 2 and a buffer of 2 * height bytes.
            byte[] bufImageDecoded = new byte[rowSize * height];
            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData imgData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);
            int stride = imgData.Stride >= 0 ? imgData.Stride : -(imgData.Stride);

            // just copy data
            byte[] bufTemp = new byte[height * stride];
            Marshal.Copy(imgData.Scan0, bufTemp, 0, bufTemp.Length);
            bitmap.UnlockBits(imgData);

            for (int i = 0; i < height; ++i)
            {
                // Each row keeps rowSize bytes from the start of its stride, which drops the
                // padding bytes that follow.
                System.Array.Copy(bufTemp, i * stride, bufImageDecoded, i * rowSize, rowSize);
            }

            PDFCosStream image = new PDFCosStream();
            image[PDFNames.Subtype] = PDFNames.Image;
            image[PDFNames.Width] = new PDFCosNumber(width);
            image[PDFNames.Height] = new PDFCosNumber(height);
            image[PDFNames.BitsPerComponent] = new PDFCosNumber(1);

            // DecodeParms
            PDFCosDictionary parms = new PDFCosDictionary();
            parms[PDFNames.Columns] = new PDFCosNumber(width);
            parms[PDFNames.Rows] = new PDFCosNumber(height);
            // A K value of -1 selects pure two-dimensional Group 4 coding in the CCITTFaxDecode
            // parameters.
            parms[PDFNames.K] = new PDFCosNumber(-1);
            // BlackIs1 is set only when palette entry 0 has a zero red component. Otherwise the
            // parameter is left out, and its default of false applies.
            if (bitmap.Palette.Entries[0].R == 0)
            {
                parms[PDFNames.BlackIs1] = new PDFCosBoolean(true);
            }

            // The [0 1] decode array maps sample 0 to 0 and sample 1 to 1 in DeviceGray.
            PDFCosArray decode = new PDFCosArray(0, 1);
            image[PDFNames.Decode] = decode;
            image[PDFNames.Filter] = PDFNames.CCITTFaxDecode;
            image[PDFNames.ColorSpace] = PDFNames.DeviceGray;
            image[PDFNames.DecodeParms] = parms;
            // The encoder reads the padding-free rows from a MemoryStream, and Columns and Rows in
            // DecodeParms must match the width and height given here.
            CcittEncoder ccittEncoder = new CcittEncoder(width, height, new MemoryStream(bufImageDecoded), true);
            image.InternalStream = ccittEncoder.Encode();
            return image;
        }
        #endregion
    }
}
