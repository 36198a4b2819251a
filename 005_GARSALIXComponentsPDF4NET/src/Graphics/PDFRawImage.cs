using System;
using System.IO;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;

namespace GARSALIX.Components.PDF4NET.Graphics
{

	/// <summary>
	/// The (PDFRawImage) class creates an image from a flat RGB file. The file should 
	/// be structured as a sequence of raw data bytes rows, with each row containing its x pixels represented
	/// in (Red,Green,Blue) triplets.
	/// </summary>
	public class PDFRawImage: PDFImage
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the PDFRawImage class using given file path.
		/// Image data will be compressed using Flate encoding.
		/// </summary>
		/// <param name="fileName">Full path to the file that defines this image (must be a flat RGB file).</param>
		/// <exception cref="ArgumentNullException"><b>fileName</b> is set to <b>null</b>.</exception>
		public PDFRawImage(string fileName): 
			this(fileName, true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the PDFRawImage class using given file path.
		/// Image data may be compressed using Flate encoding.
		/// </summary>
		/// <param name="fileName">Full path to the file that defines this image (must be a flat RGB file).</param>
		/// <param name="compress">If true, Flate encoding is used to compress image data; 
		/// otherwise no data compression is applied.</param>
		/// <exception cref="ArgumentNullException"><b>fileName</b> is set to <b>null</b>.</exception>
		public PDFRawImage(string fileName, bool compress)
		{
			// The file is opened read-only with shared read access and closed when Initialize
			// returns, so the image data must be fully taken in during Initialize.
			using(FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
				Initialize(fileStream, compress);
		}

		/// <summary>
		/// Initializes a new instance of the PDFRawImage class using given stream.
		/// Image data will be compressed using Flate encoding.
		/// </summary>
		/// <param name="stream">Stream that defines this image (must be a flat RGB file).</param>
		/// <exception cref="ArgumentNullException"><b>stream</b> is set to <b>null</b>.</exception>
		public PDFRawImage(Stream stream): 
			this(stream, true)
		{
		}

		/// <summary>
		/// Initializes a new instance of the PDFRawImage class using given stream.
		/// Image data may be compressed using Flate encoding.
		/// </summary>
		/// <param name="stream">Stream that defines this image (must be a flat RGB file).</param>
		/// <param name="compress">If true, Flate encoding is used to compress image data; 
		/// otherwise no data compression is applied.</param>
		/// <exception cref="ArgumentNullException"><b>stream</b> is set to <b>null</b>.</exception>
		public PDFRawImage(Stream stream, bool compress)
		{
			Initialize(stream, compress);
		}

		/// <summary>
		/// Width, Height and color space are not set here. The caller must set them before the
		/// image is usable, because this class reads no header from the data.
		/// </summary>
		private void Initialize(Stream stream, bool compress)
		{
			PDFBlockStream compressedStream = null;

			if (compress)
			{
				// When compressing, /Filter /FlateDecode is set so readers inflate the data.
				// Without compression no /Filter entry is written, and the raw bytes are stored as
				// given.
				compressedStream = Filter.ConnectQueue(stream);
				this.HideActivator[PDFNames.Filter] = PDFNames.FlateDecode;
			}
			else
			{
				compressedStream = new PDFBlockStream(stream);
			}

			this.HideActivator.InternalStream = compressedStream;
		}

		#endregion //Constructors

		#region Properties

		/// <summary>
		/// Gets or sets image width.
		/// </summary>
		/// <value>Width of image in pixel. It should be more than zero, otherwise <see cref="ArgumentOutOfRangeException"/> is thrown.</value>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <b>value</b> is less than or equal to 0.
		/// </exception>
		public override int Width
		{
			get
			{
				return HideActivator.RegisterWindow("/Width", 0);
			}
			set
			{
				if (value <= 0)
					throw new System.ArgumentOutOfRangeException("Width", "Width cannot be less than or equal to zero.");
				this.HideActivator[PDFNames.Width] = new PDFCosNumber(value);
			}
		}

		/// <summary>
		/// Gets or sets image height.
		/// </summary>
		/// <value>Height of image in pixel. It should be more than zero, otherwise <see cref="ArgumentOutOfRangeException"/> is thrown.</value>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <b>value</b> is less than or equal to 0.
		/// </exception>
		public override int Height
		{
			get
			{
				return HideActivator.RegisterWindow("/Height", 0);
			}
			set
			{
				if (value <= 0)
					throw new ArgumentOutOfRangeException("Height", "Height cannot be less than or equal to zero.");
				this.HideActivator[PDFNames.Height] = new PDFCosNumber(value);
			}
		}

		#endregion //Properties
	}
}
