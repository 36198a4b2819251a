/*
 * Turns System.Drawing bitmaps into PDF image objects, and sets a constant opacity on an existing
 * image through its /SMask soft mask. The public bitmap entry point picks a builder by pixel
 * format. 32-bit ARGB data is split into a Flate-compressed RGB image plus a separate gray
 * soft-mask image. 8-bit indexed data keeps its palette indices under an /Indexed colour space.
 * Every other format is re-encoded as JPEG. Each builder fills the object's dictionary, sets its
 * stream, and only then writes /Length, because that value is read from the stream just assigned.
 */
namespace evmelix_symbol09
{
	internal class evmelix_symbol011
	{	
		
		internal static void evmelix_symbol00(global::evmelix_symbol02.ai picture, double opacity)
		{
			int width      = picture.Dictionary.evmelix_symbol01("/Width" ,  0);
			int height     = picture.Dictionary.evmelix_symbol01("/Height",  0);


			// When the image has no soft mask, a new uniform one is built; otherwise the existing
			// mask bytes are rewritten in place.
			global::evmelix_symbol02.ai smask = picture.Dictionary["/SMask"] as global::evmelix_symbol02.ai;
			if (smask == null) 
			{
				// One 8-bit gray sample per pixel. If /Width or /Height is absent they default to
				// 0, so the array and the mask stream come out empty.
				byte[] bits = new byte[width * height];
				for (int i=0; i < bits.Length; i++) 
				{
					// For opacity from 0 to 1, adding 0.5 before the cast rounds to the nearest
					// level. For example, 0.5 gives 128.0, so the level is 128; 1.0 gives 255.5,
					// which truncates to 255.
					bits[i] = (byte)(255 * opacity + 0.5);
				}

				smask = new global::evmelix_symbol02.ai();
				// The id is drawn at random for each new object, so two calls on the same picture
				// give different ids.
				smask.SourceObjectId = new System.Random().Next(System.Int32.MinValue, System.Int32.MaxValue);
				smask.Dictionary.cyp("/Width" , width);
				smask.Dictionary.cyp("/Height", height);
				smask.Dictionary.cyp("/BitsPerComponent", 8);
				smask.Dictionary.cyr("/Filter", "/FlateDecode");
				smask.Dictionary.cyr("/Subtype", "/Image");
				smask.Dictionary.cyr("/ColorSpace", "/DeviceGray");
				// The compressed bytes from this call become the stream that the /FlateDecode
				// filter above describes.
				smask.Stream = evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(bits, null, 0);
				smask.Dictionary.cyp("/Length" , smask.Stream.Length);				

				picture.Dictionary.cyv("/SMask", smask);
				return;
			}

			
			// An absent /Filter is passed as an empty string, and the two-argument call returns
			// the mask bytes decoded according to that filter value.
			string filters = smask.Dictionary.evmelix_symbol01("/Filter", "");			
			byte[] maskBits = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(smask.Stream, filters);

			byte smaskDataMask = (byte)(255 * opacity + 0.5);
			for (int i=0; i<maskBits.Length; i++)
			{
				// Fully transparent samples (0) stay 0, and every other sample is set to the same
				// opacity level. A mask of 0, 200, 255 at opacity 0.5 becomes 0, 128, 128.
				if (maskBits[i] != 0)
				{
					maskBits[i] = smaskDataMask;
				}
			}
			// The mask is re-encoded with Flate whatever filter it had before, so /Filter and
			// /Length are overwritten to match the new stream.
			smask.Stream = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(maskBits, null, 0);
			smask.Dictionary.cyr("/Filter", "/FlateDecode");
			smask.Dictionary.cyp("/Length" , smask.Stream.Length);				
		}


