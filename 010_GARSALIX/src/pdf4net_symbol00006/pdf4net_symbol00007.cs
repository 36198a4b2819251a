/*
 * Turns one image into a PDF image XObject. The image can come from a file name, a stream, a GDI+
 * Image, or ready-made CCITT, raw, JPEG or JPX byte arrays. When saving, a file name ending in
 * ".dcx" is checked first, then each byte array in a fixed order. Otherwise the source is loaded
 * as a Bitmap and either re-encoded as JPEG or converted pixel by pixel in EncodeBitmap into RGB,
 * CMYK or gray bytes (or CCITT data for 1 bpp images). A 32 bpp ARGB source can add a separate
 * soft-mask object, written to the stream just before the image; its offset is kept so the xref
 * override can list it. CreateImageInfo runs the same logic but fills an image-info object instead
 * of writing. PrepareImageInfo must store that object in imageInfo before SaveObject runs.
 */
namespace pdf4net_symbol00006
{
	using System;
	using System.IO;
	using System.Text;
	using System.Drawing;
	using System.Drawing.Imaging;
	using GARSALIX.Components.PDF4NET;
	using GARSALIX.Components.PDF4NET.Graphics;
	using GARSALIX.Components.PDF4NET.Graphics.Shapes;
	using GARSALIX.Components.PDF4NET.Security;
	using GARSALIX.Components.PDF4NET.Graphics.Shapes.Transparency;
	using GARSALIX.Components.PDF4NET.Graphics.ColorSpaces;

	/// <summary>
	/// Summary description for PDFImage.
	/// </summary>
	internal class pdf4net_symbol00007 : PDFObject
	{
		#region Private members

		/// <summary>
		/// When true, the image header gets "/Interpolate true".
		/// </summary>
		bool interpolate=false;
		/// <summary>
		/// Width and height are read only by the byte-array paths (CCITT, raw, JPEG, JPX), for the
		/// header and the aspect ratio; bitmap paths use the Bitmap's own size.
		/// </summary>
		int width;
		int height;
		/// <summary>
		/// Used with isImageMask: a mask image that is not also displayed is written as a stencil
		/// (/ImageMask true) with no /ColorSpace.
		/// </summary>
		bool isDisplayed=false;
		/// <summary>
		/// Controls both the separate soft mask for 32 bpp ARGB sources and the colour-key mask
		/// built from the first fully transparent pixel in EncodeBitmap.
		/// </summary>
		bool convertAlphaChannel=true;
		/// <summary>
		/// When null, the colour space comes from the document's ColorSpace setting; otherwise it
		/// must be a PDFDeviceColorSpace, whose name string is compared with the three device
		/// names.
		/// </summary>
		PDFColorSpace colorSpace=null;
		PDFDocument document=null;
		/// <summary>
		/// Can be set by the caller or created during a save by EncodeBitmap when a transparent
		/// pixel or palette entry is found. Such a mask is then in place when the header is built.
		/// </summary>
		PDFBaseImageMask mask=null;
		string fileName=string.Empty;
		Stream sourceStream=null;
		Image sourceImage=null;
		Bitmap sourceBitmap=null;
		/// <summary>
		/// IsSameImage compares this key with an incoming file name to find a duplicate insertion.
		/// </summary>
		string imageKey=PDFObject.epb();
		/// <summary>
		/// -1 means no soft mask. WriteAlphaMask, AssignObjectID and the alpha overload of
		/// StoreTIFFToImageInfo set it; a positive value adds a "/SMask n 0 R" reference when no
		/// mask object is set.
		/// </summary>
		int softMaskID=-1;
		/// <summary>
		/// Stream position where the soft-mask object starts; the xref override writes an extra
		/// entry only when it is greater than zero.
		/// </summary>
		int softMaskOffset=-1;

		/// <summary>
		/// CCITT image as raw unfiltered data that can be inserted as is.
		/// </summary>
		byte[] ccittImage=null;

		/// <summary>
		/// RAW image bytes
		/// </summary>
		byte[] rawImage=null;

		/// <summary>
		/// Raw jpeg image
		/// </summary>
		byte[] rawJpegImage = null;

		/// <summary>
		/// Raw JPX image bytes
		/// </summary>
		byte[] rawJpxImage = null;

		/// <summary>
		/// Selects the reversed CMYK decode array [1 0 ...] instead of [0 1 ...] in both the save
		/// path and CreateImageInfo.
		/// </summary>
		bool invertCmykDecode = false;

		/// <summary>
		/// ImageCompression.JPEG makes every bitmap except 1 bpp go through the JPEG encoder at the
		/// current Quality.
		/// </summary>
		ImageCompression compression;
		long quality = 93;
		/// <summary>
		/// Chooses the frame of a multi-frame bitmap and the page of a DCX file; IsSameImage also
		/// compares it.
		/// </summary>
		int pageIndex = 0;

		float aspectRatio;
		bool isImageMask = false;
		/// <summary>
		/// Set in pixel units from the loaded bitmap at the end of the bitmap save path and
		/// CreateImageInfo; the byte-array paths leave it unchanged.
		/// </summary>
		RectangleF bounds;

		/// <summary>
		/// Null until PrepareImageInfo runs; SaveObject uses it without a check.
		/// </summary>
		global::pdf4net_symbol00001.pdf4net_symbol00007	imageInfo = null;


		#endregion

		#region Constructors

		/// <summary>
		/// Any mix of sources may be passed; saving uses the first one found in the fixed priority
		/// order. The object number starts at -1 until one is assigned.
		/// </summary>
		public pdf4net_symbol00007(PDFDocument document, string fileName, Stream stream, Image image, byte[] ccittImage, byte[] rawImage, byte[] rawJpegImage, byte[] rawJpxImage)
		{
			this.document = document;
			this.fileName = fileName;
			sourceStream = stream;
			sourceImage = image;
			this.ccittImage = ccittImage;
			this.rawImage = rawImage;
			this.rawJpegImage = rawJpegImage;
			this.rawJpxImage = rawJpxImage;

			objectID = -1;
			quality = 93;

			colorSpace = null;
		}

		#endregion

		#region Properties

		internal bool Interpolate
		{
			get { return interpolate; }
			set { interpolate = value; }
		}

		internal int Width
		{
			get { return width; }
			set { width = value; }
		}

		internal int Height
		{
			get { return height; }
			set { height = value; }
		}


		public PDFColorSpace ImageColorSpace
		{
			get { return colorSpace; }
			set { colorSpace = value; }
		}


		/// <summary>
		/// PDFDocument this image belongs to
		/// </summary>
		public PDFDocument Document
		{
			get { return document; }
			set { document = value; }
		}

		internal string ImageKey
		{
			get { return imageKey; }
		}

		/// <summary>
		/// Mask used for this image.
		/// </summary>
		public PDFBaseImageMask Mask
		{
			get { return mask; }
			set { mask = value; }
		}

		/// <summary>
		/// Whether the uploaded image is also being displayed
		/// </summary>
		public bool IsDisplayed
		{
			get { return isDisplayed; }
			set { isDisplayed = value; }
		}

		/// <summary>
		/// Whether to automatically convert images with alpha chanel
		/// </summary>
		public bool ConvertAlphaChannel
		{
			get { return convertAlphaChannel; }
			set { convertAlphaChannel = value; }
		}

		/// <summary>
		/// Image file name
		/// </summary>
		public string FileName
		{
			get { return fileName; }
			set { fileName = value; }
		}

		/// <summary>
		/// Stream with image data.
		/// </summary>
		public Stream ImageStream
		{
			get { return sourceStream; }
			set { sourceStream = value; }
		}

		/// <summary>
		/// Image to upload in GDI+ format
		/// </summary>
		public Image SourceImage
		{
			get { return sourceImage; }
			set { sourceImage = value; }
		}

		internal Bitmap SourceBitmap
		{
			get { return sourceBitmap; }
			set { sourceBitmap = value; }
		}

		internal byte[] CcittImage
		{
			get { return ccittImage; }
			set { ccittImage = value; }
		}

		internal byte[] RawImage
		{
			get { return rawImage; }
			set { rawImage = value; }
		}


		/// <summary>
		/// JPEG Image
		/// </summary>
		internal byte[] RawJpegImage
		{
			get { return rawJpegImage; }
			set { rawJpegImage = value; }
		}

		/// <summary>
		/// Raw JPX image
		/// </summary>
		internal byte[] RawJpxImage
		{
			get { return rawJpxImage; }
			set { rawJpxImage = value; }
		}

		/// <summary>
		/// true if the CMYK decode array is inverted
		/// </summary>
		internal bool InvertCmykDecode
		{
			get { return invertCmykDecode; }
			set { invertCmykDecode = value; }
		}


		public ImageCompression Compression
		{
			get { return compression; }
			set { compression = value; }
		}

		/// <summary>
		/// Image quality for the JPEG compression.
		/// Range from 1 - Very low quality, to 100 - 100% quality.
		/// </summary>
		public long Quality
		{
			get { return quality; }
			set 
			{ 
				// Values are clamped into 1..100, so 0 becomes 1 and 150 becomes 100. The JPEG
				// encoder receives this value only when it re-encodes the image.
				quality = value;
				if (quality<1) 
					quality = 1;
				if (quality>100) 
					quality = 100;
			}
		}

		/// <summary>
		/// Zero based index of the file upload.
		/// Used when rendering TIFF files to select the page to be rendered.
		/// </summary>
		public int PageIndex
		{
			get { return pageIndex; }
			set { pageIndex = value; }
		}

		/// <summary>
		/// Image aspect ratio - width/heigt.
		/// </summary>
		public float AspectRatio
		{
			get { return aspectRatio; }
			set { aspectRatio = value; }
		}

		/// <summary>
		/// Set it to true if the image is image mask
		/// </summary>
		internal bool IsImageMask
		{
			get { return isImageMask; }
			set { isImageMask = value; }
		}

