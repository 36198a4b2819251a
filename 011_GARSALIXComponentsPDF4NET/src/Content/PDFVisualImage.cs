/*
 * Holds one image taken from PDF content and turns its sample data into a GDI+ Bitmap, or writes
 * it to a stream as native, raw, TIFF or PNG data. GetBitmap and Save both read the stored sample
 * stream. For JPEG and JPEG 2000 they first replace it with the samples PDFImageDecoder.ShowPane
 * decodes from the COS stream. Each path resolves the colour space type, maps an ICC-based space
 * to its alternate, and then picks a per-row or per-pixel conversion. The internal clearing
 * methods zero pixel ranges in the first strip of an underlying PDFImageStream, choosing a byte
 * layout by bits per pixel.
 */
namespace GARSALIX.Components.PDF4NET.Content
{
    using GARSALIX.Components.PDF4NET;
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Core.Exceptions;
    using GARSALIX.Components.PDF4NET.Core.Filters;
    using GARSALIX.Components.PDF4NET.Graphics;
    using GARSALIX.Components.PDF4NET.Imaging;
    using GARSALIX.Components.PDF4NET.Imaging.Png;
    using GARSALIX.Components.PDF4NET.Imaging.Tiff;
    using GARSALIX.Components.PDF4NET.Win;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// State is filled in through the internal setters. Width, Height, BitsPerComponent and
    /// ColorSpace must describe the layout of the sample stream, because every conversion reads
    /// that stream sequentially with no size checks.
    /// </summary>
    public class PDFVisualImage
    {
        /// <summary>
        /// Source object for the Interpolate, ImageMask and DecodeParms lookups, and the input to
        /// the JPEG decoder.
        /// </summary>
        private PDFCosStream cosStream;
        private bool isMaskImage;
        private PDFVisualImageFormat format;
        private int width;
        private int height;
        private double displayWidth;
        private double displayHeight;
        private double dpiX;
        private double dpiY;
        private string imageId;
        /// <summary>
        /// Only corners 0, 1 and 3 are read, and only by the ImageCorners setter.
        /// </summary>
        private PDFPoint[] corners;
        /// <summary>
        /// Sample data. GetBitmap and Save throw when it is null, and the clearing methods cast it
        /// to PDFImageStream.
        /// </summary>
        private PDFStream stream;
        /// <summary>
        /// Used as a per-pixel alpha source by SaveAsPng when its size matches this image and it
        /// has 8 bits per component.
        /// </summary>
        private PDFVisualImage mask;
        /// <summary>
        /// Read as min/max pairs for the red, green and blue components, and only when it has at
        /// least six entries.
        /// </summary>
        private int[] chromaKeyMask;
        private int bitsPerComponent;
        private PDFColorSpace colorSpace;
        private byte[] palette;

        internal PDFVisualImage()
        {
        }

        /// <summary>
        /// Most fields share references with the source. The stream is cloned, and the mask is
        /// copied by calling this constructor recursively, so a chain of masks is copied all the
        /// way down. The source must have a non-null stream, or Clone throws.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PDFVisualImage(PDFVisualImage source)
        {
            this.cosStream = source.cosStream;
            this.isMaskImage = source.isMaskImage;
            this.format = source.format;
            this.width = source.width;
            this.height = source.height;
            this.displayWidth = source.displayWidth;
            this.displayHeight = source.displayHeight;
            this.dpiX = source.dpiX;
            this.dpiY = source.dpiY;
            this.imageId = source.imageId;
            this.corners = source.corners;
            this.stream = source.stream.Clone();
            this.bitsPerComponent = source.bitsPerComponent;
            this.colorSpace = source.colorSpace;
            this.chromaKeyMask = source.chromaKeyMask;
            if (source.mask != null)
            {
                this.mask = new PDFVisualImage(source.mask);
            }
        }

