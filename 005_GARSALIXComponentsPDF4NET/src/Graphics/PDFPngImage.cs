using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using System;

using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Implements PDFImage class for PNG image format.
	/// </summary>
	public class PDFPngImage : PDFImage
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the PDFPngImage class using given file path.
		/// </summary>
		/// <param name="fileName">Image PNG file path.</param>
		/// <exception cref="ArgumentNullException"><b>fileName</b> is set to <b>null</b>.</exception>
		public PDFPngImage(string fileName) 
		{
			using(FileStream pngFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
				Initialize(pngFileStream);
		}

		/// <summary>
		/// Initializes a new instance of the PDFPngImage class using given stream.
		/// </summary>
		/// <param name="stream">Image PNG stream.</param>
		/// <exception cref="ArgumentNullException"><b>stream</b> is set to <b>null</b>.</exception>
		public PDFPngImage(Stream stream) 
		{
			Initialize(stream);			
		}

		/// <summary>
		/// The stream is parsed once into an image dictionary. The color space is then taken from
		/// that dictionary's /ColorSpace entry, so the order matters.
		/// </summary>
		private void Initialize(Stream stream)
		{
			StubContext pngFormat = new StubContext();

			pngFormat.UncheckForm(stream); 

			HideActivator = pngFormat.AddProcess();

			//Set PDF color space
			colorSpace = PDFColorSpace.CreateFromCosColorSpace(HideActivator[PDFNames.ColorSpace]);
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

	

		#region Internal Code

		#region Check PNG Format

		/// <summary>
		/// Tests whether the stream holds PNG data without consuming it. The position is restored
		/// afterwards, so the stream must be seekable and a later reader starts where the caller
		/// left it.
		/// </summary>
		internal static bool SaveEditor(Stream stream)
		{
			long startPosition = stream.Position;
			bool result = StubContext.BuildTextFile(stream);
			stream.Position = startPosition;

			return result;
		}

		#endregion //Check PNG Format

		#endregion //Internal Code
	}
}
