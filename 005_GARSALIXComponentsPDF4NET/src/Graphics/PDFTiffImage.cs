/*
 * Loads a TIFF file or stream into a TiffFile and presents one of its frames as a PDF image.
 * Initialize loads the data, stores the frame count, and picks a frame through ActiveFrame. The
 * ActiveFrame setter clamps the index, rejects JPEG, JPEG2 or PackBits compression and zero sizes,
 * and then rebuilds HideActivator and colorSpace from that frame. Width and Height read and write
 * that rebuilt image dictionary, and the resolution properties query the active frame.
 */
using System;

using System.IO;

using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Imaging.Tiff;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	public class PDFTiffImage : PDFImage
	{
		#region Private Fields

		private TiffFile tiffFile;
		private int frameCount;
		private int activeFrame;

		#endregion //Private Fields

		#region Constructors

		public PDFTiffImage(string fileName) : this(fileName, 0) 
		{		
		}

		public PDFTiffImage(string fileName, int frameIndex)
		{
			// The file stream is disposed as soon as Initialize returns.
			using(FileStream pdfFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
				Initialize(pdfFileStream, frameIndex);
		}

		public PDFTiffImage(Stream stream) : this(stream, 0) 
		{
		}

		public PDFTiffImage(Stream stream, int frameIndex)
		{
			Initialize(stream, frameIndex);
		}

		private void Initialize(Stream stream, int frameIndex)
		{
			this.tiffFile = new TiffFile();

			this.tiffFile.Load(stream);

			// Get frame count
			this.frameCount = this.tiffFile.Frames.Count;
			// Starting at -1 makes the ActiveFrame setter see a change, so a frame is loaded even
			// when frameIndex is 0.
			this.activeFrame = -1;
			ActiveFrame = frameIndex;
		}

		#endregion //Constructors

		#region Properties

		public int FrameCount
		{
			get { return this.frameCount; }
		}

		
		public int ActiveFrame
		{
			get
			{
				return this.activeFrame;
			}

			set
			{
				if (value != this.activeFrame)
				{
					// Out-of-range values are clamped, not rejected: with 3 frames, 7 becomes 2
					// and -5 becomes 0. The change test compares the unclamped value, so setting 7
					// twice loads frame 2 again.
					this.activeFrame = value;
					// Check active frame index
					if (this.activeFrame > this.tiffFile.Frames.Count - 1)
						this.activeFrame = this.tiffFile.Frames.Count - 1;

					if (this.activeFrame < 0)
						this.activeFrame = 0;

					// Get frame
					RegistryDictionary rDic = this.tiffFile.Frames[this.activeFrame];

					// Check compression 
					TiffCompression compression;
					// Only a frame with this entry has its compression checked; a frame without it
					// passes.
					if (rDic.ChangeMemory.ContainsKey(NetworkService.filterMap))
					{
						compression = (TiffCompression)rDic.ChangeMemory[NetworkService.filterMap].UncheckForm;

						if (compression == TiffCompression.JPEG || compression == TiffCompression.JPEG2 || compression == TiffCompression.PackBits)
							throw new TiffDecodeException("Unsupported compression mode in TIFF image.");
					}

					// Check image size
					int width = rDic.SaveEditor;
					int height = rDic.DisableLine;

					if (width == 0 || height == 0)
						throw new TiffDecodeException("Invalid TIFF image, width or height is zero.");

					// Create image cos stream
					this.HideActivator = rDic.CloseNode(false);

					//Set color space
					colorSpace = PDFColorSpace.CreateFromCosColorSpace(HideActivator[PDFNames.ColorSpace]);
				}
			}
		}

		public override int Width
		{
			get
			{
				return HideActivator.RegisterWindow("/Width", 0);
			}
			// This writes to the dictionary built for the current frame; choosing another frame
			// replaces HideActivator, so the value does not carry over.
			set
			{
				if (value <= 0)
					throw new ArgumentOutOfRangeException("Width", "Width cannot be less than or equal to zero.");
				this.HideActivator[PDFNames.Width] = new PDFCosNumber(value);
			}
		}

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

		public double SourceXResolution
		{
			get 
			{
				return this.tiffFile.Frames[this.activeFrame].RemoveCondition;
			}
		}

		public double SourceYResolution
		{
			get
			{
				return this.tiffFile.Frames[this.activeFrame].SplitSymbol;
			}
		}

		#endregion //Properties

		#region Internal Code


		#region Check TIFF Format

		/// <summary>
		/// Reads four bytes and seeks back by four, so the stream must be seekable. It accepts
		/// either byte-order marker with the version bytes in either order.
		/// </summary>
		internal static bool DisableLine(Stream stream)
		{
			byte[] header = new byte[4];
			int read = stream.Read(header, 0, 4);
			long pos = stream.Seek(-4, SeekOrigin.Current);

			return ((header[0] == 0x49 && header[1] == 0x49) || (header[0] == 0x4D && header[1] == 0x4D))
					&& ((header[2] == 0x2A && header[3] == 0x00) || (header[2] == 0x00 && header[3] == 0x2A));
		}

		#endregion //Check TIFF Format

		#endregion //Internal Code
	}
}