        /// <summary>
        /// Builds a Bitmap in one of three ways: row copies for RGB, indexed bitmaps with a palette
        /// for gray and indexed data, or a per-pixel ConvertToRgb for every other colour space. The
        /// result is null for a colour space type none of the cases handle.
        /// </summary>
        [SecuritySafeCritical]
        public Bitmap GetBitmap()
        {
            if (this.stream == null)
            {
                throw new InvalidOperationException(TreeNodeStack.SortEmulator(566438));
            }
            Bitmap image = null;
            // Rewinding makes every call decode from the first sample, whatever an earlier read
            // left behind.
            this.stream.Position = 0L;
            PDFStream imageStream = this.stream;
            // The stored stream for these formats holds compressed bytes, so decoded samples are
            // taken from the decoder instead. Other formats are read directly.
            if ((this.format == PDFVisualImageFormat.Jpeg) || (this.format == PDFVisualImageFormat.Jpeg2000))
            {
                imageStream = PDFImageDecoder.ShowPane(this.cosStream).ImageStream;
            }
            Rectangle bounds = new Rectangle(0, 0, this.width, this.height);
            BitmapData bitmapdata = null;
            byte[] buffer = null;
            IntPtr scan0 = IntPtr.Zero;
            // A missing colour space, as on an image mask, is handled as gray.
            PDFColorSpaceType type = PDFColorSpaceType.Gray;
            if (this.colorSpace != null)
            {
                type = this.colorSpace.Type;
            }
            // Only the local type is replaced. this.colorSpace stays the ICC space, so the
            // Cmyk-style branch still converts through it.
            if (type == PDFColorSpaceType.IccBased)
            {
                type = (this.colorSpace as PDFIccColorSpace).AlternateColorSpace.Type;
            }
            switch (type)
            {
                case PDFColorSpaceType.CalRgb:
                case PDFColorSpaceType.Rgb:
                    {
                        image = new Bitmap(this.width, this.height, PixelFormat.Format24bppRgb);
                        bitmapdata = image.LockBits(bounds, ImageLockMode.ReadWrite, image.PixelFormat);
                        // GDI+ 24bpp pixels are stored blue-green-red, so the default conversion
                        // swaps bytes 0 and 2 of each PDF RGB triple.
                        IconType convert = new IconType(SwapRedAndBlue);
                        int rowLength = this.width * 3;
                        // Sixteen-bit samples take 6 bytes per pixel. For example, width 10 gives
                        // a 60-byte input row, which becomes 30 bytes.
                        if (this.bitsPerComponent == 0x10)
                        {
                            rowLength = this.width * 6;
                            convert = new IconType(ConvertRgb48ToBgr24);
                        }
                        buffer = new byte[rowLength];
                        scan0 = bitmapdata.Scan0;
                        for (int i = 0; i < this.height; i++)
                        {
                            // Exactly one packed source row is read per bitmap row. Scan0 then
                            // advances by Stride, not by the row length, because GDI+ pads each
                            // row to a multiple of 4 bytes. For example, 10 pixels at 24bpp use 30
                            // bytes and a stride of 32.
                            imageStream.Read(buffer, 0, buffer.Length);
                            byte[] row = convert(buffer);
                            Marshal.Copy(row, 0, scan0, row.Length);
                            scan0 = IntPtr.Add(scan0, bitmapdata.Stride);
                        }
                        image.UnlockBits(bitmapdata);
                        break;
                    }
                case PDFColorSpaceType.CalGray:
                case PDFColorSpaceType.Gray:
                case PDFColorSpaceType.Indexed:
                    {
                        // Number of gray levels for the synthetic palette. For indexed images it
                        // is replaced by the colour table size.
                        int paletteSize = 0;
                        switch (this.bitsPerComponent)
                        {
                            // PDF 1-bit rows are padded to whole bytes, matching
                            // Format1bppIndexed. For example, width 10 reads 2 bytes.
                            case 1:
                                image = new Bitmap(this.width, this.height, PixelFormat.Format1bppIndexed);
                                buffer = new byte[(this.width + 7) / 8];
                                paletteSize = 2;
                                break;

                            // GDI+ has no 2bpp format, so a 4bpp bitmap is used and ConvertGrayRow
                            // widens each sample into a nibble. Width 10 reads (10+3)/4 = 3 bytes.
                            case 2:
                                image = new Bitmap(this.width, this.height, PixelFormat.Format4bppIndexed);
                                buffer = new byte[(this.width + 3) / 4];
                                paletteSize = 4;
                                break;

                            case 4:
                                image = new Bitmap(this.width, this.height, PixelFormat.Format4bppIndexed);
                                buffer = new byte[(this.width + 1) / 2];
                                paletteSize = 0x10;
                                break;

                            case 8:
                                image = new Bitmap(this.width, this.height, PixelFormat.Format8bppIndexed);
                                buffer = new byte[this.width];
                                paletteSize = 0x100;
                                break;

                            // Sixteen-bit gray is reduced to 8bpp by keeping one byte of each
                            // sample pair.
                            case 0x10:
                                image = new Bitmap(this.width, this.height, PixelFormat.Format8bppIndexed);
                                buffer = new byte[this.width * 2];
                                paletteSize = 0x100;
                                break;
                        }
                        bitmapdata = image.LockBits(bounds, ImageLockMode.ReadWrite, image.PixelFormat);
                        scan0 = bitmapdata.Scan0;
                        for (int i = 0; i < this.height; i++)
                        {
                            imageStream.Read(buffer, 0, buffer.Length);
                            byte[] row = ConvertGrayRow(buffer, this.bitsPerComponent, this.width);
                            Marshal.Copy(row, 0, scan0, row.Length);
                            scan0 = IntPtr.Add(scan0, bitmapdata.Stride);
                        }
                        image.UnlockBits(bitmapdata);
                        // The Palette getter returns a copy, which is why the edited palette is
                        // assigned back below.
                        ColorPalette palette = image.Palette;
                        if (type == PDFColorSpaceType.Indexed)
                        {
                            (this.colorSpace as PDFIndexedColorSpace).Init();
                            byte[] rgbColorTable = (this.colorSpace as PDFIndexedColorSpace).RgbColorTable;
                            paletteSize = Math.Min(rgbColorTable.Length / 3, palette.Entries.Length);
                            for (int n = 0; n < paletteSize; n++)
                            {
                                palette.Entries[n] = Color.FromArgb(rgbColorTable[3 * n], rgbColorTable[(3 * n) + 1], rgbColorTable[(3 * n) + 2]);
                            }
                        }
                        else if (paletteSize == 2)
                        {
                            palette.Entries[0] = Color.FromArgb(0, 0, 0);
                            palette.Entries[1] = Color.FromArgb(0xff, 0xff, 0xff);
                        }
                        else if (paletteSize > 2)
                        {
                            // Even ramp from black to white. With 16 levels, k=1 gives 17 and k=15
                            // gives 255. With 4 levels the values are 0, 85, 170 and 255, and the
                            // remaining entries of the 16-entry 4bpp palette are left unchanged.
                            for (int k = 0; k < paletteSize; k++)
                            {
                                int gray = (k * 0xff) / (paletteSize - 1);
                                palette.Entries[k] = Color.FromArgb(gray, gray, gray);
                            }
                        }
                        image.Palette = palette;
                        break;
                    }
                case PDFColorSpaceType.Cmyk:
                case PDFColorSpaceType.Lab:
                case PDFColorSpaceType.IccBased:
                case PDFColorSpaceType.Separation:
                case PDFColorSpaceType.DeviceN:
                    {
                        image = new Bitmap(this.width, this.height, PixelFormat.Format24bppRgb);
                        bitmapdata = image.LockBits(bounds, ImageLockMode.ReadWrite, image.PixelFormat);
                        scan0 = bitmapdata.Scan0;
                        byte[] colorComponent = new byte[3];
                        // Each component is read as one byte and scaled to 0..1 (128 becomes about
                        // 0.502) before ConvertToRgb fills three RGB bytes.
                        byte[] components = new byte[this.colorSpace.ColorComponentCount];
                        double[] doubleColorComponent = new double[this.colorSpace.ColorComponentCount];
                        for (int j = 0; j < this.height; j++)
                        {
                            for (int k = 0; k < this.width; k++)
                            {
                                imageStream.Read(components, 0, components.Length);
                                for (int m = 0; m < doubleColorComponent.Length; m++)
                                {
                                    doubleColorComponent[m] = ((double)components[m]) / 255.0;
                                }
                                this.colorSpace.ConvertToRgb(doubleColorComponent, 0, colorComponent, 0);
                                // Red and blue are swapped into GDI+ BGR order, and the pixel is
                                // written at byte 3*k of the current row.
                                byte swap = colorComponent[0];
                                colorComponent[0] = colorComponent[2];
                                colorComponent[2] = swap;
                                Marshal.Copy(colorComponent, 0, IntPtr.Add(scan0, 3 * k), colorComponent.Length);
                            }
                            scan0 = IntPtr.Add(scan0, bitmapdata.Stride);
                        }
                        image.UnlockBits(bitmapdata);
                        break;
                    }
            }
            // Resolution is applied only when both axes are positive, so unset DPI leaves the GDI+
            // default.
            if (((image != null) && (this.dpiX > 0.0)) && (this.dpiY > 0.0))
            {
                image.SetResolution((float)this.dpiX, (float)this.dpiY);
            }
            return image;
        }

