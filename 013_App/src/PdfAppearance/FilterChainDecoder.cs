/*
 * Turns a PDF stream's filter chain into decoded bytes. ExpandFilterChain first normalises /Filter
 * and /DecodeParms into two index-aligned arrays: it pads the parameters and splits a Flate step
 * that has parameters into a separate /Prediction step. DecodeStream or DecodeBasicFilters then
 * run the entries in order, each step's output feeding the next. DecodeStream also handles image
 * codecs, using GDI+ or a built-in JPEG decoder for DCT data and possibly replacing the caller's
 * colour space, while DecodeBasicFilters throws on image filters. ApplyPredictor undoes TIFF and
 * PNG row prediction, with PaethPredictor serving PNG type-4 rows.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using App.Pdf.PageMerging;
using App.PdfUtilities;
using App.Resources;
using Compression.Constants;
using Compression.Filters;
using Compression.Strategies;
using Compression.Symbols;
using ColorSpaces;
using GARSALIX.Components.PDFEngine.PDFObjects;
using Bitmap = System.Drawing.Bitmap;

namespace PdfAppearance
{
    internal class FilterChainDecoder
    {
        /// <summary>
        /// Entries are appended after whatever filters and decodeParms already hold, so the index
        /// pairing used by the decoders holds only when both start empty. /Filter may be a name or
        /// an array, and /DecodeParms a dictionary or an array; any other form contributes nothing.
        /// </summary>
        internal static void ExpandFilterChain(PDFCosObject stream, PDFArray filters, PDFArray decodeParms)
        {
            PDFArray filterArray = stream["/Filter"] as PDFArray;
            if (filterArray == null)
            {
                PDFName filterName = stream["/Filter"] as PDFName;
                if (filterName != null)
                {
                    filters.Add(filterName);
                }
            }
            else
            {
                for (int index = 0; index < filterArray.Length; index++)
                {
                    filters.Add(filterArray[index]);
                }
            }
            PDFArray parmsArray = stream["/DecodeParms"] as PDFArray;
            if (parmsArray == null)
            {
                PDFDictionary parmsDictionary = stream["/DecodeParms"] as PDFDictionary;
                if (parmsDictionary != null)
                {
                    decodeParms.Add(parmsDictionary);
                }
            }
            else
            {
                for (int index = 0; index < parmsArray.Length; index++)
                {
                    decodeParms.Add(parmsArray[index]);
                }
            }
            // One PDFNull is appended per filter so that decodeParms[i] exists for every filter
            // index, even when /DecodeParms was absent or shorter. Example: /Filter /FlateDecode
            // with a dictionary of parameters gives filters [/FlateDecode] and decodeParms [dict,
            // null].
            for (int index = 0; index < filters.Length; index++)
            {
                decodeParms.Add(PDFNull.Null);
            }
            // filters.Length is re-read on each pass, so a /Prediction entry inserted below is
            // visited next; it matches no branch and is left as it is.
            for (int index = 0; index < filters.Length; index++)
            {
                // Each filter entry is cast to PDFName here, and its Value is matched against both
                // the full and the abbreviated filter names.
                string name = (filters[index] as PDFName).Value;
                if (!(name == "/DCTDecode") && !(name == "/DCT"))
                {
                    if (!(name == "/CCITTFaxDecode") && !(name == "/CCF"))
                    {
                        if (name == "/FlateDecode" || name == "/Fl")
                        {
                            // A Flate parameter dictionary is moved into a new /Prediction step
                            // right after the Flate step, and the Flate slot gets null, so
                            // inflating and undoing the predictor run as two separate steps.
                            // Continuing the example: filters become [/FlateDecode, /Prediction]
                            // and decodeParms become [null, dict, null].
                            PDFDictionary flateParms = decodeParms[index] as PDFDictionary;
                            if (flateParms != null)
                            {
                                decodeParms[index] = PDFNull.Null;
                                filters.Insert(index + 1, new PDFName("/Prediction"));
                                decodeParms.Insert(index + 1, flateParms);
                            }
                        }
                    }
                    else
                    {
                        // The stream's /Height is written into the fax parameter dictionary
                        // itself, so the CCITT decoder receives it through its parameters.
                        PDFDictionary faxParms = decodeParms[index] as PDFDictionary;
                        if (faxParms != null)
                        {
                            faxParms["/Height"] = stream["/Height"];
                        }
                    }
                }
                else
                {
                    // For DCT, the parameter slot holds the whole stream dictionary instead of a
                    // parameter dictionary.
                    decodeParms[index] = stream;
                }
            }
        }

        /// <summary>
        /// Runs every filter in order over the bytes, passing each result to the next; a name that
        /// matches no branch leaves the data unchanged. decodeParms needs an entry for every filter
        /// index, as ExpandFilterChain provides. width and height change only in the JPX step, and
        /// colorSpace only in the GDI+ JPEG path. The result carries resultKind, the possibly
        /// updated height and the final bytes.
        /// </summary>
        internal static DecodedStreamResult DecodeStream(byte[] encoded, ref ColorSpace colorSpace, PDFArray filters,
            PDFArray decodeParms, bool jpxFlag, int resultKind, ref int width, ref int height)
        {
            byte[] data = encoded;
            for (int filterIndex = 0; filterIndex < filters.Length; filterIndex++)
            {
                string filter = filters[filterIndex].ToString();
                if (!(filter == "/ASCIIHexDecode") && !(filter == "/AHx"))
                {
                    if (!(filter == "/ASCII85Decode") && !(filter == "/A85"))
                    {
                        if (!(filter == "/RunLengthDecode") && !(filter == "/RL"))
                        {
                            if (!(filter == "/FlateDecode") && !(filter == "/Fl"))
                            {
                                if (filter == "/Prediction")
                                {
                                    // This entry appears only where ExpandFilterChain split a
                                    // Flate step, so the predictor is undone on bytes that have
                                    // already been inflated.
                                    PDFDictionary predictorParms = decodeParms[filterIndex] as PDFDictionary;
                                    if (predictorParms != null)
                                    {
                                        data = ApplyPredictorToBytes(data, predictorParms);
                                    }
                                }
                                else if (!(filter == "/CCITTFaxDecode") && !(filter == "/CCF"))
                                {
                                    if (!(filter == "/JBIG2Decode") && !(filter == "/JBIG2"))
                                    {
                                        if (!(filter == "/DCTDecode") && !(filter == "/DCT"))
                                        {
                                            if (!(filter == "/JPXDecode") && !(filter == "/JPX"))
                                            {
                                                if (filter == "/LZWDecode" || filter == "/LZW")
                                                {
                                                    data = FilterHelpers.LzwDecompress(data,
                                                        decodeParms[filterIndex] as PDFDictionary);
                                                }
                                            }
                                            else
                                            {
                                                // The decoder may update width and height through
                                                // the ref arguments; the value it places in jpxValue
                                                // is not used here.
                                                int jpxValue = 0;
                                                JpxDecoder jpxDecoder = new JpxDecoder();
                                                data = jpxDecoder.DecodeSamples(new MemoryStream(data), colorSpace, jpxFlag,
                                                    ref width, ref height, ref jpxValue);
                                            }
                                        }
                                        else
                                        {
                                            // DCT data counts as CMYK for DeviceCMYK,
                                            // four-component ICCBased, a DeviceN space whose base
                                            // is DeviceCMYK or whose ICCBased alternate has four
                                            // components, and any Separation space. Such data
                                            // skips GDI+ and goes straight to the built-in
                                            // decoder.
                                            bool isCmyk = false;
                                            DeviceColorSpace deviceSpace;
                                            if ((deviceSpace = colorSpace as DeviceColorSpace) != null && deviceSpace.Type == "/DeviceCMYK")
                                            {
                                                isCmyk = true;
                                            }
                                            IccBasedColorSpace componentSpace;
                                            if ((componentSpace = colorSpace as IccBasedColorSpace) != null && componentSpace.ColorComponentCount == 4)
                                            {
                                                isCmyk = true;
                                            }
                                            DeviceNColorSpace deviceNSpace;
                                            if ((deviceNSpace = colorSpace as DeviceNColorSpace) != null &&
                                                deviceNSpace.DeviceColorSpace == "/DeviceCMYK")
                                            {
                                                isCmyk = true;
                                            }
                                            if ((deviceNSpace = colorSpace as DeviceNColorSpace) != null &&
                                                deviceNSpace.DeviceColorSpace == "/ICCBased" &&
                                                (componentSpace = deviceNSpace.AlternateColorSpace as IccBasedColorSpace) != null &&
                                                componentSpace.ColorComponentCount == 4)
                                            {
                                                isCmyk = true;
                                            }
                                            if (colorSpace is SeparationColorSpace)
                                            {
                                                isCmyk = true;
                                            }
                                            bool needsOwnDecoder = false;
                                            if (!isCmyk && data != null)
                                            {
                                                // Bytes before the first 0xFF are skipped, so GDI+
                                                // reads the data from that byte onward.
                                                int markerIndex;
                                                for (markerIndex = 0; markerIndex < data.Length; markerIndex++)
                                                {
                                                    if (data[markerIndex] == 255)
                                                    {
                                                        break;
                                                    }
                                                }
                                                // The second argument to Image.FromStream turns on
                                                // embedded colour management.
                                                Bitmap bitmap =
                                                    (Bitmap)Image.FromStream(new MemoryStream(data, markerIndex, data.Length - markerIndex),
                                                        true);
                                                // When the format object has the JPEG GUID but is
                                                // not the ImageFormat.Jpeg instance, the GDI+ pixels
                                                // are discarded and the built-in decoder takes over
                                                // below.
                                                if (bitmap.RawFormat.Guid == ImageFormat.Jpeg.Guid &&
                                                    bitmap.RawFormat != ImageFormat.Jpeg)
                                                {
                                                    needsOwnDecoder = true;
                                                }
                                                else
                                                {
                                                    // A declared RGB image that GDI+ loads as 8-bit
                                                    // indexed comes out of ExtractBitmapBytes as one
                                                    // byte per pixel. The caller's colour space is
                                                    // therefore switched to DeviceGray to match.
                                                    if (colorSpace != null && colorSpace.Type == "/DeviceRGB" &&
                                                        bitmap.PixelFormat == PixelFormat.Format8bppIndexed)
                                                    {
                                                        colorSpace = new DeviceColorSpace("/DeviceGray");
                                                    }
                                                    // Repacks to the caller's width and height, not to
                                                    // the bitmap's own size.
                                                    data = ExtractBitmapBytes(bitmap, width, height);
                                                }
                                                bitmap.Dispose();
                                            }
                                            if (isCmyk | needsOwnDecoder)
                                            {
                                                // The output layout follows the component count the
                                                // decoder reports, and the dimensions come from the
                                                // decoder rather than from width and height.
                                                // Component counts other than 1, 3 and 4 leave data
                                                // as the encoded bytes.
                                                JpegDecoding.JpegDecoder dctDecoder = new JpegDecoding.JpegDecoder(data, -1);
                                                dctDecoder.Decode();
                                                if (dctDecoder.GetComponentCount() == 4)
                                                {
                                                    // With four components, samples are read in pixel
                                                    // order and cast to bytes, four per pixel; a 10 x 2
                                                    // image gives 80 bytes.
                                                    data = new byte[dctDecoder.GetWidth() * 4 * dctDecoder.GetHeight()];
                                                    for (int pixel = 0; pixel < dctDecoder.GetWidth() * dctDecoder.GetHeight(); pixel++)
                                                    {
                                                        double first = dctDecoder.ReadOutputSample();
                                                        double second = dctDecoder.ReadOutputSample();
                                                        double third = dctDecoder.ReadOutputSample();
                                                        double fourth = dctDecoder.ReadOutputSample();
                                                        data[4 * pixel] = (byte)first;
                                                        data[4 * pixel + 1] = (byte)second;
                                                        data[4 * pixel + 2] = (byte)third;
                                                        data[4 * pixel + 3] = (byte)fourth;
                                                    }
                                                }
                                                if (dctDecoder.GetComponentCount() == 3)
                                                {
                                                    // Three components under a CMYK-like colour space
                                                    // still produce four bytes per pixel, with the
                                                    // fourth byte set to 0, so the buffer keeps a
                                                    // four-channel layout.
                                                    if (isCmyk)
                                                    {
                                                        data = new byte[dctDecoder.GetWidth() * 4 * dctDecoder.GetHeight()];
                                                        for (int pixel = 0; pixel < dctDecoder.GetWidth() * dctDecoder.GetHeight(); pixel++)
                                                        {
                                                            double first = dctDecoder.ReadOutputSample();
                                                            double second = dctDecoder.ReadOutputSample();
                                                            double third = dctDecoder.ReadOutputSample();
                                                            data[4 * pixel] = (byte)first;
                                                            data[4 * pixel + 1] = (byte)second;
                                                            data[4 * pixel + 2] = (byte)third;
                                                            data[4 * pixel + 3] = 0;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Otherwise three bytes per pixel are written, in
                                                        // the order the decoder delivers them.
                                                        data = new byte[dctDecoder.GetWidth() * 3 * dctDecoder.GetHeight()];
                                                        for (int pixel = 0; pixel < dctDecoder.GetWidth() * dctDecoder.GetHeight(); pixel++)
                                                        {
                                                            data[3 * pixel] = (byte)dctDecoder.ReadOutputSample();
                                                            data[3 * pixel + 1] = (byte)dctDecoder.ReadOutputSample();
                                                            data[3 * pixel + 2] = (byte)dctDecoder.ReadOutputSample();
                                                        }
                                                    }
                                                }
                                                if (dctDecoder.GetComponentCount() == 1)
                                                {
                                                    // One component gives one byte per pixel.
                                                    data = new byte[dctDecoder.GetWidth() * dctDecoder.GetHeight()];
                                                    for (int pixel = 0; pixel < dctDecoder.GetWidth() * dctDecoder.GetHeight(); pixel++)
                                                    {
                                                        double gray = dctDecoder.ReadOutputSample();
                                                        data[pixel] = (byte)gray;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Optional shared JBIG2 data comes from the /JBIG2Globals
                                        // stream in the parameters; without that stream the
                                        // decoder gets null.
                                        byte[] globals = null;
                                        PDFDictionary jbig2Parms = decodeParms[filterIndex] as PDFDictionary;
                                        if (jbig2Parms != null)
                                        {
                                            PDFCosObject globalsStream = jbig2Parms["/JBIG2Globals"] as PDFCosObject;
                                            if (globalsStream != null)
                                            {
                                                globals = globalsStream.DecodedStream;
                                            }
                                        }
                                        Jbig2Decoder jbig2Decoder = new Jbig2Decoder(globals);
                                        data = jbig2Decoder.DecodeStream(new MemoryStream(data)).GetBuffer();
                                    }
                                }
                                else
                                {
                                    // The fax parameters, including the /Height placed there by
                                    // ExpandFilterChain, configure the decoder; null is passed
                                    // when the slot holds no dictionary.
                                    Imaging.Tiff.CcittDecoder faxDecoder =
                                        new Imaging.Tiff.CcittDecoder(decodeParms[filterIndex] as PDFDictionary);
                                    data = faxDecoder.Decode(data);
                                }
                            }
                            else
                            {
                                data = FilterHelpers.FlateDecompress(data);
                            }
                        }
                        else
                        {
                            data = FilterHelpers.DecodeRunLength(data);
                        }
                    }
                    else
                    {
                        data = FilterHelpers.DecodeAscii85(data);
                    }
                }
                else
                {
                    data = FilterHelpers.DecodeAsciiHex(data);
                }
            }
            return new DecodedStreamResult(resultKind, height, data);
        }

        /// <summary>
        /// Copies pixel rows out of a GDI+ bitmap into a tightly packed buffer of width x height
        /// pixels. A 24-bit RGB bitmap gives 3 bytes per pixel, and every other pixel format is
        /// treated as 1 byte per pixel.
        /// </summary>
        private static byte[] ExtractBitmapBytes(Bitmap bitmap, int width, int height)
        {
            int bitmapWidth = bitmap.Width;
            int bitmapHeight = bitmap.Height;
            Rectangle rect = new Rectangle(0, 0, bitmapWidth, bitmapHeight);
            BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadOnly, bitmap.PixelFormat);
            int bytesPerPixel = (bitmapData.PixelFormat == PixelFormat.Format24bppRgb) ? 3 : 1;
            int stride = bitmapData.Stride;
            // Only rows present in both the bitmap and the requested height are read; requested
            // rows beyond the bitmap stay zero.
            int copyRows = Math.Min(height, bitmapHeight);
            // Stride includes GDI+ row padding, so each row is copied separately below. Example: a
            // 5-pixel 24-bit row has stride 16 but only 15 pixel bytes, and with width 5 each
            // output row is 15 bytes.
            byte[] raw = new byte[bitmapData.Stride * copyRows];
            Marshal.Copy(bitmapData.Scan0, raw, 0, raw.Length);
            bitmap.UnlockBits(bitmapData);
            int rowLength = width * bytesPerPixel;
            byte[] pixels = new byte[rowLength * height];
            // A requested width wider than the bitmap leaves the extra bytes of each row zero; a
            // narrower width truncates each row.
            int copyLength = Math.Min(rowLength, bitmapWidth * bytesPerPixel);
            for (int row = 0; row < copyRows; row++)
            {
                Buffer.BlockCopy(raw, row * stride, pixels, row * rowLength, copyLength);
            }

            // GDI+ stores 24-bit pixels as blue, green, red; swapping the first and third byte of
            // each triple gives red, green, blue.
            if (bytesPerPixel == 3)
            {
                byte swap;
                for (int index = 0; index < pixels.Length; index += 3)
                {
                    swap = pixels[index];
                    pixels[index] = pixels[index + 2];
                    pixels[index + 2] = swap;
                }
            }
            return pixels;
        }

        /// <summary>
        /// Uses the same filter walk as DecodeStream but without image codecs: CCITT, JBIG2, DCT
        /// and JPX raise InvalidOperationException, and unrecognised names leave the data
        /// unchanged. decodeParms needs an entry for every filter index, as ExpandFilterChain
        /// provides.
        /// </summary>
        internal static byte[] DecodeBasicFilters(byte[] encoded, PDFArray filters, PDFArray decodeParms)
        {
            byte[] data = encoded;
            for (int filterIndex = 0; filterIndex < filters.Length; filterIndex++)
            {
                string filter = filters[filterIndex].ToString();
                if (!(filter == "/ASCIIHexDecode") && !(filter == "/AHx"))
                {
                    if (!(filter == "/ASCII85Decode") && !(filter == "/A85"))
                    {
                        if (!(filter == "/RunLengthDecode") && !(filter == "/RL"))
                        {
                            if (!(filter == "/FlateDecode") && !(filter == "/Fl"))
                            {
                                if (filter == "/Prediction")
                                {
                                    PDFDictionary predictorParms = decodeParms[filterIndex] as PDFDictionary;
                                    if (predictorParms != null)
                                    {
                                        data = ApplyPredictorToBytes(data, predictorParms);
                                    }
                                }
                                else
                                {
                                    if (filter == "/CCITTFaxDecode" || filter == "/CCF")
                                    {
                                        throw new InvalidOperationException();
                                    }
                                    if (filter == "/JBIG2Decode" || filter == "/JBIG2")
                                    {
                                        throw new InvalidOperationException();
                                    }
                                    if (filter == "/DCTDecode" || filter == "/DCT")
                                    {
                                        throw new InvalidOperationException();
                                    }
                                    if (filter == "/JPXDecode" || filter == "/JPX")
                                    {
                                        throw new InvalidOperationException();
                                    }
                                    if (filter == "/LZWDecode" || filter == "/LZW")
                                    {
                                        data = FilterHelpers.LzwDecompress(data, decodeParms[filterIndex] as PDFDictionary);
                                    }
                                }
                            }
                            else
                            {
                                data = FilterHelpers.FlateDecompress(data);
                            }
                        }
                        else
                        {
                            data = FilterHelpers.DecodeRunLength(data);
                        }
                    }
                    else
                    {
                        data = FilterHelpers.DecodeAscii85(data);
                    }
                }
                else
                {
                    data = FilterHelpers.DecodeAsciiHex(data);
                }
            }
            return data;
        }

        /// <summary>
        /// Wraps the bytes in streams for ApplyPredictor and returns the whole output buffer as a
        /// new array.
        /// </summary>
        internal static byte[] ApplyPredictorToBytes(byte[] data, PDFDictionary parms)
        {
            MemoryStream output = new MemoryStream();
            ApplyPredictor(new MemoryStream(data), parms, output);
            return output.ToArray();
        }

        /// <summary>
        /// Undoes the /Predictor named in parms. Predictors 0 (the default) and 1 copy the input, 2
        /// runs the TIFF predictor, 10 to 15 run the PNG predictor, and any other value writes
        /// nothing. The output is rewound to position 0 on return.
        /// </summary>
        internal static void ApplyPredictor(MemoryStream input, PDFDictionary parms,
            MemoryStream output)
        {
            int predictor = parms.GetInt("/Predictor", 0);
            int bitsPerComponent = parms.GetInt("/BitsPerComponent", 8);
            int colors = parms.GetInt("/Colors", 1);
            int columns = parms.GetInt("/Columns", 1);
            // Row and pixel sizes round up to whole bytes. Example: 8 bits, 3 colours and 100
            // columns give a 300-byte row and 3 bytes per pixel; 1 bit, 1 colour and 10 columns
            // give a 2-byte row and 1 byte per pixel.
            int rowLength = (bitsPerComponent * colors * columns + 7) / 8;
            int bytesPerPixel = (bitsPerComponent * colors + 7) / 8;
            if (predictor == 2 || (predictor >= 10 && predictor <= 15))
            {
                // Empty input yields empty output before any parameter check runs.
                if (input.Length == 0)
                {
                    output.Position = 0L;
                    return;
                }
                if (bitsPerComponent < 1 || colors < 1 || columns < 1)
                {
                    throw new InvalidDataException();
                }
                // These limits keep one row's bits from exceeding the input's total bits, and the
                // sizes are recomputed in long arithmetic before the cast to int. Example: 10
                // input bytes are 80 bits; 24-bit pixels allow 80 / 24 = 3 columns, so /Columns 4
                // throws.
                long maxRowBits = input.Length * 8;
                long pixelBits = (long)bitsPerComponent * colors;
                if (pixelBits > maxRowBits || columns > maxRowBits / pixelBits)
                {
                    throw new InvalidDataException();
                }
                rowLength = (int)((pixelBits * columns + 7) / 8);
                bytesPerPixel = (int)((pixelBits + 7) / 8);
            }
            switch (predictor)
            {
                case 0:
                    // WriteTo writes the entire underlying buffer regardless of the stream's
                    // position.
                    input.WriteTo(output);
                    break;
                case 1:
                {
                    // Predictor 1 copies from the current position onward in 64 KiB chunks.
                    byte[] buffer = new byte[65536];
                    int count;
                    while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, count);
                    }
                    break;
                }
                case 2:
                    ApplyTiffPredictor(input, rowLength, columns, colors, bitsPerComponent, output);
                    break;
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                    ApplyPngPredictor(input, rowLength, bytesPerPixel, output);
                    break;
            }
            output.Position = 0L;
        }

        /// <summary>
        /// Each component value is added to the previous reconstructed value of the same component
        /// in the row, modulo 2^bitsPerComponent. Only 1-, 2-, 4- and 8-bit samples are unpacked
        /// and packed. Reading starts at the stream's current position.
        /// </summary>
        private static void ApplyTiffPredictor(Stream input, int rowLength, int columns, int colors, int bitsPerComponent,
            Stream output)
        {
            byte[] rowIn = new byte[rowLength];
            byte[] rowOut = new byte[rowLength];
            int[] previous = new int[colors];
            int column;
            for (int component = 0; component < colors; component++)
            {
                previous[component] = 0;
            }
            // The loop stops at the first read shorter than a full row, so a trailing partial row
            // is not written.
            while (input.Read(rowIn, 0, rowIn.Length) >= rowIn.Length)
            {
                Array.Clear(rowOut, 0, rowOut.Length);
                for (column = 0; column < columns; column++)
                {
                    for (int component = 0; component < colors; component++)
                    {
                        int value = 0;
                        // index counts samples across the row, and samples narrower than a byte
                        // are packed from the high bit down. Example: a 2-bit sample at index 5
                        // lies in byte 5 >> 2 = 1, shifted by (3 - 1) << 1 = 4.
                        int index = column * colors + component;
                        switch (bitsPerComponent)
                        {
                            case 8:
                                value = rowIn[index];
                                break;
                            case 1:
                                value = (rowIn[index >> 3] >> (7 - (index & 7))) & 1;
                                break;
                            case 2:
                                value = (rowIn[index >> 2] >> ((3 - (index & 3)) << 1)) & 3;
                                break;
                            case 4:
                                value = (rowIn[index >> 1] >> ((1 - (index & 1)) << 2)) & 15;
                                break;
                        }
                        // Example at 8 bits: a delta of 200 on a previous value of 100 gives 300 %
                        // 256 = 44.
                        int sum = (value + previous[component]) % (1 << bitsPerComponent);
                        switch (bitsPerComponent)
                        {
                            case 8:
                                rowOut[index] = (byte)sum;
                                break;
                            case 1:
                                rowOut[index >> 3] =
                                    (byte)(rowOut[index >> 3] | (sum << (7 - (index & 7))));
                                break;
                            case 2:
                                rowOut[index >> 2] =
                                    (byte)(rowOut[index >> 2] | (sum << ((3 - (index & 3)) << 1)));
                                break;
                            case 4:
                                rowOut[index >> 1] =
                                    (byte)(rowOut[index >> 1] | (sum << ((1 - (index & 1)) << 2)));
                                break;
                        }
                        previous[component] = sum;
                    }
                }
                output.Write(rowOut, 0, rowOut.Length);
                // Prediction restarts from zero at the start of each row.
                Array.Clear(previous, 0, previous.Length);
            }
        }

        /// <summary>
        /// Each row is one filter-type byte followed by rowLength bytes. Types 0 to 4 are the PNG
        /// row filters None, Sub, Up, Average and Paeth, and each adds its prediction to the stored
        /// byte with byte wraparound. previous holds the last reconstructed row and starts as
        /// zeros, so the first row has nothing above it.
        /// </summary>
        private static void ApplyPngPredictor(Stream input, int rowLength, int bytesPerPixel, Stream output)
        {
            byte[] current = new byte[rowLength];
            byte[] decoded = new byte[rowLength];
            byte[] previous = new byte[rowLength];
            // The input is rewound, so decoding always starts at the beginning of the stream.
            input.Position = 0L;
            int filterType;
            bool more = true;
            while (more)
            {
                filterType = input.ReadByte();
                int read = input.Read(current, 0, rowLength);
                switch (filterType)
                {
                    // End of input where a filter byte is expected ends decoding without writing
                    // anything.
                    case -1:
                        return;
                    // An unknown filter type ends the loop after this pass.
                    default:
                        more = false;
                        break;
                    case 0:
                        Buffer.BlockCopy(current, 0, decoded, 0, rowLength);
                        Buffer.BlockCopy(decoded, 0, previous, 0, rowLength);
                        break;
                    case 1:
                        // Bytes of the first pixel have no left neighbour and are copied as they
                        // are; later bytes add the byte one pixel to the left. Example with 3
                        // bytes per pixel: decoded[3] = current[3] + decoded[0].
                        for (int j = 0; j < bytesPerPixel; j++)
                        {
                            decoded[j] = current[j];
                        }
                        for (int j = bytesPerPixel; j < rowLength; j++)
                        {
                            decoded[j] = (byte)(current[j] + decoded[j - bytesPerPixel]);
                        }
                        Array.Copy(decoded, previous, rowLength);
                        break;
                    case 2:
                        for (int j = 0; j < rowLength; j++)
                        {
                            decoded[j] = (byte)(current[j] + previous[j]);
                        }
                        Array.Copy(decoded, previous, rowLength);
                        break;
                    case 3:
                        for (int j = 0; j < bytesPerPixel; j++)
                        {
                            // Average uses the floor of (left + above) / 2 in int arithmetic; for
                            // the first pixel left is 0, so only half of above is added.
                            decoded[j] = (byte)(current[j] + previous[j] / 2);
                        }
                        for (int j = bytesPerPixel; j < rowLength; j++)
                        {
                            decoded[j] = (byte)(current[j] + (decoded[j - bytesPerPixel] + previous[j]) / 2);
                        }
                        Array.Copy(decoded, previous, rowLength);
                        break;
                    case 4:
                        for (int j = 0; j < bytesPerPixel; j++)
                        {
                            // With left and upper-left both 0, Paeth yields the above value for
                            // the first pixel.
                            decoded[j] = (byte)(current[j] + PaethPredictor(0, previous[j], 0));
                        }
                        for (int j = bytesPerPixel; j < rowLength; j++)
                        {
                            decoded[j] = (byte)(current[j] +
                                PaethPredictor(decoded[j - bytesPerPixel], previous[j], previous[j - bytesPerPixel]));
                        }
                        Array.Copy(decoded, previous, rowLength);
                        break;
                }
                output.Write(decoded, 0, read);
                // A short read means the last row was partial; its bytes have been written and
                // decoding stops.
                if (read < rowLength)
                {
                    more = false;
                }
            }
        }

        /// <summary>
        /// Predicts from the left, above and upper-left neighbours by forming p = left + above -
        /// upperLeft and returning the neighbour nearest to p, preferring left and then above on
        /// ties. The distances reduce to |above - upperLeft| for left, |left - upperLeft| for above
        /// and |left + above - 2 * upperLeft| for upper-left. Example: left 10, above 20 and
        /// upper-left 12 give p = 18 and distances 8, 2 and 6, so above is returned.
        /// </summary>
        private static int PaethPredictor(int left, int above, int upperLeft)
        {
            int aboveDelta = above - upperLeft;
            int leftDelta = left - upperLeft;
            int sumDelta = aboveDelta + leftDelta;
            int distanceLeft = ((aboveDelta < 0) ? -aboveDelta : aboveDelta);
            int distanceAbove = ((leftDelta < 0) ? -leftDelta : leftDelta);
            int distanceUpperLeft = ((sumDelta < 0) ? -sumDelta : sumDelta);
            if (distanceLeft <= distanceAbove && distanceLeft <= distanceUpperLeft)
            {
                return left;
            }
            // This point is reached only when left was not chosen, and above wins a tie with
            // upper-left.
            if (distanceAbove > distanceUpperLeft)
            {
                return upperLeft;
            }
            return above;
        }
    }
}
