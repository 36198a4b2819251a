/*
 * Converts one PDF image XObject into a System.Drawing Bitmap. LoadImage reads the image
 * dictionary, runs the raw stream through each listed filter in order, and then takes one route:
 * JBIG2 and JPX decoders return a bitmap directly, CCITT data goes through a TIFF decoder, DCT
 * data goes through GDI+ or a sample-level JPEG decoder, 1-bit gray, RGB or indexed data becomes a
 * 1bpp paletted bitmap, and everything else is turned into 32-bit BGRA bytes by ConvertToBgra.
 * Masks are applied after color: a /Mask color-key range clears alpha by color, an /SMask stream
 * writes per-pixel alpha, and a /Mask stream is read as a stencil through a nested PdfImageReader.
 * The reader holds the image object and, on the CCITT and GDI+ JPEG routes, a MemoryStream that
 * stays open until Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Reflection;

using PdfCMaps;
using PdfAppearance;
using App.Resources;
using Compression.Options;
using App.Rendering;
using ColorModels;
using ColorSpaces;
using Compression.Strategies;
using Compression.Constants;
using App.Pdf.PageMerging;
using App.PdfUtilities;
using Imaging.Tiff;
using Compression.Symbols;
using GARSALIX.Components.PDFEngine.PDFObjects;
using PdfGrayColors;
using ColorCore;

#pragma warning disable

namespace App.Primitives
{
    /// <summary>
    /// Holds one image object per instance; LoadImage is the entry point, and the soft and stencil
    /// mask helpers create further instances of this class for the mask streams. Dispose closes the
    /// MemoryStream kept by the CCITT and GDI+ JPEG routes, so it belongs after the caller is done
    /// with the returned Bitmap.
    /// </summary>
    internal class PdfImageReader : IDisposable
    {
        /// <summary>
        /// Repeats the source bytes into a larger buffer. With one component and one sample the
        /// buffer is four times the source length and receives copies at byte offsets 0, 4, 8 and
        /// 12, so a 4-byte source ABCD becomes ABCDABCDABCDABCD. Otherwise the buffer is twice as
        /// long: a single sample is written twice back to back, and with several samples each
        /// 4-byte group i is written to slots 2i and 2i+1, so groups P and Q become PPQQ.
        /// </summary>
        private byte[] ExpandSamples(byte[] source, int componentCount, int sampleCount)
        {
            byte[] expanded = null;
            // When the source is longer than 4 bytes the later copies overlap the earlier ones,
            // and the last copy at offset 12 decides the bytes it covers.
            if (componentCount == 1 && sampleCount == 1)
            {
                expanded = new byte[source.Length * 4];
                Array.Copy(source, 0, expanded, 0, source.Length);
                Array.Copy(source, 0, expanded, 4, source.Length);
                Array.Copy(source, 0, expanded, 8, source.Length);
                Array.Copy(source, 0, expanded, 12, source.Length);
            }
            else
            {
                expanded = new byte[source.Length * 2];
                if (sampleCount == 1)
                {
                    Array.Copy(source, 0, expanded, 0, source.Length);
                    Array.Copy(source, 0, expanded, source.Length, source.Length);
                }
                else
                {
                    for (int i = 0; i < sampleCount; i++)
                    {
                        // The source is read in 4-byte groups, so it must hold at least
                        // sampleCount * 4 bytes or Array.Copy throws.
                        Array.Copy(source, i * 4, expanded, 2 * i * 4, 4);
                        Array.Copy(source, i * 4, expanded, (2 * i + 1) * 4, 4);
                    }
                }
            }
            return expanded;
        }

        /// <summary>
        /// Chooses a per-color-space converter from the image dictionary's /ColorSpace entry and
        /// returns width * height * 4 bytes in B, G, R, A order, or null when the color space is
        /// not one handled here. The checks are separate if statements, so where more than one
        /// matches, the last converter called supplies the result.
        /// </summary>
        private byte[] ConvertToBgra(byte[] samples, int width, int height, int bitsPerComponent, bool invert)
        {
            byte[] pixels = null;
            PDFName colorSpaceName = null;
            // A missing /ColorSpace is handled as /DeviceGray, so images without a color space
            // still go through the gray converter and its invert handling.
            if (imageObject.Dictionary["/ColorSpace"] == null)
            {
                colorSpaceName = new PDFName("/DeviceGray");
            }
            else
            {
                colorSpaceName = imageObject.Dictionary["/ColorSpace"] as PDFName;
            }
            if (colorSpaceName != null)
            {
                // A bare name is trimmed before comparison, so stray whitespace from parsing does
                // not stop the match; names taken from the array form below are compared as they
                // are.
                string name = colorSpaceName.Value.Trim();
                if (name == "/DeviceRGB")
                {
                    pixels = ConvertRgb(samples, width, height, bitsPerComponent);
                }
                if (name == "/DeviceCMYK")
                {
                    pixels = ConvertCmyk(samples, width, height, bitsPerComponent);
                }
                if (name == "/DeviceGray")
                {
                    pixels = ConvertGray(samples, width, height, bitsPerComponent, invert);
                }
            }
            else
            {
                // The array form has the family name first and its parameters after, for example
                // [/Indexed base hival lookup] or [/ICCBased stream].
                PDFArray colorSpaceArray = imageObject.Dictionary["/ColorSpace"] as PDFArray;
                if (colorSpaceArray != null && colorSpaceArray.Length > 0)
                {
                    PDFName family = colorSpaceArray[0] as PDFName;
                    if (family != null)
                    {
                        string familyName = family.Value;
                        if (familyName == "/DeviceRGB")
                        {
                            pixels = ConvertRgb(samples, width, height, bitsPerComponent);
                        }
                        if (familyName == "/DeviceCMYK")
                        {
                            pixels = ConvertCmyk(samples, width, height, bitsPerComponent);
                        }
                        if (familyName == "/DeviceGray" || familyName == "/CalGray")
                        {
                            pixels = ConvertGray(samples, width, height, bitsPerComponent, invert);
                        }
                        if (familyName == "/Indexed" || familyName == "/I")
                        {
                            // For an indexed space the base color space is built from element 1
                            // and element 2 gives the highest valid index, so a hival of 255
                            // allows 256 palette entries.
                            PdfAppearance.ColorSpace baseColorSpace = PdfAppearance.ColorSpace.FromPdfObject("", colorSpaceArray[1]);
                            int maxIndex = (int)(colorSpaceArray[2] as PDFNumber).Value;
                            byte[] lookup = null;
                            // The lookup table can be a string or a stream; its bytes come from
                            // the string's binary value or the decoded stream. If it is neither,
                            // pixels stays null and the method returns null.
                            PDFString lookupString = colorSpaceArray[3] as PDFString;
                            if (lookupString != null)
                            {
                                lookup = lookupString.BinaryValue;
                            }
                            else
                            {
                                PDFCosObject lookupStream = colorSpaceArray[3] as PDFCosObject;
                                if (lookupStream != null)
                                {
                                    lookup = lookupStream.DecodedStream;
                                }
                            }
                            if (lookup != null)
                            {
                                int[] maskRange = null;
                                // A /Mask array on an indexed image is a range of palette indices;
                                // ConvertIndexed gives alpha 0 to every pixel whose index falls
                                // inside it.
                                PDFArray maskArray = imageObject.Dictionary["/Mask"] as PDFArray;
                                if (maskArray != null)
                                {
                                    maskRange = maskArray.ToIntArray();
                                }
                                pixels = ConvertIndexed(samples, width, height, bitsPerComponent, baseColorSpace, maxIndex, lookup, maskRange);
                            }
                        }
                        if (familyName == "/CalRGB")
                        {
                            // CalRGB, DeviceN and Separation build their color space from the
                            // whole array, because the converters need its parameters (white
                            // point, tint transform and the like) and not just the family name.
                            PdfAppearance.ColorSpace calRgb = PdfAppearance.ColorSpace.FromPdfObject("", colorSpaceArray);
                            pixels = ConvertCalRgb(samples, width, height, bitsPerComponent, calRgb as CalRgbColorSpace);
                        }
                        if (familyName == "/DeviceN")
                        {
                            PdfAppearance.ColorSpace deviceN = PdfAppearance.ColorSpace.FromPdfObject("", colorSpaceArray);
                            pixels = ConvertDeviceN(samples, width, height, bitsPerComponent, deviceN as DeviceNColorSpace);
                        }
                        if (familyName == "/Separation")
                        {
                            PdfAppearance.ColorSpace separation = PdfAppearance.ColorSpace.FromPdfObject("", colorSpaceArray);
                            pixels = ConvertSeparation(samples, width, height, bitsPerComponent, separation, invert);
                        }
                        if (familyName == "/ICCBased")
                        {
                            // An ICC-based space is mapped to the device converter chosen by
                            // /Alternate or by the component count /N. Because the three tests are
                            // independent, /Alternate /DeviceRGB with /N 1 first fills the buffer
                            // as RGB and then overwrites it with the gray result.
                            PDFCosObject profile = colorSpaceArray[1] as PDFCosObject;
                            if (profile != null)
                            {
                                string alternate = profile.GetText("/Alternate", "");
                                int componentCount = profile.GetInt("/N", 0);
                                if (alternate == "/DeviceRGB" || componentCount == 3)
                                {
                                    pixels = ConvertRgb(samples, width, height, bitsPerComponent);
                                }
                                if (alternate == "/DeviceCMYK" || componentCount == 4)
                                {
                                    pixels = ConvertCmyk(samples, width, height, bitsPerComponent);
                                }
                                if (alternate == "/DeviceGray" || componentCount == 1)
                                {
                                    pixels = ConvertGray(samples, width, height, bitsPerComponent, invert);
                                }
                            }
                        }
                    }
                }
            }
            return pixels;
        }

        /// <summary>
        /// Builds opaque BGRA pixels from RGB samples at 4, 8 or 16 bits per component; for any
        /// other depth the all-zero buffer is returned, which is fully transparent black.
        /// </summary>
        private byte[] ConvertRgb(byte[] samples, int width, int height, int bitsPerComponent)
        {
            int stride = width * 4;
            byte[] pixels = new byte[stride * height];
            if (bitsPerComponent == 4)
            {
                // At 4 bits a pixel uses three nibbles, so a row takes ceil(3 * width / 2) bytes;
                // width 3 needs 9 nibbles, which is 5 bytes.
                int rowBytes = (3 * width + 1) / 2;
                byte red = 0;
                byte green = 0;
                byte blue = 0;
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // 3 * x / 2 is the byte holding the pixel's first nibble. Even x starts on
                        // a byte boundary (x = 2 gives byte 3: high and low nibble of 3, high
                        // nibble of 4), while odd x starts mid-byte (x = 1 gives byte 1: low
                        // nibble of 1, then both nibbles of 2).
                        int offset = y * rowBytes + 3 * x / 2;
                        if (x % 2 == 0)
                        {
                            // 255 * v / 15 stretches a nibble to a full byte: 15 gives 255, 8
                            // gives 136, 0 gives 0.
                            red = (byte)(255 * (samples[offset] >> 4 & 15) / 15);
                            green = (byte)(255 * (samples[offset] & 15) / 15);
                            blue = (byte)(255 * (samples[offset + 1] >> 4 & 15) / 15);
                        }
                        else
                        {
                            red = (byte)(255 * (samples[offset] & 15) / 15);
                            green = (byte)(255 * (samples[offset + 1] >> 4 & 15) / 15);
                            blue = (byte)(255 * (samples[offset + 1] & 15) / 15);
                        }
                        // The destination order is blue, green, red, alpha, which is the memory
                        // layout of a little-endian Format32bppArgb bitmap that LoadImage later
                        // builds from these bytes.
                        pixels[y * stride + 4 * x] = blue;
                        pixels[y * stride + 4 * x + 1] = green;
                        pixels[y * stride + 4 * x + 2] = red;
                        pixels[y * stride + 4 * x + 3] = byte.MaxValue;
                    }
                }
            }
            if (bitsPerComponent == 8)
            {
                int pixelBytes = 3;
                int rowBytes = width * 3;
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // When the samples run short, the break leaves the rest of the row at
                        // zero, so those pixels come out transparent black; every later row breaks
                        // at once as well, since its offsets are even larger.
                        if (y * rowBytes + x * pixelBytes + 2 >= samples.Length)
                        {
                            break;
                        }
                        pixels[y * stride + 4 * x] = samples[y * rowBytes + x * pixelBytes + 2];
                        pixels[y * stride + 4 * x + 1] = samples[y * rowBytes + x * pixelBytes + 1];
                        pixels[y * stride + 4 * x + 2] = samples[y * rowBytes + x * pixelBytes];
                        pixels[y * stride + 4 * x + 3] = byte.MaxValue;
                    }
                }
            }
            // At 16 bits each component is two big-endian bytes, and only the high byte (offsets
            // 0, 2, 4 of the 6-byte pixel) is kept. This branch has no length check, so samples
            // must hold width * height * 6 bytes.
            if (bitsPerComponent == 16)
            {
                int pixelBytes = 6;
                int rowBytes = width * 6;
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        pixels[y * stride + 4 * x] = samples[y * rowBytes + x * pixelBytes + 4];
                        pixels[y * stride + 4 * x + 1] = samples[y * rowBytes + x * pixelBytes + 2];
                        pixels[y * stride + 4 * x + 2] = samples[y * rowBytes + x * pixelBytes];
                        pixels[y * stride + 4 * x + 3] = byte.MaxValue;
                    }
                }
            }
            return pixels;
        }

        /// <summary>
        /// Converts 8-bit CMYK samples to opaque BGRA through CmykColor; at any other depth the
        /// returned buffer stays all zero.
        /// </summary>
        private byte[] ConvertCmyk(byte[] samples, int width, int height, int bitsPerComponent)
        {
            int stride = width * 4;
            byte[] pixels = new byte[stride * height];
            int pixelBytes = 4;
            int rowBytes = width * 4;
            if (bitsPerComponent == 8)
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // Only three bytes are required before a pixel is converted; if the fourth
                        // (black) byte is past the end of the data, black is taken as 0.
                        if (y * rowBytes + x * pixelBytes + 2 >= samples.Length)
                        {
                            break;
                        }
                        byte cyan = samples[y * rowBytes + x * pixelBytes];
                        byte magenta = samples[y * rowBytes + x * pixelBytes + 1];
                        byte yellow = samples[y * rowBytes + x * pixelBytes + 2];
                        byte black = (y * rowBytes + x * pixelBytes + 3 < samples.Length) ? samples[y * rowBytes + x * pixelBytes + 3] : (byte)0;
                        // Each byte is scaled to 0..1 for CmykColor, and FullColor supplies the
                        // RGB result written to the pixel.
                        Color color = new CmykColor((double)(cyan / 255f), (double)(magenta / 255f), (double)(yellow / 255f), (double)(black / 255f)).FullColor();
                        pixels[y * stride + 4 * x] = color.B;
                        pixels[y * stride + 4 * x + 1] = color.G;
                        pixels[y * stride + 4 * x + 2] = color.R;
                        pixels[y * stride + 4 * x + 3] = byte.MaxValue;
                    }
                }
            }
            return pixels;
        }

        /// <summary>
        /// Expands gray samples at 1, 2, 4 or 8 bits to opaque BGRA with equal blue, green and red.
        /// When invert is set each shade becomes 255 minus itself; other depths return an all-zero
        /// buffer.
        /// </summary>
        private byte[] ConvertGray(byte[] samples, int width, int height, int bitsPerComponent, bool invert)
        {
            int stride = width * 4;
            byte[] pixels = new byte[stride * height];
            int rowLength = width;
            if (bitsPerComponent == 8)
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // At 8 bits a pixel without a sample byte is skipped and keeps alpha 0,
                        // while the packed depths below read a missing byte as 0 and still write
                        // an opaque pixel.
                        if (y * rowLength + x < samples.Length)
                        {
                            byte gray = samples[y * rowLength + x];
                            if (invert)
                            {
                                gray = (byte)(255 - gray);
                            }
                            pixels[y * stride + 4 * x] = gray;
                            pixels[y * stride + 4 * x + 1] = gray;
                            pixels[y * stride + 4 * x + 2] = gray;
                            pixels[y * stride + 4 * x + 3] = byte.MaxValue;
                        }
                    }
                }
            }
            if (bitsPerComponent == 4)
            {
                // Rows of 4-bit samples start on a byte boundary, so an odd width leaves the last
                // low nibble unused: width 5 takes 3 bytes per row.
                int rowBytes = (width + 1) / 2;
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x += 2)
                    {
                        byte packed = 0;
                        if (y * rowBytes + x / 2 < samples.Length)
                        {
                            packed = samples[y * rowBytes + x / 2];
                        }
                        // A nibble v becomes v * 16 + 15, so 0 maps to 15 and 15 maps to 255.
                        byte shade0 = (byte)((packed >> 4 & 15) * 16 + 15);
                        if (invert)
                        {
                            shade0 = (byte)(255 - shade0);
                        }
                        pixels[y * stride + 4 * x] = shade0;
                        pixels[y * stride + 4 * x + 1] = shade0;
                        pixels[y * stride + 4 * x + 2] = shade0;
                        pixels[y * stride + 4 * x + 3] = byte.MaxValue;
                        // The second nibble is written only when that pixel lies inside the row,
                        // so the final pixel of an odd-width row is not written past the row end.
                        if (x + 1 < width)
                        {
                            byte shade1 = (byte)((packed & 15) * 16 + 15);
                            if (invert)
                            {
                                shade1 = (byte)(255 - shade1);
                            }
                            pixels[y * stride + 4 * (x + 1)] = shade1;
                            pixels[y * stride + 4 * (x + 1) + 1] = shade1;
                            pixels[y * stride + 4 * (x + 1) + 2] = shade1;
                            pixels[y * stride + 4 * (x + 1) + 3] = byte.MaxValue;
                        }
                    }
                }
            }
            if (bitsPerComponent == 2)
            {
                // Four 2-bit samples share a byte, most significant pair first, and rows are
                // padded to whole bytes: width 6 takes 2 bytes per row.
                int rowBytes = (width + 3) / 4;
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x += 4)
                    {
                        byte packed = 0;
                        if (y * rowBytes + x / 4 < samples.Length)
                        {
                            packed = samples[y * rowBytes + x / 4];
                        }
                        // Multiplying by 85 spreads the four 2-bit levels evenly to 0, 85, 170 and
                        // 255.
                        byte shade0 = (byte)((packed >> 6 & 3) * 85);
                        if (invert)
                        {
                            shade0 = (byte)(255 - shade0);
                        }
                        pixels[y * stride + 4 * x] = shade0;
                        pixels[y * stride + 4 * x + 1] = shade0;
                        pixels[y * stride + 4 * x + 2] = shade0;
                        pixels[y * stride + 4 * x + 3] = byte.MaxValue;
                        if (x + 1 < width)
                        {
                            byte shade1 = (byte)((packed >> 4 & 3) * 85);
                            if (invert)
                            {
                                shade1 = (byte)(255 - shade1);
                            }
                            pixels[y * stride + 4 * (x + 1)] = shade1;
                            pixels[y * stride + 4 * (x + 1) + 1] = shade1;
                            pixels[y * stride + 4 * (x + 1) + 2] = shade1;
                            pixels[y * stride + 4 * (x + 1) + 3] = byte.MaxValue;
                        }
                        if (x + 2 < width)
                        {
                            byte shade2 = (byte)((packed >> 2 & 3) * 85);
                            if (invert)
                            {
                                shade2 = (byte)(255 - shade2);
                            }
                            pixels[y * stride + 4 * (x + 2)] = shade2;
                            pixels[y * stride + 4 * (x + 2) + 1] = shade2;
                            pixels[y * stride + 4 * (x + 2) + 2] = shade2;
                            pixels[y * stride + 4 * (x + 2) + 3] = byte.MaxValue;
                        }
                        if (x + 3 < width)
                        {
                            byte shade3 = (byte)((packed & 3) * 85);
                            if (invert)
                            {
                                shade3 = (byte)(255 - shade3);
                            }
                            pixels[y * stride + 4 * (x + 3)] = shade3;
                            pixels[y * stride + 4 * (x + 3) + 1] = shade3;
                            pixels[y * stride + 4 * (x + 3) + 2] = shade3;
                            pixels[y * stride + 4 * (x + 3) + 3] = byte.MaxValue;
                        }
                    }
                }
            }
            if (bitsPerComponent == 1)
            {
                // Row bytes are rounded up to whole bytes: width 16 gives 2, width 10 gives 1, and
                // because 1 * 8 differs from 10 it becomes 2.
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
                        if (y * rowBytes + x / 8 < samples.Length)
                        {
                            packed = samples[y * rowBytes + x / 8];
                        }
                        // Bits are read most significant first, so bit 7 of the byte is the
                        // leftmost of its eight pixels; a set bit is white (255) unless invert
                        // turns it black.
                        byte shade0 = (byte)((packed >> 7 & 1) * (int)byte.MaxValue);
                        if (invert)
                        {
                            shade0 = (byte)(255 - shade0);
                        }
                        pixels[y * stride + 4 * x] = shade0;
                        pixels[y * stride + 4 * x + 1] = shade0;
                        pixels[y * stride + 4 * x + 2] = shade0;
                        pixels[y * stride + 4 * x + 3] = byte.MaxValue;
                        if (x + 1 < width)
                        {
                            byte shade1 = (byte)((packed >> 6 & 1) * (int)byte.MaxValue);
                            if (invert)
                            {
                                shade1 = (byte)(255 - shade1);
                            }
                            pixels[y * stride + 4 * (x + 1)] = shade1;
                            pixels[y * stride + 4 * (x + 1) + 1] = shade1;
                            pixels[y * stride + 4 * (x + 1) + 2] = shade1;
                            pixels[y * stride + 4 * (x + 1) + 3] = byte.MaxValue;
                        }
                        if (x + 2 < width)
                        {
                            byte shade2 = (byte)((packed >> 5 & 1) * (int)byte.MaxValue);
                            if (invert)
                            {
                                shade2 = (byte)(255 - shade2);
                            }
                            pixels[y * stride + 4 * (x + 2)] = shade2;
                            pixels[y * stride + 4 * (x + 2) + 1] = shade2;
                            pixels[y * stride + 4 * (x + 2) + 2] = shade2;
                            pixels[y * stride + 4 * (x + 2) + 3] = byte.MaxValue;
                        }
                        if (x + 3 < width)
                        {
                            byte shade3 = (byte)((packed >> 4 & 1) * (int)byte.MaxValue);
                            if (invert)
                            {
                                shade3 = (byte)(255 - shade3);
                            }
                            pixels[y * stride + 4 * (x + 3)] = shade3;
                            pixels[y * stride + 4 * (x + 3) + 1] = shade3;
                            pixels[y * stride + 4 * (x + 3) + 2] = shade3;
                            pixels[y * stride + 4 * (x + 3) + 3] = byte.MaxValue;
                        }
                        if (x + 4 < width)
                        {
                            byte shade4 = (byte)((packed >> 3 & 1) * (int)byte.MaxValue);
                            if (invert)
                            {
                                shade4 = (byte)(255 - shade4);
                            }
                            pixels[y * stride + 4 * (x + 4)] = shade4;
                            pixels[y * stride + 4 * (x + 4) + 1] = shade4;
                            pixels[y * stride + 4 * (x + 4) + 2] = shade4;
                            pixels[y * stride + 4 * (x + 4) + 3] = byte.MaxValue;
                        }
                        if (x + 5 < width)
                        {
                            byte shade5 = (byte)((packed >> 2 & 1) * (int)byte.MaxValue);
                            if (invert)
                            {
                                shade5 = (byte)(255 - shade5);
                            }
                            pixels[y * stride + 4 * (x + 5)] = shade5;
                            pixels[y * stride + 4 * (x + 5) + 1] = shade5;
                            pixels[y * stride + 4 * (x + 5) + 2] = shade5;
                            pixels[y * stride + 4 * (x + 5) + 3] = byte.MaxValue;
                        }
                        if (x + 6 < width)
                        {
                            byte shade6 = (byte)((packed >> 1 & 1) * (int)byte.MaxValue);
                            if (invert)
                            {
                                shade6 = (byte)(255 - shade6);
                            }
                            pixels[y * stride + 4 * (x + 6)] = shade6;
                            pixels[y * stride + 4 * (x + 6) + 1] = shade6;
                            pixels[y * stride + 4 * (x + 6) + 2] = shade6;
                            pixels[y * stride + 4 * (x + 6) + 3] = byte.MaxValue;
                        }
                        if (x + 7 < width)
                        {
                            byte shade7 = (byte)((packed & 1) * (int)byte.MaxValue);
                            if (invert)
                            {
                                shade7 = (byte)(255 - shade7);
                            }
                            pixels[y * stride + 4 * (x + 7)] = shade7;
                            pixels[y * stride + 4 * (x + 7) + 1] = shade7;
                            pixels[y * stride + 4 * (x + 7) + 2] = shade7;
                            pixels[y * stride + 4 * (x + 7) + 3] = byte.MaxValue;
                        }
                    }
                }
            }
            return pixels;
        }

        /// <summary>
        /// Converts indexed samples to BGRA by looking up each index in the palette bytes,
        /// according to the base color space. maskRange, when given, holds the low and high index
        /// of a color-key range; pixels whose index falls inside it get alpha 0, all others 255.
        /// Depths 1, 2, 4 and 8 are handled.
        /// </summary>
        private byte[] ConvertIndexed(byte[] samples, int width, int height, int bitsPerComponent, PdfAppearance.ColorSpace baseColorSpace, int maxIndex, byte[] lookup, int[] maskRange)
        {
            // Without a mask range both bounds are -1, so the range test can match only an index
            // of -1, which never occurs; every pixel then stays opaque.
            int maskLow = -1;
            int maskHigh = -1;
            if (maskRange != null)
            {
                maskLow = maskRange[0];
                maskHigh = maskRange[1];
            }
            int stride = width * 4;
            byte[] pixels = new byte[stride * height];
            string baseName = baseColorSpace.Type;
            if (bitsPerComponent == 8)
            {
                Color color = Color.FromArgb(255, 255, 255, 255);
                int index = 0;
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        if (y * width + x < samples.Length)
                        {
                            index = (int)samples[y * width + x];
                            // An index above hival is not looked up, so its color bytes stay 0,
                            // but its alpha is still set by the mask test below.
                            if (index <= maxIndex)
                            {
                                if (baseName == "/DeviceRGB")
                                {
                                    // RGB palette entries are three bytes each, so index 2 reads
                                    // bytes 6, 7 and 8 and writes them in reverse order as B, G,
                                    // R.
                                    int offset = index * 3;
                                    pixels[y * stride + 4 * x] = lookup[offset + 2];
                                    pixels[y * stride + 4 * x + 1] = lookup[offset + 1];
                                    pixels[y * stride + 4 * x + 2] = lookup[offset];
                                }
                                else if (baseName == "/DeviceCMYK")
                                {
                                    // CMYK entries are four bytes each and go through CmykColor,
                                    // as in ConvertCmyk.
                                    int offset = index * 4;
                                    byte cyan = lookup[offset];
                                    byte magenta = lookup[offset + 1];
                                    byte yellow = lookup[offset + 2];
                                    byte black = lookup[offset + 3];
                                    color = new CmykColor((double)(cyan / 255f), (double)(magenta / 255f), (double)(yellow / 255f), (double)(black / 255f)).FullColor();
                                    pixels[y * stride + 4 * x] = color.B;
                                    pixels[y * stride + 4 * x + 1] = color.G;
                                    pixels[y * stride + 4 * x + 2] = color.R;
                                }
                                else if (baseName == "/DeviceGray")
                                {
                                    int offset = index;
                                    pixels[y * stride + 4 * x] = lookup[offset];
                                    pixels[y * stride + 4 * x + 1] = lookup[offset];
                                    pixels[y * stride + 4 * x + 2] = lookup[offset];
                                }
                                else if (baseName == "/DeviceN")
                                {
                                    // DeviceN and ICC-based entries take as many bytes as the
                                    // space has components, and each slice is turned into a color
                                    // by the base space itself.
                                    DeviceNColorSpace deviceN = baseColorSpace as DeviceNColorSpace;
                                    int offset = index * deviceN.ColorComponentCount;
                                    byte[] components = new byte[deviceN.ColorComponentCount];
                                    Array.Copy(lookup, offset, components, 0, deviceN.ColorComponentCount);
                                    color = deviceN.GetColorFromBytes(components).FullColor();
                                    pixels[y * stride + 4 * x] = color.B;
                                    pixels[y * stride + 4 * x + 1] = color.G;
                                    pixels[y * stride + 4 * x + 2] = color.R;
                                }
                                else if (baseName == "/Separation")
                                {
                                    // A Separation base has one byte per entry, so the index is
                                    // the byte offset into the lookup table.
                                    SeparationColorSpace separation = baseColorSpace as SeparationColorSpace;
                                    int offset = index;
                                    byte[] components = new byte[1];
                                    Array.Copy(lookup, offset, components, 0, 1);
                                    color = separation.GetColorFromBytes(components).FullColor();
                                    pixels[y * stride + 4 * x] = color.B;
                                    pixels[y * stride + 4 * x + 1] = color.G;
                                    pixels[y * stride + 4 * x + 2] = color.R;
                                }
                                else if (baseName == "/ICCBased")
                                {
                                    IccBasedColorSpace icc = baseColorSpace as IccBasedColorSpace;
                                    int offset = index * icc.ColorComponentCount;
                                    byte[] components = new byte[icc.ColorComponentCount];
                                    Array.Copy(lookup, offset, components, 0, icc.ColorComponentCount);
                                    color = icc.GetColorFromBytes(components).FullColor();
                                    pixels[y * stride + 4 * x] = color.B;
                                    pixels[y * stride + 4 * x + 1] = color.G;
                                    pixels[y * stride + 4 * x + 2] = color.R;
                                }
                                else if (baseName == "/CalRGB")
                                {
                                    CalRgbColorSpace calRgb = baseColorSpace as CalRgbColorSpace;
                                    int offset = index * 3;
                                    byte[] components = new byte[3];
                                    Array.Copy(lookup, offset, components, 0, components.Length);
                                    color = calRgb.GetColorFromBytes(components).FullColor();
                                    pixels[y * stride + 4 * x] = color.B;
                                    pixels[y * stride + 4 * x + 1] = color.G;
                                    pixels[y * stride + 4 * x + 2] = color.R;
                                }
                            }
                            if (index >= maskLow && index <= maskHigh)
                            {
                                pixels[y * stride + 4 * x + 3] = 0;
                            }
                            else
                            {
                                pixels[y * stride + 4 * x + 3] = byte.MaxValue;
                            }
                        }
                    }
                }
            }
            if (bitsPerComponent == 4)
            {
                // The row length is taken from the data size, samples.Length / height, so rows
                // with padding are stepped over correctly; 20 bytes over 4 rows gives 5 bytes per
                // row.
                int rowBytes = samples.Length / height;
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x += 2)
                    {
                        if (y * rowBytes + x / 2 < samples.Length)
                        {
                            byte packed = samples[y * rowBytes + x / 2];
                            int count = Math.Min(width - x, 2);
                            for (int n = 0; n < count; n++)
                            {
                                // Shift binds looser than subtraction and tighter than the mask,
                                // so this is (packed >> (4 - 4n)) & 15: n = 0 reads the high
                                // nibble and n = 1 the low one.
                                int index = (int)(packed >> 4 - n * 4 & 15);
                                if (index <= maxIndex)
                                {
                                    // These branches test the base space's DeviceColorSpace, so
                                    // only RGB, CMYK and gray lookups are colored at this depth;
                                    // for any other base the color bytes stay 0 while alpha is
                                    // still set.
                                    if (baseColorSpace.DeviceColorSpace == "/DeviceRGB")
                                    {
                                        int offset = index * 3;
                                        pixels[y * stride + 4 * (x + n)] = lookup[offset + 2];
                                        pixels[y * stride + 4 * (x + n) + 1] = lookup[offset + 1];
                                        pixels[y * stride + 4 * (x + n) + 2] = lookup[offset];
                                    }
                                    if (baseColorSpace.DeviceColorSpace == "/DeviceCMYK")
                                    {
                                        int offset = index * 4;
                                        byte cyan = lookup[offset];
                                        byte magenta = lookup[offset + 1];
                                        byte yellow = lookup[offset + 2];
                                        byte black = lookup[offset + 3];
                                        Color color = new CmykColor((double)(cyan / 255f), (double)(magenta / 255f), (double)(yellow / 255f), (double)(black / 255f)).FullColor();
                                        pixels[y * stride + 4 * (x + n)] = color.B;
                                        pixels[y * stride + 4 * (x + n) + 1] = color.G;
                                        pixels[y * stride + 4 * (x + n) + 2] = color.R;
                                    }
                                    if (baseColorSpace.DeviceColorSpace == "/DeviceGray")
                                    {
                                        int offset = index;
                                        pixels[y * stride + 4 * (x + n)] = lookup[offset];
                                        pixels[y * stride + 4 * (x + n) + 1] = lookup[offset];
                                        pixels[y * stride + 4 * (x + n) + 2] = lookup[offset];
                                    }
                                }
                                if (index >= maskLow && index <= maskHigh)
                                {
                                    pixels[y * stride + 4 * (x + n) + 3] = 0;
                                }
                                else
                                {
                                    pixels[y * stride + 4 * (x + n) + 3] = byte.MaxValue;
                                }
                            }
                        }
                    }
                }
            }
            if (bitsPerComponent == 2)
            {
                // As with 4 bits, the row length comes from the data size; the byte read below has
                // no bounds check, so samples must cover every row.
                int rowBytes = samples.Length / height;
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x += 4)
                    {
                        byte packed = samples[y * rowBytes + x / 4];
                        int count = Math.Min(width - x, 4);
                        for (int n = 0; n < count; n++)
                        {
                            // The shift is 6 - 2n, so the four pixels in a byte take bits 7-6,
                            // 5-4, 3-2 and 1-0 in order.
                            int index = (int)(packed >> 6 - n * 2 & 3);
                            if (index <= maxIndex)
                            {
                                if (baseColorSpace.DeviceColorSpace == "/DeviceRGB")
                                {
                                    int offset = index * 3;
                                    pixels[y * stride + 4 * (x + n)] = lookup[offset + 2];
                                    pixels[y * stride + 4 * (x + n) + 1] = lookup[offset + 1];
                                    pixels[y * stride + 4 * (x + n) + 2] = lookup[offset];
                                }
                                if (baseColorSpace.DeviceColorSpace == "/DeviceCMYK")
                                {
                                    int offset = index * 4;
                                    byte cyan = lookup[offset];
                                    byte magenta = lookup[offset + 1];
                                    byte yellow = lookup[offset + 2];
                                    byte black = lookup[offset + 3];
                                    Color color = new CmykColor((double)(cyan / 255f), (double)(magenta / 255f), (double)(yellow / 255f), (double)(black / 255f)).FullColor();
                                    pixels[y * stride + 4 * (x + n)] = color.B;
                                    pixels[y * stride + 4 * (x + n) + 1] = color.G;
                                    pixels[y * stride + 4 * (x + n) + 2] = color.R;
                                }
                                if (baseColorSpace.DeviceColorSpace == "/DeviceGray")
                                {
                                    int offset = index;
                                    pixels[y * stride + 4 * (x + n)] = lookup[offset];
                                    pixels[y * stride + 4 * (x + n) + 1] = lookup[offset];
                                    pixels[y * stride + 4 * (x + n) + 2] = lookup[offset];
                                }
                            }
                            if (index >= maskLow && index <= maskHigh)
                            {
                                pixels[y * stride + 4 * (x + n) + 3] = 0;
                            }
                            else
                            {
                                pixels[y * stride + 4 * (x + n) + 3] = byte.MaxValue;
                            }
                        }
                    }
                }
            }
            // The 1-bit path first rewrites the palette as RGB triples, so the pixel loop only has
            // to handle one entry layout.
            if (bitsPerComponent == 1)
            {
                // An RGB lookup whose length differs from 3 * (hival + 1) is copied into a buffer
                // of exactly that size, zero-filled when short: hival 1 gives 6 bytes.
                if (baseName == "/DeviceRGB" && lookup.Length != 3 * (maxIndex + 1))
                {
                    byte[] resized = new byte[3 * (maxIndex + 1)];
                    Array.Copy(lookup, resized, Math.Min(lookup.Length, resized.Length));
                    lookup = resized;
                }
                // Non-RGB bases are converted entry by entry into rgbLookup in R, G, B order; only
                // when a conversion ran are the lookup and baseName replaced. A base not listed
                // here keeps its original bytes, which the loop below still reads as 3-byte
                // entries.
                if (baseName != "/DeviceRGB")
                {
                    bool converted = false;
                    byte[] rgbLookup = new byte[3 * (maxIndex + 1)];
                    if (baseName == "/DeviceCMYK")
                    {
                        for (int n = 0; n <= maxIndex; n++)
                        {
                            byte cyan = lookup[4 * n];
                            byte magenta = lookup[4 * n + 1];
                            byte yellow = lookup[4 * n + 2];
                            byte black = lookup[4 * n + 3];
                            Color color = new CmykColor((double)(cyan / 255f), (double)(magenta / 255f), (double)(yellow / 255f), (double)(black / 255f)).FullColor();
                            rgbLookup[3 * n] = color.R;
                            rgbLookup[3 * n + 1] = color.G;
                            rgbLookup[3 * n + 2] = color.B;
                        }
                        converted = true;
                    }
                    if (baseName == "/DeviceGray" || baseName == "/CalGray")
                    {
                        for (int n = 0; n <= maxIndex; n++)
                        {
                            byte gray = lookup[n];
                            rgbLookup[3 * n] = gray;
                            rgbLookup[3 * n + 1] = gray;
                            rgbLookup[3 * n + 2] = gray;
                        }
                        converted = true;
                    }
                    if (baseName == "/Separation")
                    {
                        for (int n = 0; n < maxIndex + 1; n++)
                        {
                            // Each Separation entry passes its raw byte value, between 0 and 255,
                            // as the single component to the base space.
                            double[] components = new double[]
                            {
                                (double)lookup[n]
                            };
                            Color color = baseColorSpace.GetColorFromComponents(components).FullColor();
                            rgbLookup[3 * n] = color.R;
                            rgbLookup[3 * n + 1] = color.G;
                            rgbLookup[3 * n + 2] = color.B;
                        }
                        converted = true;
                    }
                    if (baseName == "/ICCBased")
                    {
                        IccBasedColorSpace icc = baseColorSpace as IccBasedColorSpace;
                        // A 3-component ICC lookup is used as it is, since its bytes are already
                        // three per entry; a 1-component one is widened to gray triples.
                        if ((baseColorSpace as IccBasedColorSpace).ColorComponentCount == 3)
                        {
                            rgbLookup = lookup;
                            converted = true;
                        }
                        if (icc.ColorComponentCount == 1)
                        {
                            for (int n = 0; n <= maxIndex; n++)
                            {
                                byte gray = lookup[n];
                                rgbLookup[3 * n] = gray;
                                rgbLookup[3 * n + 1] = gray;
                                rgbLookup[3 * n + 2] = gray;
                            }
                            converted = true;
                        }
                    }
                    // A CalRGB lookup already holds three bytes per entry, so it is taken over
                    // without any color conversion.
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
                // Row length is the data size per row, capped at the packed width: width 10,
                // height 2 and 6 bytes of data give 3, which is cut down to 2.
                int rowBytes = samples.Length / height;
                if (rowBytes > (width + 7) / 8)
                {
                    rowBytes = (width + 7) / 8;
                }
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x += 8)
                    {
                        byte packed = samples[y * rowBytes + x / 8];
                        int count = Math.Min(width - x, 8);
                        for (int n = 0; n < count; n++)
                        {
                            // (packed >> (7 - n)) & 1 reads bits from the most significant down,
                            // so each pixel picks entry 0 or 1 of the converted lookup.
                            int index = (int)(packed >> 7 - n & 1);
                            int offset = index * 3;
                            pixels[y * stride + 4 * (x + n)] = lookup[offset + 2];
                            pixels[y * stride + 4 * (x + n) + 1] = lookup[offset + 1];
                            pixels[y * stride + 4 * (x + n) + 2] = lookup[offset];
                            // At this depth alpha is 255 for every pixel, so maskRange does not
                            // affect 1-bit indexed images here.
                            pixels[y * stride + 4 * (x + n) + 3] = byte.MaxValue;
                        }
                    }
                }
            }
            return pixels;
        }

        /// <summary>
        /// Converts 8-bit CalRGB samples through the calibrated color space, one 3-byte pixel at a
        /// time, into opaque BGRA; other depths return an all-zero buffer.
        /// </summary>
        private byte[] ConvertCalRgb(byte[] samples, int width, int height, int bitsPerComponent, CalRgbColorSpace calRgb)
        {
            int stride = width * 4;
            byte[] pixels = new byte[stride * height];
            int pixelBytes = 3;
            int rowBytes = width * 3;
            if (bitsPerComponent == 8)
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // Like ConvertRgb, a short sample buffer ends the current row, and the
                        // remaining pixels keep alpha 0.
                        if (y * rowBytes + x * pixelBytes + 2 >= samples.Length)
                        {
                            break;
                        }
                        int offset = y * rowBytes + x * pixelBytes;
                        byte[] components = new byte[pixelBytes];
                        Array.Copy(samples, offset, components, 0, components.Length);
                        Color color = calRgb.GetColorFromBytes(components).FullColor();
                        pixels[y * stride + 4 * x] = color.B;
                        pixels[y * stride + 4 * x + 1] = color.G;
                        pixels[y * stride + 4 * x + 2] = color.R;
                        pixels[y * stride + 4 * x + 3] = byte.MaxValue;
                    }
                }
            }
            return pixels;
        }

        /// <summary>
        /// Converts 8-bit DeviceN samples with componentCount bytes per pixel through the DeviceN
        /// space. One buffer is reused for every pixel, and there is no length check, so samples
        /// must hold width * height * componentCount bytes.
        /// </summary>
        private byte[] ConvertDeviceN(byte[] samples, int width, int height, int bitsPerComponent, DeviceNColorSpace deviceN)
        {
            int stride = width * 4;
            byte[] pixels = new byte[stride * height];
            int componentCount = deviceN.ColorComponentCount;
            int rowBytes = width * componentCount;
            byte[] components = new byte[componentCount];
            if (bitsPerComponent == 8)
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        Array.Copy(samples, y * rowBytes + x * componentCount, components, 0, components.Length);
                        Color color = deviceN.GetColorFromBytes(components).FullColor();
                        pixels[y * stride + 4 * x] = color.B;
                        pixels[y * stride + 4 * x + 1] = color.G;
                        pixels[y * stride + 4 * x + 2] = color.R;
                        pixels[y * stride + 4 * x + 3] = byte.MaxValue;
                    }
                }
            }
            return pixels;
        }

        /// <summary>
        /// Converts Separation samples (one tint byte per pixel at 8 bits, or one bit per pixel) to
        /// opaque BGRA through the separation space; invert flips the resulting color channels in
        /// the 8-bit path only.
        /// </summary>
        private byte[] ConvertSeparation(byte[] samples, int width, int height, int bitsPerComponent, PdfAppearance.ColorSpace separation, bool invert)
        {
            int stride = width * 4;
            byte[] pixels = new byte[stride * height];
            int rowBytes = width * 4;
            // Results are cached by tint byte, so at most 256 color conversions run however large
            // the image is.
            Dictionary<byte, Color> cache = new Dictionary<byte, Color>();
            byte[] component = new byte[1];
            Color color = default(Color);
            if (bitsPerComponent == 8)
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        if (y * width + x < samples.Length)
                        {
                            component[0] = samples[y * width + x];
                            if (cache.ContainsKey(component[0]))
                            {
                                color = cache[component[0]];
                            }
                            else
                            {
                                color = separation.GetColorFromBytes(component).FullColor();
                                cache[component[0]] = color;
                            }
                            pixels[y * stride + 4 * x] = (invert ? (byte)(255 - color.B) : color.B);
                            pixels[y * stride + 4 * x + 1] = (invert ? (byte)(255 - color.G) : color.G);
                            pixels[y * stride + 4 * x + 2] = (invert ? (byte)(255 - color.R) : color.R);
                            pixels[y * stride + 4 * x + 3] = byte.MaxValue;
                        }
                    }
                }
            }
            // A 1-bit separation has only two tints, so the colors for tint 0 (the zero-filled
            // array) and tint 1 are computed once and picked per pixel by the bit.
            if (bitsPerComponent == 1)
            {
                Color[] colors = new Color[2];
                colors[0] = separation.GetColorFromComponents(new double[1]).FullColor();
                colors[1] = separation.GetColorFromComponents(new double[]
                {
                    1.0
                }).FullColor();
                // Rows are packed to whole bytes, so pixel x of row y lives in byte y * ceil(width
                // / 8) + x / 8 at bit 7 - x % 8.
                rowBytes = (width + 7) / 8;
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        byte bit = samples[y * rowBytes + x / 8];
                        bit = (byte)(bit >> 7 - x % 8 & 1);
                        color = colors[(int)bit];
                        pixels[y * stride + 4 * x] = color.B;
                        pixels[y * stride + 4 * x + 1] = color.G;
                        pixels[y * stride + 4 * x + 2] = color.R;
                        pixels[y * stride + 4 * x + 3] = byte.MaxValue;
                    }
                }
            }
            return pixels;
        }

        /// <summary>
        /// Writes a soft mask's values into the alpha channel of BGRA pixels. The mask samples are
        /// decoded, widened to one byte per pixel when they are 1 or 4 bits, and the image is
        /// resampled to the mask size when the two differ; width and height are passed by reference
        /// so the caller learns the new size. Every pixel's alpha is replaced.
        /// </summary>
        private void ApplySoftMask(ref byte[] pixels, ref int width, ref int height, PDFCosObject softMask)
        {
            // A mask missing /Width or /Height is treated as 1 by 1, which makes the image be
            // resampled to a single pixel.
            int maskWidth = softMask.Dictionary.GetInt("/Width", 1);
            int maskHeight = softMask.Dictionary.GetInt("/Height", 1);
            string filter = softMask.Dictionary.GetText("/Filter", "");
            bool invert = false;
            PDFArray decode = softMask.Dictionary["/Decode"] as PDFArray;

            // A /Decode array with its first value above its second, such as [1 0], means the mask
            // is inverted, and alpha becomes 255 minus the mask value.
            if (decode != null)
            {
                double[] decodeValues = decode.ToDoubleArray();
                invert = (decodeValues[0] > decodeValues[1]);
            }
            byte[] maskData = null;
            int maskStride = -1;
            // JBIG2 masks are decoded by a nested PdfImageReader, and their bytes are read from
            // the resulting bitmap; maskStride keeps the bitmap's padded row length so that
            // unpacking uses it.
            if (filter.IndexOf("JBIG2") != -1)
            {
                bool isImageMask = false;
                int reserved = -1;
                PdfImageReader maskReader = new PdfImageReader(softMask);
                Bitmap maskBitmap = maskReader.LoadImage(out isImageMask, true, out reserved);
                // The nested LoadImage reads the mask's own /Decode, so the flag is cleared here
                // and the mask values are used unchanged in the alpha loop.
                if (invert)
                {
                    invert = false;
                }
                Rectangle rectangle = new Rectangle(0, 0, maskBitmap.Width, maskBitmap.Height);
                BitmapData bitmapData = maskBitmap.LockBits(rectangle, ImageLockMode.WriteOnly, maskBitmap.PixelFormat);
                maskStride = bitmapData.Stride;
                maskData = new byte[bitmapData.Stride * rectangle.Height];
                Marshal.Copy(bitmapData.Scan0, maskData, 0, maskData.Length);
                maskBitmap.UnlockBits(bitmapData);
                maskBitmap.Dispose();
            }
            else
            {
                if (filter.IndexOf("CCITT") == -1)
                {
                    // Other filters are undone by the decoded stream; a predictor in /DecodeParms,
                    // given as a dictionary or as the first element of an array, is then applied
                    // to the decoded bytes.
                    maskData = softMask.DecodedStream;
                    object decodeParms = softMask["/DecodeParms"];
                    PDFDictionary parms = decodeParms as PDFDictionary;
                    if (parms == null)
                    {
                        PDFArray parmsArray = softMask.GetArray("/DecodeParms", null);
                        if (parmsArray != null && parmsArray.Length > 0)
                        {
                            parms = (parmsArray[0] as PDFDictionary);
                        }
                    }
                    if (parms != null)
                    {
                        int predictor = parms.GetInt("/Predictor", 1);
                        int columns = parms.GetInt("/Columns", width);
                        int colors = parms.GetInt("/Colors", 1);
                        int bitsPerComponent = parms.GetInt("/BitsPerComponent", 8);
                        // Row length in bytes is ceil(bitsPerComponent * colors * columns / 8): 8
                        // bits, 1 color and 100 columns give 100.
                        int rowLength = (bitsPerComponent * colors * columns + 7) / 8;
                        maskData = FilterHelpers.ApplyPredictor(maskData, predictor, bitsPerComponent, maskHeight, columns, colors, rowLength);
                    }
                }
                else
                {
                    bool isImageMask = false;
                    int reserved = -1;
                    // CCITT masks also go through a nested reader, for the same reasons as the
                    // JBIG2 case.
                    PdfImageReader maskReader = new PdfImageReader(softMask);
                    Bitmap maskBitmap = maskReader.LoadImage(out isImageMask, true, out reserved);
                    if (invert)
                    {
                        invert = false;
                    }
                    Rectangle rectangle = new Rectangle(0, 0, maskBitmap.Width, maskBitmap.Height);
                    BitmapData bitmapData = maskBitmap.LockBits(rectangle, ImageLockMode.WriteOnly, maskBitmap.PixelFormat);
                    maskStride = bitmapData.Stride;
                    maskData = new byte[bitmapData.Stride * rectangle.Height];
                    Marshal.Copy(bitmapData.Scan0, maskData, 0, maskData.Length);
                    maskBitmap.UnlockBits(bitmapData);
                    maskBitmap.Dispose();
                }
            }
            // Masks at 1 or 4 bits are widened to one byte per pixel, so the alpha loop can index
            // the mask as y * maskWidth + x. maskStride is -1 for stream-decoded masks, which
            // makes the unpacker use the packed row width.
            int maskBits = softMask.GetInt("/BitsPerComponent", 8);
            if (maskBits == 1 || maskBits == 4)
            {
                double[] decodeRange = new double[]
                {
                    0.0,
                    1.0
                };
                if (softMask["/Decode"] != null)
                {
                    decodeRange = (softMask["/Decode"] as PDFArray).ToDoubleArray();
                    if (decodeRange[0] > decodeRange[1])
                    {
                        double swap = decodeRange[0];
                        decodeRange[0] = decodeRange[1];
                        decodeRange[1] = swap;
                    }
                }
                maskData = PdfImageReader.UnpackSubByteSamples(maskData, maskWidth, maskHeight, maskStride, maskBits);
            }
            // When the mask and image sizes differ, the image pixels are resampled bicubically to
            // the mask size, and width and height are updated so that both share one grid: a 100
            // by 100 image under a 200 by 200 mask becomes 200 by 200.
            if (maskWidth != width || maskHeight != height)
            {
                pixels = PdfImageReader.ResampleToBitmapBytes(pixels, width, height, maskWidth, maskHeight);
                width = maskWidth;
                height = maskHeight;
            }
            for (int y = 0; y < height; y++)
            {
                // x steps through bytes, four per pixel, so x / 4 is the pixel column and x + 3 is
                // its alpha byte; rows are width * 4 bytes apart, which matches the unpadded BGRA
                // layout.
                for (int x = 0; x < width * 4; x += 4)
                {
                    int maskIndex = y * maskWidth + x / 4;
                    // Pixels beyond the end of the mask data are made fully opaque.
                    if (maskIndex < maskData.Length)
                    {
                        pixels[y * width * 4 + x + 3] = (invert ? ((byte)(255 - maskData[maskIndex])) : maskData[maskIndex]);
                    }
                    else
                    {
                        pixels[y * width * 4 + x + 3] = byte.MaxValue;
                    }
                }
            }
        }

        /// <summary>
        /// Turns a stencil mask stream into alpha on BGRA pixels. The mask is loaded through a
        /// nested PdfImageReader, its bits or pixels are read from the locked bitmap, and each
        /// pixel gets alpha 0 or 255. The image is resampled to the mask size first, and width and
        /// height are updated by reference.
        /// </summary>
        private void ApplyStencilMask(ref byte[] pixels, ref int width, ref int height, PDFCosObject stencilMask)
        {
            bool invert = false;
            stencilMask.Dictionary.GetText("/Filter", "");
            int maskWidth = stencilMask.Dictionary.GetInt("/Width", 1);
            int maskHeight = stencilMask.Dictionary.GetInt("/Height", 1);
            byte[] maskData = null;
            int stride = 0;
            PdfImageReader maskReader = new PdfImageReader(stencilMask);
            bool isImageMask = false;
            int reserved = -1;
            Bitmap maskBitmap = maskReader.LoadImage(out isImageMask, true, out reserved);
            // The lock rectangle comes from the mask dictionary's /Width and /Height, so the
            // decoded bitmap must be at least that large.
            Rectangle rectangle = new Rectangle(0, 0, maskWidth, maskHeight);
            BitmapData bitmapData = maskBitmap.LockBits(rectangle, ImageLockMode.ReadOnly, maskBitmap.PixelFormat);
            stride = bitmapData.Stride;
            bool isOneBit = maskBitmap.PixelFormat == PixelFormat.Format1bppIndexed;
            ColorPalette palette = maskBitmap.Palette;
            // The mask bitmap must carry a palette. When entry 0 has full red and green, or full
            // blue, for example white, the result is inverted, so bit-0 pixels become transparent
            // and bit-1 pixels opaque.
            if ((palette.Entries[0].R == 255 && palette.Entries[0].G == 255) || palette.Entries[0].B == 255)
            {
                invert = true;
            }
            // The bytes are copied with the bitmap's stride, so 1bpp rows keep their 4-byte
            // padding and are indexed with stride below.
            maskData = new byte[bitmapData.Stride * maskHeight];
            Marshal.Copy(bitmapData.Scan0, maskData, 0, maskData.Length);
            maskBitmap.UnlockBits(bitmapData);
            maskBitmap.Dispose();
            bool resizeToMask = true;
            // Once the image is resampled, width and height hold the mask size, which lets the
            // loop use one set of coordinates for both buffers.
            if (maskWidth != width || maskHeight != height)
            {
                pixels = PdfImageReader.ResampleToBitmapBytes(pixels, width, height, maskWidth, maskHeight);
                if (resizeToMask)
                {
                    width = maskWidth;
                    height = maskHeight;
                }
            }
            if (resizeToMask)
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        int bit = 0;
                        if (isOneBit)
                        {
                            int byteIndex = x / 8;
                            int offset = y * stride + byteIndex;
                            byte packed = maskData[offset];
                            int bitIndex = x - byteIndex * 8;
                            // For 1bpp masks pixel x sits in byte y * stride + x / 8, at bit 7 - x
                            // % 8, most significant first.
                            bit = (int)(packed >> 7 - bitIndex & 1);
                        }
                        else
                        {
                            // For masks that are not 1bpp, the first byte of each 4-byte pixel
                            // decides: any non-zero value counts as a set bit.
                            bit = ((maskData[y * width * 4 + x * 4] != 0) ? 1 : 0);
                        }
                        // A set bit gives alpha 0 (transparent) and a clear bit gives 255, before
                        // the optional inversion.
                        byte alpha = (byte)((bit == 1) ? 0 : byte.MaxValue);
                        if (invert)
                        {
                            alpha = (byte)(255 - alpha);
                        }
                        pixels[y * width * 4 + 4 * x + 3] = alpha;
                    }
                }
            }
        }

        /// <summary>
        /// Clears alpha on every pixel whose blue, green and red each lie within the RGB of the
        /// lower and upper key colors, bounds included. The keys are turned into RGB with
        /// FullColor, so the test runs on converted colors and not on the raw samples. The buffer
        /// is read in 4-byte steps, so it must be BGRA.
        /// </summary>
        private void ApplyColorKeyMask(byte[] pixels, PdfAppearance.ColorSpace colorSpace, ColorCore.ColorSpace minColor, ColorCore.ColorSpace maxColor)
        {
            Color low = minColor.FullColor();
            Color high = maxColor.FullColor();
            byte lowRed = low.R;
            byte lowGreen = low.G;
            byte lowBlue = low.B;
            byte highRed = high.R;
            byte highGreen = high.G;
            byte highBlue = high.B;
            for (int i = 0; i < pixels.Length; i += 4)
            {
                if (pixels[i] >= lowBlue && pixels[i + 1] >= lowGreen && pixels[i + 2] >= lowRed && pixels[i] <= highBlue && pixels[i + 1] <= highGreen && pixels[i + 2] <= highRed)
                {
                    pixels[i + 3] = 0;
                }
            }
        }

        /// <summary>
        /// Widens 1-bit or 4-bit samples into one byte per pixel in a width * height buffer. stride
        /// is the source row length in bytes, or -1 to use the packed length ceil(width * bits /
        /// 8). 1-bit values become 0 or 255 and 4-bit values are multiplied by 17; any other depth
        /// returns an all-zero buffer.
        /// </summary>
        internal static byte[] UnpackSubByteSamples(byte[] samples, int width, int height, int stride, int bitsPerComponent)
        {
            byte[] unpacked = new byte[width * height];
            int rowBytes = 0;
            switch (bitsPerComponent)
            {
                case 1:
                    rowBytes = ((stride != -1) ? stride : (width + 7) / 8);
                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < width; x += 8)
                        {
                            // The 1-bit branch reads bytes without checking the length, so samples
                            // must cover height rows of rowBytes; the 4-bit branch skips missing
                            // bytes and leaves those pixels at 0.
                            byte packed = samples[y * rowBytes + x / 8];
                            byte value = (byte)((packed >> 7 & 1) * 255);
                            unpacked[y * width + x] = value;
                            if (x + 1 < width)
                            {
                                value = (byte)((packed >> 6 & 1) * 255);
                                unpacked[y * width + x + 1] = value;
                            }
                            if (x + 2 < width)
                            {
                                value = (byte)((packed >> 5 & 1) * 255);
                                unpacked[y * width + x + 2] = value;
                            }
                            if (x + 3 < width)
                            {
                                value = (byte)((packed >> 4 & 1) * 255);
                                unpacked[y * width + x + 3] = value;
                            }
                            if (x + 4 < width)
                            {
                                value = (byte)((packed >> 3 & 1) * 255);
                                unpacked[y * width + x + 4] = value;
                            }
                            if (x + 5 < width)
                            {
                                value = (byte)((packed >> 2 & 1) * 255);
                                unpacked[y * width + x + 5] = value;
                            }
                            if (x + 6 < width)
                            {
                                value = (byte)((packed >> 1 & 1) * 255);
                                unpacked[y * width + x + 6] = value;
                            }
                            if (x + 7 < width)
                            {
                                value = (byte)((packed & 1) * 255);
                                unpacked[y * width + x + 7] = value;
                            }
                        }
                    }
                    break;
                case 4:
                    rowBytes = ((stride != -1) ? stride : (width + 1) / 2);
                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < width; x += 2)
                        {
                            int offset = y * rowBytes + x / 2;
                            if (offset < samples.Length)
                            {
                                byte packed = samples[offset];
                                // Multiplying by 17 maps 0..15 evenly onto 0..255: 15 gives 255, 8
                                // gives 136.
                                byte value = (byte)((packed >> 4 & 15) * 17);
                                unpacked[y * width + x] = value;
                                if (x + 1 < width)
                                {
                                    value = (byte)((packed & 15) * 17);
                                    unpacked[y * width + x + 1] = value;
                                }
                            }
                        }
                    }
                    break;
            }
            return unpacked;
        }

        /// <summary>
        /// Maps a byte through a two-value decode range: the byte is scaled to 0..1, placed between
        /// range[0] and range[1], and rounded back to 0..255. With [0 1] the byte is returned
        /// unchanged; with [1 0], 128 becomes (1 - 0.502) * 255 + 0.5, which is 127.5 and truncates
        /// to 127.
        /// </summary>
        private static byte ApplyDecodeRange(byte value, double[] range)
        {
            value = (byte)((range[0] + value / 255.0 * (range[1] - range[0])) * 255.0 + 0.5);
            return value;
        }

        /// <summary>
        /// Keeps the image object; nothing is decoded until LoadImage is called.
        /// </summary>
        public PdfImageReader(PDFCosObject imageObject)
        {
            this.imageObject = imageObject;
            disposed = false;
        }

        /// <summary>
        /// Closes the MemoryStream kept by the CCITT or GDI+ JPEG route, and only once, guarded by
        /// the disposed flag. As an explicit interface member it can be called only through an
        /// IDisposable reference, such as a using statement.
        /// </summary>
        [Obfuscation(Exclude = true)]
        void IDisposable.Dispose()
        {
            if (!disposed)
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
        /// Decodes the image and returns a Bitmap, or null when no route produces one. isImageMask
        /// reports the /ImageMask flag; transparentMask makes an image mask's palette transparent;
        /// reserved is set to -1. The filter loop undoes the general-purpose filters and stops at
        /// an image codec; later blocks run only while bitmap is still null, so the first route
        /// that builds a bitmap decides the result.
        /// </summary>
        public Bitmap LoadImage(out bool isImageMask, bool transparentMask, out int reserved)
        {
            reserved = -1;
            isImageMask = imageObject.Dictionary.GetBool("/ImageMask", false);
            // Image masks default to 1 bit per component and are treated as gray, because a
            // stencil has no color space of its own.
            int bitsPerComponent = imageObject.Dictionary.GetInt("/BitsPerComponent", isImageMask ? 1 : 8);
            PdfAppearance.ColorSpace colorSpace = isImageMask ? new DeviceColorSpace("/DeviceGray") : PdfAppearance.ColorSpace.FromPdfObject("", imageObject["/ColorSpace"]);
            string filter = imageObject.Dictionary.GetText("/Filter", "");
            // The /Filter text is tokenized again, so both one name and an array of names end up
            // as a list of byte-array names processed in order.
            byte[] filterBytes = Encoding.ASCII.GetBytes(filter);
            PdfObjectKind tokenType = PdfLexer.GetTokenType(filterBytes);
            List<object> filters = null;
            if (tokenType == PdfObjectKind.Array)
            {
                filters = PdfLexer.ParseArrayElements(filterBytes);
            }
            else
            {
                filters = new List<object>();
                filters.Add(Encoding.ASCII.GetBytes(filter));
            }
            Bitmap bitmap = null;
            int width = imageObject.Dictionary.GetInt("/Width", 0);
            int height = imageObject.Dictionary.GetInt("/Height", 0);
            // Without /Decode, a default of [0 1] per component is built from the color space
            // family; only its first two values matter here, to decide invert.
            PDFArray decode = imageObject["/Decode"] as PDFArray;
            if (decode == null)
            {
                if (colorSpace != null)
                {
                    string type = colorSpace.Type.Trim();
                    if (type == "/DeviceRGB" || type == "/CalRGB" || type == "/ICCBased" || type == "/Lab")
                    {
                        decode = new PDFArray(new double[]
                        {
                            0.0,
                            1.0,
                            0.0,
                            1.0,
                            0.0,
                            1.0
                        });
                    }
                    if (type == "/DeviceCMYK")
                    {
                        decode = new PDFArray(new double[]
                        {
                            0.0,
                            1.0,
                            0.0,
                            1.0,
                            0.0,
                            1.0,
                            0.0,
                            1.0
                        });
                    }
                    if (type == "/DeviceGray" || colorSpace.Type == "/CalGray")
                    {
                        decode = new PDFArray(new double[]
                        {
                            0.0,
                            1.0
                        });
                    }
                    if (type == "/Separation" || type == "/Indexed" || type == "/DeviceN")
                    {
                        decode = new PDFArray(new double[]
                        {
                            0.0,
                            1.0
                        });
                    }
                }
                else
                {
                    decode = new PDFArray(new double[]
                    {
                        0.0,
                        1.0
                    });
                }
            }
            double[] decodeValues = decode.ToDoubleArray();
            // A decode pair that runs downward, such as [1 0], means the samples are inverted.
            bool invert = decodeValues[0] > decodeValues[1];
            ColorCore.ColorSpace maskMin = null;
            ColorCore.ColorSpace maskMax = null;
            // A /Mask array is a color-key range; its pairs are divided by 2^bpc - 1 to get
            // normalized bounds. With 8 bits and gray range [0 10], the bounds are 0 and 10/255.
            // Indexed ranges stay as raw palette indices.
            PDFArray maskRange = imageObject["/Mask"] as PDFArray;
            if (maskRange != null)
            {
                double maxValue = (double)((1 << bitsPerComponent) - 1);
                double[] range = maskRange.ToDoubleArray();
                if (colorSpace.Type == "/DeviceGray" && range.Length == 2)
                {
                    maskMin = new GrayColor(range[0] / maxValue);
                    maskMax = new GrayColor(range[1] / maxValue);
                }
                if (colorSpace.Type == "/DeviceRGB" && range.Length == 6)
                {
                    maskMin = new RgbColor(range[0] / maxValue, range[2] / maxValue, range[4] / maxValue);
                    maskMax = new RgbColor(range[1] / maxValue, range[3] / maxValue, range[5] / maxValue);
                }
                if (colorSpace.Type == "/DeviceCMYK" && range.Length == 8)
                {
                    maskMin = new CmykColor(range[0] / maxValue, range[2] / maxValue, range[4] / maxValue, range[6] / maxValue);
                    maskMax = new CmykColor(range[1] / maxValue, range[3] / maxValue, range[5] / maxValue, range[7] / maxValue);
                }
                if (colorSpace.Type == "/Indexed" && range.Length == 2)
                {
                    maskMin = new IndexedColor((int)range[0], colorSpace as IndexedColorSpace);
                    maskMax = new IndexedColor((int)range[1], colorSpace as IndexedColorSpace);
                }
            }
            // /SMask is always a stream, while /Mask is either an array (color key, handled above)
            // or a stream (stencil); these casts pick up whichever form is present.
            PDFCosObject softMask = imageObject["/SMask"] as PDFCosObject;
            PDFCosObject stencilMask = imageObject["/Mask"] as PDFCosObject;
            // /DecodeParms is normalized to an array so that element i belongs to filter i; a
            // single dictionary or a referenced object becomes a one-element array.
            PDFArray decodeParms = imageObject["/DecodeParms"] as PDFArray;
            if (decodeParms == null)
            {
                PDFDictionary parms = imageObject["/DecodeParms"] as PDFDictionary;
                if (parms == null)
                {
                    PDFCosObject parmsObject = imageObject["/DecodeParms"] as PDFCosObject;
                    if (parmsObject != null)
                    {
                        parms = parmsObject;
                    }
                }
                if (parms != null)
                {
                    decodeParms = new PDFArray();
                    decodeParms.Add(parms);
                }
            }
            byte[] data = imageObject.Stream;
            // The index lives outside the loop so that, after a break on a codec filter, it still
            // names that filter's slot in decodeParms for the CCITT block.
            int i = 0;
            for (; i < filters.Count; i++)
            {
                filter = Encoding.ASCII.GetString((byte[])filters[i]);
                if (filter == "/JBIG2Decode")
                {
                    byte[] globals = null;
                    // JBIG2 may depend on a shared globals stream named in its decode parameters;
                    // it is used only when present and not empty.
                    if (decodeParms != null && decodeParms.Length > i)
                    {
                        PDFDictionary jbig2Parms = decodeParms[i] as PDFDictionary;
                        if (jbig2Parms == null)
                        {
                            PDFCosObject jbig2ParmsObject = decodeParms[i] as PDFCosObject;
                            if (jbig2ParmsObject != null)
                            {
                                jbig2Parms = jbig2ParmsObject.Dictionary;
                            }
                        }
                        if (jbig2Parms != null)
                        {
                            PDFCosObject globalsObject = jbig2Parms["/JBIG2Globals"] as PDFCosObject;
                            if (globalsObject != null && globalsObject.Stream != null && globalsObject.Stream.Length != 0)
                            {
                                globals = globalsObject.DecodedStream;
                            }
                        }
                    }
                    Jbig2Decoder jbig2Decoder = new Jbig2Decoder(globals);
                    MemoryStream decodedStream = jbig2Decoder.DecodeStream(new MemoryStream(data));
                    decodedStream.Position = 0L;
                    // The decoded JBIG2 data is turned into a bitmap of the image's /Width and
                    // /Height.
                    bitmap = jbig2Decoder.CreateBitmap(decodedStream, width, height);
                    ColorPalette palette = bitmap.Palette;
                    // For an image mask, palette entry 0 becomes white, and with transparentMask
                    // entry 1 keeps its color but gets alpha 0.
                    if (isImageMask)
                    {
                        palette.Entries[0] = Color.White;
                        if (isImageMask && transparentMask)
                        {
                            palette.Entries[1] = Color.FromArgb(0, palette.Entries[1]);
                        }
                    }
                    else
                    {
                        // For a color space other than gray, the two palette entries become the
                        // colors for component value 0 and 1 in that space.
                        if (colorSpace.Type != "/DeviceGray")
                        {
                            double[] components = new double[1];
                            palette.Entries[0] = colorSpace.GetColorFromComponents(components).FullColor();
                            components[0] = 1.0;
                            palette.Entries[1] = colorSpace.GetColorFromComponents(components).FullColor();
                        }
                    }
                    if (bitmap != null)
                    {
                        if (maskMin != null && maskMax != null)
                        {
                            bitmap = ApplyColorKeyMaskToBitmap(bitmap, colorSpace, maskMin, maskMax);
                        }
                        if (softMask != null)
                        {
                            bitmap = ApplySoftMaskToBitmap(bitmap, softMask);
                        }
                        else
                        {
                            if (stencilMask != null)
                            {
                                bitmap = ApplyStencilMaskToBitmap(bitmap, stencilMask);
                            }
                        }
                        // Color-key, soft and stencil masks run before the color space is applied;
                        // a soft mask takes precedence, and a stencil is used only when there is
                        // no /SMask.
                        ApplyColorSpace(bitmap, colorSpace, invert, false);
                    }
                    // The palette captured before masking is assigned back afterwards, and invert
                    // is cleared, because the color space step has already taken the decode
                    // direction into account.
                    bitmap.Palette = palette;
                    invert = false;
                }
                else
                {
                    if (filter == "/JPXDecode")
                    {
                        JpxDecoder jpxDecoder = new JpxDecoder();
                        // The JPX decoder receives the color space and the invert flag itself, so
                        // invert is cleared after it returns. On failure data is set to null so
                        // that no later fallback tries the encoded bytes, and the method returns
                        // null.
                        bitmap = jpxDecoder.DecodeBitmap(data, colorSpace, invert);
                        invert = false;
                        if (bitmap != null)
                        {
                            if (maskMin != null && maskMax != null)
                            {
                                bitmap = ApplyColorKeyMaskToBitmap(bitmap, colorSpace, maskMin, maskMax);
                            }
                            if (softMask != null)
                            {
                                bitmap = ApplySoftMaskToBitmap(bitmap, softMask);
                            }
                            else
                            {
                                if (stencilMask != null)
                                {
                                    bitmap = ApplyStencilMaskToBitmap(bitmap, stencilMask);
                                }
                            }
                        }
                        else
                        {
                            data = null;
                        }
                        break;
                    }
                    else
                    {
                        // DCT and CCITT data stay encoded: the loop stops here, and filter keeps
                        // the codec name that selects a dedicated block below.
                        if (filter == "/DCTDecode" || filter == "/DCT")
                        {
                            break;
                        }
                        if (filter == "/CCITTFaxDecode" || filter == "/CCF")
                        {
                            break;
                        }
                        // Text and run-length filters replace data with their decoded bytes, and
                        // the loop goes on to the next filter in the list.
                        if (filter == "/RunLengthDecode" || filter == "/RL")
                        {
                            data = FilterHelpers.DecodeRunLength(data);
                        }
                        if (filter == "/ASCIIHexDecode" || filter == "/AHx")
                        {
                            data = FilterHelpers.DecodeAsciiHex(data);
                        }
                        if (filter == "/ASCII85Decode" || filter == "/A85")
                        {
                            data = FilterHelpers.DecodeAscii85(data);
                        }
                        if (filter == "/FlateDecode" || filter == "/Fl")
                        {
                            data = FilterHelpers.FlateDecompress(data);
                            // A predictor from this filter's decode parameters is undone after
                            // inflating; a null entry means the filter has no parameters.
                            if (decodeParms != null && decodeParms.Length > i && !(decodeParms[i] is PDFNull))
                            {
                                PDFDictionary flateParms = decodeParms[i] as PDFDictionary;
                                if (flateParms == null && decodeParms[i] is PDFCosObject)
                                {
                                    flateParms = (decodeParms[i] as PDFCosObject).Dictionary;
                                }
                                if (flateParms != null)
                                {
                                    int predictor = flateParms.GetInt("/Predictor", 1);
                                    int columns = flateParms.GetInt("/Columns", width);
                                    int colors = flateParms.GetInt("/Colors", 1);
                                    int predictorBits = flateParms.GetInt("/BitsPerComponent", 8);
                                    // GetInt falls back to 8, so the image's own bits per
                                    // component is used only when the dictionary literally holds
                                    // -1.
                                    if (predictorBits == -1)
                                    {
                                        predictorBits = bitsPerComponent;
                                    }
                                    // Row length uses the image's bits per component with the
                                    // predictor's Colors and Columns: 8 bits, 3 colors and 100
                                    // columns give 300 bytes.
                                    int rowLength = (bitsPerComponent * colors * columns + 7) / 8;
                                    data = FilterHelpers.ApplyPredictor(data, predictor, predictorBits, height, columns, colors, rowLength);
                                }
                            }
                        }
                        if (filter == "/LZWDecode" || filter == "/LZW")
                        {
                            PDFDictionary lzwParms = null;
                            if (decodeParms != null && decodeParms.Length > i && !(decodeParms[i] is PDFNull))
                            {
                                lzwParms = (decodeParms[i] as PDFDictionary);
                                if (lzwParms == null)
                                {
                                    lzwParms = (decodeParms[i] as PDFCosObject).Dictionary;
                                }
                            }
                            // The LZW parameters are passed to the decompressor as well as used
                            // for the predictor afterwards.
                            data = FilterHelpers.LzwDecompress(data, lzwParms);
                            if (lzwParms != null)
                            {
                                int predictor = lzwParms.GetInt("/Predictor", 1);
                                int columns = lzwParms.GetInt("/Columns", width);
                                int colors = lzwParms.GetInt("/Colors", 1);
                                int predictorBits = lzwParms.GetInt("/BitsPerComponent", 8);
                                int rowLength = (bitsPerComponent * colors * columns + 7) / 8;
                                data = FilterHelpers.ApplyPredictor(data, predictor, predictorBits, height, columns, colors, rowLength);
                            }
                        }
                    }
                }
            }
            // CCITT fax data is decoded by a TIFF decoder configured from this filter's decode
            // parameters. The resulting bitmap reads from imageStream, which is kept as a field
            // until Dispose.
            if (filter == "/CCITTFaxDecode" || filter == "/CCF")
            {
                TiffImage tiffImage = new TiffImage();
                tiffImage.ImageWidth = width;
                tiffImage.ImageHeight = height;
                if (decodeParms != null && decodeParms.Length > i && !(decodeParms[i] is PDFNull))
                {
                    PDFDictionary faxParms = decodeParms[i] as PDFDictionary;
                    if (faxParms == null)
                    {
                        faxParms = (decodeParms[i] as PDFCosObject).Dictionary;
                    }
                    // /BlackIs1 sets the initial polarity, and a /Decode array starting with 1
                    // flips it.
                    tiffImage.IsReversed = faxParms.GetBool("/BlackIs1", false);
                    if ((decode[0] as PDFNumber).Value == 1.0)
                    {
                        tiffImage.IsReversed = !tiffImage.IsReversed;
                    }
                    tiffImage.EncodedByteAlign = faxParms.GetBool("/EncodedByteAlign", false);
                    tiffImage.EndOfLine = faxParms.GetBool("/EndOfLine", false);
                    tiffImage.EndOfBlock = faxParms.GetBool("/EndOfBlock", true);
                    // The sign of /K selects the coding mode: negative, zero and positive each set
                    // one of three Compression values.
                    int k = faxParms.GetInt("/K", 0);
                    if (k < 0)
                    {
                        tiffImage.Compression = ErrorCode.Error;
                    }
                    else if (k == 0)
                    {
                        tiffImage.Compression = ErrorCode.Ok;
                    }
                    if (k > 0)
                    {
                        tiffImage.Compression = ErrorCode.StreamEnd;
                    }
                    // /Columns, when given and different from /Width, overrides the decoded width.
                    int columns = faxParms.GetInt("/Columns", -1);
                    if (columns != width && columns != -1)
                    {
                        tiffImage.ImageWidth = columns;
                    }
                }
                tiffImage.ImageData = data;
                imageStream = new MemoryStream();
                bitmap = tiffImage.DecodeToBitmap(imageStream);
                ColorPalette palette = bitmap.Palette;
                if (imageObject["/ColorSpace"] != null)
                {
                    IndexedColorSpace indexedColorSpace = PdfAppearance.ColorSpace.FromPdfObject("", imageObject["/ColorSpace"]) as IndexedColorSpace;
                    if (indexedColorSpace != null)
                    {
                        // With an indexed color space the palette entries are replaced by the
                        // indexed colors, so GetColors must return at least as many colors as the
                        // palette has entries.
                        Color[] colors = indexedColorSpace.GetColors();
                        for (int n = 0; n < palette.Entries.Length; n++)
                        {
                            palette.Entries[n] = colors[n];
                        }
                    }
                }
                if (isImageMask)
                {
                    palette.Entries[0] = Color.White;
                    // With transparentMask both entries end with alpha 0: entry 0 as transparent
                    // black, and entry 1 keeping its color.
                    if (isImageMask && transparentMask)
                    {
                        palette.Entries[0] = Color.FromArgb(0, 0, 0, 0);
                        palette.Entries[1] = Color.FromArgb(0, palette.Entries[1]);
                    }
                }
                bitmap.Palette = palette;
                invert = false;
                if (stencilMask != null)
                {
                    bitmap = ApplyStencilMaskToBitmap(bitmap, stencilMask);
                    // The stencil is cleared once applied, so no later step uses it again.
                    stencilMask = null;
                }
            }
            if (filter == "/DCTDecode" || filter == "/DCT")
            {
                // CMYK-style JPEGs (four components, DeviceN over CMYK or a four-component ICC
                // space) and Separation images go through the sample-level JPEG decoder, and all
                // others through GDI+.
                bool useDctDecoder = false;
                DeviceColorSpace deviceColorSpace = colorSpace as DeviceColorSpace;
                if (deviceColorSpace != null && deviceColorSpace.Type == "/DeviceCMYK")
                {
                    useDctDecoder = true;
                }
                IccBasedColorSpace iccColorSpace = colorSpace as IccBasedColorSpace;
                if (iccColorSpace != null && iccColorSpace.ColorComponentCount == 4)
                {
                    useDctDecoder = true;
                }
                DeviceNColorSpace deviceNColorSpace = colorSpace as DeviceNColorSpace;
                if (deviceNColorSpace != null)
                {
                    if (deviceNColorSpace.DeviceColorSpace == "/DeviceCMYK")
                    {
                        useDctDecoder = true;
                    }
                    if (deviceNColorSpace.DeviceColorSpace == "/ICCBased")
                    {
                        iccColorSpace = deviceNColorSpace.AlternateColorSpace as IccBasedColorSpace;
                        if (iccColorSpace.ColorComponentCount == 4)
                        {
                            useDctDecoder = true;
                        }
                    }
                }
                if (colorSpace is SeparationColorSpace)
                {
                    useDctDecoder = true;
                }
                if (!useDctDecoder && data != null)
                {
                    // Bytes before the first 0xFF are skipped, because a JPEG stream starts with a
                    // marker beginning with that byte.
                    int start = 0;
                    while (start < data.Length)
                    {
                        if (data[start] == 255)
                        {
                            break;
                        }
                        start++;
                    }
                    // GDI+ needs the stream to stay open while the image lives, so it is kept in
                    // imageStream and closed only by Dispose.
                    imageStream = new MemoryStream(data, start, data.Length - start);
                    bitmap = (Bitmap)Image.FromStream(imageStream, true);
                    // A JPEG taller than the dictionary's /Height is cut down to that height; a
                    // shorter one is padded with zero rows.
                    if (bitmap.Height != height)
                    {
                        bitmap = CropToHeight(bitmap, height);
                    }
                    if (maskMin != null && maskMax != null)
                    {
                        bitmap = ApplyColorKeyMaskToBitmap(bitmap, colorSpace, maskMin, maskMax);
                    }
                    if (softMask != null)
                    {
                        bitmap = ApplySoftMaskToBitmap(bitmap, softMask);
                    }
                    else
                    {
                        if (stencilMask != null)
                        {
                            bitmap = ApplyStencilMaskToBitmap(bitmap, stencilMask);
                        }
                    }
                    ApplyColorSpace(bitmap, colorSpace, invert, false);
                }
                // The sample decoder leaves bitmap null and refills data with decoded samples,
                // which then pass through ConvertToBgra below; invert is applied here and then
                // cleared.
                if (useDctDecoder)
                {
                    JpegDecoding.JpegDecoder dctDecoder = new JpegDecoding.JpegDecoder(data, -1);
                    dctDecoder.Decode();
                    if (dctDecoder.GetComponentCount() == 4)
                    {
                        // Four-component output keeps four bytes per pixel in decoder order;
                        // three-component output also takes four bytes, with a fourth byte of 0,
                        // or 255 when inverted.
                        data = new byte[dctDecoder.GetWidth() * 4 * dctDecoder.GetHeight()];
                        for (int p = 0; p < dctDecoder.GetWidth() * dctDecoder.GetHeight(); p++)
                        {
                            double c1 = dctDecoder.ReadOutputSample();
                            double c2 = dctDecoder.ReadOutputSample();
                            double c3 = dctDecoder.ReadOutputSample();
                            double c4 = dctDecoder.ReadOutputSample();
                            data[4 * p] = (invert ? ((byte)(255.0 - c1)) : ((byte)c1));
                            data[4 * p + 1] = (invert ? ((byte)(255.0 - c2)) : ((byte)c2));
                            data[4 * p + 2] = (invert ? ((byte)(255.0 - c3)) : ((byte)c3));
                            data[4 * p + 3] = (invert ? ((byte)(255.0 - c4)) : ((byte)c4));
                        }
                    }
                    if (dctDecoder.GetComponentCount() == 3)
                    {
                        data = new byte[dctDecoder.GetWidth() * 4 * dctDecoder.GetHeight()];
                        for (int p = 0; p < dctDecoder.GetWidth() * dctDecoder.GetHeight(); p++)
                        {
                            double c1 = dctDecoder.ReadOutputSample();
                            double c2 = dctDecoder.ReadOutputSample();
                            double c3 = dctDecoder.ReadOutputSample();
                            double c4 = 0.0;
                            data[4 * p] = (invert ? ((byte)(255.0 - c1)) : ((byte)c1));
                            data[4 * p + 1] = (invert ? ((byte)(255.0 - c2)) : ((byte)c2));
                            data[4 * p + 2] = (invert ? ((byte)(255.0 - c3)) : ((byte)c3));
                            data[4 * p + 3] = (invert ? ((byte)(255.0 - c4)) : ((byte)c4));
                        }
                    }
                    if (dctDecoder.GetComponentCount() == 1)
                    {
                        // Single-component output is one byte per pixel, the layout ConvertGray
                        // expects at 8 bits.
                        data = new byte[dctDecoder.GetWidth() * dctDecoder.GetHeight()];
                        for (int p = 0; p < dctDecoder.GetWidth() * dctDecoder.GetHeight(); p++)
                        {
                            double c1 = dctDecoder.ReadOutputSample();
                            data[p] = (invert ? ((byte)(255.0 - c1)) : ((byte)c1));
                        }
                    }
                    invert = false;
                }
            }
            // 1-bit gray, RGB or indexed images without a soft mask become a 1bpp indexed bitmap
            // whose palette carries the colors, instead of being expanded to 32 bits.
            if (bitmap == null && data != null && bitsPerComponent == 1)
            {
                if ((colorSpace.Type == "/DeviceGray" || colorSpace.Type == "/DeviceRGB" || colorSpace.Type == "/Indexed") && softMask == null)
                {
                    int rowBytes = (width + 7) / 8;
                    // GDI+ pads 1bpp rows to a multiple of 4 bytes, so each packed row is copied
                    // into a padded row: width 10 gives 2 bytes per row, padded to 4.
                    int paddedRowBytes = (rowBytes + 3) / 4 * 4;
                    if (paddedRowBytes != rowBytes / 4)
                    {
                        byte[] padded = new byte[paddedRowBytes * height];
                        int remaining = data.Length;
                        for (int row = 0; row < height; row++)
                        {
                            try
                            {
                                // Rows are copied while data remains; a row the source cannot fill
                                // completely makes Array.Copy throw, and the catch ends the loop
                                // by setting row to height.
                                int count = Math.Min(remaining, rowBytes);
                                if (count == 0)
                                {
                                    break;
                                }
                                remaining -= count;
                                Array.Copy(data, row * rowBytes, padded, row * paddedRowBytes, count);
                            }
                            catch
                            {
                                row = height;
                            }
                        }
                        data = padded;
                    }
                    bitmap = new Bitmap(width, height, PixelFormat.Format1bppIndexed);
                    BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
                    // No more than stride * height bytes are written into the locked bitmap, even
                    // when data is longer.
                    Marshal.Copy(data, 0, bitmapData.Scan0, Math.Min(data.Length, Math.Abs(bitmapData.Stride) * height));
                    bitmap.UnlockBits(bitmapData);
                    ColorPalette palette = bitmap.Palette;
                    if (!(colorSpace.Type == "/DeviceGray") && !(colorSpace.Type == "/DeviceRGB"))
                    {
                        if (colorSpace.Type == "/Indexed")
                        {
                            Color[] colors = (colorSpace as IndexedColorSpace).GetColors();
                            // Palette indices inside a color-key range keep their color but get
                            // alpha 0.
                            if (maskRange != null)
                            {
                                double[] range = maskRange.ToDoubleArray();
                                for (int n = (int)range[0]; n <= (int)range[1]; n++)
                                {
                                    if (n >= 0 && n < colors.Length)
                                    {
                                        colors[n] = Color.FromArgb(0, colors[n]);
                                    }
                                }
                            }
                            // An inverted decode swaps the two palette entries instead of changing
                            // the bits.
                            if (!invert)
                            {
                                palette.Entries[0] = colors[0];
                                if (colors.Length > 1)
                                {
                                    palette.Entries[1] = colors[1];
                                }
                            }
                            else
                            {
                                if (colors.Length > 1)
                                {
                                    palette.Entries[0] = colors[1];
                                }
                                palette.Entries[1] = colors[0];
                            }
                        }
                    }
                    else
                    {
                        // Gray and RGB 1-bit images use black for 0 and white for 1, or the
                        // reverse when inverted.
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
                    }
                    bitmap.Palette = palette;
                    data = null;
                    if (stencilMask != null)
                    {
                        bitmap = ApplyStencilMaskToBitmap(bitmap, stencilMask);
                    }
                }
            }
            if (bitmap == null && data != null)
            {
                // Inversion is applied to the raw bytes here for 1 and 8 bits, bitwise NOT or 255
                // minus (0x20 becomes 0xDF), and then cleared so ConvertToBgra does not flip them
                // a second time; at other depths invert is passed on to the converter.
                if (invert)
                {
                    if (bitsPerComponent == 1)
                    {
                        for (int n = 0; n < data.Length; n++)
                        {
                            data[n] = (byte)(~data[n]);
                        }
                    }
                    if (bitsPerComponent == 8)
                    {
                        for (int n = 0; n < data.Length; n++)
                        {
                            data[n] = (byte)(255 - data[n]);
                        }
                    }
                    invert = false;
                }
                byte[] pixels = ConvertToBgra(data, width, height, bitsPerComponent, invert);
                data = null;
                // Indexed images get their /Mask index range inside ConvertIndexed, so the
                // color-key step by color is skipped for them.
                if (colorSpace != null && colorSpace.Type == "/Indexed")
                {
                    maskMin = null;
                }
                if (maskMin != null && maskMax != null)
                {
                    ApplyColorKeyMask(pixels, colorSpace, maskMin, maskMax);
                }
                if (softMask != null)
                {
                    ApplySoftMask(ref pixels, ref width, ref height, softMask);
                }
                else
                {
                    if (stencilMask != null)
                    {
                        ApplyStencilMask(ref pixels, ref width, ref height, stencilMask);
                    }
                }
                // The BGRA bytes are copied into a new Format32bppArgb bitmap, whose rows are
                // exactly width * 4 bytes, so the buffer layout lines up with the bitmap.
                if (pixels != null && width > 0 & height > 0)
                {
                    bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                    Rectangle rectangle = new Rectangle(0, 0, width, height);
                    BitmapData bitmapData = bitmap.LockBits(rectangle, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                    Marshal.Copy(pixels, 0, bitmapData.Scan0, Math.Min(pixels.Length, Math.Abs(bitmapData.Stride) * height));
                    bitmap.UnlockBits(bitmapData);
                    pixels = null;
                }
            }
            return bitmap;
        }

        /// <summary>
        /// Redraws the source into a 32-bit ARGB bitmap, applies the soft mask to its bytes and
        /// returns the result, which is a new bitmap when the mask size differs. The source is
        /// disposed, so the caller must use only the returned bitmap.
        /// </summary>
        private Bitmap ApplySoftMaskToBitmap(Bitmap source, PDFCosObject softMask)
        {
            Bitmap bitmap = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap);

            graphics.DrawImage(source, 0, 0, source.Width, source.Height);
            graphics.Dispose();
            source.Dispose();
            Rectangle rectangle = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData bitmapData = bitmap.LockBits(rectangle, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            byte[] pixels = new byte[bitmapData.Stride * bitmap.Height];
            Marshal.Copy(bitmapData.Scan0, pixels, 0, pixels.Length);
            int width = bitmap.Width;
            int height = bitmap.Height;
            ApplySoftMask(ref pixels, ref width, ref height, softMask);
            // When ApplySoftMask has resampled to the mask size, the locked bitmap no longer fits
            // the pixels, so it is unlocked, disposed and replaced by one of the new size before
            // the copy back.
            if ((height != bitmap.Height || width != bitmap.Width))
            {
                bitmap.UnlockBits(bitmapData);
                bitmap.Dispose();
                bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                rectangle = new Rectangle(0, 0, width, height);
                bitmapData = bitmap.LockBits(rectangle, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            }
            Marshal.Copy(pixels, 0, bitmapData.Scan0, pixels.Length);
            bitmap.UnlockBits(bitmapData);
            return bitmap;
        }

        /// <summary>
        /// Like the soft mask wrapper, but applies a stencil mask; the source is disposed and the
        /// returned bitmap replaces it.
        /// </summary>
        private Bitmap ApplyStencilMaskToBitmap(Bitmap source, PDFCosObject stencilMask)
        {
            Bitmap bitmap = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
            // The copy gets the source's resolution, because DrawImage at a point scales by
            // resolution, and equal resolutions keep the drawing pixel for pixel.
            bitmap.SetResolution(source.HorizontalResolution, source.VerticalResolution);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap);
            graphics.DrawImage(source, 0, 0);
            graphics.Dispose();
            source.Dispose();
            Rectangle rectangle = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData bitmapData = bitmap.LockBits(rectangle, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            byte[] pixels = new byte[bitmapData.Stride * bitmap.Height];
            Marshal.Copy(bitmapData.Scan0, pixels, 0, pixels.Length);
            int width = bitmap.Width;
            int height = bitmap.Height;
            ApplyStencilMask(ref pixels, ref width, ref height, stencilMask);
            if ((height != bitmap.Height || width != bitmap.Width))
            {
                bitmap.UnlockBits(bitmapData);
                bitmap.Dispose();
                bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                rectangle = new Rectangle(0, 0, width, height);
                bitmapData = bitmap.LockBits(rectangle, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            }
            Marshal.Copy(pixels, 0, bitmapData.Scan0, pixels.Length);
            bitmap.UnlockBits(bitmapData);
            return bitmap;
        }

        /// <summary>
        /// Redraws the source as 32-bit ARGB, gives alpha 0 to pixels inside the color-key range
        /// and returns the new bitmap; the source is disposed.
        /// </summary>
        private Bitmap ApplyColorKeyMaskToBitmap(Bitmap source, PdfAppearance.ColorSpace colorSpace, ColorCore.ColorSpace minColor, ColorCore.ColorSpace maxColor)
        {
            Bitmap bitmap = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
            // The source is given the new bitmap's resolution before drawing, so the draw does not
            // rescale it.
            source.SetResolution(bitmap.HorizontalResolution, bitmap.VerticalResolution);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap);
            graphics.DrawImage(source, 0, 0, source.Width, source.Height);
            graphics.Dispose();
            source.Dispose();
            Rectangle rectangle = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData bitmapData = bitmap.LockBits(rectangle, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            byte[] pixels = new byte[bitmapData.Stride * bitmap.Height];
            Marshal.Copy(bitmapData.Scan0, pixels, 0, pixels.Length);
            ApplyColorKeyMask(pixels, colorSpace, minColor, maxColor);
            Marshal.Copy(pixels, 0, bitmapData.Scan0, pixels.Length);
            bitmap.UnlockBits(bitmapData);
            return bitmap;
        }

        /// <summary>
        /// Adjusts a decoded bitmap for its PDF color space, through its palette when it is 8bpp
        /// indexed or through its pixel bytes. Separation, DeviceN, Lab and Indexed spaces have
        /// their own helpers; 8bpp gray gets a grayscale ramp; any other case only inverts 32bpp or
        /// 8bpp bytes when invert is set. The bytes are written back even when unchanged.
        /// </summary>
        private void ApplyColorSpace(Bitmap bitmap, PdfAppearance.ColorSpace colorSpace, bool invert, bool reserved)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;
            Rectangle rectangle = new Rectangle(0, 0, width, height);
            BitmapData bitmapData = bitmap.LockBits(rectangle, ImageLockMode.WriteOnly, bitmap.PixelFormat);
            byte[] pixels = new byte[bitmapData.Stride * height];
            Marshal.Copy(bitmapData.Scan0, pixels, 0, pixels.Length);
            SeparationColorSpace separation = colorSpace as SeparationColorSpace;
            if (separation != null)
            {
                ApplySeparation(pixels, bitmap.PixelFormat, width, height, bitmapData.Stride, bitmap, separation, invert);
            }
            else
            {
                DeviceNColorSpace deviceN = colorSpace as DeviceNColorSpace;
                if (deviceN != null)
                {
                    ApplyDeviceN(pixels, bitmap.PixelFormat, width, height, bitmapData.Stride, bitmap, deviceN, invert);
                }
                else
                {
                    LabColorSpace lab = colorSpace as LabColorSpace;
                    if (lab != null)
                    {
                        ApplyLab(pixels, bitmap.PixelFormat, width, height, bitmapData.Stride, bitmap, lab);
                    }
                    else
                    {
                        IndexedColorSpace indexed = colorSpace as IndexedColorSpace;
                        if (indexed != null)
                        {
                            ApplyIndexed(pixels, bitmap.PixelFormat, width, height, bitmapData.Stride, bitmap, indexed, invert);
                        }
                        else
                        {
                            DeviceColorSpace device = colorSpace as DeviceColorSpace;
                            if (device != null && device.Type == "/DeviceGray" && bitmap.PixelFormat == PixelFormat.Format8bppIndexed)
                            {
                                ColorPalette palette = bitmap.Palette;
                                for (int i = 0; i < palette.Entries.Length; i++)
                                {
                                    // Palette entry i becomes gray level i, so pixel byte 0 is
                                    // black and 255 is white.
                                    palette.Entries[i] = Color.FromArgb(i, i, i);
                                }
                                bitmap.Palette = palette;
                            }
                            else
                            {
                                if (invert)
                                {
                                    PixelFormat pixelFormat = bitmap.PixelFormat;
                                    if (pixelFormat == PixelFormat.Format32bppArgb)
                                    {
                                        for (int j = 0; j < pixels.Length; j += 4)
                                        {
                                            pixels[j] = (byte)(255 - pixels[j]);
                                            pixels[j + 1] = (byte)(255 - pixels[j + 1]);
                                            pixels[j + 2] = (byte)(255 - pixels[j + 2]);
                                        }
                                    }
                                    else if (pixelFormat == PixelFormat.Format8bppIndexed)
                                    {
                                        for (int k = 0; k < pixels.Length; k++)
                                        {
                                            pixels[k] = (byte)(255 - pixels[k]);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            Marshal.Copy(pixels, 0, bitmapData.Scan0, pixels.Length);
            bitmap.UnlockBits(bitmapData);
        }

        /// <summary>
        /// Maps a bitmap's gray levels through a separation space. For 8bpp indexed bitmaps each
        /// palette entry's tint is the average of its R, G and B divided by 255, so white gives 1.0
        /// and black 0.0, flipped when invert is set. For 24bpp RGB every pixel is mapped in place
        /// without inversion; other formats are left as they are.
        /// </summary>
        private void ApplySeparation(byte[] pixels, PixelFormat pixelFormat, int width, int height, int stride, Bitmap bitmap, SeparationColorSpace separation, bool invert)
        {
            if (pixelFormat == PixelFormat.Format8bppIndexed)
            {
                ColorPalette palette = bitmap.Palette;
                Color[] colors = new Color[palette.Entries.Length];
                for (int i = 0; i < colors.Length; i++)
                {
                    Color color = palette.Entries[i];
                    double[] tint = new double[1];
                    tint[0] = (double)((float)(color.R + color.G + color.B) / 765f);
                    if (invert)
                    {
                        tint[0] = 1.0 - tint[0];
                    }
                    color = separation.GetColorFromComponents(tint).FullColor();
                    colors[i] = color;
                }
                for (int j = 0; j < colors.Length; j++)
                {
                    palette.Entries[j] = colors[j];
                }
                bitmap.Palette = palette;
            }
            if (pixelFormat == PixelFormat.Format24bppRgb)
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        int offset = y * stride + x * 3;
                        double[] tint = new double[1];
                        tint[0] = (double)((float)(pixels[offset] + pixels[offset + 1] + pixels[offset + 2]) / 765f);
                        Color color = separation.GetColorFromComponents(tint).FullColor();
                        pixels[offset] = color.B;
                        pixels[offset + 1] = color.G;
                        pixels[offset + 2] = color.R;
                    }
                }
            }
        }

        /// <summary>
        /// For 8bpp indexed bitmaps each palette entry i is replaced by the DeviceN color for tint
        /// i / 255, or 1 minus that when inverted; other formats are left as they are.
        /// </summary>
        private void ApplyDeviceN(byte[] pixels, PixelFormat pixelFormat, int width, int height, int stride, Bitmap bitmap, DeviceNColorSpace deviceN, bool invert)
        {
            if (pixelFormat == PixelFormat.Format8bppIndexed)
            {
                ColorPalette palette = bitmap.Palette;
                double[] tint = new double[1];
                for (int i = 0; i < palette.Entries.Length; i++)
                {
                    tint[0] = (double)i / 255.0;
                    if (invert)
                    {
                        tint[0] = 1.0 - tint[0];
                    }
                    palette.Entries[i] = deviceN.GetColorFromComponents(tint).FullColor();
                }
                bitmap.Palette = palette;
            }
        }

        private void ApplyLab(byte[] pixels, PixelFormat pixelFormat, int width, int height, int stride, Bitmap bitmap, LabColorSpace lab)
        {
            double lightnessScale = 0.3921568691730499;
            // The a and b scales spread a byte across the Lab space's ranges: with a range of
            // [-100 100], a byte of 0 maps to -100 and 255 to 100.
            double aScale = (lab.Range[1] - lab.Range[0]) / 255.0;
            double bScale = (lab.Range[3] - lab.Range[2]) / 255.0;
            if (pixelFormat == PixelFormat.Format8bppIndexed)
            {
                ColorPalette palette = bitmap.Palette;
                Color[] colors = new Color[palette.Entries.Length];
                // Only palette entries used by some pixel are filled in; entries that no pixel
                // uses become zero colors when the palette is written back.
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        int offset = y * stride + x;
                        int index = (int)pixels[offset];
                        Color color = palette.Entries[index];
                        double[] components = new double[3];
                        components[0] = lightnessScale * (double)color.R;
                        components[1] = aScale * (double)color.G + lab.Range[0];
                        components[2] = bScale * (double)color.B + lab.Range[2];
                        color = lab.GetColorFromComponents(components).FullColor();
                        colors[index] = color;
                    }
                }
                for (int k = 0; k < colors.Length; k++)
                {
                    palette.Entries[k] = colors[k];
                }
                bitmap.Palette = palette;
            }
            if (pixelFormat == PixelFormat.Format24bppRgb)
            {
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        int offset = y * stride + x * 3;
                        double[] components = new double[3];
                        // In 24bpp data the bytes are stored blue, green, red, so L comes from the
                        // last byte and b from the first.
                        components[0] = lightnessScale * (double)pixels[offset + 2];
                        components[1] = aScale * (double)pixels[offset + 1] + lab.Range[0];
                        components[2] = bScale * (double)pixels[offset] + lab.Range[2];
                        Color color = lab.GetColorFromComponents(components).FullColor();
                        pixels[offset] = color.B;
                        pixels[offset + 1] = color.G;
                        pixels[offset + 2] = color.R;
                    }
                }
            }
        }

        /// <summary>
        /// For 8bpp indexed bitmaps every palette entry used by a pixel is replaced by the indexed
        /// space's color for that index; entries that no pixel uses become zero colors. Other
        /// formats are left as they are.
        /// </summary>
        private void ApplyIndexed(byte[] pixels, PixelFormat pixelFormat, int width, int height, int stride, Bitmap bitmap, IndexedColorSpace indexed, bool invert)
        {
            if (pixelFormat == PixelFormat.Format8bppIndexed)
            {
                byte[] component = new byte[1];
                ColorPalette palette = bitmap.Palette;
                Color[] colors = new Color[palette.Entries.Length];
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        int offset = y * stride + x;
                        component[0] = pixels[offset];
                        Color color = indexed.GetColorFromBytes(component).FullColor();
                        colors[(int)pixels[offset]] = color;
                    }
                }
                for (int k = 0; k < colors.Length; k++)
                {
                    palette.Entries[k] = colors[k];
                }
                bitmap.Palette = palette;
            }
        }

        /// <summary>
        /// Returns a new bitmap of the requested height that holds the source's first rows, with
        /// the same width and pixel format, and disposes the source. Rows are copied as raw bytes,
        /// which works because equal width and format give equal strides; if the new height is
        /// larger, the extra rows stay zero.
        /// </summary>
        private Bitmap CropToHeight(Bitmap source, int height)
        {
            int width = source.Width;
            int sourceHeight = source.Height;
            Rectangle rectangle = new Rectangle(0, 0, width, sourceHeight);
            BitmapData sourceData = source.LockBits(rectangle, ImageLockMode.ReadOnly, source.PixelFormat);
            Bitmap bitmap = new Bitmap(width, height, source.PixelFormat);
            rectangle = new Rectangle(0, 0, width, height);
            BitmapData targetData = bitmap.LockBits(rectangle, ImageLockMode.WriteOnly, source.PixelFormat);
            byte[] buffer = new byte[sourceData.Stride * height];
            int copyLength = Math.Min(buffer.Length, sourceData.Stride * sourceHeight);
            Marshal.Copy(sourceData.Scan0, buffer, 0, copyLength);
            Marshal.Copy(buffer, 0, targetData.Scan0, Math.Min(buffer.Length, targetData.Stride * height));
            source.UnlockBits(sourceData);
            source.Dispose();
            bitmap.UnlockBits(targetData);
            return bitmap;
        }

        /// <summary>
        /// Sets alpha on every visible pixel of a 32bpp ARGB bitmap: pixels with alpha 0 stay
        /// transparent, and alpha 255 or 40 both become the given value, say 128. Other pixel
        /// formats are left unchanged.
        /// </summary>
        internal static void SetAlphaChannel(Bitmap bitmap, byte alpha)
        {
            if (bitmap.PixelFormat == PixelFormat.Format32bppArgb)
            {
                Rectangle rectangle = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                BitmapData bitmapData = bitmap.LockBits(rectangle, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                byte[] pixels = new byte[bitmapData.Stride * bitmap.Height];
                Marshal.Copy(bitmapData.Scan0, pixels, 0, pixels.Length);
                for (int i = 0; i < pixels.Length; i += 4)
                {
                    if (pixels[i + 3] != 0)
                    {
                        pixels[i + 3] = alpha;
                    }
                }
                Marshal.Copy(pixels, 0, bitmapData.Scan0, pixels.Length);
                bitmap.UnlockBits(bitmapData);
            }
        }

        /// <summary>
        /// Scales BGRA bytes to a new size with bicubic interpolation through two temporary bitmaps
        /// and returns newWidth * newHeight * 4 bytes. The input must hold at least width * height
        /// * 4 bytes, since that many are copied into the source bitmap.
        /// </summary>
        internal static byte[] ResampleToBitmapBytes(byte[] pixels, int width, int height, int newWidth, int newHeight)
        {
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            Rectangle rectangle = new Rectangle(0, 0, width, height);
            BitmapData bitmapData = bitmap.LockBits(rectangle, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            Marshal.Copy(pixels, 0, bitmapData.Scan0, pixels.Length);
            bitmap.UnlockBits(bitmapData);

            Bitmap resized = new Bitmap(newWidth, newHeight, PixelFormat.Format32bppArgb);
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(resized);
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphics.DrawImage(bitmap, new Rectangle(0, 0, newWidth, newHeight), new Rectangle(0, 0, width, height), GraphicsUnit.Pixel);
            graphics.Dispose();
            bitmap.Dispose();

            rectangle = new Rectangle(0, 0, newWidth, newHeight);
            bitmapData = resized.LockBits(rectangle, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            pixels = new byte[bitmapData.Stride * newHeight];
            Marshal.Copy(bitmapData.Scan0, pixels, 0, pixels.Length);
            resized.UnlockBits(bitmapData);
            resized.Dispose();
            return pixels;
        }

        /// <summary>
        /// Set by Dispose, so a second call does nothing.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Backs the bitmap created on the CCITT or GDI+ JPEG route; it must stay open while that
        /// bitmap is in use and is closed by Dispose.
        /// </summary>
        private MemoryStream imageStream;

        /// <summary>
        /// The image XObject being decoded; its dictionary and stream supply every parameter
        /// LoadImage and the converters read.
        /// </summary>
        private PDFCosObject imageObject;
    }
}