        /// <summary>
        /// Swaps the bytes in place and returns the same array. It assumes the length is a multiple
        /// of 3.
        /// </summary>
        private static byte[] SwapRedAndBlue(byte[] data)
        {
            for (int i = 0; i < data.Length; i += 3)
            {
                byte swap = data[i];
                data[i] = data[i + 2];
                data[i + 2] = swap;
            }
            return data;
        }

        /// <summary>
        /// Reshapes one packed gray row into the layout of the bitmap chosen in GetBitmap. Depths
        /// 1, 4 and 8 already match that layout and are returned unchanged.
        /// </summary>
        private static byte[] ConvertGrayRow(byte[] data, int bitsPerComponent, int width)
        {
            if (bitsPerComponent == 2)
            {
                byte[] row = new byte[(width + 1) / 2];
                for (int i = 0; i < width; i++)
                {
                    // Sample i sits in byte i/4, most significant bits first, and goes into the
                    // high nibble for even i or the low nibble for odd i. For example, byte 0x1B
                    // (samples 0,1,2,3) becomes bytes 0x01 and 0x23.
                    int sample = (data[i / 4] >> (6 - (2 * (i % 4)))) & 3;
                    row[i / 2] |= (byte)(sample << (4 - (4 * (i % 2))));
                }
                return row;
            }
            if (bitsPerComponent == 0x10)
            {
                byte[] row = new byte[width];
                for (int i = 0; i < width; i++)
                {
                    // PDF stores 16-bit samples big-endian, so the first byte of each pair is the
                    // high-order byte.
                    row[i] = data[2 * i];
                }
                return row;
            }
            return data;
        }

