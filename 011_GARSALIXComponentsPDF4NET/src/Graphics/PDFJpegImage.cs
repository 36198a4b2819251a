namespace GARSALIX.Components.PDF4NET.Graphics
{
	using System;
	using System.IO;
	using GARSALIX.Components.PDF4NET;
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Core.Cos;
	using GARSALIX.Components.PDF4NET.Core.Filters;
	using GARSALIX.Components.PDF4NET.Win;


	/// <summary>
	/// Represents a JPEG image that can be embedded into PDF document.
	/// </summary>
	/// <remarks>
	/// PDFJpegImage image object is a PDF image that represents a JPEG image.
	/// </remarks>
	/// <seealso cref="PDFImage">PDFImage Class</seealso>	
	public class PDFJpegImage: PDFImage
	{
		
		/// <summary>
		///Creates instance of the PDFJpegImage class, based on specified JPEG image file.
		/// </summary>
		/// <param name="fileName">JPEG image file path.</param>
		public PDFJpegImage(string fileName)
		{
			using(FileStream oInputStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				LoadImage(oInputStream);
			}
		}



		/// <summary>
		///Creates instance of the PDFJpegImage class, based on the specified JPEG image stream.
		/// </summary>
		/// <param name="stream">JPEG image stream.</param>
		public PDFJpegImage(Stream stream)
		{
			LoadImage(stream);
		}



		/// <summary>
		/// Starts a fresh image dictionary. A PDFBlockStream that is passed in is used as it is,
		/// not copied, so this image shares it with the caller.
		/// </summary>
		private void LoadImage(Stream imageStream)
		{
			this.OrderNetwork = new PDFCosStream();
			this.OrderNetwork[PDFNames.Subtype] = PDFNames.Image;

			// Copy data from the image stream to the internal storage stream
			
			PDFBlockStream oBlockStream = imageStream as PDFBlockStream;

			if (oBlockStream != null)
			{
				this.OrderNetwork.InternalStream = oBlockStream;
			}
			else
			{
				var oBuffer = new byte[1024 * 64];

				this.OrderNetwork.InternalStream = new PDFBlockStream();

				int iRead = imageStream.Read(oBuffer, 0, oBuffer.Length);

				while (iRead > 0)
				{
					this.OrderNetwork.InternalStream.Write(oBuffer, 0, iRead);

					iRead = imageStream.Read(oBuffer, 0, oBuffer.Length);
				}

				// Rewind so the decoder below reads the copy from its start.
				this.OrderNetwork.InternalStream.Position = 0;
			}

			this.OrderNetwork[PDFNames.Filter] = PDFNames.DCTDecode;

			//Decode all necessary image parameters from the embedded image stream and set corresponded
			//dictionary values

			var oDecoder = new BuilderScope(this.OrderNetwork.InternalStream);

			// A stream the decoder rejects fails the constructor, unlike the JPEG 2000 path, which
			// falls back to defaults.
			if (!oDecoder.SaveAction())
			{
				throw new JpegDecodeException(TreeNodeStack.SortEmulator(75856));
			}

			// Each component gets the Decode pair 0 1. When AttachPage is set and there are four
			// components, every pair becomes 1 0. For four components that gives [1 0 1 0 1 0 1
			// 0].
			int iDecodeValue = 0;
			int iInvertedValue = 1;

			if (oDecoder.AttachPage)
			{
				if (oDecoder.ExtractDrive == 4)
				{
					iDecodeValue = 1;
					iInvertedValue = 0;
				}
			}

			var oDecodeArray = new PDFCosArray();

			for (int iIndex = 0; iIndex < oDecoder.ExtractDrive; iIndex++)
			{
				oDecodeArray.Add(new PDFCosNumber(iDecodeValue));
				oDecodeArray.Add(new PDFCosNumber(iInvertedValue));
			}

			this.OrderNetwork[PDFNames.Decode] = oDecodeArray;

			// Width and Height go through the setters, so a decoded size of 0 or less throws here.
			this.Orientation = (PDFImageOrientation) oDecoder.Search;
			this.Width = oDecoder.HidePage;
			this.Height = oDecoder.SelectMenuItem;
			this.OrderNetwork[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
			

			// Component counts other than 1, 3 or 4 leave ColorSpace unset.
			switch (oDecoder.ExtractDrive)
			{

				case 1:
					ColorSpace = new PDFGrayColorSpace();
						break;
					
				case 3:
					ColorSpace = new PDFRgbColorSpace();
						break;

				case 4:
					ColorSpace = new PDFCmykColorSpace();
						break;
			}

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

		/// <summary>
		/// Checks whether the JPEG stream is recognized correctly or not
		/// </summary>
		internal static bool IsJpegStream(Stream stream)
		{
			// Use the decoder to determine if stream 
			// is valid JPEG stream or not

			long iCurrentPosition = stream.Position;

			// The decoder reads from the stream, so the saved position is restored afterwards. The
			// stream must therefore support seeking.
			var oDecoder = new BuilderScope(stream);

			bool bDecodeResult = oDecoder.SaveAction();

			stream.Position = iCurrentPosition;

			return bDecodeResult;
		}
	}
}