		internal RectangleF Bounds
		{
			get { return bounds; }
			set { bounds = value; }
		}


		#endregion


		protected internal override void AssignObjectToFirstPage(int firstPageID)
		{
			// Forwards the first-page assignment to the mask, so a mask object is placed with the
			// image it belongs to.
			base.AssignObjectToFirstPage (firstPageID);
			if (mask!=null)
				mask.AssignObjectToFirstPage (firstPageID);
		}


		/// <summary>
		/// Scans the installed GDI+ encoders in order and returns the first one whose MimeType
		/// matches exactly; returns null when none matches.
		/// </summary>
		private ImageCodecInfo GetEncoderInfo(string mimeType)
		{
			int i = 0;
			ImageCodecInfo[] encoders;
			encoders = ImageCodecInfo.GetImageEncoders();
			for (i = 0; i < encoders.Length; i++)
			{
				if(encoders[i].MimeType == mimeType)
					return encoders[i];
			}
			return null;
		}

		/// <summary>
		/// Saves image into PDF
		/// </summary>
		internal override void pdf4net_symbol00003 (Stream pdfStream, ref int nextObjectNumber)
		{
			// Saving again into the same stream does nothing; saving into a different stream
			// writes the object again.
			if (isObjectSaved && lastSaveObjectStream == pdfStream)	
				return;
			isObjectSaved = true;
			lastSaveObjectStream = pdfStream;
			// The defaults cover RGB: three 0..1 pairs. CMYK needs four pairs and gray needs one,
			// because the decode array has one pair per colour component.
			string csp="/DeviceRGB";
			string dca="[0.0 1.0 0.0 1.0 0.0 1.0]";
			if (colorSpace==null)
			{
				if (document.ColorSpace==ColorSpace.CMYK)
				{
					csp = "/DeviceCMYK";
					if (this.InvertCmykDecode) 
					{
						dca = "[1.0 0.0 1.0 0.0 1.0 0.0 1.0 0.0]";
					}
					else 
					{
						dca = "[0.0 1.0 0.0 1.0 0.0 1.0 0.0 1.0]";
					}
				}
				if (document.ColorSpace==ColorSpace.Grayscale)
				{
					csp = "/DeviceGray";
					dca = "[0.0 1.0]";
				}
			}
			else
			{
				// With an explicit colour space, its name decides the decode array. Any name other
				// than CMYK or gray keeps the RGB default.
				PDFDeviceColorSpace PDFColorSpaceTemp = colorSpace as PDFDeviceColorSpace;
				csp = PDFColorSpaceTemp.pdf4net_symbol00005();
				if (csp == "/DeviceCMYK") 
				{
					if (this.InvertCmykDecode) 
					{
						dca = "[1.0 0.0 1.0 0.0 1.0 0.0 1.0 0.0]";
					}
					else 
					{
						dca = "[0.0 1.0 0.0 1.0 0.0 1.0 0.0 1.0]";
					}
				}
				if (csp == "/DeviceGray")
					dca = "[0.0 1.0]";
			}

			// Save as is if DCX
			if(fileName.Trim().ToLower().EndsWith(".dcx"))
			{
				// The DCX check uses the file extension, ignoring case and surrounding spaces, and
				// runs before any byte array is checked. Each branch returns, so one save writes
				// one image object.
				WriteDcxImage(pdfStream, ref nextObjectNumber);
				return;
			}

			// Uploaded as TIFF
			if(ccittImage!= null)
			{
				this.WriteCcittImage(pdfStream, ref nextObjectNumber);
				return;
			}

			// Uploaded as RAW
			if(rawImage!= null)
			{
				this.WriteRawImage(pdfStream, ref nextObjectNumber);
				return;
			}		
			
			// Uploaded as JPEG
			if(rawJpegImage!= null)
			{
				this.WriteJpegImage(pdfStream, ref nextObjectNumber);
				return;
			}

			// Uploaded as JPXG
			if(rawJpxImage!= null)
			{
				this.WriteJpxImage(pdfStream, ref nextObjectNumber);
				return;
			}

			// Bitmap sources are tried in this order: file name, then stream, then Image. A
			// non-empty file name that does not exist throws before the stream or Image is looked
			// at.
			Bitmap pdfImage = null;
			if(fileName.Trim()!="")
			{
				if(File.Exists(fileName) == false)
					throw new Exception("File '" + fileName + "' does not exist.");
				pdfImage = new Bitmap(fileName);
			}
			else
			if(sourceStream!=null) 
			{
				pdfImage = new Bitmap(sourceStream);
			} 
			else
			if(sourceImage!=null)
			{
				// This is a cast, not a copy. Frame selection and LockBits below act on the
				// caller's own Image object, and that object is not disposed at the end.
				pdfImage = (Bitmap)sourceImage;
			}
			else
			if(ccittImage == null && rawImage == null && rawJpxImage == null)
			{
				throw new PDFException("Invalid image source.");
			}

			// An image used as a mask must be 1 bpp or 8 bpp indexed; any other pixel format
			// throws.
			if (isImageMask == true && pdfImage.PixelFormat != PixelFormat.Format1bppIndexed && pdfImage.PixelFormat != PixelFormat.Format8bppIndexed)
			{
				throw new PDFException("Invalid image used as mask. Only grayscale images are allowed to be used as image masks.");
			}

			// Write the alpha channel as a soft mask
			if(convertAlphaChannel == true && pdfImage.PixelFormat == PixelFormat.Format32bppArgb)
			{
				// The soft mask is written into pdfStream before this image's header, so its
				// object comes first in the file and its recorded offset is the current stream
				// position.
				this.WriteAlphaMask(pdfImage, pdfStream, ref nextObjectNumber);
			}

			MemoryStream imageStream  = new MemoryStream();
			byte[] pdfImageBytes;
			string pdfImageFilter = "/DCTDecode";
			string sDecodeParams = "";
			int BitsPerPixel=8;
			// JPEG output is used when the source is already a 24 bpp JPEG, or when JPEG
			// compression is requested, but never for 1 bpp. A 24 bpp JPEG file is re-saved with
			// the default encoder, so Quality is ignored. For example, a 32 bpp PNG with JPEG
			// compression is encoded at Quality 93.
			if((((pdfImage.RawFormat.Equals(ImageFormat.Jpeg) == true && pdfImage.PixelFormat == PixelFormat.Format24bppRgb) || compression == ImageCompression.JPEG) && pdfImage.PixelFormat != PixelFormat.Format1bppIndexed) == true)
			{
				if(pdfImage.RawFormat.Equals(ImageFormat.Jpeg) == true && pdfImage.PixelFormat == PixelFormat.Format24bppRgb)
				{
					pdfImage.Save(imageStream, ImageFormat.Jpeg);
				}
				else
				{
					ImageCodecInfo ici = GetEncoderInfo("image/jpeg");
					System.Drawing.Imaging.Encoder encoder = System.Drawing.Imaging.Encoder.Quality;
					EncoderParameters ep = new EncoderParameters(1);
					EncoderParameter epar = new EncoderParameter(encoder, this.Quality);
					ep.Param[0] = epar;
					
					pdfImage.Save(imageStream, ici, ep);
				}
				// ToArray copies only the bytes written. GetBuffer can return extra unused
				// capacity, which would make /Length and the stream contents wrong.
				pdfImageBytes = imageStream.ToArray(); //not: imageStream.GetBuffer();
				// The JPEG data is encoded from the bitmap without a gray conversion, so a
				// grayscale document with no explicit colour space must declare RGB here.
				if (colorSpace==null && document.ColorSpace == ColorSpace.Grayscale)
				{
					csp = "/DeviceRGB";
					dca = "[0.0 1.0 0.0 1.0 0.0 1.0]";
				}
			}
			else
			{
				
				FrameDimension frameDimension = null;
				Guid[] frameDimensionsList = pdfImage.FrameDimensionsList;
				// A frame is chosen only when PageIndex is non-zero. Each frame dimension is tried
				// in turn, and the first with more than PageIndex frames is used. If none has
				// enough frames, the code falls back to frame 0 of the first dimension; for
				// example, PageIndex 3 on a two-page TIFF renders page 0.
				if (frameDimensionsList != null && this.PageIndex != 0) 
				{
					bool loaded = false;
					for (int i=0; i<frameDimensionsList.Length; i++)
					{
						frameDimension = new FrameDimension(frameDimensionsList[i]);
						int frameCount = pdfImage.GetFrameCount(frameDimension);
						if (this.PageIndex < frameCount)
						{
							pdfImage.SelectActiveFrame(frameDimension, this.PageIndex);
							loaded = true;
							break;
						}
					}

					if (!loaded) 
					{
						frameDimension = new FrameDimension (frameDimensionsList[0]);
						pdfImage.SelectActiveFrame (frameDimension, 0);
					}
				}
					
				// Flate is the default. EncodeBitmap may change the filter, bit depth, colour
				// space, decode array and decode parameters through its ref arguments, as it does
				// for 1 bpp images.
				pdfImageFilter="/FlateDecode";
				pdfImageBytes = EncodeBitmap(pdfImage, ref pdfImageFilter, ref BitsPerPixel, ref csp, ref dca, ref sDecodeParams);
			}

			// For example, 640 by 480 pixels gives about 1.333.
			aspectRatio = (float)pdfImage.Width / (float) pdfImage.Height;

			// objectID is read only after this base call, both for the encryption helper and for
			// the number in the object header.
			base.pdf4net_symbol00003 (pdfStream, ref nextObjectNumber);

			// Encrypt the bytes
			pdfImageBytes = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(document.SecurityManager, (int)objectID, 0, pdfImageBytes);

			StringBuilder objectBodyString = new StringBuilder(64);
			// /Length is the byte count after the encryption helper, which is exactly the number
			// of bytes written between "stream" and "endstream".
			objectBodyString.AppendFormat("{0} 0 obj\n" + 
				"<</Type /XObject\n"+ 
				"/Subtype /Image\n" + 
				"/Width {1}\n"+ 
				"/Height {2}\n" +
				"/Filter {3}\n" +
				"/BitsPerComponent {4}\n" + 
				"/Length {5}\n"+ 
				"/Decode {6}\n",
				base.pdf4net_symbol00001(),
				pdfImage.Width,
				pdfImage.Height,
				pdfImageFilter,
				BitsPerPixel,
				pdfImageBytes.Length,
				dca);


			if(interpolate == true)
			{
				objectBodyString.Append("/Interpolate true\n");
			}


			// A colour-key mask becomes a min/max pair per component. RGB uses the R, G and B
			// values directly; gray and CMYK components are multiplied by 255. For example, a pure
			// red key under RGB gives "[255 255 0 0 0 0]". An image mask becomes an indirect
			// reference "n 0 R". An alpha-channel mask is written under /SMask and every other
			// mask under /Mask. softMaskID is used only when no mask object exists.
			if(mask!=null)
			{
				string MaskInfo = "";
				
				if (mask is PDFColorImageMask)
				{
					PDFColorImageMask temp = (PDFColorImageMask) mask;
					if (csp == "/DeviceRGB")
					{
						MaskInfo  = string.Format ("[{0} {1} {2} {3} {4} {5}]",temp.StartColor.R ,temp.EndColor.R ,temp.StartColor.G ,temp.EndColor.G ,temp.StartColor.B ,temp.EndColor.B);
					}
					if (csp == "/DeviceGray")
					{
						MaskInfo  = string.Format ("[{0} {1}]",temp.StartColor.Gray * 255 ,temp.EndColor.Gray * 255);
					}
					if (csp == "/DeviceCMYK")
					{
						MaskInfo  = string.Format ("[{0} {1} {2} {3} {4} {5} {6} {7}]",temp.StartColor.C * 255 ,temp.EndColor.C * 255 ,temp.StartColor.M * 255 ,temp.EndColor.M * 255 
							,temp.StartColor.Y * 255 ,temp.EndColor.Y * 255 ,temp.StartColor.K * 255 ,temp.EndColor.K * 255);
					}
				}

				if (mask is PDFImageMask)
				{
					PDFImageMask temp = (PDFImageMask) mask;
					MaskInfo = ((PDFBaseObject)temp.pdf4net_symbol00001()).pdf4net_symbol00001() + " 0 R";
				}

				if (mask is PDFAlphaChannelMask)
				{
					objectBodyString.AppendFormat("/SMask {0}\n", MaskInfo);
				}
				else
				{
					objectBodyString.AppendFormat("/Mask {0}\n", MaskInfo);
				}
			}
			else if(softMaskID>0)
				objectBodyString.AppendFormat("/SMask {0} 0 R\n", softMaskID);
			

			// A stencil mask carries no colour space; all other images declare the colour space
			// chosen above or changed by EncodeBitmap.
			if(isImageMask==true && isDisplayed==false)
			{
				objectBodyString.Append("/ImageMask true\n");
			}
			else
			{
				objectBodyString.AppendFormat("/ColorSpace {0}\n",csp);
			}

			// Only the 1 bpp CCITT path of EncodeBitmap fills in decode parameters, so other
			// images get no /DecodeParms entry.
			if(sDecodeParams != "" )
			{
				objectBodyString.AppendFormat("/DecodeParms {0}\n", sDecodeParams);
			}

			objectBodyString.Append(">>\nstream\n");

			writeStringToStream (pdfStream, objectBodyString.ToString());
			pdfStream.Write(pdfImageBytes, 0, pdfImageBytes.Length);
			writeStringToStream (pdfStream, "\nendstream\nendobj\n");

			// Get image Box
			GraphicsUnit unit=GraphicsUnit.Pixel;
			// The bounds come from the bitmap after any frame selection, in pixel units.
			bounds = pdfImage.GetBounds(ref unit);

			// Only bitmaps created in this method from the file or stream are disposed; a
			// caller-supplied Image remains usable.
			if (sourceImage==null) 
			{
				pdfImage.Dispose ();
			}
		}