        /// <summary>
        /// Output pixel i/3 starts at input byte 2*i. Bytes +0, +2 and +4 there are the high bytes
        /// of R, G and B, and they are written in reverse as B, G, R. For example, i=3 reads bytes
        /// 10, 8 and 6.
        /// </summary>
        private static byte[] ConvertRgb48ToBgr24(byte[] data)
        {
            byte[] buffer = new byte[data.Length / 2];
            for (int i = 0; i < buffer.Length; i += 3)
            {
                buffer[i] = data[(i * 2) + 4];
                buffer[i + 1] = data[(i * 2) + 2];
                buffer[i + 2] = data[i * 2];
            }
            return buffer;
        }

        public PDFCosStream CosStream
        {
            get
            {
                return this.cosStream;
            }
            internal set
            {
                this.cosStream = value;
            }
        }

        public PDFVisualImageFormat ImageFormat
        {
            get
            {
                return this.format;
            }
            internal set
            {
                this.format = value;
            }
        }

        /// <summary>
        /// Reads the flag from the COS stream, which must be set. A missing or non-boolean entry
        /// gives false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Interpolate
        {
            get
            {
                bool flag = false;
                PDFCosBoolean boolean = this.cosStream[PDFNames.Interpolate] as PDFCosBoolean;
                if (boolean != null)
                {
                    flag = boolean.Value;
                }
                return flag;
            }
        }

        public bool IsImageMask
        {
            get
            {
                return this.isMaskImage;
            }
            internal set
            {
                this.isMaskImage = value;
            }
        }

        public PDFVisualImage Mask
        {
            get
            {
                return this.mask;
            }
            internal set
            {
                this.mask = value;
            }
        }

        public int[] ChromaKeyMask
        {
            get
            {
                return this.chromaKeyMask;
            }
            internal set
            {
                this.chromaKeyMask = value;
            }
        }

        public int BitsPerComponent
        {
            get
            {
                return this.bitsPerComponent;
            }
            internal set
            {
                this.bitsPerComponent = value;
            }
        }

        public PDFColorSpace ColorSpace
        {
            get
            {
                return this.colorSpace;
            }
            internal set
            {
                this.colorSpace = value;
            }
        }

        public byte[] Palette
        {
            get
            {
                return this.palette;
            }
            internal set
            {
                this.palette = value;
            }
        }

        public int Width
        {
            get
            {
                return this.width;
            }
            internal set
            {
                this.width = value;
            }
        }

        public int Height
        {
            get
            {
                return this.height;
            }
            internal set
            {
                this.height = value;
            }
        }

        public double DisplayWidth
        {
            get
            {
                return this.displayWidth;
            }
            internal set
            {
                this.displayWidth = value;
            }
        }

        public double DisplayHeight
        {
            get
            {
                return this.displayHeight;
            }
            internal set
            {
                this.displayHeight = value;
            }
        }

        public double DpiX
        {
            get
            {
                return this.dpiX;
            }
            internal set
            {
                this.dpiX = value;
            }
        }

        public double DpiY
        {
            get
            {
                return this.dpiY;
            }
            internal set
            {
                this.dpiY = value;
            }
        }

