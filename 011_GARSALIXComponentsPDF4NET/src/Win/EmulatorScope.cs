/*
 * Turns a PNG byte stream into a PDF image stream. PrintQueue must run first: it checks the
 * signature, walks the chunks and keeps the header values, palette and transparency bytes in
 * fields. It also joins all IDAT data, decodes it and leaves the pixel rows in imageData.
 * ConnectTemplate then reads those fields to build the image dictionary, picking a color space by
 * color type. It also builds an optional soft mask, either from the palette transparency table or
 * by having SplitAlpha pull interleaved alpha out of each row.
 */
namespace GARSALIX.Components.PDF4NET.Win {
  using GARSALIX.Components.PDF4NET.Core;
  using GARSALIX.Components.PDF4NET.Core.Filters;

  internal class EmulatorScope {
    private int width;
    private int height;
    private int bitDepth;
    private int colorType;
    private PDFBlockStream palette;
    private PDFBlockStream transparency;
    private PDFBlockStream imageData;
    internal EmulatorScope() {
      imageData = new PDFBlockStream();
    }
    /// <summary>
    /// Reads the whole PNG from the stream's current position, filling the fields that
    /// ConnectTemplate later reads.
    /// </summary>
    internal void PrintQueue(System.IO.Stream stream) {
      byte[] buffer = new byte[1024];
      if (!ExtractPackage(stream)) {
        throw new GARSALIX.Components.PDF4NET.Imaging.Png.PngDecodeException(FileAttribute.DisablePackage(26249));
      }
      // Predictor 15 selects PNG row predictors. The same colors object is stored here and changed
      // in place by the IHDR case, so decodeParms sees the real sample count without being
      // rebuilt.
      GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary decodeParms = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary();
      decodeParms[GARSALIX.Components.PDF4NET.Core.PDFNames.Predictor] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(15d);
      GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber colors = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(3d);
      decodeParms[GARSALIX.Components.PDF4NET.Core.PDFNames.Colors] = colors;
      DiskSet reader = new DiskSet(stream);
      int count = buffer.Length;
      int read = 0;
      int interlace = 0;
      bool running = true;
      int length, chunkType;
      GARSALIX.Components.PDF4NET.Core.PDFBlockStream chunkData;
      while (running) {
        // Each chunk starts with a length word and then a type word. Only the data bytes counted
        // by length belong to the chunk.
        length = reader.ReduceStore();
        chunkType = reader.ReduceStore();
        // A zero type word is taken as corrupt or truncated input and aborts decoding.
        if (chunkType == 0) {
          throw new GARSALIX.Components.PDF4NET.Imaging.Png.PngDecodeException(FileAttribute.DisablePackage(26332));
        }
        if (chunkType == 1229278788) {
          // IEND
          running = false;
        } else {
          switch (chunkType) {
            case 1229472850: // IHDR
            width = reader.ReduceStore();
            decodeParms[GARSALIX.Components.PDF4NET.Core.PDFNames.Columns] = new
            GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber((double)this
            .width);
            height = reader.ReduceStore();
            // The remaining header fields are read one by one: bit depth, color type, two ignored
            // fields, then the interlace flag.
            bitDepth = reader.QuoteAssistant();
            decodeParms[GARSALIX.Components.PDF4NET.Core.PDFNames.BitsPerComponent] = new
            GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber((double)bitDepth
            );
            colorType = reader.QuoteAssistant();
            // Colors is the number of samples per pixel. Palette indexes count as one sample, gray
            // plus alpha as two, and RGBA as four. Other color types keep the default of 3.
            switch (colorType) {
              case 0:
              case 3: colors.Value = 1d;
              break;
              case 2: colors.Value = 3d;
              break;
              case 4: colors.Value = 2d;
              break;
              case 6: colors.Value = 4d;
              break;
            }
            reader.QuoteAssistant();
            reader.QuoteAssistant();
            interlace = reader.QuoteAssistant();
            break;
            case 1347179589: // PLTE
            palette = new
            PDFBlockStream();
            // Copies the palette bytes in blocks of up to 1024. It stops early if the stream runs
            // out.
            while (length > 0) {
              count = System.Math.Min(length, buffer.Length);
              read = stream.Read(buffer, 0, count);
              if (read <= 0) {
                break;
              }
              palette.Write(buffer, 0, read);
              length -= read;
            }
            break;
            case 1229209940: // IDAT
            chunkData = new PDFBlockStream();
            // Unlike the palette and tRNS loops, a short read here throws, because incomplete
            // compressed data cannot be decoded.
            while (length > 0) {
              count = System.Math.Min(length, buffer.Length);
              read = stream.Read(buffer, 0, count);
              if (read != count) {
                throw new GARSALIX.Components.PDF4NET.Imaging.Png.PngDecodeException(FileAttribute.DisablePackage(26409));
              }
              chunkData.Write(buffer, 0, count);
              length -= count;
            }
            // Image data may be split over several IDAT chunks, so each chunk is appended to
            // imageData in file order.
            chunkData.WriteTo(imageData);
            break;
            case 1951551059: // tRNS
            transparency = new PDFBlockStream();
            while (length > 0) {
              count = System.Math.Min(length, buffer.Length);
              read = stream.Read(buffer, 0, count);
              if (read <= 0) {
                break;
              }
              transparency.Write(buffer, 0, read);
              length -= read;
            }
            break;
            // Unhandled chunks are skipped along with the 4 bytes after their data. `continue`
            // bypasses the common 4-byte skip below, so those bytes are not skipped twice.
            default:
            stream.Seek((long)(length + 4),
            System.IO.SeekOrigin.Current);
            continue;
          }
          // Skips the 4 bytes that follow each handled chunk's data. For IHDR, that is after its
          // 13 header bytes.
          stream.Seek(4L, System.IO.SeekOrigin.Current);
        }
      }
      // Rewinds the joined data so the filter reads it from the start. imageData is then emptied
      // and reused as the output for the decoded rows.
      imageData.Position = 0L;
      PDFBlockStream inflated = Filter.ConnectTemplate(imageData);
      imageData.SetLength(0L, false);
      // Non-interlaced data goes through predictor decoding driven by decodeParms. Interlaced data
      // is handed to LoadBookmark along with the pixel size.
      if (interlace == 0) {
        Filter.ExtractPackage(inflated, decodeParms, imageData);
        return;
      }
      // Rounds bits per pixel up to whole bytes. For example, 16-bit RGB gives (16*3+7)/8 = 6, and
      // 8-bit RGBA gives (8*4+7)/8 = 4.
      int bytesPerPixel = (bitDepth * (int)colors.Value + 7) / 8;
      Filter.LoadBookmark(inflated, this.width,
      height, bytesPerPixel, imageData);
    }
    /// <summary>
    /// Builds the PDF image stream from the state left by PrintQueue, adding an SMask entry when
    /// there is alpha to show.
    /// </summary>
    internal
    GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream ConnectTemplate() {
      GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream image = new
      GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream();
      image[GARSALIX.Components.PDF4NET.Core.PDFNames.Subtype] = GARSALIX.Components
      .PDF4NET.Core.PDFNames.Image;
      image[GARSALIX.Components.PDF4NET.Core.PDFNames.Width] = new GARSALIX.Components
      .PDF4NET.Core.Cos.PDFCosNumber((double)width);
      image[GARSALIX.Components.PDF4NET.Core.PDFNames.Height] = new GARSALIX.Components
      .PDF4NET.Core.Cos.PDFCosNumber((double)height);
      image[GARSALIX.Components.PDF4NET.Core.PDFNames.BitsPerComponent] = new GARSALIX
      .Components.PDF4NET.Core.Cos.PDFCosNumber((double)bitDepth);
      imageData.Position = 0L;
      PDFBlockStream softMask = null;
      int type = colorType;
      switch (type) {
        case 0: image[GARSALIX.Components.PDF4NET.Core.PDFNames.ColorSpace] = GARSALIX
        .Components.PDF4NET.Core.PDFNames.DeviceGray;
        break;
        case 2: image[GARSALIX.Components.PDF4NET.Core.PDFNames.ColorSpace] = GARSALIX
        .Components.PDF4NET.Core.PDFNames.DeviceRGB;
        break;
        case 3: GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream paletteStream = new
        GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream();
        // The palette is compressed with Filter.ConnectForm and marked FlateDecode, and it becomes
        // the lookup table of the Indexed color space.
        paletteStream.InternalStream = Filter.ConnectForm(palette);
        paletteStream[GARSALIX.Components.PDF4NET.Core.PDFNames.Filter] = GARSALIX.Components
        .PDF4NET.Core.PDFNames.FlateDecode;
        GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray colorSpace = new GARSALIX
        .Components.PDF4NET.Core.Cos.PDFCosArray();
        colorSpace.Add(GARSALIX.Components.PDF4NET.Core.PDFNames.Indexed);
        colorSpace.Add(GARSALIX.Components.PDF4NET.Core.PDFNames.DeviceRGB);
        // The highest palette index is the entry count minus one. For example, 768 palette bytes
        // give 256 RGB entries and a value of 255.
        colorSpace.Add(new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber((double)
        (palette.Length / 3L - 1L)));
        colorSpace.Add(paletteStream);
        image[GARSALIX.Components.PDF4NET.Core.PDFNames.ColorSpace] = colorSpace;
        // The tRNS bytes hold one alpha value per palette index. Indexes past the end of the table
        // count as opaque (255).
        if (transparency != null) {
          softMask = new PDFBlockStream();
          byte[] alphaTable = transparency.ToArray();
          int depth = bitDepth;
          // Only 4-bit and 8-bit indexes are mapped. At other depths softMask stays empty, so the
          // length check below leaves out the SMask.
          if (depth != 4) {
            if (depth == 8) {
              for (int i = 0; i < width * height; i++) {
                int index = imageData.ReadByte();
                if (index >= 0 && index < alphaTable.Length) {
                  softMask.WriteByte(alphaTable[index]);
                } else {
                  softMask.WriteByte((byte)255);
                }
              }
            }
          } else {
            // At 4 bits each byte holds two pixels, high nibble first. With an odd width, the last
            // byte's low nibble is padding and is ignored. For example, width 5 reads 3 bytes per
            // row and writes 5 alpha bytes.
            for (int row = 0; row < height; row++) {
              for (int column = 0; column < width; column += 2) {
                int packed = imageData.ReadByte();
                int index = packed >> 4 & 15;
                if (index >= 0 && index < alphaTable.Length) {
                  softMask.WriteByte(alphaTable[index]);
                } else {
                  softMask.WriteByte((byte)255);
                }
                if (column + 1 < width) {
                  index = packed & 15;
                  if (index >= 0 && index < alphaTable.Length) {
                    softMask.WriteByte(alphaTable[index]);
                  } else {
                    softMask.WriteByte((byte)255);
                  }
                }
              }
            }
          }
          // Both streams are rewound, because imageData was read through here and is read again
          // when compressed below.
          softMask.Position = 0L;
          imageData.Position = 0L;
        }
        break;
        case 4: softMask = new PDFBlockStream();
        // imageData is replaced with the color-only samples, and the alpha samples go into
        // softMask.
        imageData = SplitAlpha(imageData, softMask);
        image[GARSALIX.Components.PDF4NET.Core.PDFNames.ColorSpace] = GARSALIX.Components.PDF4NET.Core.PDFNames.DeviceGray;
        break;
        case 6: softMask = new PDFBlockStream();
        imageData = SplitAlpha(imageData, softMask);
        image[GARSALIX.Components.PDF4NET.Core.PDFNames.ColorSpace] = GARSALIX.Components.PDF4NET.Core.PDFNames.DeviceRGB;
        break;
      }
      // The pixel data, minus any alpha, is compressed with Filter.ConnectForm and labeled
      // FlateDecode to match.
      image[GARSALIX.Components.PDF4NET.Core.PDFNames.Filter] = GARSALIX.Components.PDF4NET.Core.PDFNames.FlateDecode;
      image.InternalStream = Filter.ConnectForm(imageData);
      // The mask is only attached when it has bytes. SplitAlpha empties it when every pixel is
      // fully opaque.
      if (softMask != null && softMask.Length > 0L) {
        GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream mask = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream();
        mask[GARSALIX.Components.PDF4NET.Core.PDFNames.Width] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber((double)width);
        mask[GARSALIX.Components.PDF4NET.Core.PDFNames.Height] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber((double)height);
        mask[GARSALIX.Components.PDF4NET.Core.PDFNames.BitsPerComponent] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(8d);
        mask[GARSALIX.Components.PDF4NET.Core.PDFNames.Filter] = GARSALIX.Components.PDF4NET.Core.PDFNames.FlateDecode;
        mask[GARSALIX.Components.PDF4NET.Core.PDFNames.Subtype] = GARSALIX.Components.PDF4NET.Core.PDFNames.Image;
        mask[GARSALIX.Components.PDF4NET.Core.PDFNames.ColorSpace] = GARSALIX.Components.PDF4NET.Core.PDFNames.DeviceGray;
        mask.InternalStream = Filter.ConnectForm(softMask);
        image[GARSALIX.Components.PDF4NET.Core.PDFNames.SMask] = mask;
      }
      return image;
    }
    /// <summary>
    /// Splits rows of interleaved color and alpha into color-only rows, which it returns, and one
    /// 8-bit alpha byte per pixel, written to alpha.
    /// </summary>
    private PDFBlockStream SplitAlpha(System.IO.Stream source, System.IO.Stream alpha) {
      PDFBlockStream colorData = new PDFBlockStream();
      bool hasTransparency = false;
      int channels = colorType == 4 ? 1 : 3;
      // For example, 8-bit RGBA at width 10 reads 40 bytes per row and keeps 30.
      int inRowSize = (channels + 1) * this.width * bitDepth / 8;
      int outRowSize = channels * this.width * bitDepth / 8;
      byte[] inRow = new byte[inRowSize];
      byte[] outRow = new byte[outRowSize];
      byte alphaValue = 255;
      // Works one row at a time, so the source is expected to hold whole rows.
      while (source.Read(inRow, 0, inRow.Length) > 0) {
        for (int i = 0; i < this.width; i++) {
          // Copies each pixel's color bytes, dropping the alpha sample that follows them.
          System.Array.Copy(inRow, i * (channels + 1) * bitDepth / 8, outRow, i * channels * bitDepth / 8, channels * bitDepth / 8);
        }
        if (alpha != null) {
          for (int k = 0; k < this.width; k++) {
            if (bitDepth == 8) {
              // At 8 bits the alpha byte directly follows the pixel's color samples. For example,
              // RGBA pixel k has its alpha at k*4+3.
              alphaValue = inRow[k * (channels + 1) + channels];
            }
            if (bitDepth == 16) {
              // At 16 bits only the high byte of the alpha sample is kept, since the mask is
              // 8-bit. For gray plus alpha, pixel k has its alpha at k*4+2.
              byte high = inRow[k * (channels + 1) * 16 / 8 + channels * 16 / 8];
              byte low = inRow[k * (channels + 1) * 16 / 8 + channels * 16 / 8 + 1];
              alphaValue = high;
            }
            alpha.WriteByte(alphaValue);
            if (alphaValue != 255) {
              hasTransparency = true;
            }
          }
        }
        colorData.Write(outRow, 0, outRow.Length);
      }
      // If no pixel had alpha below 255, the alpha output is truncated so that no soft mask is
      // made.
      if (!hasTransparency) {
        alpha.SetLength(0L);
      }
      colorData.Position = 0L;
      return colorData;
    }
    /// <summary>
    /// Reads the first eight bytes and compares them with the fixed PNG signature, returning false
    /// on any mismatch. This also moves the stream past the signature, so chunk parsing starts at
    /// the first chunk.
    /// </summary>
    internal static bool ExtractPackage(System.IO.Stream stream) {
      byte[] signature = new byte[8];
      stream.Read(signature, 0, 8);
      if (signature[0] == 137) {
        if (signature[1] == 80 && signature[2] == 78 && signature[3] == 71 && signature[4] == 13 && signature[5] == 10 && signature[6] == 26) {
          return signature[7] == 10;
        }
      }
      return false;
    }
  }
}
