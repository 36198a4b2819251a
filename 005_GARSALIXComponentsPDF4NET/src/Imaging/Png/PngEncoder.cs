/*
 * Writes raw image samples from the input PDFStream out as a PNG file. Encode writes the
 * signature, an IHDR chunk built by CreateHeader, a PLTE chunk when a palette is set, a single
 * IDAT chunk holding every row, and an empty IEND chunk. CreateHeader must run before
 * WriteImageData: it picks the PNG color type and returns, through its ref argument, the number of
 * components per pixel, which sets the row length. Each chunk is framed as a big-endian length, a
 * four-byte type, the data, and then a CRC-32 over the type and data.
 */
using System;
using System.ComponentModel;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;


namespace GARSALIX.Components.PDF4NET.Imaging.Png
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PngEncoder : ImageEncoder
    {
        /// <summary>
        /// Fixed eight-byte file signature, written before any chunk.
        /// </summary>
        private static byte[] pngSignature = new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
        /// <summary>
        /// When non-null, this forces color type 3 and is written unchanged as the PLTE chunk data.
        /// </summary>
        private byte[] palette;
        private PDFColorSpaceType colorSpaceType;

        #region Constructor

        [EditorBrowsable(EditorBrowsableState.Never)]
        public PngEncoder(Int32 width, Int32 height, PDFStream input)
            : base(width, height, input)
        {
            // Bit depth starts at 8. CreateHeader forces gray when it is 1.
            bitsPerComponent = 8;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the palette. Setting a non-null value switches the output to indexed color.
        /// </summary>
        internal byte[] AddProcess
        {
            get
            {
                return palette;
            }
            set
            {
                palette = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public PDFColorSpaceType ColorSpaceType
        {
            get
            {
                return colorSpaceType;
            }
            set
            {
                colorSpaceType = value;
            }
        }
        #endregion


        #region IImageEncoder Members
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Encode(Stream outputStream)
        {
            //The PNG signature		
            outputStream.Write(pngSignature, 0, pngSignature.Length);
            int componentsNumber = 1;
            byte[] imageHeader = CreateHeader(ref componentsNumber);
            WriteChunk(outputStream, "IHDR", imageHeader);
            if (palette != null)
            {
                WriteChunk(outputStream, "PLTE", palette);
            }

            WriteImageData(outputStream, componentsNumber);
            //End chunk
            WriteChunk(outputStream, "IEND", null);
        }
        #endregion

        private void WriteChunk(Stream output, string chunkType, byte[] data)
        {
            // Length and CRC are written most significant byte first. Null data writes a
            // zero-length chunk such as IEND, whose CRC covers only the type bytes.
            int length = data != null ? data.Length : 0;

            output.WriteByte((byte)((length >> 24) & 0xff));
            output.WriteByte((byte)((length >> 16) & 0xff));
            output.WriteByte((byte)((length >> 8) & 0xff));
            output.WriteByte((byte)((length >> 0) & 0xff));

            // The CRC below is computed over these encoded type bytes and the data, not over the
            // length field.
            byte[] chunkId = GARSALIX.Components.PDF4NET.NetStandard.CodePageEncoding.Shared.Encode(chunkType);
            output.Write(chunkId, 0, chunkId.Length);

            if (data != null)
            {
                output.Write(data, 0, data.Length);
            }

            Crc32 crc = new Crc32();
            crc.SlurpBlock(chunkId, 0, chunkId.Length);

            if (data != null)
            {
                crc.SlurpBlock(data, 0, data.Length);
            }

            int crcValue = crc.Crc32Result;

            output.WriteByte((byte)((crcValue >> 24) & 0xff));
            output.WriteByte((byte)((crcValue >> 16) & 0xff));
            output.WriteByte((byte)((crcValue >> 8) & 0xff));
            output.WriteByte((byte)((crcValue >> 0) & 0xff));
        }


        private void WriteImageData(Stream output, Int32 componentsCount)
        {
            byte[] buffer = new Byte[65536];

            PDFBlockStream imageData = new PDFBlockStream();

            // Rows round bits up to whole bytes. Width 10 with 3 components at 8 bits gives 30
            // bytes, while width 10 gray at 1 bit gives (10 + 7) / 8 = 2.
            byte[] row = new byte[(width * componentsCount * bitsPerComponent + 7) / 8];
            int bytes;
            for (int i = 0; i < height; i++)
            {
                // Each row is prefixed with filter type 0, meaning no per-row filtering.
                imageData.WriteByte(0);
                bytes = input.Read(row, 0, row.Length);
                imageData.Write(row, 0, row.Length);
            }

            // The whole scanline block is buffered and passed through Filter.ConnectQueue. The
            // returned stream's length becomes the IDAT length, so all image data is held in
            // memory before writing.
            imageData = GARSALIX.Components.PDF4NET.Core.Filters.Filter.ConnectQueue(imageData);

            int length = (int)imageData.Length;

            output.WriteByte((byte)((length >> 24) & 0xff));
            output.WriteByte((byte)((length >> 16) & 0xff));
            output.WriteByte((byte)((length >> 8) & 0xff));
            output.WriteByte((byte)((length >> 0) & 0xff));

            // The IDAT type is written directly rather than through WriteChunk, which only accepts
            // a byte array.
            byte[] IDAT = new byte[] { 0x49, 0x44, 0x41, 0x54 };

            output.Write(IDAT, 0, IDAT.Length);

            imageData.WriteTo(output);

            Crc32 imageCrc = new Crc32();

            imageCrc.SlurpBlock(IDAT, 0, IDAT.Length);

            // Rewinding lets the CRC pass read the chunk data again from its first byte, in 64 KB
            // pieces.
            imageData.Position = 0;

            bytes = imageData.Read(buffer, 0, buffer.Length);
            while (bytes > 0)
            {
                imageCrc.SlurpBlock(buffer, 0, bytes);
                bytes = imageData.Read(buffer, 0, buffer.Length);
            }

            int imageCrcValue = imageCrc.Crc32Result;

            output.WriteByte((byte)((imageCrcValue >> 24) & 0xff));
            output.WriteByte((byte)((imageCrcValue >> 16) & 0xff));
            output.WriteByte((byte)((imageCrcValue >> 8) & 0xff));
            output.WriteByte((byte)((imageCrcValue >> 0) & 0xff));
        }

        private byte[] CreateHeader(ref int componentsCount)
        {
            componentsCount = 1;
            byte colorType = 0;

            // The order of checks matters: a palette wins, then a gray image is detected, then
            // RGBA and RGB are told apart by input length. For 100 x 50 pixels, 20000 bytes gives
            // type 6 with 4 components, 15000 gives type 2 with 3, and 5000 gives gray.
            if (palette != null)
            {
                colorType = 3;
                componentsCount = 1;
            }
            else
                if (((colorSpaceType == PDFColorSpaceType.Gray) || (input.Length == width * height)) || (bitsPerComponent == 1))
                {
                    colorType = 0;
                    componentsCount = 1;
                }
                else
                    if (input.Length == width * height * 4)
                    {
                        colorType = 6;
                        componentsCount = 4;
                    }
                    else
                    {
                        colorType = 2;
                        componentsCount = 3;
                    }

            // The IHDR data is 13 bytes: big-endian width and height, bit depth, color type, and
            // then zero for the compression, filter and interlace methods.
            return new byte[]
			{
				(byte) ((width >> 24) & 0xff),
				(byte) ((width >> 16) & 0xff),
				(byte) ((width >>  8) & 0xff),
				(byte) ((width >>  0) & 0xff),
				(byte) ((height >> 24) & 0xff),
				(byte) ((height >> 16) & 0xff),
				(byte) ((height >>  8) & 0xff),
				(byte) ((height >>  0) & 0xff),
				(byte) bitsPerComponent,
				colorType,
				0, 0, 0
			};
        }
    }
}