        public string ImageID
        {
            get
            {
                return this.imageId;
            }
            internal set
            {
                this.imageId = value;
            }
        }

        public PDFPoint[] ImageCorners
        {
            get
            {
                return this.corners;
            }
            // The setter also derives the display size. Width is the distance from corner 0 to
            // corner 1, and height the distance from corner 0 to corner 3, so at least four points
            // are needed. Corners (0,0),(200,0),(200,100),(0,100) give 200 x 100.
            internal set
            {
                this.corners = value;
                this.displayWidth = Math.Sqrt((Math.Pow(this.corners[0].X - this.corners[1].X, 2.0) + Math.Pow(this.corners[0].Y - this.corners[1].Y, 2.0)));
                this.displayHeight = Math.Sqrt((Math.Pow(this.corners[0].X - this.corners[3].X, 2.0) + Math.Pow(this.corners[0].Y - this.corners[3].Y, 2.0)));
            }
        }

        /// <summary>
        /// The setter changes no other field, so a replacement stream must match the existing
        /// width, height and format.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PDFStream ImageStream
        {
            get
            {
                return this.stream;
            }
            set
            {
                this.stream = value;
            }
        }

        /// <summary>
        /// Native copies the stored bytes unchanged, which for JPEG means the compressed data.
        /// Every other format works from decoded samples. Afterwards the stored stream is rewound
        /// for the next read. The stream is not rewound before writing, though GetBitmap rewinds it
        /// first.
        /// </summary>
        public void Save(Stream stream, PDFVisualImageSaveFormat imageSaveFormat)
        {
            if (this.stream == null)
            {
                throw new InvalidOperationException(TreeNodeStack.SortEmulator(566438));
            }
            if (imageSaveFormat == PDFVisualImageSaveFormat.Native)
            {
                this.stream.WriteTo(stream);
            }
            else
            {
                PDFStream imageStream = this.stream;
                if ((this.format == PDFVisualImageFormat.Jpeg) || (this.format == PDFVisualImageFormat.Jpeg2000))
                {
                    imageStream = PDFImageDecoder.ShowPane(this.cosStream).ImageStream;
                }
                switch (imageSaveFormat)
                {
                    case PDFVisualImageSaveFormat.Raw:
                        imageStream.WriteTo(stream);
                        break;

                    case PDFVisualImageSaveFormat.Tiff:
                    case PDFVisualImageSaveFormat.TiffLzwCompressed:
                    case PDFVisualImageSaveFormat.TiffZipCompressed:
                        // The save format's enum value is passed through as the TIFF compression
                        // selector.
                        this.SaveAsTiff(imageStream, stream, (int)imageSaveFormat);
                        break;

                    case PDFVisualImageSaveFormat.Png:
                        this.SaveAsPng(imageStream, stream);
                        break;
                }
            }
            this.stream.Position = 0L;
        }

