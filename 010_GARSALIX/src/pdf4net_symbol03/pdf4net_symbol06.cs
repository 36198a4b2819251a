/*
 * Turns one PDF image XObject into a System.Drawing Bitmap. The public pdf4net_symbol00 reads the
 * image dictionary (/ColorSpace, /BitsPerComponent, /Decode, /Mask, /SMask, /DecodeParms), then
 * runs through the /Filter list in order. The JPX, DCT and CCITT branches build a Bitmap and leave
 * the loop, the JBIG2 branch builds one without leaving, and the remaining filters replace the
 * byte array that the next filter receives. When no branch built a bitmap, ToBgra turns the raw
 * samples into a 32-bit B,G,R,A buffer through a converter chosen by colour space, the byte-array
 * mask helpers set the alpha bytes, and the buffer is copied into a Format32bppArgb bitmap. The
 * Bitmap overloads of the mask helpers redraw a bitmap into 32bpp ARGB and then reuse the
 * byte-array versions. The stream kept in imageStream stays open until Dispose, so dispose an
 * instance only after the bitmap it returned is no longer drawn.
 */
namespace pdf4net_symbol03
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.InteropServices;
    using GARSALIX.Components.PDF4NET;
    using GARSALIX.Components.PDF4NET.Cos;
    using GARSALIX.Components.PDF4NET.Graphics;
    using GARSALIX.Components.PDF4NET.Graphics.ColorSpaces;
    using pdf4net_symbol011;
    using pdf4net_symbol04;
    using pdf4net_symbol021;

    /// <summary>
    /// Decodes the single XObject passed to the constructor. The soft-mask and stencil-mask helpers
    /// create nested instances of this class for masks whose filters need a bitmap decoder.
    /// </summary>
    internal class pdf4net_symbol06 : IDisposable
    {
        /// <summary>
        /// Set by the first Dispose call so that later calls do nothing.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Holds the MemoryStream that a DCT image was loaded from with Image.FromStream, or the
        /// stream given to the CCITT decoder. GDI+ needs the stream of an image loaded from a
        /// stream to stay open while that image is in use, so the stream lives in a field until
        /// Dispose instead of being a local.
        /// </summary>
        private MemoryStream imageStream;
        /// <summary>
        /// Source of every dictionary lookup and of the raw Stream bytes used during decoding.
        /// </summary>
        private PDFCosObject imageObject;

        /// <summary>
        /// Only stores the object. No decoding happens until pdf4net_symbol00 is called.
        /// </summary>
        public pdf4net_symbol06(PDFCosObject xObjectImage)
        {
            this.imageObject = xObjectImage;
            this.disposed = false;
        }

        /// <summary>
        /// Closes the retained stream once and clears the reference. A DCT bitmap returned earlier
        /// depends on that stream, so dispose the instance after the bitmap.
        /// </summary>
        public void Dispose()
        {
            if (!this.disposed)
            {
                if (this.imageStream != null)
                {
                    this.imageStream.Close();
                    this.imageStream = null;
                }
                this.disposed = true;
            }
        }

		/// <summary>
		/// Returns the decoded image. The result can be null when no filter branch built a bitmap
		/// and ToBgra has no converter for the colour space, because the final Bitmap is created
		/// only when the pixel buffer is non-null.
		/// </summary>
		public Bitmap pdf4net_symbol00()
		{
			// Image masks are one-bit stencils, so bits is read with 1 as the second argument for
			// them and with 8 for other images.
			var imageMask = this.imageObject.Dictionary.pdf4net_symbol01("/ImageMask", false);
			int bits = this.imageObject.Dictionary.pdf4net_symbol01("/BitsPerComponent", imageMask ? 1 : 8);
			// The resolved colour space drives the default /Decode array and the colour-key
			// parsing below. It is checked for null only when the default /Decode is built.
			var colorSpace = PDFColorSpace.elu(this.imageObject.Dictionary["/ColorSpace"]);
			// The /Filter entry is read as text and its ASCII bytes are classified by
			// pdf4net_symbol001.ejt. If the result is the Array kind, ejq splits it into an
			// ArrayList of byte[] names. Otherwise the one name is wrapped in a single-entry list,
			// so the decode loop handles one filter and a filter chain the same way.
			string filterName = this.imageObject.Dictionary.pdf4net_symbol01("/Filter", "");
			byte[] filterBytes = System.Text.Encoding.ASCII.GetBytes(filterName);
			var filterType = pdf4net_symbol001.ejt(filterBytes);
			ArrayList filters = null;
			if (filterType == GARSALIX.Components.PDF4NET.Cos.pdf4net_symbol09.Array)
			{
				filters = pdf4net_symbol001.ejq(filterBytes);
			}
			else
			{
				filters = new ArrayList();
				filters.Add(System.Text.Encoding.ASCII.GetBytes(filterName));
			}
			Bitmap image = null;
			int width = this.imageObject.Dictionary.pdf4net_symbol01("/Width", 0);
			int height = this.imageObject.Dictionary.pdf4net_symbol01("/Height", 0);
			// When /Decode is missing, a default array of one [0 1] pair per component is built.
			// RGB, CalRGB, ICCBased and Lab get three pairs, CMYK gets four, and the one-component
			// and Indexed/DeviceN spaces get one pair. With no colour space at all, for example an
			// image mask, one pair is used. ICCBased gets three pairs whatever its component
			// count.
			var decode = this.imageObject.Dictionary["/Decode"] as PDFArray;
			if (decode == null)
			{
				if (colorSpace != null)
				{
					if ((colorSpace.Type == PDFColorSpaceType.DeviceRGB) || (colorSpace.Type == PDFColorSpaceType.CalRGB))
					{
						decode = new PDFArray(new[] { 0d, 1d, 0d, 1d, 0d, 1d });
					}
					else if (colorSpace.Type == PDFColorSpaceType.ICCBased)
					{
						decode = new PDFArray(new[] { 0d, 1d, 0d, 1d, 0d, 1d });
					}
					else if (colorSpace.Type == PDFColorSpaceType.Lab)
					{
						decode = new PDFArray(new[] { 0d, 1d, 0d, 1d, 0d, 1d });
					}
					else if (colorSpace.Type == PDFColorSpaceType.DeviceCMYK)
					{
						decode = new PDFArray(new[] { 0d, 1d, 0d, 1d, 0d, 1d, 0d, 1d });
					}
					else if (colorSpace.Type == PDFColorSpaceType.DeviceGray)
					{
						decode = new PDFArray(new[] { 0d, 1d, });
					}
					else if (colorSpace.Type == PDFColorSpaceType.CalGray)
					{
						decode = new PDFArray(new[] { 0d, 1d, });
					}
					else if (colorSpace.Type == PDFColorSpaceType.Separation)
					{
						decode = new PDFArray(new[] { 0d, 1d, });
					}
					else if (colorSpace.Type == PDFColorSpaceType.Indexed)
					{
						decode = new PDFArray(new[] { 0d, 1d, });
					}
					else if (colorSpace.Type == PDFColorSpaceType.DeviceN)
					{
						decode = new PDFArray(new[] { 0d, 1d, });
					}
				}
				else
				{
					decode = new PDFArray(new[] { 0d, 1d, });
				}
			}
			// Only the first /Decode value is used here. For example, /Decode [1 0] makes inverted
			// true, and that flag later drives the JBIG2 call, the 1-bit byte complement and the
			// Separation converter.
			var decodeValues = decode.eic();
			var inverted = decodeValues[0] == 1d;
			PDFColor maskLow = null;
			PDFColor maskHigh = null;
			// A /Mask given as an array is a colour key: min/max pairs per component. Even indexes
			// form the low colour and odd indexes form the high colour. maxValue is 2^bits − 1.
			// For example, with bits 8 a gray key [0 10] becomes gray 0.0 to 10/255 ≈ 0.039.
			var colorKey = this.imageObject.Dictionary["/Mask"] as PDFArray;
			if (colorKey != null)
			{
				double maxValue = (1 << bits) - 1f;
				var keyValues = colorKey.eic();
				if ((colorSpace.Type == PDFColorSpaceType.DeviceGray) && (keyValues.Length == 2))
				{
					maskLow = new PDFGrayColor(keyValues[0] / maxValue);
					maskHigh = new PDFGrayColor(keyValues[1] / maxValue);
				}
				// RGB key values are cast straight to bytes rather than divided by maxValue, so
				// they are taken as 0–255 channel values. [10 20 30 40 50 60] gives low (10,30,50)
				// and high (20,40,60).
				if ((colorSpace.Type == PDFColorSpaceType.DeviceRGB) && (keyValues.Length == 6))
				{
					maskLow = new PDFRgbColor((byte)keyValues[0], (byte)keyValues[2], (byte)keyValues[4]);
					maskHigh = new PDFRgbColor((byte)keyValues[1], (byte)keyValues[3], (byte)keyValues[5]);
				}
				if ((colorSpace.Type == PDFColorSpaceType.DeviceCMYK) && (keyValues.Length == 8))
				{
					maskLow = new PDFCmykColor(keyValues[0] / maxValue, keyValues[2] / maxValue, keyValues[4] / maxValue, keyValues[6] / maxValue);
					maskHigh = new PDFCmykColor(keyValues[1] / maxValue, keyValues[3] / maxValue, keyValues[5] / maxValue, keyValues[7] / maxValue);
				}
				// Indexed key values are palette indexes, so they are kept as ColorIndex values.
				// When the colour space and key count match none of these four cases, maskLow and
				// maskHigh stay null and no key masking is done.
				if ((colorSpace.Type == PDFColorSpaceType.Indexed) && (keyValues.Length == 2))
				{
					maskLow = new PDFIndexedColor(colorSpace as PDFIndexedColorSpace)
					{
						ColorIndex = (int)keyValues[0]
					};
					maskHigh = new PDFIndexedColor(colorSpace as PDFIndexedColorSpace)
					{
						ColorIndex = (int)keyValues[1]
					};
				}
			}
			// /SMask is read as a stream object and gives a per-pixel alpha. /Mask read as a
			// stream object is a stencil. When both exist, the soft mask is applied and the
			// stencil is ignored.
			PDFCosObject softMask = this.imageObject.Dictionary["/SMask"] as PDFCosObject;
			PDFCosObject stencilMask = this.imageObject.Dictionary["/Mask"] as PDFCosObject;
			// /DecodeParms is normalised into an array whose index i lines up with filter i. A
			// single dictionary, given directly or as the dictionary of a stream object, becomes a
			// one-element array, so the first filter finds it at index 0.
			PDFArray decodeParms = this.imageObject.Dictionary["/DecodeParms"] as PDFArray;
			if (decodeParms == null)
			{
				PDFDictionary parmsDictionary = this.imageObject.Dictionary["/DecodeParms"] as PDFDictionary;
				if (parmsDictionary == null)
				{
					PDFCosObject parmsObject = this.imageObject.Dictionary["/DecodeParms"] as PDFCosObject;
					if (parmsObject != null)
					{
						parmsDictionary = parmsObject.Dictionary;
					}
				}
				if (parmsDictionary != null)
				{
					decodeParms = new PDFArray();
					decodeParms.Add(parmsDictionary);
				}
			}
			// data starts as the raw stream bytes, and each byte-level filter replaces it with its
			// output. The order of the /Filter names is therefore the order of decoding.
			byte[] data = this.imageObject.Stream;
			for (int i = 0; i < filters.Count; i++)
			{
				filterName = System.Text.Encoding.ASCII.GetString((byte[])filters[i]);
				// The JBIG2 decoder gets the optional /JBIG2Globals stream, itself passed through
				// pdf4net_symbol04.pdf4net_symbol00 with its own /Filter, together with the
				// current data. Its bitmap is built with the inverted flag. This branch does not
				// break, so later names in the filter list are still compared.
				if (filterName == "/JBIG2Decode")
				{
					byte[] jbig2Globals = null;
					if ((decodeParms != null) && (decodeParms.Length > i))
					{
						var parms = decodeParms.pdf4net_symbol01(i) as PDFDictionary;
						if (parms != null)
						{
							parms = decodeParms.pdf4net_symbol01(i) as PDFDictionary;
							if (parms == null)
							{
								var parmsStream = decodeParms.pdf4net_symbol01(i) as PDFCosObject;
								parms = parmsStream.Dictionary;
							}
							if (parms != null)
							{
								var globals = parms["/JBIG2Globals"] as PDFCosObject;
								// Globals are used only when the referenced stream exists and has
								// at least one byte. Otherwise jbig2Globals stays null.
								if ((globals != null) && (globals.Stream != null) && (globals.Stream.Length > 0))
								{
									var globalsFilter = globals.Dictionary.pdf4net_symbol01("/Filter", "");
									jbig2Globals = pdf4net_symbol04.pdf4net_symbol00(globals.Stream, globalsFilter);
								}
							}
						}
					}
					var jbig2Decoder = new pdf4net_symbol031();
					jbig2Decoder.pdf4net_symbol00(jbig2Globals, data);
					image = jbig2Decoder.enw(inverted);
				}
				// The JPX decoder returns a Bitmap from the current data. The Bitmap mask
				// overloads each dispose the bitmap they receive and return a new 32bpp ARGB one.
				// Colour-key masking runs first, then the soft mask, or the stencil mask when
				// there is no soft mask.
				if (filterName == "/JPXDecode")
				{
					var jpxDecoder = new pdf4net_symbol051();
					image = jpxDecoder.pdf4net_symbol00(data);
					if ((maskLow != null) && (maskHigh != null))
					{
						image = this.ApplyColorKeyMask(image, maskLow, maskHigh);
					}
					if (softMask != null)
					{
						image = this.ApplySoftMask(image, softMask);
					}
					else if (stencilMask != null)
					{
						image = this.ApplyStencilMask(image, stencilMask);
					}
					break;
				}
				// GDI+ decodes the JPEG bytes. The MemoryStream goes into imageStream because the
				// Bitmap reads from it while it is in use. The second argument asks GDI+ to
				// validate the image data.
				if (filterName == "/DCTDecode")
				{
					this.imageStream = new MemoryStream(data);
					image = (Bitmap)Image.FromStream(this.imageStream, true);
					if ((maskLow != null) && (maskHigh != null))
					{
						image = this.ApplyColorKeyMask(image, maskLow, maskHigh);
					}
					if (softMask != null)
					{
						image = this.ApplySoftMask(image, softMask);
					}
					else if (stencilMask != null)
					{
						image = this.ApplyStencilMask(image, stencilMask);
					}
					// Non-device spaces are handed to ConvertColors, which changes only Separation
					// and Lab images in 8bpp indexed or 24bpp RGB format. A bitmap already redrawn
					// into 32bpp ARGB by a mask step keeps its colours.
					if (!(colorSpace is PDFDeviceColorSpace))
					{
						this.ConvertColors(image, colorSpace);
					}
					break;
				}
				// /CCF is accepted as a second name for the fax filter. The decoder size starts
				// from /Width and /Height, and parameters are applied only when /DecodeParms has
				// an entry for this filter's index.
				if ((filterName == "/CCITTFaxDecode") || (filterName == "/CCF"))
				{
					var faxDecoder = new pdf4net_symbol061();
					faxDecoder.ImageWidth = width;
					faxDecoder.ImageHeight = height;
					if ((decodeParms != null) && (decodeParms.Length > i))
					{
						var parms = decodeParms.pdf4net_symbol01(i) as PDFDictionary;
						if (parms == null)
						{
							parms = (decodeParms.pdf4net_symbol01(i) as PDFCosObject).Dictionary;
						}
						faxDecoder.IsReversed = parms.pdf4net_symbol01("/BlackIs1", false);
						faxDecoder.EncodedByteAlign = parms.pdf4net_symbol01("/EncodedByteAlign", false);
						faxDecoder.EndOfLine = parms.pdf4net_symbol01("/EndOfLine", false);
						faxDecoder.EndOfBlock = parms.pdf4net_symbol01("/EndOfBlock", true);
						// The sign of /K selects the compression kind: negative gives CCITTG4,
						// zero gives CCITTG31 and positive gives CCITTG32.
						int kValue = parms.pdf4net_symbol01("/K", 0);
						if (kValue < 0)
						{
							faxDecoder.Compression = global::pdf4net_symbol07.pdf4net_symbol09.CCITTG4;
						}
						if (kValue == 0)
						{
							faxDecoder.Compression = global::pdf4net_symbol07.pdf4net_symbol09.CCITTG31;
						}
						if (kValue > 0)
						{
							faxDecoder.Compression = global::pdf4net_symbol07.pdf4net_symbol09.CCITTG32;
						}
						// A /Columns value that differs from /Width replaces the decoder width.
						// For example, /Width 1700 with /Columns 1728 decodes 1728-pixel rows. The
						// local width used by the raw-pixel path is not changed.
						int columnCount = parms.pdf4net_symbol01("/Columns", -1);
						if ((columnCount != width) && (columnCount != -1))
						{
							faxDecoder.ImageWidth = columnCount;
						}
					}
					faxDecoder.ImageData = data;
					// The polarity comes from the first /Decode value. If the colour space is
					// Indexed and palette entry 0 is white (0xff,0xff,0xff), the polarity is
					// flipped again. For example, /Decode [1 0] with a white entry 0 ends with
					// reverse false.
					bool reverse = ((decode.pdf4net_symbol01(0) as PDFNumber).Value == 1d);
					if (this.imageObject.Dictionary["/ColorSpace"] != null)
					{
						var indexedColorSpace = PDFColorSpace.elu(this.imageObject.Dictionary["/ColorSpace"]) as PDFIndexedColorSpace;
						if (indexedColorSpace != null)
						{
							var colors = indexedColorSpace.elv();
							if (((colors[0].R == 0xff) && (colors[0].G == 0xff)) && (colors[0].B == 0xff))
							{
								reverse = !reverse;
							}
						}
					}
					// A fresh stream is kept in imageStream and passed to the decoder with the
					// polarity. The fax branch ends the filter loop.
					this.imageStream = new MemoryStream();
					image = faxDecoder.pdf4net_symbol00(this.imageStream, reverse);
					break;
				}
				// The byte-level filters below each replace data with their output and let the
				// loop go on, so a chain such as ASCII85 then Flate is undone step by step.
				if (filterName == "/RunLengthDecode")
				{
					data = pdf4net_symbol04.pdf4net_symbol01(data);
				}
				if (filterName == "/ASCIIHexDecode")
				{
					data = pdf4net_symbol04.pdf4net_symbol02(data);
				}
				if ((filterName == "/ASCII85Decode") || (filterName == "/A85"))
				{
					data = pdf4net_symbol04.pdf4net_symbol00(data);
				}
				// After the Flate step, a non-null parameter entry for this filter runs the
				// predictor stage. The values passed are /Predictor (1 given as the second
				// argument), /Columns (the image width), /Colors (1), /BitsPerComponent (8) and
				// the image height.
				if (filterName == "/FlateDecode")
				{
					data = pdf4net_symbol04.pdf4net_symbol03(data);
					if (((decodeParms != null) && (decodeParms.Length > i)) && !((decodeParms.pdf4net_symbol01(i) is PDFNull)))
					{
						var parms = decodeParms.pdf4net_symbol01(i) as PDFDictionary;
						if (parms == null)
						{
							parms = (decodeParms.pdf4net_symbol01(i) as PDFCosObject).Dictionary;
						}
						int predictor = parms.pdf4net_symbol01("/Predictor", 1);
						int columns = parms.pdf4net_symbol01("/Columns", width);
						int colors = parms.pdf4net_symbol01("/Colors", 1);
						int bitsPerComponent = parms.pdf4net_symbol01("/BitsPerComponent", 8);
						data = pdf4net_symbol04.pdf4net_symbol00(data, predictor, bitsPerComponent, height, columns, colors);
						// When the parameters declare 4 bits per component, bits is set to 8, so
						// ToBgra reads the predictor output as 8-bit samples.
						if (bitsPerComponent == 4)
						{
							bits = 8;
						}
					}
				}
				// LZW takes the same predictor step as Flate, but without the PDFNull check and
				// without changing bits.
				if (filterName == "/LZWDecode")
				{
					data = pdf4net_symbol04.cbz(data);
					if ((decodeParms != null) && (decodeParms.Length > i))
					{
						var parms = decodeParms.pdf4net_symbol01(i) as PDFDictionary;
						if (parms == null)
						{
							parms = (decodeParms.pdf4net_symbol01(i) as PDFCosObject).Dictionary;
						}
						int predictor = parms.pdf4net_symbol01("/Predictor", 1);
						int columns = parms.pdf4net_symbol01("/Columns", width);
						int colors = parms.pdf4net_symbol01("/Colors", 1);
						int bitsPerComponent = parms.pdf4net_symbol01("/BitsPerComponent", 8);
						data = pdf4net_symbol04.pdf4net_symbol00(data, predictor, bitsPerComponent, height, columns, colors);
					}
				}
			}
			// Reached when no filter built a bitmap, so data holds raw samples in the image's
			// colour space.
			if (image == null)
			{
				// For 1-bit images whose /Decode starts with 1, every byte is complemented before
				// conversion. For example, 0b10110000 becomes 0b01001111. The inverted flag is
				// still passed on, but among the converters only SeparationToBgra uses it.
				if (inverted && (bits == 1))
				{
					for (int j = 0; j < data.Length; j++)
					{
						data[j] = (byte)~data[j];
					}
				}
				// The result is width·height·4 bytes, four per pixel in B,G,R,A order with no row
				// padding, or null when ToBgra has no matching converter.
				byte[] pixels = this.ToBgra(data, width, height, bits, inverted);
				// The raw sample array is dropped here so it can be reclaimed before the mask
				// buffers and the bitmap are allocated.
				data = null;
				// Key masking runs first. A soft mask then rewrites every alpha byte, replacing
				// alpha set by the key. The soft mask may also rescale pixels and change width and
				// height through its ref parameters.
				if ((maskLow != null) && (maskHigh != null))
				{
					this.ApplyColorKeyMask(pixels, maskLow, maskHigh);
				}
				if (softMask != null)
				{
					this.ApplySoftMask(ref pixels, ref width, ref height, softMask);
				}
				else if (stencilMask != null)
				{
					this.ApplyStencilMask(pixels, width, height, stencilMask);
				}
				if (pixels != null)
				{
					// The bitmap uses width and height as possibly changed by the soft mask. A
					// 32bpp stride is width·4 bytes, which matches the unpadded buffer, so one
					// Marshal.Copy fills the whole surface.
					image = new Bitmap(width, height, PixelFormat.Format32bppArgb);
					var rect = new Rectangle(0, 0, width, height);
					var lockBits = image.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
					Marshal.Copy(pixels, 0, lockBits.Scan0, pixels.Length);
					image.UnlockBits(lockBits);
					int length = pixels.Length;
					pixels = null;
					// Buffers larger than 0x500000 bytes (5,242,880) trigger a collection. For
					// example, 1200×1100×4 = 5,280,000 triggers one, while 1280×1024×4 = 5,242,880
					// does not.
					if (length > 0x500000)
					{
						GC.Collect();
					}
				}
			}
			return image;
		}

        /// <summary>
        /// Repeats entries of source. With bits 1 and count 1, the four-times-larger buffer
        /// receives source at offsets 0, 4, 8 and 12, so a 4-byte source becomes four back-to-back
        /// copies. With count 1 otherwise, the buffer holds two back-to-back copies. For larger
        /// counts, each 4-byte entry i is written to slots 2i and 2i+1, so entries A,B become
        /// A,A,B,B. This needs source.Length of at least 4·count.
        /// </summary>
        private byte[] DuplicateEntries(byte[] source, int bits, int count)
        {
            byte[] buffer = null;
            if ((bits == 1) && (count == 1))
            {
                buffer = new byte[source.Length * 4];
                Array.Copy(source, 0, buffer, 0, source.Length);
                Array.Copy(source, 0, buffer, 4, source.Length);
                Array.Copy(source, 0, buffer, 8, source.Length);
                Array.Copy(source, 0, buffer, 12, source.Length);
                return buffer;
            }
            buffer = new byte[source.Length * 2];
            if (count == 1)
            {
                Array.Copy(source, 0, buffer, 0, source.Length);
                Array.Copy(source, 0, buffer, source.Length, source.Length);
                return buffer;
            }
            for (int i = 0; i < count; i++)
            {
                Array.Copy(source, (int)(i * 4), buffer, (int)((2 * i) * 4), 4);
                Array.Copy(source, (int)(i * 4), buffer, (int)(((2 * i) + 1) * 4), 4);
            }
            return buffer;
        }

        /// <summary>
        /// Picks the converter from /ColorSpace. A missing entry counts as DeviceGray, as for image
        /// masks. A plain name selects the RGB, CMYK or gray converter, and any other name returns
        /// null. An array is matched on its family name at index 0. Families not listed here, such
        /// as Lab or CalGray, return null.
        /// </summary>
        private byte[] ToBgra(byte[] data, int width, int height, int bits, bool invert)
        {
            byte[] buffer = null;
            PDFName colorSpaceName = null;
            if (this.imageObject.Dictionary["/ColorSpace"] == null)
            {
                colorSpaceName = new PDFName("/DeviceGray");
            }
            else
            {
                colorSpaceName = this.imageObject.Dictionary["/ColorSpace"] as PDFName;
            }
            if (colorSpaceName != null)
            {
                string name = colorSpaceName.Value;
                if (name == "/DeviceRGB")
                {
                    buffer = this.RgbToBgra(data, width, height, bits);
                }
                if (name == "/DeviceCMYK")
                {
                    buffer = this.CmykToBgra(data, width, height, bits);
                }
                if (name == "/DeviceGray")
                {
                    buffer = this.GrayToBgra(data, width, height, bits);
                }
                return buffer;
            }
            PDFArray colorSpaceArray = this.imageObject.Dictionary["/ColorSpace"] as PDFArray;
            if ((colorSpaceArray != null) && (colorSpaceArray.Length > 0))
            {
                PDFName familyName = colorSpaceArray.pdf4net_symbol01(0) as PDFName;
                if (familyName != null)
                {
                    string family = familyName.Value;
                    if (family == "/DeviceRGB")
                    {
                        buffer = this.RgbToBgra(data, width, height, bits);
                    }
                    if (family == "/DeviceCMYK")
                    {
                        buffer = this.CmykToBgra(data, width, height, bits);
                    }
                    if (family == "/DeviceGray")
                    {
                        buffer = this.GrayToBgra(data, width, height, bits);
                    }
                    // Indexed arrays hold the base space at index 1, the highest index at 2 and
                    // the palette at 3. The palette is either the bytes of a string or a stream
                    // passed through pdf4net_symbol04.pdf4net_symbol00 with its /Filter. A /Mask
                    // array is read as ints through eib and gives the index range that becomes
                    // transparent.
                    if (family == "/Indexed")
                    {
                        var baseSpace = PDFColorSpace.elu(colorSpaceArray.pdf4net_symbol01(1));
                        int hival = (int)((colorSpaceArray.pdf4net_symbol01(2) as PDFNumber)).Value;
                        byte[] lookup = null;
                        PDFString lookupString = colorSpaceArray.pdf4net_symbol01(3) as PDFString;
                        if (lookupString != null)
                        {
                            lookup = lookupString.BinaryValue;
                        }
                        else
                        {
                            var lookupStream = colorSpaceArray.pdf4net_symbol01(3) as PDFCosObject;
                            if (lookupStream != null)
                            {
                                string lookupFilter = lookupStream.Dictionary.pdf4net_symbol01("/Filter", "");
                                lookup = pdf4net_symbol04.pdf4net_symbol00(lookupStream.Stream, lookupFilter);
                            }
                        }
                        if (lookup != null)
                        {
                            int[] alpha = null;
							var maskArray = this.imageObject.Dictionary["/Mask"] as PDFArray;
                            if (maskArray != null)
                            {
                                alpha = maskArray.eib();
                            }
                            buffer = this.IndexedToBgra(data, width, height, bits, baseSpace, hival, lookup, alpha);
                        }
                    }
                    if (family == "/CalRGB")
                    {
                        var calRgbSpace = PDFColorSpace.elu(colorSpaceArray);
                        buffer = this.CalRgbToBgra(data, width, height, bits, calRgbSpace as PDFCalRgbColorSpace);
                    }
                    if (family == "/DeviceN")
                    {
                        var deviceNSpace = PDFColorSpace.elu(colorSpaceArray);
                        buffer = this.DeviceNToBgra(data, width, height, bits, deviceNSpace as PDFDeviceNColorSpace);
                    }
                    if (family == "/Separation")
                    {
                        var separationSpace = PDFColorSpace.elu(colorSpaceArray);
                        buffer = this.SeparationToBgra(data, width, height, bits, separationSpace, invert);
                    }
                    // ICCBased images are converted by component count or /Alternate. The three
                    // checks do not exclude one another and later ones overwrite buffer. For
                    // example, /N 3 with /Alternate /DeviceGray keeps the gray result.
                    if (family == "/ICCBased")
                    {
						var profile = colorSpaceArray.pdf4net_symbol01(1) as PDFCosObject;
                        if (profile != null)
                        {
                            string alternate = profile.Dictionary.pdf4net_symbol01("/Alternate", "");
                            int components = profile.Dictionary.pdf4net_symbol01("/N", 0);
                            if ((alternate == "/DeviceRGB") || (components == 3))
                            {
                                buffer = this.RgbToBgra(data, width, height, bits);
                            }
                            if ((alternate == "/DeviceCMYK") || (components == 4))
                            {
                                buffer = this.CmykToBgra(data, width, height, bits);
                            }
                            if ((alternate == "/DeviceGray") || (components == 1))
                            {
                                buffer = this.GrayToBgra(data, width, height, bits);
                            }
                        }
                    }
                }
            }
            return buffer;
        }

        /// <summary>
        /// Handles only 8-bit samples. Other depths return an all-zero buffer, which is transparent
        /// black. Source rows are width·3 bytes with no padding. The checked products throw
        /// OverflowException for sizes whose byte count does not fit in an int.
        /// </summary>
        private byte[] RgbToBgra(byte[] data, int width, int height, int bits)
        {
            int stride = checked(width * 4);
            byte[] buffer = new byte[checked(stride * height)];
            int pixelSize = 3;
            int rowLength = width * pixelSize;
            if (bits == 8)
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // Short data ends the row early. The remaining pixels, and rows that start
                        // beyond the data, stay zero including alpha, so they come out
                        // transparent.
                        if (((y * rowLength) + (x * pixelSize)) + 2 >= data.Length)
                        {
                            break;
                        }
                        // The channels are swapped into B,G,R order. For width 2, pixel (1,0)
                        // reads source offset 3, so R = data[3], G = data[4] and B = data[5], and
                        // output bytes 4–7 become data[5], data[4], data[3], 255.
                        buffer[(y * stride) + (4 * x)] = data[((y * rowLength) + (x * pixelSize)) + 2];
                        buffer[((y * stride) + (4 * x)) + 1] = data[((y * rowLength) + (x * pixelSize)) + 1];
                        buffer[((y * stride) + (4 * x)) + 2] = data[(y * rowLength) + (x * pixelSize)];
                        buffer[((y * stride) + (4 * x)) + 3] = 0xff;
                    }
                }
            }
            return buffer;
        }

		/// <summary>
		/// Handles only 8-bit samples, with four bytes per pixel and no row padding. There is no
		/// length check here, so data must hold width·height·4 bytes.
		/// </summary>
		private byte[] CmykToBgra(byte[] data, int width, int height, int bits)
		{
			int stride = checked(width * 4);
			byte[] buffer = new byte[checked(stride * height)];
			int pixelSize = 4;
			int rowLength = width * pixelSize;
			if (bits == 8)
			{
				byte cyan;
				byte magenta;
				byte yellow;
				byte black;
				for (int y = 0; y < height; y++)
				{
					for (int x = 0; x < width; x++)
					{
						cyan = data[(y * rowLength) + (x * pixelSize)];
						magenta = data[((y * rowLength) + (x * pixelSize)) + 1];
						yellow = data[((y * rowLength) + (x * pixelSize)) + 2];
						black = data[((y * rowLength) + (x * pixelSize)) + 3];
						// Each byte is scaled to 0..1, and pdf4net_symbol04 of PDFCmykColor gives
						// the RGB whose R, G and B bytes are stored in B,G,R order.
						var cmyk = new PDFCmykColor(cyan / 255f, magenta / 255f, yellow / 255f, black / 255f);
						var rgb = cmyk.pdf4net_symbol04();
						buffer[(y * stride) + (4 * x)] = rgb.B;
						buffer[((y * stride) + (4 * x)) + 1] = rgb.G;
						buffer[((y * stride) + (4 * x)) + 2] = rgb.R;
						buffer[((y * stride) + (4 * x)) + 3] = 0xff;
					}
				}
			}
			return buffer;
		}

        /// <summary>
        /// 8-bit samples are copied into all three colour channels. 1-bit samples are expanded to
        /// black or white. Other depths return an all-zero buffer.
        /// </summary>
        private byte[] GrayToBgra(byte[] data, int width, int height, int bits)
        {
            int stride = checked(width * 4);
            byte[] buffer = new byte[checked(stride * height)];
            int rowLength = width;
            if (bits == 8)
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        buffer[(y * stride) + (4 * x)] = data[(y * rowLength) + x];
                        buffer[((y * stride) + (4 * x)) + 1] = data[(y * rowLength) + x];
                        buffer[((y * stride) + (4 * x)) + 2] = data[(y * rowLength) + x];
                        buffer[((y * stride) + (4 * x)) + 3] = 0xff;
                    }
                }
            }
            if (bits == 1)
            {
                // A 1-bit row is padded to whole bytes. rowBytes is width/8 rounded up, so width
                // 10 gives 2 bytes per row.
                int rowBytes = width / 8;
                if ((rowBytes * 8) != width)
                {
                    rowBytes++;
                }
                for (int y = 0; y < height; y++)
                {
                    // Each packed byte fills up to eight pixels, most significant bit first. A set
                    // bit gives 255 (white) and a clear bit gives 0. Bytes past the end of data
                    // read as 0, so missing rows come out opaque black. The width checks stop a
                    // row's last byte from spilling into the next row.
                    for (int x = 0; x < width; x += 8)
                    {
                        byte packed = 0;
                        if (((y * rowBytes) + (x / 8)) < data.Length)
                        {
                            packed = data[(y * rowBytes) + (x / 8)];
                        }
                        byte value0 = (byte)(((packed >> 7) & 1) * 0xff);
                        buffer[(y * stride) + (4 * x)] = value0;
                        buffer[((y * stride) + (4 * x)) + 1] = value0;
                        buffer[((y * stride) + (4 * x)) + 2] = value0;
                        buffer[((y * stride) + (4 * x)) + 3] = 0xff;
                        if ((x + 1) < width)
                        {
                            byte value1 = (byte)(((packed >> 6) & 1) * 0xff);
                            buffer[((y * stride) + (4 * (x + 1))) + 0] = value1;
                            buffer[((y * stride) + (4 * (x + 1))) + 1] = value1;
                            buffer[((y * stride) + (4 * (x + 1))) + 2] = value1;
                            buffer[((y * stride) + (4 * (x + 1))) + 3] = 0xff;
                        }
                        if ((x + 2) < width)
                        {
                            byte value2 = (byte)(((packed >> 5) & 1) * 0xff);
                            buffer[((y * stride) + (4 * (x + 2))) + 0] = value2;
                            buffer[((y * stride) + (4 * (x + 2))) + 1] = value2;
                            buffer[((y * stride) + (4 * (x + 2))) + 2] = value2;
                            buffer[((y * stride) + (4 * (x + 2))) + 3] = 0xff;
                        }
                        if ((x + 3) < width)
                        {
                            byte value3 = (byte)(((packed >> 4) & 1) * 0xff);
                            buffer[((y * stride) + (4 * (x + 3))) + 0] = value3;
                            buffer[((y * stride) + (4 * (x + 3))) + 1] = value3;
                            buffer[((y * stride) + (4 * (x + 3))) + 2] = value3;
                            buffer[((y * stride) + (4 * (x + 3))) + 3] = 0xff;
                        }
                        if ((x + 4) < width)
                        {
                            byte value4 = (byte)(((packed >> 3) & 1) * 0xff);
                            buffer[((y * stride) + (4 * (x + 4))) + 0] = value4;
                            buffer[((y * stride) + (4 * (x + 4))) + 1] = value4;
                            buffer[((y * stride) + (4 * (x + 4))) + 2] = value4;
                            buffer[((y * stride) + (4 * (x + 4))) + 3] = 0xff;
                        }
                        if ((x + 5) < width)
                        {
                            byte value5 = (byte)(((packed >> 2) & 1) * 0xff);
                            buffer[((y * stride) + (4 * (x + 5))) + 0] = value5;
                            buffer[((y * stride) + (4 * (x + 5))) + 1] = value5;
                            buffer[((y * stride) + (4 * (x + 5))) + 2] = value5;
                            buffer[((y * stride) + (4 * (x + 5))) + 3] = 0xff;
                        }
                        if ((x + 6) < width)
                        {
                            byte value6 = (byte)(((packed >> 1) & 1) * 0xff);
                            buffer[((y * stride) + (4 * (x + 6))) + 0] = value6;
                            buffer[((y * stride) + (4 * (x + 6))) + 1] = value6;
                            buffer[((y * stride) + (4 * (x + 6))) + 2] = value6;
                            buffer[((y * stride) + (4 * (x + 6))) + 3] = 0xff;
                        }
                        if ((x + 7) < width)
                        {
                            byte value7 = (byte)((packed & 1) * 0xff);
                            buffer[((y * stride) + (4 * (x + 7))) + 0] = value7;
                            buffer[((y * stride) + (4 * (x + 7))) + 1] = value7;
                            buffer[((y * stride) + (4 * (x + 7))) + 2] = value7;
                            buffer[((y * stride) + (4 * (x + 7))) + 3] = 0xff;
                        }
                    }
                }
            }
            return buffer;
        }

        /// <summary>
        /// Palette images. maskRange gives the first two ints of a /Mask array. Their -1 defaults
        /// match no byte-derived index, so without a mask every pixel stays opaque. Only depths 8,
        /// 4, 2 and 1 are filled.
        /// </summary>
        private byte[] IndexedToBgra(byte[] data, int width, int height, int bits, PDFColorSpace baseSpace, int hival, byte[] lookup, int[] maskRange)
        {
            int maskMin = -1;
            int maskMax = -1;
            if (maskRange != null)
            {
                maskMin = maskRange[0];
                maskMax = maskRange[1];
            }
            int stride = checked(width * 4);
            byte[] buffer = new byte[checked(stride * height)];
            if (bits == 8)
            {
                // For 8-bit data, palettes whose base is CMYK, Separation, CalRGB or a
                // three-component ICC space are converted once into an RGB table of hival+1
                // entries, and type is switched to DeviceRGB. Each pixel then costs one table read
                // instead of one colour conversion.
                var type = baseSpace.Type;
                if (type != PDFColorSpaceType.DeviceRGB)
                {
                    bool converted = false;
                    byte[] rgbLookup = new byte[3 * (hival + 1)];
                    if (type == PDFColorSpaceType.DeviceCMYK)
                    {
                        for (int entry = 0; entry < (hival + 1); entry++)
                        {
                            byte cyan = lookup[4 * entry];
                            byte magenta = lookup[(4 * entry) + 1];
                            byte yellow = lookup[(4 * entry) + 2];
                            byte black = lookup[(4 * entry) + 3];
                            var cmyk = new PDFCmykColor(cyan / 255f, magenta / 255f, yellow / 255f, black / 255f);
                            var rgb = cmyk.pdf4net_symbol04();
                            rgbLookup[3 * entry] = rgb.R;
                            rgbLookup[(3 * entry) + 1] = rgb.G;
                            rgbLookup[(3 * entry) + 2] = rgb.B;
                        }
                        converted = true;
                    }
                    if (type == PDFColorSpaceType.Separation)
                    {
                        for (int entry = 0; entry < (hival + 1); entry++)
                        {
                            // A Separation palette has one byte per entry, so entry n is the
                            // single component lookup[n].
                            byte[] components = new byte[] { lookup[entry] };
                            var rgb = baseSpace.pdf4net_symbol03(components);
                            rgbLookup[3 * entry] = rgb.R;
                            rgbLookup[(3 * entry) + 1] = rgb.G;
                            rgbLookup[(3 * entry) + 2] = rgb.B;
                        }
                        converted = true;
                    }
                    if (type == PDFColorSpaceType.CalRGB)
                    {
                        var calRgbSpace = baseSpace as PDFCalRgbColorSpace;
                        byte[] components = new byte[3];
                        for (int entry = 0; entry < (hival + 1); entry++)
                        {
                            Array.Copy(lookup, entry * 3, components, 0, components.Length);
                            var rgb = calRgbSpace.pdf4net_symbol03(components);
                            rgbLookup[3 * entry] = rgb.R;
                            rgbLookup[(3 * entry) + 1] = rgb.G;
                            rgbLookup[(3 * entry) + 2] = rgb.B;
                        }
                        converted = true;
                    }
                    if (type == PDFColorSpaceType.ICCBased)
                    {
                        var iccSpace = baseSpace as PDFICCColorSpace;
                        if (iccSpace.ColorComponents == 3)
                        {
                            // A three-component ICC palette is used as RGB bytes without
                            // conversion.
                            rgbLookup = lookup;
                            converted = true;
                        }
                    }
                    if (converted)
                    {
                        lookup = rgbLookup;
                        type = PDFColorSpaceType.DeviceRGB;
                    }
                }
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // 8-bit rows are exactly width bytes. Indexes above hival keep zero colour
                        // bytes, but they still get an alpha byte below. Example: index 2 with an
                        // RGB table gives entryOffset 6, so B = lookup[8], G = lookup[7] and R =
                        // lookup[6].
                        int index = data[(y * width) + x];
                        if (index <= hival)
                        {
                            if (type == PDFColorSpaceType.DeviceRGB)
                            {
                                int entryOffset = index * 3;
                                buffer[(y * stride) + (4 * x)] = lookup[entryOffset + 2];
                                buffer[((y * stride) + (4 * x)) + 1] = lookup[entryOffset + 1];
                                buffer[((y * stride) + (4 * x)) + 2] = lookup[entryOffset];
                            }
                            else if (type == PDFColorSpaceType.DeviceCMYK)
                            {
                                int entryOffset = index * 4;
                                byte cyan = lookup[entryOffset];
                                byte magenta = lookup[entryOffset + 1];
                                byte yellow = lookup[2 + entryOffset];
                                byte black = lookup[3 + entryOffset];
                                var cmyk = new PDFCmykColor(cyan / 255f, magenta / 255f, yellow / 255f, black / 255f);
                                var rgb = cmyk.pdf4net_symbol04();
                                buffer[(y * stride) + (4 * x)] = rgb.B;
                                buffer[((y * stride) + (4 * x)) + 1] = rgb.G;
                                buffer[((y * stride) + (4 * x)) + 2] = rgb.R;
                            }
                            else if (type == PDFColorSpaceType.DeviceGray)
                            {
                                int entryOffset = index;
                                buffer[(y * stride) + (4 * x)] = lookup[entryOffset];
                                buffer[((y * stride) + (4 * x)) + 1] = lookup[entryOffset];
                                buffer[((y * stride) + (4 * x)) + 2] = lookup[entryOffset];
                            }
                            else if (type == PDFColorSpaceType.DeviceN)
                            {
                                var deviceNSpace = baseSpace as PDFDeviceNColorSpace;
                                int entryOffset = index * deviceNSpace.ColorantNames.Count;
                                byte[] components = new byte[deviceNSpace.ColorantNames.Count];
                                Array.Copy(lookup, entryOffset, components, 0, deviceNSpace.ColorantNames.Count);
                                var rgb = deviceNSpace.pdf4net_symbol03(components);
                                buffer[(y * stride) + (4 * x)] = rgb.B;
                                buffer[((y * stride) + (4 * x)) + 1] = rgb.G;
                                buffer[((y * stride) + (4 * x)) + 2] = rgb.R;
                            }
                            else if (type == PDFColorSpaceType.ICCBased)
                            {
                                var iccSpace = baseSpace as PDFICCColorSpace;
                                int entryOffset = index * iccSpace.ColorComponents;
                                byte[] components = new byte[iccSpace.ColorComponents];
                                Array.Copy(lookup, entryOffset, components, 0, iccSpace.ColorComponents);
                                var rgb = iccSpace.pdf4net_symbol03(components);
                                buffer[(y * stride) + (4 * x)] = rgb.B;
                                buffer[((y * stride) + (4 * x)) + 1] = rgb.G;
                                buffer[((y * stride) + (4 * x)) + 2] = rgb.R;
                            }
                            else if (type == PDFColorSpaceType.CalRGB)
                            {
                                var calRgbSpace = baseSpace as PDFCalRgbColorSpace;
                                int entryOffset = index * 3;
                                byte[] components = new byte[3];
                                Array.Copy(lookup, entryOffset, components, 0, components.Length);
                                var rgb = calRgbSpace.pdf4net_symbol03(components);
                                buffer[(y * stride) + (4 * x)] = rgb.B;
                                buffer[((y * stride) + (4 * x)) + 1] = rgb.G;
                                buffer[((y * stride) + (4 * x)) + 2] = rgb.R;
                            }
                        }
                        // The transparent range is inclusive. A /Mask of [0 0] makes index 0 fully
                        // transparent.
                        if ((index >= maskMin) && (index <= maskMax))
                        {
                            buffer[((y * stride) + (4 * x)) + 3] = 0;
                        }
                        else
                        {
                            buffer[((y * stride) + (4 * x)) + 3] = 0xff;
                        }
                    }
                }
            }
            // For 4-bit data the row length is data.Length/height, so padded rows are handled.
            // Only RGB, CMYK and gray base spaces are drawn here, and no transparent range is
            // applied. p = 0 takes the high nibble, so 0xA3 gives indexes 10 then 3.
            if (bits == 4)
            {
                int rowLength = data.Length / height;
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x += 2)
                    {
                        byte packed = data[(y * rowLength) + (x / 2)];
                        for (int count = Math.Min(width - x, 2), p = 0; p < count; p++)
                        {
                            int index = (packed >> (4 - (p * 4))) & 15;
                            if (index <= hival)
                            {
                                if (baseSpace.Type == PDFColorSpaceType.DeviceRGB)
                                {
                                    int entryOffset = index * 3;
                                    buffer[(y * stride) + (4 * (x + p))] = lookup[entryOffset + 2];
                                    buffer[((y * stride) + (4 * (x + p))) + 1] = lookup[entryOffset + 1];
                                    buffer[((y * stride) + (4 * (x + p))) + 2] = lookup[entryOffset];
                                }
                                if (baseSpace.Type == PDFColorSpaceType.DeviceCMYK)
                                {
                                    int entryOffset = index * 4;
                                    byte cyan = lookup[entryOffset];
                                    byte magenta = lookup[entryOffset + 1];
                                    byte yellow = lookup[2 + entryOffset];
                                    byte black = lookup[3 + entryOffset];
                                    var cmyk = new PDFCmykColor(cyan / 255f, magenta / 255f, yellow / 255f, black / 255f);
                                    var rgb = cmyk.pdf4net_symbol04();
                                    buffer[(y * stride) + (4 * (x + p))] = rgb.B;
                                    buffer[((y * stride) + (4 * (x + p))) + 1] = rgb.G;
                                    buffer[((y * stride) + (4 * (x + p))) + 2] = rgb.R;
                                }
                                if (baseSpace.Type == PDFColorSpaceType.DeviceGray)
                                {
                                    int entryOffset = index;
                                    buffer[(y * stride) + (4 * (x + p))] = lookup[entryOffset];
                                    buffer[((y * stride) + (4 * (x + p))) + 1] = lookup[entryOffset];
                                    buffer[((y * stride) + (4 * (x + p))) + 2] = lookup[entryOffset];
                                }
                            }
                            buffer[((y * stride) + (4 * (x + p))) + 3] = 0xff;
                        }
                    }
                }
            }
            // Four 2-bit indexes per byte, high bits first. 0b11100100 gives 3, 2, 1, 0.
            if (bits == 2)
            {
                int rowLength = data.Length / height;
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x += 4)
                    {
                        byte packed = data[(y * rowLength) + (x / 4)];
                        for (int count = Math.Min(width - x, 4), p = 0; p < count; p++)
                        {
                            int index = (packed >> (6 - (p * 2))) & 3;
                            if (index <= hival)
                            {
                                if (baseSpace.Type == PDFColorSpaceType.DeviceRGB)
                                {
                                    int entryOffset = index * 3;
                                    buffer[(y * stride) + (4 * (x + p))] = lookup[entryOffset + 2];
                                    buffer[((y * stride) + (4 * (x + p))) + 1] = lookup[entryOffset + 1];
                                    buffer[((y * stride) + (4 * (x + p))) + 2] = lookup[entryOffset];
                                }
                                if (baseSpace.Type == PDFColorSpaceType.DeviceCMYK)
                                {
                                    int entryOffset = index * 4;
                                    byte cyan = lookup[entryOffset];
                                    byte magenta = lookup[entryOffset + 1];
                                    byte yellow = lookup[2 + entryOffset];
                                    byte black = lookup[3 + entryOffset];
                                    var cmyk = new PDFCmykColor(cyan / 255f, magenta / 255f, yellow / 255f, black / 255f);
                                    var rgb = cmyk.pdf4net_symbol04();
                                    buffer[(y * stride) + (4 * (x + p))] = rgb.B;
                                    buffer[((y * stride) + (4 * (x + p))) + 1] = rgb.G;
                                    buffer[((y * stride) + (4 * (x + p))) + 2] = rgb.R;
                                }
                                if (baseSpace.Type == PDFColorSpaceType.DeviceGray)
                                {
                                    int entryOffset = index;
                                    buffer[(y * stride) + (4 * (x + p))] = lookup[entryOffset];
                                    buffer[((y * stride) + (4 * (x + p))) + 1] = lookup[entryOffset];
                                    buffer[((y * stride) + (4 * (x + p))) + 2] = lookup[entryOffset];
                                }
                            }
                            buffer[((y * stride) + (4 * (x + p))) + 3] = 0xff;
                        }
                    }
                }
            }
            // Eight 1-bit indexes per byte, most significant bit first. The lookup offsets are
            // therefore 0 or one entry size.
            if (bits == 1)
            {
                int rowLength = data.Length / height;
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x += 8)
                    {
                        byte packed = data[(y * rowLength) + (x / 8)];
                        for (int count = Math.Min(width - x, 8), p = 0; p < count; p++)
                        {
                            int index = (packed >> (7 - p)) & 1;
                            if (index <= hival)
                            {
                                if (baseSpace.Type == PDFColorSpaceType.DeviceRGB)
                                {
                                    int entryOffset = index * 3;
                                    buffer[(y * stride) + (4 * (x + p))] = lookup[entryOffset + 2];
                                    buffer[((y * stride) + (4 * (x + p))) + 1] = lookup[entryOffset + 1];
                                    buffer[((y * stride) + (4 * (x + p))) + 2] = lookup[entryOffset];
                                }
                                if (baseSpace.Type == PDFColorSpaceType.DeviceCMYK)
                                {
                                    int entryOffset = index * 4;
                                    byte cyan = lookup[entryOffset];
                                    byte magenta = lookup[entryOffset + 1];
                                    byte yellow = lookup[2 + entryOffset];
                                    byte black = lookup[3 + entryOffset];
                                    var cmyk = new PDFCmykColor(cyan / 255f, magenta / 255f, yellow / 255f, black / 255f);
                                    var rgb = cmyk.pdf4net_symbol04();
                                    buffer[(y * stride) + (4 * (x + p))] = rgb.B;
                                    buffer[((y * stride) + (4 * (x + p))) + 1] = rgb.G;
                                    buffer[((y * stride) + (4 * (x + p))) + 2] = rgb.R;
                                }
                                if (baseSpace.Type == PDFColorSpaceType.DeviceGray)
                                {
                                    int entryOffset = index;
                                    buffer[(y * stride) + (4 * (x + p))] = lookup[entryOffset];
                                    buffer[((y * stride) + (4 * (x + p))) + 1] = lookup[entryOffset];
                                    buffer[((y * stride) + (4 * (x + p))) + 2] = lookup[entryOffset];
                                }
                            }
                            buffer[((y * stride) + (4 * (x + p))) + 3] = 0xff;
                        }
                    }
                }
            }
            return buffer;
        }

        /// <summary>
        /// Same layout and short-data handling as RgbToBgra, but each 3-byte sample goes through
        /// the CalRGB space's pdf4net_symbol03, which returns the R, G and B bytes stored here.
        /// </summary>
        private byte[] CalRgbToBgra(byte[] data, int width, int height, int bits, PDFCalRgbColorSpace calRgbSpace)
        {
            int stride = checked(width * 4);
            byte[] buffer = new byte[checked(stride * height)];
            int pixelSize = 3;
            int rowLength = width * pixelSize;
            if (bits == 8)
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        if (((y * rowLength) + (x * pixelSize)) + 2 >= data.Length)
                        {
                            break;
                        }
                        int srcOffset = (y * rowLength) + (x * pixelSize);
                        byte[] src = new byte[pixelSize];
                        Array.Copy(data, srcOffset, src, 0, src.Length);
                        var color = calRgbSpace.pdf4net_symbol03(src);
                        buffer[(y * stride) + (4 * x)] = color.B;
                        buffer[((y * stride) + (4 * x)) + 1] = color.G;
                        buffer[((y * stride) + (4 * x)) + 2] = color.R;
                        buffer[((y * stride) + (4 * x)) + 3] = 0xff;
                    }
                }
            }
            return buffer;
        }

        /// <summary>
        /// Each pixel has one byte per colorant, with rows width·count bytes long. The one src
        /// array is reused for every pixel and converted by the DeviceN space. Only 8-bit data is
        /// handled.
        /// </summary>
        private byte[] DeviceNToBgra(byte[] data, int width, int height, int bits, PDFDeviceNColorSpace deviceNSpace)
        {
            int stride = checked(width * 4);
            byte[] buffer = new byte[checked(stride * height)];
            int count = deviceNSpace.ColorantNames.Count;
            int rowLength = width * count;
            byte[] src = new byte[count];
            if (bits == 8)
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        Array.Copy(data, (y * rowLength) + (x * count), src, 0, src.Length);
                        var color = deviceNSpace.pdf4net_symbol03(src);
                        buffer[(y * stride) + (4 * x)] = color.B;
                        buffer[((y * stride) + (4 * x)) + 1] = color.G;
                        buffer[((y * stride) + (4 * x)) + 2] = color.R;
                        buffer[((y * stride) + (4 * x)) + 3] = 0xff;
                    }
                }
            }
            return buffer;
        }

        /// <summary>
        /// One byte per pixel goes through the Separation space. With invert set, each result
        /// channel is subtracted from 255, so B 200 becomes 55.
        /// </summary>
        private byte[] SeparationToBgra(byte[] data, int width, int height, int bits, PDFColorSpace separationSpace, bool invert)
        {
            int stride = checked(width * 4);
            byte[] buffer = new byte[checked(stride * height)];
            byte[] src = new byte[1];
            if (bits == 8)
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        src[0] = data[(y * width) + x];
                        var color = separationSpace.pdf4net_symbol03(src);
                        buffer[(y * stride) + (4 * x)] = invert ? ((byte)(0xff - color.B)) : color.B;
                        buffer[((y * stride) + (4 * x)) + 1] = invert ? ((byte)(0xff - color.G)) : color.G;
                        buffer[((y * stride) + (4 * x)) + 2] = invert ? ((byte)(0xff - color.R)) : color.R;
                        buffer[((y * stride) + (4 * x)) + 3] = 0xff;
                    }
                }
            }
            return buffer;
        }

        /// <summary>
        /// Each 24-bit channel becomes 210 minus its value, clamped at 0. 50 becomes 160, and 230
        /// becomes 0. Stride is used for row starts, so row padding is skipped.
        /// </summary>
        private void InvertBitmap(Bitmap bitmap)
        {
            var rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            var bitmapdata = bitmap.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            int stride = bitmapdata.Stride;
            int height = bitmap.Height;
            int width = bitmap.Width;
            byte[] buffer = new byte[stride * height];
            Marshal.Copy(bitmapdata.Scan0, buffer, 0, buffer.Length);
            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    int index = (i * stride) + (j * 3);
                    int difference = 210 - buffer[index];
                    int clamped = difference < 0 ? 0 : difference;
                    buffer[index] = (byte)clamped;
                    difference = 210 - buffer[index + 1];
                    clamped = difference < 0 ? 0 : difference;
                    buffer[index + 1] = (byte)clamped;
                    difference = (210 - buffer[index + 2]);
                    clamped = difference < 0 ? 0 : difference;
                    buffer[index + 2] = (byte)clamped;
                }
            }
            Marshal.Copy(buffer, 0, bitmapdata.Scan0, buffer.Length);
            bitmap.UnlockBits(bitmapdata);
        }

        private void ApplySoftMask(ref byte[] pixels, ref int width, ref int height, PDFCosObject softMask)
        {
            // Mask size and filter come from the mask's own dictionary. A /Decode starting with 1
            // makes the mask values count as inverted.
            int maskWidth = softMask.Dictionary.pdf4net_symbol01("/Width", 1);
            int maskHeight = softMask.Dictionary.pdf4net_symbol01("/Height", 1);
            string filter = softMask.Dictionary.pdf4net_symbol01("/Filter", "");
            bool inverted = false;
            PDFArray decode = softMask.Dictionary["/Decode"] as PDFArray;
            if (decode != null)
            {
                double[] decodeValues = decode.eic();
                inverted = decodeValues[0] == 1.0;
            }
            byte[] maskData = null;
            int maskStride = -1;
            // JBIG2 and CCITT masks are decoded by a nested instance into a bitmap, and its bytes
            // are copied with the bitmap's stride. That nested decode already read the same
            // /Decode array, so inverted is cleared to avoid flipping twice.
            if ((filter.IndexOf("JBIG2") != -1) || (filter.IndexOf("CCITT") != -1))
            {
                var decoder = new pdf4net_symbol06(softMask);
                Bitmap bitmap = decoder.pdf4net_symbol00();
                if (inverted)
                {
                    inverted = false;
                }
                var rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                var bitmapdata = bitmap.LockBits(rect, ImageLockMode.WriteOnly, bitmap.PixelFormat);
                maskStride = bitmapdata.Stride;
                maskData = new byte[bitmapdata.Stride * rect.Height];
                Marshal.Copy(bitmapdata.Scan0, maskData, 0, maskData.Length);
                bitmap.UnlockBits(bitmapdata);
                bitmap.Dispose();
            }
            else
            {
                // Other masks are decoded as bytes by pdf4net_symbol04.pdf4net_symbol00. A
                // /DecodeParms dictionary adds the predictor step, using the image's width and
                // height when it names no columns.
                maskData = pdf4net_symbol04.pdf4net_symbol00(softMask.Stream, filter);
                PDFDictionary dictionary = softMask.Dictionary.pdf4net_symbol01("/DecodeParms", (PDFDictionary)null);
                if (dictionary != null)
                {
                    int predictor = dictionary.pdf4net_symbol01("/Predictor", 1);
                    int columns = dictionary.pdf4net_symbol01("/Columns", width);
                    int colors = dictionary.pdf4net_symbol01("/Colors", 1);
                    int bitsPerComponent = dictionary.pdf4net_symbol01("/BitsPerComponent", 8);
                    maskData = pdf4net_symbol04.pdf4net_symbol00(maskData, predictor, bitsPerComponent, height, columns, colors);
                }
            }
            // 1-bit masks are expanded to one byte per pixel (0 or 255) by eqr. The stride is the
            // bitmap's, or -1 so that eqr computes packed rows itself.
            if (softMask.Dictionary.pdf4net_symbol01("/BitsPerComponent", 8) == 1)
            {
                maskData = eqr(maskData, maskWidth, maskHeight, maskStride);
            }
            // When the sizes differ, the image is rescaled to the mask's size, not the other way
            // round, and the ref width and height are updated so the caller builds its bitmap at
            // that size. A 100×100 image with a 200×200 /SMask comes out 200×200.
            if ((maskWidth != width) || (maskHeight != height))
            {
                pixels = pdf4net_symbol00(pixels, width, height, maskWidth, maskHeight);
                width = maskWidth;
                height = maskHeight;
            }
            // Each pixel's alpha takes the mask byte at the same position, or 255 minus it when
            // inverted. Mask bytes past the end leave the pixel fully opaque.
            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < (width * 4); j += 4)
                {
                    int maskIndex = (i * maskWidth) + (j / 4);
                    if (maskIndex < maskData.Length)
                    {
                        pixels[((i * width) * 4) + j + 3] = inverted ? ((byte)(255 - maskData[maskIndex])) : maskData[maskIndex];
                    }
                    else
                    {
                        pixels[((i * width) * 4) + j + 3] = 255;
                    }
                }
            }
        }

		private void ApplyStencilMask(byte[] pixels, int width, int height, PDFCosObject stencilMask)
		{
			// Only the first /Decode number is read. When it is 1, the alpha chosen per bit is
			// flipped.
			bool inverted = false;
			var decode = stencilMask.Dictionary["/Decode"] as PDFArray;
			if (decode != null)
			{
				var firstValue = decode.pdf4net_symbol01(0) as PDFNumber;
				inverted = 1 == firstValue.Value;
			}
			int maskWidth = stencilMask.Dictionary.pdf4net_symbol01("/Width", 1);
			int maskHeight = stencilMask.Dictionary.pdf4net_symbol01("/Height", 1);
			string filter = stencilMask.Dictionary.pdf4net_symbol01("/Filter", "");
			// JBIG-coded stencils are not applied, and the pixels keep their alpha.
			if (filter.IndexOf("JBIG") != -1)
			{
				return;
			}
			byte[] maskData = null;
			int maskStride = 0;
			// A CCITT stencil is decoded by a nested instance and read back as 1bpp indexed at the
			// mask's declared size. maskStride takes the GDI+ stride, which is padded to four
			// bytes.
			if (filter.IndexOf("CCITTFaxDecode") != -1)
			{
				var decoder = new pdf4net_symbol06(stencilMask);
				var bitmap = decoder.pdf4net_symbol00();
				var rect = new Rectangle(0, 0, maskWidth, maskHeight);
				var bitmapdata = bitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format1bppIndexed);
				maskStride = bitmapdata.Stride;
				maskData = new byte[bitmapdata.Stride * maskHeight];
				Marshal.Copy(bitmapdata.Scan0, maskData, 0, maskData.Length);
				bitmap.UnlockBits(bitmapdata);
				bitmap.Dispose();
			}
			else
			{
				maskData = pdf4net_symbol04.pdf4net_symbol00(stencilMask.Stream, filter);
				var dictionary = stencilMask.Dictionary.pdf4net_symbol01("/DecodeParms", (PDFDictionary)null);
				if (dictionary != null)
				{
					int predictor = dictionary.pdf4net_symbol01("/Predictor", 1);
					int columns = dictionary.pdf4net_symbol01("/Columns", width);
					int colors = dictionary.pdf4net_symbol01("/Colors", 1);
					int bitsPerComponent = dictionary.pdf4net_symbol01("/BitsPerComponent", 8);
					maskData = pdf4net_symbol04.pdf4net_symbol00(maskData, predictor, bitsPerComponent, height, columns, colors);
				}
				// For byte-decoded masks, the row stride comes from the data length. 500 bytes
				// over 100 rows gives 5 bytes per row.
				maskStride = maskData.Length / maskHeight;
			}
			// Nearest-neighbour sampling maps each image pixel onto the mask, rounding and
			// clamping to the last row and column. For a 100-wide image and 50-wide mask, scaleX
			// is 0.5 and j = 3 maps to column 2, which is bit offset 2 of byte 0.
			double scaleX = maskWidth / ((double)width);
			double scaleY = maskHeight / ((double)height);
			for (int i = 0; i < height; i++)
			{
				int maskRow = Math.Min((int)((i * scaleY) + 0.5), maskHeight - 1);
				for (int j = 0; j < width; j++)
				{
					int maskColumn = Math.Min((int)((j * scaleX) + 0.5), maskWidth - 1);
					int byteColumn = maskColumn / 8;
					int index = (maskRow * maskStride) + byteColumn;
					int packed = maskData[index];
					int bitOffset = maskColumn - (byteColumn * 8);
					var bit = ((packed >> (7 - bitOffset)) & 1);
					// A set mask bit gives alpha 0 and a clear bit gives 255. Pixel offsets assume
					// an unpadded four-byte-per-pixel buffer.
					var value = (byte)((bit == 1) ? 0 : 0xff);
					if (inverted)
					{
						value = (byte)(0xff - value);
					}
					pixels[(i * width) * 4 + 4 * j + 3] = value;
				}
			}
		}

		/// <summary>
		/// Both key colours are converted to RGB with pdf4net_symbol04. A pixel becomes fully
		/// transparent when its B, G and R each lie within the inclusive low/high bounds. With low
		/// (0,0,0) and high (10,10,10), a pixel B5 G9 R10 is cleared and R11 is kept.
		/// </summary>
		private void ApplyColorKeyMask(byte[] pixels, PDFColor low, PDFColor high)
		{
			var color = low.pdf4net_symbol04();
			var color2 = high.pdf4net_symbol04();
			byte red = color.R;
			byte green = color.G;
			byte blue = color.B;
			byte highBlue = color2.B;
			byte highGreen = color2.G;
			byte highRed = color2.R;
			for (int i = 0; i < pixels.Length; i += 4)
			{
				if (((((pixels[i] >= blue) && (pixels[i + 1] >= green)) && (pixels[i + 2] >= red)) &&
					 (pixels[i] <= highBlue)) && (pixels[i + 1] <= highGreen) && (pixels[i + 2] <= highRed))
				{
					pixels[i + 3] = 0;
				}
			}
		}

		/// <summary>
		/// The source is redrawn at its pixel size into a new 32bpp ARGB bitmap, which converts
		/// formats such as 24bpp JPEG output. The source is then disposed, so callers must use only
		/// the returned bitmap.
		/// </summary>
		private Bitmap ApplySoftMask(Bitmap source, PDFCosObject softMask)
		{
			var bitmap = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
			var graphics = System.Drawing.Graphics.FromImage(bitmap);
			graphics.DrawImage(source, 0, 0, source.Width, source.Height);
			graphics.Dispose();
			source.Dispose();
			var rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			var bitmapdata = bitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			byte[] buffer = new byte[bitmapdata.Stride * bitmap.Height];
			Marshal.Copy(bitmapdata.Scan0, buffer, 0, buffer.Length);
			int width = bitmap.Width;
			int height = bitmap.Height;
			this.ApplySoftMask(ref buffer, ref width, ref height, softMask);
			// If the soft mask resized the buffer, the locked bitmap is replaced by one of the new
			// size, so the copy below matches the buffer length.
			if ((height != bitmap.Height) || (width != bitmap.Width))
			{
				bitmap.UnlockBits(bitmapdata);
				bitmap.Dispose();
				bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
				rect = new Rectangle(0, 0, width, height);
				bitmapdata = bitmap.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			}
			Marshal.Copy(buffer, 0, bitmapdata.Scan0, buffer.Length);
			bitmap.UnlockBits(bitmapdata);
			return bitmap;
		}

		/// <summary>
		/// Same redraw-and-dispose pattern, with the stencil applied to the locked bytes. DrawImage
		/// with only a position draws at the source's physical size, which depends on its
		/// resolution.
		/// </summary>
		private Bitmap ApplyStencilMask(Bitmap source, PDFCosObject stencilMask)
		{
			var bitmap = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
			var graphics = System.Drawing.Graphics.FromImage(bitmap);
			graphics.DrawImage(source, 0, 0);
			graphics.Dispose();
			source.Dispose();
			var rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			var bitmapdata = bitmap.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			byte[] pixels = new byte[bitmapdata.Stride * bitmap.Height];
			Marshal.Copy(bitmapdata.Scan0, pixels, 0, pixels.Length);
			this.ApplyStencilMask(pixels, bitmap.Width, bitmap.Height, stencilMask);
			Marshal.Copy(pixels, 0, bitmapdata.Scan0, pixels.Length);
			bitmap.UnlockBits(bitmapdata);
			return bitmap;
		}

		/// <summary>
		/// Same redraw-and-dispose pattern for colour-key masking. Only alpha bytes change.
		/// </summary>
		private Bitmap ApplyColorKeyMask(Bitmap source, PDFColor low, PDFColor high)
		{
			var bitmap = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
			var graphics = System.Drawing.Graphics.FromImage(bitmap);
			graphics.DrawImage(source, 0, 0);
			graphics.Dispose();
			source.Dispose();
			var rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			var bitmapdata = bitmap.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			byte[] pixels = new byte[bitmapdata.Stride * bitmap.Height];
			Marshal.Copy(bitmapdata.Scan0, pixels, 0, pixels.Length);
			this.ApplyColorKeyMask(pixels, low, high);
			Marshal.Copy(pixels, 0, bitmapdata.Scan0, pixels.Length);
			bitmap.UnlockBits(bitmapdata);
			return bitmap;
		}

		/// <summary>
		/// Locks the bitmap in its own pixel format, converts the bytes for Separation or Lab
		/// spaces and copies them back. For other spaces the bytes are written back unchanged.
		/// </summary>
		private void ConvertColors(Bitmap bitmap, PDFColorSpace colorSpace)
		{
			int width = bitmap.Width;
			int height = bitmap.Height;
			var rect = new Rectangle(0, 0, width, height);
			var bitmapdata = bitmap.LockBits(rect, ImageLockMode.WriteOnly, bitmap.PixelFormat);
			byte[] buffer = new byte[bitmapdata.Stride * height];
			Marshal.Copy(bitmapdata.Scan0, buffer, 0, buffer.Length);
            var separationSpace = colorSpace as PDFSeparationColorSpace;
			if (separationSpace != null)
			{
				this.ConvertColors(buffer, bitmap.PixelFormat, width, height, bitmapdata.Stride, bitmap, separationSpace);
            }
            else
            {
                var labSpace = colorSpace as PDFLabColorSpace;
				if (labSpace != null)
				{
					this.ConvertColors(buffer, bitmap.PixelFormat, width, height, bitmapdata.Stride, bitmap, labSpace);
				}
			}
			Marshal.Copy(buffer, 0, bitmapdata.Scan0, buffer.Length);
			bitmap.UnlockBits(bitmapdata);
		}

		private void ConvertColors(byte[] pixels, PixelFormat format, int width, int height, int stride, Bitmap bitmap, PDFSeparationColorSpace separationSpace)
		{
			// For indexed bitmaps the palette is rewritten instead of the pixels. Every used entry
			// gets the colour computed from its gray level.
			if (format == PixelFormat.Format8bppIndexed)
			{
				var palette = bitmap.Palette;
				var colorArray = new Color[palette.Entries.Length];
				for (int i = 0; i < height; i++)
				{
					for (int j = 0; j < width; j++)
					{
						int index = i * stride + j;
						int entry = pixels[index];
						Color color = palette.Entries[entry];
						// The R+G+B sum over 765 gives the tint in 0..1. White (255,255,255) gives
						// 1.0, and black gives 0.
						double[] components = { (color.R + color.G + color.B) / 765f };
						var color2 = separationSpace.pdf4net_symbol02(components);
						color = Color.FromArgb(color2.R, color2.G, color2.B);
						colorArray[entry] = color;
					}
				}
				for (int k = 0; k < colorArray.Length; k++)
				{
					palette.Entries[k] = colorArray[k];
				}

				// Bitmap.Palette returns a copy, so the edited palette must be assigned back to
				// take effect.
				bitmap.Palette = palette;
			}
			if (format == PixelFormat.Format24bppRgb)
			{
				for (int m = 0; m < height; m++)
				{
					for (int n = 0; n < width; n++)
					{
						int index = m * stride + n * 3;
						// 24bpp pixels are converted in place by stride. The gray average of B, G
						// and R is the tint.
						double[] components = { (pixels[index] + pixels[index + 1] + pixels[index + 2]) / 765f };
						var color = separationSpace.pdf4net_symbol02(components);
						pixels[index] = (byte)color.B;
						pixels[index + 1] = (byte)color.G;
						pixels[index + 2] = (byte)color.R;
					}
				}
			}
		}

		private void ConvertColors(byte[] pixels, PixelFormat format, int width, int height, int stride, Bitmap bitmap, PDFLabColorSpace labSpace)
		{
			double lightnessScale = 0.39215686274509803; //  100 / 255
			// The a and b scales map a 0..255 channel onto the space's Range pairs. With Range
			// [-100 100], a byte of 255 gives 200/255·255 − 100 = 100, and 0 gives −100.
			double aScale = (labSpace.Range[1] - labSpace.Range[0]) / 255d;
			double bScale = (labSpace.Range[3] - labSpace.Range[2]) / 255d;
			if (format == PixelFormat.Format8bppIndexed)
			{
				var palette = bitmap.Palette;
				var colorArray = new Color[palette.Entries.Length];
				for (int i = 0; i < height; i++)
				{
					for (int j = 0; j < width; j++)
					{
						int index = i * stride + j;
						int entry = pixels[index];
						Color color = palette.Entries[entry];
						double[] lab = new double[3];
						// L comes from the palette colour's R, a from G and b from B.
						lab[0] = lightnessScale * color.R;
						lab[1] = (aScale * color.G) + labSpace.Range[0];
						lab[2] = (bScale * color.B) + labSpace.Range[2];
						var color2 = labSpace.pdf4net_symbol02(lab);
						color = Color.FromArgb(color2.R, color2.G, color2.B);
						colorArray[entry] = color;
					}
				}
				for (int k = 0; k < colorArray.Length; k++)
				{
					palette.Entries[k] = colorArray[k];
				}

				bitmap.Palette = palette;
			}
			if (format == PixelFormat.Format24bppRgb)
			{
				for (int m = 0; m < height; m++)
				{
					for (int n = 0; n < width; n++)
					{
						int index = m * stride + n * 3;
						var lab = new double[3];
						// In 24bpp memory the bytes run B,G,R, so index+2 (red) feeds L, index+1
						// feeds a and index feeds b.
						lab[0] = lightnessScale * pixels[index + 2];
						lab[1] = (aScale * pixels[index + 1]) + labSpace.Range[0];
						lab[2] = (bScale * pixels[index]) + labSpace.Range[2];
						var color = labSpace.pdf4net_symbol02(lab);
						pixels[index] = (byte)color.B;
						pixels[index + 1] = (byte)color.G;
						pixels[index + 2] = (byte)color.R;
					}
				}
			}
		}

		/// <summary>
		/// Sets every non-zero alpha of a 32bpp ARGB bitmap to the given value. With alpha 128, 255
		/// becomes 128 while fully transparent pixels stay 0. Other pixel formats are left
		/// untouched.
		/// </summary>
		internal static void pdf4net_symbol00(Bitmap bitmap, byte alpha)
		{
			if (bitmap.PixelFormat == PixelFormat.Format32bppArgb)
			{
				var rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
				var bitmapdata = bitmap.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
				byte[] buffer = new byte[bitmapdata.Stride * bitmap.Height];
				Marshal.Copy(bitmapdata.Scan0, buffer, 0, buffer.Length);
				for (int i = 0; i < buffer.Length; i += 4)
				{
					if (buffer[i + 3] != 0)
					{
						buffer[i + 3] = alpha;
					}
				}
				Marshal.Copy(buffer, 0, bitmapdata.Scan0, buffer.Length);
				bitmap.UnlockBits(bitmapdata);
			}
		}

		/// <summary>
		/// Rescales an unpadded 32bpp buffer of width·height·4 bytes. The buffer is wrapped in a
		/// temporary bitmap, drawn stretched onto a newWidth×newHeight bitmap with GDI+, and read
		/// back as newWidth·4·newHeight bytes. Both temporary bitmaps are disposed.
		/// </summary>
		internal static byte[] pdf4net_symbol00(byte[] pixels, int width, int height, int newWidth, int newHeight)
		{
			var bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			var rect = new Rectangle(0, 0, width, height);
			var bitmapdata = bitmap.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			Marshal.Copy(pixels, 0, bitmapdata.Scan0, pixels.Length);
			bitmap.UnlockBits(bitmapdata);
			var bitmap2 = new Bitmap(newWidth, newHeight, PixelFormat.Format32bppArgb);
			var graphics = System.Drawing.Graphics.FromImage(bitmap2);
			graphics.DrawImage(bitmap, 0, 0, newWidth, newHeight);
			graphics.Dispose();
			bitmap.Dispose();
			rect = new Rectangle(0, 0, newWidth, newHeight);
			bitmapdata = bitmap2.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			pixels = new byte[bitmapdata.Stride * newHeight];
			Marshal.Copy(bitmapdata.Scan0, pixels, 0, pixels.Length);
			bitmap2.UnlockBits(bitmapdata);
			bitmap2.Dispose();
			return pixels;
		}

        /// <summary>
        /// Unpacks 1-bit rows into one byte per pixel, most significant bit first, with set bits as
        /// 255. A stride of -1 means packed rows of (width+7)/8 bytes, so width 10 reads 2 bytes
        /// per row. The output has no padding and holds width·height bytes.
        /// </summary>
        internal static byte[] eqr (byte[] data, int width, int height, int stride)
        {
            int rowBytes = (stride != -1) ? stride : ((width + 7) / 8);
            var buffer = new byte[checked(width * height)];
            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j += 8)
                {
                    // Each packed byte fills up to eight output bytes. The width checks keep the
                    // final partial byte of a row from writing into the next row.
                    byte packed = data[(i * rowBytes) + (j / 8)];
                    byte value0 = (byte) (((packed >> 7) & 1) * 0xff);
                    buffer[(i * width) + j] = value0;
                    if ((j + 1) < width)
                    {
                        byte value1 = (byte) (((packed >> 6) & 1) * 0xff);
                        buffer[((i * width) + j) + 1] = value1;
                    }
                    if ((j + 2) < width)
                    {
                        byte value2 = (byte) (((packed >> 5) & 1) * 0xff);
                        buffer[((i * width) + j) + 2] = value2;
                    }
                    if ((j + 3) < width)
                    {
                        byte value3 = (byte) (((packed >> 4) & 1) * 0xff);
                        buffer[((i * width) + j) + 3] = value3;
                    }
                    if ((j + 4) < width)
                    {
                        byte value4 = (byte) (((packed >> 3) & 1) * 0xff);
                        buffer[((i * width) + j) + 4] = value4;
                    }
                    if ((j + 5) < width)
                    {
                        byte value5 = (byte) (((packed >> 2) & 1) * 0xff);
                        buffer[((i * width) + j) + 5] = value5;
                    }
                    if ((j + 6) < width)
                    {
                        byte value6 = (byte) (((packed >> 1) & 1) * 0xff);
                        buffer[((i * width) + j) + 6] = value6;
                    }
                    if ((j + 7) < width)
                    {
                        byte value7 = (byte)((packed & 1) * 0xff);
                        buffer[((i * width) + j) + 7] = value7;
                    }
                }
            }
            return buffer;
        }

	}
}
