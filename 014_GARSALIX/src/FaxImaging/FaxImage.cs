using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace FaxImaging {
    /// <summary>
    /// Loading image helper class
    /// </summary>
    internal class FaxImage {

        /// <summary>
        /// Images raw data.
        /// </summary>
        private byte[] imageData;

        /// <summary>
        /// Image width.
        /// </summary>
        private int imageWidth;

        /// <summary>
        /// Image height.
        /// </summary>
        private int imageHeight;

        /// <summary>
        /// Image compression.
        /// </summary>
        private ImageFilters.CompressionType compression;

        /// <summary>
        /// Reverse bits?
        /// </summary>
        private bool isReversed;

        /// <summary>
        /// Try to recover non-byte-aligned encoded data.
        /// </summary>
        private bool encodedByteAlign;

        /// <summary>
        /// EndOfLine bits...
        /// </summary>
        private bool endOfLine;

        /// <summary>
        /// EndOfBlock bits.
        /// </summary>
        private bool endOfBlock;

        /// <summary>
        /// X resolution.
        /// </summary>
        private int xResolution;

        /// <summary>
        /// Y resolution.
        /// </summary>
        private int yResolution;


        #region Constructor(s)

        /// <summary>
        /// Class constructor
        /// </summary>
        public FaxImage() {
            // The defaults are G32 compression and 96 dpi in both directions. The resolutions are
            // only used when the TIFF fallback is written.
            this.compression = ImageFilters.CompressionType.CCITTG32;
            this.xResolution = 96;
            this.yResolution = 96;
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// ImageData.
        /// </summary>
        public byte[] ImageData {
            get {return this.imageData;}
            set {this.imageData = value;}
        }

        /// <summary>
        /// ImageWidth.
        /// </summary>
        public int ImageWidth {
            get {return this.imageWidth;}
            set {this.imageWidth = value;}
        }

        /// <summary>
        /// ImageHeight.
        /// </summary>
        public int ImageHeight {
            get {return this.imageHeight;}
            set {this.imageHeight = value;}
        }

        /// <summary>
        /// Compression.
        /// </summary>
        public ImageFilters.CompressionType Compression {
            get {return this.compression;}
            set {this.compression = value;}
        }

        /// <summary>
        /// IsReversed.
        /// </summary>
        public bool IsReversed {
            get {return this.isReversed;}
            set {this.isReversed = value;}
        }

        /// <summary>
        /// EncodedByteAlign.
        /// </summary>
        internal bool EncodedByteAlign {
            get {return this.encodedByteAlign;}
            set {this.encodedByteAlign = value;}
        }

        /// <summary>
        /// EndOfLine.
        /// </summary>
        internal bool EndOfLine {
            get {return this.endOfLine;}
            set {this.endOfLine = value;}
        }
        /// <summary>
        /// EndOfBlock.
        /// </summary>
        internal bool EndOfBlock {
            get {return this.endOfBlock;}
            set {this.endOfBlock = value;}
        }

        /// <summary>
        /// XResolution.
        /// </summary>
        public int XResolution {
            get {return this.xResolution;}
            set {this.xResolution = value;}
        }

        /// <summary>
        /// YResolution.
        /// </summary>
        public int YResolution {
            get {return this.yResolution;}
            set {this.yResolution = value;}
        }
        #endregion

        /// <summary>
        /// Get .NET compatible image.
        /// </summary>
        /// <returns>Image instance.</returns>
        public Bitmap GetBitmap(MemoryStream stream) {
            Bitmap bitmap = null;
            //
            // 1. Try with our CCITT routines.
            //
            try {
                // Any other exception from decoding is not caught here and leaves this method.
                // Only fax and index errors fall through to the TIFF path.
                CCITTDecoding.CCITTFaxDecoder decoder = new CCITTDecoding.CCITTFaxDecoder(
                    this.imageData,                  // Compressed data.
                    (int)this.compression,           // Compression type.
                    this.endOfLine,                  // EndOfLine.
                    this.encodedByteAlign,           // EncodedByteAlign.
                    this.imageWidth,                 // Image width.
                    this.imageHeight,                // Image height.
                    this.endOfBlock,                 // EndOfBlock.
                    this.isReversed);                // Reverse bits.
                Byte[] decoded = decoder.Decode();
                //
                // Apply 32-bit row alignment.
                //
                Int32 rowSize = (this.imageWidth + 7) / 8;
                // Bitmap rows are padded to a multiple of 4 bytes. For example, a width of 100
                // gives rowSize 13 and alignedRowSize 16.
                Int32 alignedRowSize = ((rowSize + 3) / 4) * 4;
                Byte[] aligned;
                Int32 row;
                //
                // Copy the rows into the aligned buffer.
                //
                if (alignedRowSize != (rowSize / 4)) {
                    aligned   = new Byte[alignedRowSize * this.imageHeight];
                    for (row = 0; row < this.imageHeight; ++row)
                        Array.Copy(decoded, row * rowSize, aligned, row * alignedRowSize, rowSize);
                    decoded = aligned;
                }
                //
                // Create image.
                //
                bitmap = new Bitmap(this.imageWidth, this.imageHeight, PixelFormat.Format1bppIndexed);
                //
                // Load data into te image.
                //
                Rectangle bounds = new Rectangle(0, 0, this.imageWidth, this.imageHeight);
                BitmapData bitmapData = bitmap.LockBits(bounds, ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
                // The copy assumes the buffer already matches the stride layout of the locked
                // bitmap, so it is copied in one block.
                Marshal.Copy(decoded, 0, bitmapData.Scan0, decoded.Length);
                bitmap.UnlockBits(bitmapData);
                //
                // Initialize the color palette.
                //
                ColorPalette palette = bitmap.Palette;
                // Index 0 is black and index 1 is white, which matches the decoded bit meaning.
                // Swapping them would invert the image.
                palette.Entries[0] = Color.Black;
                palette.Entries[1] = Color.White;
                bitmap.Palette = palette;
            }
                //
                // Ignore our decoding problems for now.
                //
            catch (FaxErrors.FaxException) {}
            catch (System.IndexOutOfRangeException) {}
            //
            // 2. Fallback to .NET decoding.
            //
            if (bitmap == null) {
                //
                // Create a TIFF header for .NET to load.
                //
                long tiffStart = stream.Position;
                WriteTiff(stream);
                stream.Position = tiffStart;
                //
                // Try to load image in CCITT TIFF file format.
                //
                bitmap = new Bitmap(stream);
                //
                // Save color plaette so we can apply it to converted image.
                //
                ColorPalette savedPalette = bitmap.Palette;
                //
                // Read image data.
                //
                Rectangle area = new Rectangle(0, 0, this.imageWidth, this.imageHeight);
                // The pixels are copied out and the first bitmap is disposed. A bitmap built from
                // a stream keeps using that stream, so the new bitmap holds its own copy instead.
                BitmapData lockedData = bitmap.LockBits(area, ImageLockMode.ReadOnly, PixelFormat.Format1bppIndexed);
                // The buffer is sized from the stride of the loaded bitmap. The new bitmap has the
                // same width and format, so its stride is the same.
                Byte [] pixels = new Byte[lockedData.Stride * this.imageHeight];
                Marshal.Copy(lockedData.Scan0, pixels, 0, pixels.Length);
                bitmap.UnlockBits(lockedData);
                bitmap.Dispose();
                //
                // Create new image, because format is wrongly fixed on old one.
                //
                bitmap = new Bitmap(this.imageWidth, this.imageHeight, PixelFormat.Format1bppIndexed);
                //
                // Save image data intou it.
                //
                lockedData = bitmap.LockBits(area, ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
                Marshal.Copy(pixels, 0, lockedData.Scan0, pixels.Length);
                bitmap.UnlockBits(lockedData);
                //
                // Return color palette.
                //
                bitmap.Palette = savedPalette;
            }
            //
            // Return image.
            //
            return bitmap;
        }

        /// <summary>
        /// Write TIFF header and image data.
        /// </summary>
        public void WriteTiff(MemoryStream stream) {
            BinaryWriter writer = new BinaryWriter(stream);
            int t4Options    = 0;
            int tiffCompression    = 4;
            //
            // For wich compression htis is for.
            //
            if (this.compression == ImageFilters.CompressionType.CCITTRLE || this.compression == ImageFilters.CompressionType.CCITTG32) {
                // RLE and G32 are written as TIFF compression 3 (T4). Every other compression type
                // keeps 4 (T6).
                tiffCompression  = 3;
                t4Options  = 4;
                if (this.compression == ImageFilters.CompressionType.CCITTG32)
                    ++t4Options;
            }
            //
            // Write header signature.
            //
            writer.Write((Int16)0x4949);
            // The little-endian byte order mark is written first, then the TIFF magic number, then
            // the offset 8 of the first directory, directly after this 8-byte header.
            writer.Write((Int16)0x002A);
            writer.Write((Int32)8);
            //
            // Tag count.
            //
            writer.Write((Int16)15);
            //
            // Write image width, height and resolution.
            //
            this.WriteTag(writer, (Int16)0x100, (Int16)0x004, this.imageWidth);
            // Tags must stay in ascending id order, and there must be exactly as many as the count
            // written above. Adding or removing one moves every offset below.
            this.WriteTag(writer, (Int16)0x101, (Int16)0x004, this.imageHeight);
            this.WriteTag(writer, (Int16)0x102, (Int16)0x003, 1);
            this.WriteTag(writer, (Int16)0x103, (Int16)0x003, tiffCompression);
            // PhotometricInterpretation is 0 (white is zero) normally, and 1 (black is zero) when
            // the bits are reversed.
            this.WriteTag(writer, (Int16)0x106, (Int16)0x003, this.isReversed ? 1 : 0);
            this.WriteTag(writer, (Int16)0x10A, (Int16)0x003, 1);
            // The strip starts at 8 header + 2 count + 15 tags × 12 bytes + 4 next-directory bytes
            // + 16 bytes of two rationals, which is 8+2+180+4+16 = 210.
            this.WriteTag(writer, (Int16)0x111, (Int16)0x004, 210);
            this.WriteTag(writer, (Int16)0x115, (Int16)0x003, 1);
            // RowsPerStrip equals the height, so the whole image is one strip, and the single
            // StripOffsets/StripByteCounts pair describes all of it.
            this.WriteTag(writer, (Int16)0x116, (Int16)0x004, this.imageHeight);
            this.WriteTag(writer, (Int16)0x117, (Int16)0x004, this.imageData.Length);
            // The XResolution rational sits right after the directory, at 8+2+180+4 = 194. The
            // YResolution rational is 8 bytes later, at 202.
            this.WriteTag(writer, (Int16)0x11A, (Int16)0x005, 194);
            this.WriteTag(writer, (Int16)0x11B, (Int16)0x005, 202);
            // T4Options value 4 is the fill-bits flag. Adding 1 sets the two-dimensional coding
            // flag, used only for the G32 variant.
            this.WriteTag(writer, (Int16)0x124, (Int16)0x004, t4Options);
            this.WriteTag(writer, (Int16)0x125, (Int16)0x004, 0);
            // The ResolutionUnit value 2 means inches, so the default resolutions of 96 are read
            // as 96 dpi.
            this.WriteTag(writer, (Int16)0x128, (Int16)0x003, 2);
            //
            // Write footer: next directory offset, resolution and actual data.
            //
            writer.Write((Int32)0);
            // Each resolution is a rational of two 32-bit values, numerator then denominator 1.
            // These must come in the order of the offsets given in the tags.
            writer.Write((Int32)this.xResolution);
            writer.Write((Int32)1);
            writer.Write((Int32)this.yResolution);
            writer.Write((Int32)1);
            // The compressed data is written last, at offset 210, and its length must match the
            // StripByteCounts tag.
            writer.Write((Byte[])this.imageData);
        }

        #region Private Methods
        
        /// <summary>
        /// Write tags.
        /// </summary>
        /// <param name="writer">Buffer we're writing to.</param>
        /// <param name="tag">Tag id.</param>
        /// <param name="type">Data type.</param>
        /// <param name="value">Tag data.</param>
        private void WriteTag(BinaryWriter writer, Int16 tag, Int16 type, Int32 value) {
            writer.Write(tag);
            writer.Write(type);
            writer.Write((Int32)1);
            // Count is always 1, so the value fits inline in the 4-byte field. For SHORT types,
            // little-endian order puts the value in the first two bytes, as TIFF expects.
            writer.Write(value);
        }

        #endregion
    }
}
