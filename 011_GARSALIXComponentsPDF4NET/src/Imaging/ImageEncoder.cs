using System.IO;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Imaging
{
    /// <summary>
    /// Base class for image encoders; subclasses read the image from either Input or the data
    /// provider and write the encoded bytes.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class ImageEncoder
    {
        protected int width;
        protected int height;
        /// <summary>
        /// Not set by either constructor, so it stays zero until BitsPerComponent is assigned.
        /// </summary>
        protected int bitsPerComponent;

        /// <summary>
        /// Set only by the stream constructor; it stays null when the encoder is built from a data
        /// provider.
        /// </summary>
        protected PDFStream input;
        
        /// <summary>
        /// Set only by the provider constructor; it stays null when the encoder is built from a
        /// stream.
        /// </summary>
        protected IImageDataProvider imageDataProvider;
        
        /// <summary>
        /// Initializes image encoder
        /// </summary>
        /// <param name="width">Width of input image will be placed on page or in the form.</param>
        /// <param name="height">Height of input image will be placed on page or in the form.</param>
        /// <param name="input">Stream with image data that is to be encoded</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public ImageEncoder(int width, int height, PDFStream input)
        {
            this.width = width;
            this.height = height;
            this.input = input;
        }

        /// <summary>
        /// Initializes image encoder
        /// </summary>
        /// <param name="width">Width of input image will be placed on page or in the form.</param>
        /// <param name="height">Height of input image will be placed on page or in the form.</param>
        /// <param name="imageDataProvider">Image data that is to be encoded</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public ImageEncoder(int width, int height, IImageDataProvider imageDataProvider)
        {
            // Exactly one of input and imageDataProvider is set, depending on which constructor is
            // used.
            this.width = width;
            this.height = height;
            this.imageDataProvider = imageDataProvider;
        }

        /// <summary>
        /// Width of input image will be placed on page or in the form.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// Height of input image will be placed on page or in the form.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public int Height
        {
            get { return height; }
            set { height = value; }
        }

        /// <summary>
        /// Amount of bits per one color component in input image.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public int BitsPerComponent
        {
            get { return bitsPerComponent; }
            set { bitsPerComponent = value; }
        }

        /// <summary>
        /// Input steam of image to be encoded
        /// </summary>
        /// <remarks>
        /// The stream is used when encoder is initialized with PDFStream.
        /// </remarks>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public PDFStream Input
        {
            get { return input; }
            set { input = value; }
        }

        /// <summary>
        /// Encodes input image
        /// </summary>
        /// <param name="outputStream">Input image is to be encoded to this stream</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void Encode(Stream outputStream)
        {
            // may behave differently for different encoders
        }

    }

}
