/*
 * Converts GDI+ bitmaps into PDF image stream objects, picking the encoding from the pixel format.
 * 32-bit images become packed RGB with an optional soft mask, 24-bit images are re-encoded as
 * JPEG, 8-bit and 4-bit indexed images keep their palette as an Indexed color space, and 1-bit
 * images are CCITT encoded. UnregisterPartition(Bitmap, int) selects the frame and hands the
 * bitmap to one of the private builders. Each builder locks the bitmap, copies its raw rows out by
 * stride and unlocks it, then packs the bytes and sets the matching dictionary entries.
 * SaveBookmark applies a constant opacity to an existing image stream's soft mask, and
 * ExtractDevice turns an indexed bitmap into a gray image by averaging each pixel's palette color.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Security;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;

namespace GARSALIX.Components.PDF4NET.Win
{
    class DiskFactory
    {
        /// <summary>
        /// Applies one opacity to a whole image stream by creating or rewriting its SMask. Opacity
        /// is expected in 0..1 and is mapped to a gray byte with rounding, so 0.5 gives
        /// (byte)(127.5 + 0.5) = 128 and 1.0 gives 255.
        /// </summary>
        internal static void SaveBookmark( PDFCosStream imageStream, double opacity )
        {
            // Both dimensions are read from the image dictionary with 0 as the fallback, and a
            // newly built mask gets Width*Height bytes, so a zero in either one gives an empty
            // mask.
            int Width = imageStream.DisconnectView( BookmarkSet.UnregisterPartition(24883), 0 );
            int Height = imageStream.DisconnectView( BookmarkSet.UnregisterPartition(24896), 0 );

            PDFCosStream MaskStream = imageStream[PDFNames.SMask]
                as PDFCosStream;

            if (MaskStream == null)
            {
                // With no mask present, a gray mask is built with one byte per pixel, all set to
                // the same opacity value; a 4x3 image gets 12 bytes.
                PDFBlockStream MaskData = new PDFBlockStream();
                for (int i = 0; i < Width * Height; i++)
                {
                    MaskData.WriteByte((byte)(255.0 * opacity + 0.5));
                }
                MaskStream = new PDFCosStream();
                MaskStream[PDFNames.Width] = new PDFCosNumber(Width);
                MaskStream[PDFNames.Height] = new PDFCosNumber(Height);
                MaskStream[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
                MaskStream[PDFNames.Filter] = PDFNames.FlateDecode;
                MaskStream[PDFNames.Subtype] = PDFNames.Image;
                MaskStream[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                MaskStream.InternalStream = AspectLayout.SearchPage(MaskData);
                // Length is read from the stream assigned on the line before, so it must come
                // after InternalStream is set.
                MaskStream[PDFNames.Length] = new PDFCosNumber(MaskStream.Stream.Length);

                imageStream[PDFNames.SMask] = MaskStream;
            }
            else
            {
                // For an existing mask, each nonzero byte is overwritten in place with the opacity
                // value and zero bytes are stepped over. Fully transparent pixels therefore stay
                // transparent, and every other pixel gets the same alpha.
                PDFBlockStream MaskData = MaskStream.DecodedStream as PDFBlockStream;
                byte minVal = (byte)(255.0 * opacity + 0.5);
                for (int i = 0; i < MaskData.Length; i++)
                {
                    // Either branch moves forward by one byte, through Stream's WriteByte or
                    // ReadByte, so the loop walks the mask byte by byte over its full length.
                    if (MaskData.Peek() != 0)
                    {
                        MaskData.WriteByte(minVal);
                    }
                    else
                    {
                        MaskData.ReadByte();
                    }
                }

                MaskStream.InternalStream = AspectLayout.SearchPage(MaskData);
                MaskStream[PDFNames.Length] = new PDFCosNumber(MaskStream.Stream.Length);
            }
        }

        /// <summary>
        /// Converts frame 0, which needs no frame selection.
        /// </summary>
        internal static PDFCosStream UnregisterPartition(Bitmap bitmap)
        {
            return UnregisterPartition(bitmap, 0);
        }

        /// <summary>
        /// Returns null for any pixel format other than the five handled in the switch, for example
        /// 16-bit or 48-bit formats.
        /// </summary>
        internal static PDFCosStream UnregisterPartition(Bitmap bitmap, int frameIndex)
        {
            PDFCosStream result = null;
            Guid[] dimensionIds = bitmap.FrameDimensionsList;
            FrameDimension dimension = null;
            if (dimensionIds != null)
            {
                // Frame 0 is already active, so a frame is selected only for other indexes. The
                // first dimension with more than frameIndex frames is used, and if none qualifies,
                // the current frame is converted.
                if (frameIndex != 0)
                {
                    for (int i = 0; i < dimensionIds.Length; i++)
                    {
                        dimension = new FrameDimension(dimensionIds[i]);
                        int frameCount = bitmap.GetFrameCount(dimension);

                        if (frameIndex < frameCount)
                        {
                            int output = bitmap.SelectActiveFrame(dimension, frameIndex);
                            break;
                        }
                    }
                }
            }

            // Format32bppRgb has no meaningful fourth byte, so only the two ARGB formats ask
            // ShowPage to collect an alpha channel.
            switch (bitmap.PixelFormat)
            {
                case PixelFormat.Format32bppRgb:
                case PixelFormat.Format32bppPArgb:
                case PixelFormat.Format32bppArgb:
                    result = ShowPage(bitmap, bitmap.PixelFormat != PixelFormat.Format32bppRgb);
                    break;

                case PixelFormat.Format24bppRgb:
                    result = CleanServer(bitmap);
                    break;

                case PixelFormat.Format8bppIndexed:
                    result = RebuildSymbol(bitmap);
                    break;

                case PixelFormat.Format4bppIndexed:
                    result = EnablePartition(bitmap);
                    break;

                case PixelFormat.Format1bppIndexed:
                    result = TestTreeNode(bitmap);
                    break;
            }
            

            return result;
        }

        /// <summary>
        /// Re-encodes a 24-bit bitmap as JPEG at quality 95 and stores those bytes directly under
        /// DCTDecode, without the extra stream step the other builders apply.
        /// </summary>
        private static PDFCosStream CleanServer(Bitmap bitmap)
        {
            int Width = bitmap.Width;
            int Height = bitmap.Height;

            //create the xobject
            PDFCosStream output = new PDFCosStream();
            output[PDFNames.Width] = new PDFCosNumber(Width);
            output[PDFNames.Height] = new PDFCosNumber(Height);
            output[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            output[PDFNames.Subtype] = PDFNames.Image;
            output[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
            output[PDFNames.Filter] = PDFNames.DCTDecode;

            PDFBlockStream stream_color = new PDFBlockStream();

            // The JPEG codec entry is matched by its format GUID and then passed to Bitmap.Save
            // together with the quality setting.
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();
            ImageCodecInfo decodeCoder = null;
            foreach (ImageCodecInfo imageCodec in codecs)
            {
                if (imageCodec.FormatID.Equals(ImageFormat.Jpeg.Guid))
                {
                    decodeCoder = imageCodec;
                    break;
                }
            }

            EncoderParameters encoderParameters = new EncoderParameters(1);
            // Quality is the only encoder parameter, on the 0 to 100 scale.
            EncoderParameter parameter = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 95L);
            encoderParameters.Param[0] = parameter;

            bitmap.Save(stream_color, decodeCoder, encoderParameters);
            output.InternalStream = stream_color;

            return output;
        }

        /// <summary>
        /// Builds an 8-bit DeviceGray image from an indexed bitmap by replacing each pixel's
        /// palette index with the rounded mean of that entry's R, G and B. For example, entry (255,
        /// 0, 0) gives 255/3.0 + 0.5 = 85.5, which is stored as 85.
        /// </summary>
        [SecuritySafeCritical]
        internal static PDFCosStream ExtractDevice( Bitmap bitmap )
        {
            int Width = bitmap.Width;
            int Height = bitmap.Height;

            PDFCosStream output = new PDFCosStream();
            output[PDFNames.Width] = new PDFCosNumber( Width );
            output[PDFNames.Height] = new PDFCosNumber( Height );
            output[PDFNames.BitsPerComponent] = new PDFCosNumber( 8 );
            output[PDFNames.Decode] = new ConditionSerializer( BookmarkSet.UnregisterPartition(24911) );
            output[PDFNames.Filter] = PDFNames.FlateDecode;
            output[PDFNames.Subtype] = PDFNames.Image;
            output[PDFNames.ColorSpace] = PDFNames.DeviceGray;


            PDFBlockStream stream_output = new PDFBlockStream();

            Rectangle bitmap_location = new Rectangle( 0, 0, Width, Height );
            BitmapData bitmap_data_temp = bitmap.LockBits(bitmap_location, ImageLockMode.ReadWrite, bitmap.PixelFormat);
            // Only the length of a row matters here, so a negative stride is made positive; row i
            // then starts at i*stride in the copied buffer.
            int stride = bitmap_data_temp.Stride< 0 ? -bitmap_data_temp.Stride : bitmap_data_temp.Stride;
            byte[] buffer = new byte[Height*stride];
            System.Runtime.InteropServices.Marshal.Copy (bitmap_data_temp.Scan0, buffer, 0, buffer.Length);
            bitmap.UnlockBits(bitmap_data_temp);
            // Copies Width bytes per row and drops the padding up to the stride, which relies on
            // one byte per pixel as in 8-bit indexed data.
            for (int i = 0; i < Height; i++) {
                stream_output.Write(buffer, i*stride, Width);
            }
            // Second pass after rewinding: Peek fetches each palette index and WriteByte replaces
            // it with its gray value, moving to the next byte.
            stream_output.Position = 0;
            for (int i = 0; i < stream_output.Length; i++)
            {
                int clr_index = stream_output.Peek();
                byte clr = (byte)((bitmap.Palette.Entries[clr_index].R + bitmap.Palette.Entries[clr_index].G + bitmap.Palette.Entries[clr_index].B) / 3.0 + 0.5);
                stream_output.WriteByte(clr);
            }


            // The dictionary already names FlateDecode, so the content stored is the stream
            // AspectLayout.SearchPage returns for the gray bytes.
            output.InternalStream = AspectLayout.SearchPage(stream_output);

            return output;
        }

        /// <summary>
        /// Splits 32-bit pixels into a packed RGB stream and, for alpha formats, a separate alpha
        /// stream. GDI+ lays each pixel out as B, G, R, A in memory, so the bytes are written back
        /// as R, G, B. For column 2 of row r, bytes r*stride+8 to r*stride+11 hold B, G, R and A.
        /// </summary>
        [SecuritySafeCritical]
        private static PDFCosStream ShowPage(Bitmap bitmap, bool hasAlphaChannel)
        {
            int Width = bitmap.Width;
            int Height = bitmap.Height;

            PDFCosStream output = new PDFCosStream();
            output[PDFNames.Width] = new PDFCosNumber(Width);
            output[PDFNames.Height] = new PDFCosNumber(Height);
            output[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            output[PDFNames.Subtype] = PDFNames.Image;
            output[PDFNames.ColorSpace] = PDFNames.DeviceRGB;

            PDFBlockStream stream_color = new PDFBlockStream();
            PDFBlockStream stream_alpha = new PDFBlockStream();

            

            Rectangle bitmap_location = new Rectangle( 0, 0, Width, Height );
            BitmapData bitmap_data_temp = bitmap.LockBits(bitmap_location, ImageLockMode.ReadWrite, bitmap.PixelFormat);
            int stride = bitmap_data_temp.Stride< 0 ? -bitmap_data_temp.Stride : bitmap_data_temp.Stride;
            byte[] buffer = new byte[Height * stride];
            System.Runtime.InteropServices.Marshal.Copy(bitmap_data_temp.Scan0, buffer, 0, buffer.Length);
            for (int row = 0; row < Height; row++)
            {
                int curPos = row * stride;
                for (int col = 0; col < Width; col++)
                {
                    // Alpha bytes are collected only when requested, so for Format32bppRgb the
                    // fourth byte of each pixel is ignored.
                    if (hasAlphaChannel)
                    {
                        stream_alpha.WriteByte(buffer[curPos + 4 * col + 3]);
                    }
                    stream_color.WriteByte(buffer[curPos + 4 * col + 2]);
                    stream_color.WriteByte(buffer[curPos + 4 * col + 1]);
                    stream_color.WriteByte(buffer[curPos + 4 * col + 0]);
                }
            }
            bitmap.UnlockBits(bitmap_data_temp);


            output[PDFNames.Filter] = PDFNames.FlateDecode;
            output.InternalStream = AspectLayout.SearchPage(stream_color);
                
            // An SMask is attached only if some alpha byte differs from 255; an ARGB image whose
            // pixels are all opaque gets none.
            if (hasAlphaChannel)
            {
                bool hasAlpha = false;
                // The alpha stream is left at its end after writing, so it is rewound before the
                // scan reads from the first byte.
                stream_alpha.Position = 0;
                for (int i = 0; i < stream_alpha.Length; i++)
                {
                    if (stream_alpha.ReadByte() != 255)
                    {
                        hasAlpha = true;
                        break;
                    }
                }

                if (hasAlpha)
                {
                    PDFCosStream SMaskXObject = new PDFCosStream();
                    SMaskXObject[PDFNames.Width] = new PDFCosNumber(Width);
                    SMaskXObject[PDFNames.Height] = new PDFCosNumber(Height);
                    SMaskXObject[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
                    SMaskXObject[PDFNames.Filter] = PDFNames.FlateDecode;
                    SMaskXObject[PDFNames.Subtype] = PDFNames.Image;
                    SMaskXObject[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                    SMaskXObject.InternalStream = AspectLayout.SearchPage(stream_alpha);

                    output[PDFNames.SMask] = SMaskXObject;
                }
            }


            return output;
        }

        /// <summary>
        /// Keeps an 8-bit indexed bitmap as an Indexed color space over DeviceRGB. The palette
        /// becomes a stream of R, G, B triples, and the pixel bytes are copied unchanged as indexes
        /// into it.
        /// </summary>
        [SecuritySafeCritical]
        private static PDFCosStream RebuildSymbol( Bitmap bitmap )
        {
            int transparencyIndx = -1;

            //create the color palette
            PDFBlockStream stream_clr_plate = new PDFBlockStream();
            for (int i = 0; i < bitmap.Palette.Entries.Length; i++)
            {
                stream_clr_plate.WriteByte(bitmap.Palette.Entries[i].R);
                stream_clr_plate.WriteByte(bitmap.Palette.Entries[i].G);
                stream_clr_plate.WriteByte(bitmap.Palette.Entries[i].B);
                // The first palette entry with alpha 0 becomes the color-key mask, and later fully
                // transparent entries are not masked.
                if (bitmap.Palette.Entries[i].A == 0)
                {
                    if (transparencyIndx == -1)
                    {
                        transparencyIndx = i;
                    }
                }
            }
            PDFCosStream clr_palate = new PDFCosStream();
            clr_palate.InternalStream = AspectLayout.SearchPage(stream_clr_plate);
            clr_palate[PDFNames.Filter] = PDFNames.FlateDecode;

            //index color space
            PDFCosArray colorSpaceObj = new PDFCosArray();
            colorSpaceObj.Add(PDFNames.Indexed);
            colorSpaceObj.Add(PDFNames.DeviceRGB);
            // The highest index is written as 255, the largest value an 8-bit index can take.
            colorSpaceObj.Add(new PDFCosNumber(255));
            colorSpaceObj.Add(clr_palate);

            //bitmap information
            int Width = bitmap.Width;
            int Height = bitmap.Height;

            PDFCosStream output = new PDFCosStream();
            output[PDFNames.Width] = new PDFCosNumber(Width);
            output[PDFNames.Height] = new PDFCosNumber(Height);
            output[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            output[PDFNames.Filter] = PDFNames.FlateDecode;
            output[PDFNames.Subtype] = PDFNames.Image;
            output[PDFNames.ColorSpace] = colorSpaceObj;

            if (transparencyIndx != -1)
            {
                // A Mask array [i, i] hides exactly the pixels whose index equals i; for example,
                // entry 3 gives [3, 3].
                PDFCosArray TransparencyIndxObj = new PDFCosArray(new double[] { transparencyIndx, transparencyIndx });
                output[PDFNames.Mask] = TransparencyIndxObj;
            }

            
            PDFBlockStream stream_color = new PDFBlockStream();

            //obtain the pixel data
            Rectangle bitmap_location = new Rectangle(0, 0, Width, Height);
            BitmapData bitmap_data_temp = bitmap.LockBits(bitmap_location, ImageLockMode.ReadWrite, bitmap.PixelFormat);
            int stride = bitmap_data_temp.Stride < 0 ? -bitmap_data_temp.Stride : bitmap_data_temp.Stride;
            byte[] buffer = new byte[Height * stride];
            System.Runtime.InteropServices.Marshal.Copy(bitmap_data_temp.Scan0, buffer, 0, buffer.Length);
            bitmap.UnlockBits(bitmap_data_temp);
            // Width bytes per row, since each pixel is one index byte.
            for (int i = 0; i < Height; i++)
            {
                stream_color.Write(buffer, i * stride, Width);
            }


            output.InternalStream = AspectLayout.SearchPage(stream_color);

            return output;
        }

        /// <summary>
        /// Handles 4-bit indexed bitmaps the same way as RebuildSymbol, but with BitsPerComponent 4
        /// and a highest index of 15. The palette stream is stored as is, with no Filter entry.
        /// </summary>
        [SecuritySafeCritical]
        private static PDFCosStream EnablePartition( Bitmap bitmap )
        {
            int transparencyIndx = -1;

            //create the color palette
            PDFBlockStream stream_clr_plate = new PDFBlockStream();
            for (int i = 0; i < bitmap.Palette.Entries.Length; i++)
            {
                stream_clr_plate.WriteByte(bitmap.Palette.Entries[i].R);
                stream_clr_plate.WriteByte(bitmap.Palette.Entries[i].G);
                stream_clr_plate.WriteByte(bitmap.Palette.Entries[i].B);
                if (bitmap.Palette.Entries[i].A == 0)
                {
                    if (transparencyIndx == -1)
                    {
                        transparencyIndx = i;
                    }
                }
            }
            PDFCosStream clr_palate = new PDFCosStream();
            clr_palate.InternalStream = stream_clr_plate;

            //index color space
            PDFCosArray colorSpaceObj = new PDFCosArray();
            colorSpaceObj.Add(PDFNames.Indexed);
            colorSpaceObj.Add(PDFNames.DeviceRGB);
            colorSpaceObj.Add(new PDFCosNumber(15));
            colorSpaceObj.Add(clr_palate);

            //bitmap information
            int Width = bitmap.Width;
            int Height = bitmap.Height;

            PDFCosStream output = new PDFCosStream();
            output[PDFNames.Width] = new PDFCosNumber(Width);
            output[PDFNames.Height] = new PDFCosNumber(Height);
            output[PDFNames.BitsPerComponent] = new PDFCosNumber(4);
            output[PDFNames.Filter] = PDFNames.FlateDecode;
            output[PDFNames.Subtype] = PDFNames.Image;
            output[PDFNames.ColorSpace] = colorSpaceObj;

            if (transparencyIndx != -1)
            {
                PDFCosArray TransparencyIndxObj = new PDFCosArray(new double[] { transparencyIndx, transparencyIndx });
                output[PDFNames.Mask] = TransparencyIndxObj;
            }

            // Bytes per row with two pixels per byte, rounded up: a width of 5 needs (5+1)/2 = 3
            // bytes, with the last byte only half used.
            int actualWidth = (Width + 1) / 2;
            PDFBlockStream stream_color = new PDFBlockStream();

            //obtain the pixel data

            Rectangle bitmap_location = new Rectangle(0, 0, Width, Height);
            BitmapData bitmap_data_temp = bitmap.LockBits(bitmap_location, ImageLockMode.ReadWrite, bitmap.PixelFormat);
            int stride = bitmap_data_temp.Stride < 0 ? -bitmap_data_temp.Stride : bitmap_data_temp.Stride;
            byte[] buffer = new byte[Height * stride];
            System.Runtime.InteropServices.Marshal.Copy(bitmap_data_temp.Scan0, buffer, 0, buffer.Length);
            bitmap.UnlockBits(bitmap_data_temp);
            for (int i = 0; i < Height; i++)
            {
                stream_color.Write(buffer, i * stride, actualWidth);
            }
            output.InternalStream = AspectLayout.SearchPage(stream_color);

            return output;
        }

        /// <summary>
        /// Encodes a 1-bit bitmap with the CCITT fax encoder using K = -1, the pure two-dimensional
        /// scheme, after repacking the rows to their tight byte width.
        /// </summary>
        [SecuritySafeCritical]
        private static PDFCosStream TestTreeNode( Bitmap bitmap )
        {
            //bitmap information
            int Width = bitmap.Width;
            int Height = bitmap.Height;

            // Eight pixels per byte, rounded up: a width of 10 needs (10+7)/8 = 2 bytes per row.
            // The padding up to the stride is dropped so the rows sit back to back in buffer.
            int actualWidth = (Width + 7) / 8;
            byte[] buffer = new byte[actualWidth * Height];

            Rectangle bitmap_location = new Rectangle( 0, 0, Width, Height );
            BitmapData bitmap_data_temp = bitmap.LockBits(bitmap_location, ImageLockMode.ReadWrite, bitmap.PixelFormat);
            int stride = bitmap_data_temp.Stride < 0 ? -bitmap_data_temp.Stride : bitmap_data_temp.Stride;
            byte[] buffer_local = new byte[Height * stride];
            System.Runtime.InteropServices.Marshal.Copy(bitmap_data_temp.Scan0, buffer_local, 0, buffer_local.Length);
            bitmap.UnlockBits(bitmap_data_temp);
            for (int i = 0; i < Height; i++)
            {
                Array.Copy(buffer_local, i * stride, buffer, i * actualWidth, actualWidth);
            }

            PDFCosStream output = new PDFCosStream();
            output[PDFNames.Subtype] = PDFNames.Image;
            output[PDFNames.Width] = new PDFCosNumber(Width);
            output[PDFNames.Height] = new PDFCosNumber(Height);
            output[PDFNames.BitsPerComponent] = new PDFCosNumber(1);

            PDFCosDictionary CCITTParams = new PDFCosDictionary();
            CCITTParams[PDFNames.Columns] = new PDFCosNumber(Width);
            CCITTParams[PDFNames.Rows] = new PDFCosNumber(Height);
            CCITTParams[PDFNames.K] = new PDFCosNumber(-1);
            // Only the red component of palette entry 0 is tested; BlackIs1 is written only when
            // it is zero and otherwise left at its default.
            if (bitmap.Palette.Entries[0].R == 0)
            {
                CCITTParams[PDFNames.BlackIs1] = new PDFCosBoolean(true);
            }
            PDFCosArray decodeObj = new PDFCosArray(new double[] { 0, 1 });

            output[PDFNames.Decode] = decodeObj;
            output[PDFNames.Filter] = PDFNames.CCITTFaxDecode;
            output[PDFNames.ColorSpace] = PDFNames.DeviceGray;
            output[PDFNames.DecodeParms] = CCITTParams;
            // The encoder reads the packed buffer through a MemoryStream, with Width and Height
            // matching the Columns and Rows entries written above.
            CcittEncoder converter = new CcittEncoder(Width, Height, new MemoryStream(buffer), true);
            output.InternalStream = converter.Encode();

            return output;
        }
    }
}
