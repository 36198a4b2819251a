/*
 * Reads a Windows bitmap from a seekable stream and turns it into a PDF image object. ClearEditor
 * must run first. It parses the headers, fills width, height, bitsPerPixel and colorTable, and
 * writes every pixel row into imageStream in top-to-bottom order; for 32 bpp it also writes alpha
 * bytes into smaskStream. UncheckForm then reads that shared state to build the image dictionary,
 * choosing the colour space from the bit depth and attaching a soft mask when alpha was collected.
 * AddProcess is an independent static signature test that leaves the decoder state untouched.
 */
using System;
using System.IO;

using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Imaging.Bmp;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Imaging.Bmp
{
	#region Bitmap decode exception

	/// <summary>
	///  The exception class representing bitmap decode exceptions.
	/// </summary>
	public class BmpDecodeException : PDFImageDecodeException
	{
		/// <summary>
		/// Initializes a new instance of the BmpDecodeException class.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public BmpDecodeException(string message):
			base(message)
		{
		}
	}

	#endregion
}

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	/// <summary>
	/// Encapsulates an internal bitmap decoder.
	/// </summary>
	internal class OutlineInfo
	{
		/// <summary>
		/// Pixel width as read from the info header.
		/// </summary>
		private int width;
		/// <summary>
		/// Always non-negative after ClearEditor; the sign stored in the file only decides the row
		/// order.
		/// </summary>
		private int height;
		private int bitsPerPixel;
		/// <summary>
		/// RGB triples, three bytes per entry, sized for 2^bitsPerPixel entries and filled only for
		/// 1, 4 and 8 bpp.
		/// </summary>
		private byte[] colorTable;
		/// <summary>
		/// Created only for 32 bpp; UncheckForm checks it for null to decide whether to attach a
		/// soft mask.
		/// </summary>
		private PDFBlockStream smaskStream;
		private PDFBlockStream imageStream;


		internal OutlineInfo ()
		{
			imageStream = new PDFBlockStream();
		}

		/// <summary>
		/// Reads the headers from the current position but later seeks to absolute offsets, so the
		/// file header must start at position 0 of a stream that supports Seek.
		/// </summary>
		internal void ClearEditor(Stream srcStm)
		{
			BinaryReader reader = new BinaryReader(srcStm);
			
			//BitmapFileHeader 
			if(reader.ReadInt16() != 0x4D42)
			{
				// The two-byte type field at the start of the file header did not match.
				throw new BmpDecodeException("Invalid bitmap image.");
			}
			byte[] fileSize = reader.ReadBytes(8); //BfSize BfReserved1 BfReserved2
			// Absolute offset of the pixel array from the start of the file; every row read below
			// is addressed from here.
			int biOffBits = reader.ReadInt32();
	
			//BitmapInfoHeader
			int biSize = reader.ReadInt32();
			this.width = reader.ReadInt32();
			this.height =  reader.ReadInt32();
			// Stored row to emit for each output line. Bottom-up files with height 3 give 2,1,0; a
			// height of -3 (top-down) gives 0,1,2.
			int[] lineIndexes = new int[this.height < 0 ? -this.height : this.height];
			
			if(this.height < 0)
			{
				this.height = -this.height;
				for(int i = 0; i < this.height; i++)
					lineIndexes[i] = i;
			}else
			{
				for(int i = 0; i < this.height; i++)
					lineIndexes[i] = this.height - i - 1;
			}
			
			short a = reader.ReadInt16();

			this.bitsPerPixel =  reader.ReadInt16(); 
			// Remaining 24 bytes of the 40-byte info header.
			byte[] info = reader.ReadBytes(24);
			
			//Color table

			if(bitsPerPixel == 1 || bitsPerPixel == 4|| bitsPerPixel == 8)
			{
				// 2, 16 or 256 entries for 1, 4 or 8 bpp.
				int numColors = (int)Math.Pow(2, bitsPerPixel);
				colorTable = new byte[3 *numColors];
				// The table follows the whole info header and may list fewer colours (biClrUsed).
				int usedColors = BitConverter.ToInt32(info, 16);
				if(usedColors > 0 && usedColors < numColors)
					numColors = usedColors;
				// 14 is the file header size, so the table is found right after an info header of
				// any length biSize.
				srcStm.Seek(14 + biSize, SeekOrigin.Begin);
				
				for(int i = 0; i < numColors; i++)
				{
					// Entries are stored blue, green, red, reserved; they are written back to
					// front so the table holds RGB and the fourth byte is dropped.
					colorTable[i * 3 + 2] = reader.ReadByte();
					colorTable[i * 3 + 1] = reader.ReadByte();
					colorTable[i * 3] = reader.ReadByte();
					byte b = reader.ReadByte();
				}
			}
   
			srcStm.Seek(biOffBits, SeekOrigin.Begin);
			switch (bitsPerPixel)
			{
				case 24:
					// Rows are padded to a multiple of 4 bytes: width 5 gives 15 raw bytes, padded
					// to 16.
					int rawLineSize = 3*this.width;
					if(rawLineSize%4 != 0)
						rawLineSize = rawLineSize + 4 - rawLineSize%4;
					
					byte[] bufrgb = new byte[rawLineSize];
					byte[] linergb = new byte[3*this.width];
					
					foreach (int i in lineIndexes)
					{
						// Row i of the file starts at biOffBits + i*rawLineSize, so rows are
						// fetched in lineIndexes order rather than read sequentially.
						long r = srcStm.Seek(biOffBits + i*rawLineSize, SeekOrigin.Begin);
						int l = srcStm.Read(bufrgb, 0, rawLineSize);

						for(int j = 0; j < this.width;j++)
						{
							int pos = 3*j;
							int pos8 = 3*j;
							// Pixels are stored as BGR and reordered to RGB.
							linergb[pos8] = bufrgb[pos + 2];
							linergb[pos8 + 1] = bufrgb[pos + 1];
							linergb[pos8 + 2] = bufrgb[pos];
						}
						imageStream.Write(linergb, 0, linergb.Length);
					}
					break;

				case 16:
					// Width 3 gives 6 bytes, padded to 8.
					rawLineSize = 2*this.width;
					if(rawLineSize%4 != 0)
						rawLineSize = rawLineSize + 4 - rawLineSize%4;
					
					bufrgb = new byte[rawLineSize];
					linergb = new byte[3*this.width];
					
					foreach (int i in lineIndexes)
					{
						long r = srcStm.Seek(biOffBits + i*rawLineSize, SeekOrigin.Begin);
						int l = srcStm.Read(bufrgb, 0, rawLineSize);
						
						for(int j = 0; j < this.width;j++)
						{
							int pos = 2*j;
							int pos8 = 3*j;
							// Each pixel is a little-endian 16-bit value.
							int rgb = bufrgb[pos] + bufrgb[pos + 1]*256; 
							//xxRRRRRGGGGGBBBBB  
							linergb[pos8] = (byte)(((rgb & 31744) >> 10) / 31.0F * 255);
							linergb[pos8 + 1] = (byte)(((rgb & 992) >> 5) / 31.0F * 255);
							linergb[pos8 + 2] = (byte)((rgb & 31) / 31.0F * 255);
						}
						imageStream.Write(linergb, 0, linergb.Length);
					}
					break;
					
				case 32:
					smaskStream = new PDFBlockStream();
					
					// Four bytes per pixel is already a multiple of 4, so no padding step is
					// needed.
					rawLineSize = 4*this.width;
					bufrgb = new byte[rawLineSize];
					linergb = new byte[3*this.width];
					byte[] linea = new byte[this.width];
					
					foreach (int i in lineIndexes)
					{
						long r = srcStm.Seek(biOffBits + i*rawLineSize, SeekOrigin.Begin);
						int l = srcStm.Read(bufrgb, 0, rawLineSize);
						
						for(int j = 0; j < this.width;j++)
						{
							int pos = 4*j;
							int pos8 = 3*j;
							//BBBBBBBB GGGGGGGG RRRRRRRR AAAAAAAA
							linergb[pos8] = bufrgb[pos + 2];
							linergb[pos8 + 1] = bufrgb[pos + 1];
							linergb[pos8 + 2] = bufrgb[pos];
							// The fourth byte goes to a separate line that becomes the soft mask.
							linea[j] = bufrgb[pos + 3];
						}
						imageStream.Write(linergb, 0, linergb.Length);
						smaskStream.Write(linea, 0, linea.Length);
					}
					break;

				case 8:
					rawLineSize = this.width;
					if(rawLineSize%4 != 0)
						rawLineSize = rawLineSize + 4 - rawLineSize%4;
					
					byte[] linep8 = new byte[rawLineSize];
					
					foreach (int i in lineIndexes)
					{
						long r = srcStm.Seek(biOffBits + i*rawLineSize, SeekOrigin.Begin);
						int l = srcStm.Read(linep8, 0, rawLineSize);
						// Only width bytes are kept, so row padding is dropped; the palette
						// indices pass through unchanged.
						imageStream.Write(linep8, 0, this.width);
					}
					break;

				case 4:
					// Two pixels per byte: width 5 needs 3 bytes, padded to 4.
					rawLineSize = (this.width + 1)/2;
					if(rawLineSize%4 != 0)
						rawLineSize = rawLineSize + 4 - rawLineSize%4;

					byte[] linep4 = new byte[rawLineSize];
					
					// Unpadded byte count actually written per row.
					int w = (this.width + 1)/2;

					foreach (int i in lineIndexes)
					{
						long r = srcStm.Seek(biOffBits + i*rawLineSize, SeekOrigin.Begin);
						int l = srcStm.Read(linep4, 0, rawLineSize);
						imageStream.Write(linep4, 0, w);
					}
					break;

				case 1:
					// Eight pixels per byte: width 10 needs 2 bytes, padded to 4; w1 keeps the
					// unpadded 2.
					rawLineSize = (this.width + 7)/8;
					int w1 = rawLineSize;
					if(rawLineSize%4 != 0)
						rawLineSize = rawLineSize + 4 - rawLineSize%4;

					byte[] line1 = new byte[rawLineSize];

					foreach (int i in lineIndexes)
					{
						long r = srcStm.Seek(biOffBits + i*rawLineSize, SeekOrigin.Begin);
						int l = srcStm.Read(line1, 0, rawLineSize);
						imageStream.Write(line1, 0, w1);
					}
					break;
			}
		}

		/// <summary>
		/// Depends on the state left by ClearEditor; it rewinds imageStream so the whole buffer is
		/// consumed.
		/// </summary>
		internal PDFCosStream UncheckForm()
		{	
			PDFCosStream bmpStream = new PDFCosStream();
			
			bmpStream[PDFNames.Subtype] = PDFNames.Image;
			bmpStream[PDFNames.Width] = new PDFCosNumber(width);
			bmpStream[PDFNames.Height] = new PDFCosNumber(height);
			// Indexed data keeps its index depth, while 16, 24 and 32 bpp have already been
			// expanded to 8 bits per RGB channel.
			bmpStream[PDFNames.BitsPerComponent] = new PDFCosNumber(bitsPerPixel <= 8 ? bitsPerPixel : 8);
	
			imageStream.Position = 0;
			switch(bitsPerPixel)
			{
				case 24:
				case 16:
				case 32:
					bmpStream[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
					break;

				case 8:
				case 4:
					PDFIndexedColorSpace colorSpace = new PDFIndexedColorSpace(); 
					colorSpace.BaseColorSpace = new PDFRgbColorSpace();
					// 16 or 256 entries, matching the full colorTable size.
					colorSpace.ColorCount = (int)Math.Pow(2, bitsPerPixel);
					colorSpace.ColorTable = colorTable;
					bmpStream[PDFNames.ColorSpace] = colorSpace.CosObject;
					break;

				case 1:
					// The 1 bpp case writes an inline Indexed array with highest index 1 and the
					// 6-byte table.
					PDFCosArray palette1 = new PDFCosArray();
					palette1.Add(PDFNames.Indexed);
					palette1.Add(PDFNames.DeviceRGB);
					palette1.Add(new PDFCosNumber(1));
					palette1.Add(new PDFCosBinaryString(colorTable));
					bmpStream[PDFNames.ColorSpace] = palette1;
					break;
			}
			bmpStream[PDFNames.Filter] = PDFNames.FlateDecode;
			bmpStream.InternalStream = Filter.ConnectQueue(imageStream);
	
			if(smaskStream != null)
			{
				// Alpha bytes become an 8-bit DeviceGray image with the same dimensions.
				PDFCosStream bmpSmaskStream = new PDFCosStream();
				
				bmpSmaskStream[PDFNames.Width] = new PDFCosNumber(width);
				bmpSmaskStream[PDFNames.Height] = new PDFCosNumber(height);
				bmpSmaskStream[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
				bmpSmaskStream[PDFNames.Subtype] = PDFNames.Image;
				bmpSmaskStream[PDFNames.ColorSpace] = PDFNames.DeviceGray;
				bmpSmaskStream[PDFNames.Filter] = PDFNames.FlateDecode;
				
				bmpSmaskStream.InternalStream = Filter.ConnectQueue(smaskStream);

				bmpStream[PDFNames.SMask] = bmpSmaskStream;
			}
			
			return bmpStream;	
		}

		/// <summary>
		/// Reads eight bytes from the current position, which advances the stream, and returns true
		/// only when every byte equals the fixed signature.
		/// </summary>
		internal static bool AddProcess(Stream srcStm)
		{

			byte[] signature = new byte[8];
			srcStm.Read(signature, 0, 8);

			if( signature[0] != 0x89  ||
				signature[1] != 0x50  ||
				signature[2] != 0x4E  ||
				signature[3] != 0x47  ||
				signature[4] != 0x0D  ||
				signature[5] != 0x0A  ||
				signature[6] != 0x1A  ||
				signature[7] != 0x0A)
			{
				return false;
			}
			return true;
		}
	}
}
