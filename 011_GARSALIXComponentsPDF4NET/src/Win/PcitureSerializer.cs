using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.Drawing;

namespace GARSALIX.Components.PDF4NET.Win
{ //class
    
    
    /// <summary>
    /// Represents a GIF image decoder. This is an internal class.
    /// </summary>
     internal class PcitureSerializer
    {
        /// <summary>
        /// Member variable holds the left position of the image.
        /// </summary>
        private int left;
        /// <summary>
        /// Member variable holds the top position of the image.
        /// </summary>
        private int top;
        /// <summary>
        /// Member variable holds the width of the image.
        /// </summary>
        private int width;
        /// <summary>
        /// Member variable holds the height of the image.
        /// </summary>
        private int height;
        /// <summary>
        /// Color index supplied when the instance is created.
        /// </summary>
        private int colorIndex;
        /// <summary>
        /// Byte array holding the pallete of the image.
        /// </summary>
        private byte[] palette;
        /// <summary>
        /// Flag indicates whether the image rows are interlaced.
        /// </summary>
        private bool interlaced;
        /// <summary>
        /// Holds the minimum LZW code size of the image data.
        /// </summary>
        private int codeSize;
        /// <summary>
        /// Holds the transparent color index, -1 if there is none.
        /// </summary>
        private int transparentIndex;
        /// <summary>
        /// Stream to compute image data.
        /// </summary>
        private PDFBlockStream imData;

        /// <summary>
        /// Generatesthe new instance of the serializer class.
        /// </summary>
        /// <param name="inColorIndex">Color index.</param>
        /// <param name="inTransparentIndex">Transparent color index, -1 if there is none.</param>
        /// <param name="inPalette">Pallete of the image.</param>
        internal PcitureSerializer(int inColorIndex, int inTransparentIndex, byte[] inPalette)
        {
            this.colorIndex = inColorIndex;
            this.transparentIndex = inTransparentIndex;
            // inPalette acts as the fallback; SaveBitmap replaces it when the descriptor declares
            // a local color table.
            this.palette = inPalette;

            this.imData = new PDFBlockStream();
        }

        /// <summary>
        /// Image width.
        /// </summary>
        internal int AttachSymbol
        {
            get
            {
                return this.width;
            }
        }

        /// <summary>
        /// Image height.
        /// </summary>
        internal int DisposeMemory
        {
            get
            {
                return this.height;
            }
        }

        /// <summary>
        /// Reads the image descriptor, the local palette and the compressed image data.
        /// </summary>
        /// <param name="inStream">The stream that contains the image data.
        /// </param>
        /// <returns>Returns true in case if image has been successfully  decoded, false - otherwise.</returns>
        internal bool SaveBitmap(System.IO.Stream inStream)
        {
            OutlineTree chunkStream = new OutlineTree(inStream);

            // read image descriptor first
            this.left = chunkStream.ReduceGroup();
            this.top = chunkStream.ReduceGroup();
            this.width = chunkStream.ReduceGroup();
            this.height = chunkStream.ReduceGroup();
            // Rejects any size whose pixel count would overflow int, because CleanToolbox
            // allocates width * height bytes.
            if (this.width < 0 || this.height < 0 || (long)this.width * this.height > int.MaxValue)
            {
                return false;
            }

            // packed fields
            byte flags = (byte)chunkStream.HideAssistant();
            bool hasPlte = (flags & 0x80) == 0x80;
            // The low three bits n give 2^(n+1) entries; for example, 0x07 gives 256 entries, or
            // 768 bytes.
            int entriesCount = 1 << ((flags & 0x07) + 1);
            if (hasPlte)
            {
                // each entry is {R, G, B}
                palette = new byte[3 * entriesCount];
            }
            interlaced = (flags & 0x40) == 0x40;

            // palette
            if (hasPlte)
            {
                // A short read returns false, so decoding never goes on with a half-filled
                // palette.
                if (inStream.Read(palette, 0, palette.Length) != palette.Length)
                {
                    return false;
                }
            }

            // LZW minimum code size
            codeSize = inStream.ReadByte();
            // A limit of 11 keeps the first code width (codeSize + 1) within 12 bits and the clear
            // and end codes inside the 4096-entry tables.
            if (codeSize == -1 || codeSize > 11)
                return false;

            // length of the first data block
            int length = inStream.ReadByte();
            // A sub-block length byte cannot exceed 255. A zero length ends the data, and so does
            // -1 at end of stream, since it fails the length > 0 test.
            byte[] buf = new byte[255];

            while (length > 0)
            {
                if (inStream.Read(buf, 0, length) == length)
                {
                    imData.Write(buf, 0, length);
                }
                else
                {
                    return false;
                }

                // length of the next data block
                length = inStream.ReadByte();
            }
            // Rewind so CleanToolbox decodes from the first byte.
            imData.Position = 0;
            return true;
        }


