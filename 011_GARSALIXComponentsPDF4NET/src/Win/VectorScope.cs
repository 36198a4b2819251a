/*
 * Decodes BMP pixel data, read as uncompressed rows, into top-to-bottom sample buffers and then
 * wraps them as a Flate-compressed PDF image stream. Load checks the header and reads any palette
 * as RGB triples. It then reads the image row by row, drops the 4-byte row padding, converts 16-,
 * 24- and 32-bit pixels to 8-bit RGB, and moves 32-bit alpha into its own buffer. ToStream must
 * follow Load: it describes the buffered samples with a color space chosen from the bit count and
 * attaches the alpha buffer as a soft mask. IsPNGImage is a separate signature check on a stream.
 */
using System;
using System.Text;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Imaging.Bmp;
using GARSALIX.Components.PDF4NET.Graphics;


namespace GARSALIX.Components.PDF4NET.Win
{
    internal class VectorScope
    {
        private int mWidth;
        private int mHeight;
        private int mBitCount;
        private byte[] mPalette;
        private PDFBlockStream mColorBuffer;
        private PDFBlockStream mAlphaChannel;

        internal VectorScope()
        {
            mColorBuffer = new PDFBlockStream();
        }

        internal void Load(Stream aStream)
        {
            BinaryReader sr = new BinaryReader(aStream);

            short wType = sr.ReadInt16();	//mandatory, 2 bytes, 19778
            if (wType != 19778)	//19778 mark for bmp
            {
                throw new BmpDecodeException(SR.GetString(SR.InvalidBMPFile));
            }

            // Skips the file-size and reserved fields of the 14-byte file header.
            byte[] dwVariance = sr.ReadBytes(8);

            int nSkip = sr.ReadInt32();	//mandatory, 4 bytes offset to beginning of data
            // x is the size of the info header and is used later to find the palette.
            int x = sr.ReadInt32();
            mWidth = sr.ReadInt32();
            mHeight = sr.ReadInt32();

            // Rejects a negative data offset or width, a height that cannot be negated, and a row
            // count larger than the stream. That last check also limits the row-index array
            // allocated next.
            if (nSkip < 0 || mWidth < 0 || mHeight == int.MinValue || Math.Abs((long)mHeight) > aStream.Length)
            {
                throw new BmpDecodeException(SR.GetString(SR.InvalidBMPFile));
            }

            // y lists, for each output row, the stored row to read. A positive height means rows
            // are stored bottom-up, so height 3 gives {2, 1, 0}; a negative height means top-down
            // and gives {0, 1, 2}.
            int[] y = new int[mHeight < 0 ? -mHeight : mHeight];
            int i;
            if (mHeight < 0)
            {
                mHeight = -mHeight;
                for (i = 0; i < mHeight; i++)
                {
                    y[i] = i;
                }
            }
            else
            {
                for (i = 0; i < mHeight; i++)
                {
                    y[i] = mHeight - i - 1;
                }
            }

            short p6 = sr.ReadInt16();
            mBitCount = sr.ReadInt16();
            // These 24 bytes end a 40-byte info header. The palette starts after the info header,
            // whose size is given by x.
            byte[] p8 = sr.ReadBytes(24);

            // Rejects files whose padded pixel data would run past the end of the stream or past
            // int.MaxValue, since the row offsets below are computed in int. Bit counts without a
            // known stride give 0 and skip this check.
            long nStride = GetScanlineStride(mWidth, mBitCount);
            if (nStride > 0 && (long)nSkip + nStride * mHeight > Math.Min(aStream.Length, (long)int.MaxValue))
            {
                throw new BmpDecodeException(SR.GetString(SR.InvalidBMPFile));
            }

            int nPaletteLength;
            if (mBitCount == 1 || mBitCount == 4 || mBitCount == 8)
            {
                // The palette follows the 14-byte file header and the info header of size x, and
                // here it always holds 2^bitCount entries: 2, 16 or 256.
                aStream.Seek(14L + x, SeekOrigin.Begin);
                nPaletteLength = (int)Math.Pow(2, mBitCount);
                mPalette = new byte[3 * nPaletteLength];
                for (i = 0; i < nPaletteLength; i++)
                {
                    // Entries are stored as blue, green, red and a reserved byte, and are copied
                    // as red, green, blue triples for the PDF color table.
                    mPalette[3 * i + 2] = sr.ReadByte();
                    mPalette[3 * i + 1] = sr.ReadByte();
                    mPalette[3 * i] = sr.ReadByte();
                    byte dwReserved = sr.ReadByte();
                }
            }

            long p11 = aStream.Seek(nSkip, SeekOrigin.Begin);
            // Bit counts other than 1, 4, 8, 16, 24 and 32 match no case and leave the color
            // buffer empty.
            switch (mBitCount)
            {
                case 1:
                    {
                        // Example: width 10 at 1 bit per pixel holds 2 bytes of pixels padded to a
                        // 4-byte stride, and only the 2 real bytes are kept.
                        int nScanlineInBytes = (int)(((long)mWidth + 7) / 8);
                        int nScanlineLineBytes = nScanlineInBytes;
                        if (nScanlineInBytes % 4 != 0)
                        {
                            nScanlineInBytes += 4 - (nScanlineInBytes % 4);
                        }
                        byte[] pScanlineBuffer = new byte[nScanlineInBytes];

                        foreach (int nRow in y)
                        {
                            // Each row is found by seeking, so bottom-up and top-down files go
                            // through the same loop.
                            long p9 = aStream.Seek(nSkip + nRow * nScanlineInBytes, SeekOrigin.Begin);
                            int p10 = aStream.Read(pScanlineBuffer, 0, nScanlineInBytes);

                            mColorBuffer.Write(pScanlineBuffer, 0, nScanlineLineBytes);
                        }
                    }
                    break;
                case 4:
                    {
                        // Two pixels per byte: width 9 gives 5 bytes, padded to 8.
                        int nScanlinetInBytes = (int)(((long)mWidth + 1) / 2);
                        if (nScanlinetInBytes % 4 != 0)
                        {
                            nScanlinetInBytes += 4 - (nScanlinetInBytes % 4);
                        }
                        byte[] pScanlineBuffer = new byte[nScanlinetInBytes];
                        int nScanlineValidBytes = (int)(((long)mWidth + 1) / 2);

                        foreach (int nRow in y)
                        {
                            long p9 = aStream.Seek(nSkip + nRow * nScanlinetInBytes, SeekOrigin.Begin);
                            aStream.Read(pScanlineBuffer, 0, nScanlinetInBytes);

                            mColorBuffer.Write(pScanlineBuffer, 0, nScanlineValidBytes);
                        }
                    }
                    break;
                case 8:
                    {
                        int nScanlineInBytes = mWidth;
                        if (nScanlineInBytes % 4 != 0)
                        {
                            nScanlineInBytes += 4 - (nScanlineInBytes % 4);
                        }
                        byte[] pScanlineBuffer = new byte[nScanlineInBytes];

                        foreach (int row in y)
                        {
                            long p9 = aStream.Seek(nSkip + row * nScanlineInBytes, SeekOrigin.Begin);
                            int p10 = aStream.Read(pScanlineBuffer, 0, nScanlineInBytes);

                            mColorBuffer.Write(pScanlineBuffer, 0, mWidth);
                        }
                    }
                    break;
                case 16:
                    {
                        int nScanlineInBytes = mWidth * 2;
                        if (nScanlineInBytes % 4 != 0)
                        {
                            nScanlineInBytes += 4 - (nScanlineInBytes % 4);
                        }
                        byte[] pScanlineBuffer = new byte[nScanlineInBytes];
                        byte[] pTemp = new byte[3 * mWidth];

                        foreach (int nRow in y)
                        {
                            long p9 = aStream.Seek(nSkip + nRow * nScanlineInBytes, SeekOrigin.Begin);
                            int p10 = aStream.Read(pScanlineBuffer, 0, nScanlineInBytes);
                            for (int j = 0; j < mWidth; j++)
                            {
                                int h = 2 * j;
                                int k = 3 * j;
                                // Each pixel is a little-endian 16-bit value with red in bits 10
                                // to 14, green in bits 5 to 9 and blue in bits 0 to 4. Each 5-bit
                                // value is scaled to 0-255, so 31 becomes 255 and 16 becomes 131
                                // after truncation.
                                int val = (pScanlineBuffer[h] + pScanlineBuffer[h + 1] * 256);
                                pTemp[k] = (byte)(((val & 0x7C00) >> 10) / 31f * 255);
                                pTemp[k + 1] = (byte)(((val & 0x3E0) >> 5) / 31f * 255);
                                pTemp[k + 2] = (byte)(((val & 0x1F)) / 31f * 255);
                            }
                            mColorBuffer.Write(pTemp, 0, pTemp.Length);
                        }
                    }
                    break;
                case 24:
                    {
                        int nScanlineInBytes = 3 * mWidth;
                        if (nScanlineInBytes % 4 != 0)
                        {
                            nScanlineInBytes += 4 - (nScanlineInBytes % 4);
                        }
                        byte[] pScanlineBuffer = new byte[nScanlineInBytes];
                        byte[] pTemp = new byte[3 * mWidth];

                        foreach (int nRow in y)
                        {
                            long p9 = aStream.Seek(nSkip + nRow * nScanlineInBytes, SeekOrigin.Begin);
                            int p10 = aStream.Read(pScanlineBuffer, 0, nScanlineInBytes);
                            for (int j = 0; j < mWidth; j++)
                            {
                                int h = 3 * j;
                                // The stored blue-green-red order is swapped to red-green-blue.
                                pTemp[h] = pScanlineBuffer[h + 2];
                                pTemp[h + 1] = pScanlineBuffer[h + 1];
                                pTemp[h + 2] = pScanlineBuffer[h];
                            }
                            mColorBuffer.Write(pTemp, 0, pTemp.Length);
                        }
                    }
                    break;
                case 32:
                    {
                        mAlphaChannel = new PDFBlockStream();
                        // Four bytes per pixel are always a multiple of 4, so 32-bit rows carry no
                        // padding.
                        int nScanlineInBytes = 4 * mWidth;
                        byte[] pScanlineBuffer = new byte[nScanlineInBytes];
                        byte[] pTemp = new byte[3 * mWidth];
                        byte[] pAlphaTemp = new byte[mWidth];

                        foreach (int nRow in y)
                        {
                            long p9 = aStream.Seek(nSkip + nRow * nScanlineInBytes, SeekOrigin.Begin);
                            aStream.Read(pScanlineBuffer, 0, nScanlineInBytes);

                            for (int x3 = 0; x3 < mWidth; x3++)
                            {
                                int h = 4 * x3;
                                int k = 3 * x3;
                                pTemp[k] = pScanlineBuffer[h + 2];
                                pTemp[k + 1] = pScanlineBuffer[h + 1];
                                pTemp[k + 2] = pScanlineBuffer[h];
                                // The fourth byte of each pixel goes to the separate alpha buffer,
                                // which becomes the soft mask.
                                pAlphaTemp[x3] = pScanlineBuffer[h + 3];
                            }

                            mColorBuffer.Write(pTemp, 0, pTemp.Length);
                            mAlphaChannel.Write(pAlphaTemp, 0, pAlphaTemp.Length);
                        }
                    }
                    break;
            }
        }

