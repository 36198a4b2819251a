/*
 * Decodes an image object's dictionary and stream into a System.Drawing Bitmap. The main method
 * reads the PDF image entries (/Filter, /Decode, /Mask, /SMask, /DecodeParms) and runs the stream
 * bytes through the filter chain in order. JBIG2, JPEG 2000, DCT and CCITT decoders can produce a
 * bitmap directly; otherwise the decoded bytes go to ConvertToArgb, whose converters write 32-bit
 * blue-green-red-alpha pixels. Color-key, soft-mask or stencil-mask steps then set the alpha byte,
 * and the mask helpers build a second instance of this class to decode JBIG masks. The imageStream
 * field keeps the memory stream behind DCT and CCITT bitmaps open, so Dispose belongs after those
 * bitmaps are no longer used.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;

namespace evmelix_symbol05
{
	/// <summary>
	/// Summary description for ImageFactory.
	/// </summary>
	internal class evmelix_symbol031 : IDisposable
	{
		/// <summary>
		/// Set once Dispose has run, so a second Dispose call does nothing.
		/// </summary>
		private bool					disposed;
		/// <summary>
		/// Backs the bitmap built by the DCT path (Bitmap.FromStream) and receives the CCITT
		/// decoder's output. GDI+ needs such a stream to stay open for as long as the bitmap is
		/// used, so it lives in a field until Dispose instead of in a local.
		/// </summary>
		private MemoryStream				imageStream;

		/// <summary>
		/// Source object whose Dictionary entries and Stream bytes are read on every decode call.
		/// </summary>
		private evmelix_symbol02.ai imageObject;
		/// <summary>
		/// Only stores the object; no decoding happens until evmelix_symbol00 is called.
		/// </summary>
		public evmelix_symbol031(evmelix_symbol02.ai xObjectImage)
		{
			imageObject = xObjectImage;
			
			disposed = false;
		}


		/// <summary>
		/// Closes the kept stream and drops the reference. After this, a bitmap that was created
		/// from that stream may no longer be usable.
		/// </summary>
		public void Dispose()
		{
			if(disposed == false)
			{
				if(imageStream != null)
				{
					imageStream.Close();
					imageStream = null;
				}

				disposed = true;
			}
		}
		//解析图片对象，返回Bitmap对象
		public Bitmap evmelix_symbol00(out bool isImageMask, bool transparentForeground, out int stride)
		{
			// The out stride is set to -1 here, and this method never assigns it again, so callers
			// always receive -1.
			stride = -1;

			// /ImageMask picks the default sample depth on the next line: 1 bit for a stencil
			// mask, 8 bits otherwise.
			isImageMask = imageObject.Dictionary.evmelix_symbol01("/ImageMask", false);

			int bitsPerComponent = imageObject.Dictionary.evmelix_symbol01("/BitsPerComponent", isImageMask ? 1 : 8);

			// The color space object can be null when the entry is absent; the default /Decode
			// block below checks for that case.
			global::evmelix_symbol081.evmelix_symbol011 colorSpace = global::evmelix_symbol081.evmelix_symbol011.evmelix_symbol03("", imageObject.Dictionary["/ColorSpace"]);
			
			// /Filter is read as text and then re-encoded as ASCII so that czl can tell a single
			// name from an array of names.
			string filter = imageObject.Dictionary.evmelix_symbol01("/Filter", "");

			byte[] bytes = System.Text.Encoding.ASCII.GetBytes(filter);
			
			global::evmelix_symbol09.evmelix_symbol051 type = evmelix_symbol091.evmelix_symbol07.czl(bytes);

			// Every branch ends with a list of filter names held as byte arrays. A single
			// "/FlateDecode" becomes a one-entry list, and an array of names is split by czi.
			ArrayList names = null;
			if(type == global::evmelix_symbol09.evmelix_symbol051.Array)
			{
				names = evmelix_symbol091.evmelix_symbol07.czi(bytes);
			} 
			else
			{
				names = new ArrayList();
				names.Add(System.Text.Encoding.ASCII.GetBytes(filter));
			}
			
			Bitmap bitmap = null;
			
			// Width and height default to 0. Zero makes IsValidImageSize fail, so the raw-pixel
			// fallback at the end then builds no bitmap.
			int width = imageObject.Dictionary.evmelix_symbol01("/Width", 0);
			
			int height = imageObject.Dictionary.evmelix_symbol01("/Height", 0);

			global::evmelix_symbol011.ah decode = imageObject.Dictionary["/Decode"] as global::evmelix_symbol011.ah;
			// When /Decode is absent, a default is built with one [0 1] pair per component: three
			// pairs for the RGB-like and Lab types, four for CMYK, and one for gray, Separation,
			// Indexed and DeviceN. Only a missing color space gets the single pair from the else
			// branch.
			if(decode == null)
			{
				if (colorSpace != null)
				{
					if (colorSpace.Type == "/DeviceRGB" ||
						colorSpace.Type == "/CalRGB" ||
						colorSpace.Type == "/ICCBased" ||
						colorSpace.Type == "/Lab")
					{
						decode = new global::evmelix_symbol011.ah(new double[]{0, 1, 0, 1, 0, 1});
					}
					if (colorSpace.Type == "/DeviceCMYK")
					{
						decode = new global::evmelix_symbol011.ah(new double[]{0, 1, 0, 1, 0, 1, 0, 1});
					}
					if (colorSpace.Type == "/DeviceGray" || 
						colorSpace.Type == "/CalGray")
					{
						decode = new global::evmelix_symbol011.ah(new double[]{0, 1});
					}
					if (colorSpace.Type == "/Separation" ||
						colorSpace.Type == "/Indexed" ||
						colorSpace.Type == "/DeviceN")
					{
						decode = new global::evmelix_symbol011.ah(new double[]{0, 1});
					}
				}
				else
				{
					decode = new global::evmelix_symbol011.ah(new double[]{0, 1});
				}
    		}
			
			double[] decodeValues = decode.cya();
			// A first decode value of 1 (for example /Decode [1 0]) marks the samples as inverted.
			// The JBIG2, CMYK DCT, CCITT and raw fallback paths all read this flag.
			bool isInvertData = decodeValues[0] == 1;


			evmelix_symbol081 lowerLimit = null;
			
			evmelix_symbol081 upperLimit = null;
			
			// A /Mask given as an array is a color-key range. Even positions hold the lower bounds
			// and odd positions the upper bounds for each component.
			global::evmelix_symbol011.ah mask = imageObject.Dictionary["/Mask"] as global::evmelix_symbol011.ah;
			
			if(mask != null)
			{
				// Bounds are scaled to 0..1 by the largest sample value. With 8 bits, maxValue is
				// 255, so a bound of 204 becomes 0.8.
				double maxValue = (1 << bitsPerComponent) - 1;
				double[] dmaxs = mask.cya();
				
				// A range is built only when the array length is twice the component count. Any
				// other length leaves both limits null, and no color keying happens.
				if (colorSpace.Type == "/DeviceGray" && dmaxs.Length == 2)
				{
					lowerLimit = new global::evmelix_symbol06.evmelix_symbol011(dmaxs[0] / maxValue);
					upperLimit = new global::evmelix_symbol06.evmelix_symbol011(dmaxs[1] / maxValue);
				}

				if (colorSpace.Type == "/DeviceRGB" && dmaxs.Length == 6)
				{
					lowerLimit = new global::evmelix_symbol071.ao(dmaxs[0] / maxValue, dmaxs[2] / maxValue, dmaxs[4] / maxValue);
					upperLimit = new global::evmelix_symbol071.ao(dmaxs[1] / maxValue, dmaxs[3] / maxValue, dmaxs[5] / maxValue);
				}

				if (colorSpace.Type == "/DeviceCMYK" && dmaxs.Length == 8)
				{
					lowerLimit = new global::evmelix_symbol04.evmelix_symbol06(dmaxs[0] / maxValue, dmaxs[2] / maxValue, dmaxs[4] / maxValue, dmaxs[6] / maxValue);
					upperLimit = new global::evmelix_symbol04.evmelix_symbol06(dmaxs[1] / maxValue, dmaxs[3] / maxValue, dmaxs[5] / maxValue, dmaxs[7] / maxValue);
				}

				if (colorSpace.Type == "/Indexed" && dmaxs.Length == 2)
				{
					// For Indexed images the bounds stay raw palette indices instead of scaled
					// fractions.
					lowerLimit = new global::evmelix_symbol08.evmelix_symbol04((int)dmaxs[0], colorSpace as evmelix_symbol091.evmelix_symbol041);
					upperLimit = new global::evmelix_symbol08.evmelix_symbol04((int)dmaxs[1], colorSpace as evmelix_symbol091.evmelix_symbol041);
				}
			}
			
			// /SMask and a stream-valued /Mask are looked up separately. The same /Mask key was
			// tried as an array above, so at most one of the two readings succeeds.
			evmelix_symbol02.ai smask = imageObject.Dictionary["/SMask"] as evmelix_symbol02.ai;
			evmelix_symbol02.ai maskImage = imageObject.Dictionary["/Mask"] as evmelix_symbol02.ai;
			
			global::evmelix_symbol011.ah parms = imageObject.Dictionary["/DecodeParms"] as global::evmelix_symbol011.ah;
			// /DecodeParms may be an array with one entry per filter, a single dictionary, or a
			// stream whose dictionary is used. A single dictionary is wrapped in a new array so
			// that parms[i] lines up with filter i below.
			if(parms == null)
			{
				aj dict = imageObject.Dictionary["/DecodeParms"] as aj;
				if(dict == null)
				{
					evmelix_symbol02.ai img3 = imageObject.Dictionary["/DecodeParms"] as evmelix_symbol02.ai;
					if(img3 != null)
					{
						dict = img3.Dictionary;
					}
				}
				
				if(dict != null)
				{
					parms = new global::evmelix_symbol011.ah();
					parms.evmelix_symbol01((evmelix_symbol002.evmelix_symbol08)dict);
				}
			}

			// Working byte buffer. Each stream filter replaces it in list order, and the final raw
			// conversion reads whatever is left.
			byte[] image = imageObject.Stream;
			
			// Filters run in their listed order. The JPX, DCT and CCITT branches end the loop with
			// break; JBIG2 sets the bitmap but lets the loop go on; the stream filters only
			// transform the bytes.
			for(int i = 0; i < names.Count; i++)
			{

				string currentFilter = System.Text.Encoding.ASCII.GetString((byte[])names[i]);
				
				if(currentFilter == "/JBIG2Decode")
				{
					// JBIG2 global segments come from /JBIG2Globals in the parameter entry for
					// this filter. They are decoded with that stream's own /Filter, and stay null
					// when absent or empty.
					byte[] globalsData = null;
					if(parms != null && parms.Length > i)
					{
						aj pdftDict = parms[i] as aj;
						if(pdftDict == null)
						{
							evmelix_symbol02.ai img2 = parms[i] as evmelix_symbol02.ai;
							if(img2 != null)
							{
								pdftDict = img2.Dictionary;
							}
						}
						
						if(pdftDict != null)
						{
							evmelix_symbol02.ai globals = pdftDict["/JBIG2Globals"] as evmelix_symbol02.ai;
							if(globals != null)
							{
								if(globals.Stream != null && globals.Stream.Length > 0)
								{
									string globalsFilter = globals.Dictionary.evmelix_symbol01("/Filter", "");
									globalsData = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(globals.Stream, globalsFilter);
								}
							}
						}
					}

					global::evmelix_symbol021.evmelix_symbol071 jdecoder = new global::evmelix_symbol021.evmelix_symbol071();
					jdecoder.evmelix_symbol00(globalsData, image);
					bitmap = jdecoder.dcp(isInvertData);
					// The palette getter returns a copy, so the edited palette must be assigned
					// back after the changes. For image masks entry 0 always gets alpha 0 here,
					// because the ternary sits inside the same isImageMask test; entry 1 also
					// becomes transparent when transparentForeground is set.
					ColorPalette cp = bitmap.Palette;
					if (isImageMask == true)
					{
						cp.Entries[0] = Color.FromArgb((isImageMask == true) ? 0 : 255, cp.Entries[0]);
						if (isImageMask && transparentForeground)
						{
							cp.Entries[1] = Color.FromArgb(0, cp.Entries[1]);
						}
					}
					bitmap.Palette = cp;
				}
				
				if(currentFilter == "/JPXDecode")
				{
    				// Four-component data, either DeviceCMYK or an ICC-based space with 4
    				// components, is flagged for the JPEG 2000 reader.
    				bool affectedByAdobeCMYK = false;
					global::evmelix_symbol011.evmelix_symbol081 pdfColorSpace = colorSpace as global::evmelix_symbol011.evmelix_symbol081;
					if (pdfColorSpace != null && pdfColorSpace.Type == "/DeviceCMYK")
					{
						affectedByAdobeCMYK = true;
					}
					else
					{
						global::evmelix_symbol07.evmelix_symbol001 iccColorSpace = colorSpace as global::evmelix_symbol07.evmelix_symbol001;
						if (iccColorSpace != null && iccColorSpace.ColorComponentsCount == 4)
						{
							affectedByAdobeCMYK = true;
						}
					}

					global::evmelix_symbol07.evmelix_symbol06 j2kReader = new global::evmelix_symbol07.evmelix_symbol06();
    				bitmap = j2kReader.evmelix_symbol00(image, affectedByAdobeCMYK);

					// Color keying runs first. Then either the soft mask or, failing that, the
					// stencil mask replaces the bitmap. Every branch leaves the filter loop.
					if(lowerLimit != null && upperLimit != null)
					{
						bitmap = ApplyColorKeyMask(bitmap, lowerLimit, upperLimit);
					}

					//If the SMask entry is not blank, then handling things
					//  are straight-forward.
					if (smask != null)
					{
						bitmap = ApplySoftMask(bitmap, smask);
						break;
					}
					//SMask and Mask should be mutually exclusive
					//If the SMask is null, then maybe we have a Mask of some 
					//  sort.  Detour...
					else if (maskImage != null)
					{
						bitmap = ApplyMask(bitmap, maskImage);
						break;
					}
					break;
				}
				
				if(currentFilter == "/DCTDecode" || currentFilter == "/DCT")
				{
					// CMYK is detected the same way as for JPX: DeviceCMYK, or an ICC-based space
					// with 4 components.
					bool isCmyk = false;
					global::evmelix_symbol011.evmelix_symbol081 deviceColorSpace = colorSpace as global::evmelix_symbol011.evmelix_symbol081;
					if (deviceColorSpace != null && deviceColorSpace.Type == "/DeviceCMYK")
					{
						isCmyk = true;
					}
					else
					{
						global::evmelix_symbol07.evmelix_symbol001 iColorSpace = colorSpace as global::evmelix_symbol07.evmelix_symbol001;
						if (iColorSpace != null && iColorSpace.ColorComponentsCount == 4)
						{
							isCmyk = true;
						}
					}

					if(!isCmyk)
					{
						// GDI+ decodes the JPEG itself. The stream stays in the field because the
						// bitmap depends on it.
						imageStream = new MemoryStream(image);

						bitmap = (Bitmap)Bitmap.FromStream(imageStream, true);
  						
						if(lowerLimit != null && upperLimit != null)
						{
							bitmap = ApplyColorKeyMask(bitmap, lowerLimit, upperLimit);
						}

						//If the SMask entry is not blank, then handling things
						//  are straight-forward.
						if (smask != null)
						{
							bitmap = ApplySoftMask(bitmap, smask);
						}
							//SMask and Mask should be mutually exclusive
							//If the SMask is null, then maybe we have a Mask of some 
							//  sort.  Detour...
						else if (maskImage != null)
						{
							bitmap = ApplyMask(bitmap, maskImage);
						}

						// Remaps the decoded pixels through an ICC-based or Range-based color
						// space when colorSpace is one of those types; other types leave the
						// pixels unchanged.
						ApplyColorSpace(bitmap, colorSpace);
					}

					if(isCmyk)
					{
						// CMYK JPEGs go to a separate decoder. Its output replaces image with
						// width*4*height bytes laid out as C, M, Y, K per pixel; a 10x10 image
						// gives 400 bytes. Bitmap stays null, so after the break the raw fallback
						// converts these bytes through the CMYK converter.
						global::evmelix_symbol04.evmelix_symbol021 pJpegDecoder = new global::evmelix_symbol04.evmelix_symbol021(image, -1);
						pJpegDecoder.dfm();

						image = new byte[pJpegDecoder.Width * 4 * pJpegDecoder.Height];
						if (pJpegDecoder.ColorComponents == 4)
						{
							for (int iIndex = 0; iIndex < pJpegDecoder.Width * pJpegDecoder.Height; iIndex++)
							{
								double dC = pJpegDecoder.evmelix_symbol03();
								double dM = pJpegDecoder.evmelix_symbol03();
								double dY = pJpegDecoder.evmelix_symbol03();
								double dK = pJpegDecoder.evmelix_symbol03();
 
								// Inversion maps each value v to 255 - v, so 0 becomes 255.
								image[4 * iIndex + 0] = isInvertData ? (byte)(255 - dC) : (byte)dC;
								image[4 * iIndex + 1] = isInvertData ? (byte)(255 - dM) : (byte)dM;
								image[4 * iIndex + 2] = isInvertData ? (byte)(255 - dY) : (byte)dY;
								image[4 * iIndex + 3] = isInvertData ? (byte)(255 - dK) : (byte)dK;
							}
						}
					}
					
					break;
				}

				if(currentFilter == "/CCITTFaxDecode" || currentFilter == "/CCF")
				{
					// The CCITT decoder starts from the dictionary's size. The parameter entry for
					// this filter can then change polarity, compression mode and width.
					evmelix_symbol02.evmelix_symbol00 decoder = new evmelix_symbol02.evmelix_symbol00();
					decoder.ImageWidth = width;
					decoder.ImageHeight = height;
					if(parms != null && parms.Length > i)
					{
						aj dict = parms[i] as aj;
						if(dict == null)
						{
							dict = (parms[i] as evmelix_symbol02.ai).Dictionary;
						}
						// /BlackIs1 sets the reversal flag, and a /Decode array starting at 1
						// flips it again. So both set together cancel out.
						decoder.IsReversed = dict.evmelix_symbol01("/BlackIs1", false);

						if ((decode[0] as global::evmelix_symbol031.ak).Value == 1)
						{
							decoder.IsReversed = !decoder.IsReversed;
						}

						decoder.EncodedByteAlign = dict.evmelix_symbol01("/EncodedByteAlign", false);
						decoder.EndOfLine = dict.evmelix_symbol01("/EndOfLine", false);
						decoder.EndOfBlock = dict.evmelix_symbol01("/EndOfBlock", true);

						int K = dict.evmelix_symbol01("/K", 0);

						// /K selects the coding: negative gives CCITTG4, zero gives CCITTG31,
						// positive gives CCITTG32.
						if (K < 0)
						{
							decoder.Compression = global::evmelix_symbol031.evmelix_symbol021.CCITTG4;
						}
						if (K == 0)
						{
							decoder.Compression = global::evmelix_symbol031.evmelix_symbol021.CCITTG31;
						}
						if (K > 0)
						{
							decoder.Compression = global::evmelix_symbol031.evmelix_symbol021.CCITTG32;
						}

						// /Columns overrides the width only when it is present and differs. -1
						// stands for absent.
						int TmpWidth = dict.evmelix_symbol01("/Columns", -1);
						if (TmpWidth != width && TmpWidth != -1)
						{
							decoder.ImageWidth = TmpWidth;
						}


					}
					
					decoder.ImageData = image;
					imageStream = new MemoryStream();
					
					// The decoder writes into a fresh stream that stays in the field for the
					// bitmap's lifetime.
					bitmap = decoder.bgt(imageStream);
					ColorPalette cp = bitmap.Palette;

					//Need the color space to make the correction now.
					if (this.imageObject.Dictionary["/ColorSpace"] != null)
					{
						// For an Indexed color space, the palette is overwritten entry by entry
						// with the lookup colors from dcc, and the loop runs over the bitmap
						// palette's length.
						evmelix_symbol091.evmelix_symbol041 idx = global::evmelix_symbol081.evmelix_symbol011.evmelix_symbol03("", this.imageObject.Dictionary["/ColorSpace"]) as evmelix_symbol091.evmelix_symbol041;
						if (idx != null)
						{
							Color[] Lookup = idx.dcc();
							for (int iX = 0; iX < cp.Entries.Length; iX++)
							{
								cp.Entries[iX] = Lookup[iX];
							}
						}
					}
					// Same stencil-mask transparency rule as in the JBIG2 branch: entry 0 gets
					// alpha 0, and entry 1 too when transparentForeground is set.
					if (isImageMask == true)
					{
						cp.Entries[0] = Color.FromArgb((isImageMask == true) ? 0 : 255, cp.Entries[0]);
						if (isImageMask && transparentForeground)
						{
							cp.Entries[1] = Color.FromArgb(0, cp.Entries[1]);
						}
					}

					bitmap.Palette = cp;
					
					break;
				}

				if(currentFilter == "/RunLengthDecode" || 
					currentFilter == "/RL")
				{
					// The decoding filters below only replace the byte buffer and let the loop
					// move on to the next filter.
					image = global::evmelix_symbol051.evmelix_symbol01.pq(image); 
				}

				if(currentFilter == "/ASCIIHexDecode" || 
					currentFilter == "/AHx")
				{
					image = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol02(image);
				}
				
				if(currentFilter == "/ASCII85Decode" || 
					currentFilter == "/A85")
				{
					image = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(image);
				}
				
				if(currentFilter == "/FlateDecode" || 
					currentFilter == "/Fl")
				{
					image = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol03(image);
					// Predictor undoing needs a parameter entry for this filter that is not of
					// type evmelix_symbol041.evmelix_symbol04. Columns default to the image width,
					// colors to 1 and bits per component to 8.
					if(parms != null && parms.Length > i && !(parms[i] is global::evmelix_symbol041.evmelix_symbol04))
					{
						aj dict = parms[i] as aj;
						if(dict == null)
						{
							dict = (parms[i] as evmelix_symbol02.ai).Dictionary;
						}
						int predictor = (int)dict.evmelix_symbol01("/Predictor", 1);
						int columns = dict.evmelix_symbol01("/Columns", width);
						int colors = dict.evmelix_symbol01("/Colors", 1);
						int bpc = dict.evmelix_symbol01("/BitsPerComponent", 8);

						image = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(image, predictor, bpc, height, columns, colors);
						
						// When the predictor parameters say 4 bits, the method switches to 8-bit
						// handling for the raw conversion that follows.
						if(bpc == 4)
						{
							bitsPerComponent = 8;
						}
					}
				}
				
				if(currentFilter == "/LZWDecode" || 
					currentFilter == "/LZW")
				{
					// LZW output gets the same optional predictor step as Flate, but without the
					// type check or the 4-bit adjustment.
					image = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol04(image);
					if(parms != null && parms.Length > i)
					{
						aj dict = parms[i] as aj;
						if(dict == null)
						{
							dict = (parms[i] as evmelix_symbol02.ai).Dictionary;
						}
						int predictor = (int)dict.evmelix_symbol01("/Predictor", 1);
						int columns = dict.evmelix_symbol01("/Columns", width);
						int colors = dict.evmelix_symbol01("/Colors", 1);
						int bpc = dict.evmelix_symbol01("/BitsPerComponent", 8);
						image = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(image, predictor, bpc, height, columns, colors);
					}
				}
			}

			// Raw fallback: it runs only when no codec produced a bitmap and the size passes the
			// overflow check.
			if(bitmap == null && IsValidImageSize(width, height))
			{
				// For 1-bit data, inversion is a bitwise NOT of every byte, so 0xF0 becomes 0x0F.
				// This happens before ConvertToArgb, which does not invert gray data itself.
				if(isInvertData && bitsPerComponent == 1)
				{
					for(int iX = 0; iX < image.Length; iX++)
					{
						image[iX] = (byte)~image[iX];
					}
				}

				// Produces blue, green, red, alpha bytes, width*4 per row. It returns null for
				// color spaces it does not handle, and then this method returns null.
				byte[] imgArr = ConvertToArgb(image, width, height, bitsPerComponent, isInvertData);
				
				// Drops the decoded bytes early so large images do not keep two buffers alive.
				image = null;
				
				if(lowerLimit != null && upperLimit != null)
				{
					// Pixels inside the key range get alpha 0.
					ApplyColorKeyMask(imgArr, lowerLimit, upperLimit);
				}

				//If the SMask entry is not blank, then handling things
				//  are straight-forward.
				if (smask != null)
				{
					// The soft mask can resample the pixels to the mask's size and updates width
					// and height by reference. The Bitmap below is therefore built from the
					// possibly changed size.
					this.ApplySoftMask(ref imgArr, ref width, ref height, smask);
				}
					//SMask and Mask should be mutually exclusive
					//If the SMask is null, then maybe we have a Mask of some 
					//  sort.  Detour...
				else if (maskImage != null)
				{
					ApplyMask(ref imgArr, ref width, ref height, maskImage);
				} 

				if (imgArr != null)
				{
					// With Format32bppArgb the stride is exactly width*4, so the flat array can be
					// copied straight into the locked bits.
					bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
					Rectangle rc = new Rectangle(0, 0, width, height);
					BitmapData bmpData = bitmap.LockBits(rc, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
					System.Runtime.InteropServices.Marshal.Copy(imgArr, 0, bmpData.Scan0, imgArr.Length);
					bitmap.UnlockBits(bmpData);

					int iArraySize = imgArr.Length;
					imgArr = null;
					// Buffers above 5 MiB (5,242,880 bytes) trigger a full collection. A 1200x1200
					// image is 5,760,000 bytes and triggers it.
					if (iArraySize > 5 * 1024 * 1024)
					{
						System.GC.Collect();
					}
				}
			}
			
			return bitmap;
		}
						


		/// <summary>
		/// Builds a larger array from repeated 4-byte pixels. For a 1x1 image the pixel is written
		/// four times at offsets 0, 4, 8 and 12 (16 bytes). For a single row the whole array is
		/// repeated back to back. For several rows each row's first 4 bytes are written twice, so 3
		/// rows of 4 bytes become 24 bytes.
		/// </summary>
		private byte[] DuplicateData(byte[] data, int columns, int rows)
		{
			byte[] byteData = null;

			if (columns == 1 && rows == 1)
			{
				byteData = new byte[data.Length * 4];
				Array.Copy(data, 0, byteData, 0, data.Length);
				Array.Copy(data, 0, byteData, 4, data.Length);
				Array.Copy(data, 0, byteData, 8, data.Length);
				Array.Copy(data, 0, byteData, 12, data.Length);
			}
			else
			{
				byteData = new byte[data.Length * 2];
				if(rows == 1)
				{
					Array.Copy(data, 0, byteData, 0, data.Length);
					Array.Copy(data, 0, byteData, data.Length, data.Length);
				}
				else
				{
					for(int iY = 0; iY < rows; iY++)
					{
						Array.Copy(data, iY * 4, byteData, 2 * iY * 4, 4);
						Array.Copy(data, iY * 4, byteData, (2 * iY + 1) * 4, 4);
					}
				}
			}
			
			return byteData;
		}

		/// <summary>
		/// Dispatches to a converter by color space. A missing /ColorSpace counts as DeviceGray. A
		/// plain name handles only RGB, CMYK and gray, while an array is chosen by its first
		/// element. Any unmatched case returns null.
		/// </summary>
		private byte[] ConvertToArgb(byte[] data, int width, int height, int bitsPerComponent, bool invert)
		{
			byte[] byteData = null;

			evmelix_symbol03.evmelix_symbol09 colorSpacename = null;
			if(imageObject.Dictionary["/ColorSpace"] == null)
			{
				colorSpacename = new evmelix_symbol03.evmelix_symbol09("/DeviceGray");
			}
			else
			{
				colorSpacename = imageObject.Dictionary["/ColorSpace"] as evmelix_symbol03.evmelix_symbol09;
			}
			if(colorSpacename != null)
			{
				string str = colorSpacename.Value;

				if (str == "/DeviceRGB")
				{
					byteData = ConvertRgb(data, width, height, bitsPerComponent);
				}
				if (str == "/DeviceCMYK")
				{
					byteData = ConvertCmyk(data, width, height, bitsPerComponent);
				}
				if (str == "/DeviceGray")
				{
					byteData = ConvertGray(data, width, height, bitsPerComponent);
				}
			}
			else
			{
				// Array form: element 0 names the family, and the remaining elements feed the
				// specific converter.
				global::evmelix_symbol011.ah cS = imageObject.Dictionary["/ColorSpace"] as global::evmelix_symbol011.ah;
				if (cS != null)
				{
					if(cS.Length > 0)
					{
						evmelix_symbol03.evmelix_symbol09 colorSpace = cS[0] as evmelix_symbol03.evmelix_symbol09;
						if (colorSpace != null)
						{
							string str = colorSpace.Value;
							if(str == "/DeviceRGB")
							{
								byteData = ConvertRgb(data, width, height, bitsPerComponent);
							}
                    
							if(str == "/DeviceCMYK")
							{
								byteData = ConvertCmyk(data, width, height, bitsPerComponent);
							}

							if(str == "/DeviceGray")
							{
								byteData = ConvertGray(data, width, height, bitsPerComponent);
							}

							if(str == "/Indexed")
							{
								// Indexed array layout: [1] is the base space, [2] the highest
								// valid index (hival), and [3] the lookup table, given either as a
								// string's bytes or as a stream decoded with its /Filter.
								global::evmelix_symbol081.evmelix_symbol011 baseCS = global::evmelix_symbol081.evmelix_symbol011.evmelix_symbol03("", cS[1]);
								int hival = (int)(cS[2] as global::evmelix_symbol031.ak).Value;
                    
							
								byte[] lookup = null;
								global::evmelix_symbol021.evmelix_symbol061 lookupDirect = cS[3] as global::evmelix_symbol021.evmelix_symbol061;
								if(lookupDirect != null)
								{
									lookup = lookupDirect.BinaryValue;
								}
								else
								{
									evmelix_symbol02.ai lookupStream = cS[3] as evmelix_symbol02.ai;
									if(lookupStream != null)
									{
										string lFilter = lookupStream.Dictionary.evmelix_symbol01("/Filter", "");
										lookup = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(lookupStream.Stream, lFilter);
									}
								}
								if(lookup != null)
								{
									int[] dm = null;
									// A /Mask array here gives the index range, taken from cxz as
									// integers, that ConvertIndexed makes transparent.
									global::evmelix_symbol011.ah maskAsArray = imageObject.Dictionary["/Mask"] as global::evmelix_symbol011.ah;
									if(maskAsArray != null)
									{
										dm = maskAsArray.cxz();
									}
									byteData = ConvertIndexed(data, width, height, bitsPerComponent, baseCS, hival, lookup, dm);
								}
							}

							if(str == "/CalRGB")
							{
								global::evmelix_symbol081.evmelix_symbol011 tRgb = global::evmelix_symbol081.evmelix_symbol011.evmelix_symbol03("", (evmelix_symbol002.evmelix_symbol08)cS);
								byteData = ConvertCalRgb(data, width, height, bitsPerComponent, tRgb as evmelix_symbol061.evmelix_symbol01);
							}
							
							if (str == "/DeviceN")
							{
								global::evmelix_symbol081.evmelix_symbol011 dNColorSpace = global::evmelix_symbol081.evmelix_symbol011.evmelix_symbol03("", (evmelix_symbol002.evmelix_symbol08)cS);
								byteData = ConvertDeviceN(data, width, height, bitsPerComponent, dNColorSpace as global::evmelix_symbol08.evmelix_symbol08);
							}
							if (str == "/Separation")
							{
								global::evmelix_symbol081.evmelix_symbol011 separationColorSpace = global::evmelix_symbol081.evmelix_symbol011.evmelix_symbol03("", (evmelix_symbol002.evmelix_symbol08)cS);
								byteData = ConvertSeparation(data, width, height, bitsPerComponent, separationColorSpace, invert);
							}
							if (str == "/ICCBased")
							{
								evmelix_symbol02.ai iccStream = cS[1] as evmelix_symbol02.ai;
								if (iccStream != null)
								{ 
									// The converter is chosen from /Alternate or the component
									// count /N: 3 goes to RGB, 4 to CMYK, 1 to gray. If several
									// tests match, the later assignment wins.
									str = iccStream.Dictionary.evmelix_symbol01("/Alternate", "");
									int iSIze = iccStream.Dictionary.evmelix_symbol01("/N", 0);
									if (str == "/DeviceRGB" || iSIze == 3)
									{
										byteData = ConvertRgb(data, width, height, bitsPerComponent);
									}
									if (str == "/DeviceCMYK" || iSIze == 4)
									{
										byteData = ConvertCmyk(data, width, height, bitsPerComponent);
									}
									if (str == "/DeviceGray" || iSIze == 1)
									{
										byteData = ConvertGray(data, width, height, bitsPerComponent);
									}
								}
							}


						}
					}
				}
			}
			
			return byteData;
		}


		/// <summary>
		/// Reorders 8-bit RGB triples into blue, green, red, opaque alpha. Other depths return a
		/// zero-filled buffer. When the source runs short, the rest of that row is skipped and
		/// those pixels stay zero. With width 4, pixel (row 1, column 2) reads source offset 18 and
		/// writes output offset 24.
		/// </summary>
		private byte[] ConvertRgb(byte[] data, int width, int height, int bitsPerComponent)
		{
			int iRgbaIndex = width * 4;
			byte[] byteData = new byte[iRgbaIndex * height];
			int iRgbIndex	= 3;
			int iRgbWidth	= width * iRgbIndex;
			if(bitsPerComponent == 8)
			{
				for(int iRows = 0; iRows < height; iRows++)
				{
					for(int iColumns = 0; iColumns < width; iColumns++)
					{
						if(iRows * iRgbWidth + iColumns * iRgbIndex + 2 >= data.Length)
						{
							break;
						}
					
					
						byteData[iRows * iRgbaIndex + 4 * iColumns + 0] = data[iRows * iRgbWidth + iColumns * iRgbIndex + 2];
						byteData[iRows * iRgbaIndex + 4 * iColumns + 1] = data[iRows * iRgbWidth + iColumns * iRgbIndex + 1];
						byteData[iRows * iRgbaIndex + 4 * iColumns + 2] =  data[iRows * iRgbWidth + iColumns*iRgbIndex];
						byteData[iRows * iRgbaIndex + 4 * iColumns + 3] = 255;
					}
				}
			}

			return byteData; 

		}

		/// <summary>
		/// Each 8-bit CMYK pixel is scaled to fractions (255 gives 1.0) and converted to a Color by
		/// the CMYK color type. It is then stored as blue, green, red and opaque alpha. Other
		/// depths stay zero-filled.
		/// </summary>
		private byte[] ConvertCmyk(byte[] data, int width, int height, int bitsPerComponent)
		{
			int iRgbaIndex = width * 4;
			byte[] byteData = new byte[iRgbaIndex * height];
			int iCmykIndex = 4;
			int iCmykWidth = width * iCmykIndex;
			
				if (bitsPerComponent == 8)
				{
					for (int iRows = 0; iRows < height; iRows++)
					{
						for (int iColumns = 0; iColumns < width; iColumns++)
						{
							if (iRows * iCmykWidth + iColumns * iCmykIndex + 3 >= data.Length)
							{
								break;
							}
							byte cyan = data[iRows * iCmykWidth + iColumns * iCmykIndex];
							byte magenta = data[iRows * iCmykWidth + iColumns * iCmykIndex + 1];
							byte yellow = data[iRows * iCmykWidth + iColumns * iCmykIndex + 2];
							byte black = data[iRows * iCmykWidth + iColumns * iCmykIndex + 3];

							global::evmelix_symbol04.evmelix_symbol06 cmyk = new global::evmelix_symbol04.evmelix_symbol06( cyan / 255f, magenta / 255f, yellow / 255f, black / 255f );
							
							Color c_Current = ((evmelix_symbol081)cmyk).evmelix_symbol00();

							byteData[iRows*iRgbaIndex + 4 * iColumns + 0] = c_Current.B;
							byteData[iRows * iRgbaIndex + 4 * iColumns + 1] = c_Current.G;
							byteData[iRows * iRgbaIndex + 4 * iColumns + 2] =  c_Current.R;
							byteData[iRows * iRgbaIndex + 4 * iColumns + 3] = 255;
						}
					}
				}

				return byteData;
		}

		/// <summary>
		/// 8-bit gray is copied into the three color bytes. 1-bit gray becomes 0 or 255 per pixel.
		/// </summary>
		private byte[] ConvertGray(byte[] data, int width, int height, int bitsPerComponent)
		{
			int iArgbIndex = width * 4;
			byte[] byteData = new byte[iArgbIndex * height];
			int iGrayIndex	= width;
			if(bitsPerComponent == 8)
			{
				for(int iRows = 0; iRows < height; iRows ++)
				{
					for(int iColumns = 0; iColumns < width; iColumns ++)
					{
						if(iRows * iGrayIndex + iColumns >= data.Length)
						{
							break;
						}
						byteData[iRows * iArgbIndex + 4 * iColumns + 0] = data[iRows * iGrayIndex + iColumns];
						byteData[iRows * iArgbIndex + 4 * iColumns + 1] = data[iRows * iGrayIndex + iColumns];
						byteData[iRows * iArgbIndex + 4 * iColumns + 2] = data[iRows * iGrayIndex + iColumns];
						byteData[iRows * iArgbIndex + 4 * iColumns + 3] = 255;
					}
				}
			}
			if(bitsPerComponent == 1)
			{
				// Source rows are padded to whole bytes, so a width of 10 gives 2 bytes per row.
				int iImageWidth = (width / 8);
				if(iImageWidth * 8 != width)
				{
					iImageWidth ++;
				}
				for(int iRows = 0; iRows < height; iRows ++)
				{
					for(int iColumns = 0; iColumns < width; iColumns += 8)
					{
						byte current_byte = 0;
						// Bytes past the end of the data read as 0, which gives black pixels
						// instead of an exception.
						if(iRows * iImageWidth + iColumns / 8 < data.Length)
						{
							current_byte = data[iRows * iImageWidth + iColumns / 8];
						}
						// The most significant bit is the leftmost pixel. The unrolled checks
						// below stop at the row width, so the padding bits of the last byte are
						// never written.
						byte bitValue1 = (byte)(((current_byte >> 7) & 0x01) * 255);
						byteData[iRows * iArgbIndex + 4 * iColumns + 0] = bitValue1;
						byteData[iRows * iArgbIndex + 4 * iColumns + 1] = bitValue1;
						byteData[iRows * iArgbIndex + 4 * iColumns + 2] = bitValue1;
						byteData[iRows * iArgbIndex + 4 * iColumns + 3] = 255;

						if(iColumns + 1 < width)
						{
							byte bitValue2 = (byte)(((current_byte >> 6) & 0x01) * 255);
							byteData[iRows * iArgbIndex + 4 * (iColumns + 1) + 0] = bitValue2;
							byteData[iRows * iArgbIndex + 4 * (iColumns + 1) + 1] = bitValue2;
							byteData[iRows * iArgbIndex + 4 * (iColumns + 1) + 2] = bitValue2;
							byteData[iRows * iArgbIndex + 4 * (iColumns + 1) + 3] = 255;
						}

						if(iColumns + 2 < width)
						{
							byte bitValue3 = (byte)(((current_byte >> 5) & 0x01) * 255);
							byteData[iRows * iArgbIndex + 4 * (iColumns + 2) + 0] = bitValue3;
							byteData[iRows * iArgbIndex + 4 * (iColumns + 2) + 1] = bitValue3;
							byteData[iRows * iArgbIndex + 4 * (iColumns + 2) + 2] = bitValue3;
							byteData[iRows * iArgbIndex + 4 * (iColumns + 2) + 3] = 255;
						}

						if(iColumns + 3 < width)
						{
							byte bitValue4 = (byte)(((current_byte >> 4) & 0x01) * 255);
							byteData[iRows * iArgbIndex + 4 * (iColumns + 3) + 0] = bitValue4;
							byteData[iRows * iArgbIndex + 4 * (iColumns + 3) + 1] = bitValue4;
							byteData[iRows * iArgbIndex + 4 * (iColumns + 3) + 2] = bitValue4;
							byteData[iRows * iArgbIndex + 4 * (iColumns + 3) + 3] = 255;
						}

						if(iColumns + 4 < width)
						{
							byte bitValue5 = (byte)(((current_byte >> 3) & 0x01) * 255);
							byteData[iRows * iArgbIndex + 4 * (iColumns + 4) + 0] = bitValue5;
							byteData[iRows * iArgbIndex + 4 * (iColumns + 4) + 1] = bitValue5;
							byteData[iRows * iArgbIndex + 4 * (iColumns + 4) + 2] = bitValue5;
							byteData[iRows * iArgbIndex + 4 * (iColumns + 4) + 3] = 255;
						}

						if(iColumns + 5 < width)
						{
							byte bitValue6 = (byte)(((current_byte >> 2) & 0x01) * 255);
							byteData[iRows * iArgbIndex + 4 * (iColumns + 5) + 0] = bitValue6;
							byteData[iRows * iArgbIndex + 4 * (iColumns + 5) + 1] = bitValue6;
							byteData[iRows * iArgbIndex + 4 * (iColumns + 5) + 2] = bitValue6;
							byteData[iRows * iArgbIndex + 4 * (iColumns + 5) + 3] = 255;
						}

						if(iColumns + 6 < width)
						{
							byte bitValue7 = (byte)(((current_byte >> 1) & 0x01) * 255);
							byteData[iRows * iArgbIndex + 4 * (iColumns + 6) + 0] = bitValue7;
							byteData[iRows * iArgbIndex + 4 * (iColumns + 6) + 1] = bitValue7;
							byteData[iRows * iArgbIndex + 4 * (iColumns + 6) + 2] = bitValue7;
							byteData[iRows * iArgbIndex + 4 * (iColumns + 6) + 3] = 255;
						}

						if(iColumns + 7 < width)
						{
							byte bitValue8 = (byte)(((current_byte) & 0x01) * 255);
							byteData[iRows * iArgbIndex + 4 * (iColumns + 7) + 0] = bitValue8;
							byteData[iRows * iArgbIndex + 4 * (iColumns + 7) + 1] = bitValue8;
							byteData[iRows * iArgbIndex + 4 * (iColumns + 7) + 2] = bitValue8;
							byteData[iRows * iArgbIndex + 4 * (iColumns + 7) + 3] = 255;
						}

					}
				}
			}
			
			return byteData;
		}


		/// <summary>
		/// Maps palette indices through the lookup table into BGRA pixels. The 8-bit path handles
		/// several base spaces and the index mask. The 4-bit and 2-bit paths compare
		/// DeviceColorSpace, and the 1-bit path first turns non-RGB tables into an RGB table.
		/// </summary>
		private byte[] ConvertIndexed(byte[] data, int width, int height, int bitsPerComponent, global::evmelix_symbol081.evmelix_symbol011 baseColorSpace, int hival, byte[] lookup, int[] maskRange)
		{
			// -1..-1 means no mask, since decoded indices are never negative and so never fall in
			// that range.
			int validMaskLow = -1;
			int validMaskHigh = -1;
			if(maskRange != null)
			{
				validMaskLow = maskRange[0];
				validMaskHigh = maskRange[1];
			}

			int iArgbIndex = width * 4;
			byte[] byteData = new byte[iArgbIndex * height];
			string csName = baseColorSpace.Type;

			if(bitsPerComponent == 8)
			{
				for(int iRows = 0; iRows < height; iRows ++)
				{
					for(int iColumns = 0; iColumns < width; iColumns ++)
					{
						if(iRows * width + iColumns >= data.Length)
						{
							break;
						}
						int iColorIndex = data[iRows * width + iColumns];
						Color colorValue = Color.White;
						// Indices above hival leave the color bytes zero, but the alpha byte below
						// is still set.
						if(iColorIndex <= hival)
						{
							if (csName == "/DeviceRGB")
							{
								// Lookup entries take 3 bytes for RGB, 4 for CMYK, 1 for gray, and
								// ColorantCount or ColorComponentsCount bytes for DeviceN and
								// ICC-based spaces. With RGB, index 5 reads lookup[15..17].
								int p_in = iColorIndex * 3;
								byteData[iRows * iArgbIndex + 4 * iColumns + 0] = lookup[p_in + 2];
								byteData[iRows * iArgbIndex + 4 * iColumns + 1] = lookup[p_in + 1];
								byteData[iRows * iArgbIndex + 4 * iColumns + 2] = lookup[p_in];
							}
							if(csName == "/DeviceCMYK")
							{
								int p_in = iColorIndex*4;
								byte cyan    = lookup[p_in];
								byte magenta = lookup[p_in+1];
								byte yellow  = lookup[p_in+2];
								byte black   = lookup[p_in+3];
								global::evmelix_symbol04.evmelix_symbol06 cmyk = new global::evmelix_symbol04.evmelix_symbol06( cyan / 255f, magenta / 255f, yellow / 255f, black / 255f );

								colorValue = ((evmelix_symbol081)cmyk).evmelix_symbol00();
								byteData[iRows * iArgbIndex + 4 * iColumns + 0] = colorValue.B;
								byteData[iRows * iArgbIndex + 4 * iColumns + 1] = colorValue.G;
								byteData[iRows * iArgbIndex + 4 * iColumns + 2] = colorValue.R;
							}
							if(csName == "/DeviceGray") 
							{
								int p_in = iColorIndex;
								byteData[iRows * iArgbIndex + 4 * iColumns + 0] = (byte)lookup[p_in];
								byteData[iRows * iArgbIndex + 4 * iColumns + 1] = (byte)lookup[p_in];
								byteData[iRows * iArgbIndex + 4 * iColumns + 2] = (byte)lookup[p_in];
							}
							if (csName == "/DeviceN")
							{
								global::evmelix_symbol08.evmelix_symbol08 dl = baseColorSpace as global::evmelix_symbol08.evmelix_symbol08;
								int iLoops	= iColorIndex * dl.ColorantCount;
								byte[] ac = new byte[dl.ColorantCount];
								Array.Copy(lookup, iLoops, ac, 0, dl.ColorantCount);
								colorValue = dl.evmelix_symbol01(ac).evmelix_symbol00();
								byteData[iRows * iArgbIndex + 4 * iColumns + 0] = colorValue.B;
								byteData[iRows * iArgbIndex + 4 * iColumns + 1] = colorValue.G;
								byteData[iRows * iArgbIndex + 4 * iColumns + 2] = colorValue.R;
							}
							if (csName == "/ICCBased")
							{
								global::evmelix_symbol07.evmelix_symbol001 dl = baseColorSpace as global::evmelix_symbol07.evmelix_symbol001;
								int iLoops	= iColorIndex * dl.ColorComponentsCount;
								byte[] ac = new byte[dl.ColorComponentsCount];
								Array.Copy(lookup, iLoops, ac, 0, dl.ColorComponentsCount);
								colorValue = dl.evmelix_symbol01(ac).evmelix_symbol00();
								byteData[iRows * iArgbIndex + 4 * iColumns + 0] = colorValue.B;
								byteData[iRows * iArgbIndex + 4 * iColumns + 1] = colorValue.G;
								byteData[iRows * iArgbIndex + 4 * iColumns + 2] = colorValue.R;
							}
							if (csName == "/CalRGB")
							{
								evmelix_symbol061.evmelix_symbol01 dl = baseColorSpace as evmelix_symbol061.evmelix_symbol01;
								int iLoops	= iColorIndex * 3;
								byte[] ac = new byte[3];
								Array.Copy(lookup, iLoops, ac, 0, ac.Length);
								colorValue = dl.evmelix_symbol01(ac).evmelix_symbol00();
								byteData[iRows * iArgbIndex + 4 * iColumns + 0] = colorValue.B;
								byteData[iRows * iArgbIndex + 4 * iColumns + 1] = colorValue.G;
								byteData[iRows * iArgbIndex + 4 * iColumns + 2] = colorValue.R;
							}
						}
						// Indices inside the /Mask range become fully transparent; with a mask of
						// [0 0], index 0 is cleared.
						if(iColorIndex >= validMaskLow && iColorIndex <= validMaskHigh)
						{
							byteData[iRows * iArgbIndex + 4 * iColumns + 3] = 0;
						}
						else
						{
							byteData[iRows * iArgbIndex + 4 * iColumns + 3] = 255;
						}
					}
				}
			}
			if (bitsPerComponent == 4)
			{
				// The row pitch is derived from the buffer length divided by the height, assuming
				// equal-sized rows.
				int iImageWidth = data.Length / height;
				for (int iRows = 0; iRows < height; iRows++)
				{
					for (int iColumns = 0; iColumns < width; iColumns += 2)
					{
						byte bv = data[(iRows) * (iImageWidth) + (iColumns) / 2];
						int curpos = iColumns;
						int numvalues = Math.Min(width - curpos, 2);
						// The high nibble is the left pixel, so 0x3A yields index 3 and then index
						// 10.
						for (int i = 0, shift = 4; i < numvalues; i++, shift -= 4)
						{
							//Set the pixel
							int iColorIndex = (bv >> shift) & 0x0f;

							if (iColorIndex <= hival)
							{
								if (baseColorSpace.DeviceColorSpace == "/DeviceRGB")
								{
									int p_in = iColorIndex * 3;
									byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 0] = lookup[p_in + 2];
									byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 1] = lookup[p_in + 1];
									byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 2] = lookup[p_in];
								}
								if (baseColorSpace.DeviceColorSpace == "/DeviceCMYK")
								{
									int p_in = iColorIndex * 4;
									byte cyan = lookup[p_in];
									byte magenta = lookup[p_in + 1];
									byte yellow = lookup[p_in + 2];
									byte black = lookup[p_in + 3];
									global::evmelix_symbol04.evmelix_symbol06 cmyk = new global::evmelix_symbol04.evmelix_symbol06(cyan / 255f, magenta / 255f, yellow / 255f, black / 255f);

									Color colorValue = ((evmelix_symbol081)cmyk).evmelix_symbol00();
									byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 0] = colorValue.B;
									byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 1] = colorValue.G;
									byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 2] = colorValue.R;
								}
								if (baseColorSpace.DeviceColorSpace == "/DeviceGray")
								{
									int p_in = iColorIndex;
									byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 0] = (byte)lookup[p_in];
									byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 1] = (byte)lookup[p_in];
									byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 2] = (byte)lookup[p_in];
								}
							}
							// The 4-bit and 2-bit paths ignore the mask range and make every pixel
							// opaque.
							byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 3] = 255;
						}
					}
				}
			}
			if (bitsPerComponent == 2)
			{
				int iImageWidth = data.Length / height;
				for (int iRows = 0; iRows < height; iRows++)
				{
					for (int iColumns = 0; iColumns < width; iColumns += 4)
					{
						byte bv = data[(iRows) * (iImageWidth) + (iColumns) / 4];
						int curpos = iColumns;
						int numvalues = Math.Min(width - curpos, 4);
						// Shifts 6, 4, 2, 0 take four 2-bit indices per byte, left to right.
						for (int i = 0, shift = 6; i < numvalues; i++, shift -= 2)
						{
							//Set the pixel
							int iColorIndex = (bv >> shift) & 0x03;

							if (iColorIndex <= hival)
							{
								if (baseColorSpace.DeviceColorSpace == "/DeviceRGB")
								{
									int p_in = iColorIndex * 3;
									byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 0] = lookup[p_in + 2];
									byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 1] = lookup[p_in + 1];
									byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 2] = lookup[p_in];
								}
								if (baseColorSpace.DeviceColorSpace == "/DeviceCMYK")
								{
									int p_in = iColorIndex * 4;
									byte cyan = lookup[p_in];
									byte magenta = lookup[p_in + 1];
									byte yellow = lookup[p_in + 2];
									byte black = lookup[p_in + 3];
									global::evmelix_symbol04.evmelix_symbol06 cmyk = new global::evmelix_symbol04.evmelix_symbol06(cyan / 255f, magenta / 255f, yellow / 255f, black / 255f);

									Color colorValue = ((evmelix_symbol081)cmyk).evmelix_symbol00();
									byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 0] = colorValue.B;
									byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 1] = colorValue.G;
									byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 2] = colorValue.R;
								}
								if (baseColorSpace.DeviceColorSpace == "/DeviceGray")
								{
									int p_in = iColorIndex;
									byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 0] = (byte)lookup[p_in];
									byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 1] = (byte)lookup[p_in];
									byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 2] = (byte)lookup[p_in];
								}
							}
							byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 3] = 255;
						}
					}
				}
			}
			if(bitsPerComponent == 1)
			{

					//索引编码图像
					// the long way
					if (csName != "/DeviceRGB")
					{
						// For non-RGB bases, a table of hival+1 RGB triples is built first: CMYK
						// entries are converted, Separation entries go through the base space one
						// lookup byte at a time, and a 3-component ICC table is used as is. Then
						// csName is set to /DeviceRGB so the pixel loop needs only the RGB branch.
						bool affectedByAdobeCMYK = false;
						byte[] rgb = new byte[3 * (hival + 1)];
						if (csName == "/DeviceCMYK")
						{
							for (int iColorIndex =0; iColorIndex < hival + 1; iColorIndex++)
							{
								byte cyan = lookup[4 * iColorIndex];
								byte magenta = lookup[4 * iColorIndex + 1];
								byte yellow = lookup[4 * iColorIndex + 2];
								byte black = lookup[4 * iColorIndex + 3];

								global::evmelix_symbol04.evmelix_symbol06 cmyk = new global::evmelix_symbol04.evmelix_symbol06(cyan / 255f, magenta / 255f, yellow / 255f, black / 255f);
								Color cColor = ((evmelix_symbol081)cmyk).evmelix_symbol00();

								rgb[3 * iColorIndex + 0] = cColor.R;
								rgb[3 * iColorIndex + 1] = cColor.G;
								rgb[3 * iColorIndex + 2] = cColor.B;
							}
							affectedByAdobeCMYK = true;
						}
						if (csName == "/Separation")
						{
							for (int iColorIndex =0; iColorIndex < hival + 1; iColorIndex++)
							{
								double[] dColors = new double[1];
								dColors[0] = lookup[iColorIndex];
								Color cColor = baseColorSpace.evmelix_symbol02(dColors).evmelix_symbol00();

								rgb[3 * iColorIndex + 0] = cColor.R;
								rgb[3 * iColorIndex + 1] = cColor.G;
								rgb[3 * iColorIndex + 2] = cColor.B;
							}
							affectedByAdobeCMYK = true;
						}
						if (csName == "/ICCBased")
						{
							global::evmelix_symbol07.evmelix_symbol001 iccColorSpace = baseColorSpace as global::evmelix_symbol07.evmelix_symbol001;
							if (iccColorSpace.ColorComponentsCount == 3)
							{
								rgb = lookup;
								affectedByAdobeCMYK = true;
							}
						}
						if (affectedByAdobeCMYK)
						{
							lookup = rgb;
							csName = "/DeviceRGB";
						}
					}

					// The pitch is capped at whole bytes per row; a width of 20 gives at most 3
					// bytes.
					int iImageWidth = data.Length / height;
					if (iImageWidth > (width + 7) / 8)
					{
						iImageWidth = (width + 7) / 8;
					}
					for (int iRows = 0; iRows < height; iRows++)
					{
						for (int iColumns = 0; iColumns < width; iColumns += 8)
						{
							byte current_byte = data[iRows * iImageWidth + iColumns / 8];
							for (int i =0, shift = 7; i < Math.Min(width - iColumns, 8); i++, shift--)
							{
								//Set the pixel
								int iColorIndex = (current_byte >> shift) & 0x01;

								if (iColorIndex <= hival)
								{
									if (csName == "/DeviceRGB")
									{
										int p_in = iColorIndex * 3;
										byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 0] = lookup[p_in + 2];
										byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 1] = lookup[p_in + 1];
										byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 2] = lookup[p_in];
									}
									if (csName == "/DeviceCMYK")
									{
										int p_in = iColorIndex * 4;
										byte cyan = lookup[p_in];
										byte magenta = lookup[p_in + 1];
										byte yellow = lookup[p_in + 2];
										byte black = lookup[p_in + 3];
										global::evmelix_symbol04.evmelix_symbol06 cmyk = new global::evmelix_symbol04.evmelix_symbol06(cyan / 255f, magenta / 255f, yellow / 255f, black / 255f);

										Color colorValue = ((evmelix_symbol081)cmyk).evmelix_symbol00();
										byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 0] = colorValue.B;
										byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 1] = colorValue.G;
										byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 2] = colorValue.R;
									}
									if (csName == "/DeviceGray")
									{
										int p_in = iColorIndex;
										byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 0] = (byte)lookup[p_in];
										byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 1] = (byte)lookup[p_in];
										byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 2] = (byte)lookup[p_in];
									}
								}
								//paint all pixels opaque: (255 << 24)
								byteData[iRows * iArgbIndex + 4 * (iColumns + i) + 3] = 255;
							}
						}
					}

			}
			
			return byteData;
		}

		/// <summary>
		/// Each 8-bit RGB triple is run through the CalRGB color space and stored as blue, green,
		/// red and opaque alpha. The rest of a row is skipped when the data runs short.
		/// </summary>
		private byte[] ConvertCalRgb(byte[] data, int width, int height, int bitsPerComponent, evmelix_symbol061.evmelix_symbol01 calRgb)
		{
			int iArgbIndex = width * 4;
			byte[] byteData = new byte[iArgbIndex * height];
			int iRgbIndex	= 3;
			int iRgbWidth	= width * iRgbIndex;

			if(bitsPerComponent == 8)
			{
				for(int iRows = 0; iRows < height; iRows ++)
				{
					for(int iColumns = 0; iColumns < width; iColumns ++)
					{
						if(iRows * iRgbWidth + iColumns * iRgbIndex + 2 >= data.Length)
						{
							break;
						}
						int q = iRows * iRgbWidth + iColumns * iRgbIndex;
						byte[] p_temp = new byte[iRgbIndex];
						Array.Copy(data, q, p_temp, 0, p_temp.Length);
						Color color = calRgb.evmelix_symbol01(p_temp).evmelix_symbol00();
						byteData[iRows * iArgbIndex + 4 * iColumns + 0] = (byte)color.B;
						byteData[iRows * iArgbIndex + 4 * iColumns + 1] = (byte)color.G;
						byteData[iRows * iArgbIndex + 4 * iColumns + 2] = (byte)color.R;
						byteData[iRows * iArgbIndex + 4 * iColumns + 3] = 255;
					}
				}
			}

			return byteData; 
		}

		//DeviceN NCHANNEL
		private byte[] ConvertDeviceN(byte[] data, int width, int height, int bitsPerComponent, global::evmelix_symbol08.evmelix_symbol08 deviceN)
		{
			// Each pixel has ColorantCount bytes, and the check uses > because the end of the
			// slice is exclusive. p_temp is reused for every pixel, so the color space call must
			// not keep the array.
			int iArgbIndex = width * 4;
			byte[] byteData = new byte[iArgbIndex * height];
			int iRgbaIndex = deviceN.ColorantCount;
			int iRgbWidth = width * iRgbaIndex;
			byte[] p_temp = new byte[iRgbaIndex];

			if(bitsPerComponent == 8)
			{
				for(int iRows = 0; iRows < height; iRows ++)
				{
					for(int iColumns = 0; iColumns < width; iColumns ++)
					{
						if(iRows * iRgbWidth + iColumns * iRgbaIndex + iRgbaIndex > data.Length)
						{
							break;
						}
						Array.Copy(data, iRows * iRgbWidth + iColumns * iRgbaIndex, p_temp, 0, p_temp.Length);
						Color color = deviceN.evmelix_symbol01(p_temp).evmelix_symbol00();
						byteData[iRows * iArgbIndex + 4 * iColumns + 0] = (byte)color.B;
						byteData[iRows * iArgbIndex + 4 * iColumns + 1] = (byte)color.G;
						byteData[iRows * iArgbIndex + 4 * iColumns + 2] = (byte)color.R;
						byteData[iRows * iArgbIndex + 4 * iColumns + 3] = 255;
					}
				}
			}

			return byteData; 
		}

		/// <summary>
		/// One 8-bit tint per pixel is mapped through the Separation space. With invert, each
		/// output channel is flipped, so R 40 becomes 215.
		/// </summary>
		private byte[] ConvertSeparation(byte[] data, int width, int height, int bitsPerComponent, global::evmelix_symbol081.evmelix_symbol011 separation, bool invert)
		{
			int iArgbIndex = width * 4;
			byte[] byteData = new byte[iArgbIndex * height];
			byte[] p_in = new byte[1];

			if(bitsPerComponent == 8)
			{
				for(int iRows = 0; iRows < height; iRows ++)
				{
					for(int iColumns = 0; iColumns < width; iColumns ++)
					{
						if(iRows * width + iColumns >= data.Length)
						{
							break;
						}
						p_in[0] = data[iRows * width + iColumns];
						Color color = separation.evmelix_symbol01(p_in).evmelix_symbol00();

						byteData[iRows * iArgbIndex + 4 * iColumns + 0] = invert ? (byte)(255 - color.B) : color.B;
						byteData[iRows * iArgbIndex + 4 * iColumns + 1] = invert ? (byte)(255 - color.G) : color.G;
						byteData[iRows * iArgbIndex + 4 * iColumns + 2] = invert ? (byte)(255 - color.R) : color.R;
						byteData[iRows * iArgbIndex + 4 * iColumns + 3] = 255;
					}
				}
			}

			return byteData; 
		}
		

		
		
		/// <summary>
		/// The product is computed in long so it cannot wrap. 30000x30000 needs 3,600,000,000
		/// bytes, more than int.MaxValue, and returns false.
		/// </summary>
		private static bool IsValidImageSize(int width, int height)
		{
			return width > 0 && height > 0 && (long)width * height * 4 <= int.MaxValue;
		}

		/// <summary>
		/// Locks the bitmap as 24-bit and replaces each channel c with max(0, 210 - c), so 50
		/// becomes 160 and 230 becomes 0.
		/// </summary>
		private void ReduceTones(Bitmap bitmap)
		{
			Rectangle rc = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			BitmapData bmpData = bitmap.LockBits(rc, ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
			int stride = bmpData.Stride;
			
			int iHeight = bitmap.Height;
			int iWeight = bitmap.Width;
			byte[] imgArr = new byte[stride * iHeight];
			System.Runtime.InteropServices.Marshal.Copy(bmpData.Scan0, imgArr, 0, imgArr.Length);
			for (int y = 0; y < iHeight; ++y)
			{
				for (int x = 0; x < iWeight; ++x)
				{
					int _pos = y * stride + x * 3;
					int maskValue = 210 - imgArr[_pos] < 0 ? 0 : 210 - imgArr[_pos];
					imgArr[_pos] = (byte)maskValue;
					maskValue = 210 - imgArr[_pos + 1] < 0 ? 0 : 210 - imgArr[_pos + 1];
					imgArr[_pos + 1] = (byte)maskValue;
					maskValue = 210 - imgArr[_pos + 2] < 0 ? 0 : 210 - imgArr[_pos + 2];
					imgArr[_pos + 2] = (byte)maskValue;
				}
			}
			System.Runtime.InteropServices.Marshal.Copy(imgArr, 0, bmpData.Scan0, imgArr.Length);
			bitmap.UnlockBits(bmpData);
		}

		/// <summary>
		/// Writes the soft mask's sample values into the alpha byte of each pixel. The pixels are
		/// first resampled to the mask's size when the sizes differ.
		/// </summary>
		private void ApplySoftMask(ref byte[] imgByte, ref int imgWidth, ref int imgHeight, evmelix_symbol02.ai imgSmask)
		{
			int iWidth			= imgSmask.Dictionary.evmelix_symbol01("/Width", 1);
			int iHeight			= imgSmask.Dictionary.evmelix_symbol01("/Height", 1);
			string sFilter		= imgSmask.Dictionary.evmelix_symbol01("/Filter", "");

			// A missing mask size defaults to 1x1. An invalid size returns with the image
			// unchanged.
			if(!IsValidImageSize(iWidth, iHeight))
			{
				return;
			}

			//check if decode array was inverted
			bool invert = false;
			global::evmelix_symbol011.ah decode = imgSmask.Dictionary["/Decode"] as global::evmelix_symbol011.ah;
			if(decode != null)
			{

				double[]	decodeArr = decode.cya();

				invert = decodeArr[0] == 1;
			}


			byte[] bMask = null;
			int intImgPitch = -1;

     		// If the JBIG2 filter is being used.
			if(sFilter.IndexOf("JBIG2") != -1)
			{
				// JBIG2 masks are decoded by a nested instance of this class, with transparent
				// foreground. The invert flag is cleared because that decoder already applied the
				// /Decode inversion.
				bool invertData = false;
				int strideValue = -1;

				evmelix_symbol031 imgF = new evmelix_symbol031(imgSmask);
				Bitmap imgBits = imgF.evmelix_symbol00(out invertData, true, out strideValue);
				//if it was inverted twice avoid inverting
				if(invert == true) invert = false;

				Rectangle rc = new Rectangle(0, 0, imgBits.Width, imgBits.Height);
				BitmapData bitmapData=imgBits.LockBits(rc, ImageLockMode.WriteOnly,imgBits.PixelFormat);
				// The locked stride is kept so that dga can step over row padding.
				intImgPitch = bitmapData.Stride;
				bMask = new byte[bitmapData.Stride * rc.Height];
				System.Runtime.InteropServices.Marshal.Copy(bitmapData.Scan0, bMask, 0, bMask.Length);
				imgBits.UnlockBits(bitmapData);

				imgBits.Dispose();
			}
			else
			{
				bMask			= global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(imgSmask.Stream, sFilter);
				aj dict = imgSmask.Dictionary.evmelix_symbol01("/DecodeParms", (aj)null);
				if(dict != null)
				{
					int predictor = dict.evmelix_symbol01("/Predictor", 1);
					// The predictor's column default is the image width passed in, not the mask
					// width.
					int columns = dict.evmelix_symbol01("/Columns", imgWidth);
					int colors = dict.evmelix_symbol01("/Colors", 1);
					int bpc = dict.evmelix_symbol01("/BitsPerComponent", 8);

					bMask = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(bMask, predictor, bpc, iHeight, columns, colors);
				}
			}
			
			// 1-bit masks are expanded to one byte per pixel (0 or 255). When the data came from a
			// filter, pitch -1 makes dga compute whole-byte rows.
			if(imgSmask.Dictionary.evmelix_symbol01("/BitsPerComponent", 8) == 1)
			{
				bMask = dga(bMask, iWidth, iHeight, intImgPitch);
			}

			if(iWidth != imgWidth || iHeight != imgHeight)
			{
				// The image is resampled to the mask size, and the new size goes back through the
				// ref parameters so that callers allocate the right bitmap.
				imgByte = evmelix_symbol00(imgByte, imgWidth, imgHeight, iWidth, iHeight);
				
				{
					imgWidth = iWidth;
					imgHeight = iHeight;
				}
			}

			//assumes both images have the same width and height (only width was tested)
			for(int ir = 0; ir < imgHeight; ir++)
			{
				// i1 indexes one mask byte per pixel. Positions past the mask data become opaque
				// (255).
				for(int ic = 0; ic < imgWidth * 4; ic+=4)
				{
					int i1 = ir * iWidth + ic / 4;
					if(i1 < bMask.Length)
					{
						imgByte[ir*imgWidth*4 + ic + 3] = invert ? (byte)(255 - bMask[i1]) : bMask[i1];
					}
					else
					{
						imgByte[ir*imgWidth*4 + ic + 3] = 255;
					}
				}
			}
		}



		/// <summary>
		/// Applies a 1-bit stencil mask: a set bit gives alpha 0 and a clear bit gives 255, unless
		/// /Decode starts with 1, which swaps them. The mask comes from a JBIG decode, a CCITT
		/// decode, or a filter decode.
		/// </summary>
		private void ApplyMask(ref byte[] imgByte, ref int imgWidth, ref int imgHeight, evmelix_symbol02.ai imgMask)
		{
			//check if decode array was inverted
			bool invert = false;
			global::evmelix_symbol011.ah decode = imgMask.Dictionary["/Decode"] as global::evmelix_symbol011.ah;
			if(decode != null)
			{
				global::evmelix_symbol031.ak inverterval	= decode[0] as global::evmelix_symbol031.ak;
				invert = inverterval.Value == 1;
			}

			int iWidth		= imgMask.Dictionary.evmelix_symbol01("/Width",		1);
			int iHeight		= imgMask.Dictionary.evmelix_symbol01("/Height",		1);
			string sFilter		= imgMask.Dictionary.evmelix_symbol01("/Filter",		"");

			if(!IsValidImageSize(iWidth, iHeight))
			{
				return;
			}

			byte[] bMask = null;
			int intImgPitch = 0;
			if(sFilter.IndexOf("JBIG") != -1)
			{
				evmelix_symbol031 imgF = new evmelix_symbol031(imgMask);
				bool invertData = false;
				int intStride = -1;

				Bitmap imgBits = imgF.evmelix_symbol00(out invertData, true, out intStride);

				// The nested JBIG decode is locked at the mask's declared size as 1-bit indexed,
				// so bMask holds packed rows with GDI+ stride padding.
				Rectangle rc = new Rectangle(0, 0, iWidth, iHeight);

				BitmapData bitmapData = imgBits.LockBits(rc, ImageLockMode.ReadOnly,
					PixelFormat.Format1bppIndexed);

				intImgPitch = bitmapData.Stride;
				bMask = new byte[bitmapData.Stride * iHeight];
				System.Runtime.InteropServices.Marshal.Copy(bitmapData.Scan0, bMask, 0, bMask.Length);
				imgBits.UnlockBits(bitmapData);

				imgBits.Dispose();
			}
			else if(sFilter.IndexOf("CCITTFaxDecode") != -1)
			{
				//decode Tiff CCITT Group 4
				bMask = global::evmelix_symbol01.evmelix_symbol001.evmelix_symbol00(imgMask);
				// CCITT output rows are taken as whole bytes: a width of 10 gives 2 bytes per row.
				intImgPitch = (iWidth + 7) / 8;
			}
			else
			{
				//decode ZIP, LZW and other
				bMask = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(imgMask.Stream, sFilter);
				aj dict = imgMask.Dictionary.evmelix_symbol01("/DecodeParms", (aj)null);
				if(dict != null)
				{
					int predictor = dict.evmelix_symbol01("/Predictor", 1);
					int columns = dict.evmelix_symbol01("/Columns", imgWidth);
					int colors = dict.evmelix_symbol01("/Colors", 1);
					int bpc = dict.evmelix_symbol01("/BitsPerComponent", 8);
					bMask = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(bMask, predictor, bpc, imgHeight, 
							columns, colors);
				}
				// For filter-decoded masks, the pitch is the byte count divided by the height.
				intImgPitch = bMask.Length / iHeight;
			}

			if(iWidth != imgWidth || iHeight != imgHeight)
			{
				imgByte = evmelix_symbol00(imgByte, imgWidth, imgHeight, iWidth, iHeight);
				
				{
					imgWidth = iWidth;
					imgHeight = iHeight;
				}
			}
			
			//assumes both images have the same width and height (only width was tested)
			for(int ir = 0; ir < imgHeight; ir++)
			{
				for(int ic = 0; ic < imgWidth; ic ++)
				{
					// Pixel 10 sits in byte 1 at bit index 2, so it is read with a shift of 5.
					int x0 = ic / 8;
					int i1 = ir * intImgPitch + x0;
					int imp = bMask[i1];
					int bitIndex = (ic - x0 * 8);
					int tMask = (imp >> (7 - bitIndex)) & 0x01;
					byte valmp = (byte)(tMask == 1 ? 0 : 255);
					if(invert)
					{
						valmp = (byte)(255 - valmp);
					}
					imgByte[ir*imgWidth*4 + 4 * ic + 3] = valmp;
				}
			}
		}

		/// <summary>
		/// Clears alpha for every 4-byte BGRA pixel whose blue, green and red all lie in the
		/// inclusive key range. With bounds (0,0,0)..(10,10,10), pixel (5,5,5) becomes transparent.
		/// </summary>
		private void ApplyColorKeyMask(byte[] data, evmelix_symbol081 lowerColor, evmelix_symbol081 upperColor)
		{
			Color lowerLimit = lowerColor.evmelix_symbol00();
			Color upperLimit = upperColor.evmelix_symbol00();

			byte lowerRed = lowerLimit.R;
			byte lowerGreen = lowerLimit.G;
			byte lowerBlue = lowerLimit.B;
			
			byte upperRed = upperLimit.R;
			byte upperGreen = upperLimit.G;
			byte upperBlue = upperLimit.B;
			
			
			for(int iX = 0; iX < data.Length; iX += 4)
			{
				if (data[iX + 0] >= lowerBlue && data[iX + 1] >= lowerGreen && data[iX + 2] >= lowerRed &&
					data[iX + 0] <= upperBlue && data[iX + 1] <= upperGreen && data[iX + 2] <= upperRed)
				{
					data[iX + 3] = 0;
				}
			}
		}


		/// <summary>
		/// Redraws the source into a 32-bit ARGB bitmap, so the byte version can work on a known
		/// layout, and disposes the source. Callers must use the returned bitmap instead of the
		/// source.
		/// </summary>
		private Bitmap ApplySoftMask(Bitmap source, evmelix_symbol02.ai softMask)
		{
			Bitmap image = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
			using (Graphics gr = System.Drawing.Graphics.FromImage(image))
			{
				gr.DrawImage(source, 0, 0, source.Width, source.Height);
			}

			source.Dispose();

			Rectangle rc = new Rectangle(0, 0, image.Width, image.Height);
			BitmapData bitmapData = image.LockBits(rc, ImageLockMode.ReadWrite,
				PixelFormat.Format32bppArgb);
			byte[] imageData = new byte[bitmapData.Stride * image.Height];
			System.Runtime.InteropServices.Marshal.Copy(bitmapData.Scan0, imageData, 0, imageData.Length);

			int pixIndex = image.Width;
			int lines = image.Height;
			ApplySoftMask(ref imageData, ref pixIndex, ref lines, softMask);

			// If the mask changed the size, the locked bitmap is replaced by one of the new size
			// before the bytes are written back.
			if(lines != image.Height || pixIndex != image.Width)
			{
				image.UnlockBits(bitmapData);
				image.Dispose();
				image = new Bitmap(pixIndex, lines, PixelFormat.Format32bppArgb);
				rc = new Rectangle(0, 0, pixIndex, lines);
				bitmapData = image.LockBits(rc, ImageLockMode.WriteOnly,
					PixelFormat.Format32bppArgb);
			}

			System.Runtime.InteropServices.Marshal.Copy(imageData, 0, bitmapData.Scan0, imageData.Length);
			image.UnlockBits(bitmapData);

			return image;

		}

		/// <summary>
		/// Same flow as the soft-mask wrapper, but for a stencil mask. The copy takes the source's
		/// resolution so that DrawImage at (0,0) without a size draws the pixels one to one.
		/// </summary>
		private Bitmap ApplyMask(Bitmap source, evmelix_symbol02.ai mask)
		{


			Bitmap image = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
			image.SetResolution(source.HorizontalResolution, source.VerticalResolution);
			using (Graphics gr = System.Drawing.Graphics.FromImage(image))
			{
				gr.DrawImage(source, 0, 0);
			}
			source.Dispose();

			Rectangle rc = new Rectangle(0, 0, image.Width, image.Height);
			BitmapData bitmapData = image.LockBits(rc, ImageLockMode.WriteOnly,
				PixelFormat.Format32bppArgb);
			byte[] imageData = new byte[bitmapData.Stride * image.Height];
			System.Runtime.InteropServices.Marshal.Copy(bitmapData.Scan0, imageData, 0, imageData.Length);
			
			int pixIndex = image.Width;
			int lines = image.Height;
			ApplyMask(ref imageData, ref pixIndex, ref lines, mask);

			if(lines != image.Height || pixIndex != image.Width)
			{
				image.UnlockBits(bitmapData);
				image.Dispose();
				image = new Bitmap(pixIndex, lines, PixelFormat.Format32bppArgb);
				rc = new Rectangle(0, 0, pixIndex, lines);
				bitmapData = image.LockBits(rc, ImageLockMode.WriteOnly,
					PixelFormat.Format32bppArgb);
			}

			System.Runtime.InteropServices.Marshal.Copy(imageData, 0, bitmapData.Scan0, imageData.Length);
			image.UnlockBits(bitmapData);



			return image;

		}


		/// <summary>
		/// Redraws the source into 32-bit ARGB, disposes it, and clears alpha on pixels inside the
		/// key range. The size never changes here.
		/// </summary>
		private Bitmap ApplyColorKeyMask(Bitmap source, evmelix_symbol081 lowerLimit, evmelix_symbol081 upperLimit)
		{
			Bitmap image = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
			source.SetResolution(image.HorizontalResolution, image.VerticalResolution);
			using (Graphics gr = System.Drawing.Graphics.FromImage(image))
			{
				gr.DrawImage(source, 0, 0, source.Width, source.Height);
			}
			source.Dispose();

			Rectangle rc = new Rectangle(0, 0, image.Width, image.Height);
			BitmapData bitmapData = image.LockBits(rc, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			byte[] imageData = new byte[bitmapData.Stride * image.Height];
			System.Runtime.InteropServices.Marshal.Copy(bitmapData.Scan0, imageData, 0, imageData.Length);

			ApplyColorKeyMask(imageData, lowerLimit, upperLimit);

			System.Runtime.InteropServices.Marshal.Copy(imageData, 0, bitmapData.Scan0, imageData.Length);
			image.UnlockBits(bitmapData);

			return image;
		}

		/// <summary>
		/// Locks the bitmap in its own pixel format and copies the bytes out. The bytes are
		/// remapped only for the two handled color space types, and they are always written back.
		/// </summary>
		private void ApplyColorSpace(Bitmap bitmap, global::evmelix_symbol081.evmelix_symbol011 colorSpace)
		{
			int iWidth	= bitmap.Width;
			int iHeight	= bitmap.Height;
		

			Rectangle rc = new Rectangle(0, 0, iWidth, iHeight);
			BitmapData bmpData = bitmap.LockBits(rc, ImageLockMode.WriteOnly, bitmap.PixelFormat);
			int stride = bmpData.Stride;

			byte[] toRGB = new byte[stride * iHeight];
			System.Runtime.InteropServices.Marshal.Copy(bmpData.Scan0, toRGB, 0, toRGB.Length);

			global::evmelix_symbol021.evmelix_symbol051 iccColorSpace = colorSpace as global::evmelix_symbol021.evmelix_symbol051;
			if (iccColorSpace != null)
			{
				ApplyColorSpace(toRGB, bitmap.PixelFormat, iWidth, iHeight, stride, bitmap, iccColorSpace);
			}
			else
			{
				global::evmelix_symbol011.evmelix_symbol031 lCs = colorSpace as global::evmelix_symbol011.evmelix_symbol031;
				if (lCs != null)
				{
					ApplyColorSpace(toRGB, bitmap.PixelFormat, iWidth, iHeight, stride, bitmap, lCs);
				}
			}
			System.Runtime.InteropServices.Marshal.Copy(toRGB, 0, bmpData.Scan0, toRGB.Length);
			bitmap.UnlockBits(bmpData);
		}

		/// <summary>
		/// Converts each pixel to a gray level, (R+G+B)/765, and maps it through the ICC-based
		/// space: white gives 1.0 and (51,102,153) gives 0.4. Only 8-bit indexed and 24-bit RGB are
		/// handled.
		/// </summary>
		private void ApplyColorSpace(byte[] toRGB, PixelFormat px, int imWidth, 
			int imHeight, int stride, Bitmap img, global::evmelix_symbol021.evmelix_symbol051 iccBased)
		{

			if(px == PixelFormat.Format8bppIndexed)
			{
				ColorPalette imgPalette = img.Palette;
				// The new palette is filled only for indices some pixel uses. Unused entries get
				// the default Color value.
				Color[] tColors = new Color[imgPalette.Entries.Length];
				for (int rows = 0; rows < imHeight; rows++)
				{
					for(int cols = 0; cols < imWidth; cols++)
					{
						int imgoff  = rows*stride+cols;

						int iIndex = (toRGB[imgoff]);
						Color dColor = imgPalette.Entries[iIndex];
						double[] dD = new double[1];
						dD[0] = (dColor.R + dColor.G + dColor.B) / 765f;
						dColor = iccBased.evmelix_symbol02(dD).evmelix_symbol00();
						tColors[iIndex] = dColor;
					}
				}
				for (int aTcolors = 0; aTcolors < tColors.Length; aTcolors++)
				{
					imgPalette.Entries[aTcolors] = tColors[aTcolors];
				}
				img.Palette = imgPalette;
			}
			else if(px == PixelFormat.Format24bppRgb)
			{
				for(int rows = 0; rows < imHeight; rows++)
				{
					for(int cols = 0; cols < imWidth; cols++)
					{
						int imgoff  = rows*stride+cols*3;
                		
						double[] dD = new double[1];
						dD[0] = (toRGB[imgoff+0] + toRGB[imgoff+1] + toRGB[imgoff+2]) / 765f;
						Color c = iccBased.evmelix_symbol02(dD).evmelix_symbol00();
						toRGB[imgoff+0] = c.B;
						toRGB[imgoff+1] = c.G;
						toRGB[imgoff+2] = c.R;
					}
				}
			}
		}

		
		
		/// <summary>
		/// Maps R to 0..100 (R × 100/255) and G and B linearly into Range[0..1] and Range[2..3].
		/// With a range of [-128 127 -128 127], G 0 becomes -128 and G 255 becomes 127. Then each
		/// color goes through the space.
		/// </summary>
		private void ApplyColorSpace(byte[] toRGB, PixelFormat px, int imWidth, 
			 int imHeight, int stride, Bitmap img, global::evmelix_symbol011.evmelix_symbol031 decodeMode)
		{
			double decoderStep = (100.0/255);
			
			double inverteDecode = (decodeMode.Range[1] - decodeMode.Range[0])/255;
			double inverteDecode1 = (decodeMode.Range[3] - decodeMode.Range[2])/255;

			if(px == PixelFormat.Format8bppIndexed)
			{
				ColorPalette imgPalette = img.Palette;
				Color[] tColors = new Color[imgPalette.Entries.Length];
				for (int rows = 0; rows < imHeight; rows++)
				{
					for(int cols = 0; cols < imWidth; cols++)
					{
						int imgoff  = rows*stride+cols;
						int iIndex = toRGB[imgoff];
						Color dColor = imgPalette.Entries[iIndex];
						double[] dD = new	double[3];
						dD[0] = decoderStep * dColor.R ;
						dD[1] = inverteDecode * dColor.G + decodeMode.Range[0];
						dD[2] = inverteDecode1 * dColor.B + decodeMode.Range[2];
						dColor = decodeMode.evmelix_symbol02(dD).evmelix_symbol00();
						tColors[iIndex] = dColor;
					}
				}
				for (int aTcolors = 0; aTcolors < tColors.Length; aTcolors++)
				{
					imgPalette.Entries[aTcolors] = tColors[aTcolors];
				}
				img.Palette = imgPalette;
			}
			else if(px == PixelFormat.Format24bppRgb)
			{
				for(int rows = 0; rows < imHeight; rows++)
				{
					for(int cols = 0; cols < imWidth; cols++)
					{
						int imgoff  = rows*stride+cols*3;
						double[] dD = new double[3];
						// 24-bit pixels are stored blue, green, red, so offset 2 is red and feeds
						// the first component.
						dD[0] = decoderStep * toRGB[imgoff+2] ;
						dD[1] = inverteDecode * toRGB[imgoff+1] + decodeMode.Range[0];
						dD[2] = inverteDecode1 * toRGB[imgoff+0] + decodeMode.Range[2];
						Color hl = decodeMode.evmelix_symbol02(dD).evmelix_symbol00();
						toRGB[imgoff+0] = hl.B;
						toRGB[imgoff+1] = hl.G;
						toRGB[imgoff+2] = hl.R;
					}
				}
			}
		}


		/// <summary>
		/// For 32-bit ARGB bitmaps, every nonzero alpha is replaced by the given value. Fully
		/// transparent pixels stay transparent: with alpha 128, 255 becomes 128 and 0 stays 0.
		/// </summary>
		internal static void evmelix_symbol00(Bitmap bitmap, byte alpha)
		{
			if(bitmap.PixelFormat == PixelFormat.Format32bppArgb)
			{
				Rectangle rc = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
				BitmapData bmpData = bitmap.LockBits(rc, ImageLockMode.WriteOnly, 
					PixelFormat.Format32bppArgb);
				byte[] imageData = new byte[bmpData.Stride * bitmap.Height];
				System.Runtime.InteropServices.Marshal.Copy(bmpData.Scan0, imageData, 0, imageData.Length);

				for(int it = 0; it < imageData.Length; it += 4)
				{
					if(imageData[it+3] != 0)
					{
						imageData[it+3] = alpha;
					}
				}

				System.Runtime.InteropServices.Marshal.Copy(imageData, 0, bmpData.Scan0, imageData.Length);
				bitmap.UnlockBits(bmpData);
			}
		}



		/// <summary>
		/// Resamples BGRA bytes to a new size with bicubic GDI+ drawing and returns
		/// resizeWidth*4*resizeHeight bytes. The input must fill the original size exactly.
		/// </summary>
		internal static byte[] evmelix_symbol00(byte[] byteDataInput, int origImageWidth,
			int origImageHeight, int resizeWidth, int resizeHeight)
		{
			Bitmap tInput = new Bitmap(origImageWidth, origImageHeight, PixelFormat.Format32bppArgb);


			Rectangle rc = new Rectangle(0, 0, origImageWidth, origImageHeight);
			BitmapData bmpData = tInput.LockBits(rc, ImageLockMode.WriteOnly,
												PixelFormat.Format32bppArgb);
			System.Runtime.InteropServices.Marshal.Copy(byteDataInput, 0, bmpData.Scan0, byteDataInput.Length);
			tInput.UnlockBits(bmpData);

			Bitmap tOutput = new Bitmap(resizeWidth, resizeHeight, PixelFormat.Format32bppArgb);
			using (Graphics tGraphics = System.Drawing.Graphics.FromImage(tOutput))
			{
				tGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				tGraphics.DrawImage(tInput, 
					new Rectangle(0, 0, resizeWidth, resizeHeight),
					new Rectangle(0, 0, origImageWidth, origImageHeight),
					GraphicsUnit.Pixel);
			}
			tInput.Dispose();
			tInput = null;

			rc = new Rectangle(0, 0, resizeWidth, resizeHeight);
			bmpData = tOutput.LockBits(rc, ImageLockMode.ReadOnly,
				PixelFormat.Format32bppArgb);
			byteDataInput = new byte[bmpData.Stride * resizeHeight];
			System.Runtime.InteropServices.Marshal.Copy(bmpData.Scan0, byteDataInput, 0, byteDataInput.Length);
			tOutput.UnlockBits(bmpData);
			tOutput.Dispose();
			tOutput = null;

			return byteDataInput;

		}

		/// <summary>
		/// Expands packed 1-bit rows into one byte per pixel (0 or 255), most significant bit
		/// first. Pitch -1 means whole-byte rows: with width 10 that is 2 bytes per row, and byte
		/// 0xA0 gives 255, 0, 255, 0, 0, 0, 0, 0.
		/// </summary>
		internal static byte[] dga(byte[] data, int width, int height, int pitch)
		{
			int rowPitch = ((pitch !=  - 1) ? pitch : ((width + 7) / 8));

			byte[] result = new byte[width * height];
			for (int row = 0; row < height; row++)
			{
				for (int column = 0; column < width; column += 8)
				{
					byte current = (byte)((data[row * rowPitch + column / 8]));

					byte value1 = (byte)(((((current >> 7) & 1)) * 255));

					result[row * width + column] = value1;

					if ((column + 1 < width))
					{
						byte value2 = (byte)(((((current >> 6) & 1)) * 255));

						result[row * width + column + 1] = value2;
					}

					if ((column + 2 < width))
					{
						byte value3 = (byte)(((((current >> 5) & 1)) * 255));

						result[row * width + column + 2] = value3;
					}

					if ((column + 3 < width))
					{
						byte value4 = (byte)(((((current >> 4) & 1)) * 255));

						result[row * width + column + 3] = value4;
					}

					if ((column + 4 < width))
					{
						byte value5 = (byte)(((((current >> 3) & 1)) * 255));

						result[row * width + column + 4] = value5;
					}

					if ((column + 5 < width))
					{
						byte value6 = (byte)(((((current >> 2) & 1)) * 255));

						result[row * width + column + 5] = value6;
					}

					if ((column + 6 < width))
					{
						byte value7 = (byte)(((((current >> 1) & 1)) * 255));

						result[row * width + column + 6] = value7;
					}

					if ((column + 7 < width))
					{
						byte value8 = (byte)((((current & 1)) * 255));

						result[row * width + column + 7] = value8;
					}
				}
			}

			return result;
		}
	}
}