		internal static global::evmelix_symbol02.ai evmelix_symbol00(System.Drawing.Bitmap bitmap)
		{
			global::evmelix_symbol02.ai image=null;

			// Premultiplied ARGB goes down the same path as plain ARGB, and its bytes are copied
			// without any change.
			if (bitmap.PixelFormat ==System.Drawing.Imaging.PixelFormat.Format32bppArgb || bitmap.PixelFormat ==System.Drawing.Imaging.PixelFormat.Format32bppPArgb)
				image=CreateArgbImage(bitmap);
			else if (bitmap.PixelFormat ==System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
				image=CreateIndexedImage(bitmap);
			else
				image=CreateJpegImage(bitmap);

			return image;
		}

		private static global::evmelix_symbol02.ai CreateJpegImage(System.Drawing.Bitmap bitmap)
		{
			global::evmelix_symbol02.ai imageObject=new global::evmelix_symbol02.ai();
			imageObject.SourceObjectId = new System.Random().Next(System.Int32.MinValue, System.Int32.MaxValue);
			imageObject.Dictionary.cyp("/Width"  ,            bitmap.Width);
			imageObject.Dictionary.cyp("/Height" ,            bitmap.Height);
			imageObject.Dictionary.cyp("/BitsPerComponent", 8);
			imageObject.Dictionary.cyr("/Filter",             "/DCTDecode");
			imageObject.Dictionary.cyr("/Subtype",            "/Image");
			imageObject.Dictionary.cyr("/ColorSpace",         "/DeviceRGB");

			// The JPEG bytes from GDI+ become the stream as they are, which is why /DCTDecode is
			// the only filter declared.
			System.IO.MemoryStream msImage = new System.IO.MemoryStream();
			bitmap.Save(msImage, System.Drawing.Imaging.ImageFormat.Jpeg);
			imageObject.Stream = msImage.ToArray();
			msImage.Dispose();

			imageObject.Dictionary.cyp("/Length" ,   imageObject.Stream.Length);

			return imageObject;
		}


		/// <summary>
		/// Explodes ARGB pixels into RGB and Alpha. The Alpha values are stored
		/// in a soft-mask attached to the generated image.
		/// </summary>
		/// <param name="bitmap">source image in ARGB format</param>
		/// <returns>image object</returns>
		private static global::evmelix_symbol02.ai CreateArgbImage(System.Drawing.Bitmap bitmap)
		{
			// bitmap has 32bit per pixel ARGB pixel data
            int width  = bitmap.Width;
            int height = bitmap.Height;

			// this image will contain RGB stream
			global::evmelix_symbol02.ai image= new global::evmelix_symbol02.ai();
			image.SourceObjectId = new System.Random().Next(System.Int32.MinValue, System.Int32.MaxValue);
			image.Dictionary.cyp("/Width",            width);
			image.Dictionary.cyp("/Height",           height);
			image.Dictionary.cyp("/BitsPerComponent", 8);
			image.Dictionary.cyr("/Filter",           "/FlateDecode");
			image.Dictionary.cyr("/Subtype",          "/Image");
			image.Dictionary.cyr("/ColorSpace",       "/DeviceRGB");

			// it will be smask-image for image object
			byte[] image_rgb_data   = new byte[width * height * 3];
			byte[] image_alpha_data = new byte[width * height];

			// copy image data from BMP to PDF
			System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, width, height);
			System.Drawing.Imaging.BitmapData bmpData = bitmap.LockBits(rect, 
                System.Drawing.Imaging.ImageLockMode.ReadWrite, bitmap.PixelFormat);
            // Only the size of the stride is used, as the byte distance between rows; rows can be
            // padded past width*4.
            int stride = (bmpData.Stride < 0) ? -bmpData.Stride : bmpData.Stride;
			byte[] imgData = new byte[height * stride];
			System.Runtime.InteropServices.Marshal.Copy(bmpData.Scan0, imgData, 0, imgData.Length);
			int row;
			for (row=0; row < height; row++)
			{
				// Source rows start at row*stride, while target rows are packed with no padding at
				// row*width (alpha) and row*width*3 (RGB).
				int img_idx = row * stride;
				for (int col=0; col < width; col ++)
				{
					// In 32bpp ARGB memory, each pixel is stored as B, G, R, A, so offset 3 is
					// alpha and offsets 2, 1, 0 are written out as R, G, B. For example, with
					// width 3 and stride 12, pixel (row 1, col 2) reads bytes 20 to 23 and writes
					// alpha index 5 and RGB indices 15 to 17.
					image_alpha_data[row * width +      col]     = imgData[img_idx + 4*col + 3];
					image_rgb_data[row * width * 3 + 3*col]     = imgData[img_idx + 4*col + 2];
					image_rgb_data[row * width * 3 + 3*col + 1] = imgData[img_idx + 4*col + 1];
					image_rgb_data[row * width * 3 + 3*col + 2] = imgData[img_idx + 4*col];
				}
			}
			bitmap.UnlockBits(bmpData);


			image.Stream = evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(image_rgb_data, null, 0);
			image.Dictionary.cyp("/Length" ,   image.Stream.Length);

			// create SMask
			global::evmelix_symbol02.ai smaskImage = new global::evmelix_symbol02.ai();
			smaskImage.SourceObjectId = new System.Random().Next(System.Int32.MinValue, System.Int32.MaxValue);
			smaskImage.Dictionary.cyp("/Width" ,  width);
			smaskImage.Dictionary.cyp("/Height" , height);
			smaskImage.Dictionary.cyp("/BitsPerComponent",   8);
			smaskImage.Dictionary.cyr("/Filter",             "/FlateDecode");
			smaskImage.Dictionary.cyr("/Subtype",            "/Image");
			smaskImage.Dictionary.cyr("/ColorSpace",         "/DeviceGray");
			smaskImage.Stream = evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(image_alpha_data, null, 0);
			smaskImage.Dictionary.cyp("/Length" ,  smaskImage.Stream.Length);

			// The alpha channel goes in its own gray image, linked as the /SMask of the RGB image.
			image.Dictionary.cyv("/SMask", smaskImage);
			return image;
		}


