/*
 * Turns an image stream into raw pixel bytes written to a PDFStream. The constructor reads from
 * the image dictionary whether the color space counts as CMYK, and the image height. CleanMemory
 * first drops any bytes before the first 0xFF in a PDFBlockStream. It then decodes through a GDI+
 * Bitmap with red and blue swapped, or else through BuilderScope when the image is CMYK, the
 * managed decoder is requested, or GDI+ is skipped.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Drawing;
using System.Drawing.Imaging;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;

using GARSALIX.Components.PDF4NET.Core.Filters;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class XmlFileInfo
	{
		private PDFCosDictionary imageDictionary;
		private bool isCmyk;
		/// <summary>
		/// Falls back to -1 when the dictionary has no Height; it is handed to
		/// BuilderScope.ListMemory.
		/// </summary>
		private int imageHeight;
		private bool useManagedDecoder;
		
		internal XmlFileInfo(PDFCosDictionary imageDictionary)
		{
			this.imageDictionary = imageDictionary;
			if(this.imageDictionary!=null)
			{
				this.imageDictionary.UpdateDevice(TreeNodeStack.SortEmulator(1185),"");
				isCmyk = IsCmykColorSpace(this.imageDictionary);
				imageHeight = this.imageDictionary.PrintSolution(PDFNames.Height,-1);			
			}
		}

		/// <summary>
		/// Setting this to true makes CleanMemory skip GDI+ and use BuilderScope.
		/// </summary>
		internal bool SaveConfig
		{
			get{return useManagedDecoder;}
			set{ useManagedDecoder = value;}
		}

		
		/// <summary>
		/// A single name is matched against two names. An array whose first name matches a third
		/// name counts as CMYK only when its second element is a stream with N equal to 4. Any
		/// other ColorSpace, or none, gives false.
		/// </summary>
		private bool IsCmykColorSpace(PDFCosDictionary imageDictionary)
		{
			bool result = false;
			
			PDFCosName colorSpaceName = imageDictionary[PDFNames.ColorSpace] as PDFCosName;
			
			if(colorSpaceName!=null)
			{
				result =(colorSpaceName.Value == TreeNodeStack.SortEmulator(14050) || colorSpaceName.Value == TreeNodeStack.SortEmulator(33989));
			
			}
			else
			{
				PDFCosArray colorSpaceArray = imageDictionary[PDFNames.ColorSpace] as PDFCosArray;
				if(colorSpaceArray!=null && colorSpaceArray.Length>0)
				{
					colorSpaceName = colorSpaceArray[0] as PDFCosName;
					if(colorSpaceName!=null)
					{
						if(colorSpaceName.Value == TreeNodeStack.SortEmulator(34005))
						{
							PDFCosStream profileStream = colorSpaceArray[1] as PDFCosStream;
							if (profileStream!=null)
							{
								result = profileStream.PrintSolution(PDFNames.N,0) == 4;
							}
						}
					}					
				}
			}			
			return result;
		}
		
		[SecuritySafeCritical]
		internal PDFStream CleanMemory( Stream stream,bool writeToStrips, bool skipGdi )
		{
			PDFBlockStream context = new PDFBlockStream();
			CleanMemory(stream,context, writeToStrips,skipGdi);
			return context;
		}

		[SecuritySafeCritical]
		internal void CleanMemory(Stream stream, PDFStream target, bool writeToStrips, bool skipGdi)
		{
			// The leading-byte skip applies only to PDFBlockStream input; other streams are
			// decoded as they are.
			PDFBlockStream bs = stream as PDFBlockStream;
			if(bs!=null)
			{
				int skipped =0;
				int value;
				value = bs.Peek();
				// Reads until a 0xFF byte is consumed. For bytes 00 0A FF D8, skipped becomes 3.
				// If input ends first, the method returns and the target is left untouched.
				while(value!=0xff)
				{
					value = bs.ReadByte();
					skipped++;
					if(value==-1)
					{
						return ;
					}
				}
				if(skipped>0)
				{
					// Step back one byte, so the copy starts at the 0xFF.
					bs.Position = bs.Position -1;						

					byte[] readBuffer = new byte[65536];				
					PDFBlockStream copy = new PDFBlockStream();
					int num;
					for(num = bs.Read(readBuffer,0,readBuffer.Length); num > 0;num = bs.Read(readBuffer,0,readBuffer.Length))
					{
						copy.Write(readBuffer,0,num);
					}
					stream = copy;
					stream.Position =0;
				}			
			}
			
			// The GDI+ path is taken only when the image is not CMYK, the managed decoder is off,
			// and GDI+ is not skipped.
			if(!this.isCmyk && !this.useManagedDecoder && !skipGdi)
			{
				Bitmap bitmap = null;
				try
				{
					bitmap = new Bitmap(stream);
				}
				catch
				{
					// A stream GDI+ cannot open leaves the target untouched.
					return;
				}
				// Only 8bpp indexed counts as one byte per pixel; every other format is read as
				// three.
				int n = bitmap.PixelFormat==PixelFormat.Format8bppIndexed ?1:3;//in byte
				int w = bitmap.Width;
				int h = bitmap.Height;
				Rectangle rec = new Rectangle(0,0,w,h);
				BitmapData bitmapData = bitmap.LockBits(rec, ImageLockMode.ReadWrite, bitmap.PixelFormat);
				int stride = bitmapData.Stride;
				// Rows are padded to a multiple of 4 bytes. With w=5 and n=3 a row is 15 bytes but
				// its stride is 16, so only w*n bytes per row are written out.
				byte[] _bitmap = new byte[stride];
				IntPtr ptr = bitmapData.Scan0;	
			
				if(n==3)
				{//because Gdi conver 3 bytes image to color  BGR
					if(writeToStrips)
					{
						// Needs a PDFImageStream target whose first strip holds at least w*h*3
						// bytes. Pixel x=2 on row y=1 with w=5 lands at 3*(5+2)=21.
						byte[] buffer =  (target as PDFImageStream).Strips[0];
						for(int y=0;y<h;y++)
						{
							Marshal.Copy(ptr,_bitmap,0,_bitmap.Length);
							for(int x=0;x<w;x++)
							{
								int indT = 3*(y*w+x);
								buffer[indT] = _bitmap[n*x+2];
								buffer[indT+1] = _bitmap[n*x+1];
								buffer[indT+2] = _bitmap[n*x];
							}
							// Each row starts one stride after the previous one.
							ptr = new IntPtr(ptr.ToInt64() +stride);
						}
					}
					else
					{
						for(int y=0;y<h;y++)
						{
							Marshal.Copy(ptr,_bitmap,0,_bitmap.Length);
							for(int x=0;x<w;x++)
							{
								// Swaps the first and third bytes in place, so GDI+'s BGR order
								// becomes RGB.
								Byte t = _bitmap[n*x];
								_bitmap[n*x] = _bitmap[n*x+2];
								_bitmap[n*x+2] = t;
							}
							target.Write(_bitmap,0,w*n);
							ptr = new IntPtr(ptr.ToInt64() +stride);
						}
					}
				}
				else
				{
					// Indexed rows are copied as they are; no palette is written.
					for(int y=0;y<h;y++)
					{
						Marshal.Copy(ptr,_bitmap,0,stride);
						target.Write(_bitmap,0,w*n);
						ptr = new IntPtr(ptr.ToInt64() +stride);
					}
				}
				bitmap.UnlockBits(bitmapData);
				
				bitmap.Dispose();
				return;
			}
			
			// If ListMemory fails, the target is truncated to zero length.
			BuilderScope decoder = new BuilderScope(stream);
			if(decoder.ListMemory(this.isCmyk,this.imageHeight))
			{
				decoder.DisconnectBitmap(target,writeToStrips);
			}	
			else
			{
				target.SetLength(0);
			}
		}
	}
}
