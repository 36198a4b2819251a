using System;
using System.IO;
using BitMiracle.LibTiff.Classic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Imaging.Tiff;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    // CCITT fax (Group 3/4) coding, written from its callers (Filter, PDFVisualImage, RegistryDictionary,
    // TreeNodeManager); no part holds it in a form that builds. The fax codec of LibTiff.NET does the
    // work on a one-strip TIFF in memory. LibTiff codes white runs as 0 bits (the BlackIs1 convention).
    internal static class CcittTiff
    {
        internal static Tiff Create(MemoryStream ms, int width, int height, Compression compression, Group3Opt options, FillOrder fillOrder)
        {
            Tiff tif = Tiff.ClientOpen("ccitt", "w", ms, new TiffStream());
            tif.SetField(TiffTag.IMAGEWIDTH, width);
            tif.SetField(TiffTag.IMAGELENGTH, height);
            tif.SetField(TiffTag.BITSPERSAMPLE, 1);
            tif.SetField(TiffTag.SAMPLESPERPIXEL, 1);
            tif.SetField(TiffTag.ROWSPERSTRIP, height);
            tif.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISWHITE);
            tif.SetField(TiffTag.FILLORDER, fillOrder);
            tif.SetField(TiffTag.COMPRESSION, compression);
            if (compression == Compression.CCITTFAX3) tif.SetField(TiffTag.GROUP3OPTIONS, options);
            return tif;
        }

        /// <summary>Decodes one block of coded rows; returns the decoded bytes (white = 0 bits).</summary>
        internal static byte[] Decode(byte[] coded, int width, int height, Compression compression, Group3Opt options, FillOrder fillOrder)
        {
            MemoryStream ms = new MemoryStream();
            using (Tiff w = Create(ms, width, height, compression, options, fillOrder))
            {
                w.WriteRawStrip(0, coded, coded.Length);
            }
            using (Tiff r = Tiff.ClientOpen("ccitt", "r", new MemoryStream(ms.ToArray()), new TiffStream()))
            {
                // Rows are read one by one so that data holding fewer rows than asked for (no /Rows
                // given) ends at its last full row.
                int rowBytes = (width + 7) / 8, rows = 0;
                byte[] data = new byte[rowBytes * height];
                byte[] row = new byte[rowBytes];
                while (rows < height && r.ReadScanline(row, rows))
                {
                    System.Array.Copy(row, 0, data, rows * rowBytes, rowBytes);
                    rows++;
                }
                if (rows == 0) throw new IOException("Invalid CCITT fax data.");
                System.Array.Resize(ref data, rows * rowBytes);
                return data;
            }
        }

        internal static void Invert(byte[] data, int count)
        {
            for (int i = 0; i < count; i++) data[i] = (byte)~data[i];
        }
    }

    /// <summary>CCITTFaxDecode filter.</summary>
    internal class CcittFaxDecodeFilter
    {
        private readonly int k, columns, rows;
        private readonly bool blackIs1, byteAlign;

        internal CcittFaxDecodeFilter(PDFCosDictionary parms)
        {
            if (parms == null) parms = new PDFCosDictionary();
            k = (int)parms.GetKeyValueAsNumber(PDFNames.K, 0);
            columns = (int)parms.GetKeyValueAsNumber(PDFNames.Columns, 1728);
            rows = (int)parms.GetKeyValueAsNumber(PDFNames.Rows, 0);
            blackIs1 = parms.GetKeyValueAsBool(PDFNames.BlackIs1, false);
            byteAlign = parms.GetKeyValueAsBool(PDFNames.EncodedByteAlign, false);
        }

        internal PDFBlockStream UpdateTemplate(Stream input)
        {
            PDFBlockStream output = new PDFBlockStream();
            UpdateTemplate(input, output);
            output.Position = 0;
            return output;
        }

        internal void UpdateTemplate(Stream input, Stream output)
        {
            MemoryStream src = new MemoryStream();
            input.CopyTo(src);
            byte[] coded = src.ToArray();
            // Without /Rows every coded bit may end a row at most.
            int height = rows > 0 ? rows : System.Math.Max(1, coded.Length * 8);
            Group3Opt options = (k > 0 ? Group3Opt.ENCODING2D : 0) | (byteAlign ? Group3Opt.FILLBITS : 0);
            byte[] data = CcittTiff.Decode(coded, columns, height, k < 0 ? Compression.CCITTFAX4 : Compression.CCITTFAX3, options, FillOrder.MSB2LSB);
            if (!blackIs1) CcittTiff.Invert(data, data.Length);
            output.Write(data, 0, data.Length);
        }

        // Each call decodes a block on its own, so there is no state to reset between TIFF strips.
        internal void InsertTreeNode()
        {
        }
    }

    /// <summary>
    /// Encodes a 1 bit image in CCITT Group 4. The coded black runs are the 1 bits of the data, or
    /// its 0 bits when invert is set (its callers declare BlackIs1 to match).
    /// </summary>
    internal class CcittEncoder
    {
        private readonly int width, height;
        private readonly Stream data;
        private readonly bool invert;

        internal CcittEncoder(int width, int height, Stream data) : this(width, height, data, false) { }

        internal CcittEncoder(int width, int height, Stream data, bool invert)
        {
            this.width = width;
            this.height = height;
            this.data = data;
            this.invert = invert;
        }

        internal PDFStream Encode()
        {
            int size = (width + 7) / 8 * height;
            byte[] bits = new byte[size];
            data.Read(bits, 0, size);
            if (invert) CcittTiff.Invert(bits, size);
            MemoryStream ms = new MemoryStream();
            byte[] coded;
            using (Tiff w = CcittTiff.Create(ms, width, height, Compression.CCITTFAX4, 0, FillOrder.MSB2LSB))
            {
                w.WriteEncodedStrip(0, bits, size);
            }
            using (Tiff r = Tiff.ClientOpen("ccitt", "r", new MemoryStream(ms.ToArray()), new TiffStream()))
            {
                coded = new byte[r.RawStripSize(0)];
                r.ReadRawStrip(0, coded, 0, coded.Length);
            }
            PDFBlockStream result = new PDFBlockStream();
            result.Write(coded, 0, coded.Length);
            result.Position = 0;
            return result;
        }
    }

    /// <summary>JBIG2Decode filter: no part holds a JBIG2 decoder and no served package does it; its callers
    /// catch the failure and leave the image data empty.</summary>
    internal class Jbig2DecodeFilter
    {
        internal Jbig2DecodeFilter(PDFCosDictionary parms) { }

        internal PDFStream CloneServer(Stream input) { throw new NotSupportedException("JBIG2 decoding is not available."); }

        internal void CloneServer(Stream input, Stream output) { throw new NotSupportedException("JBIG2 decoding is not available."); }
    }

    /// <summary>Decoder of the CCITT strips of a TIFF file (TiffCompression 2, 3 and 4).</summary>
    internal partial class TiffCcittDecoder
    {
        internal PDFBlockStream DisconnectConfig()
        {
            Compression compression = optionsToken == TiffCompression.CCITT1D ? Compression.CCITTRLE
                : optionsToken == TiffCompression.Group3Fax ? Compression.CCITTFAX3 : Compression.CCITTFAX4;
            FillOrder order = parentUri == 2 ? FillOrder.LSB2MSB : FillOrder.MSB2LSB;
            int perStrip = currentHandler > 0 ? currentHandler : parentSyncObject;
            PDFBlockStream output = new PDFBlockStream();
            for (int i = 0, row = 0; i < variableInstance.Count && row < parentSyncObject; i++, row += perStrip)
            {
                byte[] data = CcittTiff.Decode(variableInstance[i], activeManager, System.Math.Min(perStrip, parentSyncObject - row), compression, 0, order);
                output.Write(data, 0, data.Length);
            }
            output.Position = 0;
            return output;
        }
    }
}
