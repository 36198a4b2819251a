/*
 * Decodes a BMP stream into raw rows of RGB triples or palette indices and wraps them in a PDF
 * image cos stream. HideAssistant has to run first: it fills the shared width, height, bitDepth,
 * palette, imData and, for 32-bit input only, alphaData fields, which ExtractPciture then turns
 * into the image dictionary and its optional soft mask. Output rows are always written top row
 * first, whatever order the file stores them in. NavigateTreeNode is a separate static check for
 * the PNG signature and uses none of this state.
 */
using System;
using GARSALIX.Components.PDF4NET.Imaging.Bmp;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{ //class
    
    
    /// <summary>
    /// Represents a BMP serializer main class. This is an internal class.
    /// </summary>
    internal class DriveStream
    {
        /// <summary>
        /// Member variable holds the width of the image.
        /// </summary>
        private int width;
        /// <summary>
        /// Member variable holds the height of the image.
        /// </summary>
        private int height;
        /// <summary>
        /// Holds the bit depth of the image.
        /// </summary>
        private int bitDepth;
        /// <summary>
        /// Member variabel holds the palette of the image in case image is indexed.
        /// </summary>
        private byte[] palette;
        /// <summary>
        /// Member variable holds alpha channel data.
        /// </summary>
        private PDFBlockStream alphaData;
        /// <summary>
        /// Member variables holds the image data.
        /// </summary>
        private PDFBlockStream imData;

        /// <summary>
        /// Creates a new instance of the BmpSerializer class.
        /// </summary>
        internal DriveStream()
        {
            // Created up front so that HideAssistant can append decoded rows straight away;
            // alphaData stays null unless a 32-bit image is read.
            this.imData = new PDFBlockStream();
        }

        /// <summary>
        /// Decodes bmp stream.
        /// </summary>
        /// <param name="inStream">The stream that contains bmp encoded data.</param>
        internal void HideAssistant(System.IO.Stream inStream)
        {
            // The reader is not disposed, so the caller's stream stays open, and the later Seek
            // calls use that same stream directly.
            System.IO.BinaryReader reader = new System.IO.BinaryReader(inStream);
            // Little-endian read of the two "BM" signature bytes; anything else stops decoding
            // before any field is set.
            if (reader.ReadInt16() != 0x4d42)
            {
                throw new BmpDecodeException(TextFileType.RemoveWindow(26904));
            }

            // file size and reserved fields
            byte[] bmpHeader = reader.ReadBytes(8);
            // Absolute offset of the pixel array from the start of the stream; every row seek
            // below is computed from it, so the stream has to be seekable and positioned at the
            // BMP start.
            int fileOffset = reader.ReadInt32();

            #region Information Header
            // header size
            int headerSize = reader.ReadInt32();
            // image size
            this.width = reader.ReadInt32();
            // A negative height marks a top-down file; the sign is dropped here so that width,
            // height and the PDF Height entry are always positive.
            this.height = reader.ReadInt32();
            int[] rowOrder;
            // rowOrder maps each output row, top row first, to the index of the stored row that
            // holds it.
            if (this.height < 0)
            {
                // rows are stored top-down
                this.height = -this.height;
                rowOrder = new int[this.height];
                for (int i = 0; i < this.height; i++)
                {
                    rowOrder[i] = i;
                }
            }
            else
            {
                // rows are stored bottom-up
                rowOrder = new int[this.height];
                for (int i = 0; i < this.height; i++)
                {
                    // Bottom-up storage puts the top row last, e.g. height 3 gives rowOrder {2, 1,
                    // 0}.
                    rowOrder[i] = this.height - i - 1;
                }
            }

            // planes
            reader.ReadInt16();
            // bit depth
            this.bitDepth = reader.ReadInt16();
            // compression, image size, hres, vres
            // colors used, imp colors
            reader.ReadBytes(24);
            // skip any extra header fields (version 4/5 headers)
            if (headerSize > 40)
            {
                // Version 4 and 5 headers are longer than 40 bytes; skipping the surplus leaves
                // the reader at the palette.
                reader.ReadBytes(headerSize - 40);
            }
            #endregion
                        
            // Only 1, 4 and 8-bit images carry a palette here; for other depths palette stays
            // null.
            if (this.bitDepth == 1 || this.bitDepth == 4 || this.bitDepth == 8)
            {
                // The full 2^n entries are read regardless of the header's colors-used field, e.g.
                // 256 entries and 768 bytes for 8-bit.
                int paletteSize = (int)Math.Pow(2, this.bitDepth);
                this.palette = new byte[3 * paletteSize];
                // Read in the palette. 
                for (int i = 0; i < paletteSize; ++i)
                {

                    // Each file entry is B, G, R plus a filler byte; it is stored as R, G, B so
                    // that it can serve directly as the RGB lookup table of the indexed color
                    // space.
                    this.palette[3 * i + 2] = reader.ReadByte(); // B
                    this.palette[3 * i + 1] = reader.ReadByte(); // G
                    this.palette[3 * i] = reader.ReadByte(); // R
                    byte filler = reader.ReadByte();
                }
            }

            // Moves to the pixel array, skipping whatever lies between the palette and fileOffset.
            inStream.Seek((long)fileOffset, System.IO.SeekOrigin.Begin);
            switch (this.bitDepth)
            {
                case 24:
                    {
                        int rowSize = 3 * this.width;
                        // BMP rows are padded to a multiple of 4 bytes, e.g. width 5 gives 15
                        // bytes padded to 16; the padded size is what locates each row in the
                        // file.
                        if (rowSize % 4 != 0)
                        {
                            rowSize += 4 - rowSize % 4;
                        }
                        byte[] row = new byte[rowSize];
                        byte[] rgb = new byte[3 * this.width];
                        foreach (int rowIndex in rowOrder)
                        {
                            // Seeking per row lets rows be read in rowOrder rather than in file
                            // order.
                            inStream.Seek(fileOffset + rowIndex * rowSize, System.IO.SeekOrigin.Begin);
                            inStream.Read(row, 0, rowSize);
                            for (int x = 0; x < this.width; x++)
                            {
                                // BGR to RGB
                                rgb[3 * x] = row[3 * x + 2];
                                // Only the first 3 * width bytes are converted, so the padding
                                // bytes never reach imData.
                                rgb[3 * x + 1] = row[3 * x + 1];
                                rgb[3 * x + 2] = row[3 * x];
                            }
                            this.imData.Write(rgb, 0, rgb.Length);
                        }
                    }
                    break;

                case 16:
                    {
                        int rowSize = 2 * this.width;
                        if (rowSize % 4 != 0)
                        {
                            rowSize += 4 - rowSize % 4;
                        }
                        byte[] row = new byte[rowSize];
                        byte[] rgb = new byte[3 * this.width];
                        foreach (int rowIndex in rowOrder)
                        {
                            inStream.Seek(fileOffset + rowIndex * rowSize, System.IO.SeekOrigin.Begin);
                            inStream.Read(row, 0, rowSize);
                            for (int x = 0; x < this.width; x++)
                            {
                                // 5 bits per color component
                                int pixel = row[2 * x] + row[2 * x + 1] * 256;
                                // The pixel is a little-endian 16-bit value with three 5-bit
                                // fields, red in bits 10-14; each field is scaled from 0..31 to
                                // 0..255, e.g. 31 gives 255 and 16 gives 131 after truncation.
                                rgb[3 * x] = (byte)(((pixel & 0x7c00) >> 10) / 31f * 255f);
                                rgb[3 * x + 1] = (byte)(((pixel & 0x3e0) >> 5) / 31f * 255f);
                                rgb[3 * x + 2] = (byte)((pixel & 0x1f) / 31f * 255f);
                            }
                            this.imData.Write(rgb, 0, rgb.Length);
                        }
                    }
                    break;

                case 32:
                    {
                        // Only this depth produces alpha data, and that is what later makes
                        // ExtractPciture add an SMask.
                        this.alphaData = new PDFBlockStream();
                        // Four bytes per pixel is already a multiple of 4, so no padding step is
                        // needed.
                        int rowSize = 4 * this.width;
                        byte[] row = new byte[rowSize];
                        byte[] rgb = new byte[3 * this.width];
                        byte[] alpha = new byte[this.width];
                        foreach (int rowIndex in rowOrder)
                        {
                            inStream.Seek(fileOffset + rowIndex * rowSize, System.IO.SeekOrigin.Begin);
                            inStream.Read(row, 0, rowSize);
                            for (int x = 0; x < this.width; x++)
                            {
                                // BGRA to RGB and alpha
                                rgb[3 * x] = row[4 * x + 2];
                                rgb[3 * x + 1] = row[4 * x + 1];
                                rgb[3 * x + 2] = row[4 * x];
                                // Alpha is split into its own stream, one byte per pixel, in the
                                // same row order as the color data.
                                alpha[x] = row[4 * x + 3];
                            }
                            this.imData.Write(rgb, 0, rgb.Length);
                            this.alphaData.Write(alpha, 0, alpha.Length);
                        }
                    }
                    break;

                case 8:
                    {
                        int rowSize = this.width;
                        if (rowSize % 4 != 0)
                        {
                            rowSize += 4 - rowSize % 4;
                        }
                        byte[] row = new byte[rowSize];
                        foreach (int rowIndex in rowOrder)
                        {
                            inStream.Seek(fileOffset + rowIndex * rowSize, System.IO.SeekOrigin.Begin);
                            inStream.Read(row, 0, rowSize);
                            // Palette indices are copied unchanged, one byte per pixel, and only
                            // width bytes per row so the padding is dropped.
                            this.imData.Write(row, 0, this.width);
                        }
                    }
                    break;

                case 4:
                    {
                        // Two pixels per byte rounded up, e.g. width 5 gives 3 bytes, padded to 4
                        // in the file.
                        int rowSize = (this.width + 1) / 2;
                        if (rowSize % 4 != 0)
                        {
                            rowSize += 4 - rowSize % 4;
                        }
                        byte[] row = new byte[rowSize];
                        int bytesPerRow = (this.width + 1) / 2;
                        foreach (int rowIndex in rowOrder)
                        {
                            inStream.Seek(fileOffset + rowIndex * rowSize, System.IO.SeekOrigin.Begin);
                            inStream.Read(row, 0, rowSize);
                            // The packed nibbles are kept as they are, matching the
                            // BitsPerComponent of 4 that ExtractPciture writes for this depth.
                            this.imData.Write(row, 0, bytesPerRow);
                        }
                    }
                    break;

                case 1:
                    {
                        // Eight pixels per byte rounded up, e.g. width 10 gives 2 bytes of data in
                        // a 4-byte file row; bytesPerRow keeps the unpadded count.
                        int rowSize = (this.width + 7) / 8;
                        int bytesPerRow = rowSize;
                        if (rowSize % 4 != 0)
                        {
                            rowSize += 4 - rowSize % 4;
                        }
                        byte[] row = new byte[rowSize];
                        foreach (int rowIndex in rowOrder)
                        {
                            inStream.Seek(fileOffset + rowIndex * rowSize, System.IO.SeekOrigin.Begin);
                            inStream.Read(row, 0, rowSize);
                            this.imData.Write(row, 0, bytesPerRow);
                        }
                    }
                    break;

                // For any other depth nothing is written, imData stays empty and ExtractPciture
                // sets no ColorSpace.
                default:
                    break;
            }           
        }
        
        /// <summary>
        /// Assemble the image based on PDF4NET cos object, from the informaiton
        /// decoded previously from the bmp stream.
        /// </summary>
        /// <returns>The the image based on PDF4NET cos object, from the informaiton
        /// decoded previously from the bmp stream.</returns>
        internal PDFCosStream ExtractPciture()
        {
            PDFCosStream image = new PDFCosStream();
            image[PDFNames.Subtype] = PDFNames.Image;
            image[PDFNames.Width] = new PDFCosNumber(this.width);
            image[PDFNames.Height] = new PDFCosNumber(this.height);
            // Component depth is capped at 8, so 16, 24 and 32-bit input all become 8 bits per RGB
            // component, while 1, 4 and 8 are kept as index widths.
            image[PDFNames.BitsPerComponent] = new PDFCosNumber(
                this.bitDepth > 8 ? 8 : this.bitDepth);
            // HideAssistant leaves imData positioned at its end; rewinding makes the data start at
            // the first row.
            this.imData.Position = 0;

            switch (this.bitDepth)
            {
                case 16:
                case 24:
                case 32:
                    image[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
                    break;

                case 4:
                case 8:                
                    PDFIndexedColorSpace indexedColorSpace = new PDFIndexedColorSpace();
                    indexedColorSpace.BaseColorSpace = new PDFRgbColorSpace();
                    // The count is the number of palette entries, e.g. 16 for 4-bit and 256 for
                    // 8-bit, matching the 3 * 2^n bytes read into palette.
                    indexedColorSpace.ColorCount = 1 << this.bitDepth;
                    indexedColorSpace.ColorTable = this.palette;
                    image[PDFNames.ColorSpace] = indexedColorSpace.CosObject;
                    break;

                // For 1-bit images the indexed color space is built by hand as [Indexed DeviceRGB
                // 1 table], where 1 is the highest index and the table is the 6-byte palette.
                case 1:
                    PDFCosArray colorSpace = new PDFCosArray();
                    colorSpace.Add(PDFNames.Indexed);
                    colorSpace.Add(PDFNames.DeviceRGB);
                    colorSpace.Add(new PDFCosNumber(1));
                    colorSpace.Add(new PDFCosBinaryString((this.palette)));
                    image[PDFNames.ColorSpace] = colorSpace;
                    break;
            }

            // The filter is declared here and the stream returned by PathStream.TestIcon is
            // attached as the data that filter applies to; the soft mask below is set up the same
            // way.
            image[PDFNames.Filter] = PDFNames.FlateDecode;            
            image.InternalStream = PathStream.TestIcon(this.imData);

            // Present only after a 32-bit decode; the mask is an 8-bit DeviceGray image with the
            // same width and height as the color image.
            if (this.alphaData != null)
            {
                PDFCosStream smask = new PDFCosStream();
                smask[PDFNames.Width] = new PDFCosNumber(this.width);
                smask[PDFNames.Height] = new PDFCosNumber(this.height);
                smask[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
                smask[PDFNames.Subtype] = PDFNames.Image;
                smask[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                smask[PDFNames.Filter] = PDFNames.FlateDecode;
                smask.InternalStream = PathStream.TestIcon(this.alphaData);
                image[PDFNames.SMask] = smask;
            }

            return image;
        }        

        /// <summary>
        /// Validates whether inStream contains PNG data.
        /// </summary>
        /// <param name="inStream">The stream to validate PNG data in.</param>
        /// <returns>Returns true if inStream contains PNG data, false - otherwise.</returns>
        internal static bool NavigateTreeNode(System.IO.Stream inStream)
        {
            // Eight bytes is the length of the PNG signature.
            byte[] sig = new byte[8];

            // This read advances the caller's stream by up to 8 bytes, so callers have to
            // reposition it before decoding.
            int count = inStream.Read(sig, 0, 8);

            // The expected bytes are 137, then "PNG", CR, LF, 0x1A and LF; if fewer than 8 bytes
            // were read, the untouched zero bytes make the check fail.
            if (sig[0] == 137)
            {
                if (sig[1] == 80
                    && sig[2] == 78
                    && sig[3] == 71
                    && sig[4] == 13
                    && sig[5] == 10
                    && sig[6] == 26
                    && sig[7] == 10)
                {
                    return true;
                }
            }
            return false;
        }


    } //class




} //namespace
