/*
 * Reads a Windows BMP into row-ordered pixel data and builds a PDF image object from it; IsPng
 * separately tests a stream for the PNG signature. Load validates the headers and reads the
 * palette for 1, 4 and 8-bit images. It then copies rows top to bottom into _DataStream: 16, 24
 * and 32-bit pixels become 8-bit RGB, with 32-bit alpha split into _AlphaStream, while palette
 * images keep their packed indices with the padding removed. CreateImageStream must follow Load;
 * it rewinds the data and picks the color space and optional soft mask by bit count.
 */
using System;
using System.IO;

using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Filters;

namespace GARSALIX.Components.PDF4NET.Win
{
    class OutlineInfo
    {
        private int _Width;
        private int _Height;
        private int _BitCount;
        private byte[] _Palette;
        private PDFBlockStream _AlphaStream;
        private PDFBlockStream _DataStream;

        internal OutlineInfo()
        {
            _DataStream = new PDFBlockStream();
        }

        internal void Load(Stream input)
        {
            BinaryReader reader = new BinaryReader(input);

            // The first Int16 must equal 19778; anything else is rejected before further parsing.
            if (reader.ReadInt16() != 19778)
            {
                throw new GARSALIX.Components.PDF4NET.Imaging.Bmp.BmpDecodeException(TreeNodeStack.SortEmulator(27045));
            }

            // Skips the eight bytes between the signature and the pixel data offset.
            byte[] bfReserved = reader.ReadBytes(8);
            int bOffBits = reader.ReadInt32();

            int biSize = reader.ReadInt32();
            _Width = reader.ReadInt32();
            _Height = reader.ReadInt32();

            // A negative height is allowed and means the rows are stored top-down. int.MinValue is
            // excluded because negating it overflows, and a height larger than the stream length
            // is rejected up front.
            if (_Width < 0 || _Height == int.MinValue || Math.Abs((long)_Height) > input.Length)
            {
                throw new GARSALIX.Components.PDF4NET.Imaging.Bmp.BmpDecodeException("Invalid BMP image size.");
            }

            // scanMap[i] is the stored row that becomes output row i: bottom-up files with height
            // 3 give [2, 1, 0], and top-down ones give [0, 1, 2].
            int[] scanMap = new int[_Height < 0 ? -_Height : _Height];

            if (_Height < 0)
            {
                _Height = -_Height;

                for (int i = 0; i < _Height; i++)
                {
                    scanMap[i] = i;
                }
            }
            else
            {
                for (int i = 0; i < _Height; i++)
                {
                    scanMap[i] = _Height - i - 1;
                }
            }

            reader.ReadInt16();

            _BitCount = reader.ReadInt16();

            // These 24 bytes are the rest of the info header fields; offset 16 holds the
            // colors-used count.
            byte[] bCall = reader.ReadBytes(24);
            switch (_BitCount)
            {
                case 1:
                case 4:
                case 8:
                    {
                        int palSize = (int)Math.Pow(2, _BitCount);
                        this._Palette = new byte[3 * palSize];

                        int clrUsed = BitConverter.ToInt32(bCall, 16);
                        // A colors-used value from 1 to palSize - 1 limits how many entries are
                        // read. Zero or anything larger reads the full 2^bits entries, and unread
                        // entries stay zero.
                        int palCount = (clrUsed > 0 && clrUsed < palSize) ? clrUsed : palSize;

                        // The palette starts right after the 14-byte file header and the info
                        // header of size biSize.
                        input.Seek(14L + biSize, SeekOrigin.Begin);

                        for (int i = 0; i < palCount; i++)
                        {
                            // Entries are stored blue, green, red, reserved and are written as
                            // red, green, blue.
                            _Palette[3 * i + 2] = (byte)reader.ReadByte();
                            _Palette[3 * i + 1] = (byte)reader.ReadByte();
                            _Palette[3 * i] = (byte)reader.ReadByte();

                            byte unused = (byte)reader.ReadByte();
                        }
                    }
                    break;
            }

            switch (_BitCount)
            {
                case 1:
                case 4:
                case 8:
                case 16:
                case 24:
                case 32:
                    {
                        // RowStride gives the padded row size, so total is the whole pixel area.
                        // The checks keep that area inside the stream and keep bOffBits + total
                        // and 3 * width within int. That also keeps the int offsets bOffBits + y *
                        // bytesPerRow and the 3 * width buffers below from overflowing.
                        long total = RowStride(_BitCount, _Width) * scanMap.Length;

                        if (bOffBits < 0 || total > input.Length - bOffBits
                            || bOffBits + total > int.MaxValue || 3L * _Width > int.MaxValue)
                        {
                            throw new GARSALIX.Components.PDF4NET.Imaging.Bmp.BmpDecodeException("Invalid BMP image size.");
                        }
                    }
                    break;
            }

            // Bit counts other than 1, 4, 8, 16, 24 and 32 skip both checks and read no pixels,
            // leaving the data stream empty.
            long pos = input.Seek(bOffBits, SeekOrigin.Begin);

            switch (_BitCount)
            {
                case 24:
                    {
                        //每行像素
                        int bytesPerRow = 3 * _Width;//目标
                        //对齐
                        if (bytesPerRow % 4 != 0)
                        {
                            bytesPerRow += (4 - bytesPerRow % 4);
                        }

                        byte[] inputBuf = new byte[bytesPerRow];
                        byte[] outputBuf = new byte[3 * this._Width];

                        for (int i = 0; i < scanMap.Length; i++)
                        {
                            int y = scanMap[i];

                            // Each row is addressed directly, so rows are emitted in scanMap order
                            // regardless of file order.
                            input.Seek(bOffBits + y * bytesPerRow, SeekOrigin.Begin);

                            input.Read(inputBuf, 0, bytesPerRow);

                            for (int x = 0; x < _Width; x++)
                            {
                                int j = 3 * x;
                                int k = 3 * x;

                                // The stored blue, green, red order is reversed to red, green,
                                // blue.
                                outputBuf[k] = inputBuf[j + 2];
                                outputBuf[k + 1] = inputBuf[j + 1];
                                outputBuf[k + 2] = inputBuf[j];
                            }

                            this._DataStream.Write(outputBuf, 0, outputBuf.Length);
                        }
                    }
                    break;
                case 16:
                    {
                        //每行像素
                        int bytesPerRow = 2 * _Width;//目标
                        //对齐
                        if (bytesPerRow % 4 != 0)
                        {
                            bytesPerRow += (4 - bytesPerRow % 4);
                        }

                        byte[] inputBuf = new byte[bytesPerRow];
                        byte[] outputBuf = new byte[3 * this._Width];

                        foreach (int y in scanMap)
                        {
                            long bufPos = input.Seek(bOffBits + y * bytesPerRow, SeekOrigin.Begin);

                            input.Read(inputBuf, 0, bytesPerRow);
                            for (int x = 0; x < this._Width; x++)
                            {
                                int i = 2 * x;
                                int j = 3 * x;

                                // A little-endian 16-bit pixel in 5-5-5 layout with the top bit
                                // unused. Each 5-bit field is scaled to 0-255, so 31 gives 255 and
                                // 16 gives (byte)131.6 = 131.
                                int color = inputBuf[i] + inputBuf[i + 1] * 256;

                                outputBuf[j] = (byte)(((color & 0x7C00) >> 10) / 31f * 255);
                                outputBuf[j + 1] = (byte)(((color & 0x3E0) >> 5) / 31f * 255);
                                outputBuf[j + 2] = (byte)(((color & 0x1F)) / 31f * 255);
                            }

                            this._DataStream.Write(outputBuf, 0, outputBuf.Length);
                        }
                    }
                    break;
                case 32:
                    {
                        this._AlphaStream = new PDFBlockStream();

                        // Four bytes per pixel is already a multiple of four, so no padding is
                        // added.
                        int bytesPerRow = 4 * this._Width;

                        byte[] inputBuf = new byte[bytesPerRow];
                        byte[] outputBuf = new byte[3 * this._Width];
                        byte[] alphaBuf = new byte[this._Width];

                        foreach (int y in scanMap)
                        {
                            pos = input.Seek(bOffBits + y * bytesPerRow, SeekOrigin.Begin);

                            input.Read(inputBuf, 0, bytesPerRow);
                            for (int x = 0; x < this._Width; x++)
                            {
                                int i = 4 * x;
                                int j = 3 * x;

                                outputBuf[j] = inputBuf[i + 2];
                                outputBuf[j + 1] = inputBuf[i + 1];
                                outputBuf[j + 2] = inputBuf[i];

                                // The fourth byte of each pixel goes to the separate alpha stream
                                // that later becomes the soft mask.
                                alphaBuf[x] = inputBuf[i + 3];
                            }

                            this._DataStream.Write(outputBuf, 0, outputBuf.Length);
                            this._AlphaStream.Write(alphaBuf, 0, alphaBuf.Length);
                        }
                    }
                    break;
                case 8:
                    {
                        //每行像素
                        int bytesPerRow = _Width;//目标
                        //对齐
                        if (bytesPerRow % 4 != 0)
                        {
                            bytesPerRow += (4 - bytesPerRow % 4);
                        }

                        byte[] buf = new byte[bytesPerRow];

                        foreach (int y in scanMap)
                        {
                            pos = input.Seek(bOffBits + y * bytesPerRow, SeekOrigin.Begin);

                            input.Read(buf, 0, bytesPerRow);

                            // Only width bytes are kept, dropping the row padding.
                            this._DataStream.Write(buf, 0, this._Width);
                        }
                    }
                    break;
                case 4:
                    {
                        // Two pixels per byte, rounded up: width 5 needs 3 bytes, padded to 4 on
                        // disk, and the 3 packed bytes are copied as they are.
                        int bytesPerRow = (this._Width + 1) / 2;
                        //对齐
                        if (bytesPerRow % 4 != 0)
                        {
                            bytesPerRow += (4 - bytesPerRow % 4);
                        }

                        byte[] buf = new byte[bytesPerRow];
                        int bytesPerRow2 = (this._Width + 1) / 2;

                        foreach (int y in scanMap)
                        {
                            input.Seek(bOffBits + y * bytesPerRow, SeekOrigin.Begin);

                            input.Read(buf, 0, bytesPerRow);

                            this._DataStream.Write(buf, 0, bytesPerRow2);
                        }
                    }
                    break;
                case 1:
                    {
                        // Eight pixels per byte: width 10 needs 2 bytes, stored as 4, and the bits
                        // stay packed for a 1-bit image.
                        int bytesPerRow = (this._Width + 7) / 8;
                        int bytesPerRow2 = bytesPerRow;
                        if (bytesPerRow % 4 != 0)
                        {
                            bytesPerRow += (4 - bytesPerRow % 4);
                        }

                        byte[] buf = new byte[bytesPerRow];

                        foreach (int y in scanMap)
                        {
                            pos = input.Seek(bOffBits + y * bytesPerRow, SeekOrigin.Begin);

                            input.Read(buf, 0, bytesPerRow);

                            this._DataStream.Write(buf, 0, bytesPerRow2);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Padded bytes per row, using long math: 24 bits at width 5 is (120 + 7) / 8 = 15, rounded
        /// up to 16.
        /// </summary>
        private static long RowStride(int bitCount, int width)
        {
            long bytes = ((long)bitCount * width + 7) / 8;

            if (bytes % 4 != 0)
            {
                bytes += (4 - bytes % 4);
            }

            return bytes;
        }

        internal PDFCosStream CreateImageStream()
        {
            PDFCosStream pdfImg = new PDFCosStream();

            pdfImg[PDFNames.Subtype] = PDFNames.Image;
            pdfImg[PDFNames.Width] = new PDFCosNumber(this._Width);
            pdfImg[PDFNames.Height] = new PDFCosNumber(this._Height);
            // 16, 24 and 32-bit images were expanded to 8 bits per channel, so only palette depths
            // keep their own bit count.
            pdfImg[PDFNames.BitsPerComponent] = new PDFCosNumber(_BitCount <= 8 ? _BitCount : 8);

            this._DataStream.Position = 0;

            // 4 and 8-bit images get an indexed RGB space of 16 or 256 colors. 1-bit images get an
            // inline [/Indexed /DeviceRGB 1 palette] array, and any other bit count gets no color
            // space entry.
            switch (_BitCount)
            {
                case 24:
                case 16:
                case 32:
                    pdfImg[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
                    break;
                case 4:
                case 8:
                    PDFIndexedColorSpace indexedColorSpace = new PDFIndexedColorSpace();
                    indexedColorSpace.BaseColorSpace = new PDFRgbColorSpace();
                    indexedColorSpace.ColorCount = 1 << _BitCount;
                    indexedColorSpace.ColorTable = this._Palette;

                    pdfImg[PDFNames.ColorSpace] = indexedColorSpace.CosObject;
                    break;
                case 1:
                    PDFCosArray baseColorSpaceArray = new PDFCosArray();

                    baseColorSpaceArray.Add(PDFNames.Indexed);
                    baseColorSpaceArray.Add(PDFNames.DeviceRGB);
                    baseColorSpaceArray.Add(new PDFCosNumber(1));
                    baseColorSpaceArray.Add(new PDFCosBinaryString(this._Palette));

                    pdfImg[PDFNames.ColorSpace] = baseColorSpaceArray;
                    break;
            }

            pdfImg[PDFNames.Filter] = PDFNames.FlateDecode;
            pdfImg.InternalStream = Filter.UncheckAspect(_DataStream);

            // Only 32-bit input creates an alpha stream, so only those images gain an 8-bit
            // DeviceGray soft mask of the same size.
            if (_AlphaStream != null)
            {
                PDFCosStream smask = new PDFCosStream();

                smask[PDFNames.Width] = new PDFCosNumber(this._Width);
                smask[PDFNames.Height] = new PDFCosNumber(this._Height);
                smask[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
                smask[PDFNames.Subtype] = PDFNames.Image;
                smask[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                smask[PDFNames.Filter] = PDFNames.FlateDecode;
                smask.InternalStream = Filter.UncheckAspect(_AlphaStream);

                pdfImg[PDFNames.SMask] = smask;
            }

            return pdfImg;
        }

        /// <summary>
        /// Tests for the eight-byte PNG signature; it consumes up to eight bytes and does not seek
        /// back.
        /// </summary>
        internal static bool IsPng(Stream input)
        {
            byte[] buf = new byte[8];
            int read = input.Read(buf, 0, 8);

            if ((buf[0] == 0x89) && (buf[1] == 'P') && (buf[2] == 'N') && (buf[3] == 'G') && (buf[4] == 0x0D)
                && (buf[5] == 0x0A) && (buf[6] == 0x1A) && (buf[7] == 0x0A))
            {
                return true;
            }

            return false;
        }
    }
}
