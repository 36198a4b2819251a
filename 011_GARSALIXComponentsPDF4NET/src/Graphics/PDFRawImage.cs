using System;
using System.IO;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents an image in PDF.
	/// </summary>
	public class PDFRawImage : PDFImage
	{
		#region :: 		PDFRawImage(string fileName)		::
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="fileName">The raw image file name.</param>
		public PDFRawImage(string fileName)
			:
			this( fileName, true )
		{
		}

		#endregion
		
		#region :: 		PDFRawImage(string fileName, bool compress)		::
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="fileName">The raw image file name.</param>
		/// <param name="compress">Flag indicating where to compress this image 
		/// using the FLATE filter.</param>
		public PDFRawImage(string fileName, bool compress)
		{
			// FileShare.Read lets other readers open the file while it is being read. The file is
			// closed once the data has been copied into the image stream.
			using (FileStream input = new FileStream( fileName, FileMode.Open, FileAccess.Read, FileShare.Read ))
			{
				SetImageData( input, compress );
			}
		}

		#endregion

		#region :: 		PDFRawImage(Stream stream)		::

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="stream">The input stream buffering the raw image data.</param>
		public PDFRawImage( Stream stream )
			:
			this( stream, true )
		{
		}

		#endregion

		#region :: 		PDFRawImage(Stream stream, bool compress)		::
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="stream">The input stream buffering the raw image data.</param>
		/// <param name="compress">Flag indicating where to compress this image 
		/// using the FLATE filter.</param>
		public PDFRawImage( Stream stream, bool compress )
		{
			// The base default constructor has already run and set Subtype to Image. Raw data has
			// no header, so the caller must also set Width, Height, BitsPerComponent and
			// ColorSpace.
			SetImageData( stream, compress );
		}

        #endregion

        #region :: 		SetImageData(Stream input, bool compress)		::

		void SetImageData( Stream input, bool compress )
		{
			
			PDFBlockStream blk = null;
			// With compression, Filter is set to the single name FlateDecode. Without it, any
			// existing Filter entry is left untouched.
			if(compress)
			{
				blk = Filter.UncheckAspect(input);
				this.CosStream[PDFNames.Filter] = PDFNames.FlateDecode;
			}
			else
			{
				// The caller still owns the input stream and must close it.
				blk = new PDFBlockStream( input );
			}

			this.CosStream.InternalStream = blk;
		}

        #endregion

        #region :: 		Width		::

        /// <summary>
        /// See base class for documentation.
        /// </summary>
        public override int Width
		{
			get
			{
                return this.CosStream.PrintSolution(Win.TreeNodeStack.SortEmulator(0x623D), 0);
			}
			set
			{
                // Zero and negative widths throw, and the existing entry is kept.
                if (value <= 0)
				{
                    throw new ArgumentOutOfRangeException(Win.TreeNodeStack.SortEmulator(0x32FD), Win.TreeNodeStack.SortEmulator(0x11963));
				}
                this.CosStream[PDFNames.Width] = new PDFCosNumber(value);
			}
		}

		#endregion

		#region :: 		Height		::

		/// <summary>
		/// See base class for documentation.
		/// </summary>
		public override int Height
		{
			get
			{
                return this.CosStream.PrintSolution(Win.TreeNodeStack.SortEmulator(0x624A), 0);
			}
			set
			{
                // Zero and negative heights throw, and the existing entry is kept.
                if (value <= 0)
				{
                    throw new ArgumentOutOfRangeException(Win.TreeNodeStack.SortEmulator(0x3308), Win.TreeNodeStack.SortEmulator(0x119BA));
				}
                this.CosStream[PDFNames.Height] = new PDFCosNumber(value);
			}
		}

		#endregion

	}	// End of PDFRawImage
}