		#region Private methods


		/// <summary>
		/// Locks the whole bitmap in its own pixel format and copies Height × |Stride| bytes into a
		/// managed array. Each pixel is then converted to the target colour space, one byte per
		/// component with no row padding. For example, a 10 by 2 image gives 60 bytes for RGB, 80
		/// for CMYK and 20 for gray. The ref parameters let the caller's header values follow any
		/// change made here.
		/// </summary>
		private byte[] EncodeBitmap (Bitmap pdfImage, ref string pdfImageFilter, ref int bitsPerPixel, ref string colorSpace, ref string decodeArray, ref string sDecodeParams)
		{
			byte[] pdfImageBytes = null;

			System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, pdfImage.Width, pdfImage.Height);
			System.Drawing.Imaging.BitmapData bmpData = pdfImage.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, pdfImage.PixelFormat);
			int stride = bmpData.Stride;
			// A bottom-up bitmap reports a negative stride. The absolute value is used so that row
			// y starts at y × stride in the copied array.
			if(stride < 0) 
				stride = -stride;

			byte[] bitMap = new byte[pdfImage.Height * stride]; 
			System.Runtime.InteropServices.Marshal.Copy(bmpData.Scan0, bitMap, 0, bitMap.Length);

			// The 1 bpp branch below allocates its own packed buffer. Every other format uses one
			// of these three buffers, sized for the target colour space only.
			if(pdfImage.PixelFormat != PixelFormat.Format1bppIndexed)
			{
				if(colorSpace == "/DeviceRGB")
				{
					decodeArray = "[0.0 1.0 0.0 1.0 0.0 1.0]";
					pdfImageBytes = new byte[pdfImage.Width * pdfImage.Height * (3)];
				}

				if(colorSpace == "/DeviceCMYK")
				{
					decodeArray = "[0.0 1.0 0.0 1.0 0.0 1.0 0.0 1.0]";
					pdfImageBytes = new byte[pdfImage.Width * pdfImage.Height * (4)];
				}

				if(colorSpace == "/DeviceGray")
				{
					decodeArray = "[0.0 1.0]";
					pdfImageBytes = new byte[pdfImage.Width * pdfImage.Height * (1)];
				}
			}

			int index = 0;
			// 32bppARGB
			if(pdfImage.PixelFormat == PixelFormat.Format32bppArgb || pdfImage.PixelFormat == PixelFormat.Format32bppPArgb)
			{
				// In 32 bpp memory the bytes of each pixel are B, G, R, A. Alpha is not written
				// into the colour data; the soft mask written by the caller carries it.
				// Premultiplied pixels are used without undoing the premultiplication.
				for (int y=0; y<pdfImage.Height; y++)
				{
					int inx1 = (y * stride);

					for(int x=0; x<pdfImage.Width; x++)
					{
						byte blue = bitMap[inx1 + 4 * x];
						byte green = bitMap[inx1 + 4 * x + 1];
						byte red = bitMap[inx1 + 4 * x + 2];
						byte alpha = bitMap[inx1 + 4 * x + 3];
						// The first fully transparent pixel becomes a one-colour key mask, but
						// only when no mask exists and no soft mask has been set (softMaskID below
						// 0). This stops both kinds of mask from being created for the same image.
						if(convertAlphaChannel == true && alpha==0 && mask ==null && softMaskID<0)
						{
							PDFColor	TransparentColor = new PDFColor(red, green, blue);
							mask = new PDFColorImageMask(TransparentColor, TransparentColor);
						}

						if (colorSpace == "/DeviceRGB")
						{
							pdfImageBytes[index] = red;
							index++;

							pdfImageBytes[index] = green;
							index++;

							pdfImageBytes[index] = blue;
							index++;
						}

						if (colorSpace == "/DeviceCMYK")
						{
							byte c=0, m=0, y1=0, k=0;

							RGB2CMYK (red, green, blue, out c, out m, out y1, out k);

							pdfImageBytes[index] = c;
							index++;

							pdfImageBytes[index] = m;
							index++;

							pdfImageBytes[index] = y1;
							index++;

							pdfImageBytes[index] = k;
							index++;
						}

						if(colorSpace == "/DeviceGray")
						{
							// Gray is the integer mean of the three channels; pure red (255, 0, 0)
							// gives 85.
							pdfImageBytes[index] = (byte) ((red + green + blue) /3);
							index++;
						}
					}

				}

			}

			// 32bppRGB
			if (pdfImage.PixelFormat == PixelFormat.Format32bppRgb)
			{
				// Same layout as 32 bpp ARGB, but the fourth byte of each pixel is ignored and no
				// mask is built.
				for (int y=0; y<pdfImage.Height; y++)
				{
					int inx1 = (y * stride);

					for(int x=0; x<pdfImage.Width; x++)
					{
						byte blue = bitMap[inx1 + 4 * x];
						byte green = bitMap[inx1 + 4 * x + 1];
						byte red = bitMap[inx1 + 4 * x + 2];

						if (colorSpace == "/DeviceRGB")
						{
							pdfImageBytes[index] = red;
							index++;

							pdfImageBytes[index] = green;
							index++;

							pdfImageBytes[index] = blue;
							index++;
						}

						if (colorSpace == "/DeviceCMYK")
						{
							byte c=0, m=0, y1=0, k=0;

							RGB2CMYK(red, green, blue, out c, out m, out y1, out k);

							pdfImageBytes[index] = c;
							index++;

							pdfImageBytes[index] = m;
							index++;

							pdfImageBytes[index] = y1;
							index++;

							pdfImageBytes[index] = k;
							index++;
						}

						if(colorSpace == "/DeviceGray")
						{
							pdfImageBytes[index] = (byte) ((red + green + blue) /3);
							index++;
						}
					}

				}

			}