        /// <summary>
        /// Bilevel gray is CCITT-encoded first. Every other image is written with a TIFF
        /// photometric interpretation taken from its colour space: 0 WhiteIsZero, 1 BlackIsZero, 2
        /// RGB, 3 palette, 5 separated.
        /// </summary>
        private void SaveAsTiff(PDFStream imageStream, Stream stream, int algorithm)
        {
            PDFColorSpaceType type = PDFColorSpaceType.Gray;
            if (this.colorSpace != null)
            {
                type = this.colorSpace.Type;
            }
            if (type == PDFColorSpaceType.IccBased)
            {
                type = (this.colorSpace as PDFIccColorSpace).AlternateColorSpace.Type;
            }
            if ((this.bitsPerComponent == 1) && (type == PDFColorSpaceType.Gray))
            {
                CcittEncoder encoder = new CcittEncoder(this.width, this.height, imageStream, true);
                PDFStream outputStream = encoder.Encode();
                // Defaults to BlackIsZero. It switches to WhiteIsZero when the RebuildPartition
                // flag lookup returns true, on the image dictionary for image masks or on
                // DecodeParms otherwise.
                short photometricInterpretation = 1;
                if (this.cosStream[PDFNames.ImageMask] != null)
                {
                    photometricInterpretation = !this.cosStream.RebuildPartition(TreeNodeStack.SortEmulator(413920), false) ? ((short)1) : ((short)0);
                }
                else
                {
                    PDFCosDictionary dictionary = this.cosStream[PDFNames.DecodeParms] as PDFCosDictionary;
                    if (dictionary != null)
                    {
                        photometricInterpretation = !dictionary.RebuildPartition(TreeNodeStack.SortEmulator(411374), false) ? ((short)1) : ((short)0);
                    }
                }
                new TiffEncoder(this.width, this.height, outputStream) { 
                    BitsPerComponent = this.bitsPerComponent,
                    PhotometricInterpretation = photometricInterpretation
                }.EncodeFrame(stream, 3, algorithm);
                return;
            }
            TiffEncoder encoder2 = new TiffEncoder(this.width, this.height, imageStream);
            encoder2.BitsPerComponent = this.bitsPerComponent;
            // This switch uses the unresolved colour space type. An ICC-based image therefore
            // falls to the default branch and is converted through ConvertToRgb, even when the
            // earlier check resolved it to gray.
            switch (this.colorSpace.Type)
            {
                case PDFColorSpaceType.CalGray:
                case PDFColorSpaceType.Gray:
                    encoder2.PhotometricInterpretation = 0;
                    break;

                case PDFColorSpaceType.CalRgb:
                case PDFColorSpaceType.Rgb:
                    encoder2.PhotometricInterpretation = 2;
                    break;

                case PDFColorSpaceType.Cmyk:
                    encoder2.PhotometricInterpretation = 5;
                    break;

                case PDFColorSpaceType.Indexed:
                    encoder2.PhotometricInterpretation = 3;
                    (this.colorSpace as PDFIndexedColorSpace).Init();
                    encoder2.Palette = (this.colorSpace as PDFIndexedColorSpace).RgbColorTable;
                    break;

                // Lab, ICC, Separation and DeviceN pixels are converted to RGB one at a time into
                // a buffer, which then replaces the encoder's input. One byte per component is
                // assumed, as in GetBitmap.
                default:
                    {
                        PDFBlockStream stream2 = new PDFBlockStream();
                        byte[] buffer = new byte[3];
                        byte[] buffer2 = new byte[this.colorSpace.ColorComponentCount];
                        double[] numArray = new double[this.colorSpace.ColorComponentCount];
                        for (int i = 0; i < this.height; i++)
                        {
                            for (int j = 0; j < this.width; j++)
                            {
                                imageStream.Read(buffer2, 0, buffer2.Length);
                                for (int k = 0; k < numArray.Length; k++)
                                {
                                    numArray[k] = ((double)buffer2[k]) / 255.0;
                                }
                                this.colorSpace.ConvertToRgb(numArray, 0, buffer, 0);
                                stream2.Write(buffer, 0, 3);
                            }
                        }
                        stream2.Position = 0L;
                        encoder2.Input = stream2;
                        encoder2.PhotometricInterpretation = 2;
                        break;
                    }
            }
            encoder2.EncodeFrame(stream, 3, algorithm);
        }

