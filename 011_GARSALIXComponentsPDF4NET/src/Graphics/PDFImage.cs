using System;
using System.IO;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Spatial;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.LogicalStructure;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents an image in a PDF document.
	/// </summary>
	public class PDFImage
	{
		/// <summary>
		/// Shared by this object's CosStream and CosDictionary; replacing it through the CosStream
		/// setter changes what both return.
		/// </summary>
		private PDFCosStream m_fImg;
		private PDFImageOrientation m_eOrientation;
		protected PDFColorSpace colorSpace;
		private PDFImageMask pImgMask;
		private PDFAlternateImageCollection m_colAltImages;
		private PDFMeasure m_pMeasure;
		private PDFPointData m_fPtData;
		private PDFStructureElement m_pElement;

		#region :: 		PDFImage()		::

		/// <summary>
		/// Internal default constructor.
		/// </summary>
		internal PDFImage()
		{
			// Subclasses such as PDFRawImage start from here, so every image dictionary begins
			// with only Subtype set to Image.
			m_fImg = new PDFCosStream();

			m_fImg[PDFNames.Subtype] = PDFNames.Image;

			m_eOrientation = PDFImageOrientation.TopLeft;
		}

		#endregion

		#region :: 		PDFImage(string fileName)		::

		/// <summary>
		/// Contructor of the PDFImage class.
		/// </summary>
		/// <param name="fileName">File path name of the graphics file.</param>
		public PDFImage(string fileName)
			:
			this(fileName, 0)
		{
		}

		#endregion

		#region :: 		PDFImage(string fileName, int frame)		::

		/// <summary>
		/// Contructor of the PDFImage class.
		/// </summary>
		/// <param name="fileName">File path name of the graphics file.</param>
		/// <param name="frame">Frame of the graphics file.</param>
		public PDFImage(string fileName, int frame)
		{
			// The Bitmap is created here and disposed once it is converted. The file is no longer
			// needed after the constructor returns.
			System.Drawing.Bitmap img = new System.Drawing.Bitmap(fileName);
			m_fImg = Win.QueueService.SortEmulator(img, frame);
			img.Dispose();

			m_eOrientation = PDFImageOrientation.TopLeft;
		}

		#endregion

		#region :: 		PDFImage(Stream stream)		::

		/// <summary>
		/// Contructor of the PDFImage class.
		/// </summary>
        /// <param name="stream">Input stream of the graphics.</param>
		public PDFImage( Stream stream)
			:
			this( stream, 0 )
		{
		}

        #endregion

        #region :: 		PDFImage(Stream stream, int frame)		::

		/// <summary>
		/// Contructor of the PDFImage class.
		/// </summary>
        /// <param name="stream">Input stream of the graphics.</param>
        /// <param name="frame">Frame of the graphics file.</param>
		public PDFImage( Stream stream, int frame )
		{
			// The Bitmap is disposed after conversion, but the caller still owns the input stream
			// and must close it.
			System.Drawing.Bitmap img = new System.Drawing.Bitmap(stream);
			m_fImg = Win.QueueService.SortEmulator(img, frame);
			img.Dispose();
			
			m_eOrientation = PDFImageOrientation.TopLeft;
		}
		
		#endregion

		#region :: 		PDFImage(System.Drawing.Bitmap image)		::

		/// <summary>
		/// Contructor of the PDFImage class.
		/// </summary>
		/// <param name="image">Input image.</param>
		public PDFImage(System.Drawing.Bitmap image)
			:
			this(image, 0)
		{
		}
		#endregion

		#region :: 		PDFImage(System.Drawing.Bitmap image, int frame)		::
		
		/// <summary>
		/// Contructor of the PDFImage class.
		/// </summary>
		/// <param name="image">Input image.</param>
		/// <param name="frame">Frame of an animated GIF image.</param>
		public PDFImage(System.Drawing.Bitmap image, int frame)
		{
			// The caller's Bitmap is not disposed here; the caller keeps ownership of it.
			m_fImg = Win.QueueService.SortEmulator( image, frame );
			
			m_eOrientation = PDFImageOrientation.TopLeft;
		}

		#endregion

		#region :: 		CosStream		::

		/// <summary>
		/// Gets the COS stream of this image.
		/// </summary>
		internal PDFCosStream CosStream
		{
			get
			{
				return m_fImg;
			}
			set
			{
                m_fImg = value;
			}
		}

		#endregion

		#region :: 		Orientation		::
		
		/// <summary>
		/// Gets or sets the orientation of this image.
		/// </summary>
		/// <remarks>
		/// This property should be used along with the PDFCanvas.DrawImage method to
		/// draw an image rotated or mirrored.
		/// </remarks>
		public PDFImageOrientation Orientation 
		{
			get 
			{
				return m_eOrientation;
			}
			internal set 
			{
				m_eOrientation = value;
			}
		}

		#endregion

		#region :: 		LogicalWidth		::

		/// <summary>
		/// Gets the logical width of this image.
		/// </summary>
		/// <remarks>
		/// The logical width is the width of an image according to its orientation. It
		/// is calculated by applying the orientation to the actual width of the image.
		/// </remarks>
		public int LogicalWidth
		{
			get
			{
				// The four orientations that start with Left or Right swap the axes. A 200 x 100
				// image with LeftTop gives a LogicalWidth of 100 and a LogicalHeight of 200.
				switch(m_eOrientation)
				{
					case PDFImageOrientation.TopLeft:		// Based on the image orientation, the logical
					case PDFImageOrientation.TopRight:		// width is different from the actual width
					case PDFImageOrientation.BottomRight:	// of this image.
					case PDFImageOrientation.BottomLeft:
						return Width;
					case PDFImageOrientation.LeftTop:
					case PDFImageOrientation.RightTop:
					case PDFImageOrientation.RightBottom:
					case PDFImageOrientation.LeftBottom:
						return Height;
					// Any other orientation value is treated as unswapped.
					default:
						return Width;
				}
			}
		}

		#endregion

		#region :: 		LogicalHeight		::

		/// <summary>
		/// Gets the logical height of this image.
		/// </summary>
		/// <remarks>
		/// The logical height is the height of an image according to its orientation. It
		/// is calculated by applying the orientation to the actual height of the image.
		/// </remarks>
		public int LogicalHeight
		{
			get
			{
				// This must swap the axes exactly as LogicalWidth does, so the two stay
				// consistent.
				switch(m_eOrientation)
				{
					case PDFImageOrientation.TopLeft:		// Based on the image orientation, the logical
					case PDFImageOrientation.TopRight:		// height is different from the actual height
					case PDFImageOrientation.BottomRight:	// of this image.
					case PDFImageOrientation.BottomLeft:
						return Height;
					case PDFImageOrientation.LeftTop:
					case PDFImageOrientation.RightTop:
					case PDFImageOrientation.RightBottom:
					case PDFImageOrientation.LeftBottom:
						return Width;
					default:
						return Height;
				}
			}
		}

		#endregion

		#region :: 		CosDictionary		::

		/// <summary>
		/// Gets the dictionary object defined for this image.
		/// </summary>
		public PDFCosDictionary CosDictionary
		{
			get
			{
				return m_fImg;
			}
		}

		#endregion

		#region :: 		Width		::

		/// <summary>
		/// Gets or sets the width of this image.
		/// </summary>
		/// <remarks>
		/// <para>
		/// This property is required for a PDF image. Setting this property is meaningful only
		/// when using the PDFRawImage class.
		/// </para>
		/// </remarks>
		public virtual int Width
		{
			get
			{
                return m_fImg.PrintSolution( Win.TreeNodeStack.SortEmulator(0x623D), 0);
			}
			// In the base class the setter has no effect; PDFRawImage overrides it to write the
			// entry.
			set
			{
			}
		}

		#endregion

		#region :: 		Height		::
		
		/// <summary>
		/// Gets or sets the height of this image.
		/// </summary>
		/// <remarks>
		/// This property is required for a PDF image. Setting this property is meaningful only
		/// when using the PDFRawImage class.
		/// </remarks>
		public virtual int Height
		{
			get
			{
                return m_fImg.PrintSolution(Win.TreeNodeStack.SortEmulator(0x624A), 0);
			}
			set
			{
			}
		}

		#endregion

		#region :: 		Interpolate		::

		/// <summary>
		/// Gets or sets the flag indicating whether the image is to be interpolated or not.
		/// </summary>
		public bool Interpolate
		{
			get
			{
                return m_fImg.RebuildPartition(Win.TreeNodeStack.SortEmulator(0x4643), false);
			}
			set
			{
				m_fImg[PDFNames.Interpolate] = new PDFCosBoolean(value);
			}
		}

        #endregion

        #region :: 		ColorSpace		::

		/// <summary>
		/// Gets or sets the color space.
		/// </summary>
		public PDFColorSpace ColorSpace
		{
			get
			{
				return colorSpace;
			}
			set
			{
				colorSpace = value;
			
				// Setting null clears the ColorSpace entry, so the dictionary and the field always
				// agree.
				if(colorSpace != null)
				{
					this.CosStream[PDFNames.ColorSpace] = colorSpace.ReplaceBuilder;
				}
				else
				{
					this.CosStream[PDFNames.ColorSpace] = null;
				}
			}
		}

		#endregion

		#region :: 		BitsPerComponent		::

		/// <summary>
		/// Gets or sets the number of bits used to represent each color component.
		/// </summary>
		/// <remarks>
		/// <para>
		/// This property is required for a PDF image. Valid values are 1, 2, 4, 8, and 16.
		/// </para>
		/// </remarks>
		public int BitsPerComponent
		{
			get
			{
                return this.CosStream.PrintSolution(Win.TreeNodeStack.SortEmulator(0x127B7), 0);
			}
			set
			{
                // Only 1, 2, 4, 8 and 16 are accepted. Any other value throws before the
                // dictionary is touched.
                if (value != 1 && value != 2 && value != 4 && value != 8 && value != 16)
                {
                    throw (new ArgumentOutOfRangeException(Win.TreeNodeStack.SortEmulator(0x127DA), Win.TreeNodeStack.SortEmulator(0x127FB)));
                }
                this.CosStream[PDFNames.BitsPerComponent] = new PDFCosNumber(value);
			}
		}

		#endregion

		#region :: 		Mask		::

		/// <summary>
		/// Gets or sets the mask of this image.
		/// </summary>
		public PDFImageMask Mask
		{
			get
			{
				return pImgMask;
			}
			set
			{
				// Both keys are cleared first, so switching between a soft and a stencil mask
				// never leaves the old entry behind.
				this.CosStream[PDFNames.Mask] = null;
				this.CosStream[PDFNames.SMask] = null;
				
				pImgMask = value;
				if(pImgMask != null)
				{
					PDFCosObject mask = pImgMask.FindProject();
					// If the mask yields no object, neither key is written, yet Mask still returns
					// the assigned value.
					if(mask != null)
					{
						// Soft masks go under SMask; every other mask is written under Mask as a
						// stencil mask.
						if(pImgMask is PDFSoftMask)
						{
							this.CosStream[PDFNames.SMask] = mask;
						}
						else
						{
							// This is stencil mask
							PDFCosStream maskStream = mask as PDFCosStream;
							if(maskStream != null)
							{
								// PDF requires a stencil mask to be flagged ImageMask and to carry
								// no ColorSpace, so both entries are adjusted on the mask stream
								// itself.
								maskStream[PDFNames.ImageMask] = new PDFCosBoolean( true );
								maskStream[PDFNames.ColorSpace] = null;
							}
							this.CosStream[PDFNames.Mask] = mask;
						}
					}
				}
			}
		}

		#endregion

		#region :: 		AlternateImages		::

		/// <summary>
		/// Gets or sets the alternate image array.
		/// </summary>
		public PDFAlternateImageCollection AlternateImages
		{
			get
			{
				return m_colAltImages;
			}
			set 
			{
				m_colAltImages = value;
				// Null clears the Alternates entry; otherwise the entry is rebuilt from the
				// collection at the time of assignment.
				if(m_colAltImages == null)
				{
					m_fImg[PDFNames.Alternates] = null;
				}
				else
				{
					m_fImg[PDFNames.Alternates] = m_colAltImages.SortEmulator;
				}
			}
		}

		#endregion

		#region :: 		Measure		::
		
		/// <summary>
		/// Gets or sets the measure dictionary.
		/// </summary>
		public PDFMeasure Measure
		{
			get
			{
				return m_pMeasure;
			}
			set 
			{
				m_pMeasure = value;
				// Null clears the Measure entry, so the dictionary never points at a stale
				// measure.
				if(m_pMeasure != null)
				{
					m_fImg[PDFNames.Measure] = m_pMeasure.EditPath;
				}
				else
				{
					m_fImg[PDFNames.Measure] = null;
				}
			}
		}

		#endregion

		#region :: 		PointData		::

		/// <summary>
		/// Gets or sets the measurement data dictionary.
		/// </summary>
		public PDFPointData PointData
		{
			get
			{
				return m_fPtData;
			}
			set 
			{
				m_fPtData = value;
				// Null clears the PtData entry.
				if(m_fPtData != null)
				{
					m_fImg[PDFNames.PtData] = m_fPtData.SortEmulator;
				}
				else
				{
					m_fImg[PDFNames.PtData] = null;
				}
			}
		}

		#endregion

		#region :: 		StructureElement		::

		/// <summary>
		/// Gets/sets the structure element containing this image.
		/// </summary>
		public PDFStructureElement StructureElement
		{
			get
			{
				return m_pElement;
			}
			set
			{
				// This is kept only on the object; no entry is written to the image dictionary
				// here.
				m_pElement = value;
			}
		}

		#endregion
		
		#region :: 		Load(Stream stream)		::
		
		/// <summary>
		/// Loads an image from a data stream.
		/// </summary>
		/// <param name="stream">Input data stream.</param>
		/// <returns>The loaded image data, null if the stream is not any of the support
		/// types.</returns>
		/// <remarks>
		/// <para>
		/// This method automatically checks the content of the input stream to detect which image
		/// type it is. It can load any of the following image types:
		/// </para>
		/// <list type="bullet">
		/// <item>GIF</item>
		/// <item>JPEG</item>
		/// <item>JPEG2000</item>
		/// <item>PNG</item>
		/// <item>TIFF</item>
		/// <item>Windows Bitmap</item>
		/// </list>
		/// </remarks>
		public static PDFImage Load( Stream stream )
		{
			// Formats are tried in this order, and the first detector that accepts the stream
			// decides the type. If none accepts it, null is returned.
			PDFImage img = null;
			if(PDFGifImage.HideReference(stream))
			{
				// For GIF, only the first frame is loaded.
				img = new PDFGifImage( stream, 0 );
			}
			else if(PDFJpegImage.BuildForm(stream))
			{
				img = new PDFJpegImage( stream );
			}
			else if(PDFJpeg2000Image.SearchAssembly(stream))
			{
				img = new PDFJpeg2000Image( stream );
			}	
			else if (PDFPngImage.FormatActivity( stream ))
			{
				img = new PDFPngImage( stream );
			}
			else if(PDFTiffImage.SplitWindow(stream))
			{
				img = new PDFTiffImage( stream );
			}
			else if(PDFBmpImage.TestPartition(stream))
			{
				img = new PDFBmpImage( stream );
			}
			return img;
		}

		#endregion
		
		#region :: 		Load(string fileName)		::

		/// <summary>
		/// Loads an image from a file.
		/// </summary>
		/// <param name="fileName">Input file.</param>
		/// <returns>The loaded image data, null if the file is not any of the support
		/// types.</returns>
		/// <remarks>
		/// <para>
		/// This method automatically checks the content of the input file to detect which image
		/// type it is. It can load any of the following image types:
		/// </para>
		/// <list type="bullet">
		/// <item>GIF</item>
		/// <item>JPEG</item>
		/// <item>JPEG2000</item>
		/// <item>PNG</item>
		/// <item>TIFF</item>
		/// <item>Windows Bitmap</item>
		/// </list>
		/// </remarks>
		public static PDFImage Load(string fileName)
		{
			// The file is closed as soon as Load returns, so the returned image must not depend on
			// the stream afterwards.
			using (FileStream input = File.OpenRead( fileName ))
			{
				return Load( input );
			}
		}

		#endregion
		
		#region :: 		ApplyFilter		::
		
		/// <summary>
		/// Applies the specified filtering to this image data.
		/// </summary>
		/// <param name="pdfFilter">Filter type</param>
		public virtual void ApplyFilter( PDFFilterType pdfFilter )
		{
			PDFCosName filterName = null;
			
			// Rewinding makes the encoder read the whole image data, whatever position earlier
			// reads left behind.
			this.CosStream.InternalStream.Position = 0;
			switch(pdfFilter)
			{
				case PDFFilterType.FlateDecode:
				{
					filterName = PDFNames.FlateDecode;
					
					this.CosStream.InternalStream = Filter.UncheckAspect(this.CosStream.InternalStream);
					break;
				}
				case PDFFilterType.LZWDecode:
				{
					filterName = PDFNames.LZWDecode;
					
					// LZW output goes into a new buffer, which then replaces the image data.
					LzwFilter lzw = new LzwFilter( new PDFCosDictionary() );
					PDFBlockStream buffer = new PDFBlockStream();
					lzw.Encode(this.CosStream.InternalStream, buffer);
					this.CosStream.InternalStream = buffer;
	
					break;
				}
			}
			
			// A single Filter name is converted to an array, so the new filter can be put in front
			// of any earlier ones.
			PDFCosArray filters = this.CosStream[PDFNames.Filter] as PDFCosArray;
			if(filters == null) 
			{
				filters = new PDFCosArray();
				
				PDFCosName fltName = this.CosStream[PDFNames.Filter] as PDFCosName;
				if(fltName != null)
				{
					filters.Add( fltName );
				}
				
				this.CosStream[PDFNames.Filter] = filters;
			}

			// PDF decodes filters in array order, so the newest encoding must come first. A stream
			// filtered with DCTDecode and then ApplyFilter(FlateDecode) ends up with [FlateDecode
			// DCTDecode].
			filters.Insert(0, filterName);
		}

		#endregion
		
	}	// End of PDFImage
}
