/*
 * Turns an image byte stream into raw pixel rows written to a PDF stream. The constructor reads
 * the color space and Height from the given dictionary. Invoke first strips any bytes before the
 * first 0xFF from a PDFBlockStream input. It then takes one of two paths: System.Drawing decodes
 * the image and its rows are copied out in RGB order, or DecodeHelper does the work when the color
 * space is indexed, the BoundsEnabled flag is set, or the caller marks the input as image data.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class FunctionInvoker
	{
		private PDFCosDictionary function;
		private bool useIndexed;
		private int matrixSize;
		private bool useBgr;
		
		internal FunctionInvoker(PDFCosDictionary function)
		{
			this.function = function;
			if (this.function != null)
			{
				string type = this.function.GetProperty(PDF4NET.Core.PDFNames.ColorSpace, "");
				useIndexed = GetIsIndexed(this.function);
				// Falls back to -1 when Height is missing; with a null dictionary the flag stays
				// false and this stays 0.
				matrixSize = this.function.GetIntProperty(PDF4NET.Core.PDFNames.Height, -1);
			}
		}

		/// <summary>
		/// Setting this to true sends every later Invoke call to DecodeHelper instead of Bitmap.
		/// </summary>
		internal bool BoundsEnabled
		{
			get
			{
				return useBgr;
			}
			set
			{
				useBgr = value;
			}
		}

		/// <summary>
		/// True for a ColorSpace name of "Indexed" or "I", or for an array whose first entry is the
		/// name "Indexed" and whose second entry is a stream with N equal to 4.
		/// </summary>
		private bool GetIsIndexed(PDFCosDictionary function)
		{
			bool isIndexed = false;
			PDFCosName csName = function[PDF4NET.Core.PDFNames.ColorSpace] as PDFCosName;
			if (csName != null)
			{
				isIndexed = (csName.Value == "Indexed" ||
					csName.Value == "I");
			}
			else
			{
				PDFCosArray array = function[PDF4NET.Core.PDFNames.ColorSpace] as PDFCosArray;
				if (array != null)
				{
					if (array.Length > 0)
					{
						csName = array[0] as PDFCosName;
						if (csName != null)
						{
							if (csName.Value == "Indexed")
							{
								PDFCosStream pdfstream = array[1] as PDFCosStream;
								if (pdfstream != null)
								{
									isIndexed = pdfstream.GetIntProperty(PDF4NET.Core.PDFNames.N, 0) == 4;
								}
							}
						}
					}
				}
			}
			return isIndexed;
		}

		[System.Security.SecuritySafeCritical]
		internal PDF4NET.Core.PDFStream Invoke(Stream inputStream, bool isNewStream, bool isImageData)
		{
			// Gives the caller a new PDFBlockStream holding the output.
			PDF4NET.Core.PDFBlockStream outputStream = new PDF4NET.Core.PDFBlockStream();
			Invoke(inputStream, outputStream, isNewStream, isImageData);
			return outputStream;
		}
		
		[System.Security.SecuritySafeCritical]
		internal void Invoke(Stream inputStream, PDF4NET.Core.PDFStream outputStream, bool isNewStream, bool isImageData)
		{
			PDF4NET.Core.PDFBlockStream pbs = inputStream as PDF4NET.Core.PDFBlockStream;
			if (pbs != null)
			{
				// check for padding.Should the stream be padding ridded ?
				int zeros = 0;

				// Skips leading bytes until a 0xFF is read; for input 00 00 FF D8, zeros ends at 3
				// and the 0xFF has already been consumed.
				int current = pbs.Peek();
				while (current != (byte) 0xFF)
				{
					current = pbs.ReadByte();
					zeros++;
					// If the stream ends before any 0xFF, nothing is written to the output.
					if (current == -1)
					{
						return;
					}
				}
				// Position steps back one so the copy starts at the 0xFF, giving a new stream that
				// begins FF D8 and is rewound to 0.
				if (zeros > 0)
				{
					// step back
					pbs.Position = pbs.Position - 1;
					// dump in temp
					byte[] buf = new byte[65536];
					PDF4NET.Core.PDFBlockStream tempStream = new PDF4NET.Core.PDFBlockStream();
					int bytesRead = pbs.Read(buf, 0, buf.Length);
					while (bytesRead > 0)
					{
						tempStream.Write(buf, 0, bytesRead);
						bytesRead = pbs.Read(buf, 0, buf.Length);
					}
					inputStream = tempStream;

					// reset position
					inputStream.Position = 0;
				}
			}
			// Only the Bitmap path can handle the stream here; indexed color, the flag, or image
			// data go to DecodeHelper.
			if (!this.useIndexed && !this.useBgr && !isImageData)
			{
				Bitmap bm = null;
                try
                {
                    bm = new Bitmap(inputStream);
                }
                catch    // wrong format. ignore the transformation
                {
                    // If the data is not a format Bitmap can read, the output stream is left
                    // untouched.
                    return;
                }
                
                // 8-bit indexed images keep one byte per pixel; every other format is locked as
                // 24bpp RGB.
                int inComponentsCount = bm.PixelFormat == System.Drawing.Imaging.PixelFormat.Format8bppIndexed ? 1 : 3;
				int width = bm.Width;
				int height = bm.Height;

				Rectangle rect = new Rectangle(0, 0, width, height);

				BitmapData data = bm.LockBits(rect, ImageLockMode.ReadWrite, inComponentsCount == 3 ? System.Drawing.Imaging.PixelFormat.Format24bppRgb : bm.PixelFormat);
				// Stride can exceed width times components because GDI+ pads each row to 4 bytes
				// (width 5 gives 15 bytes, stride 16), so only the pixel bytes are ever used.
				int stride = data.Stride;
				byte[] ri = new byte[stride];

				IntPtr ptrFirstPixel = data.Scan0;

				if (inComponentsCount == 3)
				{
					if (isNewStream)
					{
						// The cast throws if outputStream is not a PDFImageStream; pixels go into
						// the first strip tightly packed, so it must hold width*height*3 bytes.
						byte[] arrDestination = ((PDF4NET.Core.PDFImageStream)outputStream).Strips[0];
						for (int row = 0; row < height; row++)
						{
							Marshal.Copy(ptrFirstPixel, ri, 0, ri.Length);
                            for (int col = 0; col < width; col++)
                            {
                                int offset = 3 * (row * width + col);

                                // GDI+ keeps 24bpp pixels in B,G,R order, so the bytes are
                                // reversed to get R,G,B.
                                arrDestination[offset + 0] = ri[inComponentsCount * col + 2];
                                arrDestination[offset + 1] = ri[inComponentsCount * col + 1];
                                arrDestination[offset + 2] = ri[inComponentsCount * col + 0];
                            }
							ptrFirstPixel = new IntPtr(ptrFirstPixel.ToInt64() + stride);
						}
					}
					else
					{
						for (int row = 0; row < height; row++)
						{
							Marshal.Copy(ptrFirstPixel, ri, 0, ri.Length);
							for (int col = 0; col < width; col++)
							{
								// Swaps blue and red in place in the row buffer before the padded
								// row is trimmed and written.
								byte blue = ri[inComponentsCount * col];
								ri[inComponentsCount * col + 0] = ri[inComponentsCount * col + 2];
								ri[inComponentsCount * col + 2] = blue;
							}
							outputStream.Write(ri, 0, width * inComponentsCount);
							ptrFirstPixel = new IntPtr(ptrFirstPixel.ToInt64() + stride);
						}
					}
				}
				else
				{
					// Palette indices are copied unchanged, one byte per pixel, with no palette
					// lookup.
					for (int row = 0; row < height; row++)
					{
						Marshal.Copy(ptrFirstPixel, ri, 0, stride);
						outputStream.Write(ri, 0, width * inComponentsCount);
						ptrFirstPixel = new IntPtr(ptrFirstPixel.ToInt64() + stride);
					}
				}


				bm.UnlockBits(data);

				bm.Dispose();
			}
			else
			{
				DecodeHelper dh = new DecodeHelper(inputStream);

				if (dh.Decode(this.useIndexed, this.matrixSize))
				{
					dh.ReallyDecode(outputStream, isNewStream);
					return;
				}
				// When DecodeHelper rejects the data, the output is emptied rather than left
				// partly written.
				outputStream.SetLength(0);
				return;
			}
		}
	}
}