        /// <summary>
        /// Writes PNG data. It can add alpha from a matching 8-bit mask or from a chroma key, and
        /// it converts non-RGB, non-gray colour spaces to RGB first.
        /// </summary>
        private void SaveAsPng(PDFStream imageStream, Stream stream)
        {
            bool isAlpha = false;
            PDFStream stream2 = null;
            // The mask stream is used only when its size equals this image and it has 8 bits per
            // component, giving one alpha byte per pixel read in order.
            if (this.mask != null)
            {
                if (this.mask.Width == this.Width)
                {
                    if (this.mask.Height == this.Height)
                    {
                        if (this.mask.BitsPerComponent == 8)
                        {
                            stream2 = this.mask.stream;
                            stream2.Position = 0L;
                            isAlpha = true;
                        }
                    }
                }
            }
            // A chroma key with fewer than six entries is ignored.
            if ((this.chromaKeyMask != null) && (this.chromaKeyMask.Length >= 6))
            {
                isAlpha = true;
            }
            PDFColorSpaceType type = PDFColorSpaceType.Gray;
            if (this.colorSpace != null)
            {
                type = this.colorSpace.Type;
            }
            if (type == PDFColorSpaceType.IccBased)
            {
                type = (this.colorSpace as PDFIccColorSpace).AlternateColorSpace.Type;
            }
            switch (type)
            {
                case PDFColorSpaceType.CalGray:
                case PDFColorSpaceType.CalRgb:
                case PDFColorSpaceType.Gray:
                case PDFColorSpaceType.Indexed:
                case PDFColorSpaceType.Rgb:
                    {
                        if ((this.colorSpace != null) && isAlpha)
                        {
                            // Only RGB images are rebuilt as interleaved RGBA, reading 3 bytes per
                            // pixel. Gray and indexed images keep their original samples.
                            if ((type == PDFColorSpaceType.Rgb) || (type == PDFColorSpaceType.CalRgb))
                            {
                                byte[] buffer = new byte[4];
                                imageStream.Position = 0L;
                                PDFBlockStream stream3 = new PDFBlockStream();
                                for (int j = 0; j < (this.width * this.height); j++)
                                {
                                    imageStream.Read(buffer, 0, 3);
                                    // When both are present, the mask takes precedence over the
                                    // chroma key.
                                    if (stream2 != null)
                                    {
                                        buffer[3] = (byte)stream2.ReadByte();
                                    }
                                    else
                                    {
                                        byte alpha = 0xff;
                                        // A pixel becomes fully transparent only if all three
                                        // components fall inside their inclusive ranges. With the
                                        // key [250,255,250,255,250,255], the pixel (252,251,255)
                                        // gets alpha 0 and (249,255,255) gets 255.
                                        if ((((buffer[0] >= this.chromaKeyMask[0]) && (buffer[0] <= this.chromaKeyMask[1])) && ((buffer[1] >= this.chromaKeyMask[2]) && (buffer[1] <= this.chromaKeyMask[3]))) && ((buffer[2] >= this.chromaKeyMask[4]) && (buffer[2] <= this.chromaKeyMask[5])))
                                        {
                                            alpha = 0;
                                        }
                                        buffer[3] = alpha;
                                    }
                                    stream3.Write(buffer, 0, buffer.Length);
                                }
                                stream3.Position = 0L;
                                imageStream = stream3;
                            }
                        }
                        PngEncoder encoder = new PngEncoder(this.width, this.height, imageStream);
                        encoder.BitsPerComponent = this.bitsPerComponent;
                        if (this.colorSpace == null)
                        {
                            encoder.ColorSpaceType = PDFColorSpaceType.Gray;
                        }
                        else
                        {
                            encoder.ColorSpaceType = type;
                            // Indexed images pass their initialized RGB colour table to the
                            // encoder.
                            if (this.colorSpace.Type == PDFColorSpaceType.Indexed)
                            {
                                (this.colorSpace as PDFIndexedColorSpace).Init();
                                encoder.InsertDisk = (this.colorSpace as PDFIndexedColorSpace).RgbColorTable;
                            }
                        }
                        encoder.Encode(stream);
                        break;
                    }

                default:
                    {
                        // Pixels are converted to RGB, with a fourth alpha byte added only when
                        // the mask stream is in use. The chroma key is not applied on this path.
                        PDFBlockStream stream4 = new PDFBlockStream();
                        int pixelSize = 3;
                        if (stream2 != null)
                        {
                            pixelSize++;
                        }
                        byte[] buffer2 = new byte[pixelSize];
                        byte[] buffer3 = new byte[this.colorSpace.ColorComponentCount];
                        double[] numArray = new double[this.colorSpace.ColorComponentCount];
                        for (int k = 0; k < this.height; k++)
                        {
                            for (int x = 0; x < this.width; x++)
                            {
                                imageStream.Read(buffer3, 0, buffer3.Length);
                                for (int m = 0; m < numArray.Length; m++)
                                {
                                    numArray[m] = ((double)buffer3[m]) / 255.0;
                                }
                                this.colorSpace.ConvertToRgb(numArray, 0, buffer2, 0);
                                if (stream2 != null)
                                {
                                    buffer2[3] = (byte)stream2.ReadByte();
                                }
                                stream4.Write(buffer2, 0, buffer2.Length);
                            }
                        }
                        stream4.Position = 0L;
                        new PngEncoder(this.width, this.height, stream4) { BitsPerComponent = this.bitsPerComponent }.Encode(stream);
                        break;
                    }
            }
            // The mask stream is shared with the mask object, so it is rewound to leave it
            // readable from the start.
            if (stream2 != null)
            {
                stream2.Position = 0L;
            }
        }

        /// <summary>
        /// Zeroes every byte of the first strip. The stored stream must be a PDFImageStream.
        /// </summary>
        internal void ReplaceBuilder()
        {
            PDFImageStream stream = this.stream as PDFImageStream;
            Array.Clear(stream.Strips[0], 0, stream.Strips[0].Length);
        }

        /// <summary>
        /// Clears the same column range on each row from startRow to endRow inclusive. Nothing
        /// happens when startRow is greater than endRow.
        /// </summary>
        internal void DisableQueue(int startX, int startRow, int endX, int endRow)
        {
            for (int i = startRow; i <= endRow; i++)
            {
                this.ReplaceStub(startX, endX, i);
            }
        }

