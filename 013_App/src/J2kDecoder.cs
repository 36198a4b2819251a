/*
 * Opens a JPEG 2000 source by trying a raw J2K codestream first and a JP2 container second,
 * keeping one codec, one image stream and the header-read image for the later decode calls. Each
 * attempt rewinds the stream, replaces the image stream and the codec, applies the decoding
 * options and reads the header; the constructor throws when neither format succeeds. DecodeTile,
 * Decode and DecodeRegion all work on that same image stream and image, and codec messages are
 * logged one level below their severity.
 */
using System;
using System.IO;
using BitMiracle.Jpeg2k;

internal class J2kDecoder : IDisposable
{
    private static readonly DiagnosticLog log = new DiagnosticLog("OpenJpegCodecWrapper");

    private bool disposed;

    private ImageStream imageStream;

    private Image2 decodedImage;

    private readonly CodecFormat format;

    private OpenJpegCodec codec;

    public CodecFormat Format
    {
        get
        {
            return format;
        }
    }

    public Image2 DecodedImage
    {
        get
        {
            return decodedImage;
        }
    }

    public OpenJpegCodec Codec
    {
        get
        {
            return codec;
        }
        private set
        {
            codec = value;
        }
    }

    public J2kDecoder(Stream stream, J2kOpenOptions options, int threadCount)
    {
        // Order matters here: J2K is tried first, and because TryOpen rewinds to position 0, the
        // JP2 attempt still reads from the start.
        if (TryOpen(stream, CodecFormat.J2k, options, threadCount))
        {
            format = CodecFormat.J2k;
        }
        else
        {
            if (!TryOpen(stream, CodecFormat.Jp2, options, threadCount))
            {
                throw new J2kException("Unsupported JPEG 2000 codec.");
            }
            format = CodecFormat.Jp2;
        }
    }

    public void Dispose()
    {
        if (!disposed)
        {
            // The image stream is released before the codec that reads from it, and the disposed
            // flag makes repeat calls do nothing.
            imageStream?.Dispose();
            imageStream = null;
            Codec?.Dispose();
            Codec = null;
            disposed = true;
            GC.SuppressFinalize(this);
        }
    }

    public bool DecodeTile(int tileIndex)
    {
        return Codec.GetDecodedTile(imageStream, decodedImage, (uint)tileIndex);
    }

    public bool Decode()
    {
        // Reuses DecodeRegion with every coordinate zero, so a whole decode goes through the same
        // area setup and decode steps.
        return DecodeRegion(0, 0, 0, 0);
    }

    public bool DecodeRegion(int x, int y, int width, int height)
    {
        // The area is passed as corners rather than sizes: x=10 with width=100 gives an end column
        // of 110.
        if (!Codec.SetDecodeArea(decodedImage, x, y, x + width, y + height))
        {
            return false;
        }
        return Codec.Decode(imageStream, decodedImage);
    }

    private bool TryOpen(Stream stream, CodecFormat codecFormat, J2kOpenOptions options, int threadCount)
    {
        imageStream?.Dispose();
        var adapter = new J2kStreamAdapter(stream);
        adapter.Seek(0L);
        imageStream = new ImageStream(adapter, 1048576u, true);
        return TryReadHeader(codecFormat, options, threadCount);
    }

    private bool TryReadHeader(CodecFormat codecFormat, J2kOpenOptions options, int threadCount)
    {
        // Disposes the codec left by a failed earlier attempt, so each format starts with a fresh
        // decompressor.
        Codec?.Dispose();
        Codec = OpenJpegCodec.CreateDecompressor(codecFormat);
        Codec.SetInfoHandler(OnInfo, null);
        Codec.SetWarningHandler(OnWarning, null);
        Codec.SetErrorHandler(OnError, null);
        // A thread count of 0 or 1 leaves the codec's own thread setting untouched.
        if (threadCount > 1)
        {
            Codec.SetThreadCount(threadCount);
        }
        var decoderParameters = new DecoderParameters
        {
            ReduceFactor = (uint)options.ResolutionLevelsToDiscard,
            LayerCount = (uint)options.QualityLayersToKeep,
            Flags = (uint)(options.IgnoreColorInformation ? 1u : 0u)
        };
        Codec.SetupDecoder(decoderParameters);
        if (!Codec.ReadHeader(imageStream, out decodedImage))
        {
            return false;
        }
            
        return true;
    }

    private void OnError(string message, object clientData)
    {
        log.LogWarning(message, new object[0]);
    }

    private void OnWarning(string message, object clientData)
    {
        log.LogInfo(message, new object[0]);
    }

    private void OnInfo(string message, object clientData)
    {
        log.LogDebug(message, new object[0]);
    }
}
