/*
 * Converts System.Drawing bitmaps into PDF image streams and sets opacity on their soft masks.
 * DisablePackage can first select one frame of a multi-frame bitmap, then picks a converter by
 * pixel format: 32-bit formats become Flate-compressed DeviceRGB with an optional DeviceGray
 * SMask, 24-bit becomes JPEG under DCTDecode, 8- and 4-bit indexed become Indexed color spaces
 * over DeviceRGB, and 1-bit becomes CCITT-encoded gray. Each raw-pixel converter locks the bitmap,
 * copies the stride-padded rows into a managed array, unlocks, and keeps only the meaningful bytes
 * of each row. CleanVector works on an already built image stream and gives its SMask one uniform
 * opacity, creating the mask if it is missing.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Filters;
using System.Runtime.InteropServices;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class DeploymentSite
    {
        internal static void CleanVector(PDFCosStream lastTimer, double reasonCount)
        {
            // Image size comes from the stream's own dictionary, so the mask built below matches
            // the pixel grid of the image it is attached to.
            int width = lastTimer.RebuildContext(@"Width", 0);
            int height = lastTimer.RebuildContext(@"Height", 0);

            PDFCosStream smask = lastTimer[PDFNames.SMask] as PDFCosStream;
            if (smask == null)
            {
                // No mask yet: build a gray mask with one byte per pixel, every byte set to the
                // same opacity, for example 0.5 giving (byte)(128.0) = 128 and 1.0 giving 255.
                PDFBlockStream s = new PDFBlockStream();

                for (int i = 0; i < width * height; i++)
                    s.WriteByte((byte)(255 * reasonCount + 0.5));

                smask = new PDFCosStream();
                smask[PDFNames.Width] = new PDFCosNumber(width);
                smask[PDFNames.Height] = new PDFCosNumber(height);
                smask[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
                smask[PDFNames.Filter] = PDFNames.FlateDecode;
                smask[PDFNames.Subtype] = PDFNames.Image;
                smask[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                smask.InternalStream = Filter.ConnectForm(s);
                // Length is set from the compressed stream, not the raw width * height bytes.
                smask[PDFNames.Length] = new PDFCosNumber(smask.Stream.Length);
                lastTimer[PDFNames.SMask] = smask;
            }
            else
            {
                // Existing mask: the decoded bytes are walked one by one; each nonzero byte is
                // replaced by the new opacity value, and each zero byte is read past unchanged.
                PDFBlockStream s = smask.DecodedStream as PDFBlockStream;

                byte val = (byte)(255 * reasonCount + 0.5);

                for (int i = 0; i < s.Length; i++)
                {
                    if (s.Peek() != 0)
                    {
                        s.WriteByte(val);
                    }
                    else
                    {
                        s.ReadByte();
                    }
                }

                // The edited bytes are compressed again and Length is refreshed, because the new
                // compressed size can differ from the old one.
                smask.InternalStream = Filter.ConnectForm(s);
                smask[PDFNames.Length] = new PDFCosNumber(smask.Stream.Length);
            }
        }

        internal static PDFCosStream DisablePackage(Bitmap lastTimer)
        {
            // Same as the two-argument overload with frame 0, so no frame is selected and the
            // bitmap's current frame is converted.
            return DisablePackage(lastTimer, 0);
        }

        internal static PDFCosStream DisablePackage(Bitmap lastTimer, int reasonCount)
        {
            PDFCosStream cosImage = null;

            Guid[] dims = lastTimer.FrameDimensionsList;
            if (dims != null)
            {
                // Frame 0 skips selection. For any other index, the frame dimensions are tried in
                // order, and the frame is selected only in the first dimension that has more than
                // reasonCount frames. If none has, the current frame is kept.
                if (reasonCount != 0)
                {
                    System.Drawing.Imaging.FrameDimension fd = null;
                    for (int i = 0; i < dims.Length; i++)
                    {
                        fd = new System.Drawing.Imaging.FrameDimension(dims[i]);
                        int count = lastTimer.GetFrameCount(fd);
                        if (reasonCount < count)
                        {
                            int success = lastTimer.SelectActiveFrame(fd, reasonCount);
                            break;
                        }
                    }
                }
            }

            // Pixel formats not listed here leave cosImage null, so callers get null for
            // unsupported formats.
            switch (lastTimer.PixelFormat)
            {
                case PixelFormat.Format32bppRgb:
                case PixelFormat.Format32bppPArgb:
                case PixelFormat.Format32bppArgb:
                    cosImage = ReduceStore(lastTimer,
                        lastTimer.PixelFormat != PixelFormat.Format32bppRgb);
                    break;
                case PixelFormat.Format24bppRgb:
                    cosImage = ConnectBuilder(lastTimer);
                    break;
                case PixelFormat.Format8bppIndexed:
                    cosImage = ListBuilder(lastTimer);
                    break;
                case PixelFormat.Format4bppIndexed:
                    cosImage = QuoteAssistant(lastTimer);
                    break;
                case PixelFormat.Format1bppIndexed:
                    cosImage = PrintQueue(lastTimer);
                    break;
                default:
                    break;
            }

            return cosImage;
        }

        /// <summary>
        /// Encodes 24-bit RGB bitmaps as JPEG at quality 95. The JPEG bytes are already what
        /// DCTDecode expects, so they go into the stream unchanged instead of through
        /// Filter.ConnectForm.
        /// </summary>
        private static PDFCosStream ConnectBuilder(Bitmap lastTimer)
        {
            int width = lastTimer.Width;
            int height = lastTimer.Height;

            PDFCosStream image = new PDFCosStream();
            image[PDFNames.Width] = new PDFCosNumber(width);
            image[PDFNames.Height] = new PDFCosNumber(height);
            image[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            image[PDFNames.Subtype] = PDFNames.Image;
            image[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
            image[PDFNames.Filter] = PDFNames.DCTDecode;

            PDFBlockStream st = new PDFBlockStream();

            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageDecoders();
            ImageCodecInfo jpegEncoder = null;
            // Finds the codec whose format id is JPEG and passes it to Bitmap.Save as the encoder.
            foreach (ImageCodecInfo c in encoders)
            {
                if (c.FormatID == ImageFormat.Jpeg.Guid)
                {
                    jpegEncoder = c;
                    break;
                }
            }

            EncoderParameters vals = new EncoderParameters(1);
            EncoderParameter str = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 95L);
            vals.Param[0] = str;
            lastTimer.Save(st, jpegEncoder, vals);

            image.InternalStream = st;
            return image;
        }

        [System.Security.SecuritySafeCritical]
        internal static PDFCosStream FindConnection(Bitmap lastTimer)
        {
            int width = lastTimer.Width;
            int height = lastTimer.Height;

            PDFCosStream image = new PDFCosStream();
            image[PDFNames.Width] = new PDFCosNumber(width);
            image[PDFNames.Height] = new PDFCosNumber(height);
            image[PDFNames.BitsPerComponent] = new PDFCosNumber(8);

            // Builds an 8-bit DeviceGray image from an indexed bitmap with one byte per pixel.
            // Each palette index is replaced by the rounded mean of its color's R, G and B, for
            // example (255, 128, 0) gives 383 / 3 + 0.5 = 128.17, truncated to 128.
            PDFCosArray decode = new PDFCosArray(new double[] { 0, 1 });
            image[PDFNames.Decode] = decode;
            image[PDFNames.Filter] = PDFNames.FlateDecode;
            image[PDFNames.Subtype] = PDFNames.Image;
            image[PDFNames.ColorSpace] = PDFNames.DeviceGray;

            PDFBlockStream imageStream = new PDFBlockStream();

            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData data = lastTimer.LockBits(rect, ImageLockMode.ReadWrite, lastTimer.PixelFormat);

            // The absolute stride is used as the row pitch because GDI+ reports a negative stride
            // for bottom-up bitmaps.
            int stride = data.Stride < 0 ? -data.Stride : data.Stride;

            byte[] byteData = new byte[height * stride];
            Marshal.Copy(data.Scan0, byteData, 0, byteData.Length);
            // Pixels are copied out before unlocking, so the rest of the method works only on the
            // managed array.
            lastTimer.UnlockBits(data);

            for (int j = 0; j < height; j++)
            {
                // Rows are padded to the stride, so only width bytes per row are kept. For
                // example, with width 10 and stride 12, bytes 0-9, 12-21 and so on are written.
                imageStream.Write(byteData, j * stride, width);
            }

            // The stream is rewound so the loop below can peek at each palette index and overwrite
            // it in place with its gray value.
            imageStream.Position = 0;

            for (int l = 0; l < imageStream.Length; l++)
            {
                int val = imageStream.Peek();
                Color col = lastTimer.Palette.Entries[val];
                byte newCol = (byte)((col.R + col.G + col.B) / 3.0 + 0.5);
                imageStream.WriteByte(newCol);
            }

            image.InternalStream = Filter.ConnectForm(imageStream);

            return image;
        }

        [System.Security.SecuritySafeCritical]
        private static PDFCosStream ReduceStore(Bitmap lastTimer, bool reasonCount)
        {
            int width = lastTimer.Width;
            int height = lastTimer.Height;

            PDFCosStream image = new PDFCosStream();
            image[PDFNames.Width] = new PDFCosNumber(width);
            image[PDFNames.Height] = new PDFCosNumber(height);
            image[PDFNames.BitsPerComponent] = new PDFCosNumber(8);

            image[PDFNames.Subtype] = PDFNames.Image;
            image[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
            PDFBlockStream imageStream = new PDFBlockStream();
            PDFBlockStream alphaStream = new PDFBlockStream();

            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData data = lastTimer.LockBits(rect, ImageLockMode.ReadWrite, lastTimer.PixelFormat);

            int stride = data.Stride < 0 ? -data.Stride : data.Stride;

            byte[] byteData = new byte[height * stride];
            Marshal.Copy(data.Scan0, byteData, 0, byteData.Length);

            // GDI+ stores 32-bit pixels in memory as B, G, R, A. For pixel i the four bytes start
            // at offset + 4 * i, so R is at +2, G at +1, B at +0 and alpha at +3, and the order is
            // swapped to RGB for DeviceRGB.
            for (int j = 0; j < height; j++)
            {
                int offset = j * stride;
                for (int i = 0; i < width; i++)
                {
                    if (reasonCount)
                        alphaStream.WriteByte(byteData[offset + 4 * i + 3]);

                    imageStream.WriteByte(byteData[offset + 4 * i + 2]);
                    imageStream.WriteByte(byteData[offset + 4 * i + 1]);
                    imageStream.WriteByte(byteData[offset + 4 * i]);
                }
            }

            // The bitmap stays locked through the copy loop and is released only after all rows
            // have been read.
            lastTimer.UnlockBits(data);

            image[PDFNames.Filter] = PDFNames.FlateDecode;
            image.InternalStream = Filter.ConnectForm(imageStream);

            // The SMask is attached only if at least one alpha byte is below 255. A fully opaque
            // image gets no mask, and the scan stops at the first such byte.
            if (reasonCount)
            {
                bool contain = false;
                alphaStream.Position = 0;

                for (int i = 0; i < alphaStream.Length; i++)
                {
                    if (alphaStream.ReadByte() != 0xff)
                    {
                        contain = true;
                        break;
                    }
                }

                if (contain)
                {
                    PDFCosStream softmask = new PDFCosStream();
                    softmask[PDFNames.Width] = new PDFCosNumber(width);
                    softmask[PDFNames.Height] = new PDFCosNumber(height);
                    softmask[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
                    softmask[PDFNames.Filter] = PDFNames.FlateDecode;
                    softmask[PDFNames.Subtype] = PDFNames.Image;
                    softmask[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                    softmask.InternalStream = Filter.ConnectForm(alphaStream);
                    image[PDFNames.SMask] = softmask;
                }
            }

            return image;
        }

        [System.Security.SecuritySafeCritical]
        private static PDFCosStream ListBuilder(Bitmap lastTimer)
        {
            int transparencyBand = -1;

            PDFBlockStream index = new PDFBlockStream();
            for (int i = 0; i < lastTimer.Palette.Entries.Length; i++)
            {
                index.WriteByte(lastTimer.Palette.Entries[i].R);
                index.WriteByte(lastTimer.Palette.Entries[i].G);
                index.WriteByte(lastTimer.Palette.Entries[i].B);
                // Only the first palette entry with alpha 0 is recorded. It becomes a color-key
                // mask, and other transparent entries stay visible.
                if (lastTimer.Palette.Entries[i].A == 0)
                {
                    if (transparencyBand == -1)
                    {
                        transparencyBand = i;
                    }
                }
            }

            PDFCosStream lookup = new PDFCosStream();
            lookup.InternalStream = Filter.ConnectForm( index);
            lookup[PDFNames.Filter] = PDFNames.FlateDecode;

            PDFCosArray colorSpace = new PDFCosArray();
            colorSpace.Add(PDFNames.Indexed);
            colorSpace.Add(PDFNames.DeviceRGB);
            // Indexed needs the highest valid index, so a 256-entry palette gives 255.
            colorSpace.Add(new PDFCosNumber(lastTimer.Palette.Entries.Length - 1));
            colorSpace.Add(lookup);

            int width = lastTimer.Width;
            int height = lastTimer.Height;

            PDFCosStream image = new PDFCosStream();
            image[PDFNames.Width] = new PDFCosNumber(width);
            image[PDFNames.Height] = new PDFCosNumber(height);
            image[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            image[PDFNames.Filter] = PDFNames.FlateDecode;
            image[PDFNames.Subtype] = PDFNames.Image;
            image[PDFNames.ColorSpace] = colorSpace;

            if (transparencyBand != -1)
            {
                // A color-key Mask of [i i] hides every pixel whose index is exactly i.
                PDFCosArray mask = new PDFCosArray(
                    new double[] { transparencyBand,
                        transparencyBand});

                image[PDFNames.Mask] = mask;
            }

            PDFBlockStream imgdata = new PDFBlockStream();
            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData bd = lastTimer.LockBits(rect, ImageLockMode.ReadWrite, lastTimer.PixelFormat);

            int stride = bd.Stride < 0 ? -bd.Stride : bd.Stride;

            byte[] b = new byte[height * stride];
            Marshal.Copy(bd.Scan0, b, 0, b.Length);
            lastTimer.UnlockBits(bd);

            for (int j = 0; j < height; j++)
            {
                // Each pixel is one byte holding its palette index, so width bytes per row are
                // copied and the stride padding is dropped.
                imgdata.Write(b, j * stride, width);
            }

            image.InternalStream = Filter.ConnectForm(imgdata);
            return image;
        }

        [System.Security.SecuritySafeCritical]
        private static PDFCosStream QuoteAssistant(Bitmap lastTimer)
        {
            int transparencyBand = -1;

            PDFBlockStream index = new PDFBlockStream();
            for (int i = 0; i < lastTimer.Palette.Entries.Length; i++)
            {
                index.WriteByte(lastTimer.Palette.Entries[i].R);
                index.WriteByte(lastTimer.Palette.Entries[i].G);
                index.WriteByte(lastTimer.Palette.Entries[i].B);
                if (lastTimer.Palette.Entries[i].A == 0)
                {
                    if (transparencyBand == -1)
                    {
                        transparencyBand = i;
                    }
                }
            }

            PDFCosStream lookup = new PDFCosStream();
            lookup.InternalStream = index;

            PDFCosArray colorSpace = new PDFCosArray();
            colorSpace.Add(PDFNames.Indexed);
            colorSpace.Add(PDFNames.DeviceRGB);
            colorSpace.Add(new PDFCosNumber(lastTimer.Palette.Entries.Length - 1));
            colorSpace.Add(lookup);

            int width = lastTimer.Width;
            int height = lastTimer.Height;

            PDFCosStream image = new PDFCosStream();
            image[PDFNames.Width] = new PDFCosNumber(width);
            image[PDFNames.Height] = new PDFCosNumber(height);
            image[PDFNames.BitsPerComponent] = new PDFCosNumber(4);
            image[PDFNames.Filter] = PDFNames.FlateDecode;
            image[PDFNames.Subtype] = PDFNames.Image;
            image[PDFNames.ColorSpace] = colorSpace;

            if (transparencyBand != -1)
            {
                PDFCosArray mask = new PDFCosArray(
                    new double[] { transparencyBand,
                        transparencyBand});

                image[PDFNames.Mask] = mask;
            }

            // Two pixels share a byte, so a row needs (width + 1) / 2 bytes. For example, width 5
            // gives 3 bytes, and the low nibble of the last byte is padding.
            int paddedWidth = (width + 1) / 2;

            PDFBlockStream imgdata = new PDFBlockStream();
            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData bd = lastTimer.LockBits(rect, ImageLockMode.ReadWrite, lastTimer.PixelFormat);

            int stride = bd.Stride < 0 ? -bd.Stride : bd.Stride;

            byte[] b = new byte[height * stride];
            Marshal.Copy(bd.Scan0, b, 0, b.Length);
            lastTimer.UnlockBits(bd);

            for (int j = 0; j < height; j++)
            {
                imgdata.Write(b, j * stride, paddedWidth);
            }

            image.InternalStream = Filter.ConnectForm(imgdata);
            return image;
        }

        [System.Security.SecuritySafeCritical]
        private static PDFCosStream PrintQueue(Bitmap lastTimer)
        {
            int width = lastTimer.Width;
            int height = lastTimer.Height;
            // Bytes per packed row, rounded up to whole bytes: width 10 gives (10 + 7) / 8 = 2.
            int lineCount = (width + 7) / 8;

            byte[] bits = new byte[lineCount * height];

            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData data = lastTimer.LockBits(rect, ImageLockMode.ReadWrite, lastTimer.PixelFormat);

            int stride = data.Stride < 0 ? -data.Stride : data.Stride;

            byte[] byteData = new byte[height * stride];
            Marshal.Copy(data.Scan0, byteData, 0, byteData.Length);
            lastTimer.UnlockBits(data);

            for (int j = 0; j < height; j++)
            {
                // Copies each row into a tightly packed buffer without stride padding, so the
                // encoder sees exactly lineCount bytes per row.
                Array.Copy(byteData, j * stride, bits, j * lineCount, lineCount);
            }

            PDFCosStream image = new PDFCosStream();
            image[PDFNames.Subtype] = PDFNames.Image;
            image[PDFNames.Width] = new PDFCosNumber(width);
            image[PDFNames.Height] = new PDFCosNumber(height);
            image[PDFNames.BitsPerComponent] = new PDFCosNumber(1);

            PDFCosDictionary decodeParms = new PDFCosDictionary();
            decodeParms[PDFNames.Columns] = new PDFCosNumber(width);
            decodeParms[PDFNames.Rows] = new PDFCosNumber(height);
            // In the CCITTFaxDecode parameters, K = -1 selects pure two-dimensional (Group 4)
            // coding.
            decodeParms[PDFNames.K] = new PDFCosNumber(-1);

            // Only the red channel of palette entry 0 is checked. When it is 0, index 0 is taken
            // as black and BlackIs1 is set so that 1 bits decode as black.
            if (lastTimer.Palette.Entries[0].R == 0x00)
            {
                decodeParms[PDFNames.BlackIs1] = new PDFCosBoolean(true);
            }

            PDFCosArray decode = new PDFCosArray(new double[] { 0, 1 });
            image[PDFNames.Decode] = decode;

            image[PDFNames.Filter] = PDFNames.CCITTFaxDecode;
            image[PDFNames.ColorSpace] = PDFNames.DeviceGray;
            image[PDFNames.DecodeParms] = decodeParms;

            // The encoder is given the packed bits with the same width and height written into
            // DecodeParms, so the encoded data and its parameters describe the same grid.
            CcittEncoder ccitt = new CcittEncoder(width, height, new System.IO.MemoryStream(bits), true);
            image.InternalStream = ccitt.Encode();

            return image;
        }

    }
}
