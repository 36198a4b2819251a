/*
 * Turns one PDF image XObject into a System.Drawing bitmap. The main decode method reads the image
 * dictionary (size, bit depth, color space, /Decode, /Mask, /SMask, /DecodeParms) and runs the
 * stream bytes through the filter list in order. It then either hands the bytes to a format
 * decoder (JBIG2, JPEG 2000, DCT, CCITT fax) or, after the generic filters, builds the bitmap
 * itself. Plain 1-bit gray data becomes a 1-bit indexed bitmap; anything else becomes a 32-bit
 * ARGB buffer from a color-space converter. Soft and stencil masks are decoded by a nested
 * instance of this same class and written into the alpha channel. A memory stream kept in a field
 * backs bitmaps built from streams and is closed by Dispose.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

// Decoding image XObject streams

namespace pdfrender4net_symbol041
{
	/// <summary>
	/// Decodes image XObject streams into bitmaps.
	/// </summary>
	internal class pdfrender4net_symbol04 : IDisposable
	{
		/// <summary>
		/// Set to false by the constructor and to true by the first Dispose call, so the stream is
		/// closed at most once.
		/// </summary>
		private bool disposed;

		/// <summary>
		/// Using this stream we prevents us from "A generic error occurred in GDI+." issue.
		/// </summary>
		private MemoryStream imageStream;
		/// <summary>
		/// The image stream being decoded. Its dictionary supplies every parameter and its bytes
		/// the raw data; it is assigned once here and never replaced.
		/// </summary>
		private global::pdfrender4net_symbol02.pdfrender4net_symbol021 xObjectImage;


		#region Constructors
		/// <summary>
		/// Only stores the stream; no decoding work is done until the decode method runs. Decoding
		/// a soft or stencil mask creates one more instance per mask.
		/// </summary>
		public pdfrender4net_symbol04(global::pdfrender4net_symbol02.pdfrender4net_symbol021 xObjectImage)
		{
			this.xObjectImage = xObjectImage;
			
			this.disposed = false;
		}
		#endregion

		#region Methods

		#region Dispose
		/// <summary>
		/// Closes the memory stream that the DCT or CCITT path left in the field. A DCT bitmap
		/// loaded through Image.FromStream reads from that stream, and GDI+ needs it open for the
		/// image's lifetime, so dispose this object only after such a bitmap is no longer used.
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
				// Repeat calls find the flag set and do nothing.
				this.disposed = true;
			}
		}
		#endregion

		#region Decode image stream
		/// <summary>
		/// Decodes the whole image and returns the bitmap, or null when no path produced pixels,
		/// for example a failed JPX decode or a color space no converter handles. isImageMask
		/// reports the /ImageMask flag. forMask is set when this instance decodes another image's
		/// mask, and it also makes palette entry 1 transparent in the JBIG2 and CCITT paths.
		/// reserved is always -1.
		/// </summary>
		public Bitmap pdfrender4net_symbol00(out bool isImageMask, bool forMask, out int reserved)
		{
			reserved = -1;
			// When /BitsPerComponent is absent, image masks default to 1 bit per component and
			// other images to 8.
			isImageMask = this.xObjectImage.pdfrender4net_symbol06().pdfrender4net_symbol01("/ImageMask", false);
			int bitsPerComponent = this.xObjectImage.pdfrender4net_symbol06().pdfrender4net_symbol01("/BitsPerComponent", isImageMask ? 1 : 8);
			// Resolved once here and may be null when /ColorSpace is absent. Most later checks
			// compare its name string, while the JPX and DCT paths test its concrete type.
			GARSALIX.Components.PDFRender4NET.al colorSpace = GARSALIX.Components.PDFRender4NET.al.pdfrender4net_symbol03("", this.xObjectImage.pdfrender4net_symbol06().pdfrender4net_symbol01("/ColorSpace"));
			string filter = this.xObjectImage.pdfrender4net_symbol06().pdfrender4net_symbol01("/Filter", "");
			// The filter value is converted to bytes so the classifier can tell a single filter
			// name from an array of names.
			byte[] filterBytes = System.Text.Encoding.ASCII.GetBytes(filter);
			//obtain collection of all filters in this image
			global::pdfrender4net_symbol06.pdfrender4net_symbol05 filterType = global::pdfrender4net_symbol08.pdfrender4net_symbol061.cbp(filterBytes);
			ArrayList filters = null;
			// For an array such as [/ASCII85Decode /FlateDecode], every element becomes one list
			// entry, applied in array order. A single name becomes a one-entry list.
			if (filterType == global::pdfrender4net_symbol06.pdfrender4net_symbol05.Array)
			{
				//this is collection of filters
				filters = global::pdfrender4net_symbol08.pdfrender4net_symbol061.cbm(filterBytes);
			}
			else
			{
				//there is only one filter here
				filters = new ArrayList();
				filters.Add(System.Text.Encoding.ASCII.GetBytes(filter));
			}
			System.Drawing.Bitmap bitmap = null;
			// Width and height feed the CCITT decoder, the predictor defaults and every pixel
			// converter after the loop.
			int width = this.xObjectImage.pdfrender4net_symbol06().pdfrender4net_symbol01("/Width", 0);
			int height = this.xObjectImage.pdfrender4net_symbol06().pdfrender4net_symbol01("/Height", 0);

			bool invert;

			//Decode array
			global::pdfrender4net_symbol031.pdfrender4net_symbol021 decodeArray = this.xObjectImage.pdfrender4net_symbol06().pdfrender4net_symbol01("/Decode") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
			double[] decode;
			// Without a /Decode array, a default is chosen from the color space name: three [0 1]
			// pairs for RGB-like spaces, four for CMYK, and one for gray, separation, indexed and
			// DeviceN. Only the first two values are read later, by the invert test and the CCITT
			// black flip.
			if (decodeArray == null)
			{
				if (colorSpace != null)
				{
					if (colorSpace.pdfrender4net_symbol03() == "/DeviceRGB" || colorSpace.pdfrender4net_symbol03() == "/CalRGB" || colorSpace.pdfrender4net_symbol03() == "/ICCBased" || colorSpace.pdfrender4net_symbol03() == "/Lab")
					{
						decodeArray = new global::pdfrender4net_symbol031.pdfrender4net_symbol021(new double[] { 0, 1, 0, 1, 0, 1 });
					}
					if (colorSpace.pdfrender4net_symbol03() == "/DeviceCMYK")
					{
						decodeArray = new global::pdfrender4net_symbol031.pdfrender4net_symbol021(new double[] { 0, 1, 0, 1, 0, 1, 0, 1 });
					}
					if (colorSpace.pdfrender4net_symbol03() == "/DeviceGray" || colorSpace.pdfrender4net_symbol03() == "/CalGray")
					{
						decodeArray = new global::pdfrender4net_symbol031.pdfrender4net_symbol021(new double[] { 0, 1 });
					}
					if (colorSpace.pdfrender4net_symbol03() == "/Separation" || colorSpace.pdfrender4net_symbol03() == "/Indexed" || colorSpace.pdfrender4net_symbol03() == "/DeviceN")
					{
						decodeArray = new global::pdfrender4net_symbol031.pdfrender4net_symbol021(new double[] { 0, 1 });
					}
				}
				else
				{
					// With no resolved color space, a single [0 1] pair is assumed, matching the
					// gray handling used when /ColorSpace is absent.
					decodeArray = new global::pdfrender4net_symbol031.pdfrender4net_symbol021(new double[] { 0, 1 });
				}
			}
			decode = decodeArray.cae();
			// /Decode [1 0] gives 1 > 0, so invert becomes true and samples are flipped later; [0
			// 1] leaves invert false.
			invert = decode[0] > decode[1];

			GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol03 maskLow = null;
			GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol03 maskHigh = null;

			//Mask
			//Mask can be 3 different types of values in PDF file.
			global::pdfrender4net_symbol031.pdfrender4net_symbol021 maskArray = this.xObjectImage.pdfrender4net_symbol06().pdfrender4net_symbol01("/Mask") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
			// Color-key mask. Ranges are sample values normalized by the largest sample for the
			// bit depth, stored as interleaved min/max pairs per component, so even indices feed
			// low and odd indices feed high. With 8 bits maxValue is 255, so /Mask [0 10] on
			// DeviceGray gives low 0 and high 10/255 ≈ 0.039. If the length does not match the
			// color space, both stay null and no color key is applied.
			if (maskArray != null)
			{
				//Type #1
				double maxValue = (1 << bitsPerComponent) - 1;
				double[] maskRange = maskArray.cae();
				if (colorSpace.pdfrender4net_symbol03() == "/DeviceGray" && maskRange.Length == 2)
				{
					maskLow = new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol011(maskRange[0] / maxValue);
					maskHigh = new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol011(maskRange[1] / maxValue);
				}
				if (colorSpace.pdfrender4net_symbol03() == "/DeviceRGB" && maskRange.Length == 6)
				{
					maskLow = new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol002(maskRange[0] / maxValue, maskRange[2] / maxValue, maskRange[4] / maxValue);
					maskHigh = new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol002(maskRange[1] / maxValue, maskRange[3] / maxValue, maskRange[5] / maxValue);
				}
				if (colorSpace.pdfrender4net_symbol03() == "/DeviceCMYK" && maskRange.Length == 8)
				{
					maskLow = new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol04(maskRange[0] / maxValue, maskRange[2] / maxValue, maskRange[4] / maxValue, maskRange[6] / maxValue);
					maskHigh = new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol04(maskRange[1] / maxValue, maskRange[3] / maxValue, maskRange[5] / maxValue, maskRange[7] / maxValue);
				}
				if (colorSpace.pdfrender4net_symbol03() == "/Indexed" && maskRange.Length == 2)
				{
					// Indexed color keys keep raw palette indices and pass the resolved table,
					// cast to pdfrender4net_symbol041.
					maskLow = new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol031((int)maskRange[0], colorSpace as GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol041);
					maskHigh = new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol031((int)maskRange[1], colorSpace as GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol041);
				}
			}
			//Type #2
			global::pdfrender4net_symbol02.pdfrender4net_symbol021 softMask = this.xObjectImage.pdfrender4net_symbol06().pdfrender4net_symbol01("/SMask") as global::pdfrender4net_symbol02.pdfrender4net_symbol021;
			//Type #3
			global::pdfrender4net_symbol02.pdfrender4net_symbol021 stencilMask = this.xObjectImage.pdfrender4net_symbol06().pdfrender4net_symbol01("/Mask") as global::pdfrender4net_symbol02.pdfrender4net_symbol021;

			//Decode params
			global::pdfrender4net_symbol031.pdfrender4net_symbol021 decodeParms = this.xObjectImage.pdfrender4net_symbol06().pdfrender4net_symbol01("/DecodeParms") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
			// Normalizes /DecodeParms into an array indexed like the filter list: a lone ag entry,
			// or the ag of a lone stream, is wrapped in a one-element array. Example: /Filter
			// /FlateDecode with /DecodeParms << /Predictor 12 >> becomes an array of one entry,
			// found at filterIndex 0.
			if (decodeParms == null)
			{
				ag parmsDictionary = this.xObjectImage.pdfrender4net_symbol06().pdfrender4net_symbol01("/DecodeParms") as ag;
				if (parmsDictionary == null)
				{
					global::pdfrender4net_symbol02.pdfrender4net_symbol021 parmsStream = this.xObjectImage.pdfrender4net_symbol06().pdfrender4net_symbol01("/DecodeParms") as global::pdfrender4net_symbol02.pdfrender4net_symbol021;
					if (parmsStream != null)
					{
						parmsDictionary = parmsStream.pdfrender4net_symbol06();
					}
				}
				if (parmsDictionary != null)
				{
					decodeParms = new global::pdfrender4net_symbol031.pdfrender4net_symbol021();
					decodeParms.pdfrender4net_symbol01((global::pdfrender4net_symbol00.pdfrender4net_symbol051)parmsDictionary);
				}
			}

			// The raw stream bytes. Each generic filter below replaces data with its own output,
			// so the filters must run in list order.
			byte[] data = this.xObjectImage.pdfrender4net_symbol06();
			// The JPX, DCT and CCITT branches end the loop with break because their output is a
			// finished image or decoded pixels. Generic filters fall through to the next entry.
			// JBIG2 has no break, so later entries are still compared after its bitmap is made.
			for (int filterIndex = 0; filterIndex < filters.Count; filterIndex++)
			{
				// Each entry is turned back into text so it can be compared with both full and
				// abbreviated filter names.
				filter = System.Text.Encoding.ASCII.GetString((byte[])filters[filterIndex]);
				if (filter == "/JBIG2Decode")
				{
					//this is a JBIG2 stream
					byte[] globals = null;
					// JBIG2 globals come from /JBIG2Globals in the parameters at the same index as
					// this filter. The globals stream is first run through its own /Filter chain.
					// Without parameters, globals stays null.
					if (decodeParms != null && decodeParms.pdfrender4net_symbol01() > filterIndex)
					{
						ag parms = decodeParms.pdfrender4net_symbol01(filterIndex) as ag;
						if (parms == null)
						{
							global::pdfrender4net_symbol02.pdfrender4net_symbol021 parmsStream = decodeParms.pdfrender4net_symbol01(filterIndex) as global::pdfrender4net_symbol02.pdfrender4net_symbol021;
							if (parmsStream != null)
							{
								parms = parmsStream.pdfrender4net_symbol06();
							}
						}

						if (parms != null)
						{
							global::pdfrender4net_symbol02.pdfrender4net_symbol021 globalsStream = parms.pdfrender4net_symbol01("/JBIG2Globals") as global::pdfrender4net_symbol02.pdfrender4net_symbol021;
							if (globalsStream != null)
							{
								if (globalsStream.pdfrender4net_symbol06() != null && globalsStream.pdfrender4net_symbol06().Length > 0)
								{
									string globalsFilter = globalsStream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Filter", "");
									globals = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(globalsStream.pdfrender4net_symbol06(), globalsFilter);
								}
							}
						}
					}
					global::pdfrender4net_symbol09.pdfrender4net_symbol061 jbig2Decoder = new global::pdfrender4net_symbol09.pdfrender4net_symbol061();
					jbig2Decoder.pdfrender4net_symbol00(globals, data);

					// The inversion flag is passed to the JBIG2 decoder here. For an image mask,
					// palette entry 0 gets alpha 0 so those pixels are transparent; when decoding
					// another image's mask, entry 1 is made transparent too.
					bitmap = jbig2Decoder.ceu(invert);
					ColorPalette palette = bitmap.Palette;
					if (isImageMask)
					{
						palette.Entries[0] = Color.FromArgb(0, palette.Entries[0]);
						if (forMask)
						{
							palette.Entries[1] = Color.FromArgb(0, palette.Entries[1]);
						}
					}
					// Bitmap.Palette returns a copy, so the edited palette takes effect only once
					// it is assigned back.
					bitmap.Palette = palette;
					invert = false; //Image has been created and decoded using this mode
				}
				if (filter == "/JPXDecode")
				{
					//this is a JPEG 2000 stream
					bool isCmyk = false;
					GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol05 deviceColorSpace = colorSpace as GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol05;
					if (deviceColorSpace != null && deviceColorSpace.pdfrender4net_symbol03() == "/DeviceCMYK")
					{
						isCmyk = true;
					}
					GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol021 iccColorSpace = colorSpace as GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol021;
					if (iccColorSpace != null && iccColorSpace.pdfrender4net_symbol01() == 4)
					{
						isCmyk = true;
					}
					global::pdfrender4net_symbol08.pdfrender4net_symbol031 jpxDecoder = new global::pdfrender4net_symbol08.pdfrender4net_symbol031();
					bitmap = jpxDecoder.pdfrender4net_symbol00(data, isCmyk);
					// Masks are applied in order: the color key first, then the soft mask, or the
					// stencil mask only when there is no soft mask. A null result clears data so
					// nothing is built after the loop.
					if (bitmap != null)
					{
						if (maskLow != null && maskHigh != null)
						{
							bitmap = ApplyColorKeyMask(bitmap, maskLow, maskHigh);
						}
						if (softMask != null)
						{
							bitmap = ApplySoftMask(bitmap, softMask);
						}
						else if (stencilMask != null)
						{
							bitmap = ApplyStencilMask(bitmap, stencilMask);
						}
					}
					else
					{
						data = null;
					}
					break;
				}
				if (filter == "/DCTDecode" || filter == "/DCT")
				{
					//this is a DCT stream
					//we need to create Image from stream
					bool isCmyk = false;
					GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol05 deviceColorSpace = colorSpace as GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol05;
					if (deviceColorSpace != null && deviceColorSpace.pdfrender4net_symbol03() == "/DeviceCMYK")
					{
						isCmyk = true;
					}
					GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol021 iccColorSpace = colorSpace as GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol021;
					if (iccColorSpace != null && iccColorSpace.pdfrender4net_symbol01() == 4)
					{
						isCmyk = true;
					}
					GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol06 deviceNColorSpace = colorSpace as GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol06;
					if (deviceNColorSpace != null)
					{
						//Special case to treat CMYK JPEG properly
						if (deviceNColorSpace.pdfrender4net_symbol00() == "/DeviceCMYK")
						{
							isCmyk = true;
						}
						if (deviceNColorSpace.pdfrender4net_symbol00() == "/ICCBased")
						{
							iccColorSpace = deviceNColorSpace.pdfrender4net_symbol03() as GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol021;
							if (iccColorSpace.pdfrender4net_symbol01() == 4)
							{
								isCmyk = true;
							}
						}
					}
					// Non-CMYK JPEGs are loaded by GDI+ from a memory stream held in the field,
					// because GDI+ keeps reading that stream for the image's lifetime. Masks
					// follow the same order as in the JPX path, and ApplyColorSpace then remaps
					// pixels for the two color space types it handles.
					if (!isCmyk && data != null)
					{
						this.imageStream = new MemoryStream(data);
						bitmap = (Image.FromStream((Stream)this.imageStream, true) as Bitmap);
						if (maskLow != null && maskHigh != null)
						{
							bitmap = ApplyColorKeyMask(bitmap, maskLow, maskHigh);
						}
						if (softMask != null)
						{
							bitmap = ApplySoftMask(bitmap, softMask);
						}
						else if (stencilMask != null)
						{
							bitmap = ApplyStencilMask(bitmap, stencilMask);
						}
						ApplyColorSpace(bitmap, colorSpace);
					}
					// A CMYK JPEG leaves bitmap null: data is rebuilt as component-interleaved
					// bytes read one sample at a time, and after the break the fallback below
					// turns data into ARGB through DecodeToArgb.
					if (isCmyk)
					{
						//if this is CMYK image we will use our own JPEG decoder
						global::pdfrender4net_symbol04.pdfrender4net_symbol021 jpegDecoder = new global::pdfrender4net_symbol04.pdfrender4net_symbol021(data, -1);
						jpegDecoder.chp();
						// Four components take 4 bytes per pixel in C, M, Y, K order. Invert
						// subtracts each value from 255, so cyan 200 becomes 55.
						if (jpegDecoder.pdfrender4net_symbol02() == 4) //this is CMYK image
						{
							data = new byte[4 * jpegDecoder.pdfrender4net_symbol00() * jpegDecoder.pdfrender4net_symbol01()];
							for (int i = 0; i < jpegDecoder.pdfrender4net_symbol00() * jpegDecoder.pdfrender4net_symbol01(); i++)
							{
								double cyan = jpegDecoder.pdfrender4net_symbol03();
								double magenta = jpegDecoder.pdfrender4net_symbol03();
								double yellow = jpegDecoder.pdfrender4net_symbol03();
								double black = jpegDecoder.pdfrender4net_symbol03();
								data[4 * i] = invert ? (byte)(255 - cyan) : (byte)cyan;
								data[4 * i + 1] = invert ? (byte)(255 - magenta) : (byte)magenta;
								data[4 * i + 2] = invert ? (byte)(255 - yellow) : (byte)yellow;
								data[4 * i + 3] = invert ? (byte)(255 - black) : (byte)black;
							}
						}
						// Three components still take 4 bytes per pixel with the fourth byte 0
						// (255 when inverted), giving the 4-byte layout the CMYK converter reads.
						if (jpegDecoder.pdfrender4net_symbol02() == 3) //this is RGB image
						{
							data = new byte[4 * jpegDecoder.pdfrender4net_symbol00() * jpegDecoder.pdfrender4net_symbol01()];
							for (int i = 0; i < jpegDecoder.pdfrender4net_symbol00() * jpegDecoder.pdfrender4net_symbol01(); i++)
							{
								double first = jpegDecoder.pdfrender4net_symbol03();
								double second = jpegDecoder.pdfrender4net_symbol03();
								double third = jpegDecoder.pdfrender4net_symbol03();
								double fourth = 0;
								data[4 * i] = invert ? (byte)(255 - first) : (byte)first;
								data[4 * i + 1] = invert ? (byte)(255 - second) : (byte)second;
								data[4 * i + 2] = invert ? (byte)(255 - third) : (byte)third;
								data[4 * i + 3] = invert ? (byte)(255 - fourth) : (byte)fourth;
							}
						}
						// One component takes one byte per pixel, the layout the 8-bit gray
						// converter reads.
						if (jpegDecoder.pdfrender4net_symbol02() == 1) //this is grayscale image
						{
							data = new byte[jpegDecoder.pdfrender4net_symbol00() * jpegDecoder.pdfrender4net_symbol01()];
							for (int i = 0; i < jpegDecoder.pdfrender4net_symbol00() * jpegDecoder.pdfrender4net_symbol01(); i++)
							{
								double gray = jpegDecoder.pdfrender4net_symbol03();
								data[i] = invert ? (byte)(255 - gray) : (byte)gray;
							}
						}
					}
					break;
				}
				// The CCITT decoder is configured from the image size and the parameters at this
				// filter's index; all settings are made before the data and output calls.
				if (filter == "/CCITTFaxDecode" || filter == "/CCF")
				{
					//this is a CCITT stream
					global::pdfrender4net_symbol08.pdfrender4net_symbol001 faxDecoder = new global::pdfrender4net_symbol08.pdfrender4net_symbol001();
					faxDecoder.pdfrender4net_symbol00(width);
					faxDecoder.pdfrender4net_symbol01(height);
					if (decodeParms != null && decodeParms.pdfrender4net_symbol01() > filterIndex)
					{
						ag parms = decodeParms.pdfrender4net_symbol01(filterIndex) as ag;
						if (parms == null)
						{
							parms = (decodeParms.pdfrender4net_symbol01(filterIndex) as global::pdfrender4net_symbol02.pdfrender4net_symbol021).pdfrender4net_symbol06();
						}
						faxDecoder.pdfrender4net_symbol00(parms.pdfrender4net_symbol01("/BlackIs1", false));
						// A /Decode array whose first value is 1 flips the BlackIs1 setting, so
						// the decoder performs the inversion itself; invert is cleared after
						// decoding for the same reason.
						if ((decodeArray.pdfrender4net_symbol01(0) as global::pdfrender4net_symbol09.ai).pdfrender4net_symbol01() == 1)
						{
							faxDecoder.pdfrender4net_symbol00(!faxDecoder.pdfrender4net_symbol00());
						}
						faxDecoder.pdfrender4net_symbol01(parms.pdfrender4net_symbol01("/EncodedByteAlign", false));
						faxDecoder.pdfrender4net_symbol02(parms.pdfrender4net_symbol01("/EndOfLine", false));
						faxDecoder.pdfrender4net_symbol03(parms.pdfrender4net_symbol01("/EndOfBlock", true));
						// /K selects the coding scheme as the PDF format defines it: negative for
						// Group 4, zero for one-dimensional Group 3, positive for mixed Group 3.
						// The default is 0.
						int k = parms.pdfrender4net_symbol01("/K", 0);
						if (k < 0)
						{
							faxDecoder.pdfrender4net_symbol00(global::pdfrender4net_symbol03.pdfrender4net_symbol061.CCITTG4);
						}
						if (k == 0)
						{
							faxDecoder.pdfrender4net_symbol00(global::pdfrender4net_symbol03.pdfrender4net_symbol061.CCITTG31);
						}
						if (k > 0)
						{
							faxDecoder.pdfrender4net_symbol00(global::pdfrender4net_symbol03.pdfrender4net_symbol061.CCITTG32);
						}
						// /Columns overrides the width only when present and different; for
						// example, /Width 1700 with /Columns 1728 decodes 1728-pixel rows.
						int columns = parms.pdfrender4net_symbol01("/Columns", -1);
						if (columns != width && columns != -1)
						{
							faxDecoder.pdfrender4net_symbol00(columns);
						}
					}
					faxDecoder.pdfrender4net_symbol00(data);
					// The fax decoder is given a fresh memory stream, held in the field in place
					// of any earlier one, and returns the bitmap.
					this.imageStream = new MemoryStream();
					bitmap = faxDecoder.pdfrender4net_symbol00(this.imageStream);
					ColorPalette palette = bitmap.Palette;
					//check if ImageMask
					if (this.xObjectImage.pdfrender4net_symbol06().pdfrender4net_symbol01("/ColorSpace") != null)
					{
						GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol041 indexedColorSpace = GARSALIX.Components.PDFRender4NET.al.pdfrender4net_symbol03("", this.xObjectImage.pdfrender4net_symbol06().pdfrender4net_symbol01("/ColorSpace")) as GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol041;
						if (indexedColorSpace != null)
						{
							Color[] colors = indexedColorSpace.ceh();
							for (int i = 0; i < palette.Entries.Length; i++)
							{
								palette.Entries[i] = colors[i];
							}
						}
					}
					if (isImageMask)
					{
						palette.Entries[0] = Color.FromArgb(0, palette.Entries[0]);
						if (forMask)
						{
							palette.Entries[1] = Color.FromArgb(0, palette.Entries[1]);
						}
					}
					bitmap.Palette = palette;
					invert = false; //Image has been created and decoded using this mode
					break;
				}
				// Generic filters (run-length, ASCIIHex, ASCII85, Flate, LZW) each transform data
				// and let the loop continue. A chain such as [/ASCII85Decode /FlateDecode] first
				// turns text into bytes, then inflates them.
				if (filter == "/RunLengthDecode" || filter == "/RL")
				{
					data = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol01(data);
				}
				if (filter == "/ASCIIHexDecode" || filter == "/AHx")
				{
					data = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol02(data);
				}
				if (filter == "/ASCII85Decode" || filter == "/A85")
				{
					data = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(data);
				}
				if (filter == "/FlateDecode" || filter == "/Fl")
				{
					data = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol03(data);
					// Flate output goes through the predictor step when this filter has
					// parameters, unless the entry is a pdfrender4net_symbol06. Defaults are
					// predictor 1, columns equal to the image width, 1 color and 8 bits.
					if (decodeParms != null && decodeParms.pdfrender4net_symbol01() > filterIndex && !(decodeParms.pdfrender4net_symbol01(filterIndex) is pdfrender4net_symbol06))
					{
						ag parms = decodeParms.pdfrender4net_symbol01(filterIndex) as ag;
						if (parms == null)
						{
							parms = (decodeParms.pdfrender4net_symbol01(filterIndex) as global::pdfrender4net_symbol02.pdfrender4net_symbol021).pdfrender4net_symbol06();
						}

						int predictor = parms.pdfrender4net_symbol01("/Predictor", 1);
						int columns = parms.pdfrender4net_symbol01("/Columns", width);
						int colors = parms.pdfrender4net_symbol01("/Colors", 1);
						int parmsBitsPerComponent = parms.pdfrender4net_symbol01("/BitsPerComponent", 8);

						data = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(data, predictor, parmsBitsPerComponent, height, columns, colors);

						// After a predictor pass with 4-bit parameters, later code reads the data
						// as 8 bits per component, so bitsPerComponent is raised to 8 for the
						// converters.
						if (parmsBitsPerComponent == 4)
						{
							bitsPerComponent = 8;
						}
					}
				}
				// LZW output takes the same predictor step as Flate, with the same defaults.
				if (filter == "/LZWDecode" || filter == "/LZW")
				{
					data = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol04(data);
					if (decodeParms != null && decodeParms.pdfrender4net_symbol01() > filterIndex)
					{
						ag parms = decodeParms.pdfrender4net_symbol01(filterIndex) as ag;
						if (parms == null)
						{
							parms = (decodeParms.pdfrender4net_symbol01(filterIndex) as global::pdfrender4net_symbol02.pdfrender4net_symbol021).pdfrender4net_symbol06();
						}

						int predictor = parms.pdfrender4net_symbol01("/Predictor", 1);
						int columns = parms.pdfrender4net_symbol01("/Columns", width);
						int colors = parms.pdfrender4net_symbol01("/Colors", 1);
						int parmsBitsPerComponent = parms.pdfrender4net_symbol01("/BitsPerComponent", 8);
						data = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(data, predictor, parmsBitsPerComponent, height, columns, colors);
					}
				}
			}
			// Plain 1-bit gray data without a soft mask goes straight into a 1-bit indexed bitmap
			// instead of an ARGB buffer. A stencil mask is not applied on this path.
			if (bitmap == null && data != null && bitsPerComponent == 1 && (colorSpace == null || colorSpace.pdfrender4net_symbol03() == "/DeviceGray") && softMask == null)
			{
				//pad stride to 32-bits
				int rowBytes = (width + 7) / 8; // bytes to hold 1-bit data
				int alignedStride = ((rowBytes + 3) / 4) * 4; // 32-bit aligned stride
				// GDI+ starts the rows of a 1bpp bitmap on 4-byte boundaries, while PDF rows are
				// packed to whole bytes. Example: width 10 gives rowBytes 2 and alignedStride 4,
				// so each row's 2 bytes are copied to offset row*4, leaving 2 zero bytes of
				// padding per row.
				if (alignedStride != rowBytes / 4)
				{
					byte[] padded = new byte[alignedStride * height];
					for (int row = 0; row < height; row++)
					{
						Array.Copy(data, row * rowBytes, padded, row * alignedStride, rowBytes);
					}
					data = padded;
				}

				bitmap = new Bitmap(width, height, PixelFormat.Format1bppIndexed);
				BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
				// When padding ran, data is alignedStride times height bytes, the size of the
				// locked buffer.
				System.Runtime.InteropServices.Marshal.Copy(data, 0, bitmapData.Scan0, data.Length);
				bitmap.UnlockBits(bitmapData);
				//apply Decode array
				ColorPalette palette = bitmap.Palette;
				// With invert false, bit 0 paints black and bit 1 white; /Decode [1 0] swaps the
				// palette entries instead of touching the bits.
				if (!invert)
				{
					palette.Entries[0] = Color.Black;
					palette.Entries[1] = Color.White;
				}
				else
				{
					palette.Entries[0] = Color.White;
					palette.Entries[1] = Color.Black;
				}
				bitmap.Palette = palette;
				// Clearing data keeps the next block from building a second bitmap.
				data = null;
			}
			if (bitmap == null && data != null)
			{
				//we will attempt to draw bitmap on our own
				if (invert && bitsPerComponent == 1) //don't invert twice
				{
					for (int i = 0; i < data.Length; i++)
					{
						data[i] = (byte)~data[i];
					}
					invert = false;
				}
				// The converters return tightly packed B,G,R,A bytes, width*4 per row. This
				// matches the Format32bppArgb stride, so the whole buffer can be copied into the
				// locked bitmap in one call. The masks may change width and height through ref,
				// and the bitmap takes the updated sizes.
				byte[] pixels = DecodeToArgb(data, width, height, bitsPerComponent, invert);
				data = null;
				if (softMask != null)
				{
					ApplySoftMask(ref pixels, ref width, ref height, softMask);
				}
				else if (stencilMask != null)
				{
					ApplyStencilMask(ref pixels, ref width, ref height, stencilMask);
				}
				if (pixels != null)
				{
					bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
					Rectangle rect = new Rectangle(0, 0, width, height);
					BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
					System.Runtime.InteropServices.Marshal.Copy(pixels, 0, bitmapData.Scan0, pixels.Length);
					bitmap.UnlockBits(bitmapData);
					int pixelsLength = pixels.Length;
					pixels = null;
					// When the pixel buffer exceeds 5 MiB (5,242,880 bytes; for example
					// 1200×1100×4 = 5,280,000), a full garbage collection is forced after the
					// buffer reference is dropped.
					if (pixelsLength > 1024 * 1024 * 5)
					{
						GC.Collect();
					}
				}
			}
			return bitmap;
		}
		#endregion

		#region Conversion to 32-bit ARGB
		/// <summary>
		/// Picks a converter from the raw /ColorSpace entry rather than the resolved colorSpace
		/// object. An ah entry is compared by its string value, and an absent entry counts as
		/// /DeviceGray. An array is chosen by its first element. Any other case leaves the result
		/// null, so the caller builds no bitmap.
		/// </summary>
		private byte[] DecodeToArgb(byte[] data, int width, int height, int bitsPerComponent, bool invert)
		{
			byte[] result = null;
			ah colorSpaceName = null;
			if (this.xObjectImage.pdfrender4net_symbol06().pdfrender4net_symbol01("/ColorSpace") == null)
			{
				colorSpaceName = new ah("/DeviceGray");
			}
			else
			{
				colorSpaceName = this.xObjectImage.pdfrender4net_symbol06().pdfrender4net_symbol01("/ColorSpace") as ah;
			}
			if (colorSpaceName != null)
			{
				string name = colorSpaceName.pdfrender4net_symbol01();
				if (name == "/DeviceRGB")
				{
					result = RgbToArgb(data, width, height, bitsPerComponent);
				}
				if (name == "/DeviceCMYK")
				{
					result = CmykToArgb(data, width, height, bitsPerComponent);
				}
				if (name == "/DeviceGray")
				{
					result = GrayToArgb(data, width, height, bitsPerComponent, invert);
				}
			}
			else
			{
				global::pdfrender4net_symbol031.pdfrender4net_symbol021 colorSpaceArray = this.xObjectImage.pdfrender4net_symbol06().pdfrender4net_symbol01("/ColorSpace") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
				if (colorSpaceArray != null && colorSpaceArray.pdfrender4net_symbol01() > 0)
				{
					ah familyName = colorSpaceArray.pdfrender4net_symbol01(0) as ah;
					if (familyName != null)
					{
						string family = familyName.pdfrender4net_symbol01();
						if (family == "/DeviceRGB")
						{
							result = RgbToArgb(data, width, height, bitsPerComponent);
						}
						if (family == "/DeviceCMYK")
						{
							result = CmykToArgb(data, width, height, bitsPerComponent);
						}
						if (family == "/DeviceGray")
						{
							result = GrayToArgb(data, width, height, bitsPerComponent, invert);
						}
						// For an indexed array, element 1 is the base space, element 2 is hival,
						// and element 3 is the table: either an aj whose bytes are used, or a
						// stream decoded through its own /Filter. A /Mask array on the image
						// supplies the index range that becomes transparent.
						if (family == "/Indexed" || family == "/I")
						{
							GARSALIX.Components.PDFRender4NET.al baseColorSpace = GARSALIX.Components.PDFRender4NET.al.pdfrender4net_symbol03("", colorSpaceArray.pdfrender4net_symbol01(1));
							int hival = (int)(colorSpaceArray.pdfrender4net_symbol01(2) as global::pdfrender4net_symbol09.ai).pdfrender4net_symbol01();
							byte[] lookup = null;
							global::pdfrender4net_symbol021.aj lookupString = colorSpaceArray.pdfrender4net_symbol01(3) as global::pdfrender4net_symbol021.aj;
							if (lookupString != null)
							{
								lookup = lookupString.pdfrender4net_symbol01();
							}
							else
							{
								global::pdfrender4net_symbol02.pdfrender4net_symbol021 lookupStream = colorSpaceArray.pdfrender4net_symbol01(3) as global::pdfrender4net_symbol02.pdfrender4net_symbol021;
								if (lookupStream != null)
								{
									string lookupFilter = lookupStream.pdfrender4net_symbol06().pdfrender4net_symbol01("/Filter", "");
									lookup = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(lookupStream.pdfrender4net_symbol06(), lookupFilter);
								}
							}
							if (lookup != null)
							{
								int[] maskRange = null;
								global::pdfrender4net_symbol031.pdfrender4net_symbol021 maskArray = this.xObjectImage.pdfrender4net_symbol06().pdfrender4net_symbol01("/Mask") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
								if (maskArray != null)
								{
									maskRange = maskArray.cad();
								}
								result = IndexedToArgb(data, width, height, bitsPerComponent, baseColorSpace, hival, lookup, maskRange);
							}
						}
						if (family == "/CalRGB")
						{
							GARSALIX.Components.PDFRender4NET.al calRgb = GARSALIX.Components.PDFRender4NET.al.pdfrender4net_symbol03("", (global::pdfrender4net_symbol00.pdfrender4net_symbol051)colorSpaceArray);
							result = CalRgbToArgb(data, width, height, bitsPerComponent, calRgb as GARSALIX.Components.PDFRender4NET.am);
						}
						if (family == "/DeviceN")
						{
							GARSALIX.Components.PDFRender4NET.al deviceN = GARSALIX.Components.PDFRender4NET.al.pdfrender4net_symbol03("", (global::pdfrender4net_symbol00.pdfrender4net_symbol051)colorSpaceArray);
							result = DeviceNToArgb(data, width, height, bitsPerComponent, deviceN as GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol06);
						}
						if (family == "/Separation")
						{
							GARSALIX.Components.PDFRender4NET.al separation = GARSALIX.Components.PDFRender4NET.al.pdfrender4net_symbol03("", (global::pdfrender4net_symbol00.pdfrender4net_symbol051)colorSpaceArray);
							result = SeparationToArgb(data, width, height, bitsPerComponent, separation, invert);
						}
						// ICC-based data is converted by its alternate space or its component
						// count, with no profile transform. Each branch overwrites result, so when
						// both tests match different spaces (say /Alternate /DeviceRGB with /N 1),
						// the gray branch, checked last, wins.
						if (family == "/ICCBased")
						{
							global::pdfrender4net_symbol02.pdfrender4net_symbol021 profile = colorSpaceArray.pdfrender4net_symbol01(1) as global::pdfrender4net_symbol02.pdfrender4net_symbol021;
							if (profile != null)
							{
								string alternate = profile.pdfrender4net_symbol06().pdfrender4net_symbol01("/Alternate", "");
								int components = profile.pdfrender4net_symbol06().pdfrender4net_symbol01("/N", 0);
								if (alternate == "/DeviceRGB" || components == 3)
								{
									result = RgbToArgb(data, width, height, bitsPerComponent);
								}
								if (alternate == "/DeviceCMYK" || components == 4)
								{
									result = CmykToArgb(data, width, height, bitsPerComponent);
								}
								if (alternate == "/DeviceGray" || components == 1)
								{
									result = GrayToArgb(data, width, height, bitsPerComponent, invert);
								}
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Only 8-bit samples are converted; other depths return an all-zero buffer, that is
		/// transparent black. The output is B,G,R,A, the Format32bppArgb byte order in memory, so
		/// red source bytes 255,0,0 become 0,0,255,255.
		/// </summary>
		private byte[] RgbToArgb(byte[] data, int width, int height, int bitsPerComponent)
		{
			int stride = width * 4;
			byte[] result = new byte[stride * height];
			int components = 3;
			int sourceStride = width * components;
			if (bitsPerComponent == 8)
			{
				for (int y = 0; y < height; y++)
				{
					for (int x = 0; x < width; x++)
					{
						int source = y * sourceStride + x * components;
						// Short data ends the row at the first incomplete pixel and leaves the
						// rest transparent; later rows stop at once because their offsets are
						// larger.
						if (source + 2 >= data.Length)
						{
							break;
						}
						result[y * stride + 4 * x] = data[source + 2];
						result[y * stride + 4 * x + 1] = data[source + 1];
						result[y * stride + 4 * x + 2] = data[source];
						result[y * stride + 4 * x + 3] = 255;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Each 8-bit CMYK pixel is scaled to 0..1 and converted through a pdfrender4net_symbol04
		/// color. A truncated last pixel gets black 0. Alpha is always 255, and other depths give
		/// an all-zero buffer.
		/// </summary>
		private byte[] CmykToArgb(byte[] data, int width, int height, int bitsPerComponent)
		{
			int stride = width * 4;
			byte[] result = new byte[stride * height];
			int components = 4;
			int sourceStride = width * components;
			if (bitsPerComponent == 8)
			{
				for (int y = 0; y < height; y++)
				{
					for (int x = 0; x < width; x++)
					{
						int source = y * sourceStride + x * components;
						byte cyan = data[source];
						byte magenta = data[source + 1];
						byte yellow = data[source + 2];
						byte black = source + 3 < data.Length ? data[source + 3] : (byte)0;
						GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol04 cmyk = new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol04((double)(cyan / 255f), (double)(magenta / 255f), (double)(yellow / 255f), (double)(black / 255f));
						Color color = ((GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol03)cmyk).pdfrender4net_symbol00();
						result[y * stride + 4 * x] = color.B;
						result[y * stride + 4 * x + 1] = color.G;
						result[y * stride + 4 * x + 2] = color.R;
						result[y * stride + 4 * x + 3] = 255;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Handles 8-bit and 1-bit gray, applying the invert flag to each value; other depths give
		/// an all-zero buffer.
		/// </summary>
		private byte[] GrayToArgb(byte[] data, int width, int height, int bitsPerComponent, bool invert)
		{
			int stride = width * 4;
			byte[] result = new byte[stride * height];
			if (bitsPerComponent == 8)
			{
				for (int y = 0; y < height; y++)
				{
					for (int x = 0; x < width; x++)
					{
						// Pixels past the end of data stay transparent.
						if (y * width + x < data.Length)
						{
							byte value = data[y * width + x];
							if (invert)
							{
								value = (byte)(255 - value);
							}
							result[y * stride + 4 * x] = value;
							result[y * stride + 4 * x + 1] = value;
							result[y * stride + 4 * x + 2] = value;
							result[y * stride + 4 * x + 3] = 255;
						}
					}
				}
			}
			if (bitsPerComponent == 1)
			{
				// Rows are whole bytes, so width 10 gives rowBytes 2. Bits are read most
				// significant first and bit 1 means 255, so byte 0xC0 gives two white pixels, then
				// six black ones.
				int rowBytes = width / 8;
				if (rowBytes * 8 != width)
				{
					rowBytes++;
				}
				for (int y = 0; y < height; y++)
				{
					for (int x = 0; x < width; x += 8)
					{
						byte packed = 0;
						if (y * rowBytes + x / 8 < data.Length)
						{
							packed = data[y * rowBytes + x / 8];
						}
						for (int bit = 0; bit < 8 && x + bit < width; bit++)
						{
							byte value = (byte)((packed >> (7 - bit) & 1) * 255);
							if (invert)
							{
								value = (byte)(255 - value);
							}
							int offset = y * stride + 4 * (x + bit);
							result[offset] = value;
							result[offset + 1] = value;
							result[offset + 2] = value;
							result[offset + 3] = 255;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Maps palette indices to ARGB through the lookup table, which holds hival+1 entries of
		/// the base space's component count. Indices above hival keep color bytes 0. maskRange
		/// gives [min, max] transparent indices; without it both bounds are -1 and no index
		/// matches. Handles 8, 4, 2 and 1 bits per index.
		/// </summary>
		private byte[] IndexedToArgb(byte[] data, int width, int height, int bitsPerComponent, GARSALIX.Components.PDFRender4NET.al baseColorSpace, int hival, byte[] lookup, int[] maskRange)
		{
			int maskMin = -1;
			int maskMax = -1;
			if (maskRange != null)
			{
				maskMin = maskRange[0];
				maskMax = maskRange[1];
			}
			int stride = width * 4;
			byte[] result = new byte[stride * height];
			string baseName = baseColorSpace.pdfrender4net_symbol03();
			if (bitsPerComponent == 8)
			{
				for (int y = 0; y < height; y++)
				{
					for (int x = 0; x < width; x++)
					{
						int index = data[y * width + x];
						int offset = y * stride + 4 * x;
						if (index <= hival)
						{
							if (baseName == "/DeviceRGB")
							{
								// RGB entries are 3 bytes, so index 2 reads lookup[6..8] and
								// stores them reversed as B,G,R.
								int entry = index * 3;
								result[offset] = lookup[entry + 2];
								result[offset + 1] = lookup[entry + 1];
								result[offset + 2] = lookup[entry];
							}
							if (baseName == "/DeviceCMYK")
							{
								int entry = index * 4;
								GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol04 cmyk = new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol04((double)(lookup[entry] / 255f), (double)(lookup[entry + 1] / 255f), (double)(lookup[entry + 2] / 255f), (double)(lookup[entry + 3] / 255f));
								Color color = ((GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol03)cmyk).pdfrender4net_symbol00();
								result[offset] = color.B;
								result[offset + 1] = color.G;
								result[offset + 2] = color.R;
							}
							if (baseName == "/DeviceGray")
							{
								result[offset] = lookup[index];
								result[offset + 1] = lookup[index];
								result[offset + 2] = lookup[index];
							}
							if (baseName == "/DeviceN")
							{
								GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol06 deviceN = baseColorSpace as GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol06;
								// The entry size is the DeviceN component count, so with 3 inks
								// index 5 reads lookup[15..17].
								int entry = index * deviceN.pdfrender4net_symbol03();
								byte[] components = new byte[deviceN.pdfrender4net_symbol03()];
								Array.Copy(lookup, entry, components, 0, deviceN.pdfrender4net_symbol03());
								Color color = deviceN.pdfrender4net_symbol01(components).pdfrender4net_symbol00();
								result[offset] = color.B;
								result[offset + 1] = color.G;
								result[offset + 2] = color.R;
							}
							if (baseName == "/ICCBased")
							{
								GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol021 iccBased = baseColorSpace as GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol021;
								int entry = index * iccBased.pdfrender4net_symbol01();
								byte[] components = new byte[iccBased.pdfrender4net_symbol01()];
								Array.Copy(lookup, entry, components, 0, iccBased.pdfrender4net_symbol01());
								Color color = iccBased.pdfrender4net_symbol01(components).pdfrender4net_symbol00();
								result[offset] = color.B;
								result[offset + 1] = color.G;
								result[offset + 2] = color.R;
							}
							if (baseName == "/CalRGB")
							{
								GARSALIX.Components.PDFRender4NET.am calRgb = baseColorSpace as GARSALIX.Components.PDFRender4NET.am;
								int entry = index * 3;
								byte[] components = new byte[3];
								Array.Copy(lookup, entry, components, 0, components.Length);
								Color color = calRgb.pdfrender4net_symbol01(components).pdfrender4net_symbol00();
								result[offset] = color.B;
								result[offset + 1] = color.G;
								result[offset + 2] = color.R;
							}
						}
						// Example: /Mask [0 0] makes every pixel with index 0 transparent, while
						// all others get alpha 255.
						if (index >= maskMin && index <= maskMax)
						{
							result[offset + 3] = 0;
						}
						else
						{
							result[offset + 3] = 255;
						}
					}
				}
			}
			// Two pixels per byte, high nibble first: byte 0x3A gives indices 3, then 10. The row
			// length is data.Length / height, so row padding in data is honored. Only RGB, CMYK
			// and gray bases are handled here, every pixel is opaque, and the mask range is not
			// consulted.
			if (bitsPerComponent == 4)
			{
				int rowBytes = data.Length / height;
				for (int y = 0; y < height; y++)
				{
					for (int x = 0; x < width; x += 2)
					{
						if (y * rowBytes + x / 2 < data.Length)
						{
							byte packed = data[y * rowBytes + x / 2];
							int count = Math.Min(width - x, 2);
							for (int n = 0; n < count; n++)
							{
								int index = packed >> (4 - n * 4) & 15;
								int offset = y * stride + 4 * (x + n);
								if (index <= hival)
								{
									if (baseColorSpace.pdfrender4net_symbol00() == "/DeviceRGB")
									{
										int entry = index * 3;
										result[offset] = lookup[entry + 2];
										result[offset + 1] = lookup[entry + 1];
										result[offset + 2] = lookup[entry];
									}
									if (baseColorSpace.pdfrender4net_symbol00() == "/DeviceCMYK")
									{
										int entry = index * 4;
										GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol04 cmyk = new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol04((double)(lookup[entry] / 255f), (double)(lookup[entry + 1] / 255f), (double)(lookup[entry + 2] / 255f), (double)(lookup[entry + 3] / 255f));
										Color color = ((GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol03)cmyk).pdfrender4net_symbol00();
										result[offset] = color.B;
										result[offset + 1] = color.G;
										result[offset + 2] = color.R;
									}
									if (baseColorSpace.pdfrender4net_symbol00() == "/DeviceGray")
									{
										result[offset] = lookup[index];
										result[offset + 1] = lookup[index];
										result[offset + 2] = lookup[index];
									}
								}
								result[offset + 3] = 255;
							}
						}
					}
				}
			}
			// Four pixels per byte, most significant pair first, so byte 0xE4 gives 3, 2, 1, 0.
			// The mask range applies as in the 8-bit case.
			if (bitsPerComponent == 2)
			{
				int rowBytes = data.Length / height;
				for (int y = 0; y < height; y++)
				{
					for (int x = 0; x < width; x += 4)
					{
						byte packed = data[y * rowBytes + x / 4];
						int count = Math.Min(width - x, 4);
						for (int n = 0; n < count; n++)
						{
							int index = packed >> (6 - n * 2) & 3;
							int offset = y * stride + 4 * (x + n);
							if (index <= hival)
							{
								if (baseColorSpace.pdfrender4net_symbol00() == "/DeviceRGB")
								{
									int entry = index * 3;
									result[offset] = lookup[entry + 2];
									result[offset + 1] = lookup[entry + 1];
									result[offset + 2] = lookup[entry];
								}
								if (baseColorSpace.pdfrender4net_symbol00() == "/DeviceCMYK")
								{
									int entry = index * 4;
									GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol04 cmyk = new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol04((double)(lookup[entry] / 255f), (double)(lookup[entry + 1] / 255f), (double)(lookup[entry + 2] / 255f), (double)(lookup[entry + 3] / 255f));
									Color color = ((GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol03)cmyk).pdfrender4net_symbol00();
									result[offset] = color.B;
									result[offset + 1] = color.G;
									result[offset + 2] = color.R;
								}
								if (baseColorSpace.pdfrender4net_symbol00() == "/DeviceGray")
								{
									result[offset] = lookup[index];
									result[offset + 1] = lookup[index];
									result[offset + 2] = lookup[index];
								}
							}
							if (index >= maskMin && index <= maskMax)
							{
								result[offset + 3] = 0;
							}
							else
							{
								result[offset + 3] = 255;
							}
						}
					}
				}
			}
			// Before the 1-bit loop, CMYK, Separation, 1- or 3-component ICC and CalRGB tables are
			// rewritten as 3-byte RGB entries and the base is treated as RGB, so the RGB branch
			// serves them per pixel. Example: hival 1 with an 8-byte CMYK table becomes 6 RGB
			// bytes.
			if (bitsPerComponent == 1)
			{
				if (baseName != "/DeviceRGB")
				{
					bool converted = false;
					byte[] rgbLookup = new byte[3 * (hival + 1)];
					if (baseName == "/DeviceCMYK")
					{
						for (int i = 0; i <= hival; i++)
						{
							GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol04 cmyk = new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol04((double)(lookup[4 * i] / 255f), (double)(lookup[4 * i + 1] / 255f), (double)(lookup[4 * i + 2] / 255f), (double)(lookup[4 * i + 3] / 255f));
							Color color = ((GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol03)cmyk).pdfrender4net_symbol00();
							rgbLookup[3 * i] = color.R;
							rgbLookup[3 * i + 1] = color.G;
							rgbLookup[3 * i + 2] = color.B;
						}
						converted = true;
					}
					if (baseName == "/Separation")
					{
						for (int i = 0; i < hival + 1; i++)
						{
							Color color = baseColorSpace.pdfrender4net_symbol02(new double[] { lookup[i] }).pdfrender4net_symbol00();
							rgbLookup[3 * i] = color.R;
							rgbLookup[3 * i + 1] = color.G;
							rgbLookup[3 * i + 2] = color.B;
						}
						converted = true;
					}
					if (baseName == "/ICCBased")
					{
						GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol021 iccBased = baseColorSpace as GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol021;
						if (iccBased.pdfrender4net_symbol01() == 3)
						{
							rgbLookup = lookup;
							converted = true;
						}
						if (iccBased.pdfrender4net_symbol01() == 1)
						{
							for (int i = 0; i <= hival; i++)
							{
								byte gray = lookup[i];
								rgbLookup[3 * i] = gray;
								rgbLookup[3 * i + 1] = gray;
								rgbLookup[3 * i + 2] = gray;
							}
							converted = true;
						}
					}
					if (baseName == "/CalRGB")
					{
						rgbLookup = lookup;
						converted = true;
					}
					if (converted)
					{
						lookup = rgbLookup;
						baseName = "/DeviceRGB";
					}
				}
				// The row length is data.Length / height, capped at the whole bytes per row: width
				// 10, height 4 and 12 bytes give 3, capped to 2.
				int rowBytes = data.Length / height;
				if (rowBytes > (width + 7) / 8)
				{
					rowBytes = (width + 7) / 8;
				}
				for (int y = 0; y < height; y++)
				{
					for (int x = 0; x < width; x += 8)
					{
						byte packed = data[y * rowBytes + x / 8];
						int count = Math.Min(width - x, 8);
						for (int bit = 0; bit < count; bit++)
						{
							int index = packed >> (7 - bit) & 1;
							int offset = y * stride + 4 * (x + bit);
							if (index <= hival)
							{
								if (baseName == "/DeviceRGB")
								{
									int entry = index * 3;
									result[offset] = lookup[entry + 2];
									result[offset + 1] = lookup[entry + 1];
									result[offset + 2] = lookup[entry];
								}
								if (baseName == "/DeviceCMYK")
								{
									int entry = index * 4;
									GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol04 cmyk = new GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol04((double)(lookup[entry] / 255f), (double)(lookup[entry + 1] / 255f), (double)(lookup[entry + 2] / 255f), (double)(lookup[entry + 3] / 255f));
									Color color = ((GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol03)cmyk).pdfrender4net_symbol00();
									result[offset] = color.B;
									result[offset + 1] = color.G;
									result[offset + 2] = color.R;
								}
								if (baseName == "/DeviceGray")
								{
									result[offset] = lookup[index];
									result[offset + 1] = lookup[index];
									result[offset + 2] = lookup[index];
								}
							}
							result[offset + 3] = 255;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// CalRGB 8-bit: each 3-byte sample goes through the color space's conversion, and a row
		/// stops when data runs short, as in RgbToArgb. Other depths give an all-zero buffer.
		/// </summary>
		private byte[] CalRgbToArgb(byte[] data, int width, int height, int bitsPerComponent, GARSALIX.Components.PDFRender4NET.am calRgb)
		{
			int stride = width * 4;
			byte[] result = new byte[stride * height];
			int components = 3;
			int sourceStride = width * components;
			if (bitsPerComponent == 8)
			{
				for (int y = 0; y < height; y++)
				{
					for (int x = 0; x < width; x++)
					{
						if (y * sourceStride + x * components + 2 >= data.Length)
						{
							break;
						}
						int source = y * sourceStride + x * components;
						byte[] values = new byte[components];
						Array.Copy(data, source, values, 0, values.Length);
						Color color = calRgb.pdfrender4net_symbol01(values).pdfrender4net_symbol00();
						result[y * stride + 4 * x] = color.B;
						result[y * stride + 4 * x + 1] = color.G;
						result[y * stride + 4 * x + 2] = color.R;
						result[y * stride + 4 * x + 3] = 255;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// The component count comes from the DeviceN space, so a 3-ink space reads 3 bytes per
		/// pixel. The values buffer is reused for every pixel.
		/// </summary>
		private byte[] DeviceNToArgb(byte[] data, int width, int height, int bitsPerComponent, GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol06 deviceN)
		{
			int stride = width * 4;
			byte[] result = new byte[stride * height];
			int components = deviceN.pdfrender4net_symbol03();
			int sourceStride = width * components;
			byte[] values = new byte[components];
			if (bitsPerComponent == 8)
			{
				for (int y = 0; y < height; y++)
				{
					for (int x = 0; x < width; x++)
					{
						Array.Copy(data, y * sourceStride + x * components, values, 0, values.Length);
						Color color = deviceN.pdfrender4net_symbol01(values).pdfrender4net_symbol00();
						result[y * stride + 4 * x] = color.B;
						result[y * stride + 4 * x + 1] = color.G;
						result[y * stride + 4 * x + 2] = color.R;
						result[y * stride + 4 * x + 3] = 255;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Each 8-bit tint goes through the separation's conversion. When invert is set, the
		/// resulting color is flipped rather than the tint, so R 200 becomes 55.
		/// </summary>
		private byte[] SeparationToArgb(byte[] data, int width, int height, int bitsPerComponent, GARSALIX.Components.PDFRender4NET.al separation, bool invert)
		{
			int stride = width * 4;
			byte[] result = new byte[stride * height];
			byte[] tint = new byte[1];
			if (bitsPerComponent == 8)
			{
				for (int y = 0; y < height; y++)
				{
					for (int x = 0; x < width; x++)
					{
						tint[0] = data[y * width + x];
						Color color = separation.pdfrender4net_symbol01(tint).pdfrender4net_symbol00();
						result[y * stride + 4 * x] = invert ? (byte)(255 - color.B) : color.B;
						result[y * stride + 4 * x + 1] = invert ? (byte)(255 - color.G) : color.G;
						result[y * stride + 4 * x + 2] = invert ? (byte)(255 - color.R) : color.R;
						result[y * stride + 4 * x + 3] = 255;
					}
				}
			}
			return result;
		}
		#endregion

		#region Masks applied to pixel buffers
		/// <summary>
		/// Writes a soft mask into the alpha bytes of an ARGB buffer. JBIG2 or CCITT masks are
		/// decoded to a bitmap by a nested instance; others go through the mask's own filter chain
		/// and predictor. If the mask and image sizes differ, the image is resampled to the mask's
		/// size and width and height are updated through ref, so callers must read them back.
		/// </summary>
		private void ApplySoftMask(ref byte[] pixels, ref int width, ref int height, global::pdfrender4net_symbol02.pdfrender4net_symbol021 softMask)
		{
			int maskWidth = softMask.pdfrender4net_symbol06().pdfrender4net_symbol01("/Width", 1);
			int maskHeight = softMask.pdfrender4net_symbol06().pdfrender4net_symbol01("/Height", 1);
			string filter = softMask.pdfrender4net_symbol06().pdfrender4net_symbol01("/Filter", "");
			bool invert = false;
			global::pdfrender4net_symbol031.pdfrender4net_symbol021 decodeArray = softMask.pdfrender4net_symbol06().pdfrender4net_symbol01("/Decode") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
			if (decodeArray != null)
			{
				double[] decode = decodeArray.cae();
				// A mask /Decode of [1 0] flips alpha, so sample 40 gives alpha 215.
				invert = decode[0] > decode[1];
			}
			byte[] maskData = null;
			int maskStride = -1;
			if (filter.IndexOf("JBIG2") != -1 || filter.IndexOf("CCITT") != -1)
			{
				bool isImageMask = false;
				int reserved = -1;
				pdfrender4net_symbol04 maskDecoder = new pdfrender4net_symbol04(softMask);
				Bitmap maskBitmap = maskDecoder.pdfrender4net_symbol00(out isImageMask, true, out reserved);
				// The nested decode already handled the mask's /Decode array, so invert is
				// cleared. Its GDI+ stride is kept so cid can step over the 4-byte aligned rows.
				invert = false;
				Rectangle rect = new Rectangle(0, 0, maskBitmap.Width, maskBitmap.Height);
				BitmapData maskBitmapData = maskBitmap.LockBits(rect, ImageLockMode.WriteOnly, maskBitmap.PixelFormat);
				maskStride = maskBitmapData.Stride;
				maskData = new byte[maskBitmapData.Stride * rect.Height];
				System.Runtime.InteropServices.Marshal.Copy(maskBitmapData.Scan0, maskData, 0, maskData.Length);
				maskBitmap.UnlockBits(maskBitmapData);
				maskBitmap.Dispose();
			}
			else
			{
				// The mask stream runs through its whole /Filter chain via the shared helper. A
				// predictor follows when /DecodeParms is an ag, with columns defaulting to the
				// image width.
				maskData = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(softMask.pdfrender4net_symbol06(), filter);
				ag parms = softMask.pdfrender4net_symbol06().pdfrender4net_symbol01("/DecodeParms", (ag)null);
				if (parms != null)
				{
					int predictor = parms.pdfrender4net_symbol01("/Predictor", 1);
					int columns = parms.pdfrender4net_symbol01("/Columns", width);
					int colors = parms.pdfrender4net_symbol01("/Colors", 1);
					int bitsPerComponent = parms.pdfrender4net_symbol01("/BitsPerComponent", 8);
					maskData = global::pdfrender4net_symbol00.pdfrender4net_symbol031.pdfrender4net_symbol00(maskData, predictor, bitsPerComponent, maskHeight, columns, colors);
				}
			}
			// 1-bit masks expand to one byte per pixel, 0 or 255, so the loop below can use the
			// bytes directly as alpha.
			if (softMask.pdfrender4net_symbol06().pdfrender4net_symbol01("/BitsPerComponent", 8) == 1)
			{
				maskData = cid(maskData, maskWidth, maskHeight, maskStride);
			}
			if (maskWidth != width || maskHeight != height)
			{
				pixels = pdfrender4net_symbol00(pixels, width, height, maskWidth, maskHeight);
				width = maskWidth;
				height = maskHeight;
			}
			for (int row = 0; row < height; row++)
			{
				for (int col = 0; col < width; col++)
				{
					// Mask bytes are indexed by maskWidth, which equals width after any
					// resampling. Positions beyond the mask data get alpha 255.
					int maskIndex = row * maskWidth + col;
					int alphaIndex = (row * width + col) * 4 + 3;
					if (maskIndex < maskData.Length)
					{
						pixels[alphaIndex] = invert ? (byte)(255 - maskData[maskIndex]) : maskData[maskIndex];
					}
					else
					{
						pixels[alphaIndex] = 255;
					}
				}
			}
		}

		/// <summary>
		/// Stencil mask: decoded by a nested instance, then locked as 1bpp to read its bits. Bit 1
		/// gives alpha 0 and bit 0 gives 255; a /Decode starting with 1 reverses this. The image is
		/// resampled to the mask's size as in the soft-mask case.
		/// </summary>
		private void ApplyStencilMask(ref byte[] pixels, ref int width, ref int height, global::pdfrender4net_symbol02.pdfrender4net_symbol021 stencilMask)
		{
			bool invert = false;
			global::pdfrender4net_symbol031.pdfrender4net_symbol021 decodeArray = stencilMask.pdfrender4net_symbol06().pdfrender4net_symbol01("/Decode") as global::pdfrender4net_symbol031.pdfrender4net_symbol021;
			if (decodeArray != null)
			{
				global::pdfrender4net_symbol09.ai first = decodeArray.pdfrender4net_symbol01(0) as global::pdfrender4net_symbol09.ai;
				invert = first.pdfrender4net_symbol01() == 1d;
			}
			int maskWidth = stencilMask.pdfrender4net_symbol06().pdfrender4net_symbol01("/Width", 1);
			int maskHeight = stencilMask.pdfrender4net_symbol06().pdfrender4net_symbol01("/Height", 1);
			pdfrender4net_symbol04 maskDecoder = new pdfrender4net_symbol04(stencilMask);
			bool isImageMask = false;
			int reserved = -1;
			Bitmap maskBitmap = maskDecoder.pdfrender4net_symbol00(out isImageMask, true, out reserved);
			Rectangle rect = new Rectangle(0, 0, maskWidth, maskHeight);
			// The mask bitmap is locked as 1bpp whatever its own format, so rows are read as
			// packed bits with the GDI+ 4-byte aligned stride.
			BitmapData maskBitmapData = maskBitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format1bppIndexed);
			int maskStride = maskBitmapData.Stride;
			byte[] maskData = new byte[maskBitmapData.Stride * maskHeight];
			System.Runtime.InteropServices.Marshal.Copy(maskBitmapData.Scan0, maskData, 0, maskData.Length);
			maskBitmap.UnlockBits(maskBitmapData);
			maskBitmap.Dispose();
			if (maskWidth != width || maskHeight != height)
			{
				pixels = pdfrender4net_symbol00(pixels, width, height, maskWidth, maskHeight);
				width = maskWidth;
				height = maskHeight;
			}
			for (int row = 0; row < height; row++)
			{
				for (int col = 0; col < width; col++)
				{
					int byteIndex = col / 8;
					// Column col reads byte col/8, most significant bit first: col 10 reads byte 1
					// with a shift of 5.
					int packed = maskData[row * maskStride + byteIndex];
					int bit = packed >> (7 - (col - byteIndex * 8)) & 1;
					byte alpha = (byte)(bit == 1 ? 0 : 255);
					if (invert)
					{
						alpha = (byte)(255 - alpha);
					}
					pixels[row * width * 4 + 4 * col + 3] = alpha;
				}
			}
		}

		/// <summary>
		/// Works on B,G,R,A bytes. A pixel becomes transparent only when each of its B, G and R
		/// lies within the inclusive range of the two key colors. With low (0,0,0) and high
		/// (10,10,10), pixel (5,8,2) is cleared and (5,11,2) is kept.
		/// </summary>
		private void ApplyColorKeyMask(byte[] pixels, GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol03 low, GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol03 high)
		{
			Color lowColor = low.pdfrender4net_symbol00();
			Color highColor = high.pdfrender4net_symbol00();
			for (int i = 0; i < pixels.Length; i += 4)
			{
				if (pixels[i] >= lowColor.B && pixels[i + 1] >= lowColor.G && pixels[i + 2] >= lowColor.R && pixels[i] <= highColor.B && pixels[i + 1] <= highColor.G && pixels[i + 2] <= highColor.R)
				{
					pixels[i + 3] = 0;
				}
			}
		}

		/// <summary>
		/// Expands packed 1-bit rows into 0/255 bytes, one per pixel. stride -1 means tightly
		/// packed rows of (width+7)/8 bytes; otherwise the given stride is used, for example a GDI+
		/// stride of 4 for width 10.
		/// </summary>
		internal static byte[] cid(byte[] data, int width, int height, int stride)
		{
			int rowBytes = stride != -1 ? stride : (width + 7) / 8;
			byte[] result = new byte[width * height];
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x += 8)
				{
					byte packed = data[y * rowBytes + x / 8];
					for (int bit = 0; bit < 8 && x + bit < width; bit++)
					{
						result[y * width + x + bit] = (byte)((packed >> (7 - bit) & 1) * 255);
					}
				}
			}
			return result;
		}
		#endregion

		#region Masks applied to bitmaps (combines with SMask)
		/// <summary>
		/// Redraws the image into 32bpp ARGB, disposes the input (the caller's bitmap is unusable
		/// afterwards), applies the buffer soft mask, and writes the bytes back.
		/// </summary>
		private Bitmap ApplySoftMask(Bitmap image, global::pdfrender4net_symbol02.pdfrender4net_symbol021 softMask)
		{
			Bitmap c = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
			Graphics d = Graphics.FromImage(c);
			d.DrawImage(image, 0, 0, image.Width, image.Height);
			d.Dispose();
			image.Dispose();
			Rectangle e = new Rectangle(0, 0, c.Width, c.Height);
			BitmapData f = c.LockBits(e, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			byte[] g = new byte[f.Stride * c.Height];
			System.Runtime.InteropServices.Marshal.Copy(f.Scan0, g, 0, g.Length);
			int h = c.Width;
			int j = c.Height;
			this.ApplySoftMask(ref g, ref h, ref j, softMask);
			// When the buffer was resampled, the locked bitmap no longer fits, so it is unlocked,
			// disposed and replaced by one of the mask's size before the copy.
			if (j != c.Height || h != c.Width)
			{
				c.UnlockBits(f);
				c.Dispose();
				c = new Bitmap(h, j, PixelFormat.Format32bppArgb);
				e = new Rectangle(0, 0, h, j);
				f = c.LockBits(e, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			}
			System.Runtime.InteropServices.Marshal.Copy(g, 0, f.Scan0, g.Length);
			c.UnlockBits(f);
			return c;
		}
		/// <summary>
		/// Same flow as the soft-mask overload. The new bitmap takes the input's resolution, so
		/// DrawImage at a point draws pixel for pixel.
		/// </summary>
		private Bitmap ApplyStencilMask(Bitmap image, global::pdfrender4net_symbol02.pdfrender4net_symbol021 stencilMask)
		{
			Bitmap c = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
			c.SetResolution(image.HorizontalResolution, image.VerticalResolution);
			Graphics d = Graphics.FromImage(c);
			d.DrawImage(image, 0, 0);
			d.Dispose();
			image.Dispose();
			Rectangle e = new Rectangle(0, 0, c.Width, c.Height);
			BitmapData f = c.LockBits(e, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			byte[] g = new byte[f.Stride * c.Height];
			System.Runtime.InteropServices.Marshal.Copy(f.Scan0, g, 0, g.Length);
			int h = c.Width;
			int j = c.Height;
			this.ApplyStencilMask(ref g, ref h, ref j, stencilMask);
			if (j != c.Height || h != c.Width)
			{
				c.UnlockBits(f);
				c.Dispose();
				c = new Bitmap(h, j, PixelFormat.Format32bppArgb);
				e = new Rectangle(0, 0, h, j);
				f = c.LockBits(e, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			}
			System.Runtime.InteropServices.Marshal.Copy(g, 0, f.Scan0, g.Length);
			c.UnlockBits(f);
			return c;
		}

		/// <summary>
		/// Redraws into ARGB at the image's pixel size, disposes the input, and applies the color
		/// key to the bytes in place.
		/// </summary>
		private Bitmap ApplyColorKeyMask(Bitmap image, GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol03 low, GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol03 high)
		{
			Bitmap d = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
			image.SetResolution(d.HorizontalResolution, d.VerticalResolution);
			Graphics e = Graphics.FromImage(d);
			e.DrawImage(image, 0, 0, image.Width, image.Height);
			e.Dispose();
			image.Dispose();
			Rectangle f = new Rectangle(0, 0, d.Width, d.Height);
			BitmapData g = d.LockBits(f, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			byte[] h = new byte[g.Stride * d.Height];
			System.Runtime.InteropServices.Marshal.Copy(g.Scan0, h, 0, h.Length);
			this.ApplyColorKeyMask(h, low, high);
			System.Runtime.InteropServices.Marshal.Copy(h, 0, g.Scan0, h.Length);
			d.UnlockBits(g);
			return d;
		}
		#endregion

		#region Decode
		/// <summary>
		/// Reads out the pixel bytes, remaps them when the space is a pdfrender4net_symbol012 or
		/// pdfrender4net_symbol051, and writes them back; other spaces leave the bytes unchanged.
		/// Works in the image's own pixel format.
		/// </summary>
		private void ApplyColorSpace(Bitmap image, GARSALIX.Components.PDFRender4NET.al colorSpace)
		{
			//lock image
			int c = image.Width;
			int d = image.Height;
			Rectangle e = new Rectangle(0, 0, c, d);
			BitmapData f = image.LockBits(e, ImageLockMode.WriteOnly, image.PixelFormat);
			byte[] g = new byte[f.Stride * d];
			System.Runtime.InteropServices.Marshal.Copy(f.Scan0, g, 0, g.Length);
			GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol012 grayColorSpace = colorSpace as GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol012;
			if (grayColorSpace != null)
			{
				this.ApplyColorSpace(g, image.PixelFormat, c, d, f.Stride, image, grayColorSpace);
			}
			else
			{
				GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol051 labColorSpace = colorSpace as GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol051;
				if (labColorSpace != null)
				{
					this.ApplyColorSpace(g, image.PixelFormat, c, d, f.Stride, image, labColorSpace);
				}
			}
			System.Runtime.InteropServices.Marshal.Copy(g, 0, f.Scan0, g.Length);
			image.UnlockBits(f);
		}
		/// <summary>
		/// Maps each pixel's mean intensity (R+G+B)/765, in 0..1, through the space's conversion; a
		/// palette entry of (90,90,90) gives 270/765 ≈ 0.353. For 8bpp indexed images the palette
		/// is rebuilt for the indices that pixels use, and unused entries become default, all-zero
		/// colors. For 24bpp the B,G,R bytes are replaced in place.
		/// </summary>
		private void ApplyColorSpace(byte[] pixels, PixelFormat b, int c, int d, int e, Bitmap f, GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol012 g)
		{
			if (b == PixelFormat.Format8bppIndexed)
			{
				ColorPalette h = f.Palette;
				Color[] j = new Color[h.Entries.Length];
				for (int k = 0; k < d; k++)
				{
					for (int l = 0; l < c; l++)
					{
						int m = k * e + l;
						int n = pixels[m];
						Color o = h.Entries[n];
						o = g.pdfrender4net_symbol02(new double[] { (o.R + o.G + o.B) / 765f }).pdfrender4net_symbol00();
						j[n] = o;
					}
				}
				for (int q = 0; q < j.Length; q++)
				{
					h.Entries[q] = j[q];
				}
				f.Palette = h;
			}
			if (b == PixelFormat.Format24bppRgb)
			{
				for (int r = 0; r < d; r++)
				{
					for (int s = 0; s < c; s++)
					{
						int v = r * e + s * 3;
						Color w = g.pdfrender4net_symbol02(new double[] { (pixels[v] + pixels[v + 1] + pixels[v + 2]) / 765f }).pdfrender4net_symbol00();
						pixels[v] = w.B;
						pixels[v + 1] = w.G;
						pixels[v + 2] = w.R;
					}
				}
			}
		}
		/// <summary>
		/// h maps 0..255 onto 0..100 for the first component, while j and k map G and B into the
		/// ranges given by the space's first four values. With a range of [-100 100], j is 200/255,
		/// so G 0 gives -100 and G 255 gives 100. For 24bpp, R is read at offset+2.
		/// </summary>
		private void ApplyColorSpace(byte[] pixels, PixelFormat b, int c, int d, int e, Bitmap f, GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol051 g)
		{
			double h = (double)100 / 255;
			double j = (double)(g.pdfrender4net_symbol01()[1] - g.pdfrender4net_symbol01()[0]) / (double)255;
			double k = (double)(g.pdfrender4net_symbol01()[3] - g.pdfrender4net_symbol01()[2]) / (double)255;

			if (b == PixelFormat.Format8bppIndexed)
			{
				ColorPalette l = f.Palette;
				Color[] m = new Color[l.Entries.Length];
				for (int n = 0; n < d; n++)
				{
					for (int o = 0; o < c; o++)
					{
						int p = n * e + o;
						int q = pixels[p];
						Color r = l.Entries[q];
						r = g.pdfrender4net_symbol02(new double[] { h * r.R, j * r.G + g.pdfrender4net_symbol01()[0], k * r.B + g.pdfrender4net_symbol01()[2] }).pdfrender4net_symbol00();
						m[q] = r;
					}
				}
				for (int v = 0; v < m.Length; v++)
				{
					l.Entries[v] = m[v];
				}
				f.Palette = l;
			}
			if (b == PixelFormat.Format24bppRgb)
			{
				for (int w = 0; w < d; w++)
				{
					for (int x = 0; x < c; x++)
					{
						int y = w * e + x * 3;
						Color z = g.pdfrender4net_symbol02(new double[] { h * pixels[y + 2], j * pixels[y + 1] + g.pdfrender4net_symbol01()[0], k * pixels[y] + g.pdfrender4net_symbol01()[2] }).pdfrender4net_symbol00();
						pixels[y] = z.B;
						pixels[y + 1] = z.G;
						pixels[y + 2] = z.R;
					}
				}
			}
		}
		#endregion

		#region Opacity
		/// <summary>
		/// Applies opacity value to pixels alpha values
		/// </summary>
		/// <param name="image"></param>
		/// <param name="opacity"></param>
		internal static void pdfrender4net_symbol00(Bitmap image, byte opacity)
		{
			// Applies only to 32bpp ARGB. Fully transparent pixels keep alpha 0 and all others
			// take the given opacity, so 128 sets every visible pixel to half opacity whatever its
			// former alpha.
			if (image.PixelFormat == PixelFormat.Format32bppArgb)
			{
				Rectangle c = new Rectangle(0, 0, image.Width, image.Height);
				BitmapData d = image.LockBits(c, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
				byte[] e = new byte[d.Stride * image.Height];
				System.Runtime.InteropServices.Marshal.Copy(d.Scan0, e, 0, e.Length);
				for (int f = 0; f < e.Length; f += 4)
				{
					if (e[f + 3] != 0)
					{
						e[f + 3] = opacity;
					}
				}
				System.Runtime.InteropServices.Marshal.Copy(e, 0, d.Scan0, e.Length);
				image.UnlockBits(d);
			}
		}
		#endregion

		/// <summary>
		/// Resamples a tightly packed ARGB buffer to the new size with high-quality bicubic
		/// interpolation. pixels must hold no more than width*height*4 bytes. The result is
		/// stride*newHeight bytes, which for 32bpp is newWidth*4 per row.
		/// </summary>
		internal static byte[] pdfrender4net_symbol00(byte[] pixels, int width, int height, int newWidth, int newHeight)
		{
			Bitmap f = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			Rectangle g = new Rectangle(0, 0, width, height);
			BitmapData h = f.LockBits(g, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			System.Runtime.InteropServices.Marshal.Copy(pixels, 0, h.Scan0, pixels.Length);
			f.UnlockBits(h);
			Bitmap j = new Bitmap(newWidth, newHeight, PixelFormat.Format32bppArgb);
			Graphics k = Graphics.FromImage(j);
			k.InterpolationMode = InterpolationMode.HighQualityBicubic;
			k.DrawImage(f, new Rectangle(0, 0, newWidth, newHeight), new Rectangle(0, 0, width, height), GraphicsUnit.Pixel);
			k.Dispose();
			f.Dispose();
			g = new Rectangle(0, 0, newWidth, newHeight);
			h = j.LockBits(g, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			pixels = new byte[h.Stride * newHeight];
			System.Runtime.InteropServices.Marshal.Copy(h.Scan0, pixels, 0, pixels.Length);
			j.UnlockBits(h);
			j.Dispose();
			return pixels;
		}

		#endregion
	}
}
