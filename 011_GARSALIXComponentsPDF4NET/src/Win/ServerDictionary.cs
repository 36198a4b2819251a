/*
 * Converts GDI+ bitmaps into PDF image XObject streams, and applies a uniform opacity to an
 * existing image's soft mask. PrintReference is the entry point: it picks the requested frame,
 * then dispatches on pixel format to one private converter per format. Each converter builds the
 * image dictionary, locks the bitmap bits and copies them into a managed buffer. It then repacks
 * the rows without stride padding and compresses or encodes the result into the stream. CloneFile
 * is a separate grayscale path that the dispatcher does not reach.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;

namespace GARSALIX.Components.PDF4NET.Win {
    internal class ServerDictionary {
        /// <summary>
        /// Sets every visible pixel of the image's soft mask to one alpha level. Width and height
        /// are read from the image dictionary under keys looked up by number, defaulting to 0. If
        /// there is no SMask, a new 8-bit DeviceGray mask is created with one byte per pixel. If an
        /// SMask exists, its decoded bytes are rewritten in place.
        /// </summary>
        internal static void ExitWindow(PDFCosStream image, double opacity) {
            int width = image.AllocateMenu(NetworkStream.PrintReference(24732), 0);
            int height = image.AllocateMenu(NetworkStream.PrintReference(24745), 0);

            PDFCosStream smask = image[PDFNames.SMask] as PDFCosStream;
            if (smask == null) {
                PDFBlockStream data = new PDFBlockStream();
                for (int i = 0; i < width * height; ++i) {
                    // The alpha byte is 255 * opacity rounded to nearest; for example, opacity 0.5
                    // gives 127.5 + 0.5 = 128, and opacity 1 gives 255.
                    data.WriteByte((byte)(255 * opacity + 0.5));
                }
                smask = new PDFCosStream();
                smask[PDFNames.Width] = new PDFCosNumber(width);
                smask[PDFNames.Height] = new PDFCosNumber(height);
                smask[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
                smask[PDFNames.Filter] = PDFNames.FlateDecode;
                smask[PDFNames.Subtype] = PDFNames.Image;
                smask[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                smask.InternalStream = ProjectSerializer.QuoteDirectory(data);
                // Length is taken from the compressed stream, so it must be set after
                // InternalStream is assigned.
                smask[PDFNames.Length] = new PDFCosNumber(smask.Stream.Length);
                image[PDFNames.SMask] = smask;
            }
            else {
                PDFBlockStream data = smask.DecodedStream as PDFBlockStream;
                byte value = (byte)(255 * opacity + 0.5);
                // Zero bytes stay fully transparent; every nonzero byte is replaced by the new
                // level. Peek inspects the byte, WriteByte overwrites it, and Position++ steps
                // over a zero, so both branches advance one byte per iteration.
                for (int i = 0; i < data.Length; ++i) {
                    if (data.Peek() != 0) {
                        data.WriteByte(value);
                    }
                    else {
                        data.Position++;
                    }
                }
                // The rewritten bytes are recompressed and Length is refreshed to match the new
                // stream.
                smask.InternalStream = ProjectSerializer.QuoteDirectory(data);
                smask[PDFNames.Length] = new PDFCosNumber(smask.Stream.Length);
            }
        }
        /// <summary>
        /// Converts the bitmap's first frame.
        /// </summary>
        internal static PDFCosStream PrintReference(Bitmap bitmap) {
            return PrintReference(bitmap, 0);
        }
        /// <summary>
        /// Returns null for any pixel format other than the five handled below, so callers must
        /// check the result.
        /// </summary>
        internal static PDFCosStream PrintReference(Bitmap bitmap, int frameIndex) {
            PDFCosStream image = null;

            Guid[] dimensions = bitmap.FrameDimensionsList;
            FrameDimension dimension = null;
            if (dimensions != null) {
                // Frame 0 needs no selection. For other indexes, the first frame dimension with
                // more than frameIndex frames gets that frame selected on the bitmap itself. If no
                // dimension has that many frames, the current active frame is converted.
                if (frameIndex != 0) {
                    for (int i = 0; i < dimensions.Length; ++i) {
                        dimension = new FrameDimension(dimensions[i]);
                        int frameCount = bitmap.GetFrameCount(dimension);
                        if (frameIndex < frameCount) {
                            bitmap.SelectActiveFrame(dimension, frameIndex);
                            break;
                        }
                    }
                }
            }

            switch (bitmap.PixelFormat) {
                case PixelFormat.Format32bppPArgb:
                case PixelFormat.Format32bppArgb:
                    image = PrintPlugin(bitmap);
                    break;
                case PixelFormat.Format24bppRgb:
                    image = DetachIcon(bitmap);
                    break;
                case PixelFormat.Format8bppIndexed:
                    image = DetachDeployment(bitmap);
                    break;
                case PixelFormat.Format4bppIndexed:
                    image = ViewSelection(bitmap);
                    break;
                case PixelFormat.Format1bppIndexed:
                    image = QuoteDirectory(bitmap);
                    break;
            }

            return image;
        }

        /// <summary>
        /// Handles 24-bit RGB by saving the bitmap as JPEG at quality 95. DCTDecode tells the PDF
        /// reader the stream bytes are the JPEG file itself, so no further compression is applied.
        /// </summary>
        private static PDFCosStream DetachIcon(Bitmap bitmap) {
            int width = bitmap.Width;
            int height = bitmap.Height;
            PDFCosStream image = new PDFCosStream();
            image[PDFNames.Width] = new PDFCosNumber(width);
            image[PDFNames.Height] = new PDFCosNumber(height);
            image[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            image[PDFNames.Subtype] = PDFNames.Image;
            image[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
            image[PDFNames.Filter] = PDFNames.DCTDecode;

            PDFBlockStream data = new PDFBlockStream();
            ImageCodecInfo codeInfo = null;
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageDecoders();
            // The JPEG codec is chosen by matching its format GUID from the GDI+ codec list.
            foreach (ImageCodecInfo e in encoders) {
                if (e.FormatID == ImageFormat.Jpeg.Guid) {
                    codeInfo = e;
                    break;
                }
            }

            EncoderParameters parameters = new EncoderParameters(1);
            EncoderParameter qualityParamter = new EncoderParameter(Encoder.Quality, 95L);
            parameters.Param[0] = qualityParamter;

            bitmap.Save(data, codeInfo, parameters);
            image.InternalStream = data;
            return image;
        }

        [SecuritySafeCritical]
        internal static PDFCosStream CloneFile(Bitmap bitmap) {
            int width = bitmap.Width;
            int height = bitmap.Height;

            PDFCosStream image = new PDFCosStream();
            image[PDFNames.Width] = new PDFCosNumber(width);
            image[PDFNames.Height] = new PDFCosNumber(height);
            image[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            image[PDFNames.Decode] = new SolutionSettings(NetworkStream.PrintReference(24760));
            image[PDFNames.Filter] = PDFNames.FlateDecode;
            image[PDFNames.Subtype] = PDFNames.Image;
            image[PDFNames.ColorSpace] = PDFNames.DeviceGray;

            PDFBlockStream data = new PDFBlockStream();
            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);
            // Stride is taken as an absolute value, and height * stride bytes are copied from
            // Scan0 so the bits can be released before the rows are processed.
            int stride = bitmapData.Stride < 0 ? -bitmapData.Stride : bitmapData.Stride;
            byte[] indexedData = new byte[height * stride];
            Marshal.Copy(bitmapData.Scan0, indexedData, 0, indexedData.Length);
            bitmap.UnlockBits(bitmapData);

            // Each row contributes only width bytes, dropping the stride padding. For example,
            // width 10 at one byte per pixel has a 4-byte-aligned stride of 12, so 2 bytes per row
            // are skipped.
            for (int y = 0; y < height; ++y) {
                data.Write(indexedData, y * stride, width);
            }
            // Position is rewound so the loop below can replace each index byte in place.
            data.Position = 0;

            for (int i = 0; i < data.Length; ++i) {
                int index = data.Peek();
                // The gray level is the rounded mean of R, G and B; for example, palette colour
                // (255, 0, 0) gives 85 + 0.5 = 85.5, which truncates to 85.
                byte value = (byte)((bitmap.Palette.Entries[index].R + bitmap.Palette.Entries[index].G + bitmap.Palette.Entries[index].B) / 3.0 + 0.5);
                data.WriteByte(value);
            }
            image.InternalStream = ProjectSerializer.QuoteDirectory(data);

            return image;
        }

        [SecuritySafeCritical]
        private static PDFCosStream PrintPlugin(Bitmap bitmap) {
            int width = bitmap.Width;
            int height = bitmap.Height;

            PDFCosStream image = new PDFCosStream();
            image[PDFNames.Width] = new PDFCosNumber(width);
            image[PDFNames.Height] = new PDFCosNumber(height);
            image[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            image[PDFNames.Subtype] = PDFNames.Image;
            image[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
            PDFBlockStream data = new PDFBlockStream();
            PDFBlockStream alpha = new PDFBlockStream();
            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);
            int stride = bitmapData.Stride < 0 ? -bitmapData.Stride : bitmapData.Stride;
            byte[] indexedData = new byte[height * stride];
            Marshal.Copy(bitmapData.Scan0, indexedData, 0, indexedData.Length);

            // GDI+ stores 32-bit pixels in memory as B, G, R, A, so byte 3 is alpha and bytes 2,
            // 1, 0 are written out as R, G, B. Bytes are copied as stored for both pixel formats.
            for (int y = 0; y < height; ++y) {
                int offset = y * stride;
                for (int x = 0; x < width; ++x) {
                    alpha.WriteByte(indexedData[offset + 4 * x + 3]);
                    data.WriteByte(indexedData[offset + 4 * x + 2]);
                    data.WriteByte(indexedData[offset + 4 * x + 1]);
                    data.WriteByte(indexedData[offset + 4 * x + 0]);
                }
            }

            bitmap.UnlockBits(bitmapData);

            image[PDFNames.Filter] = PDFNames.FlateDecode;
            image.InternalStream = ProjectSerializer.QuoteDirectory(data);

            // The alpha stream is scanned from the start; the first byte below 255 stops the scan.
            // Fully opaque bitmaps therefore get no SMask.
            bool hasAlpha = false;
            alpha.Position = 0;
            for (int i = 0; i < alpha.Length; ++i) {
                if (alpha.ReadByte() != 255) {
                    hasAlpha = true;
                    break;
                }
            }
            if (hasAlpha) {
                PDFCosStream mask = new PDFCosStream();
                mask[PDFNames.Width] = new PDFCosNumber(width);
                mask[PDFNames.Height] = new PDFCosNumber(height);
                mask[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
                mask[PDFNames.Filter] = PDFNames.FlateDecode;
                mask[PDFNames.Subtype] = PDFNames.Image;
                mask[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                mask.InternalStream = ProjectSerializer.QuoteDirectory(alpha);

                image[PDFNames.SMask] = mask;
            }
            return image;
        }

        [SecuritySafeCritical]
        private static PDFCosStream DetachDeployment(Bitmap bitmap) {
            int transparentIndex = -1;
            PDFBlockStream paletteData = new PDFBlockStream();
            for (int i = 0; i < bitmap.Palette.Entries.Length; ++i) {
                paletteData.WriteByte(bitmap.Palette.Entries[i].R);
                paletteData.WriteByte(bitmap.Palette.Entries[i].G);
                paletteData.WriteByte(bitmap.Palette.Entries[i].B);
                // Only the first palette entry with alpha 0 is recorded as the transparent index;
                // later fully transparent entries stay opaque.
                if (transparentIndex == -1 && bitmap.Palette.Entries[i].A == 0) {
                    transparentIndex = i;
                }
            }
            PDFCosStream palette = new PDFCosStream();
            palette.InternalStream = ProjectSerializer.QuoteDirectory(paletteData);
            palette[PDFNames.Filter] = PDFNames.FlateDecode;
            PDFCosArray colorSpaceArray = new PDFCosArray();
            colorSpaceArray.Add(PDFNames.Indexed);
            colorSpaceArray.Add(PDFNames.DeviceRGB);
            // The highest valid index is 255, matching the 8-bit sample size.
            colorSpaceArray.Add(new PDFCosNumber(255));
            colorSpaceArray.Add(palette);

            int width = bitmap.Width;
            int height = bitmap.Height;
            PDFCosStream image = new PDFCosStream();
            image[PDFNames.Width] = new PDFCosNumber(width);
            image[PDFNames.Height] = new PDFCosNumber(height);
            image[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            image[PDFNames.Filter] = PDFNames.FlateDecode;
            image[PDFNames.Subtype] = PDFNames.Image;
            image[PDFNames.ColorSpace] = colorSpaceArray;
            if (transparentIndex != -1) {
                // A colour-key Mask of [i i] hides every pixel whose index equals i. For example,
                // if palette entry 3 is the first transparent one, the mask is [3 3].
                PDFCosArray maskArray = new PDFCosArray(new double[]{transparentIndex, transparentIndex});
                image[PDFNames.Mask] = maskArray;
            }

            PDFBlockStream data = new PDFBlockStream();
            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);
            int stride = bitmapData.Stride < 0 ? -bitmapData.Stride : bitmapData.Stride;
            byte[] indexedData = new byte[height * stride];
            Marshal.Copy(bitmapData.Scan0, indexedData, 0, indexedData.Length);
            bitmap.UnlockBits(bitmapData);

            for (int y = 0; y < height; ++y) {
                data.Write(indexedData, y * stride, width);
            }
            image.InternalStream = ProjectSerializer.QuoteDirectory(data);

            return image;
        }

        [SecuritySafeCritical]
        private static PDFCosStream ViewSelection(Bitmap bitmap) {
            int transparentIndex = -1;
            PDFBlockStream paletteData = new PDFBlockStream();
            for (int i = 0; i < bitmap.Palette.Entries.Length; ++i) {
                paletteData.WriteByte(bitmap.Palette.Entries[i].R);
                paletteData.WriteByte(bitmap.Palette.Entries[i].G);
                paletteData.WriteByte(bitmap.Palette.Entries[i].B);
                if (transparentIndex == -1 && bitmap.Palette.Entries[i].A == 0) {
                    transparentIndex = i;
                }
            }
            PDFCosStream palette = new PDFCosStream();
            palette.InternalStream = paletteData;
            PDFCosArray colorSpaceArray = new PDFCosArray();
            colorSpaceArray.Add(PDFNames.Indexed);
            colorSpaceArray.Add(PDFNames.DeviceRGB);
            colorSpaceArray.Add(new PDFCosNumber(15));
            colorSpaceArray.Add(palette);

            int width = bitmap.Width;
            int height = bitmap.Height;
            PDFCosStream image = new PDFCosStream();
            image[PDFNames.Width] = new PDFCosNumber(width);
            image[PDFNames.Height] = new PDFCosNumber(height);
            image[PDFNames.BitsPerComponent] = new PDFCosNumber(4);
            image[PDFNames.Filter] = PDFNames.FlateDecode;
            image[PDFNames.Subtype] = PDFNames.Image;
            image[PDFNames.ColorSpace] = colorSpaceArray;
            if (transparentIndex != -1) {
                PDFCosArray maskArray = new PDFCosArray(new double[]{transparentIndex, transparentIndex});
                image[PDFNames.Mask] = maskArray;
            }
            // Two pixels share a byte, so each row needs ceil(width / 2) bytes; for example, width
            // 5 gives 3 bytes, and the last low nibble is padding.
            int byteCopyWidth = (width + 1) / 2;

            PDFBlockStream data = new PDFBlockStream();
            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);
            int stride = bitmapData.Stride < 0 ? -bitmapData.Stride : bitmapData.Stride;
            byte[] indexedData = new byte[height * stride];
            Marshal.Copy(bitmapData.Scan0, indexedData, 0, indexedData.Length);
            bitmap.UnlockBits(bitmapData);

            for (int y = 0; y < height; ++y) {
                data.Write(indexedData, y * stride, byteCopyWidth);
            }
            image.InternalStream = ProjectSerializer.QuoteDirectory(data);

            return image;
        }

        [SecuritySafeCritical]
        private static PDFCosStream QuoteDirectory(Bitmap bitmap) {
            int width = bitmap.Width;
            int height = bitmap.Height;
            // Eight pixels per byte, rounded up; for example, width 10 needs (10 + 7) / 8 = 2
            // bytes per row.
            int byteCopyWidth = (width + 7) / 8;

            byte[] data = new byte[byteCopyWidth * height];
            Rectangle rect = new Rectangle(0, 0, width, height);
            BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);
            int stride = bitmapData.Stride < 0 ? -bitmapData.Stride : bitmapData.Stride;
            byte[] indexedData = new byte[height * stride];
            Marshal.Copy(bitmapData.Scan0, indexedData, 0, indexedData.Length);
            bitmap.UnlockBits(bitmapData);

            for (int y = 0; y < height; ++y) {
                // Rows are copied back to back at byteCopyWidth intervals, removing stride
                // padding, which gives the encoder the Columns by Rows layout it is told about
                // below.
                Array.Copy(indexedData, y * stride, data, y * byteCopyWidth, byteCopyWidth);
            }

            PDFCosStream image = new PDFCosStream();
            image[PDFNames.Subtype] = PDFNames.Image;
            image[PDFNames.Width] = new PDFCosNumber(width);
            image[PDFNames.Height] = new PDFCosNumber(height);
            image[PDFNames.BitsPerComponent] = new PDFCosNumber(1);
            PDFCosDictionary parameters = new PDFCosDictionary();
            parameters[PDFNames.Columns] = new PDFCosNumber(width);
            parameters[PDFNames.Rows] = new PDFCosNumber(height);
            // K = -1 selects pure two-dimensional Group 4 encoding, and Columns and Rows must
            // match the width and height passed to CcittEncoder.
            parameters[PDFNames.K] = new PDFCosNumber(-1);
            // BlackIs1 is set only when palette entry 0 has a red component of 0; otherwise the
            // entry is left out of the parameters.
            if (bitmap.Palette.Entries[0].R == 0) {
                parameters[PDFNames.BlackIs1] = new PDFCosBoolean(true);
            }

            PDFCosArray decode = new PDFCosArray(new double[] { 0, 1 });
            image[PDFNames.Decode] = decode;
            image[PDFNames.Filter] = PDFNames.CCITTFaxDecode;
            image[PDFNames.ColorSpace] = PDFNames.DeviceGray;
            image[PDFNames.DecodeParms] = parameters;

            // The encoder reads the packed rows from a memory stream, and its output becomes the
            // image stream as is.
            CcittEncoder encoder = new CcittEncoder(width, height, new MemoryStream(data));
            image.InternalStream = encoder.Encode();
            return image;
        }
    }
}
