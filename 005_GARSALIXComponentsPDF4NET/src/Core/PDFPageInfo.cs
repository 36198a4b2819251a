using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;
using System;

namespace GARSALIX.Components.PDF4NET.Core
{
	/// <summary>
	/// Describes the basic information about PDF page
	/// </summary>
	public class PDFPageInfo
	{
		private PDFStandardRectangle mediaBox;

		private PDFStandardRectangle cropBox;

		private PDFStandardRectangle artBox;

		private PDFStandardRectangle trimBox;

		private PDFStandardRectangle bleedBox;

		private int rotation;

		private PDFSeparationInfo separationInfo;

		/// <summary>
		/// Retrieves the media box of the page
		/// </summary>
		public PDFStandardRectangle MediaBox
		{
			get
			{
				return mediaBox;
			}
		}

		/// <summary>
		/// Retrieves the crop box of the page
		/// </summary>
		public PDFStandardRectangle CropBox
		{
			get
			{
				return cropBox;
			}
		}

		/// <summary>
		/// Retrieves the art box of the page
		/// </summary>
		public PDFStandardRectangle ArtBox
		{
			get
			{
				return artBox;
			}
		}

		/// <summary>
		/// Retrieves the trim box of the page
		/// </summary>
		public PDFStandardRectangle TrimBox
		{
			get
			{
				return trimBox;
			}
		}

		/// <summary>
		/// Retrieves the bleed box of the page
		/// </summary>
		public PDFStandardRectangle BleedBox
		{
			get
			{
				return bleedBox;
			}
		}

		/// <summary>
		/// Retrieves the visible width of page
		/// </summary>
		public double Width
		{
			get
			{
				// Rotation is already kept in 0..359 by its setter; any angle other than 0 or 180
				// counts as a quarter turn and swaps width and height.
				int absoluteRotation = Math.Abs(Rotation);
				PDFStandardRectangle box = CropBox;
				// The crop box is preferred as the visible area, and the media box is used when no
				// crop box exists; with neither, the result is 0.
				if (box == null)
				{
					box = MediaBox;
				}
				if (box != null)
				{
					switch (absoluteRotation)
					{
					case 0:
					case 180:
						return box.Width;
					}
					return box.Height;
				}
				return 0.0;
			}
		}

		/// <summary>
		/// Retrieves the visible height of page
		/// </summary>
		public double Height
		{
			get
			{
				// Mirrors Width: any angle other than 0 or 180 swaps the box sides.
				int absoluteRotation = Math.Abs(Rotation);
				PDFStandardRectangle box = CropBox;
				if (box == null)
				{
					box = MediaBox;
				}
				if (box != null)
				{
					switch (absoluteRotation)
					{
					case 0:
					case 180:
						return box.Height;
					}
					return box.Width;
				}
				return 0.0;
			}
		}

		/// <summary>
		/// Retrieves the rotation angle of current page
		/// </summary>
		public int Rotation
		{
			get
			{
				return rotation;
			}
			internal set
			{
				// The value is wrapped into 0..359, so -90 becomes 270 and 720 becomes 0.
				rotation = value;
				while (rotation < 0)
				{
					rotation += 360;
				}
				while (rotation >= 360)
				{
					rotation -= 360;
				}
			}
		}

		/// <summary>
		/// Retrieves the <see cref="T:GARSALIX.Components.PDF4NET.Core.PDFSeparationInfo" /> of the page
		/// </summary>
		public PDFSeparationInfo SeparationInfo
		{
			get
			{
				return separationInfo;
			}
			internal set
			{
				separationInfo = value;
			}
		}

		internal PDFPageInfo(PDFCosDictionary pageDictionary)
		{
			// Each box is read through the helper rather than straight from the page dictionary,
			// and a box that is not an array stays null.
			PDFCosArray mediaBoxArray = NodeHelper.ClearEditor(pageDictionary, PDFNames.MediaBox) as PDFCosArray;
			if (mediaBoxArray != null)
			{
				mediaBox = new PDFStandardRectangle(mediaBoxArray);
			}
			PDFCosArray cropBoxArray = NodeHelper.ClearEditor(pageDictionary, PDFNames.CropBox) as PDFCosArray;
			if (cropBoxArray != null)
			{
				cropBox = new PDFStandardRectangle(cropBoxArray);
			}
			PDFCosArray artBoxArray = NodeHelper.ClearEditor(pageDictionary, PDFNames.ArtBox) as PDFCosArray;
			if (artBoxArray != null)
			{
				artBox = new PDFStandardRectangle(artBoxArray);
			}
			PDFCosArray trimBoxArray = NodeHelper.ClearEditor(pageDictionary, PDFNames.TrimBox) as PDFCosArray;
			if (trimBoxArray != null)
			{
				trimBox = new PDFStandardRectangle(trimBoxArray);
			}
			PDFCosArray bleedBoxArray = NodeHelper.ClearEditor(pageDictionary, PDFNames.BleedBox) as PDFCosArray;
			if (bleedBoxArray != null)
			{
				bleedBox = new PDFStandardRectangle(bleedBoxArray);
			}
			PDFCosNumber rotateNumber = NodeHelper.ClearEditor(pageDictionary, PDFNames.Rotate) as PDFCosNumber;
			if (rotateNumber != null)
			{
				// The constructor stores Rotate through the setter, which wraps it into
				// 0..359.
				Rotation = (int)rotateNumber.Value;
			}
		}
	}
}
