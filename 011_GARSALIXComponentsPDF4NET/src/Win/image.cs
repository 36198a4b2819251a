/*
 * Turns raster image data into PDF image objects and adds drawing and byte-encoding helpers.
 * ProjectResolver reads one GIF image descriptor with its LZW sub-blocks, decodes them to one
 * palette index per pixel, and wraps them in an Indexed DeviceRGB image. ComponentSerializer reads
 * BMP rows into top-down indices or RGB triplets plus optional alpha, and builds the image with an
 * SMask. In both, the reading method must run first, because the building method uses the sizes,
 * palette and buffers it fills. ProcessDesigner draws onto an assigned PDFCanvas, and two
 * PartitionOptions subclasses rewrite byte arrays into encoded sequences.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Imaging.Bmp;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Plain holder: each property reads and writes one backing field, with no checks or side
    /// effects.
    /// </summary>
    internal class ImageDesigner
    {
        private ToolbarEditor editor;

        private BookmarkService bookmarkService;

        private uint code;

        private double value;

        private int count;

        internal ToolbarEditor ListBuilder
        {
            get { return editor; }
            set { editor = value; }
        }

        internal BookmarkService QuoteAssistant
        {
            get { return bookmarkService; }
            set { bookmarkService = value; }
        }

        internal uint PrintQueue
        {
            get { return code; }
            set { code = value; }
        }

        internal double ConnectTemplate
        {
            get { return this.value; }
            set { this.value = value; }
        }

        internal int ConnectForm
        {
            get { return count; }
            set { count = value; }
        }
    }

    /// <summary>
    /// Decodes one GIF image (descriptor plus LZW data) into a PDF indexed image. ListPciture must
    /// succeed before LoadBookmark is called, since LoadBookmark reads the width, height, code size
    /// and buffered compressed data that ListPciture fills.
    /// </summary>
    internal class ProjectResolver
    {
        private int left;

        private int top;

        private int width;

        private int height;

        private int backgroundColorIndex;

        /// <summary>
        /// Three bytes (RGB) per palette entry. It starts as the table passed to the constructor
        /// and is replaced when the image descriptor carries its own table.
        /// </summary>
        private byte[] colorTable;

        private bool interlaced;

        private int minimumCodeSize;

        /// <summary>
        /// A value of -1 means there is no transparent index. Any other value becomes a color-key
        /// Mask in LoadBookmark.
        /// </summary>
        private int transparentColorIndex;

        /// <summary>
        /// Concatenation of all data sub-block payloads. It is rewound to position 0 once reading
        /// ends, so DecodeImageData can consume it from the start.
        /// </summary>
        private PDFBlockStream compressedData;

        internal ProjectResolver(int backgroundColorIndex, int transparentColorIndex, byte[] colorTable)
        {
            this.backgroundColorIndex = backgroundColorIndex;
            this.transparentColorIndex = transparentColorIndex;
            this.colorTable = colorTable;
            this.compressedData = new PDFBlockStream();
        }

        internal int ExtractPackage
        {
            get { return this.width; }
        }

        internal int ViewRegistry
        {
            get { return this.height; }
        }

        /// <summary>
        /// Reads from the current stream position. It returns false instead of throwing when the
        /// size overflows, the color table is truncated, the code size is bad or a sub-block is
        /// short. On success the stream is left after the terminating zero-length block.
        /// </summary>
        internal bool ListPciture(Stream stream)
        {
            EditorDesigner reader = new EditorDesigner(stream);

            this.left = reader.FindConnection();
            this.top = reader.FindConnection();
            this.width = reader.FindConnection();
            this.height = reader.FindConnection();

            // Rejects sizes whose pixel count would not fit an int, since DecodeImageData
            // allocates width * height bytes.
            if (this.width < 0 || this.height < 0 || (long)this.width * this.height > int.MaxValue)
            {
                return false;
            }

            byte flag = (byte)reader.QuoteAssistant();

            bool globalColorTableFlag = (flag & 0x80) == 0x80;
            // The entry count is 2^(n+1) for the low three bits n. For example, flag 0x87 gives
            // 256 entries and a 768-byte table, and flag 0x80 gives 2 entries.
            int myBitsPerPixel = 1 << ((flag & 0x07) + 1);

            if (globalColorTableFlag)
            {
                this.colorTable = new byte[3 * myBitsPerPixel];
            }

            // Bit 0x40 marks rows stored in the four-pass interlaced order, which is undone after
            // decoding.
            interlaced = (flag & 0x40) == 0x40;

            if (globalColorTableFlag)
            {
                if (stream.Read(this.colorTable, 0, this.colorTable.Length) != this.colorTable.Length)
                {
                    return false;
                }
            }

            this.minimumCodeSize = stream.ReadByte();

            // Code sizes above 11 are rejected, because the first code width is size + 1 and codes
            // are capped at 12 bits. A value of -1 means the stream has ended.
            if (this.minimumCodeSize == -1 || this.minimumCodeSize > 11)
            {
                return false;
            }

            // The data is a chain of sub-blocks, each a length byte (at most 255, matching the
            // buffer) followed by that many bytes. A zero length, or end of stream (-1), ends the
            // loop.
            int length = stream.ReadByte();
            byte[] buffer = new byte[255];
            while (length > 0)
            {
                if (stream.Read(buffer, 0, length) != length)
                {
                    return false;
                }

                this.compressedData.Write(buffer, 0, length);

                length = stream.ReadByte();
            }

            this.compressedData.Position = 0;

            return true;
        }

        /// <summary>
        /// Builds an 8-bit Indexed image over DeviceRGB. Each decoded byte is a palette index, and
        /// the palette goes into its own stream as the lookup table.
        /// </summary>
        internal PDFCosStream LoadBookmark(bool flag)
        {
            PDFCosStream imageDictionary = new PDFCosStream();
            imageDictionary[PDFNames.Filter] = PDFNames.FlateDecode;
            imageDictionary[PDFNames.Subtype] = PDFNames.Image;

            imageDictionary[PDFNames.Width] = new PDFCosNumber(this.ExtractPackage);
            imageDictionary[PDFNames.Height] = new PDFCosNumber(this.ViewRegistry);
           
            imageDictionary[PDFNames.BitsPerComponent] = new PDFCosNumber(8);	// Fixed value

            // Filter.ConnectForm receives the decoded index bytes, and its result becomes the
            // stream content declared with FlateDecode.
            imageDictionary.InternalStream = Filter.ConnectForm(this.DecodeImageData());

            if (this.transparentColorIndex != -1)
            {
                // A color-key mask [t t] tells a PDF reader not to paint pixels whose index equals
                // t.
                PDFCosArray maskArray = new PDFCosArray();
                maskArray.Add(new PDFCosNumber(this.transparentColorIndex));
                maskArray.Add(new PDFCosNumber(this.transparentColorIndex));
                imageDictionary[PDFNames.Mask] = maskArray;
            }

            PDFCosStream lookupObj = new PDFCosStream();
            lookupObj[PDFNames.Filter] = PDFNames.FlateDecode;

            lookupObj.InternalStream = Filter.ConnectForm(new MemoryStream(this.colorTable));

            PDFCosArray arr = new PDFCosArray();
            arr.Add(PDFNames.Indexed);
            arr.Add(PDFNames.DeviceRGB);
            // Hival is the highest valid index: a 768-byte table gives 255, and a 6-byte table
            // gives 1.
            arr.Add(new PDFCosNumber(this.colorTable.Length / 3 - 1));
            arr.Add(lookupObj);

            imageDictionary[PDFNames.ColorSpace] = arr;

            return imageDictionary;
        }

        /// <summary>
        /// LZW decoder in the GIF layout. Codes are read least-significant bit first, and each is
        /// expanded through the prefix/suffix tables onto a stack in reverse order. Pixels are then
        /// popped one per loop pass until width * height pixels are written, or until an end code
        /// or an invalid code stops decoding early.
        /// </summary>
        private PDFStream DecodeImageData()
        {
            PDFMemoryStream result = new PDFMemoryStream(this.width * this.height);

            int pixelsCount = this.width * this.height;

            // Example with minimum code size 2: codes start 3 bits wide, clear is 4, end is 5, and
            // the first free dictionary slot is 6.
            int codeSize = this.minimumCodeSize + 1;
            int clearCode = 1 << this.minimumCodeSize;
            int endCode = clearCode + 1;
            int available = endCode + 1;
            int oldCode = -1;
            int code = -1;
            int codeMask = (1 << codeSize) - 1;
            int bits = 0;

            // The 4096 entries cover every 12-bit code. pixelStack holds one extra slot for the
            // first pixel pushed in the code == available case.
            int[] prefix = new int[4096];
            int[] suffix = new int[4096];
            int[] pixelStack = new int[4097];

            int pixelStackIndex = 0;
            int pixelIndex = 0;
            int data = 0;
            int first = 0;
            int inCode = -1;

            // Root codes below clearCode stand for themselves as single pixels.
            for (code = 0; code < clearCode; code++)
            {
                prefix[code] = 0;
                suffix[code] = (byte)code;
            }

            while (pixelIndex < pixelsCount)
            {
                // A new code is decoded only once every pixel of the previous expansion has been
                // popped.
                if (pixelStackIndex == 0)
                {
                    if (bits < codeSize)
                    {
                        // Incoming bytes are appended above the bits still pending, so a code may
                        // straddle a byte boundary.
                        data += this.compressedData.ReadByte() << bits;
                        bits += 8;
                        continue;
                    }
                    code = data & codeMask;
                    data >>= codeSize;
                    bits -= codeSize;
                    // A code beyond the next free slot cannot be valid. Both such a code and the
                    // end code stop decoding, leaving any remaining pixels unwritten.
                    if (code > available || code == endCode)
                    {
                        break;
                    }
                    // Clear resets the code width and shrinks the dictionary back to the roots.
                    // The next code is then emitted without adding an entry.
                    if (code == clearCode)
                    {
                        codeSize = this.minimumCodeSize + 1;
                        codeMask = (1 << codeSize) - 1;
                        available = clearCode + 2;
                        oldCode = -1;

                        continue;
                    }
                    if (oldCode == -1)
                    {
                        pixelStack[pixelStackIndex++] = suffix[code];
                        oldCode = code;
                        first = code;
                        continue;
                    }
                    inCode = code;
                    // A code equal to the next free slot is not yet defined. Its string is the
                    // previous string plus that string's own first pixel, so first is pushed and
                    // expansion continues from oldCode.
                    if (code == available)
                    {
                        pixelStack[pixelStackIndex++] = (byte)first;
                        code = oldCode;
                    }
                    // Walking the prefix chain pushes pixels last to first, and popping them later
                    // restores the right order.
                    while (code > clearCode)
                    {
                        pixelStack[pixelStackIndex++] = suffix[code];
                        code = prefix[code];
                    }

                    first = suffix[code];

                    if (available > 4096)
                    {
                        break;
                    }
                    pixelStack[pixelStackIndex++] = first;
                    // The new entry is the previous string followed by the first pixel of the
                    // current one. Once 4096 entries exist, the table is frozen and codes stay at
                    // 12 bits.
                    if (available < 4096)
                    {
                        prefix[available] = oldCode;
                        suffix[available] = first;
                        available++;
                    }
                    // The code width grows when the next slot no longer fits; for example, it goes
                    // from 3 to 4 bits when available reaches 8.
                    if (available == codeMask + 1 && available < 4096)
                    {
                        codeSize++;
                        codeMask = (1 << codeSize) - 1;
                    }
                    oldCode = inCode;
                }
                // Pops one pixel per pass; the outer loop decodes another code once the stack is
                // empty.
                pixelStackIndex--;
                result.WriteByte((byte)pixelStack[pixelStackIndex]);
                pixelIndex++;
            }

            // Deinterlace if neccesary
            if (this.interlaced)
            {
                byte[] lines = result.Buffer;
                byte[] images = new byte[pixelsCount];
                // Pairs of (first row, row step) for the four passes: rows 0,8,16..., then
                // 4,12,..., then 2,6,..., then 1,3,5....
                int[] order = new int[] { 0, 8, 4, 8, 2, 4, 1, 2 };

                int maxLines = 0;
                int num = 0;

                for (int i = 0; i < 4; i++)
                {
                    // Rows in a pass = ceiling((height - start) / step). For height 10, the passes
                    // hold 2, 1, 2 and 5 rows, which together make all 10.
                    maxLines = (this.height - order[2 * i] + order[2 * i + 1] - 1) / order[2 * i + 1];

                    for (int j = 0; j < maxLines; j++)
                    {
                        // Rows are taken in stored order (num) and copied to their real row
                        // position in the scratch buffer.
                        System.Buffer.BlockCopy(lines, num * this.width, images, (order[2 * i] + order[2 * i + 1] * j)  * this.width, this.width);
                        num++;
                    }
                }

                // The reordered rows are copied back over the decoder's own buffer, so the
                // returned stream keeps its single allocation.
                System.Buffer.BlockCopy(images, 0, lines, 0, pixelsCount);
            }

            result.Position = 0;

            return result;
        }
    }

    /// <summary>
    /// Reads an uncompressed BMP into rows of top-down pixel data and builds the matching PDF
    /// image. QuoteAssistant must be called before PrintQueue.
    /// </summary>
    internal class ComponentSerializer
    {
        private int width;

        private int height;

        private int bitCount;

        private byte[] palette;

        /// <summary>
        /// Created only for 32-bit input, where it holds one alpha byte per pixel. PrintQueue emits
        /// an SMask only when this is not null.
        /// </summary>
        private PDFBlockStream alphaData;

        /// <summary>
        /// Holds palette indices packed as in the file for 1, 4 and 8 bits per pixel, and three RGB
        /// bytes per pixel for 16, 24 and 32 bits. Rows are written from the top down.
        /// </summary>
        private PDFBlockStream imageData;

        internal ComponentSerializer()
        {
            this.imageData = new PDFBlockStream();
        }

        /// <summary>
        /// Throws BmpDecodeException on a wrong signature, or on header fields that do not fit the
        /// stream. The stream must support Seek and Length. Each row is reached by seeking, so the
        /// order in which rows are stored does not matter.
        /// </summary>
        internal void QuoteAssistant(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);

            // BinaryReader reads little-endian, so this compares the two signature bytes as one
            // 16-bit value.
            if (reader.ReadInt16() != 0x4d42)
            {
                throw new BmpDecodeException(FileAttribute.DisablePackage(27089));
            }

            // Skips the file-size and reserved fields to reach the pixel data offset, then reads
            // the info-header size.
            byte[] t0 = reader.ReadBytes(8);
            int bmpOffset = reader.ReadInt32();
            int t1 = reader.ReadInt32();

            this.width = reader.ReadInt32();

            this.height = reader.ReadInt32();

            short t2 = reader.ReadInt16();

            this.bitCount = reader.ReadInt16();

            // Width must be positive and height non-zero. int.MinValue is refused because its
            // negation does not fit an int.
            if (this.width <= 0 || this.height == 0 || this.height == int.MinValue || this.bitCount < 0 || bmpOffset < 0 || bmpOffset > stream.Length)
            {
                throw new BmpDecodeException(FileAttribute.DisablePackage(27089));
            }

            // Stored rows are padded to a multiple of 4 bytes; for example, 10 pixels at 24 bits
            // give (240 + 31) / 32 * 4 = 32 bytes. The following test refuses heights whose rows
            // would run past the end of the stream.
            long rowSize = ((long)this.width * this.bitCount + 31) / 32 * 4;
            if (rowSize > 0 && Math.Abs((long)this.height) > (stream.Length - bmpOffset) / rowSize)
            {
                throw new BmpDecodeException(FileAttribute.DisablePackage(27089));
            }

            // Maps each output row to the stored row index that is read for it.
            int[] recordNumbers = new int[Math.Abs(this.height)];

            // A negative height means rows are stored top-down, so output row i is stored row i.
            if (this.height < 0)
            {
                this.height = -this.height;

                for (int i = 0; i < this.height; i++)
                {
                    recordNumbers[i] = i;
                }
            }
            else
            {

                // A positive height means bottom-up storage; for height 3, the stored rows are
                // read in the order 2, 1, 0.
                for (int i = 0; i < this.height; i++)
                {
                    recordNumbers[i] = this.height - i - 1;
                }
            }

            // The palette starts after the 14-byte file header and the info header, whose size is
            // taken as at least 40.
            long t3 = stream.Seek(14L + Math.Max(40, t1), SeekOrigin.Begin);

            if (this.bitCount == 1 || this.bitCount == 4 || this.bitCount == 8)
            {
                // Always reads 2^bitCount entries; for example, 16 entries for 4 bits.
                int paletteSize = (int)Math.Pow(2, this.bitCount);
                this.palette = new byte[3 * paletteSize];

                for (int i = 0; i < paletteSize; i++)
                {
                    // Stored entries are blue, green, red and reserved. They are rearranged to
                    // red, green, blue, and the reserved byte is dropped.
                    this.palette[3 * i + 2] = reader.ReadByte();
                    this.palette[3 * i + 1] = reader.ReadByte();
                    this.palette[3 * i] = reader.ReadByte();
                    byte t4 = reader.ReadByte();
                }
            }

            long t5 = stream.Seek(bmpOffset, SeekOrigin.Begin);

            int read = this.bitCount;

            // Bit counts not handled here leave imageData empty without raising an error.
            switch (read)
            {
                case 1:
                    {
                        // Row bytes in the file are rounded up to a multiple of 4, but only
                        // bytesWidth of them are kept. For example, width 10 gives 2 data bytes
                        // within a 4-byte stored row.
                        int bps = ((this.width + 7) / 8);
                        int bytesWidth = bps;

                        if (bps % 4 != 0)
                        {
                            bps += 4 - bps % 4;
                        }

                        byte[] readarr = new byte[bps];

                        foreach (int i in recordNumbers)
                        {
                            long t6 = stream.Seek(bmpOffset + i * bps, SeekOrigin.Begin);
                            int t7 = stream.Read(readarr, 0, bps);

                            this.imageData.Write(readarr, 0, bytesWidth);
                        }
                    }
                    break;
                case 4:
                    {
                        // Two pixels per byte, so width 5 gives 3 data bytes within a 4-byte
                        // stored row.
                        int bps = ((this.width + 1) / 2);

                        if (bps % 4 != 0)
                        {
                            bps += 4 - bps % 4;
                        }

                        byte[] readarr = new byte[bps];
                        int bitesWidth = ((this.width + 1) / 2);

                        foreach (int i in recordNumbers)
                        {
                            long t8 = stream.Seek(bmpOffset + i * bps, SeekOrigin.Begin);
                            int t9 = stream.Read(readarr, 0, bps);

                            this.imageData.Write(readarr, 0, bitesWidth);
                        }
                    }
                    break;
                case 8:
                    {
                        // One byte per pixel, so width 6 is stored in 8 bytes and the last 2 are
                        // dropped.
                        int bps = this.width;

                        if (bps % 4 != 0)
                        {
                            bps += 4 - bps % 4;
                        }

                        byte[] readarr = new byte[bps];

                        foreach (int i in recordNumbers)
                        {
                            long t10 = stream.Seek(bmpOffset + i * bps, SeekOrigin.Begin);
                            int t11 = stream.Read(readarr, 0, bps);

                            this.imageData.Write(readarr, 0, this.width);
                        }
                    }
                    break;
                case 16:
                    {
                        int bps = 2 * this.width;

                        if (bps % 4 != 0)
                        {
                            bps += 4 - bps % 4;
                        }

                        byte[] readarr = new byte[bps];
                        byte[] writearr = new byte[3 * this.width];

                        foreach (int i in recordNumbers)
                        {
                            long t12 = stream.Seek(bmpOffset + i * bps, SeekOrigin.Begin);

                            stream.Read(readarr, 0, bps);

                            for (int j = 0; j < this.width; j++)
                            {
                                int p1 = 2 * j;
                                int p2 = 3 * j;

                                // A little-endian 16-bit pixel with 5 bits each of red (bits
                                // 10-14), green (5-9) and blue (0-4), each scaled to 0-255. For
                                // example, 0x7C00 becomes 255, 0, 0.
                                int i1 = readarr[p1] + readarr[p1 + 1] * 256;

                                writearr[p2] = (byte)((((i1 & 0x7c00) >> 10) / 31F) * 255);
                                writearr[p2 + 1] = (byte)((((i1 & 0x03e0) >> 5) / 31F) * 255);
                                writearr[p2 + 2] = (byte)(((i1 & 0x001f)) / 31F * 255);
                            }

                            this.imageData.Write(writearr, 0, writearr.Length);
                        }
                    }
                    break;
                case 24:
                    {
                        int bps = 3 * this.width;

                        if (bps % 4 != 0)
                        {
                            bps += 4 - bps % 4;
                        }

                        byte[] readarr = new byte[bps];
                        byte[] writearr = new byte[3 * this.width];

                        foreach (int i in recordNumbers)
                        {
                            long t13 = stream.Seek(bmpOffset + i * bps, SeekOrigin.Begin);
                            int t14 = stream.Read(readarr, 0, bps);

                            for (int j = 0; j < this.width; j++)
                            {
                                int p1 = 3 * j;
                                int p2 = 3 * j;

                                // The stored order is blue, green, red, which is swapped to red,
                                // green, blue.
                                writearr[p2] = readarr[p1 + 2];
                                writearr[p2 + 1] = readarr[p1 + 1];
                                writearr[p2 + 2] = readarr[p1];
                            }

                            this.imageData.Write(writearr, 0, writearr.Length);
                        }
                    }
                    break;
                case 32:
                    {
                        this.alphaData = new PDFBlockStream();

                        // Four bytes per pixel is already a multiple of 4, so no row padding is
                        // added.
                        int bps = 4 * this.width;

                        byte[] readarr = new byte[bps];
                        byte[] writearr = new byte[3 * this.width];
                        byte[] alphaArr = new byte[this.width];

                        foreach (int i in recordNumbers)
                        {
                            long t15 = stream.Seek(bmpOffset + i * bps, SeekOrigin.Begin);
                            int t16 = stream.Read(readarr, 0, bps);

                            for (int j = 0; j < this.width; j++)
                            {
                                int p1 = 4 * j;
                                int p2 = 3 * j;

                                writearr[p2] = readarr[p1 + 2];
                                writearr[p2 + 1] = readarr[p1 + 1];
                                writearr[p2 + 2] = readarr[p1];

                                // The fourth byte of each pixel goes to the separate alpha stream,
                                // in the same row order as the color data.
                                alphaArr[j] = readarr[p1 + 3];
                            }

                            this.imageData.Write(writearr, 0, writearr.Length);
                            this.alphaData.Write(alphaArr, 0, alphaArr.Length);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// BitsPerComponent is the file's bit depth up to 8, because deeper input was expanded to
        /// 8-bit RGB. For 32-bit input, the alpha becomes a DeviceGray soft mask of the same size.
        /// </summary>
        internal PDFCosStream PrintQueue()
        {
            PDFCosStream imageDictionary = new PDFCosStream();

            imageDictionary[PDFNames.Subtype] = PDFNames.Image;

            imageDictionary[PDFNames.Width] = new PDFCosNumber(this.width);
            imageDictionary[PDFNames.Height] = new PDFCosNumber(this.height);

            imageDictionary[PDFNames.BitsPerComponent] = new PDFCosNumber(this.bitCount <= 8 ? this.bitCount : 8);

            // Rewinds the pixel buffer filled by QuoteAssistant, so the whole image is handed to
            // Filter.ConnectForm.
            this.imageData.Position = 0;

            switch (this.bitCount)
            {
                case 1: // export the palette 
                    PDFCosArray arr = new PDFCosArray();
                    arr.Add(PDFNames.Indexed);
                    arr.Add(PDFNames.DeviceRGB);
                    // The highest index is 1, matching the two-entry palette, which is written
                    // inline as a binary string.
                    arr.Add(new PDFCosNumber(1));
                    arr.Add(new PDFCosBinaryString(this.palette));
                    imageDictionary[PDFNames.ColorSpace] = arr;
                    break;
                case 4:
                case 8:
                    // export the palette
                    var ics = new PDFIndexedColorSpace();
                    ics.BaseColorSpace = new PDFRgbColorSpace();
                    // 16 colors for 4 bits and 256 for 8 bits, matching the palette size that was
                    // read.
                    ics.ColorCount = 1 << this.bitCount;
                    ics.ColorTable = this.palette;
                    imageDictionary[PDFNames.ColorSpace] = ics.CosObject;
                    break;
                case 16:
                case 24:
                case 32:
                    imageDictionary[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
                    break;
            }

            imageDictionary[PDFNames.Filter] = PDFNames.FlateDecode;
            imageDictionary.InternalStream = Filter.ConnectForm(this.imageData);

            if (this.alphaData!= null)
            {
                PDFCosStream smask = new PDFCosStream();
                smask[PDFNames.Width] = new PDFCosNumber(this.width);
                smask[PDFNames.Height] = new PDFCosNumber(this.height);
                smask[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
                smask[PDFNames.Subtype] = PDFNames.Image;
                smask[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                smask[PDFNames.Filter] = PDFNames.FlateDecode;
                smask.InternalStream = Filter.ConnectForm(this.alphaData);

                imageDictionary[PDFNames.SMask ] = smask;
            }

            return imageDictionary;
        }

        /// <summary>
        /// Reads eight bytes and returns true only if they equal a fixed signature. The stream is
        /// not rewound. A short read leaves zeros in the rest of the buffer, so the check fails.
        /// </summary>
        internal static bool ConnectTemplate(Stream stream)
        {
            byte[] buffer = new byte[8];

            int num = stream.Read(buffer, 0, 8);

            if (buffer[0] == 0x89 && buffer[1] == 0x50 && buffer[2] == 0x4E && buffer[3] == 0x47 &&
                buffer[4] == 0x0D && buffer[5] == 0x0A && buffer[6] == 0x1A && buffer[7] == 0x0A)
                return true;
            else
                return false;
        }
    }

    /// <summary>
    /// Draws lines, filled rectangles and aligned text onto the canvas set through DisablePackage,
    /// which must be assigned before any drawing call.
    /// </summary>
    internal class ProcessDesigner
    {
        private PDFCanvas canvas;

        internal PDFCanvas DisablePackage
        {
            get { return canvas; }
            set { canvas = value; }
        }

        internal void ConnectBuilder(double x1, double y1, double x2, double y2, PDFColor color)
        {
            // Draws a thin line, about 0.3 units wide, in the given color.
            PDFPen pen = new PDFPen(color, 0.30000001192092896);
            canvas.DrawLine(pen, x1, y1, x2, y2);
        }

        internal void FindConnection(double x, double y, double width, double height, PDFColor color)
        {
            // Zero width draws nothing; otherwise the rectangle is filled with no outline.
            if (width == 0)
            {
                return;
            }  
            
            PDFBrush brush = new PDFBrush(color);
            canvas.DrawRectangle(null, brush, x, y, width, height, 0);
        }

        internal void ReduceStore(string text, PDFFont font, double x, double y, double width, double height, double backgroundWidth, PDFStringVerticalAlign verticalAlign, PDFColor textColor, PDFColor backgroundColor)
        {
            // Convenience overload that centers the text horizontally.
            this.ReduceStore(text, font, x, y, width, height, backgroundWidth, PDFStringHorizontalAlign.Center, verticalAlign, textColor, backgroundColor);
        }

        /// <summary>
        /// The X anchor follows the horizontal alignment. The background band and Y are set only
        /// for Top and Bottom; there the band is as tall as the font size and centered on the
        /// middle of the box.
        /// </summary>
        internal void ReduceStore(string text, PDFFont font, double x, double y, double width, double height, double backgroundWidth, PDFStringHorizontalAlign horizontalAlign, PDFStringVerticalAlign verticalAlign, PDFColor textColor, PDFColor backgroundColor)
        {
            PDFBrush brush = new PDFBrush(textColor);
            PDFBrush background = null;
            if (backgroundColor != null)
            {
                background = new PDFBrush(backgroundColor);
            }
            
            // The font size serves as the height of the background band and as the bottom offset.
            double magin = font.Size;

            PDFStringAppearanceOptions drawOptions = new PDFStringAppearanceOptions(font, null, brush);

            PDFStringLayoutOptions layoutOptions = new PDFStringLayoutOptions();
            layoutOptions.HorizontalAlign = horizontalAlign;
            layoutOptions.VerticalAlign = verticalAlign;

            // Example for x 10 and width 100: Center anchors at 60, Right at 110 and Left at 10.
            // Unlisted values fall through to Left.
            switch (horizontalAlign)
            {
                case PDFStringHorizontalAlign.Center:
                    layoutOptions.X = x + width / 2;
                    break;
                case PDFStringHorizontalAlign.Right:
                    layoutOptions.X = x + width;
                    break;
                default:
                case PDFStringHorizontalAlign.Left:
                    layoutOptions.X = x;
                    break;
            }

            if (verticalAlign == PDFStringVerticalAlign.Top)
            {
                // The band is backgroundWidth wide and centered on x + width / 2, whatever the
                // horizontal alignment.
                this.canvas.DrawRectangle(null, background, x + width / 2 - backgroundWidth / 2, y, backgroundWidth, magin, 0);
                layoutOptions.Y = y;
            }

            if (verticalAlign == PDFStringVerticalAlign.Bottom)
            {
                this.canvas.DrawRectangle(null, background, x + width / 2 - backgroundWidth / 2, y + height - magin, backgroundWidth, magin, 0);
                // The text is anchored a tenth of the font size above the bottom edge, inside the
                // band drawn just above.
                layoutOptions.Y = y + height - magin * 0.1;
            }

            canvas.DrawString(text, drawOptions, layoutOptions);
        }
    }
    
    /// <summary>
    /// Rewrites bytes into a compact code. Digit pairs become one byte, other bytes below 127 are
    /// shifted by one, and bytes of 127 or above become a two-byte escape.
    /// </summary>
    internal class Package : PartitionOptions
    {
        internal override byte[] CleanVector(byte[] data)
        {
            // Null input yields null, and an empty array yields an empty array.
            if (data == null)
            {
                return null;
            }

            MemoryStream ms = new MemoryStream();

            for (int i = 0; i < data.Length; i++)
            {
                if (data[i] < 127)
                {
                    bool writed = false;

                    // Two adjacent ASCII digits (48-57) are packed into one byte, 130 + their
                    // two-digit value; "42" becomes 172. i then skips the second digit.
                    if ((data[i] >= 48) &&
                        (data[i] <= 57) &&
                        ((i + 1) < data.Length) &&
                        (data[i + 1] >= 48) &&
                        (data[i + 1] <= 57))
                    {
                        byte code = (byte)(130 + ((data[i] - 48) * 10) + (data[i + 1] - 48));
                        ms.WriteByte(code);
                        i++;
                        writed = true;
                    }

                    if (!writed)
                    {
                        // A single byte below 127 is written as value + 1; for example, 65 is
                        // written as 66.
                        ms.WriteByte((byte)(data[i] + 1));
                    }
                }
                else
                {
                    // Bytes from 127 up are written as 0xEB followed by value - 127. For example,
                    // 200 becomes 0xEB, 73, and 127 becomes 0xEB, 0.
                    ms.WriteByte((byte)0xEB);
                    ms.WriteByte((byte)((data[i] - 128) + 1));
                }
            }

            return ms.ToArray();
        }
    }

    /// <summary>
    /// Prefixes the data with a 0xE7 marker and a one- or two-byte length, then scrambles every
    /// byte after the marker with an offset that depends on its position.
    /// </summary>
    internal class ActivatorContext : PartitionOptions
    {
        /// <summary>
        /// Adds an offset from 1 to 255 derived from the position, wrapping modulo 256. At position
        /// 1, k0 is 298 % 255 + 1 = 44, so 5 becomes 49 and 250 becomes 38.
        /// </summary>
        private byte RandomizeByte(int value, int position)
        {
            int k0 = (149 * (position + 1)) % 255 + 1;
            int k1 = value + k0;
            if (k1 <= 255)
            {
                return (byte)k1;
            }

            return (byte)(k1 - 256);
        }

        internal override byte[] CleanVector(byte[] data)
        {
            if (data == null)
            {
                return null;
            }

            int numberOfBaseBytes = 1;
            // Lengths up to 249 fit in one length byte; longer data needs two.
            if (data.Length > 249)
            {
                numberOfBaseBytes++;
            }

            byte[] buf = new byte[1 + numberOfBaseBytes + data.Length];
            buf[0] = 0xe7;
            if (data.Length <= 249)
            {
                buf[1] = (byte)data.Length;
            }
            else
            {
                // Two-byte form: for example, length 600 gives 2 + 249 = 251, then 600 % 250 =
                // 100.
                buf[1] = (byte)(data.Length / 250 + 249);
                buf[2] = (byte)(data.Length % 250);
            }

            System.Array.Copy(data, 0, buf, 1 + numberOfBaseBytes, data.Length);

            // Encode data
            for (int i = 1; i < buf.Length; i++)
            {
                // Starts at index 1, so the 0xE7 marker stays unchanged. The length bytes and the
                // data are all scrambled, each using its own index as the position.
                buf[i] = this.RandomizeByte(buf[i], i);
            }

            return buf;
        }
    }
}
