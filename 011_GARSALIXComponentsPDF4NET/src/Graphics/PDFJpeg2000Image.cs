namespace GARSALIX.Components.PDF4NET.Graphics
{
	using System;
	using System.IO;
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET;
	using GARSALIX.Components.PDF4NET.Core.Filters;
	using GARSALIX.Components.PDF4NET.Core.Cos;
	using GARSALIX.Components.PDF4NET.Win;

	/// <summary>
	/// Represents a JPEG 2000 image that can be embedded into PDF document.
	/// </summary>
	/// <remarks>
	/// PDFJpeg2000Image image object is a PDF image that represents a JPEG 2000 image. 
	/// </remarks>
	/// <seealso cref="PDFImage">PDFImage Class</seealso>
	public class PDFJpeg2000Image: PDFImage
	{
		/// <summary>
		///Creates instance of the PDFJpeg2000Image class, based on specified JPEG 2000 image file.
		/// </summary>
		/// <param name="fileName">JPEG 2000 image file path.</param>
		public PDFJpeg2000Image(string fileName)
		{
			using(FileStream oInputStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				LoadImage(oInputStream);
			}
		}



		/// <summary>
		///Creates instance of the PDFJpeg2000Image class, based on the specified JPEG 2000 image stream.
		/// </summary>
		/// <param name="stream">JPEG 2000 image stream.</param>
		public PDFJpeg2000Image(Stream stream)
		{
			LoadImage(stream);
		}


		/// <summary>
		/// Copies everything from the stream's current position into a new block stream in 64 KB
		/// chunks, then fills the image dictionary. The source stream is left at its end.
		/// </summary>
		private void LoadImage(Stream imageStream)
		{
			var oBuffer = new byte[1024 * 64];

			// Copy data from the image stream to the internal storage stream

			this.OrderNetwork.InternalStream = new PDFBlockStream();

			int iRead = imageStream.Read(oBuffer, 0, oBuffer.Length);

			while (iRead > 0)
			{
				this.OrderNetwork.InternalStream.Write(oBuffer, 0, iRead);

				iRead = imageStream.Read(oBuffer, 0, oBuffer.Length);
			}

			// Rewind so the info reader starts at the first copied byte.
			this.OrderNetwork.InternalStream.Position = 0;


			// Decode all necessary image parameters from the embedded image stream and set corresponded dictionary values

			TreeNodeEventArgs oInfoReader = new TreeNodeEventArgs();
			// These defaults stand if the reader throws: width and height stay 0 and three
			// components are assumed, which gives DeviceRGB.
			int iWidth = 0, iHeight = 0, iComponentsCount = 3;

			try
			{
				oInfoReader.ShowPane(this.OrderNetwork.InternalStream, out iWidth, out iHeight, out iComponentsCount);
			}
			catch
			{
			}

			// Rewind again, because the reader has moved the position and the stored image data
			// must start at byte 0.
			this.OrderNetwork.InternalStream.Position = 0;
			this.OrderNetwork[PDFNames.Filter] = PDFNames.JPXDecode;
			this.OrderNetwork[PDFNames.Width] = new PDFCosNumber(iWidth);
			this.OrderNetwork[PDFNames.Height] = new PDFCosNumber(iHeight);
			// Eight bits per component is always written, whatever the file itself holds.
			this.OrderNetwork[PDFNames.BitsPerComponent] = new PDFCosNumber(8);

			// Any component count other than 1, 3 or 4 leaves no ColorSpace entry set.
			switch (iComponentsCount)
			{
				case 1:
					this.OrderNetwork[PDFNames.ColorSpace] = PDFNames.DeviceGray;
					break;

				case 3:
					this.OrderNetwork[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
					break;

				case 4:
					this.OrderNetwork[PDFNames.ColorSpace] = PDFNames.DeviceCMYK;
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
				// Zero and negative sizes are rejected. The constructor writes the dictionary
				// entries directly, so it does not pass through this check.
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


		// Checks for presence of JPEG 2000 signature box

		internal static bool IsJpeg2000Stream(Stream stream)
		{
			bool bJP2Found = false;

			// A stream of 8 bytes or fewer is reported as not JPEG 2000 and nothing is read from
			// it.
			if (stream.Length > 8)
			{
				var oHeader = new byte[8];
				stream.Read(oHeader, 0, 8);
				// Step back over the 8 bytes just read, so the caller can load the image from the
				// same point.
				stream.Seek(-8, SeekOrigin.Current);

				// Bytes 4 to 7 are compared with a fixed signature, and byte 6 may hold either of
				// two values. The first four bytes are not checked.
				bJP2Found = (oHeader[4] == 0x6a && oHeader[5] == 0x50 && (oHeader[6] == 0x32 || oHeader[6] == 0x20) && oHeader[7] == 0x20);
			}

			return bJP2Found;
		}
	}
}
