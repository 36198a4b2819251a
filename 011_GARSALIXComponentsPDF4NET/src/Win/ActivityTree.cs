/*
 * Converts System.Drawing bitmaps into PDF image stream objects, and adjusts the soft mask of an
 * existing image stream for a given opacity. CloneToolbox can first select a frame of a
 * multi-frame bitmap, then dispatches on PixelFormat to a converter, and returns null for any
 * format without one. Most converters build the image dictionary entries, copy pixel rows out of
 * LockBits memory while dropping the stride padding, and set the row data as the stream's internal
 * stream. EditActivator either creates a uniform gray soft mask or rewrites the nonzero bytes of
 * an existing one, and DeployMenu turns an indexed bitmap into a gray image by averaging palette
 * colors.
 */
using System;
using System.Text;
using System.Drawing;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Core.Drawing;


namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Utility class used to convert .NET bitmaps to PDF image streams.
    /// </summary>
    internal class ActivityTree
    {

        #region Constructors

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public ActivityTree()
        {
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Applies a constant opacity to an image stream through its SMask entry. Each mask byte is
        /// 255*opacity+0.5 truncated, so 0.0 gives 0, 0.5 gives 128 and 1.0 gives 255. The cast
        /// does not clamp, so only opacities from 0 to 1 map onto the byte range.
        /// </summary>
        internal static void EditActivator(PDFCosStream imageStream, double opacity)
        {
            // w and h are read from the image stream through UpdateTemplate, with 0 as the
            // fallback, and they size a new mask. If either is 0, the new mask holds no bytes.
            int w = imageStream.UpdateTemplate(ConditionType.CloneToolbox(24786), 0);
            int h = imageStream.UpdateTemplate(ConditionType.CloneToolbox(24799), 0);

            PDFCosStream mask = imageStream[PDFNames.SMask] as PDFCosStream;

            // With no existing soft mask, a new 8-bit DeviceGray mask of w*h identical bytes is
            // built. For example, a 4x3 image at opacity 0.25 gets 12 bytes of 64, since 63.75+0.5
            // truncates to 64.
            if (mask == null)
            {
                PDFBlockStream stream = new PDFBlockStream();

                for (int i = 0; i < (w) * (h); i++)
                {
                    stream.WriteByte((byte)(255 * opacity + 0.5));
                }

                mask = new PDFCosStream();
                mask[PDFNames.Width] = new PDFCosNumber(w);
                mask[PDFNames.Height] = new PDFCosNumber(h);
                mask[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
                mask[PDFNames.Filter] = PDFNames.FlateDecode;
                mask[PDFNames.Subtype] = PDFNames.Image;
                mask[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                mask.InternalStream = ToolboxAttribute.DisposeRegistry(stream);
                // Length is read from mask.Stream after InternalStream has been assigned, so this
                // line must stay after that assignment.
                mask[PDFNames.Length] = new PDFCosNumber(mask.Stream.Length);
                imageStream[PDFNames.SMask] = mask;
            }
            else
            {
                // An existing mask is rewritten through its decoded data. If that data is not a
                // PDFBlockStream, stream is null and the loop below throws.
                PDFBlockStream stream = mask.DecodedStream as PDFBlockStream;

                byte mt = (byte) (255 * opacity + 0.5);

                for (int i = 0; i < stream.Length; i++)
                {
                    // Nonzero mask bytes are overwritten with the opacity byte, and zero bytes are
                    // stepped over with ReadByte. Pixels that were fully transparent therefore
                    // stay transparent, while every other pixel gets the same alpha.
                    if (stream.Peek() != 0) stream.WriteByte(mt); else stream.ReadByte();
                }
            
                mask.InternalStream = ToolboxAttribute.DisposeRegistry(stream);
                mask[PDFNames.Length] = new PDFCosNumber(mask.Stream.Length);
            }
        }

        /// <summary>
        /// Converts whichever frame is currently active, because a frame index of 0 skips frame
        /// selection.
        /// </summary>
        internal static PDFCosStream CloneToolbox(Bitmap bitmap)
        {
            return CloneToolbox(bitmap, 0);
        }

        /// <summary>
        /// Returns the PDF image stream for one frame of the bitmap. Returns null when the pixel
        /// format matches none of the cases below, for example 16bpp or 48bpp formats.
        /// </summary>
        internal static PDFCosStream CloneToolbox(Bitmap bitmap, int frameIndex)
        {
            PDFCosStream result = null;


            Guid[] guids = bitmap.FrameDimensionsList;

            FrameDimension framedim = null;
            int tot_frames = 0;

            if (guids != null)
            {
                // Frame selection runs only for a nonzero index. Each frame dimension is tried in
                // order, and the first one with more than frameIndex frames is activated; for
                // example, index 2 on a dimension with 3 frames selects the third frame. If no
                // dimension has enough frames, the bitmap stays on its current frame.
                if (frameIndex != 0)
                {
                    for (int i = 0; i < guids.Length; i++)
                    {

                        framedim = new FrameDimension(guids[i]);

                        tot_frames = bitmap.GetFrameCount(framedim);

                        if (frameIndex < tot_frames)
                        {
                            int lastframe = bitmap.SelectActiveFrame(framedim, frameIndex);
                            break;
                        }
                    }
                }
            }


            // Both 32-bit ARGB formats share one converter. The indexed formats keep palette
            // indices, while 24-bit RGB is re-encoded as JPEG.
            switch (bitmap.PixelFormat)
            {
                case PixelFormat.Format32bppPArgb:

                case PixelFormat.Format32bppArgb:

                    result = ConvertArgb32Bitmap(bitmap);

                    break;

                case PixelFormat.Format24bppRgb:

                    result = ConvertRgb24Bitmap(bitmap);
                    break;

                case PixelFormat.Format8bppIndexed:

                    result = ConvertIndexed8Bitmap(bitmap);
                    
                    break;

                case PixelFormat.Format4bppIndexed:

                    result = ConvertIndexed4Bitmap(bitmap);

                    break;

                case PixelFormat.Format1bppIndexed:

                    result = ConvertMonochromeBitmap(bitmap);

                    break;
 
            }

            return result;
        }

        /// <summary>
        /// Saves the bitmap as a JPEG at quality 95 and uses those bytes as a DCTDecode stream, so
        /// the PDF holds the JPEG data directly and no pixel rows are copied here.
        /// </summary>
        private static PDFCosStream ConvertRgb24Bitmap(Bitmap bitmap)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;

            PDFCosStream result = new PDFCosStream();
            result[PDFNames.Width] = new PDFCosNumber(width);
            result[PDFNames.Height] = new PDFCosNumber(height);
            result[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            result[PDFNames.Subtype] = PDFNames.Image;
            result[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
            result[PDFNames.Filter] = PDFNames.DCTDecode;

            PDFBlockStream blkStream = new PDFBlockStream();

            // Encodes the image to JPEG format
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageDecoders();
            ImageCodecInfo JpegEncoder = null;
            foreach (ImageCodecInfo encoder in encoders)
            {
                if (encoder.FormatID == ImageFormat.Jpeg.Guid)
                {
                    JpegEncoder = encoder;
                    break;
                }
            }


            // A single Quality parameter of 95, given as a long, is passed to the encoder.
            EncoderParameters encoderParams = new EncoderParameters(1);

            EncoderParameter paramSet = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 95L);
            encoderParams.Param[0] = paramSet;

            bitmap.Save(blkStream, JpegEncoder, encoderParams);

            result.InternalStream = blkStream;

            return result;
        }

        /// <summary>
        /// Builds an 8-bit DeviceGray image from an indexed bitmap by replacing each pixel's
        /// palette index with a gray level. Each row copy takes width bytes, so one index byte per
        /// pixel is assumed, as in Format8bppIndexed.
        /// </summary>
        [SecuritySafeCritical]
        internal static PDFCosStream DeployMenu(Bitmap bitmap)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;

            PDFCosStream result = new PDFCosStream();
            result[PDFNames.Width] = new PDFCosNumber(width);
            result[PDFNames.Height] = new PDFCosNumber(height);
            result[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            result[PDFNames.Decode] = new MethodAttribute(ConditionType.CloneToolbox(24814));
            result[PDFNames.Filter] = PDFNames.FlateDecode;
            result[PDFNames.Subtype] = PDFNames.Image;
            result[PDFNames.ColorSpace] = PDFNames.DeviceGray;

            PDFBlockStream imgDataStream = new PDFBlockStream();


            Rectangle rect = new Rectangle(0, 0, width, height);
            System.Drawing.Imaging.BitmapData clonedBitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);

            // Stride is negative for bottom-up bitmaps, so its absolute value serves as the row
            // length in the copied buffer. Rows are padded; for example, width 10 at one byte per
            // pixel gives a stride of 12.
            int absstride = clonedBitmapData.Stride < 0 ? -clonedBitmapData.Stride : clonedBitmapData.Stride;

            byte[] imgdat = new byte[height * absstride];
            // The whole locked block of height rows, each absstride bytes, is copied to managed
            // memory before UnlockBits, so the later loops need no pointer access.
            System.Runtime.InteropServices.Marshal.Copy(clonedBitmapData.Scan0, imgdat, 0, imgdat.Length);
            bitmap.UnlockBits(clonedBitmapData);

            
            // Only the first width bytes of each row are written, which drops the stride padding.
            for (int i = 0; i < height; i++)
            {
                imgDataStream.Write(imgdat, i * absstride, width);
            }

            // The stream is rewound so the next loop revisits each index byte from the start and
            // writes its gray value in its place.
            imgDataStream.Position = 0;

            for (int i = 0; i < imgDataStream.Length; i++)
            {
                int v = (int)imgDataStream.Peek();

                // The gray level is the rounded average of the palette entry's R, G and B. For
                // example, entry (30, 60, 90) gives 180/3+0.5 = 60.5, stored as 60.
                byte vres = (byte) ((bitmap.Palette.Entries[v].R + bitmap.Palette.Entries[v].G +bitmap.Palette.Entries[v].B) / 3.0 + 0.5);

                imgDataStream.WriteByte(vres);
            }

     

            result.InternalStream = ToolboxAttribute.DisposeRegistry(imgDataStream);

            return result;
 
        }

        /// <summary>
        /// Splits each 32-bit pixel into an RGB color stream and a separate alpha stream, one byte
        /// per channel. The alpha stream becomes a soft mask only when it is needed.
        /// </summary>
        [SecuritySafeCritical]
        private static PDFCosStream ConvertArgb32Bitmap(Bitmap bitmap)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;

            PDFCosStream result = new PDFCosStream();
            result[PDFNames.Width] = new PDFCosNumber(width);
            result[PDFNames.Height] = new PDFCosNumber(height);
            result[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            result[PDFNames.Subtype] = PDFNames.Image;
            result[PDFNames.ColorSpace] = PDFNames.DeviceRGB;


            PDFBlockStream imgDataStream = new PDFBlockStream();
            PDFBlockStream imgMaskDataStream = new PDFBlockStream();

            Rectangle rect = new Rectangle(0, 0, width, height); 
            System.Drawing.Imaging.BitmapData clonedBitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);

            int absstride = clonedBitmapData.Stride < 0 ? -clonedBitmapData.Stride : clonedBitmapData.Stride;

            byte[] imgdat = new byte[height * absstride];
            System.Runtime.InteropServices.Marshal.Copy(clonedBitmapData.Scan0, imgdat, 0, imgdat.Length);

            for (int i = 0; i < height; i++)
            {
                int lineoffs = i * absstride;
                for (int j = 0; j < width; j++)
                {

                    // GDI+ stores these pixels as B, G, R, A bytes, so offset 3 goes to the mask
                    // and offsets 2, 1, 0 give R, G, B. For example, bytes 10, 20, 30, 200 become
                    // color 30, 20, 10 and mask value 200.
                    imgMaskDataStream.WriteByte(imgdat[lineoffs + 4 * j + 3]);
                    imgDataStream.WriteByte(imgdat[lineoffs + 4 * j + 2]);
                    imgDataStream.WriteByte(imgdat[lineoffs + 4 * j + 1]);
                    imgDataStream.WriteByte(imgdat[lineoffs + 4 * j ]);

                }

            }

            bitmap.UnlockBits(clonedBitmapData);

            result[PDFNames.Filter] = PDFNames.FlateDecode;

            result.InternalStream = ToolboxAttribute.DisposeRegistry(imgDataStream);

            // The alpha data becomes a soft mask only if some byte differs from 255, so a fully
            // opaque bitmap gets no SMask entry. The scan stops at the first such byte.
            bool usesMask = false;


            imgMaskDataStream.Position = 0;
            for (int i = 0; i < imgMaskDataStream.Length; i++)
            {
                if (imgMaskDataStream.ReadByte()!=255)
                {
                    usesMask = true;
                    break;
                }
            }


            if (usesMask)
            {
                PDFCosStream sMask = new PDFCosStream();
                sMask[PDFNames.Width] = new PDFCosNumber(width);
                sMask[PDFNames.Height] = new PDFCosNumber(height);
                sMask[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
                sMask[PDFNames.Filter] = PDFNames.FlateDecode;
                sMask[PDFNames.Subtype] = PDFNames.Image;
                sMask[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                
                // The SMask matches the color image in width and height, with one alpha byte per
                // pixel.
                sMask.InternalStream = ToolboxAttribute.DisposeRegistry(imgMaskDataStream);

                result[PDFNames.SMask] = sMask;
            }

            return result;
        }

        /// <summary>
        /// Writes the palette as an Indexed DeviceRGB color space with a hival of 255, then copies
        /// one index byte per pixel.
        /// </summary>
        [SecuritySafeCritical]
        private static PDFCosStream ConvertIndexed8Bitmap(Bitmap bitmap)
        {


            // The first palette entry with zero alpha becomes a color key, and Mask [i i] hides
            // every pixel that uses index i. Entries with partial alpha are not carried over.
            int transparentIndex = -1;
            PDFBlockStream paletteData = new PDFBlockStream();
            // Each palette entry adds three bytes (R, G, B) in palette order, so byte offset 3*i
            // matches index i.
            for (int i = 0; i < bitmap.Palette.Entries.Length; i++)
            {
                paletteData.WriteByte(bitmap.Palette.Entries[i].R);
                paletteData.WriteByte(bitmap.Palette.Entries[i].G);
                paletteData.WriteByte(bitmap.Palette.Entries[i].B);
                if (bitmap.Palette.Entries[i].A == 0)
                {
                    if (transparentIndex == -1)
                    {
                        transparentIndex = i;
                    }
                }
            }

            PDFCosStream palStream = new PDFCosStream();
            palStream.InternalStream = ToolboxAttribute.DisposeRegistry(paletteData);
            palStream[PDFNames.Filter] = PDFNames.FlateDecode;
            PDFCosArray paletted = new PDFCosArray();
            paletted.Add(PDFNames.Indexed);
            paletted.Add(PDFNames.DeviceRGB);
            paletted.Add(new PDFCosNumber(255));
            paletted.Add(palStream);


            int width = bitmap.Width;
            int height = bitmap.Height;

            PDFCosStream result = new PDFCosStream();
            result[PDFNames.Width] = new PDFCosNumber(width);
            result[PDFNames.Height] = new PDFCosNumber(height);
            result[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            result[PDFNames.Filter] = PDFNames.FlateDecode;
            result[PDFNames.Subtype] = PDFNames.Image;
            result[PDFNames.ColorSpace] = paletted;
            if (transparentIndex != -1)
            {
                PDFCosArray mskarray = new PDFCosArray(new double[] { transparentIndex, transparentIndex});
                result[PDFNames.Mask] = mskarray;
            }

            PDFBlockStream imgDataStream = new PDFBlockStream();


            Rectangle rect = new Rectangle(0, 0, width, height); 
            System.Drawing.Imaging.BitmapData clonedBitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);

            int absstride = clonedBitmapData.Stride < 0 ? -clonedBitmapData.Stride : clonedBitmapData.Stride;

            byte[] imgdat = new byte[height * absstride];
            System.Runtime.InteropServices.Marshal.Copy(clonedBitmapData.Scan0, imgdat, 0, imgdat.Length);

            bitmap.UnlockBits(clonedBitmapData);

            // Each row contributes width bytes, one index per pixel, with the stride padding
            // dropped.
            for (int i = 0; i < height; i++)
            {

                imgDataStream.Write(imgdat, i * absstride, width);
            }

            result.InternalStream = ToolboxAttribute.DisposeRegistry(imgDataStream);

            return result;
        }

        /// <summary>
        /// Follows the same layout as the 8-bit converter, but with 4 bits per component and a
        /// hival of 15.
        /// </summary>
        [SecuritySafeCritical]
        private static PDFCosStream ConvertIndexed4Bitmap(Bitmap bitmap)
        {


            int transparentIndex = -1;
            PDFBlockStream paletteData = new PDFBlockStream();
            for (int i = 0; i < bitmap.Palette.Entries.Length; i++)
            {
                paletteData.WriteByte(bitmap.Palette.Entries[i].R);
                paletteData.WriteByte(bitmap.Palette.Entries[i].G);
                paletteData.WriteByte(bitmap.Palette.Entries[i].B);
                if (bitmap.Palette.Entries[i].A == 0)
                {
                    if (transparentIndex == -1)
                    {
                        transparentIndex = i;
                    }
                }
            }

            PDFCosStream palStream = new PDFCosStream();
            // Unlike the 8-bit converter, this one stores the palette bytes unchanged and gives
            // the palette stream no Filter entry.
            palStream.InternalStream = paletteData;
            PDFCosArray paletted = new PDFCosArray();
            paletted.Add(PDFNames.Indexed);
            paletted.Add(PDFNames.DeviceRGB);
            paletted.Add(new PDFCosNumber(15));
            paletted.Add(palStream);


            int width = bitmap.Width;
            int height = bitmap.Height;

            PDFCosStream result = new PDFCosStream();
            result[PDFNames.Width] = new PDFCosNumber(width);
            result[PDFNames.Height] = new PDFCosNumber(height);
            result[PDFNames.BitsPerComponent] = new PDFCosNumber(4);
            result[PDFNames.Filter] = PDFNames.FlateDecode;
            result[PDFNames.Subtype] = PDFNames.Image;
            result[PDFNames.ColorSpace] = paletted;
            if (transparentIndex != -1)
            {
                PDFCosArray mskarray = new PDFCosArray(new double[] { transparentIndex, transparentIndex });
                result[PDFNames.Mask] = mskarray;
            }

            // Each row packs two pixels per byte, rounded up; width 5 needs (5+1)/2 = 3 bytes.
            // With an odd width, the low nibble of the last byte is padding.
            int entryLength = (width + 1) / 2;
            PDFBlockStream imgDataStream = new PDFBlockStream();


            Rectangle rect = new Rectangle(0, 0, width, height); 
            System.Drawing.Imaging.BitmapData clonedBitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);

            int absstride = clonedBitmapData.Stride < 0 ? -clonedBitmapData.Stride : clonedBitmapData.Stride;

            byte[] imgdat = new byte[height * absstride];
            System.Runtime.InteropServices.Marshal.Copy(clonedBitmapData.Scan0, imgdat, 0, imgdat.Length);

            bitmap.UnlockBits(clonedBitmapData);
            for (int i = 0; i < height; i++)
            {

                // Only entryLength bytes per row are written, which drops the stride padding and
                // keeps the packed nibbles as they are.
                imgDataStream.Write(imgdat, i * absstride, entryLength);
            }

            result.InternalStream = ToolboxAttribute.DisposeRegistry(imgDataStream);

            return result;
        }

        /// <summary>
        /// Packs the 1-bit rows without stride padding and encodes them with CcittEncoder. In the
        /// PDF CCITTFaxDecode filter, K = -1 means pure two-dimensional (Group 4) coding, and
        /// Columns and Rows come from the bitmap size.
        /// </summary>
        [SecuritySafeCritical]
        private static PDFCosStream ConvertMonochromeBitmap(Bitmap bitmap)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;

            // Rows are packed eight pixels per byte, rounded up. Width 10 gives (10+7)/8 = 2
            // bytes, so a 10x3 image fills 6 bytes of targetData.
            int entryLength = (width + 7) / 8;

            byte[] targetData = new byte[entryLength * height];

            Rectangle rect = new Rectangle(0, 0, width, height); 
            System.Drawing.Imaging.BitmapData clonedBitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);


            int absstride = clonedBitmapData.Stride < 0 ? -clonedBitmapData.Stride : clonedBitmapData.Stride;

            byte[] imgdat = new byte[height * absstride];
            System.Runtime.InteropServices.Marshal.Copy(clonedBitmapData.Scan0, imgdat, 0, imgdat.Length);
   
            bitmap.UnlockBits(clonedBitmapData);

            for (int i = 0; i < height; i++)
            {
                // Each row moves from offset i*absstride in the locked copy to i*entryLength in
                // targetData. This removes the padding, so the encoder sees contiguous rows.
                System.Array.Copy(imgdat, i * absstride, targetData, i * entryLength, entryLength);
            }


            PDFCosStream result = new PDFCosStream();

            result[PDFNames.Subtype] = PDFNames.Image;
            result[PDFNames.Width] = new PDFCosNumber(width);
            result[PDFNames.Height] = new PDFCosNumber(height);
            result[PDFNames.BitsPerComponent] = new PDFCosNumber(1);
            PDFCosDictionary parms = new PDFCosDictionary();
            parms[PDFNames.Columns] = new PDFCosNumber(width);
            parms[PDFNames.Rows] = new PDFCosNumber(height);
            parms[PDFNames.K] = new PDFCosNumber(-1);
            // BlackIs1 is set only when palette entry 0 has a zero red component; the other
            // channels and entry 1 are not checked.
            if (bitmap.Palette.Entries[0].R == 0)
            {
                parms[PDFNames.BlackIs1] = new PDFCosBoolean(true);
            }

            // Decode [0 1] maps sample values straight onto gray levels.
            PDFCosArray decodeArray = new PDFCosArray(new double[] { 0.0, 1.0});
            result[PDFNames.Decode] = decodeArray;
            result[PDFNames.Filter] = PDFNames.CCITTFaxDecode;
            result[PDFNames.ColorSpace] = PDFNames.DeviceGray;
            result[PDFNames.DecodeParms] = parms;

            CcittEncoder encoder = new CcittEncoder(width, height, new MemoryStream(targetData));
            result.InternalStream = encoder.Encode();

            return result;
        }
        #endregion

    }
}
