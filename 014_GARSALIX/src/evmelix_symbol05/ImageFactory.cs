/*
 * Builds PDF image objects from System.Drawing bitmaps and adjusts their transparency. CreateImage
 * selects the requested frame and, when asked for the default, chooses a compression filter from
 * the pixel format. It then hands the bitmap to a per-format builder for 32-bit ARGB, 24-bit RGB
 * or 8-bit indexed; every other format, 1-bit included, gives null. Each builder writes /Width,
 * /Height, /BitsPerComponent, /Subtype, /ColorSpace and /Filter, fills the stream, and only then
 * records /Length so it matches the final stream. Transparency lives in a separate 8-bit
 * /DeviceGray image linked as /SMask, or in a /Mask colour key for indexed images; SetOpacity
 * creates or rewrites that soft mask.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using evmelix_symbol02;
using evmelix_symbol011;
using evmelix_symbol051;
using evmelix_symbol03;
using System.IO;

using evmelix_symbol06;

namespace evmelix_symbol05
{
    /// <summary>
    /// Class that creates pdf image objects
    /// </summary>
    internal class ImageFactory
    {

        #region Static Methods

        /// <summary>
        /// Sets opacity on the image object
        /// </summary>
        internal static void SetOpacity(ai imgObj, double opacity)
        {
            // The mask is sized from the image's own /Width and /Height entries, at one byte per
            // pixel.
            int width = imgObj.Dictionary.evmelix_symbol01("/Width", 0);
            int height = imgObj.Dictionary.evmelix_symbol01("/Height", 0);

            ai smaskObj = imgObj.Dictionary.evmelix_symbol01("/SMask", (ai)null);
            byte[] maskData;

            // With no soft mask yet, every pixel gets the same alpha, 255 * opacity + 0.5
            // truncated to a byte. For example, opacity 0.5 gives 128. Opacity should lie in 0..1
            // for the value to stay within a byte.
            if (smaskObj == null)
            {
                maskData = new byte[width * height];
                for (int i = 0; i < maskData.Length; i++)
                    maskData[i] = (byte)(255.0 * opacity + .5);
                
                smaskObj = new ai();
                smaskObj.Dictionary.cyp("/Width", width);
                smaskObj.Dictionary.cyp("/Height", height);
                smaskObj.Dictionary.cyp("/BitsPerComponent", 8);
                smaskObj.Dictionary.cyr("/Filter", "/FlateDecode");
                smaskObj.Dictionary.cyr("/Subtype", "/Image");
                smaskObj.Dictionary.cyr("/ColorSpace", "/DeviceGray");
                smaskObj.Stream = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(maskData, null, 0);
                smaskObj.Dictionary.cyp("/Length", smaskObj.Stream.Length);

                // The new mask is attached under /SMask, so the image gains uniform transparency
                // without its colour data changing.
                imgObj.Dictionary.cyv("/SMask", smaskObj);

            }
            else
            {

                // An existing mask is first decoded with the filters named in its /Filter entry,
                // so it can be rewritten byte by byte.
                string filters = smaskObj.Dictionary.evmelix_symbol01("/Filter", "");
                maskData = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(smaskObj.Stream, filters);

                // Only non-zero mask bytes take the new value, so fully transparent pixels stay
                // transparent and all partial levels become one level. For example, opacity 0.25
                // gives 64, turning bytes 0, 128 and 255 into 0, 64 and 64.
                byte opc = (byte)(255.0 * opacity + .5);
                for (int i = 0; i < maskData.Length; i++)
                    if (maskData[i] != 0)
                        maskData[i] = opc;

                // The rewritten bytes become the stream. /FlateDecode replaces whatever filter the
                // mask had, and /Length is updated to the new size.
                smaskObj.Stream = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(maskData, null, 0);
                smaskObj.Dictionary.cyr("/Filter", "/FlateDecode");
                smaskObj.Dictionary.cyp("/Length", smaskObj.Stream.Length);

            }

        }

        /// <summary>
        /// Creates a basic image object
        /// </summary>
        internal static ai CreateImage(Bitmap bmap)
        {
            // With frame 0, the frame-selection step is skipped and the default filter is used.
            return CreateImage(bmap, 0);
        }
        
        /// <summary>
        /// Creates a basic image object
        /// </summary>
        internal static ai CreateImage(Bitmap bmap, int frameNumber)
        {
            return CreateImage(bmap, frameNumber, global::evmelix_symbol06.evmelix_symbol02.Default);
        }

        /// <summary>
        /// Creates an image object
        /// </summary>
        internal static ai CreateImage(Bitmap bmap, int frameNumber, global::evmelix_symbol06.evmelix_symbol02 imageFilter)
        {
            // A non-zero frame number is looked up across the bitmap's frame dimensions. The first
            // dimension holding more than frameNumber frames has that frame made active on the
            // caller's bitmap. If no dimension qualifies, the currently active frame is used
            // unchanged.
            Guid[] dimIDs = bmap.FrameDimensionsList;
            FrameDimension fd = null;

            if (dimIDs != null && frameNumber != 0)
            {
                for (int i = 0; i < dimIDs.Length; i++)
                {
                    fd = new FrameDimension(dimIDs[i]);
                    int frames = bmap.GetFrameCount(fd);
                    if (frameNumber < frames)
                    {
                        bmap.SelectActiveFrame(fd, frameNumber);
                        break;
                    }
                }
            }
            
            // For the default filter, 24-bit RGB bitmaps and JPEG-sourced bitmaps get JPEG, and
            // everything else gets Deflate. 1-bit indexed bitmaps are then switched to CCITT G4.
            if (imageFilter == global::evmelix_symbol06.evmelix_symbol02.Default)
            {
                if (bmap.PixelFormat == PixelFormat.Format24bppRgb || bmap.RawFormat == ImageFormat.Jpeg)
                {
                    imageFilter = global::evmelix_symbol06.evmelix_symbol02.JPEG;
                }
                else
                {
                    imageFilter = global::evmelix_symbol06.evmelix_symbol02.Deflate;
                }
                if (bmap.PixelFormat == PixelFormat.Format1bppIndexed)
                {
                    //This looks to be the best option for 1bpp images
                    imageFilter = global::evmelix_symbol06.evmelix_symbol02.CCITTG4;
                }
            }

            ai img = null;

            // Only three pixel-format groups produce an object. For 1-bit indexed and any other
            // format, img stays null and null is returned, so callers have to check the result.
            switch (bmap.PixelFormat)
            {
                case PixelFormat.Format32bppArgb:
                case PixelFormat.Format32bppPArgb:
                    img = CreateArgbImage(bmap, imageFilter);
                    break;
                case PixelFormat.Format24bppRgb:
                    img = CreateRgbImage(bmap, imageFilter);
                    break;
                case PixelFormat.Format8bppIndexed:
                    img =CreateIndexedImage(bmap);
                    break;
                case PixelFormat.Format1bppIndexed:
                    break;
                default:
                    break;
            }

            return img;
        }
        
        #endregion

        #region Private Static Methods

        private static ai CreateRgbImage(Bitmap bmap, global::evmelix_symbol06.evmelix_symbol02 imageFilter)
        {
            int width = bmap.Width;
            int height = bmap.Height;

            ai imgObj = new ai();
            imgObj.Dictionary.cyp("/Width", width);
            imgObj.Dictionary.cyp("/Height", height);
            imgObj.Dictionary.cyp("/BitsPerComponent", 8);
            imgObj.Dictionary.cyr("/Subtype", "/Image");
            imgObj.Dictionary.cyr("/ColorSpace", "/DeviceRGB");


            // For JPEG, the bitmap is re-encoded with the GDI+ JPEG encoder. Those bytes become
            // the stream unchanged under /DCTDecode, which PDF readers decode directly.
            if (imageFilter == global::evmelix_symbol06.evmelix_symbol02.JPEG)
            {
                imgObj.Dictionary.cyr("/Filter", "/DCTDecode");

                MemoryStream ms = new MemoryStream();
                bmap.Save(ms, ImageFormat.Jpeg);

                imgObj.Stream = ms.ToArray();

                ms.Dispose();
            }
            else
            {
                imgObj.Dictionary.cyr("/Filter", "/FlateDecode");

                //Create Color streams
                byte[] rgb = new byte[width * height * 3];

                Rectangle r = new Rectangle(0, 0, width, height);
                BitmapData bmapData = bmap.LockBits(r, ImageLockMode.ReadWrite, bmap.PixelFormat);
                // The absolute stride is the byte length of one row, including GDI+ padding to a
                // four-byte boundary, so rows are addressed by stride rather than by width * 3. At
                // a width of 5, a row holds 15 pixel bytes but the stride is 16.
                int bytesPerPixel = bmapData.Stride < 0 ? -bmapData.Stride : bmapData.Stride;
                byte[] bytes = new byte[height * bytesPerPixel];
                System.Runtime.InteropServices.Marshal.Copy(bmapData.Scan0, bytes, 0, bytes.Length);

                for (int y = 0; y < height; y++)
                {
                    int bmapRow = y * bytesPerPixel;
                    for (int x = 0; x < width; x++)
                    {
                        // GDI+ stores 24-bit pixels as blue, green, red. These assignments reorder
                        // them to red, green, blue and pack the rows without padding, which is the
                        // layout /DeviceRGB expects.
                        rgb[y * width * 3 + 3 * x] = bytes[bmapRow + 3 * x + 2];
                        rgb[y * width * 3 + 3 * x + 1] = bytes[bmapRow + 3 * x + 1];
                        rgb[y * width * 3 + 3 * x + 2] = bytes[bmapRow + 3 * x];
                    }
                }
                bmap.UnlockBits(bmapData);

                imgObj.Stream = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(rgb, null, 0);
            }

            // /Length is set after either branch, so it matches the stream actually stored.
            imgObj.Dictionary.cyp("/Length", imgObj.Stream.Length);

            return imgObj;
        }

        private static ai CreateArgbImage(Bitmap bmap, global::evmelix_symbol06.evmelix_symbol02 imageFilter)
        {
            int width = bmap.Width;
            int height = bmap.Height;

            
            ai imgObj = new ai();
            imgObj.Dictionary.cyp("/Width", width);
            imgObj.Dictionary.cyp("/Height", height);
            imgObj.Dictionary.cyp("/BitsPerComponent", 8);
            imgObj.Dictionary.cyr("/Subtype", "/Image");
            imgObj.Dictionary.cyr("/ColorSpace", "/DeviceRGB");

            //Create Color streams
            byte[] strRGB=null;
            // The packed RGB buffer is built only for Deflate, because the JPEG path takes its
            // colour from the encoder. Alpha is always extracted.
            if (imageFilter == global::evmelix_symbol06.evmelix_symbol02.Deflate)
            {
                strRGB = new byte[width * height * 3];

            }
            
            //Create Alpha channel
            byte[] strAlpha = new byte[width * height];


            Rectangle r = new Rectangle(0, 0, width, height);
            BitmapData bmapData = bmap.LockBits(r, ImageLockMode.ReadWrite, bmap.PixelFormat);
            int bytesPerPixel = bmapData.Stride < 0 ? -bmapData.Stride : bmapData.Stride;
            byte[] bytes = new byte[height * bytesPerPixel];
            System.Runtime.InteropServices.Marshal.Copy(bmapData.Scan0, bytes, 0, bytes.Length);
            
            for (int y = 0; y < height; y++)
            {
                int bmapRow = y * bytesPerPixel;
                for (int x = 0; x < width; x++)
                {
                    // A 32-bit pixel is four bytes in the order blue, green, red, alpha. Alpha is
                    // therefore byte 3, and the colour bytes are reversed as in the 24-bit case.
                    strAlpha[y * width + x] = bytes[bmapRow + 4 * x + 3];
                    if (imageFilter == global::evmelix_symbol06.evmelix_symbol02.Deflate)
                    {
                        strRGB[y * width * 3 + 3 * x] = bytes[bmapRow + 4 * x + 2];
                        strRGB[y * width * 3 + 3 * x + 1] = bytes[bmapRow + 4 * x + 1];
                        strRGB[y * width * 3 + 3 * x + 2] = bytes[bmapRow + 4 * x];
                    }
                }
            }
            bmap.UnlockBits(bmapData);

            // A JPEG stream carries no alpha, so any transparency for this image comes only from
            // the soft mask built below.
            if (imageFilter == global::evmelix_symbol06.evmelix_symbol02.JPEG)
            {
                imgObj.Dictionary.cyr("/Filter", "/DCTDecode");

                MemoryStream ms = new MemoryStream();
                bmap.Save(ms, ImageFormat.Jpeg);

                imgObj.Stream = ms.ToArray();

                ms.Dispose();
            }
            else
            {
                imgObj.Dictionary.cyr("/Filter", "/FlateDecode");

                imgObj.Stream = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(strRGB, null, 0);
            }

            imgObj.Dictionary.cyp("/Length", imgObj.Stream.Length);

            // The soft mask is added only when some pixel has alpha below 255, so a fully opaque
            // bitmap gets no /SMask.
            bool useAlpha = false;
            for (int i = 0; i < strAlpha.Length; i++)
            {
                if (strAlpha[i] != 255)
                {
                    useAlpha = true;
                    break;
                }
            }

            if (useAlpha)
            {
            
                
                // The mask is an 8-bit /DeviceGray image of the same size that holds the alpha
                // bytes.
                ai smaskObj = new ai();
                smaskObj.Dictionary.cyp("/Width", width);
                smaskObj.Dictionary.cyp("/Height", height);
                smaskObj.Dictionary.cyp("/BitsPerComponent", 8);
                smaskObj.Dictionary.cyr("/Filter", "/FlateDecode");
                smaskObj.Dictionary.cyr("/Subtype", "/Image");
                smaskObj.Dictionary.cyr("/ColorSpace", "/DeviceGray");
                smaskObj.Stream = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol00(strAlpha, null, 0);
                smaskObj.Dictionary.cyp("/Length", smaskObj.Stream.Length);

                imgObj.Dictionary.cyv("/SMask", smaskObj);
            }
            
            
            return imgObj;
        }

        private static ai CreateIndexedImage(Bitmap bmap)
        {
            // The palette is written into a fixed 768-byte table: three bytes per entry, up to 256
            // entries, with unused entries left at zero. The first palette entry with alpha 0
            // becomes the transparent index; -1 means there is none.
            int transparancyIndex = -1;
            byte[] cmap = new byte[768];
            for (int i = 0; i < bmap.Palette.Entries.Length; i++)
            {
                cmap[i * 3] = bmap.Palette.Entries[i].R;
                cmap[i * 3 + 1] = bmap.Palette.Entries[i].G;
                cmap[i * 3 + 2] = bmap.Palette.Entries[i].B;
                if (bmap.Palette.Entries[i].A == 0 && transparancyIndex == -1)
                    transparancyIndex = i;
            }

            ai cmapObj = new ai();

            cmapObj.Stream = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol06(cmap);
            cmapObj.Dictionary.cyr("/Filter", "/FlateDecode");
            cmapObj.Dictionary.cyp("/Length", cmapObj.Stream.Length);

            // The array follows the PDF Indexed colour space form: base space /DeviceRGB, highest
            // index 255, then the lookup table stream.
            ah colorspace = new ah();
            colorspace.evmelix_symbol01(new global::evmelix_symbol03.evmelix_symbol09("/Indexed"));
            colorspace.evmelix_symbol01(new global::evmelix_symbol03.evmelix_symbol09("/DeviceRGB"));
            colorspace.evmelix_symbol01(new global::evmelix_symbol031.ak(255));
            colorspace.evmelix_symbol01(cmapObj);

            int width = bmap.Width;
            int height = bmap.Height;
            
            ai imgObj = new ai();
            imgObj.Dictionary.cyp("/Width", width);
            imgObj.Dictionary.cyp("/Height", height);
            imgObj.Dictionary.cyp("/BitsPerComponent", 8);
            imgObj.Dictionary.cyr("/Filter", "/FlateDecode");
            imgObj.Dictionary.cyr("/Subtype", "/Image");
            imgObj.Dictionary.cym("/ColorSpace", colorspace);

            // A /Mask array [i i] is a colour-key mask, so pixels whose index is i are not
            // painted. For example, palette entry 3 with alpha 0 gives [3 3].
            if (transparancyIndex != -1)
            {
                ah maskArray = new ah(new double[] { transparancyIndex, transparancyIndex});
                imgObj.Dictionary.cym("/Mask", maskArray);
            }

            
            byte[] imgByte = new byte[width * height];

            Rectangle r = new Rectangle(0, 0, width, height);
            BitmapData bmapData = bmap.LockBits(r, ImageLockMode.ReadWrite, bmap.PixelFormat);
            int bytesPerPixel = bmapData.Stride < 0 ? -bmapData.Stride : bmapData.Stride;
            byte[] bytes = new byte[height * bytesPerPixel];
            System.Runtime.InteropServices.Marshal.Copy(bmapData.Scan0, bytes, 0, bytes.Length);
            // The bits can be unlocked right after the copy, because the loop below reads only the
            // managed buffer.
            bmap.UnlockBits(bmapData);

            for (int y = 0; y < height; y++)
            {
                // Each 8-bit pixel is one palette index, so copying width bytes per row drops the
                // stride padding.
                Array.Copy(bytes, y * bytesPerPixel, imgByte, y * width, width);
            }

            imgObj.Stream = global::evmelix_symbol051.evmelix_symbol01.evmelix_symbol06(imgByte);

            imgObj.Dictionary.cyp("/Length", imgObj.Stream.Length);

            return imgObj;
        }

        #endregion

    }
}
