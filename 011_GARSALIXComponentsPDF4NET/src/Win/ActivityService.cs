/*
 * Turns GDI+ bitmaps into PDF image streams and sets a constant opacity on an image's soft mask.
 * EnableReference can first select a frame of a multi-frame bitmap. It then picks a builder by
 * pixel format and returns null for any other format. Most builders lock the bits, copy them into
 * a managed array, unlock, and keep only the pixel bytes of each row before writing the image
 * dictionary entries. Alpha bytes become an SMask stream, and fully transparent palette entries
 * become a color-key Mask. IncreaseForm and RegisterPath stand apart: one rewrites or creates an
 * SMask on an existing stream, the other builds a grayscale image from an indexed bitmap's
 * palette.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Every member is static and uses only its arguments, so calls need no set order and share no
    /// state.
    /// </summary>
    internal class ActivityService
    {
        /// <summary>
        /// Gives the image stream cancelToken a uniform opacity firstWrapper, expected in 0..1,
        /// through its SMask entry. w and h come from two integer entries of the stream, each 0
        /// when absent; if either is 0 the new mask has no bytes.
        /// </summary>
        internal static void IncreaseForm(PDFCosStream cancelToken,double firstWrapper)
        {
            int w = cancelToken.CloneOptions(StubEventArgs.EnableReference(24831),0);
            int h = cancelToken.CloneOptions(StubEventArgs.EnableReference(24844),0);
            PDFCosStream sStream = cancelToken[PDFNames.SMask] as PDFCosStream;
            if (sStream == null)
            {
                PDFBlockStream sData = new PDFBlockStream();
                for (int i = 0; i < w * h; i++)
                {
                    // Opacity becomes a byte by rounding: 0.5 gives 127.5 + 0.5 = 128, and 1.0
                    // gives 255.
                    sData.WriteByte((byte)(firstWrapper*255 + 0.5));
                }
                sStream = new PDFCosStream();
                sStream[PDFNames.Width] = new PDFCosNumber(w);
                sStream[PDFNames.Height] = new PDFCosNumber(h);
                sStream[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
                sStream[PDFNames.Filter] = PDFNames.FlateDecode;
                sStream[PDFNames.Subtype] = PDFNames.Image;
                sStream[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                // The mask data is the result of OutlineEventArgs.ReduceWindow, paired with the
                // FlateDecode filter entry set above.
                sStream.InternalStream = OutlineEventArgs.ReduceWindow(sData);
                // Length is read after InternalStream is assigned, so it describes the stored data
                // rather than the raw w*h bytes.
                sStream[PDFNames.Length] = new PDFCosNumber(sStream.Stream.Length);
                cancelToken[PDFNames.SMask] = sStream;
                return;
            }
            else
            {
                // An existing mask is rewritten in place; the cast requires the decoded data to be
                // a PDFBlockStream.
                PDFBlockStream sData = sStream.DecodedStream as PDFBlockStream;
                byte color = (byte)(firstWrapper * 255 + 0.5);
                sData.Position = 0;
                for (int i = 0; i < sData.Length; i++)
                {
                    // Only nonzero mask bytes take the new value, so fully transparent pixels stay
                    // transparent. The else branch advances Position by one, so each pass moves
                    // exactly one byte.
                    if (sData.Peek() != 0)
                        sData.WriteByte(color);
                    else
                        sData.Position++;
                }
                sStream.InternalStream = OutlineEventArgs.ReduceWindow(sData);
                sStream[PDFNames.Length] = new PDFCosNumber(sStream.Stream.Length);
            }
        }

        /// <summary>
        /// Frame index 0 skips frame selection, so the bitmap's current frame is converted.
        /// </summary>
        internal static PDFCosStream EnableReference(Bitmap cancelToken)
        {
            return EnableReference(cancelToken, 0);
        }

        /// <summary>
        /// firstWrapper is a frame index. For a nonzero index, the first frame dimension whose
        /// count is greater than the index is selected, and the search stops. Example: a 3-frame
        /// bitmap with index 5 selects nothing and converts the current frame. Pixel formats not
        /// listed in the switch return null.
        /// </summary>
        internal static PDFCosStream EnableReference(Bitmap cancelToken, int firstWrapper)
        {
            PDFCosStream imageDict = null;
            Guid[] idList = cancelToken.FrameDimensionsList;
            FrameDimension dimension = null;
            if (idList != null)
            {
                if (firstWrapper != 0)
                {
                    for (int i = 0; i < idList.Length; i++)
                    {
                        dimension = new FrameDimension(idList[i]);
                        int totalFrames = cancelToken.GetFrameCount(dimension);
                        if (firstWrapper < totalFrames) // set only if idx falls in valid frame count
                        {
                            int index = cancelToken.SelectActiveFrame(dimension, firstWrapper);
                            break;
                        }
                    }
                }
            }
            switch (cancelToken.PixelFormat)
            {
                 case PixelFormat.Format32bppRgb:
                 case PixelFormat.Format32bppPArgb:
                 case PixelFormat.Format32bppArgb:
                    // The alpha flag is true for PArgb and Argb and false for 32bppRgb, whose
                    // fourth byte is not read as alpha.
                    imageDict = PrintDatabase(cancelToken, !(cancelToken.PixelFormat == PixelFormat.Format32bppRgb));
                    break;
                case PixelFormat.Format24bppRgb:
                    imageDict = UpdateLine(cancelToken);
                    break;
                case PixelFormat.Format8bppIndexed:
                    imageDict = SortIcon(cancelToken);
                    break;
                case PixelFormat.Format4bppIndexed:
                    imageDict = RebuildControl(cancelToken);
                    break;
                case PixelFormat.Format1bppIndexed:
                    imageDict = ReduceWindow(cancelToken);
                    break;
            }
            return imageDict;
        }

        /// <summary>
        /// Encodes a 24bpp bitmap as JPEG at quality 95 straight into the stream buffer. Because
        /// the filter is DCTDecode, the JPEG bytes are the image data, with no pixel copy or Flate
        /// step.
        /// </summary>
        private static PDFCosStream UpdateLine(Bitmap cancelToken)
        {
            int width = cancelToken.Width;
            int height = cancelToken.Height;

            PDFCosStream imageDict = new PDFCosStream();
            imageDict[PDFNames.Width] = new PDFCosNumber(width);
            imageDict[PDFNames.Height] = new PDFCosNumber(height);
            imageDict[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            imageDict[PDFNames.Subtype] = PDFNames.Image;
            imageDict[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
            imageDict[PDFNames.Filter] = PDFNames.DCTDecode;

            PDFBlockStream buffer = new PDFBlockStream();
                ImageCodecInfo[] all = ImageCodecInfo.GetImageDecoders();
                ImageCodecInfo jpegCodec = null;
                foreach (ImageCodecInfo info in all)
                {
                    // The codec is matched by its format GUID, not by name.
                    if (info.FormatID == ImageFormat.Jpeg.Guid)
                    {
                        jpegCodec = info;
                        break;
                    }
                }
                EncoderParameters parameters = new EncoderParameters(1);
                EncoderParameter parameter = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 95L);
                parameters.Param[0] = parameter;
                cancelToken.Save(buffer, jpegCodec, parameters);
            imageDict.InternalStream = buffer;
            return imageDict;
        }


        /// <summary>
        /// Builds an 8-bit gray image from a bitmap read as one palette index per byte. Each index
        /// is replaced by the rounded mean of its palette color.
        /// </summary>
        [SecuritySafeCritical]
        internal static PDFCosStream RegisterPath(Bitmap cancelToken)
        {
            int width = cancelToken.Width;
            int height = cancelToken.Height;

            PDFCosStream imageDict = new PDFCosStream();
            imageDict[PDFNames.Width] = new PDFCosNumber(width);
            imageDict[PDFNames.Height] = new PDFCosNumber(height);
            imageDict[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            imageDict[PDFNames.Decode] = new TemplateLayout(StubEventArgs.EnableReference(24859));
            imageDict[PDFNames.Filter] = PDFNames.FlateDecode;
            imageDict[PDFNames.Subtype] = PDFNames.Image;
            imageDict[PDFNames.ColorSpace] = PDFNames.DeviceGray;
            PDFBlockStream buffer = new PDFBlockStream();

            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData data = cancelToken.LockBits(rect, ImageLockMode.ReadWrite, cancelToken.PixelFormat);
            // Stride can be negative, so its absolute value serves as the byte length of a row for
            // copy sizes and row offsets.
            int stride = data.Stride < 0 ? -data.Stride : data.Stride;
            byte[] lineBuffer = new byte[height * stride];

            Marshal.Copy(data.Scan0, lineBuffer, 0, lineBuffer.Length);
            // Bits are released right after the copy; later steps read only lineBuffer and the
            // palette.
            cancelToken.UnlockBits(data);

            for (int i = 0; i < height; i++)
            {
                // Only the first width bytes of each row are kept, dropping the padding that
                // rounds stride up to a multiple of 4. Example: width 10 and stride 12 keep bytes
                // 0 to 9 and drop 10 and 11.
                buffer.Write(lineBuffer, i * stride, width);
            }
            buffer.Position = 0;
            // This second pass rewrites the buffer in place: each index c becomes (R+G+B)/3
            // rounded. Example: (10,20,31) gives 20.33 + 0.5, stored as 20.
            for (int i = 0; i < buffer.Length; i++)
            {
                int c = buffer.Peek();
                byte gray = (byte)((cancelToken.Palette.Entries[c].R + cancelToken.Palette.Entries[c].G + cancelToken.Palette.Entries[c].B) / 3.0 + 0.5);
                buffer.WriteByte(gray);
            }

            imageDict.InternalStream = OutlineEventArgs.ReduceWindow(buffer);
            return imageDict;
        }

        /// <summary>
        /// Handles 32bpp formats, which GDI+ stores as B,G,R,A bytes per pixel. Color is written in
        /// PDF order R,G,B. When firstWrapper is true, the alpha bytes are gathered in sBuffer at
        /// the same time.
        /// </summary>
        [SecuritySafeCritical]
        private static PDFCosStream PrintDatabase(Bitmap cancelToken, bool firstWrapper)
        {
            int width = cancelToken.Width;
            int height = cancelToken.Height;

            PDFCosStream imageDict = new PDFCosStream();
            imageDict[PDFNames.Width] = new PDFCosNumber(width);
            imageDict[PDFNames.Height] = new PDFCosNumber(height);
            imageDict[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            imageDict[PDFNames.Subtype] = PDFNames.Image;
            imageDict[PDFNames.ColorSpace] = PDFNames.DeviceRGB;

            PDFBlockStream buffer = new PDFBlockStream();
            PDFBlockStream sBuffer = new PDFBlockStream();
            Rectangle rect = new Rectangle(0, 0, width, height);

            BitmapData data = cancelToken.LockBits(rect, ImageLockMode.ReadWrite, cancelToken.PixelFormat);
            int stride = data.Stride < 0 ? -data.Stride : data.Stride;
            byte[] lineBuffer = new byte[height * stride];
            Marshal.Copy(data.Scan0, lineBuffer, 0, lineBuffer.Length);
            for (int i = 0; i < height; i++)
            {
                int offset = i * stride;
                for (int j = 0; j < width; j++)
                {
                    // Example: pixel j=2 of a row at offset 0 spans bytes 8 to 11, so alpha is
                    // byte 11 and R,G,B are bytes 10, 9 and 8.
                    if (firstWrapper)
                        sBuffer.WriteByte(lineBuffer[offset + 4 * j + 3]);
                    buffer.WriteByte(lineBuffer[offset + 4 * j + 2]);
                    buffer.WriteByte(lineBuffer[offset + 4 * j + 1]);
                    buffer.WriteByte(lineBuffer[offset + 4 * j]);
                }
            }
            cancelToken.UnlockBits(data);

            imageDict[PDFNames.Filter] = PDFNames.FlateDecode;
            imageDict.InternalStream = OutlineEventArgs.ReduceWindow(buffer);
            // A soft mask is added only when some alpha is not 255, so fully opaque bitmaps carry
            // no SMask. sBuffer is rewound first, because writing left it at its end.
            if (firstWrapper)
            {
                // check if there is something to mask
                bool needMask = false;
                sBuffer.Position = 0;
                for (int i = 0; i < sBuffer.Length; i++)
                {
                    int alpha = sBuffer.ReadByte();
                    if (alpha != 255)
                    {
                        needMask = true;
                        break;
                    }
                }

                if (needMask)
                {
                    PDFCosStream sStream = new PDFCosStream();
                    sStream[PDFNames.Width] = new PDFCosNumber(width);
                    sStream[PDFNames.Height] = new PDFCosNumber(height);
                    sStream[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
                    sStream[PDFNames.Filter] = PDFNames.FlateDecode;
                    sStream[PDFNames.Subtype] = PDFNames.Image;
                    sStream[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                    sStream.InternalStream = OutlineEventArgs.ReduceWindow(sBuffer);
                    imageDict[PDFNames.SMask] = sStream;
                }
            }

            return imageDict;
        }
        /// <summary>
        /// Converts an 8bpp indexed bitmap into an Indexed DeviceRGB image. The first palette entry
        /// with alpha 0 becomes a color key, and partly transparent entries are treated as opaque.
        /// </summary>
        [SecuritySafeCritical]
        private static PDFCosStream SortIcon(Bitmap cancelToken)
        {
            int transparentColorIndex = -1;
            PDFBlockStream palette = new PDFBlockStream();
            PDFCosStream paletteStream;

            for (int i = 0; i < cancelToken.Palette.Entries.Length; i++)
            {
                palette.WriteByte(cancelToken.Palette.Entries[i].R);
                palette.WriteByte(cancelToken.Palette.Entries[i].G);
                palette.WriteByte(cancelToken.Palette.Entries[i].B);
                if (cancelToken.Palette.Entries[i].A == 0 && transparentColorIndex == -1)
                    transparentColorIndex = i;
            }
            // Pads the lookup table to 256 RGB triplets to match the highest index of 255.
            // Example: a 16-entry palette writes 48 bytes, and this loop adds 720 zeros to reach
            // 768.
            for (int i = cancelToken.Palette.Entries.Length * 3; i < 256 * 3; i++)
                palette.WriteByte(0);
            paletteStream = new PDFCosStream();
            paletteStream.InternalStream = OutlineEventArgs.ReduceWindow(palette);
            paletteStream[PDFNames.Filter] = PDFNames.FlateDecode;
            PDFCosArray colorSpace = new PDFCosArray();
            colorSpace.Add(PDFNames.Indexed);
            colorSpace.Add(PDFNames.DeviceRGB);
            colorSpace.Add(new PDFCosNumber(255));
            colorSpace.Add(paletteStream);

            int width = cancelToken.Width;
            int height = cancelToken.Height;

            PDFCosStream imageDict = new PDFCosStream();
            imageDict[PDFNames.Width] = new PDFCosNumber(width);
            imageDict[PDFNames.Height] = new PDFCosNumber(height);
            imageDict[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            imageDict[PDFNames.Filter] = PDFNames.FlateDecode;
            imageDict[PDFNames.Subtype] = PDFNames.Image;
            imageDict[PDFNames.ColorSpace] = colorSpace;

            if (transparentColorIndex != -1)
            {
                // A Mask range whose low and high values are both the transparent index masks
                // exactly the pixels that use that index.
                PDFCosArray mask = new PDFCosArray(new double[] { transparentColorIndex, transparentColorIndex });
                imageDict[PDFNames.Mask] = mask;
            }
            PDFBlockStream buffer = new PDFBlockStream();

            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData data = cancelToken.LockBits(rect, ImageLockMode.ReadWrite, cancelToken.PixelFormat);
            int stride = data.Stride < 0 ? -data.Stride : data.Stride;
            byte[] lineBuffer = new byte[height * stride];
            Marshal.Copy(data.Scan0, lineBuffer, 0, lineBuffer.Length);
            cancelToken.UnlockBits(data);
            for (int i = 0; i < height; i++)
            {
                // One byte per pixel, so width bytes per row hold the whole row without stride
                // padding.
                buffer.Write(lineBuffer, i * stride, width);
            }

            imageDict.InternalStream = OutlineEventArgs.ReduceWindow(buffer);
            return imageDict;
        }

        /// <summary>
        /// Converts a 4bpp indexed bitmap with two pixels per byte, high nibble first, into a 4-bit
        /// Indexed image with highest index 15. The transparent entry is found as in SortIcon.
        /// </summary>
        [SecuritySafeCritical]
        private static PDFCosStream RebuildControl(Bitmap cancelToken)
        {
            int transparentColorIndex = -1;
            
            PDFBlockStream palette = new PDFBlockStream();
            for (int i = 0; i < cancelToken.Palette.Entries.Length; i++)
            {
                palette.WriteByte(cancelToken.Palette.Entries[i].R);
                palette.WriteByte(cancelToken.Palette.Entries[i].G);
                palette.WriteByte(cancelToken.Palette.Entries[i].B);
                if (cancelToken.Palette.Entries[i].A == 0)
                {
                    if (transparentColorIndex == -1)
                        transparentColorIndex = i;
                }
            }
            PDFCosStream paletteStream = new PDFCosStream();
            // Palette bytes are stored as written, with no Filter entry on this stream.
            paletteStream.InternalStream = palette;
            PDFCosArray colorSpace = new PDFCosArray();
            colorSpace.Add(PDFNames.Indexed);
            colorSpace.Add(PDFNames.DeviceRGB);
            colorSpace.Add(new PDFCosNumber(15));
            colorSpace.Add(paletteStream);

            int width = cancelToken.Width;
            int height = cancelToken.Height;

            PDFCosStream imageDict = new PDFCosStream();
            imageDict[PDFNames.Width] = new PDFCosNumber(width);
            imageDict[PDFNames.Height] = new PDFCosNumber(height);
            imageDict[PDFNames.BitsPerComponent] = new PDFCosNumber(4);
            imageDict[PDFNames.Filter] = PDFNames.FlateDecode;
            imageDict[PDFNames.Subtype] = PDFNames.Image;
            imageDict[PDFNames.ColorSpace] = colorSpace;
            if (transparentColorIndex != -1)
            {
                PDFCosArray mask = new PDFCosArray(new double[] { transparentColorIndex, transparentColorIndex });
                imageDict[PDFNames.Mask] = mask;
            }
            // Rows of 4-bit samples start on a byte boundary. Example: width 5 gives (5+1)/2 = 3
            // bytes, and the low nibble of the last byte is padding.
            int stride = (width + 1) / 2;
            PDFBlockStream buffer = new PDFBlockStream();

            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData data = cancelToken.LockBits(rect, ImageLockMode.ReadWrite, cancelToken.PixelFormat);
            int srcStride = data.Stride < 0 ? -data.Stride : data.Stride;
            byte[] lineBuffer = new byte[height * srcStride];

            Marshal.Copy(data.Scan0, lineBuffer, 0, lineBuffer.Length);
            cancelToken.UnlockBits(data);
            for (int i = 0; i < height; i++)
            {
                buffer.Write(lineBuffer, i * srcStride, stride);
            }

            imageDict.InternalStream = OutlineEventArgs.ReduceWindow(buffer);

            return imageDict;
        }

        /// <summary>
        /// Converts a 1bpp bitmap to CCITT data. K = -1 selects pure two-dimensional Group 4
        /// coding.
        /// </summary>
        [SecuritySafeCritical]
        private static PDFCosStream ReduceWindow(Bitmap cancelToken)
        {
            int width = cancelToken.Width;
            int height = cancelToken.Height;
            // Example: width 10 needs (10+7)/8 = 2 bytes per row, and the last 6 bits are padding.
            int stride = (width + 7) / 8;

            byte[] data = new byte[stride * height];
            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData bData = cancelToken.LockBits(rect, ImageLockMode.ReadWrite, cancelToken.PixelFormat);
            int srcStride = bData.Stride < 0 ? -bData.Stride : bData.Stride;
            byte[] lineBuffer = new byte[height * srcStride];

            Marshal.Copy(bData.Scan0, lineBuffer, 0, lineBuffer.Length);
            cancelToken.UnlockBits(bData);

            for (int row = 0; row < height; row++)
            {
                // Rows are packed tightly into data, without the source stride, because the
                // encoder is given only width and height.
                Array.Copy(lineBuffer, row * srcStride, data, row * stride, stride);
            }
            PDFCosStream imageDict = new PDFCosStream();
            imageDict[PDFNames.Subtype] = PDFNames.Image;
            imageDict[PDFNames.Width] = new PDFCosNumber(width);
            imageDict[PDFNames.Height] = new PDFCosNumber(height);
            imageDict[PDFNames.BitsPerComponent] = new PDFCosNumber(1);

            PDFCosDictionary parms = new PDFCosDictionary();
            parms[PDFNames.Columns] = new PDFCosNumber(width);
            parms[PDFNames.Rows] = new PDFCosNumber(height);
            parms[PDFNames.K] = new PDFCosNumber(-1);
            // BlackIs1 depends only on the red value of palette entry 0. When that value is 0 the
            // flag is set; otherwise the decoder default of false applies.
            if (cancelToken.Palette.Entries[0].R == 0)
            {
                parms[PDFNames.BlackIs1] = new PDFCosBoolean(true);
            }
            PDFCosArray decode = new PDFCosArray(new double[] { 0, 1 });

            imageDict[PDFNames.Decode] = decode;
            imageDict[PDFNames.Filter] = PDFNames.CCITTFaxDecode;
            imageDict[PDFNames.ColorSpace] = PDFNames.DeviceGray;
            imageDict[PDFNames.DecodeParms] = parms;

            // The encoder reads the packed rows from a MemoryStream. Its output becomes the stream
            // data directly, with no Flate step.
            CcittEncoder encoder = new CcittEncoder(width, height, new MemoryStream(data));
            imageDict.InternalStream = encoder.Encode();
            return imageDict;
        }
    }
}
