/*
 * Holds what is needed to render one PDF image: pixel size, display size, resolution, bits per
 * component, color space, palette, chroma-key values, an optional mask image, the image data
 * stream and the underlying COS dictionary. Code in the same assembly creates instances through
 * the internal constructor and fills them through the internal setters, so callers outside the
 * assembly see read-only properties. The copy constructor gives the copy its own stream and mask
 * but shares every other reference.
 */
using System.Drawing.Imaging;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.PDFEngine.Core;
using PdfAppearance;

namespace GARSALIX.Components.PDFRender4NET.Images
{
    public class PDFVisualImage
    {
        private PDFCosObject cosImageObject;
        private bool isImageMask = false;
        private int width, height;
        private double displayWidth, displayHeight;
        private double dpiX, dpiY;
        private string imageID;

        private PDFStream imageStream;
        private PDFVisualImage imageMask;
        private int[] chromaKeyMask;
        private int bitsPerComponent;
        private ColorSpace colorSpace;
        private byte[] pallete;

        /// <summary>
        /// Leaves every field at its default until assembly code assigns the properties;
        /// CosImageObject must be set before Interpolate is read, because the getter indexes it
        /// directly.
        /// </summary>
        internal PDFVisualImage()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public PDFVisualImage(PDFVisualImage source)
        {
            cosImageObject = source.cosImageObject;
            isImageMask = source.isImageMask;
            width = source.width;
            height = source.height;
            displayWidth = source.displayWidth;
            displayHeight = source.displayHeight;
            dpiX = source.dpiX;
            dpiY = source.dpiY;
            imageID = source.imageID;
            // The source must have a stream, or this dereference throws; Clone is called here so
            // the copy does not hold the source's stream reference.
            imageStream = source.imageStream.Clone();
            bitsPerComponent = source.bitsPerComponent;
            colorSpace = source.colorSpace;
            // The palette and chroma-key arrays are shared with the source rather than copied, so
            // a change to either array shows in both images; the COS object and color space are
            // shared the same way.
            pallete = source.pallete;
            chromaKeyMask = source.chromaKeyMask;

            // The mask is copied through this same constructor, so a mask that has its own mask is
            // copied to the full depth of the chain; a null mask stays null.
            if (source.imageMask != null)
            {
                imageMask = new PDFVisualImage(source.imageMask);
            }
        }

        internal PDFCosObject CosImageObject
        {
            get { return cosImageObject; }
            set { cosImageObject = value; }
        }

        public bool IsImageMask
        {
            get { return isImageMask; }
            internal set { isImageMask = value; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool Interpolate
        {
            get
            {
                bool retValue = false;

                // Looked up on every read; any entry that is not a PDFBoolean, including a null
                // lookup result, leaves the default of false.
                PDFBoolean boolRetValue = cosImageObject["/Interpolate"] as PDFBoolean;
                if (boolRetValue != null)
                {
                    retValue = boolRetValue.Value;
                }

                return retValue;
            }
        }

        public int Width
        {
            get { return width; }
            internal set { width = value; }
        }

        public int Height
        {
            get { return height; }
            internal set { height = value; }
        }

        public double DisplayWidth
        {
            get { return displayWidth; }
            internal set { displayWidth = value; }
        }

        public double DisplayHeight
        {
            get { return displayHeight; }
            internal set { displayHeight = value; }
        }

        public double DpiX
        {
            get { return dpiX; }
            internal set { dpiX = value; }
        }

        public double DpiY
        {
            get { return dpiY; }
            internal set { dpiY = value; }
        }

        public string ImageID
        {
            get { return imageID; }
            internal set { imageID = value; }
        }

        internal PDFStream ImageStream
        {
            get { return imageStream; }
            set { imageStream = value; }
        }

        public PDFVisualImage Mask
        {
            get { return imageMask; }
            internal set { imageMask = value; }
        }

        public int[] ChromaKeyMask
        {
            get { return chromaKeyMask; }
            internal set { chromaKeyMask = value; }
        }

        public int BitsPerComponent
        {
            get { return bitsPerComponent; }
            internal set { bitsPerComponent = value; }
        }

        internal ColorSpace ColorSpace
        {
            get { return colorSpace; }
            set { colorSpace = value; }
        }

        /// <summary>
        /// Returns the stored array itself, so edits made through it change this image and any copy
        /// that shares the array.
        /// </summary>
        public byte[] Palette
        {
            get { return pallete; }
            internal set { pallete = value; }
        }
    }
}