			// 24bppRGB
			if (pdfImage.PixelFormat == PixelFormat.Format24bppRgb)
			{
				// Three bytes per pixel in B, G, R order. Any padding at the end of a row is
				// skipped because each row starts at y × stride.
				for (int y=0; y<pdfImage.Height; y++)
				{
					int inx1 = (y * stride);

					for(int x=0; x<pdfImage.Width; x++)
					{
						byte blue = bitMap[inx1 + 3 * x];
						byte green = bitMap[inx1 + 3 * x + 1];
						byte red = bitMap[inx1 + 3 * x + 2];

						if (colorSpace == "/DeviceRGB")
						{
							pdfImageBytes[index] = red;
							index++;

							pdfImageBytes[index] = green;
							index++;

							pdfImageBytes[index] = blue;
							index++;
						}

						if (colorSpace == "/DeviceCMYK")
						{
							byte c=0, m=0, y1=0, k=0;

							RGB2CMYK(red, green, blue, out c, out m, out y1, out k);

							pdfImageBytes[index] = c;
							index++;

							pdfImageBytes[index] = m;
							index++;

							pdfImageBytes[index] = y1;
							index++;

							pdfImageBytes[index] = k;
							index++;
						}

						if(colorSpace == "/DeviceGray")
						{
							pdfImageBytes[index] = (byte) ((red + green + blue) /3);
							index++;
						}
					}

				}

			}

			// 16bppARGB1555
			if (pdfImage.PixelFormat == PixelFormat.Format16bppArgb1555 || pdfImage.PixelFormat == PixelFormat.Format16bppRgb555 || pdfImage.PixelFormat == PixelFormat.Format16bppRgb565)
			{
				// All three 16 bpp formats are handled here; the alpha bit of ARGB1555 is ignored.
				for (int y=0; y<pdfImage.Height; y++)
				{
					int inx1 = (y * stride);

					for(int x=0; x<pdfImage.Width; x++)
					{
						// The two bytes are combined low byte first into one 16-bit value.
						int color16 = bitMap[inx1 + 2 * x] + bitMap[inx1 + 2 * x + 1] * 256;
						
						// In 555 layout each channel has 5 bits, scaled by 255/31 and truncated.
						// For example, a field value of 31 gives 255 and 16 gives 131.
						byte red = (byte)((((color16 & 0x7C00) >> 10) / (31f)) * 255);
						byte green = (byte)((((color16 & 0x03E0) >> 5) / (31f)) * 255);
						byte blue = (byte)(((color16 & 0x001F) / (31f)) * 255);
						if (pdfImage.PixelFormat == PixelFormat.Format16bppRgb565)
						{
							// In 565 layout red uses the top 5 bits and green uses 6 bits scaled
							// by 255/63; blue keeps the 5-bit value computed above.
							red = (byte)((((color16 & 0xF800) >> 11) /(31f)) * 255);
							green = (byte)((((color16 & 0x07E0) >> 5)/(63f)) * 255);
						}

						if (colorSpace == "/DeviceRGB")
						{
							pdfImageBytes[index] = red;
							index++;

							pdfImageBytes[index] = green;
							index++;

							pdfImageBytes[index] = blue;
							index++;
						}

						if (colorSpace == "/DeviceCMYK")
						{
							byte c=0, m=0, y1=0, k=0;

							RGB2CMYK(red, green, blue, out c, out m, out y1, out k);

							pdfImageBytes[index] = c;
							index++;

							pdfImageBytes[index] = m;
							index++;

							pdfImageBytes[index] = y1;
							index++;

							pdfImageBytes[index] = k;
							index++;
						}

						if(colorSpace == "/DeviceGray")
						{
							pdfImageBytes[index] = (byte) ((red + green + blue) /3);
							index++;
						}
					}

				}

			}

			// 8bppIndexed
			if (pdfImage.PixelFormat == PixelFormat.Format8bppIndexed)
			{

				// Each byte is a palette index. The first palette entry with alpha 0 becomes a
				// colour-key mask if none exists yet.
				ColorPalette imgPalette = pdfImage.Palette;
				
				
				for (int y=0; y<rect.Height; y++)
				{
					int inx1 = (y * stride);

					for(int x=0; x<rect.Width; x++)
					{
						int colorIndex = bitMap[inx1 + x];
						
						System.Drawing.Color color;
						// An index past the end of the palette is drawn with the colour-key mask's
						// start colour when one exists, and otherwise with white.
						if (colorIndex < imgPalette.Entries.Length)
						{
							color = imgPalette.Entries[colorIndex];
							if (color.A == 0 && mask == null) 
							{
								PDFColor	TransparentColor = new PDFColor(color);
								mask = new PDFColorImageMask(TransparentColor, TransparentColor);
							}
						}
						else
						{
							if (mask != null && mask is PDFColorImageMask)
							{
								PDFColorImageMask temp = (PDFColorImageMask) mask;
								color = Color.FromArgb ((int) temp.StartColor.R, (int) temp.StartColor.G, (int) temp.StartColor.B);
							}
							else
							{
								color = Color.White;
							}
						}
					
						if (colorSpace == "/DeviceRGB")
						{
							pdfImageBytes[index] = color.R;
							index++;

							pdfImageBytes[index] = color.G;
							index++;

							pdfImageBytes[index] = color.B;
							index++;
						}

						if (colorSpace == "/DeviceCMYK")
						{
							byte c=0, m=0, y1=0, k=0;

							RGB2CMYK(color.R, color.G, color.B, out c, out m, out y1, out k);

							pdfImageBytes[index] = c;
							index++;

							pdfImageBytes[index] = m;
							index++;

							pdfImageBytes[index] = y1;
							index++;

							pdfImageBytes[index] = k;
							index++;
						}

						// Gray output gets one byte per pixel. The buffer is sized for one
						// colour space only, so only that colour space writes into it.
						if(colorSpace == "/DeviceGray")
						{
							pdfImageBytes[index] = (byte) ((color.R + color.G + color.B) /3);
							index++;
							decodeArray = "[0.0 1.0]";
						}
					}

				}
			}

			// 4bppIndexed
			if (pdfImage.PixelFormat == PixelFormat.Format4bppIndexed)
			{

				// Two pixels per byte, high nibble first, so pixel x is found in byte x/2. Palette
				// lookup and the handling of out-of-range indexes work as in the 8 bpp branch.
				ColorPalette imgPalette = pdfImage.Palette;

				for (int y=0; y<rect.Height; y++)
				{
					int inx1 = (y * stride);

					for(int x=0; x<rect.Width; x+=2)
					{
						// An odd width leaves one pixel in the last byte. For example, with width
						// 5, x takes the values 0, 2 and 4, and at x = 4 only the high nibble of
						// byte 2 is read.
						int maxPixel = (x+1 == rect.Width) ? 1 : 2;
						for (int pxl=0; pxl<maxPixel; pxl++)
						{
							int colorIndex = pxl==0 ? ((bitMap[inx1 + x/2] >> 4) & 0x0F) : (bitMap[inx1 + x/2] & 0x0F);
							
							System.Drawing.Color color;
							if (colorIndex < imgPalette.Entries.Length)
							{
								color = imgPalette.Entries[colorIndex];
								if (color.A == 0 && mask == null) 
								{
									PDFColor	TransparentColor = new PDFColor(color);
									mask = new PDFColorImageMask(TransparentColor, TransparentColor);
								}
							}
							else
							{
								if (mask != null && mask is PDFColorImageMask)
								{
									PDFColorImageMask temp = (PDFColorImageMask) mask;
									color = Color.FromArgb ((int) temp.StartColor.R, (int) temp.StartColor.G, (int) temp.StartColor.B);
								}
								else
								{
									color = Color.White;
								}
							}
						
							if (colorSpace == "/DeviceRGB")
							{
								pdfImageBytes[index] = color.R;
								index++;

								pdfImageBytes[index] = color.G;
								index++;

								pdfImageBytes[index] = color.B;
								index++;
							}

							if (colorSpace == "/DeviceCMYK")
							{
								byte c=0, m=0, y1=0, k=0;

								RGB2CMYK(color.R, color.G, color.B, out c, out m, out y1, out k);

								pdfImageBytes[index] = c;
								index++;

								pdfImageBytes[index] = m;
								index++;

								pdfImageBytes[index] = y1;
								index++;

								pdfImageBytes[index] = k;
								index++;
							}

							if(colorSpace == "/DeviceGray")
							{
								pdfImageBytes[index] = (byte) ((color.R + color.G + color.B) /3);
								index++;
							}
						}
					}

				}
			}


			if (pdfImage.PixelFormat == PixelFormat.Format1bppIndexed)
			{
				ColorPalette imgPalette = pdfImage.Palette;
				// If palette entry 0 is black, bit value 0 decodes to black and the decode array
				// is [0 1]; otherwise it is reversed to [1 0].
				bool blackIsOne = (imgPalette.Entries[0].ToArgb() & 0x00ffffff) == 0;
				decodeArray = blackIsOne ? "[0.0 1.0]" : "[1.0 0.0]";
				bitsPerPixel = 1;
				colorSpace = "/DeviceGray";
				// The packed row width is the width in bits rounded up to whole bytes; for
				// example, 10 pixels need 2 bytes.
				int wid = pdfImage.Width / 8 + ( ((pdfImage.Width % 8) == 0) ? 0 : 1 );
				pdfImageBytes = new byte[wid * pdfImage.Height];

				for (int y=0; y<pdfImage.Height; y++)
				{
					// Each row is copied without the stride padding, so the rows lie back to back
					// for the call below.
					System.Array.Copy (bitMap, y * stride, pdfImageBytes, y * wid, wid);
				}
				// fcw receives the packed rows with the pixel width and height. Its result is
				// returned unchanged as the stream data declared with /CCITTFaxDecode.
				byte[] fax = global::pdf4net_symbol00004.pdf4net_symbol00005.fcw(pdfImageBytes, pdfImage.Width, pdfImage.Height);
				pdfImageBytes = null;
				bitMap = null;
				pdfImageFilter = "/CCITTFaxDecode";
				// Parameters for the CCITT stream: K -1, the column and row counts, and BlackIs1
				// true.
				sDecodeParams = "<</K -1 /Columns " + pdfImage.Width + " /Rows " + pdfImage.Height + " /BlackIs1 true>>";
				// clean buffer...
				pdfImage.UnlockBits(bmpData);
				// This clears only the local parameter; the caller's reference to the bitmap is
				// unaffected.
				pdfImage = null;

				return fax;
			}



