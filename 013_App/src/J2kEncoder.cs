/*
 * Compresses an image into a stream as J2K or JP2. Encode creates a compressor for the chosen
 * codec, builds encoder parameters from the image and the options, and sets up the encoder. It
 * then runs start, encode and end compression in that order over a 1 MiB buffered adapter around
 * the output stream, and any failed step throws J2kException. Building the parameters fills in
 * precincts, quality layers and tiling before a validation pass, which can also add a default
 * layer. Codec messages are logged one level below their severity.
 */
using System.IO;
using BitMiracle.Jpeg2k;
internal class J2kEncoder
{
    private static readonly DiagnosticLog log = new DiagnosticLog("J2kProducer");

    public void Encode(Image2 image, Stream stream, J2kEncodingOptions options)
    {
        using (OpenJpegCodec codec = CreateCodec(options.Codec))
        {
            codec.SetInfoHandler(OnInfo, null);
            codec.SetWarningHandler(OnWarning, null);
            codec.SetErrorHandler(OnError, null);
            EncoderParameters2 parameters = CreateParameters(image, options);
            if (!codec.SetupEncoder(parameters, image))
            {
                throw new J2kException("Can not encode the image data. Failed to setup encoder.");
            }

            // The image stream is disposed before the codec, and each compression step below runs
            // only after the previous one succeeded.
            using (var imageStream = new ImageStream(new J2kStreamAdapter(stream), 1048576u, false))
            {
                if (!codec.StartCompress(image, imageStream))
                {
                    throw new J2kException("Can not encode the image data. Failed to start compression.");
                }

                if (!codec.EncodeData(imageStream))
                {
                    throw new J2kException("Can not encode the image data. Failed to encode.");
                }

                if (!codec.EndCompress(imageStream))
                {
                    throw new J2kException("Can not encode the image data. Failed to end compression.");
                }
            }
        }
    }
    private static OpenJpegCodec CreateCodec(J2kCodec codecType)
    {
        // Any codec value other than J2k and Jp2 is rejected before any parameters are built.
        switch (codecType)
        {
            case J2kCodec.J2k:
                return OpenJpegCodec.CreateCompressor(CodecFormat.J2k);
            case J2kCodec.Jp2:
                return OpenJpegCodec.CreateCompressor(CodecFormat.Jp2);
            default:
                throw new J2kException("Can not encode the image data. Unsupported output codec.");
        }
    }
    private static EncoderParameters2 CreateParameters(Image2 image, J2kEncodingOptions options)
    {
        // The multi-component transform is on only for three or more components: a three-component
        // image gets 1, a one-component image gets 0.
        var parameters = new EncoderParameters2
        {
            Mct = (char)((image.ComponentCount >= 3) ? 1 : 0),
            ProgressionOrder = (ProgressionOrder)options.ProgressionOrder,
            ResolutionCount = options.ResolutionLevelCount,
            CodeBlockWidth = options.InitialCodeBlockWidth,
            CodeBlockHeight = options.InitialCodeBlockHeight,
            Comment = "Created by Jpeg2000.Net library"
        };

        // Validation must run last, because it checks the mode flags set by SetQuality and
        // supplies a single layer when none were added.
        SetPrecinctSizes(parameters, options);
        SetQuality(parameters, options);
        SetTiling(parameters, options);
        ValidateParameters(parameters);
        return parameters;
    }
    private static void SetPrecinctSizes(EncoderParameters2 parameters, J2kEncodingOptions options)
    {
        if (options.InitialPrecintSizes == null)
        {
            return;
        }

        // Values come in width and height pairs, so an odd count cannot be split into pairs.
        if (options.InitialPrecintSizes.Length % 2 != 0)
        {
            throw new J2kException("Can not encode the image data. InitialPrecintSizes array must contain even number of items.");
        }

        int[] initialPrecintSizes = options.InitialPrecintSizes;
        int num = 0;
        // For example, {256,256,128,128} makes precinct 0 256x256 and precinct 1 128x128, sets
        // coding style bit 1 and gives a spec count of 2.
        for (int i = 0; i < initialPrecintSizes.Length;)
        {
            parameters.PrecinctWidths[num] = initialPrecintSizes[i++];
            parameters.PrecinctHeights[num] = initialPrecintSizes[i++];
            parameters.CodingStyle |= 1;
            num++;
        }

        parameters.ResolutionSpecCount = initialPrecintSizes.Length / 2;
    }
    private static void SetQuality(EncoderParameters2 parameters, J2kEncodingOptions options)
    {
        switch (options.QualityMode)
        {
            case J2kQualityMode.NumberOfLayers:
                // Rates are written from index 0, so {40,20,10} gives three layers with those
                // rates and turns on distortion allocation.
                parameters.LayerCount = 0;
                foreach (float value in options.QualityValues)
                {
                    parameters.Rates[parameters.LayerCount] = value;
                    parameters.LayerCount++;
                }

                parameters.DistortionAllocation = 1;
                break;
            case J2kQualityMode.FixedQuality:
                // This branch does not reset LayerCount first, so the ratios are appended after
                // whatever count the new parameters already hold.
                foreach (float value2 in options.QualityValues)
                {
                    parameters.DistortionRatios[parameters.LayerCount] = value2;
                    parameters.LayerCount++;
                }

                parameters.FixedQuality = 1;
                break;
            default:
                throw new J2kException("Can not encode the image data. Unsupported quality mode.");
        }
    }
    private static void SetTiling(EncoderParameters2 parameters, J2kEncodingOptions options)
    {
        if (!options.ProduceTiledImage)
        {
            return;
        }

        // Tiles start at the grid origin, and their width and height come straight from the
        // options.
        parameters.TileOffsetX = 0;
        parameters.TileOffsetY = 0;
        parameters.TileSizeOn = true;
        parameters.TileWidth = options.TileWidth;
        parameters.TileHeight = options.TileHeight;
    }
    private static void ValidateParameters(EncoderParameters2 parameters)
    {
        // When any allocation flag is set, the three-way XOR must be true. Distortion allocation
        // together with fixed quality gives true^false^true, which is false, so encoding is
        // refused.
        if ((parameters.DistortionAllocation != 0 || parameters.FixedAllocation != 0 || parameters.FixedQuality != 0)
            && !(parameters.DistortionAllocation != 0 ^ parameters.FixedAllocation != 0 ^ parameters.FixedQuality != 0))
        {
            throw new J2kException("Can not encode the image data. Invalid parameters.");
        }

        // This runs after the flag check, so the distortion allocation added here is never tested
        // by it; an empty layer list becomes one layer with rate 0.
        if (parameters.LayerCount == 0)
        {
            parameters.Rates[0] = 0f;
            parameters.LayerCount++;
            parameters.DistortionAllocation = 1;
        }

        // Both offset pairs are logged before refusing, because the exception carries no detail.
        if (parameters.TileOffsetX > parameters.ImageOffsetX || parameters.TileOffsetY > parameters.ImageOffsetY)
        {
            log.LogWarning("Wrong tile offset value. Tile offset {tileOffsetX}, {tileOffsetY}. Image offset {imageOffsetX}, {imageOffsetY}", parameters.TileOffsetX, parameters.TileOffsetY, parameters.ImageOffsetX, parameters.ImageOffsetY);
            throw new J2kException("Can not encode the image data. Invalid parameters.");
        }

        // Unknown progression orders are only logged; they do not stop encoding.
        for (uint num = 0u; num < parameters.ProgressionChangeCount; num++)
        {
            if (parameters.ProgressionChanges[(int)num].Order == ProgressionOrder.Unknown)
            {
                log.LogWarning("Unrecognized progression order {Order}", new object[1]
                {
                    (int)parameters.ProgressionChanges[(int)num].Order
                });
            }
        }
    }
    private void OnError(string message, object clientData)
    {
        log.LogWarning(message);
    }
    private void OnWarning(string message, object clientData)
    {
        log.LogInfo(message);
    }
    private void OnInfo(string message, object clientData)
    {
        log.LogDebug(message);
    }
}