		private static global::evmelix_symbol02.ai  CreateIndexedImage(System.Drawing.Bitmap bitmap)
		{
			// Stays -1 unless some palette entry has alpha 0; the check keeps only the first such
			// index.
			int    maskColor  = -1;
			// A full 256-entry table is always sent, so entries past the bitmap's palette stay
			// black (zero).
			byte[] paletteData = new byte[256*3];
			for (int i=0; i<bitmap.Palette.Entries.Length; i++)
			{
				paletteData[3*i]   = bitmap.Palette.Entries[i].R;
				paletteData[3*i+1] = bitmap.Palette.Entries[i].G;
				paletteData[3*i+2] = bitmap.Palette.Entries[i].B;
				if (bitmap.Palette.Entries[i].A == 0 && maskColor == -1)
					maskColor = i;
			}
			global::evmelix_symbol02.ai paletteStream		= new global::evmelix_symbol02.ai();
			paletteStream.Stream								= evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(paletteData, null, 0);
			paletteStream.Dictionary.cyr("/Filter",				"/FlateDecode");
			paletteStream.Dictionary.cyp("/Length" ,			paletteStream.Stream.Length);

			// The colour space array is [/Indexed /DeviceRGB 255 palette-stream]. The 255 is the
			// highest index, matching the 256-entry table.
			global::evmelix_symbol011.ah imageColorSpace = new global::evmelix_symbol011.ah();
			imageColorSpace.evmelix_symbol01(new global::evmelix_symbol03.evmelix_symbol09("/Indexed"));
			imageColorSpace.evmelix_symbol01(new global::evmelix_symbol03.evmelix_symbol09("/DeviceRGB"));
			imageColorSpace.evmelix_symbol01(new global::evmelix_symbol031.ak(255d));
			imageColorSpace.evmelix_symbol01(paletteStream);

			int width  = bitmap.Width;
			int height = bitmap.Height;

			// this image will contain palette indices
			global::evmelix_symbol02.ai image = new global::evmelix_symbol02.ai();
			image.SourceObjectId = new System.Random().Next(System.Int32.MinValue, System.Int32.MaxValue);
			image.Dictionary.cyp("/Width",            width);
			image.Dictionary.cyp("/Height",           height);
			image.Dictionary.cyp("/BitsPerComponent", 8);
			image.Dictionary.cyr("/Filter",           "/FlateDecode");
			image.Dictionary.cyr("/Subtype",          "/Image");
			image.Dictionary.cym("/ColorSpace",       imageColorSpace);
			if (maskColor != -1) 
			{
				// The range [i i] is a colour-key mask, so only pixels whose index equals the
				// transparent palette entry are masked out.
				image.Dictionary.evmelix_symbol01("/Mask", new System.Double[]{maskColor, maskColor});
			}

			// copy image data from BMP to PDF
			byte[] imageData = new byte[width * height];
			System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, width, height);
			System.Drawing.Imaging.BitmapData bitmapData = bitmap.LockBits(rect, 
                System.Drawing.Imaging.ImageLockMode.ReadWrite, bitmap.PixelFormat);
            // Rows of 8bpp data are padded to a multiple of 4 bytes. With width 5, the stride is
            // 8, so each row copy below keeps 5 bytes and drops 3.
            int    stride  = (bitmapData.Stride < 0) ? -bitmapData.Stride : bitmapData.Stride;
			byte[] bmpData = new byte[height * stride];
			System.Runtime.InteropServices.Marshal.Copy(bitmapData.Scan0, bmpData, 0, bmpData.Length);
			bitmap.UnlockBits(bitmapData);
			for (int row=0; row < height; row++)
			{
				// Each row copies just width bytes, which removes the padding and leaves one index
				// byte per pixel.
				System.Array.Copy(bmpData, row * stride, imageData, row * width, width);
			}
			image.Stream = evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(imageData, null, 0);
			image.Dictionary.cyp("/Length" ,   image.Stream.Length);
			return image;
		}		
	}
}