			// Every format except 1 bpp ends here. The bits are unlocked and the converted bytes
			// are passed through the helper with no security manager; its output is the stream
			// data the caller declares with /FlateDecode.
			bitMap = null;
			pdfImage.UnlockBits(bmpData);
			byte[] returnBytes = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(pdfImageBytes, (PDFSecurityManager)null, 0);
			pdfImageBytes = null;
			return returnBytes;
		}

		

		/// <summary>
		/// Extracts the alpha channel of a 32 bpp image.
		/// </summary>
		private byte[] ExtractAlphaChannel(Bitmap bitmap)
		{
			// Assumes 4 bytes per pixel with alpha at offset 3, and returns one alpha byte per
			// pixel in row order with no padding. For example, a 3 by 2 image gives 6 bytes. In
			// this file it is called only for Format32bppArgb sources.
			MemoryStream ms = new MemoryStream();

			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			BitmapData bmpData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);
			int stride = bmpData.Stride;
			if(stride < 0) 
				stride = -stride;

			byte[] bitMap = new byte[bitmap.Height * stride]; 
			System.Runtime.InteropServices.Marshal.Copy(bmpData.Scan0, bitMap, 0, bitMap.Length);

			for (int y=0; y<bitmap.Height; y++)
			{
				int inx1 = (y * stride);

				for(int x=0; x<bitmap.Width; x++)
				{
					byte alpha = bitMap[inx1 + 4 * x + 3];
					ms.WriteByte (alpha);
				}
			}
			
			bitmap.UnlockBits(bmpData);
			bmpData = null;
			bitMap = null;
			return ms.ToArray();
		}

		private void WriteAlphaMask(Bitmap bitmap, Stream pdfStream, ref int nextObjectNumber)
		{
			// The soft mask takes the next free object number and advances the counter, so the
			// image object written after it gets a later number.
			softMaskID = nextObjectNumber;
			nextObjectNumber++;

			softMaskOffset = (int)pdfStream.Position;

			byte[] dat = ExtractAlphaChannel (bitmap);
			// The alpha bytes go through the helper with the document's security manager and the
			// soft mask's own object number, then are declared as 8-bit /DeviceGray data under
			// /FlateDecode.
			dat = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001 (dat, document.SecurityManager, softMaskID);

			Stream stream = pdfStream;
			writeStringToStream (stream, string.Format ("{0} 0 obj\n" +
				"<</Type /XObject\n" + 
				"/Subtype /Image\n" + 
				"/Width {1}\n" + 
				"/Height {2}\n" +
				"/Filter /FlateDecode\n" +
				"/BitsPerComponent 8\n" + 
				"/Length {3}\n" + 
				"/Decode [0 1]\n" + 
				"/ColorSpace /DeviceGray\n" + 
				">>\nstream\n",
				softMaskID,
				bitmap.Width,
				bitmap.Height,
				dat.Length));
			stream.Write(dat, 0, dat.Length);
			writeStringToStream (stream, "\nendstream\nendobj\n");

		}

		private void WriteCcittImage (Stream pdfStream, ref int nextObjectNumber)
		{
			// The width and height fields must be set before saving; they supply both the aspect
			// ratio and the header sizes.
			this.aspectRatio = ((float)width / (float)height);

			base.pdf4net_symbol00003 (pdfStream, ref nextObjectNumber);

			// Encrypt CCITT encoded stream
			ccittImage = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(document.SecurityManager, (int)objectID, 0, ccittImage);

			StringBuilder objectBodyString = new StringBuilder(64);

			// The header uses BlackIs1 false, unlike the 1 bpp path of EncodeBitmap, which uses
			// true.
			objectBodyString.AppendFormat("{0} 0 obj\n" + 
				"<</Type /XObject\n"+ 
				"/Subtype /Image\n" + 
				"/Width {1}\n"+ 
				"/Height {2}\n" +
				"/Filter /CCITTFaxDecode\n" +
				"/BitsPerComponent 1\n" + 
				"/Length {3}\n"+ 
				"/Decode [0 1]\n"+ 
				"/ColorSpace /DeviceGray\n"+ 
				"/DecodeParms <</K -1 /Columns {1} /Rows {2} /BlackIs1 false>>\n"+ 
				">>\nstream\n",
				base.pdf4net_symbol00001(),
				width,
				height,
				ccittImage.Length);

			writeStringToStream (pdfStream, objectBodyString.ToString());
			pdfStream.Write(ccittImage, 0, ccittImage.Length);
			writeStringToStream (pdfStream, "\nendstream\nendobj\n");
		}


		private void WriteRawImage(Stream pdfStream, ref int nextObjectNumber)
		{
			// rawImage is declared as 8-bit /DeviceRGB with a Flate filter, whatever the
			// document's colour space. The helper here takes the bytes first and the object ID
			// last.
			this.aspectRatio = ((float)width / (float)height);

			base.pdf4net_symbol00003 (pdfStream, ref nextObjectNumber);

			// Encrypt Raw stream
			byte[] dat = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(rawImage, document.SecurityManager, (int)objectID);

			StringBuilder objectBodyString = new StringBuilder(64);
			objectBodyString.AppendFormat("{0} 0 obj\n" + 
				"<</Type /XObject\n"+ 
				"/Subtype /Image\n" + 
				"/Width {1}\n"+ 
				"/Height {2}\n" +
				"/Filter /FlateDecode\n" +
				"/BitsPerComponent 8\n" + 
				"/Length {3}\n"+ 
				"/Decode [0 1 0 1 0 1]\n"+ 
				"/ColorSpace /DeviceRGB\n"+ 
				">>\nstream\n",
				base.pdf4net_symbol00001(),
				width,
				height,
				dat.Length);

			writeStringToStream (pdfStream, objectBodyString.ToString());
			pdfStream.Write(dat, 0, dat.Length);
			writeStringToStream (pdfStream, "\nendstream\nendobj\n");

		}

		private void WriteJpegImage (Stream pdfStream, ref int nextObjectNumber)
		{
			// The JPEG bytes are inserted unchanged as /DCTDecode data and always declared
			// /DeviceRGB, ignoring the document's colour space and Quality.
			this.aspectRatio = ((float)width / (float)height);

			base.pdf4net_symbol00003 (pdfStream, ref nextObjectNumber);

			// Encrypt JPEG
			byte[] dat = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(document.SecurityManager, (int)objectID, 0, rawJpegImage);

			StringBuilder objectBodyString = new StringBuilder(64);
			objectBodyString.AppendFormat("{0} 0 obj\n" + 
				"<</Type /XObject\n"+ 
				"/Subtype /Image\n" + 
				"/Width {1}\n"+ 
				"/Height {2}\n" +
				"/Filter /DCTDecode\n" +
				"/BitsPerComponent 8\n" + 
				"/Length {3}\n"+ 
				"/Decode [0 1 0 1 0 1]\n"+ 
				"/ColorSpace /DeviceRGB\n"+ 
				">>\nstream\n",
				base.pdf4net_symbol00001(),
				width,
				height,
				dat.Length);

			writeStringToStream (pdfStream, objectBodyString.ToString());
			pdfStream.Write(dat, 0, dat.Length);
			writeStringToStream (pdfStream, "\nendstream\nendobj\n");
		}

		private void WriteJpxImage (Stream pdfStream, ref int nextObjectNumber)
		{
			// The JPX bytes are inserted unchanged as /JPXDecode data and declared /DeviceRGB.
			this.aspectRatio = ((float)width / (float)height);

			base.pdf4net_symbol00003 (pdfStream, ref nextObjectNumber);

			// Encrypt JPX
			byte[] dat = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(document.SecurityManager, (int)objectID, 0, rawJpxImage);

			StringBuilder objectBodyString = new StringBuilder(64);
			objectBodyString.AppendFormat("{0} 0 obj\n" + 
				"<</Type /XObject\n"+ 
				"/Subtype /Image\n" + 
				"/Width {1}\n"+ 
				"/Height {2}\n" +
				"/Filter /JPXDecode\n" +
				"/BitsPerComponent 8\n" + 
				"/Length {3}\n"+ 
				"/Decode [0 1 0 1 0 1]\n"+ 
				"/ColorSpace /DeviceRGB\n"+ 
				">>\nstream\n",
				base.pdf4net_symbol00001(),
				width,
				height,
				dat.Length);

			writeStringToStream (pdfStream, objectBodyString.ToString());
			pdfStream.Write(dat, 0, dat.Length);
			writeStringToStream (pdfStream, "\nendstream\nendobj\n");
		}

		private void WriteDcxImage (Stream pdfStream, ref int nextObjectNumber)
		{
			const System.Int32 CCITT_START_TOKEN = 987654321;
			FileStream TIFFDCXFile = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
			BinaryReader TIFFDCXBinaryReader = new BinaryReader(TIFFDCXFile);
			// Only files that start with this marker are decoded. Any other file raises an
			// error, since no image object could be emitted for it.
			if (TIFFDCXBinaryReader.ReadInt32() == CCITT_START_TOKEN)
			{
				// The header holds up to 1024 non-zero Int32 page offsets and ends at the first
				// zero; the array's last slot is never filled by the loop.
				int[] iArray = new int[1025];
				int indexMax = 0;
				int i = TIFFDCXBinaryReader.ReadInt32();
				while (i != 0 && indexMax < iArray.Length - 1)
				{
					iArray[indexMax] = i;
					indexMax++;
					i = TIFFDCXBinaryReader.ReadInt32();
				}
				// A negative page index becomes 0. The clamped value is stored back into
				// pageIndex, so later PageIndex reads and IsSameImage see it.
				if (pageIndex < 0)
				{
					pageIndex = 0;
				}
				if (pageIndex >= indexMax)
				{
					pageIndex = indexMax;
				}
				TIFFDCXBinaryReader.BaseStream.Seek(iArray[pageIndex], SeekOrigin.Begin);
				TIFFDCXBinaryReader.ReadByte();
				TIFFDCXBinaryReader.ReadByte();
				TIFFDCXBinaryReader.ReadByte();
				TIFFDCXBinaryReader.ReadByte();
				// The four Int16 values named Width, Height, Right and Bottom give the image
				// extent. For example, Width 0 and Right 1727 give 1728 columns.
				int Width = TIFFDCXBinaryReader.ReadInt16();
				int Height = TIFFDCXBinaryReader.ReadInt16();
				int Right = TIFFDCXBinaryReader.ReadInt16();
				int Bottom = TIFFDCXBinaryReader.ReadInt16();
				TIFFDCXBinaryReader.ReadInt16();
				TIFFDCXBinaryReader.ReadInt16();
				TIFFDCXBinaryReader.ReadBytes(48);
				TIFFDCXBinaryReader.ReadByte();
				int RowsInStrip = TIFFDCXBinaryReader.ReadByte();
				int StripByteCount = TIFFDCXBinaryReader.ReadInt16();
				TIFFDCXBinaryReader.ReadInt16();
				TIFFDCXBinaryReader.ReadInt16();
				TIFFDCXBinaryReader.ReadInt16();
				TIFFDCXBinaryReader.ReadBytes(54);
				// Each decoded row holds StripByteCount × RowsInStrip bytes.
				int BytesPerRow = StripByteCount * RowsInStrip;
				int columns = Right - Width + 1;
				int rows = Bottom - Height + 1;
				// Rejects a zero or negative row size or extent before the buffer is allocated. It
				// also rejects a buffer size too large for an int.
				if (!IsValidDcxSize(BytesPerRow, columns, rows))
				{
					TIFFDCXFile.Close();
					throw new PDFException("Invalid DCX image dimensions.");
				}
				byte[] by = new byte[BytesPerRow * rows];
				int y = 0;
				int i1 = 0;
				byte x = 0;
				byte w = 0;
				byte t = 0;
				for (; y < rows; y++)
				{
					i1 = 0;
					while (i1 < BytesPerRow)
					{
						x = TIFFDCXBinaryReader.ReadByte();
						// A byte whose top two bits are both set is a repeat count (its low 6
						// bits) followed by the data byte; any other byte is a single literal. For
						// example, 0xC3 0x0F produces three bytes of 0x0F.
						if ((x & 0xC0) == 0xC0)
						{
							w = (byte)(x & 0x3F);
							t = TIFFDCXBinaryReader.ReadByte();
						}
						else
						{
							w = 1;
							t = x;
						}
						// A run never crosses into the next row: once the row is full, any
						// remaining count is dropped. Every byte is stored bit-inverted, so 0x0F
						// is stored as 0xF0.
						while (w != 0 && i1 < BytesPerRow)
						{
							by[y * BytesPerRow + i1] = (byte)~t;
							w--;
							i1++;
						}
					}
				}
				base.pdf4net_symbol00003(pdfStream, ref nextObjectNumber);
				StringBuilder objectBodyString = new StringBuilder(64);
				// The decoded rows go to fcw with the computed column and row counts, then through
				// the encryption helper. The header declares the result as CCITT data with
				// BlackIs1 false.
				byte[] dat = global::pdf4net_symbol00004.pdf4net_symbol00005.fcw(by, columns, rows);
				dat = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(document.SecurityManager, (int)objectID, 0, dat);
				objectBodyString.AppendFormat("{0} 0 obj\n" +
					 "<</Type /XObject\n" +
					 "/Subtype /Image\n" +
					 "/Width {1}\n" +
					 "/Height {2}\n" +
					 "/Filter /CCITTFaxDecode\n" +
					 "/BitsPerComponent 1\n" +
					 "/Length {3}\n" +
					 "/Decode [0 1]\n" +
					 "/ColorSpace /DeviceGray\n" +
					 "/DecodeParms <</K -1 /Columns {1} /Rows {2} /BlackIs1 false>>\n" +
					 ">>\nstream\n", base.pdf4net_symbol00001(), columns, rows, dat.Length);
				writeStringToStream(pdfStream, objectBodyString.ToString());
				pdfStream.Write(dat, 0, dat.Length);
				writeStringToStream(pdfStream, "\nendstream\nendobj\n");
			}
			else
			{
				TIFFDCXFile.Close();
				throw new PDFException("Not a valid DCX file.");
			}
			TIFFDCXFile.Close();
		}

		#region Helpers

		/// <summary>
		/// Compares FileName, Stream and Image parameters to see if the same file is being inserted.
		/// </summary>
		internal bool IsSameImage(string fileName, string persistedFileName, Stream fileStream, Image img, int inTIFFPage)
		{
			// Checks are tried in order: incoming file name against imageKey, persisted name
			// against the stored file name, then stream reference, then bitmap reference
			// (sourceBitmap, not sourceImage). The first match wins. Blank names and null
			// references never match.
			bool equal = false;
			if(imageKey==fileName && fileName.Trim()!="")
				equal = true;
			else
			if(this.fileName==persistedFileName && persistedFileName.Trim()!="")
				equal = true;
			else
			if(sourceStream==fileStream && fileStream!=null)
				equal = true;
			else
			if(sourceBitmap==img && img!=null)
				equal = true;

			// A matching source on a different page or frame counts as a different image, so each
			// TIFF page gets its own object.
			if(equal && pageIndex!=inTIFFPage)
				equal = false;

			return equal;
		}

		private static bool IsValidDcxSize(int bytesPerRow, int columns, int rows)
		{
			// The product is computed in long so that it cannot overflow. For example, 100000
			// bytes per row × 30000 rows is 3,000,000,000, which is above int.MaxValue and is
			// rejected.
			return bytesPerRow > 0 && columns > 0 && rows > 0 && (long)bytesPerRow * rows <= int.MaxValue;
		}

		void RGB2CMYK(byte r, byte g, byte b, out byte c, out byte m, out byte y, out byte k)
		{
			// Each channel is inverted, black (K) is the smallest inverted value, and C, M and Y
			// are rescaled by what remains. For example, red (255, 0, 0) gives C 0, M 255, Y 255,
			// K 0.
			c = (byte)(255 - r);
			m = (byte)(255 - g);
			y = (byte)(255 - b);
			k = Math.Min(c, m);
			k = Math.Min(k, y);
			// For mid gray (128, 128, 128), C, M and Y all equal K (127), so each becomes 0 and
			// only K is left.
			c = (byte) ((float)(c-k) / (float)(255-k) * 255);
			m = (byte) ((float)(m-k) / (float)(255-k) * 255);
			y = (byte) ((float)(y-k) / (float)(255-k) * 255);
		}


		#endregion

		#endregion

		internal override void pdf4net_symbol00004 (Stream pdfStream)
		{
			// Uses the same guard as the save method, so a second xref pass into the same stream
			// writes nothing.
			if (isXrefSaved && lastSaveXrefStream == pdfStream)	
				return;
			isXrefSaved = true;
			lastSaveXrefStream = pdfStream;

			// The soft-mask entry is written before the image's own entry: a ten-digit zero-padded
			// offset, generation 00000, in-use flag. For example, offset 1234 gives "0000001234
			// 00000 n ".
			if(this.softMaskOffset >0)
				writeStringToStream(pdfStream, string.Format("{0:0000000000} 00000 n \n", this.softMaskOffset));
			base.pdf4net_symbol00004 (pdfStream);
		}

		protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
		{

			// Mode 0 assigns every object, mode 1 only first-page objects, and mode 2 only objects
			// not on the first page.
			bool assign = (assignMode==0 || (assignMode==1 && this.IsFirstPageObject (saveSessionID))
				|| (assignMode==2 && !this.IsFirstPageObject(saveSessionID)));

			if (assign && this.assignSessionID != saveSessionID)
			{
				// A number is assigned at most once per save session. The soft mask takes the
				// current counter value, and the counter advances before the base class assigns
				// the image's number.
				softMaskID = (int)pdfObjectID;
				pdfObjectID ++;					
				base.AssignObjectID (saveSessionID, ref pdfObjectID, assignMode);
			}
		}

		protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
		{
			// If this image was already saved for the document, nothing is done.
			if (this.IsSaved(doc.pdf4net_symbol00001()))
				return;

			base.SaveObject (doc, pdfStream);

			// Only image masks supply object numbers. An alpha-channel mask goes into the third
			// argument and any other image mask into the second; a colour-key mask leaves both at
			// 0.
			int SMaskObjectID = 0;
			int SMaskObjectAlphaID = 0;
			if(mask is PDFImageMask)
			{
				if (mask is PDFAlphaChannelMask)
				{
					SMaskObjectAlphaID  = (int)((PDFBaseObject)((PDFImageMask)mask).pdf4net_symbol00001()).pdf4net_symbol00001();
				}
				else
				{
					SMaskObjectID  = (int)((PDFBaseObject)((PDFImageMask)mask).pdf4net_symbol00001()).pdf4net_symbol00001();
				}
			}
			// imageInfo must already be filled by PrepareImageInfo; the image's ID and the mask
			// IDs are passed along with the document and stream.
			imageInfo.pdf4net_symbol00001((int)objectID, SMaskObjectID, SMaskObjectAlphaID, doc, pdfStream);
		}

		internal void PrepareImageInfo(PDFDocument doc)
		{
			ColorSpace cs=doc.ColorSpace;
			// An explicit device colour space overrides the document's setting by matching its
			// name to the enum. An unmatched name keeps the document's value.
			if (colorSpace!=null) 
			{
				PDFDeviceColorSpace ds = colorSpace as PDFDeviceColorSpace;
				if (ds.pdf4net_symbol00005() == "/DeviceRGB")
					cs = ColorSpace.RGB;
				if (ds.pdf4net_symbol00005() == "/DeviceCMYK")
					cs = ColorSpace.CMYK;
				if (ds.pdf4net_symbol00005() == "/DeviceGray")
					cs = ColorSpace.Grayscale;
			}
			imageInfo = CreateImageInfo(cs);
		}

		internal global::pdf4net_symbol00001.pdf4net_symbol00007 CreateImageInfo(ColorSpace cs)
		{
			// Save as is if DCX
			if(fileName.Trim().ToLower().EndsWith(".dcx"))
			{
				// Follows the same order as the save method. A DCX file name is checked first,
				// then the CCITT, raw, JPEG and JPX arrays, and each returns its own image-info
				// object.
				return StoreDCXToImageInfo ();
			}

			// Uploaded as TIFF
			if(ccittImage!= null)
				return StoreTIFFToImageInfo (cs);

			// Uploaded as RAW
			if(rawImage!= null)
				return StoreRawToImageInfo (cs);		
			
			// Uploaded as JPEG
			if(rawJpegImage!= null)
				return StoreJPEGToImageInfo (cs);

			// Uploaded as JPX
			if(rawJpxImage!= null)
				return StoreJPXToImageInfo (cs);

			// Defaults to RGB with three decode pairs; CMYK and grayscale then replace the colour
			// space name and decode array, as in the save method.
			global::pdf4net_symbol00001.pdf4net_symbol00007 ii = new global::pdf4net_symbol00001.pdf4net_symbol00007();
			ii.pdf4net_symbol00004("/DeviceRGB");
			ii.pdf4net_symbol00002("[0.0 1.0 0.0 1.0 0.0 1.0]");
			if (cs==ColorSpace.CMYK)
			{
				ii.pdf4net_symbol00004("/DeviceCMYK");
				if (this.InvertCmykDecode) 
				{
					ii.pdf4net_symbol00002("[1.0 0.0 1.0 0.0 1.0 0.0 1.0 0.0]");
				}
				else 
				{
					ii.pdf4net_symbol00002("[0.0 1.0 0.0 1.0 0.0 1.0 0.0 1.0]");
				}
			}
			if (cs==ColorSpace.Grayscale)
			{
				ii.pdf4net_symbol00004("/DeviceGray");
				ii.pdf4net_symbol00002("[0.0 1.0]");
			}

			// The bitmap is loaded in the same order and with the same errors as in the save
			// method.
			Bitmap pdfImage = null;
			if(fileName.Trim()!="")
			{
				if(File.Exists(fileName) == false)
					throw new Exception("File '" + fileName + "' does not exist.");
				pdfImage = new Bitmap(fileName);
			}
			else
			if(sourceStream!=null) 
			{
				pdfImage = new Bitmap(sourceStream);
			} 
			else
			if(sourceImage!=null)
			{
				pdfImage = (Bitmap)sourceImage;
			}
			else
			if(ccittImage == null && rawImage == null)
			{
				throw new PDFException("Invalid image source.");
			}

			if (isImageMask == true && pdfImage.PixelFormat != PixelFormat.Format1bppIndexed && pdfImage.PixelFormat != PixelFormat.Format8bppIndexed)
			{
				throw new PDFException("Invalid image used as mask. Only grayscale images are allowed to be used as image masks.");
			}

			// Store the alpha channel as a soft mask
			if(convertAlphaChannel == true && pdfImage.PixelFormat == PixelFormat.Format32bppArgb)
			{
				// The alpha channel is stored as a separate gray description. That call also makes
				// softMaskID positive, so EncodeBitmap below does not create a colour-key mask for
				// transparent pixels.
				ii.pdf4net_symbol00001(StoreTIFFToImageInfo(pdfImage));
			}

			MemoryStream imageStream  = new MemoryStream();
			// DCT and 8 bits are defaults for the JPEG branch; the other branch replaces them with
			// EncodeBitmap's results.
			ii.pdf4net_symbol00001("/DCTDecode");
			ii.pdf4net_symbol00003(8);

			if((((pdfImage.RawFormat.Equals(ImageFormat.Jpeg) == true && pdfImage.PixelFormat == PixelFormat.Format24bppRgb) || compression == ImageCompression.JPEG) && pdfImage.PixelFormat != PixelFormat.Format1bppIndexed) == true)
			{
				if(pdfImage.RawFormat.Equals(ImageFormat.Jpeg) == true && pdfImage.PixelFormat == PixelFormat.Format24bppRgb)
				{
					pdfImage.Save(imageStream, ImageFormat.Jpeg);
				}
				else
				{
					ImageCodecInfo ici = GetEncoderInfo("image/jpeg");
					System.Drawing.Imaging.Encoder encoder = System.Drawing.Imaging.Encoder.Quality;
					EncoderParameters ep = new EncoderParameters(1);
					EncoderParameter epar = new EncoderParameter(encoder, this.Quality);
					ep.Param[0] = epar;
					pdfImage.Save(imageStream, ici, ep);
				}
				ii.pdf4net_symbol00001(imageStream.ToArray ());
				// As in the save method, JPEG data made for a grayscale target is declared RGB.
				if (cs==ColorSpace.Grayscale)
				{
					ii.pdf4net_symbol00004("/DeviceRGB");
					ii.pdf4net_symbol00002("[0.0 1.0 0.0 1.0 0.0 1.0]");
				}
			}
			else
			{
				FrameDimension frameDimension = null;
				Guid[] frameDimensionsList = pdfImage.FrameDimensionsList;
				if (frameDimensionsList != null && this.PageIndex != 0) 
				{
					bool loaded = false;
					for (int i=0; i<frameDimensionsList.Length; i++)
					{
						frameDimension = new FrameDimension(frameDimensionsList[i]);
						int frameCount = pdfImage.GetFrameCount(frameDimension);
						if (this.PageIndex < frameCount)
						{
							pdfImage.SelectActiveFrame(frameDimension, this.PageIndex);
							loaded = true;
							break;
						}
					}

					if (!loaded) 
					{
						frameDimension = new FrameDimension (frameDimensionsList[0]);
						pdfImage.SelectActiveFrame (frameDimension, 0);
					}
				}
					
				// The current values are read into locals, passed by ref to EncodeBitmap, and
				// written back. This way a 1 bpp image's changes (CCITT filter, 1 bit, gray,
				// decode parameters) reach the description.
				string flt="/FlateDecode";
				string csp=ii.pdf4net_symbol00004();
				string dpa=ii.pdf4net_symbol00002();
				string sdp=ii.pdf4net_symbol00005();
				int bpp=ii.pdf4net_symbol00003();
				ii.pdf4net_symbol00001(EncodeBitmap(pdfImage, ref flt, ref bpp, ref csp, ref dpa, ref sdp));
				ii.pdf4net_symbol00001(flt);
				ii.pdf4net_symbol00004(csp);
				ii.pdf4net_symbol00002(dpa);
				ii.pdf4net_symbol00005(sdp);
				ii.pdf4net_symbol00003(bpp);
			}
			ii.pdf4net_symbol00001(pdfImage.Width);
			ii.pdf4net_symbol00002(pdfImage.Height);
			aspectRatio = (float)ii.pdf4net_symbol00001() / (float)ii.pdf4net_symbol00002();

			// This runs after EncodeBitmap, so a colour-key mask created there is included. The
			// range format per colour space matches the save method.
			PDFColorImageMask cr=mask as PDFColorImageMask;
			if (cr!=null)
			{
				PDFColorImageMask temp = (PDFColorImageMask) mask;
				string MaskInfo = "";
				if (ii.pdf4net_symbol00004()=="/DeviceRGB")
					MaskInfo  = string.Format ("[{0} {1} {2} {3} {4} {5}]",temp.StartColor.R ,temp.EndColor.R ,temp.StartColor.G ,temp.EndColor.G ,temp.StartColor.B ,temp.EndColor.B);
				if (ii.pdf4net_symbol00004()=="/DeviceGray")
					MaskInfo  = string.Format ("[{0} {1}]",temp.StartColor.Gray * 255 ,temp.EndColor.Gray * 255);
				if (ii.pdf4net_symbol00004()=="/DeviceCMYK")
					MaskInfo  = string.Format ("[{0} {1} {2} {3} {4} {5} {6} {7}]",temp.StartColor.C * 255 ,temp.EndColor.C * 255 ,temp.StartColor.M * 255 ,temp.EndColor.M * 255 
						,temp.StartColor.Y * 255 ,temp.EndColor.Y * 255 ,temp.StartColor.K * 255 ,temp.EndColor.K * 255);
				ii.pdf4net_symbol00003(MaskInfo);
			}


			ii.pdf4net_symbol00001(interpolate);
			// A stencil mask that is not displayed gets the image-mask flag and an empty colour
			// space name.
			if(isImageMask==true && isDisplayed==false)
			{
				ii.pdf4net_symbol00002(true);
				ii.pdf4net_symbol00004("");
			}

			// Get image Box
			GraphicsUnit unit=GraphicsUnit.Pixel;
			bounds = pdfImage.GetBounds(ref unit);

			// Only bitmaps created here from a file or stream are disposed; the caller's Image is
			// left as it is.
			if (sourceImage==null) 
			{
				pdfImage.Dispose ();
			}

			return ii;
		}


		global::pdf4net_symbol00001.pdf4net_symbol00007 StoreDCXToImageInfo ()
		{
			const System.Int32 CCITT_START_TOKEN = 987654321;
			global::pdf4net_symbol00001.pdf4net_symbol00007 ii = null;
			FileStream TIFFDCXFile = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
			BinaryReader TIFFDCXBinaryReader = new BinaryReader(TIFFDCXFile);
			// Uses the same parsing and run-length decoding as WriteDcxImage. When the leading
			// marker does not match, it returns null instead of throwing.
			if (TIFFDCXBinaryReader.ReadInt32() == CCITT_START_TOKEN)
			{
				int[] iArray = new int[1025];
				int indexMax = 0;
				int i = TIFFDCXBinaryReader.ReadInt32();
				while (i != 0 && indexMax < iArray.Length - 1)
				{
					iArray[indexMax] = i;
					indexMax++;
					i = TIFFDCXBinaryReader.ReadInt32();
				}
				// As in WriteDcxImage, a negative page index is stored back as 0.
				if (pageIndex < 0)
				{
					pageIndex = 0;
				}
				if (pageIndex >= indexMax)
				{
					pageIndex = indexMax;
				}
				TIFFDCXBinaryReader.BaseStream.Seek(iArray[pageIndex], SeekOrigin.Begin);
				TIFFDCXBinaryReader.ReadByte();
				TIFFDCXBinaryReader.ReadByte();
				TIFFDCXBinaryReader.ReadByte();
				TIFFDCXBinaryReader.ReadByte();
				int Width = TIFFDCXBinaryReader.ReadInt16();
				int Height = TIFFDCXBinaryReader.ReadInt16();
				int Right = TIFFDCXBinaryReader.ReadInt16();
				int Bottom = TIFFDCXBinaryReader.ReadInt16();
				TIFFDCXBinaryReader.ReadInt16();
				TIFFDCXBinaryReader.ReadInt16();
				TIFFDCXBinaryReader.ReadBytes(48);
				TIFFDCXBinaryReader.ReadByte();
				int RowsInStrip = TIFFDCXBinaryReader.ReadByte();
				int StripByteCount = TIFFDCXBinaryReader.ReadInt16();
				TIFFDCXBinaryReader.ReadInt16();
				TIFFDCXBinaryReader.ReadInt16();
				TIFFDCXBinaryReader.ReadInt16();
				TIFFDCXBinaryReader.ReadBytes(54);
				int BytesPerRow = StripByteCount * RowsInStrip;
				int columns = Right - Width + 1;
				int rows = Bottom - Height + 1;
				if (!IsValidDcxSize(BytesPerRow, columns, rows))
				{
					TIFFDCXFile.Close();
					throw new PDFException("Invalid DCX image dimensions.");
				}
				byte[] by = new byte[BytesPerRow * rows];
				int y = 0;
				int i1 = 0;
				byte x = 0;
				byte w = 0;
				byte t = 0;
				for (; y < rows; y++)
				{
					i1 = 0;
					while (i1 < BytesPerRow)
					{
						x = TIFFDCXBinaryReader.ReadByte();
						if ((x & 0xC0) == 0xC0)
						{
							w = (byte)(x & 0x3F);
							t = TIFFDCXBinaryReader.ReadByte();
						}
						else
						{
							w = 1;
							t = x;
						}
						while (w != 0 && i1 < BytesPerRow)
						{
							by[y * BytesPerRow + i1] = (byte)~t;
							w--;
							i1++;
						}
					}
				}
				ii = new global::pdf4net_symbol00001.pdf4net_symbol00007();
				ii.pdf4net_symbol00001(columns);
				ii.pdf4net_symbol00002(rows);
				ii.pdf4net_symbol00001("/CCITTFaxDecode");
				ii.pdf4net_symbol00003(1);
				ii.pdf4net_symbol00002("[0 1]");
				ii.pdf4net_symbol00004("/DeviceGray");
				ii.pdf4net_symbol00005(string.Format("<</K -1 /Columns {0} /Rows {1} /BlackIs1 false>>", columns, rows));
				ii.pdf4net_symbol00001(global::pdf4net_symbol00004.pdf4net_symbol00005.fcw(by, columns, rows));
			}
			// Reached on both the success and the wrong-marker paths; the dimension check closes
			// the file itself before it throws.
			TIFFDCXFile.Close();
			return ii;
		}

		/// <summary>
		/// Utility method.
		/// </summary>
		global::pdf4net_symbol00001.pdf4net_symbol00007 StoreTIFFToImageInfo (ColorSpace cs)
		{
			// Describes ccittImage unchanged as 1-bit /DeviceGray CCITT data, sized by the width
			// and height fields, with BlackIs1 false.
			aspectRatio = ((float)width / (float)height);

			global::pdf4net_symbol00001.pdf4net_symbol00007 ii = new global::pdf4net_symbol00001.pdf4net_symbol00007();
			ii.pdf4net_symbol00001(width);
			ii.pdf4net_symbol00002(height);
			ii.pdf4net_symbol00001("/CCITTFaxDecode");
			ii.pdf4net_symbol00003(1);
			ii.pdf4net_symbol00002("[0 1]");
			ii.pdf4net_symbol00004("/DeviceGray");
			ii.pdf4net_symbol00005(string.Format("<</K -1 /Columns {0} /Rows {1} /BlackIs1 false>>", width, height));
			ii.pdf4net_symbol00001(ccittImage);
			return ii;
		}


		/// <summary>
		/// Utility method.
		/// </summary>
		global::pdf4net_symbol00001.pdf4net_symbol00007 StoreRawToImageInfo (ColorSpace cs)
		{
			// Describes rawImage as 8-bit RGB Flate data. The bytes pass through the helper with
			// no security manager and the current objectID.
			aspectRatio = ((float)width / (float)height);

			global::pdf4net_symbol00001.pdf4net_symbol00007 ii = new global::pdf4net_symbol00001.pdf4net_symbol00007();
			ii.pdf4net_symbol00001(width);
			ii.pdf4net_symbol00002(height);
			ii.pdf4net_symbol00001("/FlateDecode");
			ii.pdf4net_symbol00003(8);
			ii.pdf4net_symbol00002("[0 1 0 1 0 1]");
			ii.pdf4net_symbol00004("/DeviceRGB");
			ii.pdf4net_symbol00001(global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(rawImage, (PDFSecurityManager)null, (int)objectID));
			return ii;
		}

		/// <summary>
		/// Utility method.
		/// </summary>
		global::pdf4net_symbol00001.pdf4net_symbol00007 StoreJPEGToImageInfo (ColorSpace cs)
		{
			// The JPEG bytes are stored unchanged and declared 8-bit /DeviceRGB with /DCTDecode.
			aspectRatio = ((float)width / (float)height);

			global::pdf4net_symbol00001.pdf4net_symbol00007 ii = new global::pdf4net_symbol00001.pdf4net_symbol00007();
			ii.pdf4net_symbol00001(width);
			ii.pdf4net_symbol00002(height);
			ii.pdf4net_symbol00001("/DCTDecode");
			ii.pdf4net_symbol00003(8);
			ii.pdf4net_symbol00002("[0 1 0 1 0 1]");
			ii.pdf4net_symbol00004("/DeviceRGB");
			ii.pdf4net_symbol00001(rawJpegImage);
			return ii;
		}

		/// <summary>
		/// Utility method.
		/// </summary>
		global::pdf4net_symbol00001.pdf4net_symbol00007 StoreJPXToImageInfo (ColorSpace cs)
		{
			// The JPX bytes are stored unchanged and declared 8-bit /DeviceRGB with /JPXDecode.
			aspectRatio = ((float)width / (float)height);

			global::pdf4net_symbol00001.pdf4net_symbol00007 ii = new global::pdf4net_symbol00001.pdf4net_symbol00007();
			ii.pdf4net_symbol00001(width);
			ii.pdf4net_symbol00002(height);
			ii.pdf4net_symbol00001("/JPXDecode");
			ii.pdf4net_symbol00003(8);
			ii.pdf4net_symbol00002("[0 1 0 1 0 1]");
			ii.pdf4net_symbol00004("/DeviceRGB");
			ii.pdf4net_symbol00001(rawJpxImage);
			return ii;
		}

		/// <summary>
		/// Builds an 8-bit /DeviceGray Flate description of the bitmap's alpha channel. The data
		/// comes from ExtractAlphaChannel and passes through the helper with no security manager
		/// and ID 0.
		/// </summary>
		global::pdf4net_symbol00001.pdf4net_symbol00007 StoreTIFFToImageInfo (Bitmap pdfImage)
		{
			byte[] dat = ExtractAlphaChannel (pdfImage);

			global::pdf4net_symbol00001.pdf4net_symbol00007 ii = new global::pdf4net_symbol00001.pdf4net_symbol00007();
			ii.pdf4net_symbol00001(pdfImage.Width);
			ii.pdf4net_symbol00002(pdfImage.Height);
			ii.pdf4net_symbol00001("/FlateDecode");
			ii.pdf4net_symbol00003(8);
			ii.pdf4net_symbol00002("[0 1]");
			ii.pdf4net_symbol00004("/DeviceGray");
			ii.pdf4net_symbol00001(global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(dat, (PDFSecurityManager)null, 0));
			// The positive value blocks colour-key mask creation in EncodeBitmap. If no mask
			// object is set, the save method would also emit "/SMask 1 0 R".
			softMaskID=1;
			return ii;
		}

	}
}
