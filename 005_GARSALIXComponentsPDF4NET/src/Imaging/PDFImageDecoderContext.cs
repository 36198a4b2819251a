using System;
using GARSALIX.Components.PDF4NET.Core.Filters;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Imaging
{
    /// <summary>
    /// Provides information about the img and how to decode it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PDFImageDecoderContext
	{
        private byte[] buffer;
        private bool useBuffer;
        private bool decodeForRendering;
        private bool isNativeJpegSupportAvailable;
		private bool decodeForNextGenEngine;
		private bool decodeForNextGenNativeEngine;
		private bool decodeToBgra;
        /// <summary>
        /// Left false by default, since the constructor does not set it.
        /// </summary>
        private bool alignStrideTo4Bytes;

        /// <summary>
        /// Creates a new instance of the <see cref="PDFImageDecoderContext"/> class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PDFImageDecoderContext()
        {
            // Starts as an empty array rather than null, so callers can read Length without a null
            // check.
            buffer = new byte[0];
			decodeForRendering = false;
			decodeForNextGenNativeEngine = false;
			decodeToBgra = false;
			isNativeJpegSupportAvailable = false;
            decodeForNextGenEngine = false;
        }

        /// <summary>
        /// Gets or sets byte array in which encoded/decoded data will be placed.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public byte[] Buffer
        {
            get { return buffer; }
            // The assigned array is stored as is, so the caller and this context share it.
            set { buffer = value; }

        }

        /// <summary>
        /// Gets or sets a value indicating whether to use the buffer in which encoded/decoded data will be placed.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool UseBuffer
        {
            get
            {
                return useBuffer;
            }
            set
            {
                useBuffer = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the image is decoded for rendering.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool DecodeForRendering
		{
			get { return decodeForRendering; }
			set { decodeForRendering = value; }
		}

        /// <summary>
        /// Gets or sets a value indicating whether native JPEG support is available.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsNativeJpegSupportAvailable
        {
            get { return isNativeJpegSupportAvailable; }
            set { isNativeJpegSupportAvailable = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the image is decoded for the next generation engine.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool DecodeForNextGenEngine
        {
            get { return decodeForNextGenEngine; }
            set { decodeForNextGenEngine = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the image is decoded for the next generation native engine.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool DecodeForNextGenNativeEngine
        {
            get { return decodeForNextGenNativeEngine; }
            set { decodeForNextGenNativeEngine = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the image is decoded to BGRA format.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool DecodeToBgra
        {
			get { return decodeToBgra; }
			set { decodeToBgra = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the image stride is aligned to 4 bytes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool AlignStrideTo4Bytes
        {
            get
            {
                return alignStrideTo4Bytes;
            }
            set
            {
                alignStrideTo4Bytes = value;
            }
        }
	}
}
