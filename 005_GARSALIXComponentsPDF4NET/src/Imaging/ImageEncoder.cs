using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Imaging
{
    /// <summary>
    /// Provides generic methods for encoding an image in a compressed format.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ImageEncoder
    {
        /// <summary>
        /// The width of the image (in pixels).
        /// </summary>
        protected int width;
        /// <summary>
        /// The height of the image (in pixels).
        /// </summary>
        protected int height;
        /// <summary>
        /// The number of bits per pixel component.
        /// </summary>
        protected int bitsPerComponent;
        /// <summary>
        /// The source stream. It contains the uncompressed data.
        /// </summary>
        protected PDFStream input;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageEncoder"/> class.
        /// </summary>
        /// <param name="width">The width of the image (in pixels).</param>
        /// <param name="height">The height of the image (in pixels).</param>
        /// <param name="input">The source stream holding the uncompressed data.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ImageEncoder(int width, int height, PDFStream input)
        {
            this.width = width;
            this.height = height;
            // Values are stored as given without checks; subclasses are expected to validate them.
            this.input = input;
        }

        /// <summary>
        /// Gets or sets the width of the image (in pixels).
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        /// <summary>
        /// Gets or sets the height of the image (in pixels).
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of bits per pixel component.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int BitsPerComponent
        {
            get
            {
                return bitsPerComponent;
            }
            set
            {
                bitsPerComponent = value;
            }
        }

        /// <summary>
        /// Gets or sets the source stream holding the uncompressed data.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PDFStream Input
        {
            get
            {
                return input;
            }
            set
            {
                input = value;
            }
        }

        /// <summary>
        /// Encodes an image for the selected format and saves it to the specified stream.
        /// </summary>
        /// <param name="outputStream">The stream to which you want to save the encoded image.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void Encode(System.IO.Stream outputStream)
        {
        }
    }
}