        internal void ReplaceStub(int startX, int endX, int row)
        {
            // An endX of -1 leaves the row untouched.
            if (endX != -1)
            {
                // The bounds are swapped so that startX <= endX. Both ends are inclusive.
                if (endX < startX)
                {
                    int swap = endX;
                    endX = startX;
                    startX = swap;
                }
                // Masks and images without a colour space count as 1 bit per pixel. Otherwise the
                // count is bits per component times components, for example 8 x 3 = 24 for RGB or
                // 8 x 4 = 32 for CMYK. Other totals, such as 16-bit gray, throw.
                int bitsPerPixel = 1;
                if (!this.isMaskImage && (this.colorSpace != null))
                {
                    bitsPerPixel = this.bitsPerComponent * this.colorSpace.ColorComponentCount;
                }
                switch (bitsPerPixel)
                {
                    case 1:
                        this.ClearRow1bpp(startX, endX, row);
                        return;

                    case 8:
                        this.ClearRow8bpp(startX, endX, row);
                        return;

                    case 0x18:
                        this.ClearRow24bpp(startX, endX, row);
                        return;

                    case 0x20:
                        this.ClearRow32bpp(startX, endX, row);
                        return;
                }
                throw new PDFUnsupportedDataException(TreeNodeStack.SortEmulator(566537));
            }
        }

        /// <summary>
        /// Rows are padded to whole bytes and pixels are packed with the most significant bit
        /// first. The partial first byte, the full middle bytes and the partial last byte are
        /// cleared separately. Example: width 20, row 2, startX 5, endX 18. This gives 3 bytes per
        /// row, index 6, a first mask clearing bits for pixels 5 to 7, one zeroed byte for pixels 8
        /// to 15, and a last mask of ~(0xFF&lt;&lt;5) clearing pixels 16 to 18.
        /// </summary>
        private void ClearRow1bpp(int startX, int endX, int row)
        {
            PDFImageStream stream = this.stream as PDFImageStream;
            int count = (endX - startX) + 1;
            int index = ((((this.width + 7) / 8) * row) + (startX / 8));
            int bitOffset = startX % 8;
            byte value = stream.Strips[0][index];
            int bitCount = Math.Min(count, 8 - bitOffset);
            int bitMask = ((int)0xff) >> (8 - bitCount);
            bitMask = bitMask << (8 - (bitOffset + bitCount));
            bitMask = ~bitMask;
            stream.Strips[0][index] = (byte)(value & bitMask);
            index++;
            for (count -= bitCount; count >= 8; count -= 8)
            {
                stream.Strips[0][index] = 0;
                index++;
            }
            if (count > 0)
            {
                value = stream.Strips[0][index];
                bitMask = ~(((int)0xff) << (8 - count));
                value = (byte)(value & bitMask);
                stream.Strips[0][index] = value;
            }
        }

        /// <summary>
        /// Rows here are assumed to be exactly width bytes, with no padding. For example, width
        /// 100, row 2, startX 10 starts at byte 210.
        /// </summary>
        private void ClearRow8bpp(int startX, int endX, int row)
        {
            PDFImageStream stream = this.stream as PDFImageStream;
            int index = (this.width * row) + startX;
            for (int i = startX; i <= endX; i++)
            {
                stream.Strips[0][index++] = 0;
            }
        }

        /// <summary>
        /// Each pixel is 3 bytes. For example, width 100, row 2, startX 10 starts at byte 600 + 30
        /// = 630.
        /// </summary>
        private void ClearRow24bpp(int startX, int endX, int row)
        {
            PDFImageStream stream = this.stream as PDFImageStream;
            int index = ((this.width * 3) * row) + (3 * startX);
            for (int i = startX; i <= endX; i++)
            {
                stream.Strips[0][index++] = 0;
                stream.Strips[0][index++] = 0;
                stream.Strips[0][index++] = 0;
            }
        }

        /// <summary>
        /// Each pixel is 4 bytes and every component is set to 0. For example, width 100, row 1,
        /// startX 2 starts at byte 408.
        /// </summary>
        private void ClearRow32bpp(int startX, int endX, int row)
        {
            PDFImageStream stream = this.stream as PDFImageStream;
            int index = ((this.width * 4) * row) + (4 * startX);
            for (int i = startX; i <= endX; i++)
            {
                stream.Strips[0][index++] = 0;
                stream.Strips[0][index++] = 0;
                stream.Strips[0][index++] = 0;
                stream.Strips[0][index++] = 0;
            }
        }
    }
}