        private static long GetScanlineStride(int width, int bitCount)
        {
            long stride;
            switch (bitCount)
            {
                case 1: stride = ((long)width + 7) / 8; break;
                case 4: stride = ((long)width + 1) / 2; break;
                case 8: stride = width; break;
                case 16: stride = 2L * width; break;
                case 24: stride = 3L * width; break;
                case 32: return 4L * width;
                default: return 0;
            }
            // Rows are padded up to a multiple of 4 bytes; for example, 5 pixels at 8 bits give 5
            // bytes, rounded to 8. Rows of 32-bit pixels return early, because they need no
            // rounding.
            return (stride + 3) / 4 * 4;
        }

        internal PDFCosStream ToStream()
        {
            PDFCosStream stream = new PDFCosStream();
            stream[PDFNames.Subtype] = PDFNames.Image;
            stream[PDFNames.Width] = new PDFCosNumber(mWidth);
            stream[PDFNames.Height] = new PDFCosNumber(mHeight);
            // Indexed images keep their 1, 4 or 8 bits per sample, while 16-, 24- and 32-bit
            // images were already expanded to 8-bit RGB by Load.
            stream[PDFNames.BitsPerComponent] = new PDFCosNumber(mBitCount > 8 ? 8 : mBitCount);
            // Rewinds the buffer that Load filled, so compression starts at the first row.
            mColorBuffer.Position = 0;
            switch (mBitCount)
            {

                case 1:
                    {
                        PDFCosArray cs = new PDFCosArray();
                        cs.Add(PDFNames.Indexed);
                        cs.Add(PDFNames.DeviceRGB);
                        // The highest index of this indexed color space is 1, giving two palette
                        // entries for 1-bit images.
                        cs.Add(new PDFCosNumber(1));
                        cs.Add(new PDFCosBinaryString(mPalette));
                        stream[PDFNames.ColorSpace] = cs;
                        break;
                    }
                case 4:
                case 8:
                    {
                        PDFIndexedColorSpace indexedCS = new PDFIndexedColorSpace();
                        indexedCS.BaseColorSpace = new PDFRgbColorSpace();
                        // 1 << 4 = 16 and 1 << 8 = 256 colors, which matches the palette size that
                        // Load read.
                        indexedCS.ColorCount = 1 << mBitCount;
                        indexedCS.ColorTable = mPalette;
                        stream[PDFNames.ColorSpace] = indexedCS.CosObject;
                        break;
                    }
                case 16:
                case 24:
                case 32:
                    stream[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
                    break;
            }
            stream[PDFNames.Filter] = PDFNames.FlateDecode;
            stream.InternalStream = FilterHelper.GenerateFlateStream(mColorBuffer);
            // Only 32-bit input creates the alpha buffer, so only those images get an SMask: an
            // 8-bit gray image of the same size.
            if (mAlphaChannel != null)
            {
                PDFCosStream smask = new PDFCosStream();
                smask[PDFNames.Width] = new PDFCosNumber(mWidth);
                smask[PDFNames.Height] = new PDFCosNumber(mHeight);
                smask[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
                smask[PDFNames.Subtype] = PDFNames.Image;
                smask[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                smask[PDFNames.Filter] = PDFNames.FlateDecode;
                mAlphaChannel.Position = 0;
                smask.InternalStream = FilterHelper.GenerateFlateStream(mAlphaChannel);
                stream[PDFNames.SMask] = smask;
            }
            return stream;
        }

        internal static bool IsPNGImage(Stream stream)
        {
            byte[] headerbuffer = new byte[8];

            // Reads up to 8 bytes and leaves the stream advanced, so callers must reposition it
            // before decoding. A short read leaves zeros in the buffer and fails the check.
            int nread = stream.Read(headerbuffer, 0, 8);

            // Compares against the standard 8-byte PNG signature.
            if ((headerbuffer[0] == 0x89 && headerbuffer[1] == 0x50)
                && (headerbuffer[2] == 0x4E && headerbuffer[3] == 0x47
                && headerbuffer[4] == 0x0D && headerbuffer[5] == 0x0A
                && headerbuffer[6] == 0x1A && headerbuffer[7] == 0x0A))
            {
                return true;
            }
            return false;
        }
    }

}
