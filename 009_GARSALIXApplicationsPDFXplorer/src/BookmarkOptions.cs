/*
 * Reads a BMP image from a stream and turns it into image dictionaries built from Pdf objects.
 * BuildFile parses the headers and checks the dimensions against the stream length. It then reads
 * any palette and copies the pixel rows, top row first, into in-memory streams, putting 32-bit
 * alpha in a stream of its own. DeleteDomain has to run after BuildFile, because it reads the
 * width, height, bit count, palette and those streams from the shared fields to fill the image
 * dictionary and, when alpha was read, a nested mask dictionary. DeployEditor, which stands apart,
 * tests a stream's first four bytes against two fixed patterns.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class BookmarkOptions
    {
        /// <summary>
        /// Image width in pixels. Inside BuildFile the parameter of the same name is the stream, so
        /// the width is reached there as this.keywordsID.
        /// </summary>
        private int keywordsID = 0;
        /// <summary>
        /// Image height; BuildFile stores its absolute value once the row order has been taken from
        /// its sign.
        /// </summary>
        private int windowAvailable = 0;
        /// <summary>
        /// Bits per pixel from the header; it picks both the row decoding in BuildFile and the
        /// color description in DeleteDomain.
        /// </summary>
        private int firstCategory = 0;
        /// <summary>
        /// Palette as RGB triples, three bytes per entry, filled only for 1, 4 and 8 bits per
        /// pixel.
        /// </summary>
        private byte[] lastHandler;
        /// <summary>
        /// Alpha bytes, one per pixel, created only for 32-bit images, so being non-null tells
        /// DeleteDomain to add a mask.
        /// </summary>
        private BitmapEventArgs previousLock;
        /// <summary>
        /// Decoded pixel bytes for every format, written top row first.
        /// </summary>
        private BitmapEventArgs uriSet;

        internal BookmarkOptions()
        {
            uriSet = new BitmapEventArgs();
        }

        internal void BuildFile(Stream keywordsID)
        {
            BinaryReader reader = new BinaryReader(keywordsID);

            // Read as a little-endian 16-bit value, so the file must start with byte 0x42 followed
            // by 0x4D.
            int signature = reader.ReadInt16();
            if (signature != 0x4D42)
                throw new Solution("Invalid signature of BMP file");

            byte[] fileHeader = reader.ReadBytes(8);

            int dataOffset = reader.ReadInt32();
            int headerSize = reader.ReadInt32();

            this.keywordsID = reader.ReadInt32();

            windowAvailable = reader.ReadInt32();
            // Bounding the height by the stream length caps the rowOrder allocation below, and the
            // long cast keeps Math.Abs from overflowing on int.MinValue.
            if (this.keywordsID < 0 || Math.Abs((long)windowAvailable) > keywordsID.Length)
                throw new Solution("Invalid dimensions of BMP file");
            int[] rowOrder = new int[windowAvailable < 0 ? -windowAvailable : windowAvailable];

            // A negative height means rows are stored top first, so they are visited in order; a
            // positive height stores the bottom row first, so height 3 gives the order 2, 1, 0.
            if (windowAvailable < 0)
            {
                windowAvailable = -windowAvailable;
                for (int row = 0; row < windowAvailable; row++)
                    rowOrder[row] = row;
            }
            else
            {
                for (int row = 0; row < windowAvailable; row++)
                    rowOrder[row] = windowAvailable - row - 1;
            }

            int planes;
            int rowSize, source, target;
            byte[] rowBuffer, rgbRow, alphaRow;
            int pixel, nibbleBytes, bitBytes;

            planes = reader.ReadInt16();
            firstCategory = reader.ReadInt16();

            // With the 16 bytes already read from the info header (size, width, height, planes,
            // bit count), this reaches the end of a 40-byte info header; these fields are not
            // inspected.
            byte[] remainingHeader = reader.ReadBytes(24);

            // Bit counts other than these six skip this check and every case of the switch below,
            // so no pixel data is collected for them.
            if (firstCategory == 1 || firstCategory == 4 || firstCategory == 8
                || firstCategory == 16 || firstCategory == 24 || firstCategory == 32)
            {
                // Rows are padded to a multiple of four bytes, e.g. width 10 at 24 bits gives (240
                // + 31) / 32 * 4 = 32. Computing in long and checking dataEnd against the stream
                // length and int.MaxValue keeps every later row seek, which is computed in int,
                // inside the stream.
                long rowBytes = ((long)this.keywordsID * firstCategory + 31) / 32 * 4;
                long dataEnd = (long)dataOffset + rowBytes * windowAvailable;
                if (dataOffset < 0 || rowBytes > int.MaxValue
                    || dataEnd > keywordsID.Length || dataEnd > int.MaxValue)
                    throw new Solution("Invalid dimensions of BMP file");
            }

            if (firstCategory == 1 || firstCategory == 4
                || firstCategory == 8)
            {
                int colorCount = (int)Math.Pow(2, firstCategory);
                lastHandler = new Byte[3 * colorCount];
                // The palette follows the info header, which starts after the 14-byte file header
                // (the 2 + 8 + 4 bytes read above).
                keywordsID.Seek(14 + headerSize, System.IO.SeekOrigin.Begin);

                for (int entry = 0; entry < colorCount; entry++)
                {
                    // Each entry is stored as blue, green, red, reserved and is reversed here into
                    // red, green, blue.
                    lastHandler[3 * entry + 2] = reader.ReadByte();
                    lastHandler[3 * entry + 1] = reader.ReadByte();
                    lastHandler[3 * entry] = reader.ReadByte();
                    byte reserved = reader.ReadByte();
                }
            }

            keywordsID.Seek(dataOffset, System.IO.SeekOrigin.Begin);

            switch (firstCategory)
            {
                case 32:
                    previousLock = new BitmapEventArgs();
                    // 32-bit rows need no padding; each BGRA pixel is split into an RGB triple for
                    // uriSet and an alpha byte for previousLock.
                    rowSize = 4 * this.keywordsID;
                    rowBuffer = new Byte[rowSize];
                    rgbRow = new Byte[3 * this.keywordsID];
                    alphaRow = new Byte[this.keywordsID];
                    foreach (int row in rowOrder)
                    {
                        // Each row is sought explicitly because rowOrder may visit the rows in
                        // reverse.
                        keywordsID.Seek((dataOffset + row * rowSize), System.IO.SeekOrigin.Begin);
                        keywordsID.Read(rowBuffer, 0, rowSize);

                        for (int k = 0; k < this.keywordsID; k++)
                        {
                            source = 4 * k;
                            target = 3 * k;
                            rgbRow[target] = rowBuffer[source + 2];
                            rgbRow[target + 1] = rowBuffer[source + 1];
                            rgbRow[target + 2] = rowBuffer[source];
                            alphaRow[k] = rowBuffer[source + 3];
                        }

                        uriSet.Write(rgbRow, 0, rgbRow.Length);
                        previousLock.Write(alphaRow, 0, alphaRow.Length);
                    }
                    break;

                case 24:
                    // Row length is rounded up to four bytes, e.g. width 10 gives 30 bytes padded
                    // to 32, and only the pixel bytes are converted.
                    rowSize = 3 * this.keywordsID;
                    if (rowSize % 4 > 0)
                    {
                        rowSize += 4 - (rowSize % 4);
                    }
                    rowBuffer = new Byte[rowSize];
                    rgbRow = new Byte[3 * this.keywordsID];

                    foreach (int row in rowOrder)
                    {
                        keywordsID.Seek((dataOffset + row * rowSize), System.IO.SeekOrigin.Begin);
                        keywordsID.Read(rowBuffer, 0, rowSize);

                        for (int k = 0; k < this.keywordsID; k++)
                        {
                            source = 3 * k;
                            target = 3 * k;
                            rgbRow[target] = rowBuffer[source + 2];
                            rgbRow[target + 1] = rowBuffer[source + 1];
                            rgbRow[target + 2] = rowBuffer[source];
                        }

                        uriSet.Write(rgbRow, 0, rgbRow.Length);
                    }

                    break;

                case 16:
                    rowSize = 2 * this.keywordsID;
                    if (rowSize % 4 > 0)
                    {
                        rowSize += 4 - (rowSize % 4);
                    }
                    rowBuffer = new Byte[rowSize];
                    rgbRow = new Byte[3 * this.keywordsID];

                    foreach (int row in rowOrder)
                    {
                        keywordsID.Seek((dataOffset + row * rowSize), System.IO.SeekOrigin.Begin);
                        keywordsID.Read(rowBuffer, 0, rowSize);

                        for (int k = 0; k < this.keywordsID; k++)
                        {
                            source = 2 * k;
                            target = 3 * k;
                            // Each pixel is read little-endian as three 5-bit fields. A field of 0
                            // to 31 is scaled to 0 to 255 with truncation, so 16 gives 131 and 31
                            // gives 255.
                            pixel = rowBuffer[source] + (rowBuffer[source + 1] << 8);
                            rgbRow[target] = (byte)(((pixel & 0x7c00) >> 10) / 31.0 * 255);
                            rgbRow[target + 1] = (byte)(((pixel & 0x3e0) >> 5) / 31.0 * 255);
                            rgbRow[target + 2] = (byte)((pixel & 0x1f) / 31.0 * 255);
                        }

                        uriSet.Write(rgbRow, 0, rgbRow.Length);
                    }
                    break;

                case 8:
                    // Palette indexes are copied as they are, without the row padding;
                    // DeleteDomain supplies the palette itself.
                    rowSize = this.keywordsID;
                    if (rowSize % 4 > 0)
                    {
                        rowSize += 4 - (rowSize % 4);
                    }
                    rowBuffer = new Byte[rowSize];

                    foreach (int row in rowOrder)
                    {
                        keywordsID.Seek((dataOffset + row * rowSize), System.IO.SeekOrigin.Begin);
                        keywordsID.Read(rowBuffer, 0, rowSize);
                        uriSet.Write(rowBuffer, 0, this.keywordsID);
                    }
                    break;

                case 4:
                    // Two pixels per byte, so width 5 gives 3 data bytes in a 4-byte row, and only
                    // those 3 are kept.
                    rowSize = (this.keywordsID + 1) / 2;
                    if (rowSize % 4 > 0)
                    {
                        rowSize += 4 - (rowSize % 4);
                    }
                    rowBuffer = new Byte[rowSize];
                    nibbleBytes = (this.keywordsID + 1) / 2;
                    foreach (int row in rowOrder)
                    {
                        keywordsID.Seek((dataOffset + row * rowSize), System.IO.SeekOrigin.Begin);
                        keywordsID.Read(rowBuffer, 0, rowSize);
                        uriSet.Write(rowBuffer, 0, nibbleBytes);
                    }
                    break;

                case 1:
                    // Eight pixels per byte, so width 10 gives 2 data bytes padded to 4, and
                    // bitBytes keeps the unpadded count.
                    rowSize = (this.keywordsID + 7) / 8;
                    bitBytes = rowSize;
                    if (rowSize % 4 > 0)
                    {
                        rowSize += 4 - (rowSize % 4);
                    }
                    rowBuffer = new Byte[rowSize];

                    foreach (int row in rowOrder)
                    {
                        keywordsID.Seek((dataOffset + row * rowSize), System.IO.SeekOrigin.Begin);
                        keywordsID.Read(rowBuffer, 0, rowSize);
                        uriSet.Write(rowBuffer, 0, bitBytes);
                    }

                    break;
            }
        }

        /// <summary>
        /// Builds the image dictionary from the state BuildFile left behind. Called before
        /// BuildFile, the bit count is 0 and no color entry is added.
        /// </summary>
        internal ViewEditor DeleteDomain()
        {
            ViewEditor image = new ViewEditor();

            image[AspectSettings.logDisposed] = (PdfObject)AspectSettings.propStoreMap;
            image[AspectSettings.rootFont] = (PdfObject)new PdfNumber(keywordsID);
            image[AspectSettings.valuesHeader] = (PdfObject)new PdfNumber(windowAvailable);
            // BuildFile expands 16, 24 and 32-bit pixels to 8 bits per RGB channel, so anything
            // above 8 is reported as 8.
            image[AspectSettings.addressDisposed] = (PdfObject)new PdfNumber(firstCategory > 8 ? 8 : firstCategory);

            // Rewinds the pixel stream, which BuildFile left at its end, before it is handed on.
            uriSet.Position = 0;
            switch (firstCategory)
            {
                case 4:
                case 8:
                    {
                        ActivityOptions palette = new ActivityOptions();
                        palette.AllocateView = new PaneContext();
                        // Number of palette entries: 16 for 4-bit images and 256 for 8-bit images.
                        palette.RegisterConfig = 1 << firstCategory;
                        palette.ExitTemplate = lastHandler;
                        image[AspectSettings.childPath] = palette.CheckDialog;
                        break;
                    }
                case 16:
                case 24:
                case 32:
                    image[AspectSettings.childPath] = (PdfObject)AspectSettings.idToken;
                    break;
                case 1:
                    {
                        // Holds two fixed names, then 1 (the highest index of the two-entry
                        // palette), then the six palette bytes as a hex string.
                        PdfArray colorSpace = new PdfArray();
                        colorSpace.CheckDeployment(AspectSettings.wrapperCount);
                        colorSpace.CheckDeployment(AspectSettings.idToken);
                        colorSpace.CheckDeployment(new PdfNumber(1));
                        colorSpace.CheckDeployment(new PdfHexString(lastHandler));
                        image[AspectSettings.childPath] = (PdfObject)colorSpace;
                        break;
                    }
            }

            image[AspectSettings.outputInitialized] = (PdfObject)AspectSettings.fontMap;
            image.UnregisterActivator = TemplateResolver.ToggleBitmap((System.IO.Stream)uriSet);

            // Only 32-bit input creates the alpha stream. It becomes a separate 8-bit dictionary
            // of the same width and height, attached to the image.
            if (previousLock != null)
            {
                ViewEditor mask = new ViewEditor();
                mask[AspectSettings.rootFont] = (PdfObject)new PdfNumber(keywordsID);
                mask[AspectSettings.valuesHeader] = (PdfObject)new PdfNumber(windowAvailable);
                mask[AspectSettings.addressDisposed] = (PdfObject)new PdfNumber(8);
                mask[AspectSettings.logDisposed] = (PdfObject)AspectSettings.propStoreMap;
                mask[AspectSettings.childPath] = (PdfObject)AspectSettings.filterLength;
                mask[AspectSettings.outputInitialized] = (PdfObject)AspectSettings.fontMap;
                mask.UnregisterActivator = TemplateResolver.ToggleBitmap((System.IO.Stream)previousLock);

                image[AspectSettings.valuesList] = (PdfObject)mask;
            }

            return image;
        }

        /// <summary>
        /// Reads four bytes and leaves the stream after them. If the stream has fewer than four
        /// bytes, the rest of the header stays zero and matches neither pattern.
        /// </summary>
        internal static bool DeployEditor(Stream keywordsID)
        {
            byte[] header = new byte[4];
            keywordsID.Read(header, 0, 4);
            bool matches = header[0] == 0x42 && header[1] == 0x4D && header[2] == 0x76 && header[3] == 0x45 || header[0] == 0x43 && header[1] == 0x41 && header[2] == 0x50 && header[3] == 0x45;
            return matches;
        }
    }
}
