/*
 * Reads a bitmap from a seekable stream into unpadded top-to-bottom pixel rows, builds a
 * descriptor from those rows, and tests whether a stream starts with a PDF header. GenerateLine
 * parses the header, fills the width, height, bit depth and palette fields, and writes the rows to
 * imageStream. For 32-bit input it also splits the alpha bytes into alphaStream. ReplaceFunction
 * must run afterwards, since it reads those fields and rewinds both streams before passing them to
 * PathEditor.AddPage. Depths of 16, 24 and 32 bits become three bytes per pixel in red, green,
 * blue order, while 1, 4 and 8 bits keep packed indices plus a palette.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class MenuItemList
    {
        /// <summary>
        /// imageStream is created once here and never replaced, so every GenerateLine call writes
        /// into the same object; alphaStream stays null unless a 32-bit bitmap is read.
        /// </summary>
        internal MenuItemList()
        {
            imageStream = new DiskContext();
        }

        /// <summary>
        /// Needs a seekable stream positioned at the bitmap's first byte, because the header is
        /// read in sequence and later steps seek to absolute offsets and check Length. Throws
        /// MenuList on a wrong signature or on sizes the stream can't hold. Other depths set the
        /// fields but write no pixels.
        /// </summary>
        internal void GenerateLine(System.IO.Stream ImageBytes)
        {
            System.IO.BinaryReader wordReader = new System.IO.BinaryReader(ImageBytes);
            short tempShort;
            tempShort = wordReader.ReadInt16();
            // ReadInt16 is little-endian, so the bytes 'B' then 'M' give 0x4D42.
            if (tempShort != 0x4D42)
            {
                throw new MenuList("Only .bmp files are supported");
            }
            // Skips the file size and the two reserved words, so the next read is the pixel data
            // offset.
            byte[] tempBytes = wordReader.ReadBytes(8);
            int bitmapDataLocation = wordReader.ReadInt32();
            int bitmapHeaderLength = wordReader.ReadInt32();
            width = wordReader.ReadInt32();
            height = wordReader.ReadInt32();
            int[] rows;
            int byteWidth;
            int sourceOffset;
            int destOffset;
            byte[] imageLine;
            byte[] convLine;
            int si;
            int di;
            // This skips the plane count so the next read is the bit depth. The 24 bytes that
            // follow finish a 40-byte info header, and the palette is read from the end of the
            // info header that bitmapHeaderLength gives.
            wordReader.ReadInt16();
            bitsPerPixel = wordReader.ReadInt16();
            byte[] compInfo = wordReader.ReadBytes(24);
            // A negative height marks rows stored top to bottom; it is made positive so later
            // sizes use the real row count.
            bool topDown = height < 0;
            if (topDown)
            {
                height = -height;
            }
            // Row size rounded up to a multiple of 4 bytes, computed in long; for width 10 at 24
            // bits, (240 + 31) / 32 * 4 = 32 bytes.
            long rowBytes = ((long)width * bitsPerPixel + 31) / 32 * 4;
            // Rejects negative values and pixel data longer than what remains after
            // bitmapDataLocation, before any array is sized from width or height.
            if (width < 0 || height < 0 || bitmapDataLocation < 0
                || rowBytes > int.MaxValue
                || rowBytes * height > ImageBytes.Length - bitmapDataLocation)
            {
                throw new MenuList("Invalid bitmap dimensions");
            }
            // rows[i] is the stored row index to emit as the i-th output row, so the output is top
            // to bottom for either file layout.
            rows = new int[height];
            if (topDown)
            {
                for (si = 0; si < height; ++si)
                {
                    rows[si] = si;
                }
            }
            else
            {
                // Bottom-up files store the bottom row first; with height 3 the order becomes 2,
                // 1, 0.
                for (di = 0; di < height; ++di)
                {
                    rows[di] = height - di - 1;
                }
            }
            int x;
            int j;
            if (bitsPerPixel == 1 || bitsPerPixel == 4 || bitsPerPixel == 8)
            {
                // The palette is read with 2^bitsPerPixel entries, which is 2, 16 or 256.
                x = (int)System.Math.Pow(2.0, (double)bitsPerPixel);

                palette = new byte[3 * x];
                // The palette starts after the 14-byte file header and the info header whose
                // length was read earlier.
                ImageBytes.Seek(14 + bitmapHeaderLength, System.IO.SeekOrigin.Begin);
                for (j = 0; j < x; j++)
                {
                    // File entries are blue, green, red, reserved; they are kept as red, green,
                    // blue triples.
                    palette[3 * j + 2] = wordReader.ReadByte();
                    palette[3 * j + 1] = wordReader.ReadByte();
                    palette[3 * j] = wordReader.ReadByte();
                    wordReader.ReadByte();
                }
            }
            long s = ImageBytes.Seek(bitmapDataLocation, System.IO.SeekOrigin.Begin);
            switch (bitsPerPixel)
            {
                case 1:
                    {
                        // Bits are packed eight per byte, so width 10 gives 2 bytes, padded to 4
                        // in the file, and only the 2 unpadded bytes are written.
                        byteWidth = (width + 7) / 8;
                        int lineLength = byteWidth;
                        if ((byteWidth % 4) != 0)
                        {
                            byteWidth += 4 - byteWidth % 4;
                        }
                        imageLine = new byte[byteWidth];
                        foreach (int row in rows)
                        {
                            // Every row is sought by index, so the order in rows alone decides the
                            // output order.
                            ImageBytes.Seek(bitmapDataLocation + row * byteWidth, System.IO.SeekOrigin.Begin);
                            int readLen = ImageBytes.Read(imageLine, 0, byteWidth);

                            imageStream.Write(imageLine, 0, lineLength);
                        }
                    }
                    break;
                case 4:
                    {
                        // Two pixels per byte; width 5 gives 3 bytes, padded to 4 in the file, and
                        // 3 are written.
                        byteWidth = (width + 1) / 2;
                        if ((byteWidth % 4) != 0)
                        {
                            byteWidth += 4 - byteWidth % 4;
                        }
                        imageLine = new byte[byteWidth];
                        int lineLength = (width + 1) / 2;
                        foreach (int row in rows)
                        {
                            ImageBytes.Seek(bitmapDataLocation + row * byteWidth, System.IO.SeekOrigin.Begin);
                            int readLen = ImageBytes.Read(imageLine, 0, byteWidth);

                            imageStream.Write(imageLine, 0, lineLength);
                        }
                    }
                    break;
                case 8:
                    {
                        // One index per pixel; width 10 reads 12 padded bytes and writes 10.
                        byteWidth = width;
                        if (byteWidth % 4 != 0)
                        {
                            byteWidth += 4 - byteWidth % 4;
                        }
                        imageLine = new byte[byteWidth];

                        foreach (int row in rows)
                        {
                            ImageBytes.Seek(bitmapDataLocation + row * byteWidth, System.IO.SeekOrigin.Begin);
                            int readLen = ImageBytes.Read(imageLine, 0, byteWidth);

                            imageStream.Write(imageLine, 0, width);
                        }
                    }
                    break;
                case 16:
                    {
                        byteWidth = 2 * width;
                        if ((byteWidth % 4) > 0)
                        {
                            byteWidth += 4 - (byteWidth % 4);
                        }
                        imageLine = new byte[byteWidth];
                        convLine = new byte[3 * width];

                        foreach (int row in rows)
                        {
                            ImageBytes.Seek(bitmapDataLocation + row * byteWidth, System.IO.SeekOrigin.Begin);
                            int readLen = ImageBytes.Read(imageLine, 0, byteWidth);

                            for (int col = 0; col < width; col++)
                            {
                                sourceOffset = col * 2;
                                destOffset = col * 3;
                                // The little-endian pixel holds 5 bits each of red (bits 10 to
                                // 14), green and blue, each scaled from 0..31 to 0..255; 31 gives
                                // 255 and 16 gives 131 after truncation.
                                int temp = imageLine[sourceOffset] + imageLine[sourceOffset + 1] * 256;
                                convLine[destOffset] = (byte)(((temp & 0x7C00) >> 10) / 31.0 * 255.0);
                                convLine[destOffset + 1] = (byte)(((temp & 0x03E0) >> 5) / 31.0 * 255.0);
                                convLine[destOffset + 2] = (byte)((temp & 0x001F) / 31.0 * 255.0);
                            }
                            // convLine is reused for every row and written in full, 3 * width
                            // bytes.
                            imageStream.Write(convLine, 0, convLine.Length);
                        }
                    }
                    break;
                case 24:
                    {
                        byteWidth = 3 * width;
                        if ((byteWidth % 4) > 0)
                        {
                            byteWidth += 4 - (byteWidth % 4);
                        }
                        imageLine = new byte[byteWidth];
                        convLine = new byte[3 * width];

                        foreach (int row in rows)
                        {
                            ImageBytes.Seek(bitmapDataLocation + row * byteWidth, System.IO.SeekOrigin.Begin);
                            int readLen = ImageBytes.Read(imageLine, 0, byteWidth);

                            for (int col = 0; col < width; col++)
                            {
                                sourceOffset = col * 3;
                                destOffset = col * 3;
                                // Swaps the stored blue, green, red order into red, green, blue.
                                convLine[destOffset] = imageLine[sourceOffset + 2];
                                convLine[destOffset + 1] = imageLine[sourceOffset + 1];
                                convLine[destOffset + 2] = imageLine[sourceOffset];
                            }
                            imageStream.Write(convLine, 0, convLine.Length);
                        }
                    }
                    break;
                case 32:
                    {
                        // Creating alphaStream only in this case is what makes ReplaceFunction add
                        // the alpha descriptor.
                        alphaStream = new DiskContext();
                        // Four bytes per pixel is always a multiple of 4, so no row padding is
                        // added.
                        byteWidth = 4 * width;
                        imageLine = new byte[byteWidth];
                        convLine = new byte[3 * width];
                        byte[] alphaLine = new byte[width];

                        foreach (int row in rows)
                        {
                            long position = ImageBytes.Seek(bitmapDataLocation + row * byteWidth, System.IO.SeekOrigin.Begin);
                            ImageBytes.Read(imageLine, 0, byteWidth);

                            for (int col = 0; col < width; col++)
                            {
                                sourceOffset = col * 4;
                                destOffset = col * 3;
                                convLine[destOffset] = imageLine[sourceOffset + 2];
                                convLine[destOffset + 1] = imageLine[sourceOffset + 1];
                                convLine[destOffset + 2] = imageLine[sourceOffset];
                                // The fourth byte of each pixel goes to the separate
                                // one-byte-per-pixel alpha stream.
                                alphaLine[col] = imageLine[sourceOffset + 3];
                            }
                            imageStream.Write(convLine, 0, convLine.Length);
                            alphaStream.Write(alphaLine, 0, alphaLine.Length);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the descriptor only from the fields GenerateLine filled, so its values mean
        /// nothing before that call.
        /// </summary>
        internal BookmarkStack ReplaceFunction()
        {
            BookmarkStack envelope = new BookmarkStack();

            envelope[ActivitySite.activeWindow] = ActivitySite.parentReason;
            envelope[ActivitySite.messageHeader] = new SelectionService((double)width);
            envelope[ActivitySite.nodeInstance] = new SelectionService((double)height);
            // Depths above 8 are recorded as 8 because those rows were expanded to one byte per
            // channel; 1, 4 and 8 stay as is because the rows remain packed indices.
            envelope[ActivitySite.managerInstance] = new SelectionService((double)(bitsPerPixel <= 8 ? bitsPerPixel : 8));
            // Writing left the stream at its end; rewinding lets AddPage read from the first row.
            imageStream.Position = 0;
            switch (bitsPerPixel)
            {
                case 1:

                    AspectFactory worker = new AspectFactory();

                    worker.DisableQueue(ActivitySite.managerList);
                    worker.DisableQueue(ActivitySite.captionHeader);
                    worker.DisableQueue(new SelectionService(1.0));
                    // For 1-bit images the two-entry palette goes in with three other values
                    // queued on AspectFactory.
                    worker.DisableQueue(new LineManager(palette));
                    envelope[ActivitySite.uriDisposed] = worker;
                    break;
                case 4:
                case 8:

                    ViewSettings properties = new ViewSettings();
                    properties.ResolveGroup = new PathProvider();
                    // Palette entry count: 16 for 4 bits, 256 for 8 bits.
                    properties.RemoveTreeNode = 1 << (bitsPerPixel & 0xF);
                    properties.EditProcess = palette;
                    envelope[ActivitySite.uriDisposed] = properties.DisconnectBitmap;
                    break;
                case 16:
                case 24:
                case 32:

                    envelope[ActivitySite.uriDisposed] = ActivitySite.captionHeader;
                    break;
                default:
                    break;
            }

            envelope[ActivitySite.lineID] = ActivitySite.activeUri;

            envelope.DisposeProcess = PathEditor.AddPage(imageStream);
            // Set only after a 32-bit bitmap; its descriptor shares width and height, records
            // depth 8 for the one byte per pixel, and is nested in the main envelope.
            if (alphaStream != null)
            {
                BookmarkStack mipEnvelope = new BookmarkStack();

                mipEnvelope[ActivitySite.messageHeader] = new SelectionService((double)width);
                mipEnvelope[ActivitySite.nodeInstance] = new SelectionService((double)height);
                mipEnvelope[ActivitySite.managerInstance] = new SelectionService(8.0);
                mipEnvelope[ActivitySite.activeWindow] = ActivitySite.parentReason;

                mipEnvelope[ActivitySite.uriDisposed] = ActivitySite.rootOutput;

                mipEnvelope[ActivitySite.lineID] = ActivitySite.activeUri;

                alphaStream.Position = 0;
                mipEnvelope.DisposeProcess = PathEditor.AddPage(alphaStream);
                envelope[ActivitySite.activeManager] = mipEnvelope;
            }

            return envelope;
        }

        /// <summary>
        /// Reads the first 8 bytes and checks for "%PDF-1." followed by a digit. The read advances
        /// the stream, so a caller reusing it must rewind. If fewer than 8 bytes arrive, the
        /// zero-filled rest of the buffer fails the checks and the result is false.
        /// </summary>
        internal static bool ResolveControl(System.IO.Stream PdfBytes)
        {
            byte[] tempBuffer = new byte[8];
            int bytesRead = PdfBytes.Read(tempBuffer, (int)0, (int)8);

            bool isPdf = tempBuffer[(int)0] == '%'
                      && tempBuffer[(int)1] == 'P'
                      && tempBuffer[(int)2] == 'D'
                      && tempBuffer[(int)3] == 'F'
                      && tempBuffer[(int)4] == '-'
                      && tempBuffer[(int)5] == '1'
                      && tempBuffer[(int)6] == '.'
                      && (tempBuffer[(int)7] >= '0' && tempBuffer[(int)7] <= '9');

            return isPdf;
        }

        private int width;
        /// <summary>
        /// Stored as a positive row count even when the file gives a negative height.
        /// </summary>
        private int height;
        private int bitsPerPixel;
        /// <summary>
        /// Red, green, blue triples, filled only for 1, 4 and 8-bit images.
        /// </summary>
        private byte[] palette;
        /// <summary>
        /// Null unless a 32-bit bitmap was read; ReplaceFunction tests it to decide whether to add
        /// the alpha descriptor.
        /// </summary>
        private DiskContext alphaStream;
        private DiskContext imageStream;
    }

}
