/*
 * Converts encoded image data into raw pixel rows for a PDF stream, and also holds a few data
 * classes and a chunked stream encoder. ConnectionService reads an image dictionary once, at
 * construction, to set a color-space flag and the image height. QuoteAssistant then drops any
 * bytes before the first 0xFF. It either decodes the data with a GDI+ Bitmap and copies rows out
 * with red and blue swapped, or hands the source to DeploymentService when the color-space flag or
 * a force flag is set. IconScope feeds an input stream through a FunctionInfo encoder in 16 KB
 * chunks, then finalizes the encoder and rewinds the output.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
  using System;
  using System.Drawing.Imaging;
  using System.Drawing;
  using System.IO;

  using GARSALIX.Components.PDF4NET.Core;
  using GARSALIX.Components.PDF4NET.Core.Cos;


  //---------------------------------------------------
  internal class ConnectionService
  { 
    private PDFCosDictionary imageDictionary;

    /// <summary>
    /// Set in the constructor by ListBuilder. When true, QuoteAssistant skips the Bitmap path.
    /// </summary>
    private bool isCmykImage;
    /// <summary>
    /// The dictionary's Height entry, or -1 when it is absent. It is passed only to
    /// DeploymentService.
    /// </summary>
    private int imageHeight;
    private bool forceDecoding;

    //-------------------------------------------------
    internal ConnectionService(PDFCosDictionary imageDictionary)
    {
      this.imageDictionary = imageDictionary;

      // With a null dictionary the flag stays false and the height stays 0, so the Bitmap path is
      // taken unless decoding is forced.
      if (this.imageDictionary != null)
      {
        string filter = this.imageDictionary.CheckDrive(FileAttribute.DisablePackage(1185), "");
        this.isCmykImage = ListBuilder(this.imageDictionary);
        this.imageHeight = this.imageDictionary.RebuildContext(PDFNames.Height, -1);
      }
    }

    //-------------------------------------------------
    internal bool ReduceStore
    {
      get { return forceDecoding; }
      set { forceDecoding = value; }
    }

    //-------------------------------------------------
    private bool ListBuilder(PDFCosDictionary dictionary)
    {
      // A ColorSpace given as a name matches if it equals either of two names. Given as an array,
      // it matches only when the first entry is one particular name and the second entry is a
      // stream whose N entry is 4. Any other shape returns false.
      bool isCmyk = false;

      PDFCosName colorSpaceName = dictionary[PDFNames.ColorSpace] as PDFCosName;
      if (colorSpaceName != null)
      {
        isCmyk = colorSpaceName.Value == FileAttribute.DisablePackage(14089) || colorSpaceName.Value == FileAttribute.DisablePackage(34033);
      }
      else
      {
        PDFCosArray colorSpaceArraz = dictionary[PDFNames.ColorSpace] as PDFCosArray;
        if (colorSpaceArraz != null)
        {
          if (colorSpaceArraz.Length > 0)
          {
            colorSpaceName = colorSpaceArraz[0] as PDFCosName;
            if (colorSpaceName != null)
            {
              if (colorSpaceName.Value == FileAttribute.DisablePackage(34049))
              {
                PDFCosStream colorSpaceStream = colorSpaceArraz[1] as PDFCosStream;
                if (colorSpaceStream != null)
                {
                  isCmyk = colorSpaceStream.RebuildContext(PDFNames.N, 0) == 4;
                }
              }
            }
          }
        }
      }
      return isCmyk;
    }

        //-------------------------------------------------
        [System.Security.SecuritySafeCritical]
        internal GARSALIX.Components.PDF4NET.Core.PDFStream QuoteAssistant(
            System.IO.Stream source, bool useStrips, bool forceDecoder)
    {
      // Allocates a fresh PDFBlockStream as the target and returns it, even when the other
      // overload writes nothing to it.
      PDFBlockStream resultData = new PDFBlockStream();
      QuoteAssistant(
                  source, resultData, useStrips, forceDecoder);
      return resultData;
    }

    //-------------------------------------------------
        [System.Security.SecuritySafeCritical]
        internal void QuoteAssistant(System.IO.Stream source,
          PDFStream output, bool useStrips, bool forceDecoder)
    {
      PDFBlockStream imageData = source as PDFBlockStream;
      if (imageData != null)
      {
        // Scans forward for the first 0xFF byte. If the stream already sits on 0xFF, count stays 0
        // and the source is used as is. If the end comes first, the method returns and output is
        // left unchanged. Example: bytes 00 00 FF D8 read three bytes, so count is 3.
        int count = 0;
        int aux = imageData.Peek();
        while (aux != 0xFF)
        {
          // read until the first "FF" byte occur
          aux = imageData.ReadByte();
          count++;
          if (aux == -1)
          {
            return;
          }
        }
        if (count > 0)
        {
          // The loop consumed the 0xFF byte, so step back one to keep it as the first byte of the
          // copy.
          imageData.Position = imageData.Position - 1;

          // The rest is copied in 64 KB chunks into a new stream rewound to 0, so both decoders
          // see data that starts at the 0xFF byte.
          byte[] buffer = new byte[65536];

          PDFBlockStream tempBlockStream = new PDFBlockStream();
          int numRead = imageData.Read(buffer, 0, buffer.Length);
          while (numRead > 0)
          {
            tempBlockStream.Write(buffer, 0, numRead);
            numRead = imageData.Read(buffer, 0, buffer.Length);
          }

          source = tempBlockStream;
          source.Position = 0;
        }
      }

      if (!this.isCmykImage && !this.forceDecoding && !forceDecoder)
      {
        Bitmap bitmap = null;
        try
        {
          bitmap = new Bitmap(source);
        }
        catch
        {

          // Data the Bitmap cannot decode leaves output unchanged, and no exception is raised.
          return;
        }

        // Any format other than 8-bit indexed is treated as 3 bytes per pixel.
        int bytesPerPixel = bitmap.PixelFormat == PixelFormat.Format8bppIndexed ? 1 : 3;
        int w = bitmap.Width;
        int h = bitmap.Height;
        Rectangle rect = new Rectangle(0, 0, w, h);
        BitmapData bmpData =
            bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);
        // Stride can exceed w * bytesPerPixel because GDI+ pads rows to 4 bytes. For example, w =
        // 5 at 3 bytes gives 15 pixel bytes and a stride of 16. Only w * bytesPerPixel bytes are
        // used, and the pointer advances by the full stride.
        int bpl = bmpData.Stride;
        byte[] sourceImageRow = new byte[bpl];
        IntPtr ptr = bmpData.Scan0;

        if (bytesPerPixel == 3)
        {
          // Strip mode writes straight into the first strip at offset 3 * (i * w + j). For
          // example, row 2, column 1 of a 4-wide image lands at 27. Bytes are reordered from
          // blue-green-red to red-green-blue.
          if (useStrips && output is PDFImageStream)
          {
            byte[] data = (output as PDFImageStream).Strips[0];

            for (int i = 0; i < h; i++)
            {
              System.Runtime.InteropServices.Marshal.Copy(ptr, sourceImageRow, 0, sourceImageRow.Length);
              for (int j = 0; j < w; j++)
              {
                int pos = 3 * (i * w + j);
                data[pos + 0] = sourceImageRow[bytesPerPixel * j + 2];
                data[pos + 1] = sourceImageRow[bytesPerPixel * j + 1];
                data[pos + 2] = sourceImageRow[bytesPerPixel * j + 0];
              }
              ptr = new IntPtr(ptr.ToInt64() + bpl);
            }
          }
          else
          {
            // Each row is swapped in place and then appended to output.
            for (int i = 0; i < h; i++)
            {
              System.Runtime.InteropServices.Marshal.Copy(ptr, sourceImageRow, 0, sourceImageRow.Length);
              for (int j = 0; j < w; j++)
              {
                byte temp = sourceImageRow[bytesPerPixel * j + 0];
                sourceImageRow[bytesPerPixel * j + 0] = sourceImageRow[bytesPerPixel * j + 2];
                sourceImageRow[bytesPerPixel * j + 2] = temp;
              }
              output.Write(sourceImageRow, 0, w * bytesPerPixel);
              ptr = new IntPtr(ptr.ToInt64() + bpl);
            }
          }
        }
        else
        {
          // Indexed rows are copied as palette indices, with no translation through the palette.
          for (int i = 0; i < h; i++)
          {
            System.Runtime.InteropServices.Marshal.Copy(ptr, sourceImageRow, 0, bpl);
            output.Write(sourceImageRow, 0, w * bytesPerPixel);
            ptr = new IntPtr(ptr.ToInt64() + bpl);
          }
        }

        bitmap.UnlockBits(bmpData);
        bitmap.Dispose();
        return;
      }

      // Receives the color-space flag and height. If AddDrive returns false, output is truncated
      // to empty.
      DeploymentService helper = new DeploymentService(source);
      if (helper.AddDrive(this.isCmykImage, this.imageHeight))
      {
        helper.InsertBuilder(output, useStrips);
      }
      else
      {
        output.SetLength(0);
      }
    }
  }

  //-------------------------------------------------
  internal class DatabaseSerializer
  {
    internal int lastTimer;
    internal int reasonCount;
    internal int sessionList;
    internal int categoryList;
    internal int handlerAvailable;
  }

  //-------------------------------------------------
  internal class ContextContext
  {
    internal int reasonCount;
    internal int handlerAvailable;
    internal int currentData;

    internal int lastFilter;
    internal int captionSet;

    /// <summary>
    /// Three parallel arrays of 4 entries each.
    /// </summary>
    internal bool[] lastTimer = new bool[4];
    internal int[] sessionList = new int[4];
    internal int[] categoryList = new int[4];
  }

  //-------------------------------------------------
  internal class BookmarkManager
  {
    /// <summary>
    /// Three arrays of 17 entries and one of 256.
    /// </summary>
    internal int[] lastTimer = new int[17];
    internal short[] reasonCount = new short[17];
    internal short[] sessionList = new short[17];
    internal int[] categoryList = new int[256];
  }

  //-------------------------------------------------
  internal class IconScope
  {   
    private Stream outputStream = null;
    private FunctionInfo encoder;
    private byte[] buffer = new byte[16384];

    //-------------------------------------------------
    internal IconScope(Stream outputStream)
    {
      this.outputStream = outputStream;
      // The encoder writes into the same stream that ReduceStore later rewinds.
      this.encoder = new FunctionInfo(outputStream, FunctionSerializer.lastTimer, ToolbarSite.urlInitialized);
    }

    //-------------------------------------------------
    internal void FindConnection(Stream input)
    {     
      // Input is read in 16 KB chunks until Read returns 0. Each chunk goes to the encoder, and
      // its return value is discarded.
      int read = input.Read(this.buffer, 0, this.buffer.Length);
      while (read > 0)
      {
        int result = encoder.ListPciture(this.buffer, 0, read);

        read = input.Read(this.buffer, 0, this.buffer.Length);
      }
    }

    //-------------------------------------------------
    internal void ReduceStore()
    {
      // Meant to run after all input has been fed. LoadBookmark runs before CleanDrive, and then
      // the output is rewound to 0 so it reads from the start, which requires a seekable stream.
      this.encoder.LoadBookmark(); 

      this.encoder.CleanDrive();
      this.outputStream.Position = 0;
    }
  }

}
