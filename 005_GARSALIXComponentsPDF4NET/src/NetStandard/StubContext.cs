/*
 * Decodes a PNG stream into raw samples and then wraps them as a PDF image object. UncheckForm
 * must run first. It checks the signature and walks the chunks to record size, depth, color type,
 * palette and transparency. It also joins every IDAT payload, then undoes compression and either
 * row prediction or interlacing into imageData. AddProcess then reads those fields to build the
 * image dictionary, choosing the color space from the PNG color type and adding a soft mask when
 * the image carries alpha that is not fully opaque. imageData is reused as both input and output
 * along the way.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Imaging.Png;


namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class StubContext
    {
        #region Private members
        private int width;

        private int height;

        private int bitDepth;

        private int colorType;

        /// <summary>
        /// Raw PLTE bytes. This is only set when a PLTE chunk was seen and is used for color type
        /// 3.
        /// </summary>
        private PDFBlockStream palette;

        /// <summary>
        /// Raw tRNS bytes. For indexed images, AddProcess reads them as one alpha byte per palette
        /// index.
        /// </summary>
        private PDFBlockStream transparency;

        /// <summary>
        /// Holds the joined IDAT bytes first, then the decoded samples after UncheckForm, and only
        /// the color samples after SplitAlpha.
        /// </summary>
        private PDFBlockStream imageData;
        #endregion

        #region Constructor
        internal StubContext()
        {
            imageData = new PDFBlockStream();
        }

        #endregion

        #region Internal methods
        internal void UncheckForm(Stream input)
        {
            byte[] buffer = new byte[1024];

            if (!BuildTextFile(input))
            {
                throw new PngDecodeException("Invalid PNG image, unknown PNG signature.");
            }

            int length;

            PDFCosDictionary decodeParms = new PDFCosDictionary();
            // Predictor 15 asks the decode filter for PNG per-row predictors. Colors, Columns and
            // BitsPerComponent are filled in from IHDR.
            decodeParms[PDFNames.Predictor] = new PDFCosNumber(15);

            // Kept as a reference so that IHDR can change its value after it is stored in the
            // dictionary, and so the interlaced path can use it for bytes per pixel.
            PDFCosNumber colors = new PDFCosNumber(3);
            decodeParms[PDFNames.Colors] = colors;

            BigEndianReader reader = new BigEndianReader(input);

            int n = buffer.Length;
            int bytesRead = 0;

            int interlaceMethod = 0;

            bool readChunks = true;

            while (readChunks)
            {
                // Each chunk starts with a big-endian length and type. The type is compared with
                // the DialogInvoker constants.
                length = reader.ReadInt32();
                int chunkType = reader.ReadInt32();
                // A zero type is treated as running past the data without an IEND chunk.
                if (chunkType == 0)
                {
                    throw new PngDecodeException("Invalid PNG image, missing IEND chunk.");
                }

                if (chunkType == DialogInvoker.IendChunk)
                    readChunks = false;

                else
                {
                    switch (chunkType)
                    {
                        case DialogInvoker.IhdrChunk:

                            // The IHDR fields are read in file order and total 13 bytes, so the
                            // CRC skip after the switch lands on the next chunk.
                            width = reader.ReadInt32();
                            decodeParms[PDFNames.Columns] = new PDFCosNumber(width);
                            height = reader.ReadInt32();
                            bitDepth = reader.ReadByte();
                            decodeParms[PDFNames.BitsPerComponent] = new PDFCosNumber(bitDepth);
                            colorType = reader.ReadByte();

                            // Samples per pixel are 1 for gray and indexed, 2 for gray with alpha,
                            // 3 for RGB and 4 for RGBA. Any other value keeps the default of 3.
                            switch (colorType)
                            {
                                case 0:
                                case 3:
                                    colors.Value = 1;
                                    break;

                                case 2:
                                    colors.Value = 3;
                                    break;

                                case 4:
                                    colors.Value = 2;
                                    break;

                                case 6:
                                    colors.Value = 4;
                                    break;

                            }

                            // The compression and filter methods are read only to advance. Only
                            // the interlace method changes how the data is decoded.
                            int compressionMethod = reader.ReadByte();
                            int filterMethod = reader.ReadByte();
                            interlaceMethod = reader.ReadByte();

                            break;

                        case DialogInvoker.PlteChunk:

                            // A repeated PLTE chunk replaces the earlier one, and the same holds
                            // for tRNS below.
                            palette = new PDFBlockStream();
                            CopyChunkData(input, buffer, length, palette);

                            break;

                        case DialogInvoker.IdatChunk:

                            PDFBlockStream idat = new PDFBlockStream();

                            // Copies the chunk in buffer-sized pieces and throws on any short
                            // read, unlike CopyChunkData, which stops quietly.
                            while (length > 0)
                            {
                                n = Math.Min(length, buffer.Length);
                                bytesRead = input.Read(buffer, 0, n);
                                if (bytesRead != n)
                                {
                                    throw new PngDecodeException("Invalid PNG image, missing chunk data.");
                                }

                                idat.Write(buffer, 0, n);

                                length -= n;
                            }

                            // Each IDAT payload is appended, so data split across several chunks
                            // forms one continuous stream.
                            idat.WriteTo(imageData);
                            break;

                        case DialogInvoker.TrnsChunk:

                            transparency = new PDFBlockStream();
                            CopyChunkData(input, buffer, length, transparency);

                            break;

                        default:

                            // Unknown chunks are skipped together with their 4-byte CRC. The
                            // continue bypasses the CRC skip below so it is not applied twice. The
                            // input must support Seek.
                            input.Seek(length + 4, SeekOrigin.Current);
                            continue;
                    }

                    // Skips the CRC of a handled chunk without checking it.
                    input.Seek(4, SeekOrigin.Current);
                }
            }

            imageData.Position = 0;

            // The joined IDAT data goes through Filter.AddProcess. imageData is then emptied so it
            // can receive the final samples.
            PDFBlockStream decodedStream = Filter.AddProcess(imageData);

            imageData.SetLength(0, false);

            // Interlace method 0 uses the predictor parameters. Any other value goes to
            // Filter.ResolveContext with width, height and bytes per pixel.
            if (interlaceMethod == 0)
            {
                Filter.BuildTextFile(decodedStream, decodeParms, imageData);
            }
            else
            {
                // Bytes per pixel round up: 8-bit RGBA gives (8 * 4 + 7) / 8 = 4, and 1-bit gray
                // gives (1 + 7) / 8 = 1.
                int bpp = (bitDepth * (int)colors.Value + 7) / 8;

                PDFBlockStream deinterlacedStream = Filter.ResolveContext(decodedStream, width, height, bpp, imageData);
            }
        }

        /// <summary>
        /// Call only after UncheckForm, since this reads width, height, bitDepth, colorType and the
        /// decoded imageData, which it first rewinds.
        /// </summary>
        internal PDFCosStream AddProcess()
        {
            PDFCosStream imageDict = new PDFCosStream();

            imageDict[PDFNames.Subtype] = PDFNames.Image;

            imageDict[PDFNames.Width] = new PDFCosNumber(width);

            imageDict[PDFNames.Height] = new PDFCosNumber(height);

            imageDict[PDFNames.BitsPerComponent] = new PDFCosNumber(bitDepth);

            imageData.Position = 0;

            PDFBlockStream alpha = null;

            switch (colorType)
            {
                case 0:
                    {
                        imageDict[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                        break;
                    }
                case 2:
                    {
                        imageDict[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
                        break;
                    }
                case 3:
                    {
                        // The palette goes into its own stream, compressed by Filter.ConnectQueue
                        // and tagged FlateDecode.
                        PDFCosStream paletteStream = new PDFCosStream();
                        paletteStream.InternalStream = Filter.ConnectQueue(palette);
                        paletteStream[PDFNames.Filter] = PDFNames.FlateDecode;

                        PDFCosArray colorSpace = new PDFCosArray();
                        colorSpace.Add(PDFNames.Indexed);
                        colorSpace.Add(PDFNames.DeviceRGB);
                        // The highest index is the entry count minus one. A 48-byte palette holds
                        // 16 RGB entries and gives 15.
                        colorSpace.Add(new PDFCosNumber((palette.Length / 3) - 1));
                        colorSpace.Add(paletteStream);
                        imageDict[PDFNames.ColorSpace] = colorSpace;

                        if (transparency != null)
                        {
                            // Builds one alpha byte per pixel by looking up each index in the tRNS
                            // table. An index past the end of the table is opaque (255).
                            alpha = new PDFBlockStream();
                            byte[] palColors = transparency.ToArray();

                            switch (bitDepth)
                            {
                                case 4:
                                    {
                                        for (int y = 0; y < height; y++)
                                        for (int i = 0; i < width; i += 2)
                                        {
                                            // At 4 bits each byte holds two pixels, high nibble
                                            // first. For example, width 3 reads two bytes per row
                                            // and uses three nibbles.
                                            int value = imageData.ReadByte();
                                            int index = (value >> 4) & 0x0f;
                                            if ((index >= 0) && (index < palColors.Length))
                                            {
                                                alpha.WriteByte(palColors[index]);
                                            }
                                            else
                                            {
                                                alpha.WriteByte(255);
                                            }

                                            // With an odd width, the low nibble of each row's last byte is padding.
                                            if ((i + 1) >= width)
                                            {
                                                continue;
                                            }

                                            index = value & 0x0f;
                                            if ((index >= 0) && (index < palColors.Length))
                                            {
                                                alpha.WriteByte(palColors[index]);
                                            }
                                            else
                                            {
                                                alpha.WriteByte(255);
                                            }
                                        }
                                        break;
                                    }

                                case 8:
                                    {
                                        // At 8 bits each byte is one index, read width * height
                                        // times.
                                        for (int i = 0; i < width * height; i++)
                                        {
                                            int index = imageData.ReadByte();
                                            if ((index >= 0) && (index < palColors.Length))
                                            {
                                                alpha.WriteByte(palColors[index]);
                                            }
                                            else
                                            {
                                                alpha.WriteByte(255);
                                            }
                                        }
                                        break;
                                    }
                            }
                            alpha.Position = 0;
                            // Rewinds imageData, which the alpha pass consumed, so compression
                            // below starts from its first byte.
                            imageData.Position = 0;
                        }
                        break;
                    }

                case 4:
                    {
                        alpha = new PDFBlockStream();
                        // The returned stream holds only color samples and replaces imageData. The
                        // alpha bytes go to the separate stream.
                        imageData = SplitAlpha(imageData, alpha);
                        imageDict[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                        break;
                    }

                case 6:
                    {
                        alpha = new PDFBlockStream();
                        imageData = SplitAlpha(imageData, alpha);
                        imageDict[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
                        break;
                    }
            }
            imageDict[PDFNames.Filter] = PDFNames.FlateDecode;

            // Filter.ConnectQueue produces the stream data, which the dictionary marks as
            // FlateDecode.
            imageDict.InternalStream = Filter.ConnectQueue(imageData);

            // An empty alpha stream gets no SMask. SplitAlpha empties it when every pixel is
            // opaque, and indexed images at depths other than 4 or 8 write nothing to it.
            if ((alpha != null) && (alpha.Length > 0))
            {
                PDFCosStream smaskDict = new PDFCosStream();

                smaskDict[PDFNames.Width] = new PDFCosNumber(width);
                smaskDict[PDFNames.Height] = new PDFCosNumber(height);

                // Always 8 bits, since alpha is written one byte per pixel, even for 16-bit
                // sources.
                smaskDict[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
                smaskDict[PDFNames.Filter] = PDFNames.FlateDecode;
                smaskDict[PDFNames.Subtype] = PDFNames.Image;

                smaskDict[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                smaskDict.InternalStream = Filter.ConnectQueue(alpha);


                imageDict[PDFNames.SMask] = smaskDict;
            }
            return imageDict;
        }


        /// <summary>
        /// Copies up to length bytes in buffer-sized reads. It stops early at the end of the stream
        /// without error, leaving fewer bytes in output.
        /// </summary>
        private static void CopyChunkData(Stream input, byte[] buffer, int length, PDFBlockStream output)
        {
            while (length > 0)
            {
                int bytesRead = input.Read(buffer, 0, Math.Min(length, buffer.Length));
                if (bytesRead <= 0)
                {
                    break;
                }
                output.Write(buffer, 0, bytesRead);
                length -= bytesRead;
            }
        }

        private PDFBlockStream SplitAlpha(Stream input, Stream alphaStream)
        {
            PDFBlockStream alpha = new PDFBlockStream();
            bool foundAlpha = false;
            // Gray with alpha keeps one color sample; every other type keeps three.
            int componentsCount = colorType == 4 ? 1 : 3;
            // Row sizes are in bytes. For 8-bit RGBA at width 10, the input row is 40 bytes and
            // the color row is 30.
            int rowLength = (componentsCount + 1) * width * bitDepth / 8;
            int pixelsRowLength = componentsCount * width * bitDepth / 8;
            byte[] rowData = new byte[rowLength];
            byte[] pixelsRowData = new byte[pixelsRowLength];
            byte alphaValue = 255;

            // Reads one decoded row per pass until Read returns 0.
            while (input.Read(rowData, 0, rowData.Length) > 0)
            {
                for (int i = 0; i < width; i++)
                {
                    // Copies each pixel's color bytes and drops the alpha bytes that follow them.
                    Array.Copy(rowData, i * (componentsCount + 1) * bitDepth / 8, pixelsRowData, i * componentsCount * bitDepth / 8, componentsCount * bitDepth / 8);
                }
                if (alphaStream != null)
                {
                    for (int i = 0; i < width; i++)
                    {
                        if (bitDepth == 8)
                        {
                            // At 8 bits the alpha byte follows the color bytes of each pixel.
                            alphaValue = rowData[i * (componentsCount + 1) + componentsCount];
                        }
                        if (bitDepth == 16)
                        {
                            // At 16 bits the first byte of the big-endian alpha sample becomes the
                            // 8-bit mask value.
                            byte alpha1 = rowData[i * (componentsCount + 1) * 16 / 8 + componentsCount * 16 / 8];
                            byte alpha2 = rowData[i * (componentsCount + 1) * 16 / 8 + componentsCount * 16 / 8 + 1];

                            alphaValue = alpha1;
                        }

                        alphaStream.WriteByte(alphaValue);

                        if (alphaValue != 255)
                            foundAlpha = true;
                    }
                }
                alpha.Write(pixelsRowData, 0, pixelsRowData.Length);
            }

            // If every alpha value was 255, the mask stream is emptied so that AddProcess adds no
            // SMask.
            if (!foundAlpha)
            {
                alphaStream.SetLength(0);
            }

            alpha.Position = 0;

            return alpha;
        }



        /// <summary>
        /// Compares the first eight bytes with the same eight values PngEncoder writes as its
        /// signature, and returns false on any mismatch.
        /// </summary>
        internal static bool BuildTextFile(Stream input)
        {
            byte[] info = new byte[8];
            int n = input.Read(info, 0, 8);
            if (info[0] == 0x89)
            {
                if ((info[1] == 0x50) && (info[2] == 0x4E) && (info[3] == 0x47) && (info[4] == 0x0D) && (info[5] == 0x0A) && (info[6] == 0x1A))
                {
                    return (info[7] == 0x0A);
                }
            }
            return false;
        }
        #endregion
    }
}
