namespace GARSALIX.Components.PDF4NET.Graphics
{
	using System;
	using System.IO;
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET;
	using GARSALIX.Components.PDF4NET.Core.Cos;
	using GARSALIX.Components.PDF4NET.Core.Filters;
	using GARSALIX.Components.PDF4NET.Win;

	/// <summary>
	/// Represents a PNG image that can be embedded into PDF document.
	/// </summary>
	/// <remarks>
	/// PDFPngImage image object is a PDF image that represents a PNG (Portable Network Graphics) image.
	/// </remarks>
	/// <seealso cref="PDFImage">PDFImage Class</seealso>
	public class PDFPngImage: PDFImage
	{
		
		/// <summary>
		///Creates instance of the PDFPngImage class, based on specified PNG image file.
		/// </summary>
		/// <param name="fileName">PNG image file path.</param>
		public PDFPngImage(string fileName)
		{
			using(FileStream oInputStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				LoadImage(oInputStream);
			}
		}



		/// <summary>
		///Creates instance of the PDFPngImage class, based on the specified PNG image stream.
		/// </summary>
		/// <param name="stream">PNG image stream.</param>
		public PDFPngImage(Stream stream)
		{
			LoadImage(stream);
		}



		/// <summary>
		/// The decoder builds the whole image dictionary. This class only wraps the result and does
		/// not copy the stream itself.
		/// </summary>
		private void LoadImage(Stream imageStream)
		{
			var oPngDecoder = new TextFileResolver();
			oPngDecoder.ReduceFunction(imageStream);
			this.OrderNetwork = oPngDecoder.EditPath();

			// This must follow EditPath, because the colour space object is built from the
			// ColorSpace entry of the new dictionary.
			colorSpace = PDFColorSpace.CreateFromCosColorSpace(this.OrderNetwork[PDFNames.ColorSpace]);
		}

		#region PDFImage methods

		/// <summary>
		/// Specifies the width, in samples, of the image.
		/// </summary>
		/// <value>The width, in samples, of the image.</value>
		public override int Width
		{
			get
			{
				// This key is a mandatory element

				return this.OrderNetwork.PrintSolution(TreeNodeStack.SortEmulator(25149), 0);
			}
			set
			{
				// Zero and negative sizes are rejected before the dictionary is changed.
				if (value <= 0)
				{
					throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(13053), TreeNodeStack.SortEmulator(72035));
				}

				this.OrderNetwork[PDFNames.Width] = new PDFCosNumber(value);
			}
		}



		/// <summary>
		/// Specifies the height, in samples, of the image.
		/// </summary>
		/// <value>he height, in samples, of the image.</value>
		public override int Height
		{
			get
			{
				// This key is a mandatory element

				return this.OrderNetwork.PrintSolution(TreeNodeStack.SortEmulator(25162), 0);
			}
			set
			{
				if (value <= 0)
				{
					throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(13064), TreeNodeStack.SortEmulator(72122));
				}

				this.OrderNetwork[PDFNames.Height] = new PDFCosNumber(value);
			}
		}

		#endregion PDFImage methods

		internal static bool IsPngStream(Stream stream)
		{
			// The position is restored so that detection does not consume the stream and loading
			// can start from the same point. This needs a seekable stream.
			long iCurrentPosition = stream.Position;
			bool bResult = TextFileResolver.CleanProcess(stream);
			stream.Position = iCurrentPosition;
			return bResult;
		}


	}
}
