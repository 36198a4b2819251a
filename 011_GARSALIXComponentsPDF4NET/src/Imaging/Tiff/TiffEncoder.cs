/*
 * Writes raster data as a little-endian TIFF file, or as one frame of a multi-frame file, into a
 * seekable stream. EncodeFrame lays out the header, a fixed IFD, the resolution rationals and an
 * optional 16-bit color map, and it computes every offset beforehand. WriteImageDataAndOffsets
 * then writes the pixels, either from the input PDFStream or row by row from an
 * IImageDataProvider. The compressed size is known only afterwards, so that method seeks back to
 * patch the strip byte count and the next-IFD pointer, then returns to the end of the data.
 * Palette, DPI, alpha and photometric settings must be set before encoding.
 */
using System;
using System.IO;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Imaging.Tiff
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class TiffEncoder : ImageEncoder
    {
        /// <summary>
        /// Bit flags for EncodeFrame's frameType: FrameHeader writes the 8-byte file header, and
        /// FrameFooter ends the IFD chain with a zero next-IFD pointer; Encode passes both.
        /// </summary>
        private const int FrameFooter = 1;
        private const int FrameHeader = 2;

        /// <summary>
        /// Codes for EncodeFrame's compression argument; any other value selects LZW.
        /// </summary>
        private const int CompressionNone = 0;
        private const int CompressionZip = 1;

        /// <summary>
        /// TIFF field types: 3 is SHORT, 4 is LONG, 5 is RATIONAL (two LONGs, numerator then
        /// denominator).
        /// </summary>
        private const short TIFFTAGTYPE_INT16 = 3;
        private const short TIFFTAGTYPE_INT32 = 4;
        private const short TIFFTAGTYPE_RATIONAL = 5;

        private const short TIFFTAG_IMAGEWIDTH = 256;
        private const short TIFFTAG_IMAGEHEIGHT = 257;
        private const short TIFFTAG_BITSPERSAMPLE = 258;
        private const short TIFFTAG_COMPRESSION = 259;
        private const short TIFFTAG_PHOTOMETRIC = 262;
        private const short TIFFTAG_FILLORDER = 266;
        private const short TIFFTAG_STRIPOFFSETS = 273;
        private const short TIFFTAG_SAMPLESPERPIXEL = 277;
        private const short TIFFTAG_ROWSPERSTRIP = 278;
        private const short TIFFTAG_STRIPBYTECOUNTS = 279;
        private const short TIFFTAG_XRESOLUTION = 282;
        private const short TIFFTAG_YRESOLUTION = 283;
        private const short TIFFTAG_T4OPTIONS = 292;
        private const short TIFFTAG_T6OPTIONS = 293;
        private const short TIFFTAG_RESOLUTIONUNIT = 296;
        private const short TIFFTAG_COLORMAP = 320;
        private const short TIFFTAG_EXTRASAMPLES = 338;

        /// <summary>
        /// Adler-32 modulus, the largest prime below 65536, used for the zlib trailer checksum.
        /// </summary>
        private const uint ADLER32BASE = 65521;

        private int dpiX = 96;
        private int dpiY = 96;
        private byte[] palette = null;
        /// <summary>
        /// When set, adds an ExtraSamples entry to the IFD and, for RGB, a fourth sample per pixel.
        /// </summary>
        private bool includeAlphaChannel = false;
        /// <summary>
        /// TIFF PhotometricInterpretation value, written as is; it also decides samples per pixel
        /// and whether 1-bit images are tagged CCITT.
        /// </summary>
        private short photometricInterpretation = 0;
        /// <summary>
        /// Byte count of the provider's data, reported as the strip byte count when the pixels come
        /// from imageDataProvider.
        /// </summary>
        private long imageDataLength;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="width">image width</param>
        /// <param name="height">image height</param>
        /// <param name="input">image data stream</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TiffEncoder(int width, int height, Core.PDFStream input)
            : base(width, height, input)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="width">image width</param>
        /// <param name="height">image height</param>
        /// <param name="imageDataProvider">image data provider object</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TiffEncoder(int width, int height, Content.IImageDataProvider imageDataProvider, long imageDataLength)
            : base(width, height, imageDataProvider)
        {
            this.imageDataLength = imageDataLength;
        }

        /// <summary>
        /// Horizontal DPI
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int DpiX
        {
            get
            {
                return dpiX;
            }
            set
            {
                dpiX = value;
            }
        }
        /// <summary>
        /// Vertical DPI
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int DpiY
        {
            get
            {
                return dpiY;
            }
            set
            {
                dpiY = value;
            }
        }

        /// <summary>
        /// RGB triples with one byte per component, interleaved; the length is the ColorMap value
        /// count, and twice the length is the table size in bytes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public byte[] Palette
        {
            get
            {
                return palette;
            }
            set
            {
                palette = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IncludeAlphaChannel
        {
            get
            {
                return includeAlphaChannel;
            }
            set
            {
                includeAlphaChannel = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public short PhotometricInterpretation
        {
            get
            {
                return photometricInterpretation;
            }
            set
            {
                photometricInterpretation = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Encode(Stream outputStream)
        {
            // Single-frame file: header, then an IFD with a zero next-IFD pointer, then
            // Zip-compressed data.
            EncodeFrame(outputStream, FrameHeader | FrameFooter, CompressionZip);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void EncodeFrame(Stream outputStream, int frameType, int compression)
        {
            TiffCompression tiffCompression = TiffCompression.Uncompressed;
            switch (compression)
            {
                case CompressionNone: /* Uncompressed */
                    tiffCompression = TiffCompression.Uncompressed;
                    break;
                case CompressionZip: /* Zip Compression */
                    tiffCompression = TiffCompression.Zip;
                    break;
                default: /* LZW Compression */
                    tiffCompression = TiffCompression.Lzw;
                    break;
            }

            // Offsets below come from outputStream.Position and the header hardcodes the IFD at 8,
            // so position 0 of the stream must be the start of the TIFF file, and the stream must
            // be seekable for the later patching.
            BinaryWriter tw = new BinaryWriter(outputStream);

            if ((frameType & FrameHeader) == FrameHeader)
            {
                tw.Write((ushort)0x4949); // Intel Byte Order
                tw.Write((ushort)42);	// TIFF Version
                tw.Write((int)8); 		//Offset to IFD
            }

            // For a frame written without the header, this is where the previous frame left the
            // stream, which is the place that frame's next-IFD pointer was computed to reach.
            long ifdOffset = outputStream.Position;

            // The count must match the WriteIFDEntry calls below: 15 fixed entries, plus ColorMap
            // when there is a palette and ExtraSamples when alpha is included.
            short ifdCount = (short)((palette == null) ? 15 : 16);
            if (includeAlphaChannel) ifdCount++;

            tw.Write((short)ifdCount); /* IFD Tag Count */
            WriteIFDEntry(tw, TIFFTAG_IMAGEWIDTH, TIFFTAGTYPE_INT32, width);
            WriteIFDEntry(tw, TIFFTAG_IMAGEHEIGHT, TIFFTAGTYPE_INT32, height);

            WriteIFDEntry(tw, TIFFTAG_BITSPERSAMPLE, TIFFTAGTYPE_INT16, bitsPerComponent);
            // For WhiteIsZero or BlackIsZero 1-bit images, the Compression tag records CCITT
            // instead of the chosen method.
            if (photometricInterpretation == 0 || photometricInterpretation == 1)
            {
                if (bitsPerComponent == 1)
                    WriteIFDEntry(tw, TIFFTAG_COMPRESSION, TIFFTAGTYPE_INT16, (int)TiffCompression.CCITT);
                else
                    WriteIFDEntry(tw, TIFFTAG_COMPRESSION, TIFFTAGTYPE_INT16, (int)tiffCompression);
            }
            else
            {
                WriteIFDEntry(tw, TIFFTAG_COMPRESSION, TIFFTAGTYPE_INT16, (int)tiffCompression);
            }
            WriteIFDEntry(tw, TIFFTAG_PHOTOMETRIC, TIFFTAGTYPE_INT16, photometricInterpretation);
            // FillOrder 1: the most significant bit of each byte is the leftmost pixel.
            WriteIFDEntry(tw, TIFFTAG_FILLORDER, TIFFTAGTYPE_INT16, 1);

            // The color map holds palette.Length 16-bit values, so it takes twice as many bytes.
            int ifdOverflowTableSize = (palette != null) ? (palette.Length * 2) : 0;
            // Start of the image data: IFD count (2), plus 12 bytes per entry, plus the next-IFD
            // pointer (4), plus the XResolution and YResolution rationals (8 each), plus the color
            // map. Example with header, no palette and no alpha: 8 + 2 + 15*12 + 4 + 8 + 8 = 210.
            long currentOffset = ifdOffset + 2 + (ifdCount * 12) + 4 + 8 + 8 + ifdOverflowTableSize;

            int rowsPerStrip = GetRowsPerStrip();
            // Ceiling division, e.g. height 100 with 30 rows per strip gives 4; with the default
            // GetRowsPerStrip it gives 1.
            int stripCount = (height + rowsPerStrip - 1) / rowsPerStrip;


            // With one strip this is the data offset itself; with more strips it points to the
            // offset table reserved at currentOffset.
            WriteIFDEntry(tw, TIFFTAG_STRIPOFFSETS, TIFFTAGTYPE_INT32, (int)currentOffset, stripCount);
            int samplesPerPixel = ComponentsPerSample();


            WriteIFDEntry(tw, TIFFTAG_SAMPLESPERPIXEL, TIFFTAGTYPE_INT16, samplesPerPixel);

            if (includeAlphaChannel)
            {
                WriteIFDEntry(tw, TIFFTAG_EXTRASAMPLES, TIFFTAGTYPE_INT16, 1); /* Associated Alpha */
            }

            WriteIFDEntry(tw, TIFFTAG_ROWSPERSTRIP, TIFFTAGTYPE_INT32, rowsPerStrip);





            tw.Flush();

            // After the flush, this position is where the StripByteCounts entry gets rewritten
            // once the compressed size is known.
            long stripByteCountOffset = tw.BaseStream.Position;
            if (stripCount == 1)
            {
                // Provisional value: the uncompressed data length, which is kept for uncompressed
                // output and replaced after compression.
                WriteIFDEntry(tw, TIFFTAG_STRIPBYTECOUNTS, TIFFTAGTYPE_INT32, GetStripByteCounts());
            }
            else
            {
                // The byte count table follows the stripCount 4-byte offsets.
                WriteIFDEntry(tw, TIFFTAG_STRIPBYTECOUNTS, TIFFTAGTYPE_INT32, (int)currentOffset + (stripCount * 4), stripCount);
            }


            // The rationals sit just after the next-IFD pointer: XResolution at currentOffset
            // minus the color map and 16 bytes, YResolution 8 bytes later; in the 210 example that
            // is 194 and 202.
            WriteIFDEntry(tw, TIFFTAG_XRESOLUTION, TIFFTAGTYPE_RATIONAL, (int)currentOffset - ifdOverflowTableSize - 16);
            WriteIFDEntry(tw, TIFFTAG_YRESOLUTION, TIFFTAGTYPE_RATIONAL, (int)currentOffset - ifdOverflowTableSize - 8);


            WriteIFDEntry(tw, TIFFTAG_T4OPTIONS, TIFFTAGTYPE_INT32, 0);
            WriteIFDEntry(tw, TIFFTAG_T6OPTIONS, TIFFTAGTYPE_INT32, 0);
            // ResolutionUnit 2 means inches, matching the dpi values.
            WriteIFDEntry(tw, TIFFTAG_RESOLUTIONUNIT, TIFFTAGTYPE_INT16, 2);



            if (palette != null)
            {
                // The color map follows the rationals, so its offset is currentOffset minus its
                // own size.
                WriteIFDEntry(tw, TIFFTAG_COLORMAP, TIFFTAGTYPE_INT16, (int)currentOffset - ifdOverflowTableSize, palette.Length);
            }

            tw.Flush();

            long nextIFDOffset = 0;

            if ((frameType & FrameFooter) == FrameFooter)
            {
                tw.Write((int)0); //No NextIFD				
            }
            else
            {
                // The pointer's position is kept for patching; the provisional value assumes the
                // next IFD directly follows uncompressed data starting at currentOffset.
                nextIFDOffset = tw.BaseStream.Position;
                tw.Write((int)(currentOffset + GetStripByteCounts()));
            }

            // X and Y resolution as rationals
            tw.Write(dpiX);
            // Each resolution is written as dpi/1, e.g. 96/1.
            tw.Write(1);
            tw.Write(dpiY);
            tw.Write(1);
            tw.Flush();

            if (palette != null)
            {
                // 16 bit color map: all red values, then all green values, then all blue values
                byte[] colorMap = new byte[ifdOverflowTableSize];
                int colorCount = palette.Length / 3;
                for (int i = 0; i < colorCount; i++)
                {
                    // Each 8-bit component fills both bytes of its 16-bit entry, giving v*257:
                    // 0x80 becomes 0x8080 and 0xFF becomes 0xFFFF. The red block starts at byte 0,
                    // green at 2*colorCount and blue at 4*colorCount.
                    colorMap[2 * i] = palette[3 * i];
                    colorMap[2 * i + 1] = palette[3 * i];
                    colorMap[2 * (i + colorCount)] = palette[3 * i + 1];
                    colorMap[2 * (i + colorCount) + 1] = palette[3 * i + 1];
                    colorMap[2 * (i + 2 * colorCount)] = palette[3 * i + 2];
                    colorMap[2 * (i + 2 * colorCount) + 1] = palette[3 * i + 2];
                }
                outputStream.Write(colorMap, 0, ifdOverflowTableSize);
            }

            // With several strips, a zero-filled area of stripCount*8 bytes is reserved for the
            // offset and byte count tables; with one strip nothing is written.
            byte[] stripTables = new byte[stripCount * 4 * 2];
            if (stripCount > 1)
            {
                tw.Write(stripTables);
            }
            tw.Flush();

            // The data must begin exactly at currentOffset for StripOffsets to be right, so
            // everything written since the IFD has to add up to the sizes summed there.
            WriteImageDataAndOffsets(tw, tiffCompression, (int)currentOffset, (int)stripByteCountOffset, (int)nextIFDOffset, stripCount);
        }

        protected void WriteIFDEntry(BinaryWriter tiffWriter, short tag, short type, int entryValue)
        {
            WriteIFDEntry(tiffWriter, tag, type, entryValue, 1);
        }

        /// <summary>
        /// Each entry is 12 bytes: tag, type, count, then a 4-byte value or offset. Little-endian
        /// output puts a SHORT value in the first two bytes of the value field, where TIFF reads
        /// it.
        /// </summary>
        protected void WriteIFDEntry(BinaryWriter tiffWriter, short tag, short type, int entryValue, int valueCount)
        {
            tiffWriter.Write(tag);
            tiffWriter.Write(type);
            tiffWriter.Write(valueCount);
            tiffWriter.Write(entryValue);
        }

        /// <summary>
        /// By default all rows go in one strip, so stripCount is 1.
        /// </summary>
        protected virtual int GetRowsPerStrip()
        {
            return height;
        }

        /// <summary>
        /// Uncompressed data length, cast to int because TIFF offsets and counts are 32-bit.
        /// </summary>
        protected virtual int GetStripByteCounts()
        {
            if (imageDataProvider != null)
                return (int)imageDataLength;


            return (int)input.Length;
        }

        /// <summary>
        /// Samples per pixel by photometric value: 0, 1 and 3 (gray, palette) give 1; 2 (RGB) gives
        /// 3, or 4 with alpha; 5 (separated) gives 4; any other value gives 1.
        /// </summary>
        int ComponentsPerSample()
        {
            int componentCount = 1;
            switch (photometricInterpretation)
            {
                case 0:
                case 1:
                case 3:
                    componentCount = 1;
                    break;
                case 2:
                    componentCount = 3;
                    if (includeAlphaChannel)
                        componentCount++;
                    break;
                case 5:
                    componentCount = 4;
                    break;
                default:
                    break;
            }

            return componentCount;
        }

        protected virtual void WriteImageDataAndOffsetsOld(BinaryWriter tw, TiffCompression tiffCompression, int stripOffsets, int offsetToStripByteCount, int offsetToNextIFD, int stripCount)
        {
            if (tiffCompression != TiffCompression.Uncompressed)
            {
                long dataOffset = tw.BaseStream.Position;

                long compressedSize = 0;
                if (tiffCompression == TiffCompression.Zip)
                {
                    compressedSize = Core.Filters.Filter.FlateEncode(input, tw.BaseStream);
                }
                else
                {
                    Core.Filters.LzwFilter lzwFilter = new Core.Filters.LzwFilter(new Core.Cos.PDFCosDictionary());
                    lzwFilter.Encode(input, tw.BaseStream);
                    compressedSize = tw.BaseStream.Position - dataOffset;
                }
                tw.Flush();



                dataOffset += compressedSize;

                tw.Seek(offsetToStripByteCount, SeekOrigin.Begin);
                WriteIFDEntry(tw, TIFFTAG_STRIPBYTECOUNTS, TIFFTAGTYPE_INT32, (int)compressedSize);

                if (offsetToNextIFD > 0)
                {
                    tw.Seek(offsetToNextIFD, SeekOrigin.Begin);
                    tw.Write((int)(stripOffsets + compressedSize));
                }


                tw.BaseStream.Seek((int)dataOffset, SeekOrigin.Begin);

            }
            else
            {

                input.WriteTo(tw.BaseStream);

            }


        }

        /// <summary>
        /// Writes the pixel data at the current position. For compressed data it then seeks back to
        /// fix the strip byte count and next-IFD pointer, and leaves the stream at the end of the
        /// data.
        /// </summary>
        protected virtual void WriteImageDataAndOffsets(BinaryWriter tw, TiffCompression tiffCompression, int stripOffsets, int offsetToStripByteCount, int offsetToNextIFD, int stripCount)
        {
            if (tiffCompression != TiffCompression.Uncompressed)
            {
                long dataOffset = tw.BaseStream.Position;


                // Packed row size in bytes, rounded up: width 10 RGB at 8 bits gives 30, and width
                // 10 at 1 bit gives (10+7)/8 = 2. Rows are read from input or the provider in this
                // size.
                byte[] uncompressedImageLineData = new byte[(width * ComponentsPerSample() * bitsPerComponent + 7) / 8];




                long compressedSize = 0;
                if (tiffCompression == TiffCompression.Zip)
                {


                    // The MemoryStream over this 262144-byte array collects deflate output between
                    // per-row copies; it cannot grow, so the output pending at any time must fit
                    // in it.
                    byte[] compressedBuffer = new byte[65536 * 4];
                    MemoryStream compressedImageLineData = new MemoryStream(compressedBuffer);

                    // Fixed values for a zlib header: 32K window size, 
                    // and a algorithm specified as 'deflate'

                    var header = new byte[] { 0x78, 0x9C };

                    // write header
                    tw.BaseStream.Write(header, 0, 2);

                    // Adler-32 starts at S1 = 1 and S2 = 0, and the ref parameters update it row
                    // by row across the whole image.
                    uint S1 = 1;
                    uint S2 = 0;

                    if (imageDataProvider != null)
                    {

                        compressedSize = CompressProviderData(
                        tw.BaseStream, uncompressedImageLineData, compressedBuffer, compressedImageLineData, ref S1, ref S2);
                    }
                    else
                    {

                        compressedSize = CompressInputData(
                                                   tw.BaseStream, uncompressedImageLineData, compressedBuffer, compressedImageLineData,
                                                   ref S1, ref S2);
                    }
                    // Adds the two zlib header bytes to the count.
                    compressedSize += 2;

                    // Writes the bytes the DeflateStream flushed on disposal, which come after the
                    // last per-row copy.
                    tw.BaseStream.Write(compressedBuffer, 0, (int)compressedImageLineData.Position);
                    compressedSize += compressedImageLineData.Position;

                    // Write ADLER32 check sum
                    tw.BaseStream.WriteByte((byte)(S2 >> 8));
                    // The Adler-32 trailer is big-endian: S2's high byte first, then S1. For
                    // example, one data byte 0x01 gives S1 = 2 and S2 = 2, written 00 02 00 02.
                    tw.BaseStream.WriteByte((byte)S2);
                    tw.BaseStream.WriteByte((byte)(S1 >> 8));
                    tw.BaseStream.WriteByte((byte)S1);
                    compressedSize += 4;

                }
                else
                {


                    if (imageDataProvider != null)
                    {

                        // In the LZW branch, provider rows go one at a time to a PcitureCollection
                        // bound to the output stream, and CloseMethod is called after the last
                        // row.
                        Win.PcitureCollection lzwEncoder = new Win.PcitureCollection(new Win.DomainResolver(tw.BaseStream), "");
                        lzwEncoder.FreeStream();
                        lzwEncoder.DisconnectDisk();
                        for (int i = 0; i < height; i++)
                        {
                            imageDataProvider.ReadProcessedImageLine(i, uncompressedImageLineData, 0, uncompressedImageLineData.Length);
                            lzwEncoder.PublishProcess(uncompressedImageLineData, 0, uncompressedImageLineData.Length);

                        }
                        lzwEncoder.CloseMethod();

                    }
                    else
                    {


                        Core.Filters.LzwFilter lzwFilter = new Core.Filters.LzwFilter(new Core.Cos.PDFCosDictionary());
                        // Stream input is encoded as a whole by LzwFilter.
                        lzwFilter.Encode(input, tw.BaseStream);
                    }

                    // The size is measured from the stream position, so it includes everything the
                    // encoder wrote.
                    compressedSize = tw.BaseStream.Position - dataOffset;


                }
                tw.Flush();



                // dataOffset now marks the end of the data, where the stream is returned after
                // patching.
                dataOffset += compressedSize;

                // Rewrites the whole 12-byte StripByteCounts entry with the real size; only the
                // single entry recorded in EncodeFrame is replaced.
                tw.Seek(offsetToStripByteCount, SeekOrigin.Begin);
                WriteIFDEntry(tw, TIFFTAG_STRIPBYTECOUNTS, TIFFTAGTYPE_INT32, (int)compressedSize);

                // Set only when the frame has no footer. Example: data at 210 compressed to 1000
                // bytes puts the next IFD at 1210.
                if (offsetToNextIFD > 0)
                {
                    tw.Seek(offsetToNextIFD, SeekOrigin.Begin);
                    tw.Write((int)(stripOffsets + compressedSize));
                }


                // Returns to the end of the data so a following frame or writer continues there.
                tw.BaseStream.Seek((int)dataOffset, SeekOrigin.Begin);

            }
            else
            {
                // Uncompressed output keeps GetStripByteCounts as the byte count, so provider data
                // must total imageDataLength, that is, height times the packed row size.
                if (imageDataProvider != null)
                {
                    int componentsPerSample = ComponentsPerSample();
                    // Rows are bit-packed here, like the row size used for compression.
                    byte[] uncompressedImageLineData = new byte[(width * componentsPerSample * bitsPerComponent + 7) / 8];
                    for (int i = 0; i < height; i++)
                    {
                        imageDataProvider.ReadProcessedImageLine(i, uncompressedImageLineData, 0, uncompressedImageLineData.Length);
                        tw.BaseStream.Write(uncompressedImageLineData, 0, uncompressedImageLineData.Length);
                    }
                }
                else
                {
                    input.WriteTo(tw.BaseStream);
                }

            }


        }

        /// <summary>
        /// Deflates height rows read from input into the stream passed first, copies the compressed
        /// bytes after each row and returns their total. Bytes still held by the DeflateStream end
        /// up in compressedStream for the caller.
        /// </summary>
        private long CompressInputData(Stream inputStream, byte[] uncompressedImageLineData, byte[] compressedImageLineData, MemoryStream compressedStream, ref uint S1, ref uint S2)
        {

            long compressedSize = 0;
            // leaveOpen true keeps compressedStream usable after disposal, which writes the final
            // deflate block into it.
            using (System.IO.Compression.DeflateStream deflateStream = new System.IO.Compression.DeflateStream(compressedStream, System.IO.Compression.CompressionMode.Compress, true))
            {



                ///
                /// Compress the image
                /// 
                for (int y = 0; y < height; y++)
                {
                    // Reads a whole row into the buffer.
                    input.Read(uncompressedImageLineData, 0, uncompressedImageLineData.Length);
                    deflateStream.Write(uncompressedImageLineData, 0, uncompressedImageLineData.Length);

                    // write data to the output stream
                    inputStream.Write(compressedImageLineData, 0, (int)compressedStream.Position);
                    // Position is the count of compressed bytes produced since the last reset.
                    compressedSize += compressedStream.Position;

                    // reset the position to write data from the beginning
                    compressedStream.Position = 0;

                    //compute the ADLER32 checksum (RFC 1950)
                    for (int i = 0; i < uncompressedImageLineData.Length; i++)
                    {
                        // Both sums drop below 65521 after each step, so adding a byte never
                        // overflows uint.
                        S1 = (S1 + uncompressedImageLineData[i]) % ADLER32BASE;
                        S2 = (S2 + S1) % ADLER32BASE;
                    }


                }


            }

            return compressedSize;

        }

        /// <summary>
        /// Same as CompressInputData, but rows come by index from
        /// imageDataProvider.ReadProcessedImageLine.
        /// </summary>
        private long CompressProviderData(Stream inputStream, byte[] uncompressedImageLineData, byte[] compressedImageLineData, MemoryStream compressedStream, ref uint S1, ref uint S2)
        {

            long compressedSize = 0;
            using (System.IO.Compression.DeflateStream deflateStream = new System.IO.Compression.DeflateStream(compressedStream, System.IO.Compression.CompressionMode.Compress, true))
            {



                ///
                /// Compress the image
                /// 
                for (int y = 0; y < height; y++)
                {
                    imageDataProvider.ReadProcessedImageLine(y, uncompressedImageLineData, 0, uncompressedImageLineData.Length);
                    deflateStream.Write(uncompressedImageLineData, 0, uncompressedImageLineData.Length);

                    // write data to the output stream
                    inputStream.Write(compressedImageLineData, 0, (int)compressedStream.Position);
                    compressedSize += compressedStream.Position;

                    // reset the position to write data from the beginning
                    compressedStream.Position = 0;

                    //compute the ADLER32 checksum (RFC 1950)
                    for (int i = 0; i < uncompressedImageLineData.Length; i++)
                    {
                        S1 = (S1 + uncompressedImageLineData[i]) % ADLER32BASE;
                        S2 = (S2 + S1) % ADLER32BASE;
                    }


                }


            }

            return compressedSize;

        }



    }
}
