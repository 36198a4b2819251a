/*
 * Turns a PDF image XObject into a System.Drawing Bitmap. The entry method reads the image
 * dictionary (size, bit depth, filters, color space, Decode, DecodeParms and the three kinds of
 * mask) and applies the filters in order. A DCT or CCITT filter ends the chain with a ready
 * bitmap, which then gets masks or color-space retinting through 32-bit copies. Otherwise the
 * fully unfiltered samples go to DecodeRawPixels, which builds a 32-bit BGRA byte buffer. Masks
 * are applied to that buffer before it is copied into a new bitmap. The extractor keeps the
 * MemoryStream behind a codec-built bitmap until Dispose, so the returned bitmap should be
 * finished with before the extractor is disposed.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using CcittCompression = pdf4net_symbol000051.pdf4net_symbol00010;
using CcittDecoder = pdf4net_symbol00009.pdf4net_symbol00003;
using DeviceNColorSpace = pdf4net_symbol00009.pdf4net_symbol000051;
using LabColorSpace = pdf4net_symbol00003.pdf4net_symbol000011;
using NativeColorSpace = pdf4net_symbol00009.pdf4net_symbol00009;
using PdfArray = pdf4net_symbol000011.pdf4net_symbol00004;
using PdfCmykColor = pdf4net_symbol00005.pdf4net_symbol00010;
using PdfColor = pdf4net_symbol00006.pdf4net_symbol000061;
using PdfColorSpace = pdf4net_symbol000051.pdf4net_symbol00005;
using PdfDictionary = pdf4net_symbol00004.pdf4net_symbol00004;
using PdfGrayColor = pdf4net_symbol000021.pdf4net_symbol000011;
using PdfImageStream = pdf4net_symbol00006.pdf4net_symbol000051;
using PdfIndexedColorSpace = pdf4net_symbol000041.pdf4net_symbol00005;
using PdfName = pdf4net_symbol000051.pdf4net_symbol00008;
using PdfNull = pdf4net_symbol00004.pdf4net_symbol00002;
using PdfNumber = pdf4net_symbol00001.af;
using PdfObject = pdf4net_symbol000041.pdf4net_symbol000051;
using PdfRgbColor = pdf4net_symbol00007.pdf4net_symbol000041;
using PdfString = pdf4net_symbol000031.ah;
using SeparationColorSpace = pdf4net_symbol00004.pdf4net_symbol000051;
using StreamFilters = pdf4net_symbol00003.pdf4net_symbol00004;
namespace pdf4net_symbol00008
{
    /// <summary>
    /// Summary description for ImageExtractor.
    /// </summary>
    internal class pdf4net_symbol00010: IDisposable
    {
        /// <summary>
        /// Makes Dispose idempotent, so a second call finds the flag set and does nothing.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Backing stream for a bitmap built by the DCT or CCITT branch. GDI+ needs the stream
        /// given to Image.FromStream to stay open for the image's lifetime, so it is kept here and
        /// closed only in Dispose.
        /// </summary>
        private MemoryStream imageStream = null;
        /// <summary>
        /// The XObject every step reads from. The entry method and DecodeRawPixels both look up its
        /// dictionary again rather than passing color space and mask values along.
        /// </summary>
        private PdfImageStream imageObject = null;
        /// <summary>
        /// Only stores the stream; nothing is decoded until the bitmap method is called, so
        /// construction is cheap even for images that are never drawn.
        /// </summary>
        public pdf4net_symbol00010(PdfImageStream xObjectImage)
        {
            imageObject = xObjectImage;
            disposed = false;
        }
        /// <summary>
        /// Closes only the backing stream. The Bitmap handed out by the entry method belongs to the
        /// caller and is not disposed here.
        /// </summary>
        public void Dispose()
        {
            if (! disposed)
            {
                if (imageStream != null)
                {
                    imageStream.Close();
                    imageStream = null;
                }
                disposed = true;
            }
        }
        /// <summary>
        /// isImageMask echoes the /ImageMask flag, which is set even when the method returns null.
        /// transparentMask is read only on the CCITT path, where it gives the white palette entry
        /// of an image mask zero alpha. The result is null when /Filter mentions JPXDecode or
        /// JBIG2Decode.
        /// </summary>
        public Bitmap pdf4net_symbol00001
            (out bool isImageMask, bool transparentMask)
        {
            // Dictionary lookups with a default: a missing key yields the second argument, so an
            // image without /BitsPerComponent is treated as 8 bits per sample.
            isImageMask = (imageObject.pdf4net_symbol00004().pdf4net_symbol00002("/ImageMask", false));
            int bitsPerComponent = (imageObject.pdf4net_symbol00004().pdf4net_symbol00002("/BitsPerComponent", 8));
            string filter = (imageObject.pdf4net_symbol00004().pdf4net_symbol00002("/Filter", ""));
            // Neither codec is handled, so the method stops before reading the data. The /Filter
            // text is searched with IndexOf, which matches the name anywhere in that text.
            if (filter.IndexOf("/JPXDecode") != -1 || filter.IndexOf("/JBIG2Decode") != -1)
            {
                return null;
            }
            // The filter chain becomes an ordered list of names so the loop below can apply them
            // first to last. A single name becomes a one-item list. A missing /Filter gives the
            // default "", which matches no branch and leaves the bytes as stored.
            ArrayList filters = new ArrayList();
            PdfArray filterArray =
                imageObject.pdf4net_symbol00004().pdf4net_symbol00002()["/Filter"] as PdfArray;
            int index = 0;
            if (filterArray != null)
            {
                for (index = 0; index < filterArray.pdf4net_symbol00002().Count; index++)
                {
                    filters.Add(filterArray.pdf4net_symbol00002().pdf4net_symbol00001(index).ToString());
                }
            }
            else
            {
                filters.Add(filter);
            }
            Bitmap bitmap = null;
            // Both default to 0 when absent. Every pixel buffer below is sized from these two
            // values.
            int width = imageObject.pdf4net_symbol00004().pdf4net_symbol00002("/Width", 0);
            int height = imageObject.pdf4net_symbol00004().pdf4net_symbol00002("/Height", 0);
            // The color space object is resolved from the /ColorSpace entry; it can be null, for
            // example for an image mask without a color space.
            PdfColorSpace colorSpace = PdfColorSpace.pdf4net_symbol00004("",
                imageObject.pdf4net_symbol00004().pdf4net_symbol00002()["/ColorSpace"] as
                PdfObject);
            PdfArray decode =
                imageObject.pdf4net_symbol00004().pdf4net_symbol00002()["/Decode"] as PdfArray;
            // With no /Decode array, a default is built with one 0,1 pair per component. All
            // defaults begin with 0, and only the first value is read later (for the invert flag
            // and the CCITT palette swap), so the default never inverts.
            if (decode == null)
            {
                if (colorSpace != null)
                {
                    // Three-component spaces (and Lab and ICCBased, treated the same way here) get
                    // six values.
                    if (colorSpace.pdf4net_symbol00004() == "/DeviceRGB" || colorSpace.pdf4net_symbol00004() ==
                        "/CalRGB" || colorSpace.pdf4net_symbol00004() == "/ICCBased" || 
                        colorSpace.pdf4net_symbol00004() == "/Lab")
                    {
                        decode = new PdfArray(
                            new float[] { 0, 1, 0, 1, 0, 1 });
                    }
                    if (colorSpace.pdf4net_symbol00004() == "/DeviceCMYK")
                    {
                        decode = new PdfArray(
                            new float[] { 0, 1, 0, 1, 0, 1, 0, 1 });
                    }
                    if (colorSpace.pdf4net_symbol00004() == "/DeviceGray" || 
                        colorSpace.pdf4net_symbol00004() ==
                        "/CalGray")
                    {
                        decode = new PdfArray(new float[] { 0, 1 });
                    }
                    
                    // Separation, Indexed and DeviceN get a single pair; only its leading 0
                    // matters downstream.
                    if (colorSpace.pdf4net_symbol00004() == "/Separation" || colorSpace.pdf4net_symbol00004() == "/Indexed"
                        || colorSpace.pdf4net_symbol00004() == "/DeviceN")
                    {
                        decode = new PdfArray(new float[] { 0, 1 });
                    }
                }
                else
                {
                    // No color space at all, as with an image mask, gets the one-component default
                    // [0 1].
                    decode = new PdfArray(new float[] { 0, 1 });
                }
            }
            // invert is true when Decode starts at 1, e.g. [1 0]. DecodeRawPixels uses it only in
            // the Separation branch; the CCITT branch reads the first Decode number again on its
            // own.
            float[] decodeValues = decode.fdk();
            bool invert = (decodeValues[0] == 1.0f);
            PdfColor maskLow = null;
            PdfColor maskHigh = null;
            // A /Mask given as an array is a color key mask: a min/max pair per component in raw
            // sample units. Matching pixels become fully transparent.
            PdfArray colorKeyMask =
                imageObject.pdf4net_symbol00004().pdf4net_symbol00002()["/Mask"] as PdfArray;
            if (colorKeyMask != null)
            {
                // The largest sample value scales the raw key values into 0..1 color components.
                // For 8 bits this is (1<<8)-1 = 255, so a gray key of [200 255] becomes low 0.784
                // and high 1.0; for 1 bit it is 1.
                float maxValue = (1 << bitsPerComponent) - 1;
                float[] maskValues = colorKeyMask.fdk();
                // Mask colors are built only for DeviceGray with 2 values, DeviceRGB with 6 and
                // DeviceCMYK with 8. Any other space or length leaves maskLow and maskHigh null,
                // so no color keying happens.
                if (colorSpace.pdf4net_symbol00004() == "/DeviceGray" && maskValues.Length == 2)
                {
                    maskLow = new PdfGrayColor(maskValues[0]/maxValue);
                    maskHigh = new PdfGrayColor(maskValues[1]/maxValue);
                }
                if (colorSpace.pdf4net_symbol00004() == "/DeviceRGB" && maskValues.Length == 6)
                {
                    // Key values alternate min and max per component, e.g. [rmin rmax gmin gmax
                    // bmin bmax], so even indexes form the low color and odd indexes the high
                    // color.
                    maskLow = new PdfRgbColor(maskValues[0]/maxValue, maskValues[2]/maxValue, maskValues[4]/maxValue);
                    maskHigh = new PdfRgbColor(maskValues[1]/maxValue, maskValues[3]/maxValue, maskValues[5]/maxValue);
                }
                if (colorSpace.pdf4net_symbol00004() == "/DeviceCMYK" && maskValues.Length == 8)
                {
                    maskLow = new PdfCmykColor(maskValues[0]/maxValue, maskValues[2]/maxValue, maskValues[4]/maxValue, maskValues[6]/maxValue);
                    maskHigh = new PdfCmykColor(maskValues[1]/maxValue, maskValues[3]/maxValue, maskValues[5]/maxValue, maskValues[7]/maxValue);
                }
            }

            // Soft mask: a separate grayscale image whose samples become per-pixel alpha.
            PdfImageStream softMask
                = imageObject.pdf4net_symbol00004().pdf4net_symbol00002()["/SMask"] as PdfImageStream;
            // /Mask is read a second time as a stream, the stencil form. Because /Mask is either
            // an array or a stream, at most one of colorKeyMask and stencilMask is non-null.
            PdfImageStream stencilMask
                = imageObject.pdf4net_symbol00004().pdf4net_symbol00002()["/Mask"] as PdfImageStream;
            
            // DecodeParms is normalized to an array indexed like the filters list. A lone
            // dictionary, or a stream's dictionary, is wrapped as a one-element array so it pairs
            // with filter 0.
            PdfArray decodeParms =
                imageObject.pdf4net_symbol00004().pdf4net_symbol00002()["/DecodeParms"] as PdfArray;
            if (decodeParms == null)
            {
                PdfDictionary parms =
                    imageObject.pdf4net_symbol00004().pdf4net_symbol00002()["/DecodeParms"] as PdfDictionary;
                if (parms == null)
                {
                    // Some files store the parameters as a stream; its dictionary stands in for
                    // the parameter dictionary.
                    PdfImageStream parmsStream = imageObject.pdf4net_symbol00004().pdf4net_symbol00002()["/DecodeParms"] as PdfImageStream;
                    if (parmsStream != null)
                    {
                        parms = parmsStream.pdf4net_symbol00004();
                    }
                }
                
                if (parms != null)
                {
                    decodeParms = new PdfArray();
                    decodeParms.pdf4net_symbol00002().pdf4net_symbol00001((PdfObject)parms);
                }
            }
            
            // The raw stream bytes. Each intermediate filter below replaces data with its output,
            // so after the loop it holds fully unfiltered samples unless a codec branch broke out
            // first.
            byte[] data = imageObject.pdf4net_symbol00004();
            int filterIndex;
            // DCT and CCITT produce a bitmap and break out of the loop; every other recognised
            // filter transforms data and continues. Unrecognised names are passed over, leaving
            // data unchanged.
            for (filterIndex = 0; filterIndex < filters.Count; filterIndex++)
            {
                filter = (String)filters[filterIndex];
                if (filter == "/DCTDecode")
                {
                    // The stream stays in the field so the bitmap from Image.FromStream remains
                    // valid after this method returns.
                    imageStream = new MemoryStream(data);
                    bitmap = (Bitmap)Image.FromStream(imageStream, true);
                    // Masks are applied in the order color key, soft, stencil. Each helper draws
                    // into a new 32-bit ARGB bitmap and disposes the one it was given, which is
                    // why bitmap is reassigned every time.
                    if (maskLow != null && maskHigh != null)
                    {
                        bitmap = ApplyColorKeyMask(bitmap, maskLow, maskHigh);
                    }
                    if (softMask != null)
                    {
                        bitmap = ApplySoftMask(bitmap, softMask);
                    }
                    if (stencilMask != null)
                    {
                        bitmap = ApplyStencilMask(bitmap, stencilMask);
                    }
                    // Native color spaces need no retinting, so decoding ends here. For other
                    // spaces ApplyColorSpace retints Separation and Lab images and leaves the rest
                    // as they are.
                    NativeColorSpace nativeColorSpace = colorSpace as NativeColorSpace;
                    if (nativeColorSpace != null)
                    {
                        break;
                    }
                    ApplyColorSpace(bitmap, colorSpace);
                    break;
                }
                else if (filter == "/CCITTFaxDecode" || filter == "/CCF")
                {
                    // CCITT data is handed to a dedicated decoder configured with the image size.
                    // When parameters exist for this filter position, BlackIs1, EncodedByteAlign
                    // and K are also set; otherwise the decoder keeps its own settings.
                    CcittDecoder decoder = new CcittDecoder();
                    decoder.pdf4net_symbol00001(width);
                    decoder.pdf4net_symbol00002(height);
                    // A parameter entry is used only if the array reaches this filter's index and
                    // the entry is not PdfNull, which PDF uses as a placeholder for filters
                    // without parameters.
                    if (decodeParms != null && decodeParms.pdf4net_symbol00002().Count > filterIndex && !(decodeParms.pdf4net_symbol00002().pdf4net_symbol00001(filterIndex) is PdfNull))
                    {
                        // The entry may be a dictionary or a stream; for a stream its dictionary
                        // supplies the values.
                        PdfDictionary faxParms = decodeParms.pdf4net_symbol00002().pdf4net_symbol00001(filterIndex) as PdfDictionary;
                        if (faxParms == null)
                        {
                            faxParms = (decodeParms.pdf4net_symbol00002().pdf4net_symbol00001(filterIndex) as PdfImageStream).pdf4net_symbol00004();
                        }
                        decoder.pdf4net_symbol00001(faxParms.pdf4net_symbol00002("/BlackIs1", false));
                        decoder.pdf4net_symbol00002(faxParms.pdf4net_symbol00002("/EncodedByteAlign", false));
                        int k = faxParms.pdf4net_symbol00002("/K", 0);
                        // The sign of K picks the scheme: below zero selects CCITTG4, zero selects
                        // CCITTG31 and above zero selects CCITTG32, e.g. K = -1 gives CCITTG4.
                        if (k < 0)
                        {
                            decoder.pdf4net_symbol00001(CcittCompression.CCITTG4);
                        }
                        if (k == 0)
                        {
                            decoder.pdf4net_symbol00001(CcittCompression.CCITTG31);
                        }
                        if (k > 0)
                        {
                            decoder.pdf4net_symbol00001(CcittCompression.CCITTG32);
                        }
                        
                    }
                    decoder.pdf4net_symbol00001(data);

                    // The decoder gets an empty stream to build its bitmap in; keeping it in the
                    // field ties its lifetime to this extractor, like the DCT path.
                    imageStream = new MemoryStream();
                    bitmap = decoder.pdf4net_symbol00001(imageStream);
                    // Bitmap.Palette hands back a copy, so all edits below go to this copy and
                    // take effect only when it is assigned back at the end of the branch.
                    ColorPalette palette = bitmap.Palette;
                    bool paletteFromColorSpace = false;
                    // An Indexed color space supplies the palette directly: each slot the bitmap's
                    // palette has is filled from the color space's color array.
                    if (imageObject.pdf4net_symbol00004().pdf4net_symbol00002()["/ColorSpace"] != null)
                    {
                        PdfIndexedColorSpace indexedColorSpace = PdfColorSpace.pdf4net_symbol00004("",
                            imageObject.pdf4net_symbol00004().pdf4net_symbol00002()["/ColorSpace"]
                            as PdfObject) as PdfIndexedColorSpace;
                        if (indexedColorSpace != null)
                        {
                            System.Drawing.Color[] colors = indexedColorSpace.pdf4net_symbol00002();
                            for (int entry = 0; entry < palette.Entries.Length; entry++)
                            {
                                palette.Entries[entry] = colors[entry];
                            }
                            paletteFromColorSpace = true;
                        }
                    }
                    // When the decoder reports true, the first two entries are arranged. A palette
                    // from the color space has them swapped. Otherwise entry 0 is white and entry
                    // 1 black, and for an image mask black gets zero alpha, while transparentMask
                    // also makes white transparent.
                    if (decoder.pdf4net_symbol00001())
                    {
                        if (paletteFromColorSpace)
                        {
                            System.Drawing.Color swap = palette.Entries[0];
                            palette.Entries[0] = palette.Entries[1];
                            palette.Entries[1] = swap;
                        }
                        else
                        {
                            if (isImageMask && transparentMask)
                            {
                                palette.Entries[0] = System.Drawing.Color.FromArgb(0, System.Drawing.Color.White);
                            }
                            else
                            {
                                palette.Entries[0] = System.Drawing.Color.White;
                            }
                            System.Drawing.Color black = System.Drawing.Color.FromArgb(isImageMask ? 0 : 255, System.Drawing.Color.Black);
                            palette.Entries[1] = black;
                        }
                    }
                    // A Decode array starting with 1 swaps entries 0 and 1 once more. Combined
                    // with the step above, two swaps cancel, so the net order depends on both
                    // conditions.
                    if ((decode.pdf4net_symbol00002().pdf4net_symbol00001(0) as PdfNumber).pdf4net_symbol00002() == 1)
                    {
                        System.Drawing.Color swap = palette.Entries[0];
                        palette.Entries[0] = palette.Entries[1];
                        palette.Entries[1] = swap;
                    }
                    // When entry 0 has full red (e.g. white), every bit is flipped and the palette
                    // set to black then white, which keeps each pixel's look while putting black
                    // at entry 0. Example: 0b11110000 with entry 1 black shows four black then
                    // four white pixels; after flipping it is 0b00001111 and shows the same. Both
                    // new entries are fully opaque.
                    if (palette.Entries[0].R == 255)
                    {
                        System.Drawing.Imaging.BitmapData bits = bitmap.LockBits(
                            new Rectangle(0, 0, width, height),
                            ImageLockMode.ReadWrite, PixelFormat.Format1bppIndexed);
                        // Stride times height covers the padding bytes at the end of each row too;
                        // they are flipped along with the pixel bits but never shown.
                        byte[] buffer = new byte[bits.Stride*height];
                        Marshal.Copy(bits.Scan0, buffer, 0, buffer.Length);
                        for (int i = 0; i < buffer.Length; i++)
                        {
                            buffer[i] = (byte) ~buffer[i];
                        }
                        Marshal.Copy(buffer, 0, bits.Scan0, buffer.Length);
                        bitmap.UnlockBits(bits);
                        palette.Entries[0] = Color.Black;
                        palette.Entries[1] = Color.White;
                    }
                    // Without this assignment the edited copy would be dropped and the bitmap
                    // would keep its old palette.
                    bitmap.Palette = palette;
                    break;
                }
                else if (filter == "/RunLengthDecode")
                {
                    // Each of these three filters simply replaces the buffer with the helper's
                    // output; none of them takes parameters here.
                    data = StreamFilters.
                        pdf4net_symbol00002(data);
                }
                else if (filter == "/ASCIIHexDecode")
                {
                    data = StreamFilters.
                        pdf4net_symbol00003(data);
                }
                else if (filter == "/ASCII85Decode")
                {
                    data = StreamFilters.
                        pdf4net_symbol00001(data);
                }
                else if (filter == "/FlateDecode")
                {
                    // Flate output may still need predictor undoing. That happens only when
                    // parameters exist for this filter position.
                    data = StreamFilters.
                        bbw(data);
                    if (decodeParms != null && decodeParms.pdf4net_symbol00002().Count > filterIndex && !(decodeParms.pdf4net_symbol00002().pdf4net_symbol00001(filterIndex) is PdfNull))
                    {
                        PdfDictionary flateParms = decodeParms.pdf4net_symbol00002().pdf4net_symbol00001(filterIndex) as PdfDictionary;
                        if (flateParms == null)
                        {
                            flateParms = (decodeParms.pdf4net_symbol00002().pdf4net_symbol00001(filterIndex) as PdfImageStream).pdf4net_symbol00004();
                        }
                        // Parameter defaults: Predictor 1, Columns the image width, Colors 1 and
                        // BitsPerComponent 8. The image height is passed as well, so the predictor
                        // step knows how many rows to undo.
                        int predictor = flateParms.pdf4net_symbol00002("/Predictor", 1);
                        int columns = flateParms.pdf4net_symbol00002("/Columns", width);
                        int colorComponents = flateParms.pdf4net_symbol00002("/Colors", 1);
                        int predictorBits = flateParms.pdf4net_symbol00002("/BitsPerComponent", 8);
                        data = StreamFilters.
                            pdf4net_symbol00001(data, predictor, predictorBits, height, columns, colorComponents);    
                    }
                }
                else if (filter == "/LZWDecode")
                {
                    // LZW output is treated exactly like Flate: optional predictor parameters for
                    // this filter position, with the same defaults.
                    data = StreamFilters.
                        pdf4net_symbol00005(data);
                    if (decodeParms != null && decodeParms.pdf4net_symbol00002().Count > filterIndex && !(decodeParms.pdf4net_symbol00002().pdf4net_symbol00001(filterIndex) is PdfNull))
                    {
                        PdfDictionary lzwParms = decodeParms.pdf4net_symbol00002().pdf4net_symbol00001(filterIndex) as PdfDictionary;
                        if (lzwParms == null)
                        {
                            lzwParms = (decodeParms.pdf4net_symbol00002().pdf4net_symbol00001(filterIndex) as PdfImageStream).pdf4net_symbol00004();
                        }
                        int predictor = lzwParms.pdf4net_symbol00002("/Predictor", 1);
                        int columns = lzwParms.pdf4net_symbol00002("/Columns", width);
                        int colorComponents = lzwParms.pdf4net_symbol00002("/Colors", 1);
                        int predictorBits = lzwParms.pdf4net_symbol00002("/BitsPerComponent", 8);
                        data = StreamFilters.
                            pdf4net_symbol00001(data, predictor, predictorBits, height, columns, colorComponents);   
                    }
                }
            }
            // No codec built a bitmap, so data now holds unfiltered samples that must be turned
            // into BGRA pixels by hand.
            if (bitmap == null)
            {
                // pixels is null when the color space or its family is not handled by
                // DecodeRawPixels; the null check below then leaves the new bitmap blank.
                byte[] pixels = DecodeRawPixels(data, width, height, bitsPerComponent, invert);
                if (maskLow != null && maskHigh != null)
                {
                    ApplyColorKeyMask(pixels, maskLow, maskHigh);
                }
                if (softMask != null)
                {
                    // The soft mask may rescale the pixels to the mask's size, passing the new
                    // width and height back through the ref arguments, so the bitmap below is
                    // created only afterwards, at the final size.
                    ApplySoftMask(ref pixels, ref width, ref height, softMask);
                }
                if (stencilMask != null)
                {
                    ApplyStencilMask(pixels, width, height, stencilMask);
                }
                // For 32-bit ARGB the stride is exactly width*4 with no padding, which matches the
                // tightly packed buffers built here, so a single Marshal.Copy fills the whole
                // bitmap.
                bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                if (pixels != null)
                {
                    System.Drawing.Rectangle bounds = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                    System.Drawing.Imaging.BitmapData pixelData = bitmap.LockBits(bounds,
                                                                       ImageLockMode.WriteOnly,
                                                                       PixelFormat.Format32bppArgb);
                    System.Runtime.InteropServices.Marshal.Copy(pixels, 0, pixelData.Scan0, pixels.Length);
                    bitmap.UnlockBits(pixelData);
                }
            }
            return bitmap;
        }
        /// <summary>
        /// Picks the converter from /ColorSpace. A missing entry means DeviceGray. A name selects
        /// RGB, CMYK or gray. An array is dispatched on its first element, the family name.
        /// Anything else returns null.
        /// </summary>
        private byte[] DecodeRawPixels(byte[] data, int width,
            int height, int bitsPerComponent, bool invert)
        {
            byte[] pixels = null;

            PdfName colorSpaceName = null;
            if (imageObject.pdf4net_symbol00004().pdf4net_symbol00002()["/ColorSpace"] == null)
            {
                colorSpaceName = new PdfName("/DeviceGray");
            }
            else
            {
                // The as-cast yields null for an array color space, which sends control to the
                // array branch below.
                colorSpaceName = imageObject.pdf4net_symbol00004().pdf4net_symbol00002()["/ColorSpace"] as PdfName;
            }
            if (colorSpaceName != null)
            {
                // Names other than the three device spaces, such as CalRGB, match no branch and
                // leave pixels null.
                String name = colorSpaceName.pdf4net_symbol00002();
                if (name == "/DeviceRGB")
                {
                    pixels = ConvertRgb(data, width, height, bitsPerComponent);
                }
                if (name == "/DeviceCMYK")
                {
                    pixels = ConvertCmyk(data, width, height, bitsPerComponent);
                }
                if (name == "/DeviceGray")
                {
                    pixels = ConvertGray(data, width, height, bitsPerComponent);
                }
            }
            else
            {
                PdfArray colorSpaceArray =
                    imageObject.pdf4net_symbol00004().pdf4net_symbol00002()["/ColorSpace"] as PdfArray;
                if (colorSpaceArray != null && colorSpaceArray.pdf4net_symbol00002().Count > 0)
                {
                    // For arrays, element 0 names the family, e.g. [/Indexed /DeviceRGB 255
                    // lookup] or [/ICCBased stream].
                    colorSpaceName = colorSpaceArray.pdf4net_symbol00002().pdf4net_symbol00001(0) as PdfName;
                    if (colorSpaceName != null)
                    {
                        String family = colorSpaceName.pdf4net_symbol00002();
                        if (family == "/DeviceRGB")
                        {
                            pixels = ConvertRgb(data, width, height, bitsPerComponent);
                        }
                        if (family == "/DeviceCMYK")
                        {
                            pixels = ConvertCmyk(data, width, height, bitsPerComponent);
                        }
                        if (family == "/DeviceGray")
                        {
                            pixels = ConvertGray(data, width, height, bitsPerComponent);
                        }
                        if (family == "/Indexed")
                        {
                            // Indexed layout: element 1 is the base space, element 2 the highest
                            // valid index and element 3 the lookup table.
                            PdfColorSpace baseColorSpace = PdfColorSpace.pdf4net_symbol00004("",
                                colorSpaceArray.pdf4net_symbol00002().
                                pdf4net_symbol00001(1));
                            int highValue = (int) (colorSpaceArray.pdf4net_symbol00002().pdf4net_symbol00001(2) as PdfNumber).pdf4net_symbol00002();
                            byte[] lookup = null;

                            // The lookup table is either a string whose bytes are used directly or
                            // a stream that is decoded with its own /Filter.
                            PdfString lookupString = colorSpaceArray.pdf4net_symbol00002().
                                pdf4net_symbol00001(3) as PdfString;
                            if (lookupString != null)
                            {
                                lookup = lookupString.pdf4net_symbol00002();
                            }
                            else
                            {
                                PdfImageStream lookupStream =
                                    colorSpaceArray.pdf4net_symbol00002().pdf4net_symbol00001(3) as
                                    PdfImageStream;
                                if (lookupStream != null)
                                {
                                    String lookupFilter = lookupStream.pdf4net_symbol00004().pdf4net_symbol00002("/Filter", "");
                                    lookup = StreamFilters.
                                        pdf4net_symbol00001(lookupStream.pdf4net_symbol00004(), lookupFilter);
                                }
                            }

                            // Without a lookup table the indexed image cannot be mapped, so pixels
                            // stays null.
                            if (lookup != null)
                            {
                                int[] maskRange = null;

                                // An array /Mask on an indexed image gives an index range whose
                                // pixels become transparent. It is read as integers and only its
                                // first two values are used.
                                PdfArray maskArray =
                                    imageObject.pdf4net_symbol00004().pdf4net_symbol00002()["/Mask"] as PdfArray;
                                if (maskArray != null)
                                {
                                    maskRange = maskArray.fdj();
                                }
                                pixels = ConvertIndexed(data, width, height, bitsPerComponent, baseColorSpace, highValue,
                                    lookup, maskRange);
                            }
                        }
                        if (family == "/DeviceN")
                        {
                            PdfColorSpace deviceNColorSpace = PdfColorSpace.pdf4net_symbol00004("",
                                (PdfObject)colorSpaceArray);
                            // DeviceN and Separation are converted through their resolved color
                            // space objects, which map each sample to a color.
                            pixels = ConvertDeviceN(data, width, height, bitsPerComponent, deviceNColorSpace as DeviceNColorSpace);
                        }
                        if (family == "/Separation")
                        {
                            PdfColorSpace separationColorSpace =
                                PdfColorSpace.pdf4net_symbol00004("",
                                                                  (PdfObject) colorSpaceArray);
                            pixels = ConvertSeparation(data, width, height, bitsPerComponent, separationColorSpace, invert);
                        }
                        if (family == "/ICCBased")
                        {
                            // ICCBased is approximated by its component count or /Alternate space.
                            // The profile itself is not applied.
                            PdfImageStream iccStream =
                                colorSpaceArray.pdf4net_symbol00002().pdf4net_symbol00001(1) as
                                PdfImageStream;
                            if (iccStream != null)
                            {
                                String alternate = iccStream.pdf4net_symbol00004().pdf4net_symbol00002("/Alternate", "");
                                int componentCount = iccStream.pdf4net_symbol00004().pdf4net_symbol00002("/N", 0);
                                // These are separate checks, so a later match overrides an earlier
                                // one. For example, Alternate DeviceRGB with /N 1 first converts
                                // as RGB and then as gray, and the gray result is kept.
                                if (alternate == "/DeviceRGB" || componentCount == 3)
                                {
                                    pixels = ConvertRgb(data, width, height, bitsPerComponent);
                                }
                                if (alternate == "/DeviceCMYK" || componentCount == 4)
                                {
                                    pixels = ConvertCmyk(data, width, height, bitsPerComponent);
                                }
                                if (alternate == "/DeviceGray" || componentCount == 1)
                                {
                                    pixels = ConvertGray(data, width, height, bitsPerComponent);
                                }
                            }
                        }
                    }
                }
            }
            return pixels;
        }
        /// <summary>
        /// Only 8-bit samples are converted; any other depth returns a zero-filled buffer, i.e.
        /// transparent black. Output is BGRA, the in-memory byte order of 32-bit ARGB on GDI+.
        /// </summary>
        private byte[] ConvertRgb(byte[] data, int width, int height,
            int bitsPerComponent)
        {
            int stride = width*4;
            byte[] pixels = new byte[stride*height];
            int components = 3;
            int sourceStride = width*components;
            if (bitsPerComponent == 8)
            {
                for (int row = 0; row < height; row++)
                {
                    for (int column = 0; column < width; column++)
                    {
                        // Stops a row when the source runs short. For width 2, pixel (row 0,
                        // column 1) needs source byte 0*6 + 3 + 2 = 5, so a 5-byte buffer leaves
                        // that pixel at zero, fully transparent.
                        if (row*sourceStride + column*components + 2 >= data.Length)
                        {
                            break;
                        }
                        // RGB source bytes are written in reverse, so source R lands at output
                        // offset 2 and source B at offset 0.
                        pixels[row*stride + 4*column] = data[row*sourceStride + column*components + 2];
                        pixels[row*stride + 4*column + 1] = data[row*sourceStride + column*components + 1];
                        pixels[row*stride + 4*column + 2] = data[row*sourceStride + column*components];
                        pixels[row*stride + 4*column + 3] = (byte) 255;
                    }
                }
            }
            return pixels;
        }
        /// <summary>
        /// Each 8-bit CMYK sample is scaled to 0..1 and turned into an RGB color by the CMYK color
        /// type. Other depths leave the buffer zeroed.
        /// </summary>
        private byte[] ConvertCmyk(byte[] data, int width, int height,
            int bitsPerComponent)
        {
            int stride = width*4;
            byte[] pixels = new byte[stride*height];
            int components = 4;
            int sourceStride = width*components;
            if (bitsPerComponent == 8)
            {
                for (int row = 0; row < height; row++)
                {
                    for (int column = 0; column < width; column++)
                    {
                        // Source offsets step by 4 per pixel, e.g. column 2 of row 0 reads bytes 8
                        // to 11.
                        byte cyan = data[row*sourceStride + column*components];
                        byte magenta = data[row*sourceStride + column*components + 1];
                        byte yellow = data[row*sourceStride + column*components + 2];
                        byte black = data[row*sourceStride + column*components + 3];
                        PdfColor cmykColor =
                            new PdfCmykColor(
                                cyan/255f, magenta/255f, yellow/255f, black/255f);
                        Color color = cmykColor.pdf4net_symbol00001();
                        pixels[row*stride + 4*column] = color.B;
                        pixels[row*stride + 4*column + 1] = color.G;
                        pixels[row*stride + 4*column + 2] = color.R;
                        pixels[row*stride + 4*column + 3] = (byte) 255;
                    }
                }
            }
            return pixels;
        }
        /// <summary>
        /// Handles 8-bit gray, copied into B, G and R, and 1-bit gray. Other depths return a zeroed
        /// buffer.
        /// </summary>
        private byte[] ConvertGray(byte[] data, int width, int height,
            int bitsPerComponent)
        {
            int stride = width*4;
            byte[] pixels = new byte[stride*height];
            int sourceStride = width;
            if (bitsPerComponent == 8)
            {
                for (int row = 0; row < height; row++)
                {
                    for (int column = 0; column < width; column++)
                    {
                        pixels[row*stride + 4*column] = data[row*sourceStride + column];
                        pixels[row*stride + 4*column + 1] = data[row*sourceStride + column];
                        pixels[row*stride + 4*column + 2] = data[row*sourceStride + column];
                        pixels[row*stride + 4*column + 3] = (byte) 255;
                    }
                }
            }
            if (bitsPerComponent == 1)
            {
                // 1-bit rows are padded to whole bytes: width 10 gives 10/8 = 1, and 1*8 != 10
                // adds one more, so 2 bytes per row.
                int rowBytes = width/8;
                if (rowBytes*8 != width)
                {
                    rowBytes++;
                }
                for (int row = 0; row < height; row++)
                {
                    // Each pass unpacks one byte, most significant bit first. A 1 bit becomes 255
                    // (white) and a 0 bit becomes 0 (black). The checks on later bits stop at the
                    // row's last pixel when width is not a multiple of 8.
                    for (int column = 0; column < width; column += 8)
                    {
                        byte packed = data[row*rowBytes + column/8];
                        byte bit0 = (byte) (((packed >> 7) & 1)*255);
                        pixels[row*stride + 4*column] = bit0;
                        pixels[row*stride + 4*column + 1] = bit0;
                        pixels[row*stride + 4*column + 2] = bit0;
                        pixels[row*stride + 4*column + 3] = (byte) 255;
                        if (column + 1 < width)
                        {
                            byte bit1 = (byte) (((packed >> 6) & 1)*255);
                            pixels[row*stride + 4*(column + 1)] = bit1;
                            pixels[row*stride + 4*(column + 1) + 1] = bit1;
                            pixels[row*stride + 4*(column + 1) + 2] = bit1;
                            pixels[row*stride + 4*(column + 1) + 3] = (byte) 255;
                        }
                        if (column + 2 < width)
                        {
                            byte bit2 = (byte) (((packed >> 5) & 1)*255);
                            pixels[row*stride + 4*(column + 2)] = bit2;
                            pixels[row*stride + 4*(column + 2) + 1] = bit2;
                            pixels[row*stride + 4*(column + 2) + 2] = bit2;
                            pixels[row*stride + 4*(column + 2) + 3] = (byte) 255;
                        }
                        if (column + 3 < width)
                        {
                            byte bit3 = (byte) (((packed >> 4) & 1)*255);
                            pixels[row*stride + 4*(column + 3)] = bit3;
                            pixels[row*stride + 4*(column + 3) + 1] = bit3;
                            pixels[row*stride + 4*(column + 3) + 2] = bit3;
                            pixels[row*stride + 4*(column + 3) + 3] = (byte) 255;
                        }
                        if (column + 4 < width)
                        {
                            byte bit4 = (byte) (((packed >> 3) & 1)*255);
                            pixels[row*stride + 4*(column + 4)] = bit4;
                            pixels[row*stride + 4*(column + 4) + 1] = bit4;
                            pixels[row*stride + 4*(column + 4) + 2] = bit4;
                            pixels[row*stride + 4*(column + 4) + 3] = (byte) 255;
                        }
                        if (column + 5 < width)
                        {
                            byte bit5 = (byte) (((packed >> 2) & 1)*255);
                            pixels[row*stride + 4*(column + 5)] = bit5;
                            pixels[row*stride + 4*(column + 5) + 1] = bit5;
                            pixels[row*stride + 4*(column + 5) + 2] = bit5;
                            pixels[row*stride + 4*(column + 5) + 3] = (byte) 255;
                        }
                        if (column + 6 < width)
                        {
                            byte bit6 = (byte) (((packed >> 1) & 1)*255);
                            pixels[row*stride + 4*(column + 6)] = bit6;
                            pixels[row*stride + 4*(column + 6) + 1] = bit6;
                            pixels[row*stride + 4*(column + 6) + 2] = bit6;
                            pixels[row*stride + 4*(column + 6) + 3] = (byte) 255;
                        }
                        if (column + 7 < width)
                        {
                            byte bit7 = (byte) ((packed & 1)*255);
                            pixels[row*stride + 4*(column + 7)] = bit7;
                            pixels[row*stride + 4*(column + 7) + 1] = bit7;
                            pixels[row*stride + 4*(column + 7) + 2] = bit7;
                            pixels[row*stride + 4*(column + 7) + 3] = (byte) 255;
                        }
                    }
                }
            }
            return pixels;
        }
        /// <summary>
        /// Maps palette indexes to colors through the lookup table of the base space. RGB entries
        /// take 3 bytes, CMYK 4 and gray 1, so index 5 in an RGB table starts at byte 15.
        /// </summary>
        private byte[] ConvertIndexed(byte[] data, int width, int height,
            int bitsPerComponent,
            PdfColorSpace baseColorSpace, int highValue, byte[] lookup, int[] maskRange)
        {
            // With no mask range both bounds stay -1, and no index (0 or more) can satisfy index
            // <= -1, so every pixel stays opaque.
            int maskLow = -1;
            int maskHigh = -1;
            if (maskRange != null)
            {
                maskLow = maskRange[0];
                maskHigh = maskRange[1];
            }
            int stride = width*4;
            byte[] pixels = new byte[stride*height];
            if (bitsPerComponent == 8)
            {
                for (int row = 0; row < height; row++)
                {
                    for (int column = 0; column < width; column++)
                    {
                        int index = data[row*width + column];
                        Color color = Color.White;
                        // Indexes above highValue get no color written and keep zero color bytes;
                        // their alpha is still set below.
                        if (index <= highValue)
                        {
                            if (baseColorSpace.pdf4net_symbol00001() == "/DeviceRGB")
                            {
                                int offset = index*3;
                                pixels[row*stride + 4*column] = lookup[offset + 2];
                                pixels[row*stride + 4*column + 1] = lookup[offset + 1];
                                pixels[row*stride + 4*column + 2] = lookup[offset];
                            }
                            if (baseColorSpace.pdf4net_symbol00001() == "/DeviceCMYK")
                            {
                                int offset = index*4;
                                byte cyan = lookup[offset];
                                byte magenta = lookup[offset + 1];
                                byte yellow = lookup[offset + 2];
                                byte black = lookup[offset + 3];
                                PdfColor cmykColor =
                                    new PdfCmykColor(
                                        cyan/255f, magenta/255f, yellow/255f, black/255f);
                                color = cmykColor.pdf4net_symbol00001();
                                pixels[row*stride + 4*column] = color.B;
                                pixels[row*stride + 4*column + 1] = color.G;
                                pixels[row*stride + 4*column + 2] = color.R;
                            }
                            if (baseColorSpace.pdf4net_symbol00001() == "/DeviceGray")
                            {
                                int offset = index;
                                pixels[row*stride + 4*column] = lookup[offset];
                                pixels[row*stride + 4*column + 1] = lookup[offset];
                                pixels[row*stride + 4*column + 2] = lookup[offset];
                            }
                        }
                        // The range is inclusive, e.g. a mask of [0 0] makes only index 0
                        // transparent. This test exists only in the 8-bit branch; the 4-bit and
                        // 1-bit branches always write 255.
                        if (index >= maskLow && index <= maskHigh)
                        {
                            pixels[row*stride + 4*column + 3] = (byte) 0;
                        }
                        else
                        {
                            pixels[row*stride + 4*column + 3] = (byte) 255;
                        }
                    }
                }
            }
            if (bitsPerComponent == 4)
            {
                // Row length is taken from the data size, e.g. 400 bytes over 100 rows gives 4
                // bytes per row, which lets padded rows be indexed correctly.
                int rowBytes = data.Length/height;
                for (int row = 0; row < height; row++)
                {
                    for (int column = 0; column < width; column += 2)
                    {
                        byte packed = data[row*rowBytes + column/2];
                        // The last byte of an odd-width row holds just one used nibble, so count
                        // limits the inner loop to what remains.
                        int count = Math.Min(width - column, 2);
                        for (int nibble = 0; nibble < count; nibble++)
                        {
                            // The high nibble comes first: nibble 0 shifts by 4 and nibble 1 by 0,
                            // so 0x3A gives indexes 3 then 10.
                            int index = ((packed >> (4 - nibble*4)) & 0xF);
                            if (index <= highValue)
                            {
                                if (baseColorSpace.pdf4net_symbol00001() ==
                                    "/DeviceRGB")
                                {
                                    int offset = index*3;
                                    pixels[row*stride + 4*(column + nibble)] = lookup[offset + 2];
                                    pixels[row*stride + 4*(column + nibble) + 1] = lookup[offset + 1];
                                    pixels[row*stride + 4*(column + nibble) + 2] = lookup[offset];
                                }
                                if (baseColorSpace.pdf4net_symbol00001() ==
                                    "/DeviceCMYK")
                                {
                                    int offset = index*4;
                                    byte cyan = lookup[offset];
                                    byte magenta = lookup[offset + 1];
                                    byte yellow = lookup[offset + 2];
                                    byte black = lookup[offset + 3];
                                    PdfColor cmykColor =
                                        new PdfCmykColor(
                                            cyan/255f, magenta/255f, yellow/255f, black/255f);
                                    Color color = cmykColor.pdf4net_symbol00001();
                                    pixels[row*stride + 4*(column + nibble)] = color.B;
                                    pixels[row*stride + 4*(column + nibble) + 1] = color.G;
                                    pixels[row*stride + 4*(column + nibble) + 2] = color.R;
                                }
                                if (baseColorSpace.pdf4net_symbol00001() ==
                                    "/DeviceGray")
                                {
                                    int offset = index;
                                    pixels[row*stride + 4*(column + nibble)] = lookup[offset];
                                    pixels[row*stride + 4*(column + nibble) + 1] = lookup[offset];
                                    pixels[row*stride + 4*(column + nibble) + 2] = lookup[offset];
                                }
                            }
                            pixels[row*stride + 4*(column + nibble) + 3] = (byte) 255;
                        }
                    }
                }
            }
            if (bitsPerComponent == 1)
            {
                // Like the 4-bit case, row length comes from data length over height, and up to
                // eight indexes of 0 or 1 are read per byte, most significant bit first.
                int rowBytes = data.Length/height;
                for (int row = 0; row < height; row++)
                {
                    for (int column = 0; column < width; column += 8)
                    {
                        byte packed = data[row*rowBytes + column/8];
                        int count = Math.Min(width - column, 8);
                        for (int bit = 0; bit < count; bit++)
                        {
                            int index = (((packed >> (7 - bit))) & 1);
                            if (index <= highValue)
                            {
                                if (baseColorSpace.pdf4net_symbol00001() ==
                                    "/DeviceRGB")
                                {
                                    int offset = index*3;
                                    pixels[row*stride + 4*(column + bit)] = lookup[offset + 2];
                                    pixels[row*stride + 4*(column + bit) + 1] = lookup[offset + 1];
                                    pixels[row*stride + 4*(column + bit) + 2] = lookup[offset];
                                }
                                if (baseColorSpace.pdf4net_symbol00001() ==
                                    "/DeviceCMYK")
                                {
                                    int offset = index*4;
                                    byte cyan = lookup[offset];
                                    byte magenta = lookup[offset + 1];
                                    byte yellow = lookup[offset + 2];
                                    byte black = lookup[offset + 3];
                                    PdfColor cmykColor =
                                        new PdfCmykColor(
                                            cyan/255f, magenta/255f, yellow/255f, black/255f);
                                    Color color = cmykColor.pdf4net_symbol00001();
                                    pixels[row*stride + 4*(column + bit)] = color.B;
                                    pixels[row*stride + 4*(column + bit) + 1] = color.G;
                                    pixels[row*stride + 4*(column + bit) + 2] = color.R;
                                }
                                if (baseColorSpace.pdf4net_symbol00001() == "/DeviceGray")
                                {
                                    int offset = index;
                                    pixels[row*stride + 4*(column + bit)] = lookup[offset];
                                    pixels[row*stride + 4*(column + bit) + 1] = lookup[offset];
                                    pixels[row*stride + 4*(column + bit) + 2] = lookup[offset];
                                }
                            }
                            pixels[row*stride + 4*(column + bit) + 3] = (byte) 255;
                        }
                    }
                }
            }
            return pixels;
        }
        /// <summary>
        /// Each pixel's 8-bit components, as many as the color space reports, are copied into
        /// sample and converted by the DeviceN color space. Other depths leave the buffer zeroed.
        /// </summary>
        private byte[] ConvertDeviceN(byte[] data, int width, int height,
            int bitsPerComponent,
            DeviceNColorSpace colorSpace)
        {
            int stride = width*4;
            byte[] pixels = new byte[stride*height];
            int components = colorSpace.pdf4net_symbol00004();
            int sourceStride = width*components;
            // One sample buffer is reused for every pixel; it is filled by Array.Copy just before
            // each conversion.
            byte[] sample = new byte[components];
            if (bitsPerComponent == 8)
            {
                for (int row = 0; row < height; row++)
                {
                    for (int column = 0; column < width; column++)
                    {
                        Array.Copy(data, row*sourceStride + column*components, sample, 0, sample.Length);
                        Color color = colorSpace.pdf4net_symbol00002(sample).pdf4net_symbol00001();
                        pixels[row*stride + 4*column] = color.B;
                        pixels[row*stride + 4*column + 1] = color.G;
                        pixels[row*stride + 4*column + 2] = color.R;
                        pixels[row*stride + 4*column + 3] = (byte) 255;
                    }
                }
            }
            return pixels;
        }
        /// <summary>
        /// One 8-bit tint byte per pixel is converted through the Separation color space. With
        /// invert set, each resulting channel is replaced by 255 minus its value, so 40 becomes
        /// 215.
        /// </summary>
        private byte[] ConvertSeparation(byte[] data, int width, int height,
            int bitsPerComponent,
            PdfColorSpace colorSpace, bool invert)
        {
            int stride = width*4;
            byte[] pixels = new byte[stride*height];
            byte[] sample = new byte[1];
            if (bitsPerComponent == 8)
            {
                for (int row = 0; row < height; row++)
                {
                    for (int column = 0; column < width; column++)
                    {
                        sample[0] = data[row*width + column];
                        Color color = colorSpace.pdf4net_symbol00002(sample).pdf4net_symbol00001();
                        pixels[row*stride + 4*column] = invert ? (byte) (255 - color.B) : color.B;
                        pixels[row*stride + 4*column + 1] = invert ? (byte) (255 - color.G) : color.G;
                        pixels[row*stride + 4*column + 2] = invert ? (byte) (255 - color.R) : color.R;
                        pixels[row*stride + 4*column + 3] = (byte) 255;
                    }
                }
            }
            return pixels;
        }
        private void InvertColors(Bitmap bitmap)
        {
            Rectangle bounds = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData bits = bitmap.LockBits(bounds, ImageLockMode.WriteOnly,
                                      PixelFormat.Format24bppRgb);
            int stride = bits.Stride;
            int height = bitmap.Height;
            int width = bitmap.Width;
            byte[] buffer = new byte[stride*height];
            Marshal.Copy(bits.Scan0, buffer, 0, buffer.Length);
            for (int row = 0; row < height; row++)
            {
                for (int column = 0; column < width; column++)
                {
                    int offset = row*stride + column*3;
                    int value = 210 - buffer[offset] < 0 ? 0 : 210 - buffer[offset];
                    buffer[offset] = (byte) value;
                    value = 210 - buffer[offset + 1] < 0 ? 0 : 210 - buffer[offset + 1];
                    buffer[offset + 1] = (byte) value;
                    value = 210 - buffer[offset + 2] < 0 ? 0 : 210 - buffer[offset + 2];
                    buffer[offset + 2] = (byte) value;
                }
            }
            Marshal.Copy(buffer, 0, bits.Scan0, buffer.Length);
            bitmap.UnlockBits(bits);
        }
        /// <summary>
        /// Turns a soft-mask image into the alpha channel of a BGRA buffer. Masks with a JBIG
        /// filter are passed over, leaving alpha unchanged. When the mask's size differs from the
        /// image's, the pixels are rescaled to the mask size and the new size is returned through
        /// width and height.
        /// </summary>
        private void ApplySoftMask(ref byte[] pixels, ref int width, ref int height,
            PdfImageStream softMask)
        {
            // Missing /Width or /Height in the mask default to 1.
            int maskWidth = softMask.pdf4net_symbol00004().pdf4net_symbol00002("/Width", 1);
            int maskHeight = softMask.pdf4net_symbol00004().pdf4net_symbol00002("/Height", 1);
            string maskFilter = softMask.pdf4net_symbol00004().pdf4net_symbol00002("/Filter", "");
            bool invert = false;
            // A Decode array starting at 1 marks the mask as inverted, so each mask byte is used
            // as 255 minus it.
            PdfArray decode = softMask.pdf4net_symbol00004().pdf4net_symbol00002()["/Decode"] as PdfArray;
            if (decode != null)
            {
                float[] decodeValues = decode.fdk();
                invert = (decodeValues[0] == 1.0f);
            }
            if (maskFilter.IndexOf("JBIG") != -1)
            {
                return;
            }
            // The mask data is unfiltered in one call using its /Filter value.
            byte[] maskData = StreamFilters.
                pdf4net_symbol00001(softMask.pdf4net_symbol00004(), maskFilter);
            // Predictor parameters are applied when the mask has a DecodeParms dictionary, with
            // the same defaults as for the image; Columns defaults to the image width passed in.
            PdfDictionary parms = softMask.pdf4net_symbol00004().
                pdf4net_symbol00002("/DecodeParms", (PdfDictionary)null);
            if (parms != null)
            {
                int predictor = parms.pdf4net_symbol00002("/Predictor", 1);
                int columns = parms.pdf4net_symbol00002("/Columns", width);
                int colorComponents = parms.pdf4net_symbol00002("/Colors", 1);
                int predictorBits = parms.pdf4net_symbol00002("/BitsPerComponent", 8);
                maskData = StreamFilters.
                    pdf4net_symbol00001(maskData, predictor, predictorBits, height, columns, colorComponents);
            }
            // A 1-bit mask is expanded to one byte per sample (0 or 255) so the loop below can
            // read one byte per pixel.
            if (softMask.pdf4net_symbol00004().pdf4net_symbol00002(
                "/BitsPerComponent", 8) == 1)
            {
                maskData = pdf4net_symbol00001(maskData, maskWidth, maskHeight);
            }
            // Rescaling goes from image size to mask size, e.g. a 100x50 image with a 200x100 mask
            // becomes 200x100, and the caller sees the new size.
            if (maskWidth != width || maskHeight != height)
            {
                pixels = pdf4net_symbol00001(pixels, width, height, maskWidth, maskHeight);
                width = maskWidth;
                height = maskHeight;
            }

            for (int row = 0; row < height; row++)
            {
                for (int offset = 0; offset < width*4; offset += 4)
                {
                    // Mask samples are addressed one byte per pixel. Positions past the end of the
                    // mask data fall back to fully opaque.
                    int index = row*maskWidth + offset/4;
                    if (index < maskData.Length)
                    {
                        // Example: a mask byte of 64 gives alpha 64, or 191 when inverted.
                        pixels[row*width*4 + offset + 3] = invert ? (byte) (255 - maskData[index]) : maskData[index];
                    }
                    else
                    {
                        pixels[row*width*4 + offset + 3] = (byte) 255;
                    }
                }
            }
        }
        /// <summary>
        /// Clears alpha where a 1-bit stencil mask marks a pixel, sampling the mask
        /// nearest-neighbour so it may differ in size from the image. JBIG-filtered masks are
        /// passed over.
        /// </summary>
        private void ApplyStencilMask(byte[] pixels, int width,
            int height,
            PdfImageStream mask)
        {
            bool invert = false;
            // A Decode array starting with 1, such as [1 0], flips which mask bit means
            // transparent.
            PdfArray decode = mask.pdf4net_symbol00004().pdf4net_symbol00002()["/Decode"] as PdfArray;
            if (decode != null)
            {
                PdfNumber first = decode.pdf4net_symbol00002().pdf4net_symbol00001(0) as PdfNumber;
                invert = (first.pdf4net_symbol00002() == 1);
            }
            int maskWidth = mask.pdf4net_symbol00004().pdf4net_symbol00002("/Width", 1);
            int maskHeight = mask.pdf4net_symbol00004().pdf4net_symbol00002("/Height", 1);
            string maskFilter = mask.pdf4net_symbol00004().pdf4net_symbol00002("/Filter", "");
            if (maskFilter.IndexOf("JBIG") != -1)
            {
                return;
            }
            byte[] maskData = null;
            int maskStride = 0;
            // A CCITT mask is decoded by a second extractor with transparentMask set, then read
            // back as 1-bit packed rows, so maskStride is the bitmap's padded stride rather than a
            // computed one.
            if (maskFilter.IndexOf("CCITTFaxDecode") != -1)
            {
                pdf4net_symbol00010 extractor = new pdf4net_symbol00010(mask);
                bool maskIsImageMask = false;
                Bitmap maskBitmap = extractor.pdf4net_symbol00001(out maskIsImageMask,true);

                Rectangle bounds = new Rectangle(0, 0, maskWidth, maskHeight);
                BitmapData maskBits = maskBitmap.LockBits(bounds, ImageLockMode.ReadOnly,
                                            PixelFormat.Format1bppIndexed);
                maskStride = maskBits.Stride;
                maskData = new byte[maskBits.Stride*maskHeight];
                Marshal.Copy(maskBits.Scan0, maskData, 0, maskData.Length);
                maskBitmap.UnlockBits(maskBits);
                maskBitmap.Dispose();
            }
            else
            {
                // Other masks are unfiltered directly. Predictor parameters are undone when
                // present, and the stride is derived as bytes per row, e.g. 250 bytes for 50 rows
                // gives 5.
                maskData = StreamFilters.pdf4net_symbol00001(mask.pdf4net_symbol00004(), maskFilter);
                PdfDictionary parms =
                    mask.pdf4net_symbol00004().pdf4net_symbol00002("/DecodeParms", (PdfDictionary)null);
                if (parms != null)
                {
                    int predictor = parms.pdf4net_symbol00002("/Predictor", 1);
                    int columns = parms.pdf4net_symbol00002("/Columns", width);
                    int colorComponents = parms.pdf4net_symbol00002("/Colors", 1);
                    int predictorBits = parms.pdf4net_symbol00002("/BitsPerComponent", 8);
                    maskData = StreamFilters.
                        pdf4net_symbol00001(maskData, predictor, predictorBits, height, columns, colorComponents);
                }
                maskStride = maskData.Length/maskHeight;
            }
            for (int row = 0; row < height; row++)
            {
                for (int column = 0; column < width; column++)
                {
                    // Nearest-neighbour sampling: for image width 200 and mask width 100, column
                    // 51 maps to mask column 25, which is byte 3, bit 1 (shift 6). Rows scale the
                    // same way through maskHeight/height.
                    int maskColumn = column*maskWidth/width;
                    int byteIndex = maskColumn/8;
                    int offset = (row*maskHeight/height)*maskStride + byteIndex;
                    int packed = maskData[offset];
                    int bit = maskColumn - byteIndex*8;
                    int value = (packed >> (7 - bit)) & 1;
                    // A set bit gives alpha 0 and a clear bit gives 255; invert swaps the two.
                    byte alpha = (value == 1) ? (byte) 0 : (byte) 255;
                    if (invert)
                    {
                        alpha = (byte) (255 - alpha);
                    }
                    pixels[row*width*4 + 4*column + 3] = alpha;
                }
            }
        }
        /// <summary>
        /// Makes a BGRA pixel transparent when its B, G and R each lie inclusively between the
        /// key's low and high colors. With low (200,200,200) and high (255,255,255), a pixel
        /// (230,220,210) is cleared and (190,220,210) is kept.
        /// </summary>
        private void ApplyColorKeyMask(byte[] pixels, PdfColor low,
            PdfColor high)
        {
            // The key colors are turned into RGB once, so the loop compares only bytes. Buffers
            // are read in BGRA order, so offset 0 is blue.
            Color lowColor = low.pdf4net_symbol00001();
            Color highColor = high.pdf4net_symbol00001();
            byte lowRed = lowColor.R;
            byte lowGreen = lowColor.G;
            byte lowBlue = lowColor.B;
            byte highRed = highColor.R;
            byte highGreen = highColor.G;
            byte highBlue = highColor.B;
            for (int offset = 0; offset < pixels.Length; offset += 4)
            {
                if (pixels[offset] >= lowBlue && pixels[offset + 1] >= lowGreen && pixels[offset + 2] >= lowRed
                    && pixels[offset] <= highBlue && pixels[offset + 1] <= highGreen && pixels[offset + 2] <= highRed)
                {
                    pixels[offset + 3] = (byte) 0;
                }
            }
        }
        /// <summary>
        /// Bitmap form of the soft mask: the source is drawn into a new 32-bit ARGB bitmap and
        /// disposed, and the byte-array overload sets alpha. The caller must use the returned
        /// bitmap, since the one it passed in is gone.
        /// </summary>
        private Bitmap ApplySoftMask(Bitmap source, PdfImageStream softMask)
        {
            Bitmap result = new Bitmap(source.Width, source.Height,
                                          PixelFormat.Format32bppArgb);
            Graphics graphics = Graphics.FromImage(result);
            graphics.DrawImage(source, 0, 0);
            graphics.Dispose();
            source.Dispose();

            Rectangle bounds = new Rectangle(0, 0, result.Width, result.Height);
            BitmapData bits = result.LockBits(bounds, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);

            byte[] buffer = new byte[bits.Stride*result.Height];
            Marshal.Copy(bits.Scan0, buffer, 0, buffer.Length);
            int width = result.Width, height = result.Height;
            ApplySoftMask(ref buffer, ref width, ref height, softMask);
            // When the mask size differs, the buffer was rescaled, so the old bitmap is released
            // and a new one of the mask size is locked to receive it. Its stride, width*4, matches
            // the rescaled buffer.
            if (width != result.Width || height != result.Height)
            {
                result.UnlockBits(bits);
                result.Dispose();
                result = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                bits = result.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            }
            Marshal.Copy(buffer, 0, bits.Scan0, buffer.Length);
            result.UnlockBits(bits);
            return result;
        }
        /// <summary>
        /// Redraws the source as 32-bit ARGB, disposes it, and lets the byte-array overload clear
        /// alpha under the stencil. The image size does not change here.
        /// </summary>
        private Bitmap ApplyStencilMask(Bitmap source, PdfImageStream mask)
        {
            Bitmap result = new Bitmap(source.Width, source.Height,
                                          PixelFormat.Format32bppArgb);
            Graphics graphics = Graphics.FromImage(result);
            graphics.DrawImage(source, 0, 0);
            graphics.Dispose();
            source.Dispose();

            Rectangle bounds = new Rectangle(0, 0, result.Width, result.Height);
            BitmapData bits = result.LockBits(bounds, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);

            byte[] buffer = new byte[bits.Stride*result.Height];
            Marshal.Copy(bits.Scan0, buffer, 0, buffer.Length);
            // The buffer is passed with the bitmap's own width, which matches the stride because
            // 32-bit rows carry no padding.
            ApplyStencilMask(buffer, result.Width, result.Height, mask);
            Marshal.Copy(buffer, 0, bits.Scan0, buffer.Length);
            result.UnlockBits(bits);
            return result;
        }
        /// <summary>
        /// Same pattern for a color key: redraw as 32-bit ARGB, dispose the source, then zero alpha
        /// on pixels inside the key range.
        /// </summary>
        private Bitmap ApplyColorKeyMask(Bitmap source, PdfColor low,
            PdfColor high)
        {
            Bitmap result = new Bitmap(source.Width, source.Height,
                                          PixelFormat.Format32bppArgb);
            Graphics graphics = Graphics.FromImage(result);
            graphics.DrawImage(source, 0, 0);
            graphics.Dispose();
            source.Dispose();

            Rectangle bounds = new Rectangle(0, 0, result.Width, result.Height);
            BitmapData bits = result.LockBits(bounds, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            byte[] buffer = new byte[bits.Stride*result.Height];
            Marshal.Copy(bits.Scan0, buffer, 0, buffer.Length);
            ApplyColorKeyMask(buffer, low, high);
            Marshal.Copy(buffer, 0, bits.Scan0, buffer.Length);
            result.UnlockBits(bits);
            return result;
        }
        /// <summary>
        /// Retints a codec-built bitmap in place for Separation and Lab color spaces, locking it in
        /// its own pixel format. Other spaces and other formats are copied back unchanged.
        /// </summary>
        private void ApplyColorSpace(Bitmap bitmap, PdfColorSpace colorSpace)
        {
            int width = bitmap.Width, height = bitmap.Height;
            Rectangle bounds = new Rectangle(0, 0, width, height);
            BitmapData bits = bitmap.LockBits(bounds, ImageLockMode.WriteOnly, bitmap.PixelFormat);
            byte[] buffer = new byte[bits.Stride*height];
            Marshal.Copy(bits.Scan0, buffer, 0, buffer.Length);

            SeparationColorSpace separation = colorSpace as SeparationColorSpace;
            if (separation != null)
            {
                ApplySeparationColorSpace(buffer, bitmap.PixelFormat, width, height, bits.Stride, bitmap, separation);
            }
            else
            {
                LabColorSpace lab = colorSpace as LabColorSpace;
                if (lab != null)
                {
                    ApplyLabColorSpace(buffer, bitmap.PixelFormat, width, height, bits.Stride, bitmap, lab);
                }
            }
            Marshal.Copy(buffer, 0, bits.Scan0, buffer.Length);
            bitmap.UnlockBits(bits);
        }
        /// <summary>
        /// Treats the average of R, G and B as a tint from 0 to 1 and converts it through the
        /// Separation space. For example, white (255,255,255) gives 1.0 and mid gray (128,128,128)
        /// gives 384/765, about 0.502. Only 8-bit indexed and 24-bit RGB formats are handled.
        /// </summary>
        private void ApplySeparationColorSpace(byte[] buffer, PixelFormat format, int width, int height,
            int stride,
            Bitmap bitmap, SeparationColorSpace colorSpace)
        {
            if (format == PixelFormat.Format8bppIndexed)
            {
                ColorPalette palette = bitmap.Palette;
                // For indexed bitmaps the new colors go into a fresh array per palette entry.
                // Entries no pixel refers to keep default Color values when the array is copied
                // into the palette.
                System.Drawing.Color[] colors = new System.Drawing.Color[palette.Entries.Length];
                for (int row = 0; row < height; row++)
                {
                    for (int column = 0; column < width; column++)
                    {
                        int offset = row*stride + column;
                        int entry = buffer[offset];
                        Color color = palette.Entries[entry];
                        float[] tint = new[]
                                         {
                                             ((float) color.R + (float) color.G + (float) color.B)/765f
                                         };
                        color = colorSpace.pdf4net_symbol00003(tint).pdf4net_symbol00001();
                        colors[entry] = color;
                    }
                }
                for (int entry = 0; entry < colors.Length; entry++)
                {
                    palette.Entries[entry] = colors[entry];
                }
                bitmap.Palette = palette;
            }
            // 24-bit rows are B, G, R per pixel with stride padding, so offsets use the stride
            // rather than width*3.
            if (format == PixelFormat.Format24bppRgb)
            {
                for (int row = 0; row < height; row++)
                {
                    for (int column = 0; column < width; column++)
                    {
                        int offset = row*stride + column*3;
                        float[] tint = new[]
                                          {
                                              (buffer[offset] + buffer[offset + 1] +
                                               buffer[offset + 2])/765f
                                          };
                        Color color = colorSpace.pdf4net_symbol00003(tint).pdf4net_symbol00001();
                        buffer[offset] = color.B;
                        buffer[offset + 1] = color.G;
                        buffer[offset + 2] = color.R;
                    }
                }
            }
        }
        /// <summary>
        /// Reads R, G and B as L*, a* and b* samples. L is scaled to 0..100, and a and b are scaled
        /// into the color space's range array, taken as min a, max a, min b, max b. With a range of
        /// -100..100, aScale is 200/255 (about 0.784), so G = 128 gives about 0.39 and R = 255
        /// gives L = 100.
        /// </summary>
        private void ApplyLabColorSpace(byte[] buffer, PixelFormat format, int width, int height,
            int stride,
            Bitmap bitmap, LabColorSpace colorSpace)
        {
            float lightnessScale = (1f/255f)*100;
            float aScale = (colorSpace.pdf4net_symbol00002()[1] - colorSpace.pdf4net_symbol00002()[0])/255f;
            float bScale = (colorSpace.pdf4net_symbol00002()[3] - colorSpace.pdf4net_symbol00002()[2])/255f;
            if (format == PixelFormat.Format8bppIndexed)
            {
                ColorPalette palette = bitmap.Palette;
                System.Drawing.Color[] colors = new System.Drawing.Color[palette.Entries.Length];
                for (int row = 0; row < height; row++)
                {
                    for (int column = 0; column < width; column++)
                    {
                        int offset = row*stride + column;
                        int entry = buffer[offset];
                        Color color = palette.Entries[entry];
                        float[] lab = new float[3];
                        // Palette colors are read as L from R, a from G and b from B. The
                        // converted color replaces the entry in the fresh array, as in the
                        // Separation case.
                        lab[0] = lightnessScale*color.R;
                        lab[1] = aScale*color.G + colorSpace.pdf4net_symbol00002()[0];
                        lab[2] = bScale*color.B + colorSpace.pdf4net_symbol00002()[2];
                        color = colorSpace.pdf4net_symbol00003(lab).pdf4net_symbol00001();
                        colors[entry] = color;
                    }
                }
                for (int entry = 0; entry < colors.Length; entry++)
                {
                    palette.Entries[entry] = colors[entry];
                }
                bitmap.Palette = palette;
            }
            if (format == PixelFormat.Format24bppRgb)
            {
                for (int row = 0; row < height; row++)
                {
                    for (int column = 0; column < width; column++)
                    {
                        int offset = row*stride + column*3;
                        float[] lab = new float[3];
                        // In the 24-bit buffer red sits at offset 2 and blue at offset 0, so L
                        // comes from offset 2 and b from offset 0.
                        lab[0] = lightnessScale*buffer[offset + 2];
                        lab[1] = aScale*buffer[offset + 1] + colorSpace.pdf4net_symbol00002()[0];
                        lab[2] = bScale*buffer[offset] + colorSpace.pdf4net_symbol00002()[2];
                        Color color = colorSpace.pdf4net_symbol00003(lab).pdf4net_symbol00001();
                        buffer[offset] = color.B;
                        buffer[offset + 1] = color.G;
                        buffer[offset + 2] = color.R;
                    }
                }
            }
        }
        /// <summary>
        /// Sets a uniform alpha on every pixel that is not fully transparent; pixels with alpha 0
        /// stay at 0. With alpha 128, an opaque pixel becomes half transparent and a masked-out
        /// pixel stays invisible.
        /// </summary>
        internal static void pdf4net_symbol00001(Bitmap bitmap, byte alpha)
        {
            Rectangle bounds = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData bits = bitmap.LockBits(bounds, ImageLockMode.WriteOnly,
                                      PixelFormat.Format32bppArgb);
            byte[] buffer = new byte[bits.Stride*bitmap.Height];
            Marshal.Copy(bits.Scan0, buffer, 0, buffer.Length);
            for (int offset = 0; offset < buffer.Length; offset += 4)
            {
                if (buffer[offset + 3] != 0)
                {
                    buffer[offset + 3] = alpha;
                }
            }
            Marshal.Copy(buffer, 0, bits.Scan0, buffer.Length);
            bitmap.UnlockBits(bits);
        }
        /// <summary>
        /// Rescales a tightly packed BGRA buffer by drawing it into a bitmap of the new size with
        /// GDI+, then returns the new pixels. Example: 100x50 to 200x100 returns 200*4*100 = 80,000
        /// bytes.
        /// </summary>
        internal static byte[] pdf4net_symbol00001(byte[] pixels, int width, int height,
            int newWidth, int newHeight)
        {
            Bitmap source = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            Rectangle bounds = new Rectangle(0, 0, width, height);
            BitmapData bits = source.LockBits(bounds,
                                      ImageLockMode.WriteOnly,
                                      PixelFormat.Format32bppArgb);
            // The input must hold width*height*4 bytes, the unpadded 32-bit layout this copy
            // assumes.
            Marshal.Copy(pixels, 0, bits.Scan0, pixels.Length);
            source.UnlockBits(bits);
            Bitmap scaled = new Bitmap(newWidth, newHeight, PixelFormat.Format32bppArgb);
            Graphics graphics = Graphics.FromImage(scaled);
            graphics.DrawImage(source, 0, 0, newWidth, newHeight);
            graphics.Dispose();
            source.Dispose();

            bounds = new Rectangle(0, 0, newWidth, newHeight);
            bits = scaled.LockBits(bounds, ImageLockMode.ReadOnly,
                                      PixelFormat.Format32bppArgb);
            pixels = new byte[bits.Stride*newHeight];
            Marshal.Copy(bits.Scan0, pixels, 0, pixels.Length);
            scaled.UnlockBits(bits);
            scaled.Dispose();
            return pixels;
        }
        /// <summary>
        /// Expands 1-bit rows padded to whole bytes into one byte per pixel, 255 for a set bit and
        /// 0 otherwise. Width 10 reads 2 bytes per row but writes 10 values, and a packed byte 0xA0
        /// gives 255, 0, 255, 0, then zeros.
        /// </summary>
        internal static byte[] pdf4net_symbol00001(byte[] data, int width, int height)
        {
            int rowBytes = (width + 7)/8;
            byte[] values = new byte[width*height];
            for (int row = 0; row < height; row++)
            {
                for (int column = 0; column < width; column += 8)
                {
                    byte packed = data[row*rowBytes + column/8];
                    byte bit0 = (byte) (((packed >> 7) & 1)*255);
                    values[row*width + column] = bit0;
                    if (column + 1 < width)
                    {
                        byte bit1 = (byte) (((packed >> 6) & 1)*255);
                        values[row*width + column + 1] = bit1;
                    }
                    if (column + 2 < width)
                    {
                        byte bit2 = (byte) (((packed >> 5) & 1)*255);
                        values[row*width + column + 2] = bit2;
                    }
                    if (column + 3 < width)
                    {
                        byte bit3 = (byte) (((packed >> 4) & 1)*255);
                        values[row*width + column + 3] = bit3;
                    }
                    if (column + 4 < width)
                    {
                        byte bit4 = (byte) (((packed >> 3) & 1)*255);
                        values[row*width + column + 4] = bit4;
                    }
                    if (column + 5 < width)
                    {
                        byte bit5 = (byte) (((packed >> 2) & 1)*255);
                        values[row*width + column + 5] = bit5;
                    }
                    if (column + 6 < width)
                    {
                        byte bit6 = (byte) (((packed >> 1) & 1)*255);
                        values[row*width + column + 6] = bit6;
                    }
                    if (column + 7 < width)
                    {
                        byte bit7 = (byte) (((packed) & 1)*255);
                        values[row*width + column + 7] = bit7;
                    }
                }
            }
            return values;
        }
    }
}
