/*
 * Holds one image taken from a PDF: the image dictionary, its pixel bytes and metadata such as
 * size, display size, resolution, color space and masks. Save either writes the stored bytes
 * unchanged or re-encodes them as raw samples, TIFF or PNG. JPEG and JPEG 2000 images are decoded
 * from the dictionary first. Color spaces the target format cannot hold are converted to RGB pixel
 * by pixel, and a soft mask or chroma key can become a PNG alpha channel. The redaction helpers
 * set pixel bytes to zero in the first strip of the pixel data. RemoveCondition works row by row
 * through SplitSymbol, which picks a row clearer by bits per pixel. Save and SavePng rewind the
 * streams they read, so an image can be saved again.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Imaging;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Core.Exceptions;
using GARSALIX.Components.PDF4NET.Imaging.Tiff;
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.Imaging.Png;

namespace GARSALIX.Components.PDF4NET.Content
{
    /// <summary>
    /// Represents a PDF image.
    /// </summary>
    public class PDFVisualImage
    {
        #region Private Members

        /// <summary>
        /// Image dictionary. Interpolate reads /Interpolate from it, SaveTiff reads /ImageMask and
        /// /DecodeParms, and Save decodes it again for JPEG formats.
        /// </summary>
        private PDFCosStream imageObject;
        private bool isImageMask;
        /// <summary>
        /// Save checks this value to decide whether the samples must be decoded from the dictionary
        /// before they are encoded.
        /// </summary>
        private PDFVisualImageFormat imageFormat;
        private int width;
        private int height;
        private double displayWidth;
        private double displayHeight;
        private double dpiX;
        private double dpiY;
        private string imageID;
        /// <summary>
        /// Four corner points; the ImageCorners setter takes the edge from point 0 to point 1 as
        /// the width and the edge from point 0 to point 3 as the height.
        /// </summary>
        private PDFPoint[] imageCorners;
        /// <summary>
        /// Sample bytes. Save needs them set, and the redaction methods need them to be a
        /// PDFImageStream whose first strip holds the whole image.
        /// </summary>
        private PDFStream imageData;
        /// <summary>
        /// Soft mask; SavePng uses it as PNG alpha only when it has the same size as this image and
        /// 8 bits per component.
        /// </summary>
        private PDFVisualImage maskImage;
        /// <summary>
        /// Pairs of minimum and maximum values, one pair per color component; SavePng reads the
        /// first six values as RGB ranges.
        /// </summary>
        private int[] chromaKeyMask;
        private int bitsPerComponent;
        private PDFColorSpace colorSpace;
        private byte[] palette;
        #endregion

        #region Constructor

        /// <summary>
        /// Internal constructor.
        /// </summary>
        internal PDFVisualImage()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="source">Source image.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PDFVisualImage(PDFVisualImage source)
        {
            // Every field is copied by reference except the sample data and the mask, so the
            // source must already have image data for the Clone call below.
            this.imageObject = source.imageObject;
            this.isImageMask = source.isImageMask;
            this.imageFormat = source.imageFormat;
            this.width = source.width;
            this.height = source.height;
            this.displayWidth = source.displayWidth;
            this.displayHeight = source.displayHeight;
            this.dpiX = source.dpiX;
            this.dpiY = source.dpiY;
            this.imageID = source.imageID;
            this.imageCorners = source.imageCorners;
            // The pixel data is cloned so that each copy has its own stream position and bytes.
            // The dictionary, corner array, color space, palette and chroma key array are shared
            // with the source.
            this.imageData = source.imageData.Clone();
            this.bitsPerComponent = source.bitsPerComponent;
            this.colorSpace = source.colorSpace;
            this.palette = source.palette;
            this.chromaKeyMask = source.chromaKeyMask;
            if (source.maskImage != null)
            {
                // The mask is copied through this same constructor, so it gets its own cloned
                // samples and any mask it holds is copied in turn.
                this.maskImage = new PDFVisualImage(source.maskImage);
            }
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Gets image CosStream.
        /// </summary>
        internal PDFCosStream IncreaseDirectory
        {
            get
            {
                return imageObject;
            }
            set
            {
                imageObject = value;
            }
        }

        /// <summary>
        /// Gets a Boolean that indicates if the image
        /// is an Image Mask.
        /// </summary>
        public bool IsImageMask
        {
            get
            {
                return isImageMask;
            }
            internal set
            {
                isImageMask = value;
            }
        }

        #region Interpolate

        /// <summary>
        /// Gets a Boolean value specifying whether
        /// image interpolation is enabled or not.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Interpolate
        {
            get
            {
                bool val = false;
                // A missing or non-boolean /Interpolate entry leaves the result false; the
                // dictionary itself must be set.
                PDFCosBoolean boolean = this.imageObject[PDFNames.Interpolate] as PDFCosBoolean;
                if (boolean != null)
                {
                    val = boolean.Value;
                }
                return val;
            }
        }

        #endregion

        #region ImageFormat

        /// <summary>
        /// Gets the format of image.
        /// </summary>
        public PDFVisualImageFormat  ImageFormat
        {
            get
            {
                return imageFormat;
            }
            internal set
            {
                imageFormat = value;
            }
        }

        #endregion

        #region Width
        /// <summary>
        /// Gets image Width.
        /// </summary>
        public int Width
        {
            get { return width; }
            internal set { width = value; }
        }
        #endregion

        #region Height
        /// <summary>
        /// Gets image Height.
        /// </summary>
        public int Height
        {
            get { return height; }
            internal set { height = value; }
        }
        #endregion

        #region DisplayWidth
        /// <summary>
        /// Gets width of the image when displayed.
        /// </summary>
        public double DisplayWidth
        {
            get
            {
                return displayWidth;
            }
            internal set
            {
                displayWidth = value;
            }
        }
        #endregion

        #region DisplayHeight
        /// <summary>
        /// Gets height of the image when displayed.
        /// </summary>
        public double DisplayHeight
        {
            get
            {
                return displayHeight;
            }
            internal set
            {
                displayHeight = value;
            }
        }
        #endregion

        #region DpiX
        /// <summary>
        /// Gets horizontal dpi of the image.
        /// </summary>
        public double DpiX
        {
            get
            {
                return dpiX;
            }
            internal set
            {
                dpiX = value;
            }
        }
        #endregion

        #region DpiY
        /// <summary>
        /// Gets vertical dpi of the image.
        /// </summary>
        public double DpiY
        {
            get
            {
                return dpiY;
            }
            internal set
            {
                dpiY = value;
            }
        }
        #endregion

        #region ImageID
        /// <summary>
        /// Gets or sets ID of the image.
        /// </summary>
        public string ImageID
        {
            get
            {
                return imageID;
            }
            internal set
            {
                imageID = value;
            }
        }
        #endregion

        #region ImageCorners
        /// <summary>
        /// Gets the co-ordinates of the displayed image.
        /// </summary>
        /// <remarks>
        /// The co-ordinates are relative to page's CropBox.
        /// </remarks>
        public PDFPoint[] ImageCorners
        {
            get
            {
                return imageCorners;
            }
            internal set
            {
                imageCorners = value;
                // Width is the length of the edge from corner 0 to corner 1, so it stays right for
                // rotated images. For example, corners (0,0) and (30,40) give a width of 50.
                this.displayWidth = Math.Sqrt(
                    (imageCorners[0].X - imageCorners[1].X) * (imageCorners[0].X - imageCorners[1].X) +
                    (imageCorners[0].Y - imageCorners[1].Y) * (imageCorners[0].Y - imageCorners[1].Y));

                // Height is the length of the edge from corner 0 to corner 3. For example, corners
                // (0,0) and (0,50) give 50. The array must hold at least four points.
                this.displayHeight = Math.Sqrt(
                    (imageCorners[0].X - imageCorners[3].X) * (imageCorners[0].X - imageCorners[3].X) +
                    (imageCorners[0].Y - imageCorners[3].Y) * (imageCorners[0].Y - imageCorners[3].Y));
            }
        }
        #endregion

        #region ImageStream

        /// <summary>
        /// Gets or sets PDFImageStream.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PDFStream ImageStream
        {
            get
            {
                return imageData;
            }
            set
            {
                imageData = value;
            }
        }

        #endregion

        #region Mask

        /// <summary>
        /// Gets the alpha mask of the image.
        /// </summary>
        public PDFVisualImage Mask
        {
            get { return maskImage; }
            internal set { maskImage = value; }
        }

        #endregion

        #region ChromaKeyMask

        /// <summary>
        /// Gets chroma key mask for the image.
        /// </summary>
        public int[] ChromaKeyMask
        {
            get
            {
                return chromaKeyMask;
            }
            internal set
            {
                chromaKeyMask = value;
            }
        }
        #endregion

        #region BitsPerComponent

        /// <summary>
        /// Gets the bits per component of the image.
        /// </summary>
        public int BitsPerComponent
        {
            get { return bitsPerComponent; }
            internal set { bitsPerComponent = value; }
        }

        #endregion

        #region ColorSpace

        /// <summary>
        /// Gets the color space of the image.
        /// </summary>
        public PDFColorSpace ColorSpace
        {
            get
            {
                return colorSpace;
            }
            internal set
            {
                colorSpace = value;
            }
        }

        #endregion

        #region Palette

        /// <summary>
        /// Gets the RBG palette of the image.
        /// </summary>
        public byte[] Palette
        {
            get
            {
                return palette;
            }
            internal set
            {
                palette = value;
            }
        }
        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Allows you to save the image to the specified <see cref="Stream"/>,
        /// using the specified image format.
        /// </summary>
        /// <param name="stream">The <see cref="Stream"/> where you want to save the image.</param>
        /// <param name="imageSaveFormat">An member of the <see cref="PDFVisualImageSaveFormat"/>
        /// enumeration that specifies the format of image.</param>
        public void Save(Stream stream, PDFVisualImageSaveFormat  imageSaveFormat)
        {
            // The bytes are only present once they have been extracted, and every output path
            // reads them.
            if (imageData == null)
            {
                throw new InvalidOperationException("Image data has not been extracted for this image.");
            }
            if (imageSaveFormat == PDFVisualImageSaveFormat.Native)
            {
                // Native output writes the stored bytes as they are, with no decoding or
                // re-encoding, then rewinds for the next reader.
                imageData.WriteTo(stream);
                imageData.Position = 0;
                return;
            }

            // We need to decode JPEG/Jpeg2000 before saving.
            PDFStream imgObj = imageData;
            if (this.imageFormat  == PDFVisualImageFormat.Jpeg ||
                this.imageFormat  == PDFVisualImageFormat.Jpeg2000)
            {
                // The stored stream holds compressed JPEG data, so decoded samples are taken from
                // the dictionary instead. Every other format uses the stored stream directly.
                imgObj = PDFImageDecoder.GenerateContext(this.imageObject).ImageStream;
            }

            switch (imageSaveFormat)
            {
                case PDFVisualImageSaveFormat.Raw:
                    // Raw writes the samples with no header, so the reader must already know
                    // width, height and layout.
                    imgObj.WriteTo(stream);
                    break;
                case PDFVisualImageSaveFormat.Tiff:
                case PDFVisualImageSaveFormat.TiffZipCompressed:
                case PDFVisualImageSaveFormat.TiffLzwCompressed:
                    // The three TIFF choices differ only in the enum value, which is passed on as
                    // the compression scheme.
                    SaveTiff(imgObj, stream, (int)imageSaveFormat);
                    break;
                case PDFVisualImageSaveFormat.Png:
                    SavePng(imgObj, stream);
                    break;
            }
            // The rewind is needed because the encoders read imageData forward; without it the
            // next Save would start at its end.
            imageData.Position = 0;
        }

        private void SaveTiff(PDFStream imageStream, Stream outputStream, int compressionScheme)
        {
            // With no color space the image is treated as gray, and an ICC based space is treated
            // as its alternate space.
            PDFColorSpaceType cst = PDFColorSpaceType.Gray;
            if (this.colorSpace != null)
            {
                cst = this.colorSpace.Type;
            }
            if ((cst == PDFColorSpaceType.IccBased))
            {
                cst = ((PDFIccColorSpace)this.colorSpace).AlternateColorSpace.Type;
            }
            // One-bit gray images, including image masks with no color space, are packed with the
            // CCITT encoder and wrapped in TIFF without any color conversion.
            if (this.bitsPerComponent == 1 && cst == PDFColorSpaceType.Gray)
            {
                var ccittEncoder = new NetStandard.CcittEncoder(this.width, this.height, imageStream, true);
                PDFStream ccittStream = ccittEncoder.Encode();

                //Bi-level image, encode directly to TIFF.
                TiffEncoder tiffEncoder = new TiffEncoder(this.width, this.height, ccittStream);
                //1 bit per pixel
                tiffEncoder.BitsPerComponent = bitsPerComponent;

                //TIFF defines 0 as white and 1 as black. If a CCITT image dictionary has a 
                //BlackIs1 key = false, set the TIFF photometricInterpretation tag to 1.
                short photometricInterpreation = 1;

                //First check if outer dictionary has ImageMask key
                if (this.imageObject[PDFNames.ImageMask] != null)
                {
                    // An /ImageMask entry takes priority, and its value picks the interpretation:
                    // true gives 0, false gives 1.
                    photometricInterpreation = this.imageObject.DisposePartition("/ImageMask", false) ? (short)0
                        : (short)1;
                }
                else
                {
                    //DecodeParms must be a dictionary. It is single filer TIFF, so we can cast directly.
                    PDFCosDictionary decodeParams = this.imageObject[PDFNames.DecodeParms] as PDFCosDictionary;
                    // With no /DecodeParms dictionary the value stays 1; otherwise /BlackIs1 true
                    // gives 0 and false gives 1.
                    if (decodeParams != null)
                    {
                        photometricInterpreation = decodeParams.DisposePartition("/BlackIs1", false) ? (short)0
                            : (short)1;
                    }
                }
                tiffEncoder.PhotometricInterpretation = photometricInterpreation;
                tiffEncoder.EncodeFrame(outputStream, 3, compressionScheme);
                return;
            }
            TiffEncoder encoder = new TiffEncoder(this.width, this.height, imageStream);

            encoder.BitsPerComponent = this.bitsPerComponent;
            // This switch uses the image's own space type, not cst, so an ICC based image falls to
            // the default branch and is converted to RGB through its own color space.
            switch (this.colorSpace.Type)
            {
                case PDFColorSpaceType.Rgb:
                case PDFColorSpaceType.CalRgb:
                    // TIFF photometric value 2 is RGB.
                    encoder.PhotometricInterpretation = 2;
                    break;
                case PDFColorSpaceType.Gray:
                case PDFColorSpaceType.CalGray:
                    // TIFF photometric value 1 means black is zero.
                    encoder.PhotometricInterpretation = 1;
                    break;
                case PDFColorSpaceType.Indexed:
                    // TIFF photometric value 3 is palette color; Init must run before
                    // RgbColorTable is read.
                    encoder.PhotometricInterpretation = 3;
                    ((PDFIndexedColorSpace)this.colorSpace).Init();
                    encoder.Palette = ((PDFIndexedColorSpace)this.colorSpace).RgbColorTable;
                    break;
                case PDFColorSpaceType.Cmyk:
                    // TIFF photometric value 5 is separated (CMYK) color.
                    encoder.PhotometricInterpretation = 5;
                    break;
                default:
                    // Convert to RGB in the PDF layer.
                    PDFBlockStream tempStream = new PDFBlockStream();
                    // Each pixel takes one byte per component, so this branch expects 8 bits per
                    // component. For example, a 4-component space with width 10 and height 2 reads
                    // 80 bytes and writes 60 RGB bytes.
                    byte[] rgbBytes = new byte[3];
                    byte[] inbytes = new byte[this.colorSpace.ColorComponentCount];

                    // Each colour component must be normalized to a range of 0 to 1.0, 
                    // before calling this method.
                    double[] normalizedBytes = new double[this.colorSpace.ColorComponentCount];
                    for (int j = 0; j < this.height; j++)
                    {
                        for (int i = 0; i < this.width; i++)
                        {
                            int bytesRead = imageStream.Read(inbytes, 0, inbytes.Length);
                            for (int k = 0; k < normalizedBytes.Length; k++)
                            {
                                // Each byte is scaled to the 0 to 1 range that ConvertToRgb
                                // expects, so 255 becomes 1.0 and 128 becomes about 0.502.
                                normalizedBytes[k] = inbytes[k] / 255.0;
                            }
                            this.colorSpace.ConvertToRgb(normalizedBytes, 0, rgbBytes, 0);
                            tempStream.Write(rgbBytes, 0, 3);
                        }
                    }
                    tempStream.Position = 0;
                    // The converted RGB stream replaces the original input, so the photometric
                    // value is set to RGB whatever the source space was.
                    encoder.Input = tempStream;
                    encoder.PhotometricInterpretation = 2;
                    break;
            }
            encoder.EncodeFrame(outputStream, 3, compressionScheme);
        }

        private void SavePng(PDFStream imageStream, Stream outputStream)
        {
            bool hasAlphaMask = false;
            PDFStream alphaStream = null;
            ////  Check SMask first.
            if (this.maskImage != null)
            {
                ////  We must check dimensions and BPC.
                if (this.maskImage.Width == this.Width &&
                    this.maskImage.Height == this.Height &&
                    this.maskImage.BitsPerComponent == 8)
                {
                    // Matching size and 8 bits per component line up one mask byte with each
                    // pixel. The stream is rewound here and again at the end.
                    alphaStream = this.maskImage.imageData;
                    alphaStream.Position = 0;
                    hasAlphaMask = true;
                }
            }
            if (this.chromaKeyMask != null)
            {
                // At least three min/max pairs are needed to test RGB pixels; shorter arrays add
                // no alpha.
                if (this.chromaKeyMask.Length >= 6)
                {
                    hasAlphaMask = true;
                }
            }
            PDFColorSpaceType cst = PDFColorSpaceType.Gray;
            if (this.colorSpace != null)
            {
                cst = this.colorSpace.Type;
            }
            if (cst == PDFColorSpaceType.IccBased)
            {
                cst = ((PDFIccColorSpace)this.colorSpace).AlternateColorSpace.Type;
            }
            // These spaces are written to PNG as they are; any other space goes through the RGB
            // conversion in the else branch.
            if (cst == PDFColorSpaceType.Rgb ||
                cst == PDFColorSpaceType.CalRgb ||
                 cst == PDFColorSpaceType.Gray ||
                 cst == PDFColorSpaceType.CalGray ||
                 cst == PDFColorSpaceType.Indexed)
            {
                // Alpha is merged only into RGB and CalRGB pixels. Gray and indexed images that
                // have a mask are encoded without alpha.
                if (this.colorSpace != null && hasAlphaMask)
                {
                    if (cst == PDFColorSpaceType.Rgb ||
                        cst == PDFColorSpaceType.CalRgb)
                    {
                        //  Add the fourth sample for alpha to each RGB pixel
                        byte[] rgbaPixel = new byte[4];
                        // Three bytes are read per pixel, so this step expects 8-bit RGB samples.
                        imageStream.Position = 0;
                        PDFBlockStream rgbaStream = new PDFBlockStream();
                        for (int i = 0; i < this.width * this.height; i++)
                        {
                            imageStream.Read(rgbaPixel, 0, 3);
                            if (alphaStream != null)
                            {
                                rgbaPixel[3] = (byte)alphaStream.ReadByte();
                            }
                            else
                            {
                                byte alpha = 255;
                                // A pixel becomes transparent only when all three components fall
                                // inside their ranges. For example, with ranges 250 to 255 for
                                // each component, pixel (252,251,255) gets alpha 0, but
                                // (249,251,255) keeps 255.
                                if (rgbaPixel[0] >= this.chromaKeyMask[0] && rgbaPixel[0] <= this.chromaKeyMask[1] &&
                                    rgbaPixel[1] >= this.chromaKeyMask[2] && rgbaPixel[1] <= this.chromaKeyMask[3] &&
                                    rgbaPixel[2] >= this.chromaKeyMask[4] && rgbaPixel[2] <= this.chromaKeyMask[5])
                                {
                                    alpha = 0;
                                }
                                rgbaPixel[3] = alpha;
                            }
                            rgbaStream.Write(rgbaPixel, 0, rgbaPixel.Length);
                        }
                        rgbaStream.Position = 0;
                        // The RGBA stream replaces the input, so the encoder below reads four
                        // bytes per pixel.
                        imageStream = rgbaStream;
                    }
                }

                PngEncoder pngEncoder = new PngEncoder(this.width, this.height, imageStream);
                pngEncoder.BitsPerComponent = this.bitsPerComponent;
                if (this.colorSpace == null)
                {
                    pngEncoder.ColorSpaceType = PDFColorSpaceType.Gray;
                }
                else
                {
                    pngEncoder.ColorSpaceType = cst;
                    if (this.colorSpace.Type == PDFColorSpaceType.Indexed)
                    {
                        ((PDFIndexedColorSpace)this.colorSpace).Init();
                        // Indexed images pass their expanded RGB table to the encoder; Init must
                        // run first so the table is filled.
                        pngEncoder.AddProcess = ((PDFIndexedColorSpace)this.colorSpace).RgbColorTable;
                    }
                }
                pngEncoder.Encode(outputStream);
            }
            else
            {
                PDFBlockStream tempStream = new PDFBlockStream();
                // The converted pixel gets a fourth byte only when a soft mask is present; a
                // chroma key alone adds no alpha on this path.
                int pixelBufSize = (alphaStream != null ? 4 : 3);
                byte[] pixelBuf = new byte[pixelBufSize];
                byte[] inbytes = new byte[this.colorSpace.ColorComponentCount];
                // Each colour component must be normalized to a range of 0 to 1.0, 
                // before calling this method.
                double[] normalizedBytes = new double[this.colorSpace.ColorComponentCount];
                for (int j = 0; j < this.height; j++)
                {
                    for (int i = 0; i < this.width; i++)
                    {
                        int bytesRead = imageStream.Read(inbytes, 0, inbytes.Length);
                        for (int k = 0; k < normalizedBytes.Length; k++)
                        {
                            normalizedBytes[k] = inbytes[k] / 255.0;
                        }
                        // ConvertToRgb fills the first three bytes, and the fourth, when present,
                        // is then taken from the mask.
                        this.colorSpace.ConvertToRgb(normalizedBytes, 0, pixelBuf, 0);
                        //  Add the fourth sample for alpha
                        if (alphaStream != null)
                        {
                            pixelBuf[3] = (byte)alphaStream.ReadByte();
                        }
                        tempStream.Write(pixelBuf, 0, pixelBuf.Length);
                    }
                }
                tempStream.Position = 0;
                PngEncoder pngEncoder = new PngEncoder(this.width, this.height, tempStream);
                pngEncoder.BitsPerComponent = this.bitsPerComponent;
                pngEncoder.Encode(outputStream);
            }
            // The mask stream is rewound so the mask can be read again or saved on its own.
            if (alphaStream != null)
            {
                alphaStream.Position = 0;
            }
        }

        #endregion

        #region Core Internal Methods

        /// <summary>
        /// Sets every byte of the first strip to zero, clearing the whole image when all samples
        /// sit in that strip.
        /// </summary>
        internal void DisableLine()
        {
            PDFImageStream iStream = this.imageData as PDFImageStream;
            Array.Clear(iStream.Strips[0], 0, iStream.Strips[0].Length);
        }

        /// <summary>
        /// Clears the rectangle row by row, with both ends included; a startY above stopY clears
        /// nothing.
        /// </summary>
        internal void RemoveCondition(int startX, int startY, int stopX, int stopY)
        {
            for (int Y = startY; Y <= stopY; Y++)
            {
                SplitSymbol(startX, stopX, Y);
            }
        }

        internal void SplitSymbol(int startX, int stopX, int y)
        {
            // A stopX of -1 marks a row with no span, and the row is left as it is.
            if (stopX == -1)
            {
                return;
            }
            // Swap if startX > stopX
            if (stopX < startX)
            {
                int temp = stopX;
                stopX = startX;
                startX = temp;
            }
            // Image masks and images with no color space count as 1 bit per pixel; otherwise bits
            // per component times component count, so 8-bit RGB gives 24.
            int pixelBitsCount = 1;
            if (!this.isImageMask && this.colorSpace != null)
            {
                pixelBitsCount = this.bitsPerComponent * this.colorSpace.ColorComponentCount;

            }
            // Only 1, 8, 24 and 32 bits per pixel can be cleared. A 16-bit gray image gives 16 and
            // raises the exception.
            switch (pixelBitsCount)
            {
                case 1:
                    ClearRow1Bpp(startX, stopX, y);
                    break;
                case 8:
                    ClearRow8Bpp(startX, stopX, y);
                    break;
                case 24:
                    ClearRow24Bpp(startX, stopX, y);
                    break;
                case 32:
                    ClearRow32Bpp(startX, stopX, y);
                    break;
                default:
                    throw new PDFUnsupportedDataException("Image format not supported for redaction.");
            }
        }

        private void ClearRow1Bpp(int startX, int stopX, int y)
        {
            PDFImageStream iStream = this.imageData as PDFImageStream;
            // Rows are padded to whole bytes, with the leftmost pixel in the highest bit. For
            // example, with width 20, startX 3, stopX 13 and y 1, the row stride is 3 bytes and
            // byte 3 is the first one touched.
            int bitsLeft = stopX - startX + 1;

            int byteIndex = (this.width + 7) / 8 * y + startX / 8;
            int bitIndex = startX % 8;
            byte imageByte = iStream.Strips[0][byteIndex];
            // The first byte clears at most up to its own end. In the example, bitIndex 3 gives
            // min(11, 5) = 5 bits, and the mask clears pixels 3 to 7.
            int bitsToset = Math.Min(bitsLeft, 8 - bitIndex);
            int mask = 0xff >> bitIndex;
            // For a span inside one byte, such as startX 2 and stopX 4, this narrows the mask to
            // 0x38, so only pixels 2, 3 and 4 are cleared.
            mask &= 0xff << (8 - (bitIndex + bitsToset));
            mask = ~mask;
            iStream.Strips[0][byteIndex] = (byte)(imageByte & mask);
            byteIndex++;
            bitsLeft -= bitsToset;
            // Whole bytes in the middle of the span are set to zero in one step, eight pixels at a
            // time.
            while (bitsLeft >= 8)
            {
                iStream.Strips[0][byteIndex] = 0;
                byteIndex++;
                bitsLeft -= 8;
            }
            if (bitsLeft > 0)
            {
                imageByte = iStream.Strips[0][byteIndex];
                // The last partial byte clears its highest bitsLeft bits. In the example, 6 bits
                // are left, so pixels 8 to 13 in byte 4 are cleared and the low 2 bits are kept.
                mask = ~(0xff << (8 - bitsLeft));
                imageByte = (byte)(imageByte & mask);
                iStream.Strips[0][byteIndex] = imageByte;
            }
        }

        private void ClearRow8Bpp(int startX, int stopX, int y)
        {

            PDFImageStream iStream = this.imageData as PDFImageStream;
            // One byte per pixel with no row padding. For example, width 100, y 2 and startX 5
            // start at byte 205.
            int byte_index = this.width * y + startX;
            for (int i = startX; i <= stopX; i++)
            {
                iStream.Strips[0][byte_index++] = 0;
            }
        }

        private void ClearRow24Bpp(int startX, int stopX, int y)
        {
            PDFImageStream iStream = this.imageData as PDFImageStream;
            // Three bytes per pixel. For example, width 100, y 2 and startX 5 start at byte 615,
            // and each pixel's three bytes are set to zero.
            int byte_index = this.width * 3 * y + 3 * startX;
            for (int i = startX; i <= stopX; i++)
            {
                iStream.Strips[0][byte_index++] = 0;
                iStream.Strips[0][byte_index++] = 0;
                iStream.Strips[0][byte_index++] = 0;
            }
        }

        private void ClearRow32Bpp(int startX, int stopX, int y)
        {

            PDFImageStream iStream = this.imageData as PDFImageStream;
            // Four bytes per pixel. For example, width 100, y 2 and startX 5 start at byte 820.
            int byte_index = this.width * 4 * y + 4 * startX;
            for (int i = startX; i <= stopX; i++)
            {
                iStream.Strips[0][byte_index++] = 0;
                iStream.Strips[0][byte_index++] = 0;
                iStream.Strips[0][byte_index++] = 0;
                iStream.Strips[0][byte_index++] = 0;
            }
        }

        #endregion
    }
}