        /// <summary>
        /// Creates the cos stream representing image from the decoded image data.
        /// </summary>
        /// <param name="includeAlpha">Not used.</param>
        /// <returns>Returns the cos stream representing image.</returns>
        internal PDFCosStream HideDevice(bool includeAlpha)
        {
            PDFCosStream image = new PDFCosStream();
            image[PDFNames.Filter] = PDFNames.FlateDecode;
            image[PDFNames.Subtype] = PDFNames.Image;
            image[PDFNames.Width] = new PDFCosNumber(this.AttachSymbol);
            image[PDFNames.Height] = new PDFCosNumber(this.DisposeMemory);
            image[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            // CleanToolbox runs here, so SaveBitmap must have returned true first.
            image.InternalStream = PathStream.TestIcon(this.CleanToolbox());

            // build and add color key mask in case of transparent color
            if (this.transparentIndex != -1)
            {
                // Equal minimum and maximum make the color key mask hide exactly one palette
                // index.
                PDFCosArray array = new PDFCosArray();

                array.Add(new PDFCosNumber(this.transparentIndex));
                array.Add(new PDFCosNumber(this.transparentIndex));

                image[PDFNames.Mask] = array;
            }


            // Whatever codeSize is, each pixel is one 8-bit index. hival is the entry count minus
            // one; for example, 768 palette bytes give 255.
            PDFCosStream smask = new PDFCosStream();
            smask[PDFNames.Filter] = PDFNames.FlateDecode;
            smask.InternalStream = PathStream.TestIcon(new System.IO.MemoryStream(this.palette));

            PDFCosArray colorSpace = new PDFCosArray();
            colorSpace.Add(PDFNames.Indexed);
            colorSpace.Add(PDFNames.DeviceRGB);
            colorSpace.Add(new PDFCosNumber(this.palette.Length / 3 - 1));
            colorSpace.Add(smask);

            image[PDFNames.ColorSpace] = colorSpace;

            return image;
        }

        /// <summary>
        /// Decompresses the LZW encoded image data from the imData cache and
        /// restores the row order of interlaced images.
        /// </summary>
        /// <returns>The stream holding one color index per pixel.</returns>
        private PDFStream CleanToolbox()
        {           
            // One byte per pixel. The output reaches width * height bytes only if decoding does
            // not stop early.
            PDFMemoryStream output = new PDFMemoryStream(width * height); 

            int pixelCount = width * height;
            int pixLen = codeSize + 1;

            // code_size is the clear code (2^codeSize), the end code follows it, and new table
            // entries start after that. For codeSize 8 these are 256, 257 and 258, with codes
            // starting 9 bits wide.
            int code_size = 1 << codeSize;
            int end_of_information_code = code_size + 1;
            int available = end_of_information_code + 1;

            int old_code = -1;
            int code;
            int old_codeSqrt = (1 << pixLen) - 1;

            int bits = 0;
            int datum = 0;

            // Sized for the largest 12-bit code space.
            int[] prefix = new int[4096];
            int[] suffix = new int[4096];
            int[] pixelStack = new int[4097];
            int pixelStackPointer = 0;
            int pixelIndex = 0;

            int first = 0;
            // Codes below the clear code are roots that decode to themselves.
            for (code = 0; code < code_size; code++)
            {
                prefix[code] = 0;
                suffix[code] = (byte)code;
            }
            // Decode GIF pixel stream.
            while (pixelIndex < pixelCount) {
            // Pop a pixel off the pixel stack.
            if (pixelStackPointer == 0) {


              // Get the next byte from the raster data.
              if (bits < pixLen) {
                // Codes are packed least significant bit first; each new byte goes above the bits
                // already held.
                datum += imData.ReadByte() << bits;
                bits += 8;
                continue;
              }
              code = datum & old_codeSqrt;
              datum >>= pixLen;
              bits -= pixLen;

              // Interpret the code
              if (code > available || code == end_of_information_code) {
                break;
              }

              // A clear code resets the code width and the table and forgets the previous code.
              if (code == code_size) {
                pixLen = codeSize + 1;
                old_codeSqrt = (1 << pixLen) - 1;
                available = code_size + 2;
                old_code = -1;
                continue;
              }

              // The first code after a clear is emitted directly and seeds old_code and first.
              if (old_code == -1) {
                pixelStack[pixelStackPointer++] = suffix[code];
                old_code = code;
                first = code;
                continue;
              }

              int in_code = code;
              // A code equal to the next free slot stands for the previous string plus that
              // string's own first character.
              if (code == available) {            
                pixelStack[pixelStackPointer++] = (byte)first;
                code = old_code;
              }

              // Walks the prefix chain, pushing suffixes last to first so that popping yields them
              // in order.
              while (code > code_size) {
                pixelStack[pixelStackPointer++] = suffix[code];
                code = prefix[code];
              }

              first = suffix[code];

              // Once the table is full, decoding stops instead of adding entries.
              if (available >= 4096) {
                break;
              }
              pixelStack[pixelStackPointer++] = suffix[code];
              prefix[available] = old_code;
              suffix[available] = first;
              available++;

              // When the next code no longer fits, the code width grows by one bit, up to 12.
              if (available == old_codeSqrt + 1 && available < 4096) {
                pixLen++;
                old_codeSqrt = (1 << pixLen) - 1;
              }

              // in_code keeps the code as read, because the chain walk overwrote code.
              old_code = in_code;
            }
            // One pixel is popped per outer pass; this line is reached only with a non-empty
            // stack.
            pixelStackPointer--;
            output.WriteByte((byte)pixelStack[pixelStackPointer]);        
            pixelIndex++;
          }
                
            if(interlaced)
            {                
                //rearrange pixels as rows according to the interlacing passes
                byte[] pixels = output.Buffer;
                                
                byte[] buf = new byte[pixelCount];
                // Pairs of start row and row step for the four passes: 0/8, 4/8, 2/4 and 1/2.
                int[] InterlacingCalcTable = {0,8,4,8,2,4,1,2};
                int rows = 0;
                int loc = 0;
                
                for (int i = 0; i < 4; i++)
                {
                  // Row count of a pass, rounded up: (height - start) / step. For height 10 the
                  // passes hold 2, 1, 2 and 5 rows, 10 in total.
                  rows =
                    (height - InterlacingCalcTable[2 * i] + InterlacingCalcTable[2 * i + 1] - 1) /
                    InterlacingCalcTable[2 * i + 1];
                  for (int j = 0; j < rows; j++)
                  {
                    // Decoded rows arrive in pass order; each is copied to its display row in buf.
                    Buffer.BlockCopy(
                      pixels,
                      loc * width,
                      buf,
                      (InterlacingCalcTable[2 * i] + InterlacingCalcTable[2 * i + 1] * j) * width,
                      width);
                    loc++;
                  }                  
                }                
                
                // The copy back is done in place, so output keeps its length and only its position
                // is reset below.
                Buffer.BlockCopy(buf, 0, pixels, 0, pixelCount);
            }



            output.Position = 0;
            return output;
        }


    } //class




} //namespace
