/*
 * Holds one GIF frame and turns it into a PDF image. Load reads the image descriptor, an optional
 * local color table and the LZW data sub-blocks into _Data. CreateImageStream then runs
 * DecodePixels, which LZW-decodes that data into one palette index byte per pixel and undoes
 * interlacing. It wraps the result as an indexed DeviceRGB image using the local table if present,
 * else the global one. Load must run first.
 */
using System;
using System.IO;

using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Filters;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    class BitmapLoader
    {
        private int _Left;
        private int _Top;
        private int _Width;
        private int _Height;
        private int _ColorResolution;
        private byte[] _ColorTable;
        private bool _Interlaced;
        private int _MinCodeSize;
        /// <summary>
        /// Palette index to mask out, or -1 for none.
        /// </summary>
        private int _TransparencyIndex;
        private PDFBlockStream _Data;
        internal BitmapLoader(int colorResolution, int transparencyIndex, byte[] global)
        {
            this._ColorResolution = colorResolution;
            this._TransparencyIndex = transparencyIndex;
            // Load replaces rather than fills this reference when a local table exists, so the
            // global array is not written here.
            _ColorTable = global;
            _Data = new PDFBlockStream();
        }

        internal int Width
        {
            get { return _Width; }
        }
        internal int Height
        {
            get { return _Height; }
        }

        /// <summary>
        /// Returns false if the local table or a data sub-block is cut short, or if the stream ends
        /// before the minimum code size. End of stream where a sub-block length is expected just
        /// ends the chain and returns true.
        /// </summary>
        internal bool Load(Stream input)
        {
            Connection reader = new Connection(input);

            _Left = reader.ToggleFunction();
            _Top = reader.ToggleFunction();
            _Width = reader.ToggleFunction();
            _Height = reader.ToggleFunction();

            byte packed = (byte)reader.CleanMemory();
            bool localColorTableFlag = (packed & 0x80) == 0x80;
            int palSize = 1 << ((packed & 0x07) + 1);

            if (localColorTableFlag)
            {
                this._ColorTable = new byte[3 * palSize];
            }
            //隔行标志位
            this._Interlaced = (packed & 0x40) == 0x40;

            if (localColorTableFlag)
            {
                //读取调色板
                if (input.Read(_ColorTable, 0, _ColorTable.Length) != _ColorTable.Length)
                {
                    return false;
                }
            }

            this._MinCodeSize = input.ReadByte();

            //图像数据本身是无效的
            if (_MinCodeSize == -1)
            {
                return false;
            }

            int blockSize = input.ReadByte();
            byte[] block = new byte[255];

            while (blockSize > 0)
            {
                if (input.Read(block, 0, blockSize) == blockSize)
                {
                    this._Data.Write(block, 0, blockSize);
                }
                else
                {
                    return false;
                }

                blockSize = input.ReadByte();
            }

            _Data.Position = 0;

            return true;
        }

        internal PDFCosStream CreateImageStream(bool alpha)
        {
            PDFCosStream dict = new PDFCosStream();

            dict[PDFNames.Filter] = PDFNames.FlateDecode;
            dict[PDFNames.Subtype] = PDFNames.Image;
            dict[PDFNames.Width] = new PDFCosNumber(this.Width);
            dict[PDFNames.Height] = new PDFCosNumber(this.Height);
            dict[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            dict.InternalStream = Filter.UncheckAspect(this.DecodePixels());

            if (_TransparencyIndex != -1)
            {
                PDFCosArray baseColorSpaceArray = new PDFCosArray();

                // A Mask range [index index] hides every pixel whose value equals the transparent
                // index.
                baseColorSpaceArray.Add(new PDFCosNumber(_TransparencyIndex));
                baseColorSpaceArray.Add(new PDFCosNumber(_TransparencyIndex));

                dict[PDFNames.Mask] = baseColorSpaceArray;
            }

            PDFCosStream cosColorTableStream = new PDFCosStream();

            cosColorTableStream[PDFNames.Filter] = PDFNames.FlateDecode;
            cosColorTableStream.InternalStream = Filter.UncheckAspect(new MemoryStream(_ColorTable));

            PDFCosArray indexedColorSpace = new PDFCosArray();

            indexedColorSpace.Add(PDFNames.Indexed);
            indexedColorSpace.Add(PDFNames.DeviceRGB);
            // The highest index is the entry count minus one: a 768-byte table gives 255.
            indexedColorSpace.Add(new PDFCosNumber(_ColorTable.Length / 3 - 1));
            indexedColorSpace.Add(cosColorTableStream);

            dict[PDFNames.ColorSpace] = indexedColorSpace;

            return dict;
        }

        /// <summary>
        /// Stops early on the end code or on a code above the next free slot, leaving fewer than
        /// width * height pixel bytes written.
        /// </summary>
        private PDFStream DecodePixels()
        {
            int capacity = _Width * _Height;
            int totalSize = _Width * _Height;

            PDFMemoryStream imageStream = new PDFMemoryStream(capacity);

            // A minimum code size of 8 gives 9-bit codes, clear 256, end 257 and a first free slot
            // of 258.
            int blockIndex = this._MinCodeSize;

            int codeSize = blockIndex + 1;
            int clear = 1 << blockIndex;
            int eof = clear + 1;
            int available = clear + 2;
            int oldcode = -1;
            int code;

            int code_mask = (1 << codeSize) - 1; // 掩码

            int[] prefix = new int[4096];
            int[] suffix = new int[4096];
            int[] pixelStack = new int[4096 + 1];

            int data = 0;
            int bits = 0;
            int i;
            int first = 0;
            int top = 0;
            int bi = 0;

            int first_keep = 0;
            // 初始化前缀表 和 后缀表
            for (code = 0; code < clear; code++)
            {
                prefix[code] = 0;
                suffix[code] = (byte)(code);
            }
            // 这个循环主要是处理并解压数据段
            while (bi < totalSize)
            {
                // pixelStack holds one decoded string in reverse; a new code is read only when the
                // stack is empty.
                if (top == 0)
                {
                    if (bits < codeSize)
                    {//如果数据数不够，那么先读取8位并和已有的还未处理的数据拼接起来
                        // Codes are packed least significant bit first, so each new byte goes
                        // above the bits already held.
                        data += _Data.ReadByte() << bits;//字节8位与拼得的数据进行相加 
                        bits += 8;//拿出字节加到以前的数据后面
                        continue;
                    }

                    code = data & code_mask;
                    data >>= codeSize;
                    bits -= codeSize;

                    if (code > available || code == eof)
                    {
                        break;
                    }

                    if (code == clear)
                    {
                        codeSize = blockIndex + 1;
                        code_mask = (1 << codeSize) - 1;
                        available = clear + 2;
                        oldcode = -1;
                        continue;
                    }

                    // The first code after a clear is emitted directly and adds no table entry.
                    if (oldcode == -1)
                    {
                        pixelStack[top++] = suffix[code];
                        oldcode = code;
                        first = code;
                        continue;
                    }

                    first_keep = code;
                    // A code equal to the next free slot is not built yet; its string is the
                    // previous string plus that string's first pixel.
                    if (code == available)
                    {
                        pixelStack[top++] = (byte)(first);
                        code = oldcode;
                    }

                    // Walks the prefix chain back to a root, pushing suffixes so that the pixels
                    // pop out in order.
                    while (code > clear)
                    {
                        pixelStack[top++] = suffix[code];
                        code = prefix[code];
                    }

                    first = suffix[code];

                    if (available > 4096)
                    {
                        break;
                    }

                    pixelStack[top++] = suffix[code];
                    if (available < 4096)
                    {
                        prefix[available] = oldcode;
                        suffix[available] = first;
                        available++;
                    }

                    // At 9 bits, reaching slot 512 gives 512 & 511 == 0, so codes widen to 10 bits
                    // with mask 511 + 512 = 1023. No widening happens at 4096, so codes stop at 12
                    // bits.
                    if (((available & code_mask) == 0) && (available < 4096))
                    {
                        codeSize++;
                        code_mask += available;
                    }

                    oldcode = first_keep;
                }
                //先处理最后面的数据。。
                top--;
                imageStream.WriteByte((byte)pixelStack[top]);
                bi++;
            }

            if (_Interlaced)
            {
                byte[] buffer = imageStream.Buffer;
                byte[] copyBuf = new byte[totalSize]; ;

                //每行像素间隔表
                int[] pass = { 0, 8, 4, 8, 2, 4, 1, 2 };

                int line = 0;
                int count1 = 0;

                // Interlaced rows arrive in four passes of (start, step): (0,8), (4,8), (2,4),
                // (1,2), and pass row i goes to row start + step * i. Row counts round up: height
                // 10 gives 2, 1, 2 and 5 rows.
                for (int pass1 = 0; pass1 < 4; pass1++)
                {
                    line = (_Height - pass[2 * pass1] + pass[2 * pass1 + 1] - 1) / pass[2 * pass1 + 1];

                    for (i = 0; i < line; i++)
                    {
                        Buffer.BlockCopy(buffer, count1 * _Width, copyBuf,
                                (pass[2 * pass1] + pass[2 * pass1 + 1] * i) * _Width, _Width);

                        count1++;
                    }
                }

                // The reordered rows go back into imageStream's buffer before it is rewound.
                Buffer.BlockCopy(copyBuf, 0, buffer, 0, totalSize);
            }


            imageStream.Position = 0;

            return imageStream;
        }
    }
}
