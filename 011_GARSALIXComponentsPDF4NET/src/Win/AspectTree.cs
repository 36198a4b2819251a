/*
 * Reads a bitmap (BMP) from a stream and turns it into a PDF image stream object. ClearDatabase
 * checks the headers and loads a palette for 1, 4 and 8-bit images. It then copies pixel rows in
 * top-to-bottom order into imageStream, converting 16, 24 and 32-bit pixels to RGB triples and
 * moving 32-bit alpha bytes into a separate alphaStream. TestDeployment must run after
 * ClearDatabase, because it builds the image dictionary from the width, height, bit count, palette
 * and streams that ClearDatabase left in the fields. ConnectDisk is a separate static test of a
 * stream's first eight bytes.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Imaging.Bmp;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Keeps decoder state between the two calls. imageStream is created once in the constructor,
    /// so a second ClearDatabase call appends its rows after those of the first.
    /// </summary>
    class AspectTree
    {
        int width, height;
        int bitCount;
        /// <summary>
        /// Three bytes per colour-table entry; set only for bit counts 1, 4 and 8.
        /// </summary>
        byte[] palette;

        /// <summary>
        /// Created only by the 32-bit branch; TestDeployment adds an SMask exactly when it is
        /// non-null.
        /// </summary>
        PDFBlockStream alphaStream;
        PDFBlockStream imageStream;

        internal AspectTree()
        {
            imageStream = new PDFBlockStream();
        }

        /// <summary>
        /// Parses the headers from the stream's current position, then seeks to absolute positions,
        /// so the stream must be seekable with a known Length. Throws BmpDecodeException for a
        /// wrong signature or for sizes that cannot fit in the stream.
        /// </summary>
        internal void ClearDatabase(Stream stream)
        {
            BinaryReader reader = new BinaryReader(
                                       stream);

            if (reader.ReadInt16() != 0x4D42)
            {
                throw new BmpDecodeException(
                    AddinList.ToggleFile(27089));
            }
            reader.ReadBytes(8);//Ignore file size info, also four bytes are unknown and reserved 
            // dataOffset is the absolute position of the pixel data; headerSize is the info
            // header's length, used later to find the colour table.
            int dataOffset = reader.ReadInt32();
            int headerSize = reader.ReadInt32();
            this.width = reader.ReadInt32();
            this.height = reader.ReadInt32();

            // Checked before anything is allocated. Capping width at int.MaxValue / 4 keeps 4 *
            // width in the 32-bit branch from overflowing, and int.MinValue is excluded because
            // negating it overflows. Requiring at least one byte per row after dataOffset limits
            // the size of the rows array by the stream length.
            if (this.width < 1 || this.width > int.MaxValue / 4 ||
                this.height == int.MinValue ||
                dataOffset < 0 || dataOffset > stream.Length ||
                Math.Abs((long) this.height) > stream.Length - dataOffset)
            {
                throw new BmpDecodeException(
                    AddinList.ToggleFile(27089));
            }

            // rows[i] is the stored row that becomes output row i. A negative height means rows
            // are taken in stored order; a positive height puts the last stored row on top, e.g.
            // height 3 gives {2, 1, 0}.
            int[] rows = new int[this.height < 0 ? -this.height : this.height];
            if (this.height < 0)
            {
                this.height = -this.height;
                for (int i = 0; i < this.height; i++)
                {
                    rows[i] = i;
                }
            }
            else
            {
                for (int i = 0; i < this.height; i++)
                {
                    rows[i] = this.height -
                                               i - 1;
                }
            }

            // Skips the plane count. The colour table starts right after the info header, at the
            // 14-byte file header plus headerSize, so it is read after a seek there.
            reader.ReadInt16();
            bitCount = reader.ReadInt16();
            reader.ReadBytes(24);
                //Ignore at least 24 bytes of info
            stream.Seek(14 + headerSize, SeekOrigin.Begin);

            // Exact check now that bitCount is known: the padded row size times height must fit
            // after dataOffset. GetRowStride returns long, so this product cannot wrap.
            if (GetRowStride(this.width, bitCount) * this.height > stream.Length - dataOffset)
            {
                throw new BmpDecodeException(
                    AddinList.ToggleFile(27089));
            }

            // 2^bitCount entries, e.g. 256 for 8-bit, each four bytes in the file. The first three
            // bytes are stored in reverse order, turning the file's B, G, R into R, G, B for
            // DeviceRGB, and the fourth is skipped.
            if (bitCount == 1 || bitCount == 4 || bitCount == 8)
            {
                //Create color table
                int colorCount = (int) Math.Pow(2, bitCount);
                palette = new byte[3*colorCount];
                for (int i = 0; i < colorCount; i++)
                {
                    palette[3*i + 2] = reader.ReadByte();
                    palette[3*i + 1] = reader.ReadByte();
                    palette[3*i] = reader.ReadByte();
                    reader.ReadByte();
                }
            }

            // Each branch still seeks to dataOffset + row * stride for every row, because rows are
            // not visited in file order when height is positive.
            stream.Seek(dataOffset, SeekOrigin.Begin);

            switch (bitCount)
            {
                    #region case 1
                case 1:
                    {
                        // stride is the file's row size padded to a multiple of four bytes;
                        // rowLength counts only the bytes holding pixels. For width 10 there are 2
                        // data bytes and a stride of 4, so 2 bytes per row reach imageStream and
                        // the padding is dropped.
                        int stride = (this.width + 7)/8;
                        int rowLength = stride;

                        if (stride%4 != 0)
                        {
                            stride += 4 - stride%4;
                        }

                        byte[] buffer = new byte[stride];

                        foreach (int row in rows)
                        {
                            stream.Seek(
                                dataOffset + row*stride, SeekOrigin.Begin);
                            stream.Read(
                                buffer, 0, stride);
                            imageStream.Write(
                                buffer, 0, rowLength);
                        }

                        break;
                    }
                    #endregion

                    #region case 4
                case 4:
                    {
                        // Two pixels per byte: width 5 gives 3 data bytes padded to a stride of 4,
                        // and only those 3 are written.
                        int stride = (this.width + 1)/2;

                        if (stride%4 != 0)
                        {
                            stride += 4 - stride%4;
                        }

                        byte[] buffer = new byte[stride];
                        int rowLength = ((this.width + 1)/2);

                        foreach (int row in rows)
                        {
                            stream.Seek(
                                dataOffset + row*stride, SeekOrigin.Begin);
                            stream.Read(
                                buffer, 0, stride);
                            imageStream.Write(
                                buffer, 0, rowLength);
                        }

                        break;
                    }
                    #endregion

                    #region case 8
                case 8:
                    {
                        int stride = this.width;

                        if (stride%4 != 0)
                        {
                            stride += 4 - stride%4;
                        }

                        byte[] buffer = new byte[stride];

                        foreach (int row in rows)
                        {
                            stream.Seek(
                                dataOffset + row*stride, SeekOrigin.Begin);
                            stream.Read(
                                buffer, 0, stride);
                            imageStream.Write(
                                buffer, 0,
                                this.width);
                        }

                        break;
                    }
                    #endregion

                    #region case 16
                case 16:
                    {
                        // Two bytes per pixel, each pixel expanded to three bytes, so imageStream
                        // gets 3 * width bytes per row.
                        int stride = 2*this.width;

                        if (stride%4 != 0)
                        {
                            stride += 4 - stride%4;
                        }

                        byte[] buffer = new byte[stride];

                        byte[] rgb =
                            new byte[3*this.width];

                        foreach (int row in rows)
                        {
                            stream.Seek(
                                dataOffset + row*stride, SeekOrigin.Begin);
                            stream.Read(
                                buffer, 0, stride);

                            for (int x = 0;
                                 x < this.width;
                                 x++)
                            {
                                int source = 2*x;
                                int target = 3*x;

                                // Little-endian 16-bit value split into three 5-bit fields (bits
                                // 10-14, 5-9 and 0-4) in that output order. Each field is scaled
                                // from 0..31 to 0..255 and truncated by the cast: 31 gives 255, 16
                                // gives 131.
                                int pixel = buffer[source] +
                                               buffer[
                                                   source + 1] *
                                               256;
                                rgb[target] =
                                    (byte) ((((pixel & 0x7C00) >> 10)/
                                             31.0f)*255);
                                rgb[target + 1] =
                                    (byte) ((((pixel & 0x3E0) >> 5)/
                                             31.0f)*255);
                                rgb[target + 2] =
                                    (byte) (((pixel & 0x1F)/31.0f)*
                                            255);
                            }
                            imageStream.Write(
                                rgb, 0, rgb.Length);
                        }

                        break;
                    }
                    #endregion

                    #region case 24
                case 24:
                    {
                        // The loop swaps the first and third byte of each triple, turning B, G, R
                        // into R, G, B.
                        int stride = 3*this.width;

                        if (stride%4 != 0)
                        {
                            stride += 4 - stride%4;
                        }

                        byte[] buffer = new byte[stride];

                        byte[] rgb =
                            new byte[3*this.width];

                        foreach (int row in rows)
                        {
                            stream.Seek(
                                dataOffset + row*stride, SeekOrigin.Begin);
                            stream.Read(
                                buffer, 0, stride);

                            for (int x = 0;
                                 x < this.width;
                                 x++)
                            {
                                int source = 3*x;
                                int target = 3*x;

                                rgb[target] =
                                    buffer[source + 2];
                                rgb[target + 1] =
                                    buffer[source + 1];
                                rgb[target + 2] =
                                    buffer[source];
                            }
                            imageStream.Write(
                                rgb, 0, rgb.Length);
                        }

                        break;
                    }
                    #endregion

                    #region case 32
                case 32:
                    {
                        // Created here so TestDeployment sees a non-null alphaStream and attaches
                        // it as a soft mask.
                        alphaStream = new PDFBlockStream();

                        // 4 * width is already a multiple of four, so no padding step is needed.
                        int stride = 4*this.width;

                        byte[] buffer = new byte[stride];
                        byte[] rgb =
                            new byte[3*this.width];
                        byte[] alpha =
                            new byte[this.width];

                        foreach (int row in rows)
                        {
                            stream.Seek(
                                dataOffset + row*stride, SeekOrigin.Begin);
                            stream.Read(
                                buffer, 0, stride);

                            for (int x = 0;
                                 x < this.width;
                                 x++)
                            {
                                int source = 4*x;
                                int target = 3*x;

                                rgb[target] =
                                    buffer[source + 2];
                                rgb[target + 1] =
                                    buffer[source + 1];
                                rgb[target + 2] =
                                    buffer[source];
                                // The fourth byte of each pixel becomes one alpha byte, so
                                // alphaStream gets width * height bytes, matching the 8-bit
                                // DeviceGray mask TestDeployment declares.
                                alpha[x] =
                                    buffer[source + 3];
                            }
                            imageStream.Write(
                                rgb, 0, rgb.Length);
                            alphaStream.Write(
                                alpha, 0, alpha.Length);
                        }

                        break;
                    }
                    #endregion
            }
        }

        /// <summary>
        /// Builds a new image object from the state ClearDatabase left. Called before it, this
        /// would find no palette and an empty imageStream.
        /// </summary>
        internal PDFCosStream TestDeployment()
        {
            PDFCosStream image = new PDFCosStream();
            image[PDFNames.Subtype] = PDFNames.Image;

            image[PDFNames.Width] = new PDFCosNumber(
                width);
            image[PDFNames.Height] = new PDFCosNumber(
                height);
            // Bit counts above 8 were expanded to 8 bits per RGB channel during decoding, so 16,
            // 24 and 32 all report 8.
            image[PDFNames.BitsPerComponent] = new PDFCosNumber(
                bitCount <= 8 ? bitCount : 8);

            imageStream.Position = 0; // Reset position to be read from the beginning

            switch (bitCount)
            {
                // Indexed colour space with high index 1, meaning two palette entries, given as
                // the raw palette bytes.
                case 1:
                    PDFCosArray indexed = new PDFCosArray();
                    indexed.Add(PDFNames.Indexed);
                    indexed.Add(PDFNames.DeviceRGB);
                    indexed.Add(new PDFCosNumber(1));
                    indexed.Add(new PDFCosBinaryString(palette));
                    image[PDFNames.ColorSpace] = indexed;
                    break;
                case 4:
                case 8:
                    {
                        PDFIndexedColorSpace colorSpace =
                            new PDFIndexedColorSpace();
                        colorSpace.BaseColorSpace = new PDFRgbColorSpace();
                        // The shift gives the entry count: 16 for 4-bit and 256 for 8-bit,
                        // matching the palette ClearDatabase read.
                        colorSpace.ColorCount = 0x01 << bitCount;
                        colorSpace.ColorTable = palette;
                        image[PDFNames.ColorSpace] = colorSpace.CosObject;
                        break;
                    }
                case 16:
                case 24:
                case 32:
                    image[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
                    break;
            }

            // Declares FlateDecode for the data that TextFileToken.NavigateProject produces from
            // imageStream.
            image[PDFNames.Filter] = PDFNames.FlateDecode;
            image.InternalStream =
                TextFileToken.NavigateProject(imageStream);

            // The mask shares the image's width and height and has one 8-bit gray sample per
            // pixel.
            if (alphaStream != null)
            {
                //Add alpha channel as SMask
                PDFCosStream mask = new PDFCosStream();
                mask[PDFNames.Width] = new PDFCosNumber(
                    width);
                mask[PDFNames.Height] = new PDFCosNumber(
                    height);
                mask[PDFNames.BitsPerComponent] = new PDFCosNumber(
                    8);
                mask[PDFNames.Subtype] = PDFNames.Image;
                mask[PDFNames.ColorSpace] = PDFNames.DeviceGray;
                mask[PDFNames.Filter] = PDFNames.FlateDecode;
                mask.InternalStream =
                    TextFileToken.NavigateProject(alphaStream);

                image[PDFNames.SMask] = mask;
            }

            return image;
        }

        /// <summary>
        /// Padded BMP row size in bytes, computed in long so that width * bitCount cannot overflow.
        /// Width 10 at 24 bits gives (240 + 7) / 8 = 30, padded to 32.
        /// </summary>
        private static long GetRowStride(int width, int bitCount)
        {
            long stride = ((long) width * bitCount + 7) / 8;
            if (stride % 4 != 0)
            {
                stride += 4 - stride % 4;
            }
            return stride;
        }

        /// <summary>
        /// Reads eight bytes from the current position, which advances the stream, and returns true
        /// only when all of them match. A shorter stream leaves zeros in the buffer, so it fails
        /// the first test.
        /// </summary>
        internal static bool ConnectDisk(Stream stream)
        {
            byte[] signature = new byte[8];
            stream.Read(signature, 0, 8);
            if (signature[0] == 137)
            {
                if (signature[1] == 80 &&
                    signature[2] == 78 &&
                    signature[3] == 71 &&
                    signature[4] == 13 &&
                    signature[5] == 10 &&
                    signature[6] == 26 &&
                    signature[7] == 10)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
