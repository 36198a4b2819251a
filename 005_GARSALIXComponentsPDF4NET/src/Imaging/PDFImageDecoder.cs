/*
 * Turns a PDF image stream object into a PDFVisualImage. Decode reads the dictionary entries,
 * picks a color space and component count, builds a decode array and a color-key mask, and then
 * either tags DCT/JPX data as Jpeg/Jpeg2000 or runs the stream through the filter chain into
 * strip-backed bytes. Filtered JPX output is normalized afterwards: a missing color space is
 * inferred, DeviceN is collapsed to gray or RGB, and four-byte RGB is split into color plus alpha.
 * Decode arrays are then applied to raw samples. A Mask or SMask stream is decoded by a recursive
 * Decode call that shares the caller's context, with stride alignment switched off for that call
 * and restored afterwards. When the context requests the next-gen engine, PrepareForNextGenEngine
 * rewrites the result as 8-bit RGB/BGR, four-byte pixels or palettized data, optionally pads rows
 * to 4 bytes, and folds masks and color keys into the alpha channel, resizing either the image or
 * the mask when their sizes differ.
 */
using System;
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Imaging
{
    /// <summary>
    /// This class decodes PDF images having the image dictionary
    /// presented by a PDF COSStream object.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PDFImageDecoder
    {
        /// <summary>
        /// This is the default constructor.
        /// </summary>
        public PDFImageDecoder()
            : base()
        {
        }

        /// <summary>
        /// DecodeImage forwards to GenerateContext, which calls Decode with decodeJpeg true,
        /// decodeMask false, isMask false and a null context. With a null context none of the
        /// rendering, BGRA or next-gen branches can run, and no Mask or SMask is decoded.
        /// </summary>
        internal static PDFVisualImage DecodeImage(PDFCosStream imageObject) { return GenerateContext(imageObject); }
        internal static PDFVisualImage GenerateContext(PDFCosStream imageObject)
        {
            return Decode(imageObject, true, false, false, null);
        }

        /// <summary>
        /// Decodes the specified COS dictionary.
        /// </summary>
        /// <param name="imageObject">The image object.</param>
        /// <param name="decodeJpeg">Decodes Jpeg images.</param>
        /// <param name="decodeMask">if set to true mask will be decoded by a recursive call to Decode.</param>
        /// <param name="isMask">if set to true this flags a mask decode operation.</param>
        /// <param name="context">The image decode context.</param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static PDFVisualImage Decode(PDFCosStream imageObject, bool decodeJpeg, bool decodeMask,
            bool isMask, PDFImageDecoderContext context)
        {
            // With a null context all three flags are false. BGRA output and 4-byte stride
            // alignment only take effect when next-gen decoding is also on, so a context that sets
            // DecodeToBgra but clears DecodeForNextGenEngine gets neither.
            bool decodeForNextGen = context != null && context.DecodeForNextGenEngine;
            bool decodeToBgra = context != null && context.DecodeToBgra && decodeForNextGen;
            bool alignStrideTo4Bytes = context != null && context.AlignStrideTo4Bytes && decodeForNextGen;
            //get image dict values, extract them apriori
            int imageWidth = imageObject.RegisterWindow(PDFNames.Width, 0);
            // Width and Height are fetched through RegisterWindow with 0 as the second argument.
            // Both are passed by ref to DecodeImageStream further down, so the filter chain can
            // replace them before they are stored on the result.
            int imageHeight = imageObject.RegisterWindow(PDFNames.Height, 0);
            // BitsPerComponent gets 8 as its second argument. For image masks it is then
            // overridden, whatever the dictionary says.
            int imageBpc = imageObject.RegisterWindow(PDFNames.BitsPerComponent, 8);
            // componentCount stays 0 when there is no ColorSpace entry and the image is not a
            // mask. In that case the decode array and color-key mask come back empty and
            // ApplyDecodeArray loops over no components.
            int componentCount = 0;

            bool isImageMask = imageObject.GetKeyValueAsBool(PDFNames.ImageMask, false);

            // An ImageMask image is treated as one component at 1 bit per sample. Its ColorSpace
            // entry is ignored by the condition below, so imageColorSpace stays null for masks.
            if (isImageMask)
            {
                imageBpc = 1;
                componentCount = 1;
            }

            PDFColorSpace imageColorSpace = null;

            if (imageObject[PDFNames.ColorSpace] != null && !isImageMask)
            {
                // The component count comes from the created color space, for example 3 for an RGB
                // space and 4 for a CMYK one. It drives the stride, the decode array length and
                // the color-key mask length.
                imageColorSpace = PDFColorSpace.CreateFromCosColorSpace(
                       imageObject[PDFNames.ColorSpace]);

                componentCount = imageColorSpace.ColorComponentCount;
            }

            // This first decode array reflects the dictionary's color space. For JPX images it is
            // recomputed once the stream has been decoded, because the color space, the component
            // count and the Decode entry can all change there.
            double[] decodeArray = GetDecodeArray(imageObject, imageColorSpace, componentCount, imageBpc);
            // The result is null unless the Mask entry is an array. A Mask stream is handled
            // separately, by the mask decode near the end of Decode.
            int[] colorKeyMask = GetColorKeyMask(imageObject, componentCount);

            PDFVisualImageFormat imageFormat = PDFVisualImageFormat.Raw;
            PDFImageStream imageStream = null;
            PDFBlockStream maskStream = null;
            //..Determining if DCT Decode is applicable(e.g. from images in JPEG format)
            string streamfilters = imageObject.GetKeyValueAsString(PDFNames.Filter, "");

            // These are plain substring tests on the string returned for Filter, with "" passed as
            // the second argument. Any occurrence of "/DCT" or "/JPX" sets the matching flag, and
            // both flags can be true at once.
            bool isDCTStreamFilter = (streamfilters.IndexOf("/DCT") == -1) ? false : true;
            bool isJPXStreamFilter = (streamfilters.IndexOf("/JPX") == -1) ? false : true;

            int sMaskInData = 0;
            if (isJPXStreamFilter)
            {
                // SMaskInData is read only for JPX images. It is added to the component count in
                // the stride, so a value of 1 reserves one extra sample per pixel for the embedded
                // alpha.
                sMaskInData = imageObject.RegisterWindow("/SMaskInData", 0);
            }

            // With decodeJpeg false, DCT and JPX images keep a Jpeg or Jpeg2000 format tag. The
            // stream is still fetched below, but the raw-only post-processing is skipped for these
            // images. DCT takes precedence when both filters match.
            if (!decodeJpeg)
            {
                if (isDCTStreamFilter)
                {
                    imageFormat = PDFVisualImageFormat.Jpeg;
                }
                else if (isJPXStreamFilter)
                {
                    imageFormat = PDFVisualImageFormat.Jpeg2000;
                }
            }

            //Calculate Strides
            int imageStride = (imageWidth * (componentCount + sMaskInData) * imageBpc + 7) / 8;

            // The stride is bits per row rounded up to whole bytes. For example, width 10 with 1
            // component at 1 bit gives (10 + 7) / 8 = 2, and width 100 with 3 components plus
            // SMaskInData 1 at 8 bits gives 400. The product is checked as a long; when it would
            // overflow int, all decoding is skipped and the image is returned with a null stream
            // but with its dimensions set.
            if (((long)imageStride) * imageHeight < Int32.MaxValue)
            {
                //decide whether we want the raw stream or not
                if (context != null && context.DecodeForRendering && IsPlainJpeg(imageObject))
                {
                    // The rendering path for plain DCT images writes three bytes per pixel and
                    // then relabels the color space as RGB, even when the dictionary declared
                    // DeviceCMYK. The dictionary Decode array is not applied here, because
                    // IsPlainJpeg already requires its absence.
                    imageStream = DecodeJpegToRgb(imageObject, imageWidth, imageHeight);
                    imageColorSpace = new PDFRgbColorSpace();
                }
                else
                {
                    // noSMaskInData is true only when SMaskInData is 0. Width and height are
                    // updated in place by the filter chain, and every later size check and
                    // conversion uses the updated values.
                    imageStream = DecodeImageStream(imageObject,
                                                imageStride, decodeJpeg, sMaskInData == 0,
                                                ref imageWidth, ref imageHeight);

                    if (imageStream != null)
                    {
                        // An empty result is treated the same as no result, so every following
                        // step that tests for a non-null stream is skipped.
                        if (imageStream.Length == 0)
                        {
                            imageStream = null;
                        }
                    }

                    if (imageStream != null && isJPXStreamFilter)
                    {
                        // A JPX stream without a color space gets one inferred from its byte
                        // count. Width × height bytes means gray, ×3 means RGB and ×4 means CMYK;
                        // for example, a 10 × 10 image of 300 bytes becomes RGB. The Decode entry
                        // is removed from the dictionary, so the recomputed decode array falls
                        // back to defaults.
                        if (imageColorSpace == null)
                        {
                            //deal with filtered JPX images that don't have a color space associated
                            if (imageStream.Length == imageWidth * imageHeight)
                            {
                                imageColorSpace = new PDFGrayColorSpace();
                                imageObject[PDFNames.Decode] = null;
                                componentCount = 1;
                            }
                            if (imageStream.Length == imageWidth * imageHeight * 3)
                            {
                                imageColorSpace = new PDFRgbColorSpace();
                                imageObject[PDFNames.Decode] = null;
                                componentCount = 3;
                            }
                            if (imageStream.Length == imageWidth * imageHeight * 4)
                            {
                                imageColorSpace = new PDFCmykColorSpace();
                                imageObject[PDFNames.Decode] = null;
                                componentCount = 4;
                            }
                        }

                        // DeviceN data is rewritten to something the later steps understand. A
                        // single colorant becomes gray in place through a 256-entry lookup table.
                        // Several colorants are converted pixel by pixel into a new
                        // three-byte-per-pixel RGB stream.
                        if (imageColorSpace.Type == PDFColorSpaceType.DeviceN)
                        {
                            PDFDeviceNColorSpace deviceN = imageColorSpace as PDFDeviceNColorSpace;
                            int colorantCount = deviceN.ColorComponentCount;
                            byte[] rgb = new byte[3];
                            double[] color = null;

                            if (colorantCount == 1)
                            {
                                byte[] rgbToGrayLUT = new byte[256];

                                color = new double[1];

                                for (int index = 0; index < rgbToGrayLUT.Length; index++)
                                {
                                    color[0] = index / 255.0;
                                    deviceN.ConvertToRgb(color, 0, rgb, 0);
                                    // Each of the 256 input levels is sent through the DeviceN
                                    // conversion, and the RGB result is averaged and rounded. For
                                    // example, RGB (200, 100, 0) gives 300 / 3 + 0.5 = 100.5,
                                    // which is stored as 100.
                                    rgbToGrayLUT[index] = (byte)((rgb[0] + rgb[1] + rgb[2]) / (float)3 + 0.5);
                                }

                                // The loop starts at position 0 and runs Length times. On each
                                // pass Peek supplies the current byte as the table index, and
                                // WriteByte stores the mapped value in its place.
                                imageStream.Position = 0;

                                for (int j = 0; j < imageStream.Length; j++)
                                {
                                    imageStream.WriteByte(rgbToGrayLUT[imageStream.Peek()]);
                                }

                                imageColorSpace = new PDFGrayColorSpace();
                            }
                            else
                            {
                                //rgb transformation
                                PDFImageStream tempStream =
                                    new PDFImageStream((imageWidth * 3), imageHeight);

                                // Pixels are read colorantCount bytes at a time, and each byte is
                                // scaled to 0..1 before conversion. The loop stops at the first
                                // short read, so a trailing partial pixel is not written to the
                                // RGB stream.
                                imageStream.Position = 0;
                                byte[] colorantValues = new byte[colorantCount];
                                color = new double[colorantCount];

                                int read = imageStream.Read(colorantValues, 0, colorantCount);
                                while (read == colorantCount)
                                {
                                    for (int j = 0; j < colorantCount; j++)
                                    {
                                        color[j] = colorantValues[j] / 255.0;
                                    }

                                    deviceN.ConvertToRgb(color, 0, rgb, 0);
                                    tempStream.Write(rgb, 0, 3);

                                    read = imageStream.Read(colorantValues, 0, colorantCount);
                                }

                                imageStream = tempStream;
                                imageColorSpace = new PDFRgbColorSpace();
                            }
                        }
                        else if (imageColorSpace.Type == PDFColorSpaceType.IccBased ||
                            imageColorSpace.Type == PDFColorSpaceType.Rgb)
                        {
                            // Plain RGB always qualifies. An ICC space qualifies only when its
                            // alternate space is RGB.
                            bool processingRequired = true;
                            PDFIccColorSpace iccMask = imageColorSpace as PDFIccColorSpace;

                            if (iccMask != null)
                            {
                                processingRequired =
                                    (iccMask.AlternateColorSpace.Type == PDFColorSpaceType.Rgb);
                            }

                            if (processingRequired)
                            {
                                int rgbaLength = imageWidth * imageHeight * 4;

                                // Only data holding exactly four bytes per pixel is touched; for
                                // example, a 2 × 2 image must be 16 bytes long. This is RGB with a
                                // fourth channel coming from the JPX decoder.
                                if (imageStream.Length == rgbaLength)
                                {
                                    if (decodeForNextGen)
                                    {
                                        if (sMaskInData != 1)
                                        {
                                            // For the next-gen engine the four-byte layout is
                                            // kept. Unless SMaskInData is 1, every fourth byte,
                                            // starting at index 3 of each strip, is set to 0xFF so
                                            // that the fourth channel reads as opaque.
                                            var strips = imageStream.Strips;
                                            for (int i = 0; i < strips.Length; i++)
                                            {
                                                for (int j = 3; j < strips[i].Length; j += 4)
                                                {
                                                    strips[i][j] = 0xFF;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The stride is recomputed without SMaskInData so that
                                        // each row holds only the color samples. For example,
                                        // width 100 with 3 components at 8 bits gives 300.
                                        imageStride = (imageWidth * componentCount * imageBpc + 7) / 8;
                                        PDFImageStream newStream =
                                            new PDFImageStream(imageStride, imageHeight);

                                        maskStream = new PDFBlockStream();

                                        byte[] newValues = new byte[4];
                                        // Each four-byte pixel is split: the first three bytes go
                                        // to the new color stream and the fourth goes to
                                        // maskStream. The result is one mask byte per pixel, in
                                        // pixel order.
                                        for (int i = 0; i < rgbaLength; i += 4)
                                        {
                                            imageStream.Read(newValues, 0, 4);
                                            newStream.Write(newValues, 0, 3);

                                            maskStream.WriteByte(newValues[3]);
                                        }

                                        maskStream.Position = 0;
                                        newStream.Position = 0;
                                        imageStream = newStream;

                                        //if alpha mask
                                        if (sMaskInData != 1)
                                        {
                                            // For SMaskInData values other than 1, the split-off
                                            // fourth channel is dropped. maskStream then stays
                                            // null and no gray mask image is built from it after
                                            // the Mask/SMask decode.
                                            maskStream = null;
                                        }
                                    }
                                }
                            }
                        }

                        // The decode array is recomputed because the JPX branches may have changed
                        // the color space, the component count and the Decode entry.
                        decodeArray = GetDecodeArray(imageObject, imageColorSpace, componentCount, imageBpc);
                    }

                    if (imageFormat == PDFVisualImageFormat.Raw && imageStream != null)
                    {
                        // A stream without strips is copied into a strip-backed stream of
                        // imageHeight rows of imageStride bytes, because every later step indexes
                        // Strips directly. Bytes beyond what Read returns stay zero in
                        // decodedData.
                        if (imageStream.Strips == null)
                        {
                            PDFImageStream workStream =
                                new PDFImageStream(imageStride, imageHeight);

                            byte[] decodedData = new byte[imageHeight * imageStride];
                            int readBytes = imageStream.Read(decodedData, 0, decodedData.Length);
                            workStream.Write(decodedData, 0, decodedData.Length);

                            imageStream = workStream;
                            imageStream.Position = 0;
                        }

                        // A gray image whose stream holds three bytes per expected byte is reduced
                        // to one byte per triple by a truncating average. For example, (10, 20,
                        // 31) gives 61 / 3 = 20.
                        if (imageStream.Length == imageHeight * imageStride * 3 &&
                            imageColorSpace != null)
                        {
                            if (imageColorSpace.Type == PDFColorSpaceType.Gray)
                            {
                                imageStream.Position = 0;

                                PDFImageStream workStream =
                                            new PDFImageStream(imageStride, imageHeight);

                                byte[] bytes = new byte[3];

                                while (imageStream.Read(bytes, 0, bytes.Length) == bytes.Length)
                                {
                                    workStream.WriteByte((byte)((bytes[0] + bytes[1] + bytes[2]) / 3));
                                }

                                imageStream = workStream;
                                imageStream.Position = 0;
                            }
                        }

                        // Image mask samples are inverted by complementing every byte in every
                        // strip. For example, 0b10110000 becomes 0b01001111.
                        if (isImageMask)
                        {
                            for (int i = 0; i < imageStream.Strips.Length; i++)
                            {
                                for (int index = 0; index < imageStream.Strips[i].Length; index++)
                                {
                                    imageStream.Strips[i][index] = (byte)~imageStream.Strips[i][index];
                                }
                            }
                        }

                        if (imageColorSpace != null
                            && imageColorSpace.Type == PDFColorSpaceType.Indexed)
                        {
                            // The maximum index is (1 << bpc) - 1, for example 15 at 4 bits.
                            // ApplyIndexedDecode uses it both to detect the default [0 max] range
                            // and to scale each sample. All other color spaces go through the
                            // per-component decode.
                            ApplyIndexedDecode(imageStream, decodeArray, (1 << imageBpc) - 1);
                        }
                        else
                        {
                            ApplyDecodeArray(imageStream, decodeArray, componentCount);
                        }
                    }
                }
            }

            //..Returning the decoded image
            PDFVisualImage imageContext = new PDFVisualImage();
            // The result is filled even when the stream is null (overflow or empty data), so
            // callers get the dimensions, format and color key with no pixel data.
            imageContext.IncreaseDirectory = imageObject;
            imageContext.ImageFormat = imageFormat;
            imageContext.ImageStream = imageStream;
            imageContext.BitsPerComponent = imageBpc;
            imageContext.ColorSpace = imageColorSpace;
            imageContext.Width = imageWidth;
            imageContext.Height = imageHeight;
            imageContext.IsImageMask = isImageMask;
            imageContext.ChromaKeyMask = colorKeyMask;

            if (decodeMask)
            {
                // A Mask stream is preferred over an SMask stream. A Mask given as a color-key
                // array is not a PDFCosStream, so in that case the SMask entry is used.
                PDFCosStream maskObject =
                    imageObject[PDFNames.Mask] as PDFCosStream;

                if (maskObject == null)
                {
                    maskObject = imageObject[PDFNames.SMask] as PDFCosStream;
                }

                if (maskObject != null)
                {
                    if (alignStrideTo4Bytes && context != null)
                    {
                        //the mask is always single channel
                        //it is safe to turn off the Stride alignment
                        context.AlignStrideTo4Bytes = false;
                    }

                    // The recursive call sets isMask, so PrepareForNextGenEngine is skipped for
                    // the mask itself. It also clears decodeMask, so a mask's own Mask or SMask
                    // entries are not followed. The context object is shared, which is why its
                    // alignment flag is switched around this call.
                    imageContext.Mask =
                        Decode(maskObject, true, false, true, context);

                    if (context != null)
                    {
                        //restore the Stride alignment setting
                        context.AlignStrideTo4Bytes = alignStrideTo4Bytes;
                    }
                }
            }

            // A mask split out of JPX data replaces any Mask or SMask decoded above, because it is
            // assigned later. It is built as an 8-bit gray image with the same size as the color
            // image.
            if (maskStream != null)
            {
                PDFVisualImage mask = new PDFVisualImage();
                mask.IncreaseDirectory = imageObject;
                mask.ImageStream = maskStream;
                mask.BitsPerComponent = 8;
                mask.ColorSpace = new PDFGrayColorSpace();

                mask.Width = imageWidth;
                mask.Height = imageHeight;
                imageContext.Mask = mask;
            }

            if (decodeForNextGen && !isMask)
            {
                // This runs only for top-level images. The context is non-null here because
                // decodeForNextGen requires it. PrepareForNextGenEngine returns null for color
                // space and bit depth combinations it does not handle, so Decode can return null
                // in that case.
                imageContext = PrepareForNextGenEngine(imageContext, decodeToBgra, context.DecodeForNextGenNativeEngine,
                    alignStrideTo4Bytes);
            }

            return imageContext;
        }

        private static PDFImageStream DecodeImageStream(
            PDFCosStream imageObject, int stride,
            bool decodeJpeg, bool noSMaskInData, ref int width, ref int height)
        {
            // The filters read from a clone of the internal stream. When FindFunction is false,
            // the clone is rewound to 0 and the original stream's position is left unchanged.
            PDFStream workStream = imageObject.InternalStream.Clone();

            if (!imageObject.FindFunction)
            {
                workStream.Position = 0;
            }

            PDFCosArray fArray = new PDFCosArray();
            PDFCosArray pArray = new PDFCosArray();
            // Two fresh arrays are handed to Filter.GenerateContext together with the image
            // object, and then passed on to Filter.AddAddin along with the stride and the width
            // and height references.
            Filter.GenerateContext(imageObject, fArray, pArray);

            if (imageObject.FindFunction)
            {
                // When FindFunction is true, the clone is moved to the original stream's current
                // position after Filter.GenerateContext has run. Afterwards the original is moved
                // to wherever the clone stopped, so the next read continues after the consumed
                // data.
                workStream.Position = imageObject.InternalStream.Position;
            }

            PDFImageStream resultStream = Filter.AddAddin(
                workStream, fArray, pArray, decodeJpeg,
                imageObject.FindFunction, noSMaskInData,
                stride, ref width, ref height);

            if (imageObject.FindFunction)
            {
                imageObject.InternalStream.Position = workStream.Position;
            }

            return resultStream;
        }

        private static double[] GetDecodeArray(PDFCosStream imageObject, PDFColorSpace colorSpace,
            int componentCount, int bitsPerComponent)
        {
            // The array always has 64 slots, two per component, so components beyond 32 have no
            // room. Slots that are not filled stay 0.
            double[] result = new double[64];
            PDFCosArray inputArray = imageObject[PDFNames.Decode] as PDFCosArray;
            if (inputArray != null)
            {
                double[] inputValues = inputArray.AllocateBuilder();

                // An explicit Decode array is copied up to the smaller of 2 × componentCount and
                // its own length. For example, 3 components with a 4-entry array copy 4 values,
                // and the last pair stays [0 0].
                int scale = Math.Min(componentCount * 2, inputValues.Length);

                for (int i = 0; i < scale; i++)
                {
                    result[i] = inputValues[i];
                }
            }
            else
            {
                // Without a Decode entry each component gets [0 max]. max is 1, except for an
                // Indexed space, where it is the largest index; for example, 8 bits gives [0 255].
                // Three RGB components give [0 1 0 1 0 1].
                double maxValue = colorSpace != null &&
                                             colorSpace.Type == PDFColorSpaceType.Indexed
                                             ?
                                (1 << bitsPerComponent) - 1

                                : 1;


                for (int i = 0; i < componentCount * 2; i++)
                {
                    result[i] = (i & 1) == 1 ? maxValue : 0;
                }
            }

            return result;
        }

        private static int[] GetColorKeyMask(PDFCosStream imageObject, int componentCount)
        {
            int[] keyMask = null;
            PDFCosArray maskObj = imageObject[PDFNames.Mask] as PDFCosArray;

            if (maskObj != null)
            {
                // The color-key array always has 2 × componentCount entries. Values from the Mask
                // array are copied up to that length, so a shorter Mask leaves the trailing ranges
                // as 0. With componentCount 0 an empty array is returned.
                int[] mask = maskObj.ExtractIcon();

                int min = Math.Min(mask.Length, componentCount * 2);

                keyMask = new int[componentCount * 2];

                for (int i = 0; i < min; i++)
                {
                    keyMask[i] = mask[i];
                }
            }

            return keyMask;
        }

        private static void ApplyIndexedDecode(PDFImageStream imageStream,
            double[] decodeArray, int maxValue)
        {
            // Each decode bound is truncated to an int before being scaled by 256, so a fractional
            // entry such as 0.5 counts as 0.
            int start = (int)decodeArray[0] * 256;
            int end = (int)decodeArray[1] * 256;
            int tolerance = start;
            // gap is the 8.8 fixed-point step per index. For 8 bits with Decode [255 0], start is
            // 65280, end is 0 and gap is -65280 / 255 = -256.
            int gap = (end - start) / maxValue;

            // Nothing is done for the default mapping, where start is 0 and end is maxValue × 256.
            if ((start != 0 || end != (maxValue * 256)))
            {
                for (int i = 0; i < imageStream.Strips.Length; i++)
                {
                    for (int index = 0; index < imageStream.Strips[i].Length; index++)
                    {
                        // The addition binds before the final shift, so the value is (tolerance +
                        // ((v << 8) × gap >> 8)) >> 8. With the [255 0] example, v = 10 gives
                        // (65280 - 2560) >> 8 = 245, which inverts the index.
                        imageStream.Strips[i][index] =
                            (byte)(tolerance + ((imageStream.Strips[i][index] << 8) * gap >> 8) >> 8);
                    }
                }
            }
        }

        private static void ApplyDecodeArray(
                PDFImageStream imageStream,
                double[] decodeArray, int componentCount)
        {
            //initialize decode track with default array ([0 1] x componentCount)
            int[] offsetTrack = new int[32];
            // Both tables hold 32 entries, one per component. A component's range [min max] is
            // scaled to bytes, so Decode [1 0] for gray gives an offset of 255 and a range of
            // -255.
            int[] rangeTrack = new int[32];
            bool mustRangeComponents = false;

            for (int i = 0; i < componentCount; i++)
            {
                //calculate track of components, based on decode array entries
                int min = (int)(decodeArray[i * 2] * 0xFF);
                int max = (int)(decodeArray[i * 2 + 1] * 0xFF);
                offsetTrack[i] = min;
                rangeTrack[i] = max - min;

                // Processing is needed as soon as any component differs from the default [0 1],
                // which scales to [0 255].
                mustRangeComponents =
                    mustRangeComponents ||
                ((min != 0 || max != 0xFF));
            }

            //avoid futile processing when default ranging scheme is selected
            if (mustRangeComponents)
            {
                int value = 0;
                long streamStart = imageStream.Position;

                // Bytes are treated as interleaved components in order. The end-of-stream test
                // happens only between pixels. Each byte is replaced in place through Peek and
                // WriteByte, and results above 0xFF are clamped.
                while (imageStream.Peek() != -1)
                {
                    for (int i = 0; i < componentCount; i++)
                    {
                        value = imageStream.Peek();
                        // The component's offset is added to the result of
                        // MenuItemSet.GenerateContext, which is given the current byte and that
                        // component's range.
                        value = offsetTrack[i] +
                            MenuItemSet.GenerateContext(value, rangeTrack[i]);

                        if (value > 0xFF)
                        {
                            value = 0xFF;
                        }
                        imageStream.WriteByte((byte)value);
                    }
                }
                // The position is restored to where processing began, so callers see the stream
                // positioned as it was when passed in.
                imageStream.Position = streamStart;
            } //..else nothing to do, just return...
        }

        private static PDFImageStream DecodeJpegToRgb(PDFCosStream imageObject, int width, int height)
        {
            // The output stream has rows of width × 3 bytes, and the internal stream is rewound to
            // 0 before ActivatorScope reads from it.
            PDFImageStream result = new PDFImageStream((width * 3), height);
            imageObject.InternalStream.Position = 0;

            ActivatorScope decoder =
                new ActivatorScope(imageObject);
            decoder.OpenIcon = false;

            // ClearEditor writes from the internal stream into result, with OpenIcon cleared
            // beforehand on the decoder.
            decoder.ClearEditor(imageObject.InternalStream, result, true, false);

            return result;
        }

        private static bool IsPlainJpeg(PDFCosStream imageObject)
        {
            // BitsPerComponent gets 0 as its second argument here, so a missing entry fails the
            // 8-bit test.
            int bitsPerComponent = imageObject.RegisterWindow(PDFNames.BitsPerComponent, 0);
            string colorSpace = imageObject.GetKeyValueAsString(PDFNames.ColorSpace, "");

            PDFCosArray filtersArray = imageObject[PDFNames.Filter] as PDFCosArray;
            PDFCosArray decode = imageObject[PDFNames.Decode] as PDFCosArray;

            bool filters = false;

            // A single Filter name is wrapped into a one-element array, so the name form and the
            // array form go through the same check.
            if (filtersArray == null)
            {
                PDFCosName name = imageObject[PDFNames.Filter] as PDFCosName;

                if (name != null)
                {
                    filtersArray = new PDFCosArray();
                    filtersArray.Add(name);
                }
            }

            if (filtersArray != null)
            {
                // Only a filter chain of exactly one element, equal to /DCTDecode, qualifies.
                // Chains with two or more filters are rejected.
                if (filtersArray.Length == 1)
                {
                    filters =
                        (filtersArray[0] as PDFCosName).Value == "/DCTDecode";
                }
            }

            bool noDecode = decode == null;

            // All four conditions must hold: 8 bits, a DeviceRGB or DeviceCMYK name, DCT as the
            // only filter, and no Decode array. Any explicit Decode array disqualifies the image,
            // even a default one.
            return bitsPerComponent == 8 &&
                (colorSpace == "/DeviceRGB" || colorSpace == "/DeviceCMYK")
                && (filters)
                && (noDecode);
        }

        private static PDFVisualImage PrepareForNextGenEngine(PDFVisualImage image, bool swapToBgra,
            bool nativeEngine, bool alignStride)
        {
            //localize mask and transparency effects
            int[] newMask = image.ChromaKeyMask;
            // A mask is present when there is either a decoded mask image or a color-key array.
            // This flag decides whether four-byte pixels are produced instead of three-byte or
            // palettized data.
            bool maskPresent = image.Mask != null || newMask != null;

            //is the image color space is supported natively...
            //local generic palette
            byte[] palette = null;
            PDFColorSpace actualColorSpace = image.ColorSpace;

            // An image without a color space, such as an image mask, is handled as gray.
            if (actualColorSpace == null)
            {
                actualColorSpace = new PDFGrayColorSpace();
            }

            PDFColorSpaceType type = actualColorSpace.Type;

            // ICC-based spaces are replaced by their alternate space, repeatedly, until a non-ICC
            // type is reached. That type selects the conversion below.
            while (type == PDFColorSpaceType.IccBased)
            {
                actualColorSpace = (actualColorSpace as PDFIccColorSpace).AlternateColorSpace;
                type = actualColorSpace.Type;
            }

            switch (type)
            {
                case PDFColorSpaceType.Rgb:
                case PDFColorSpaceType.CalRgb:
                    //handle with null...
                    bool componentsSwapped = false;

                    switch (image.BitsPerComponent)
                    {
                        // At 8 bits, a mask forces expansion to four-byte pixels, with the R/B
                        // swap applied when requested. Without a mask the rows are only padded and
                        // swapped when alignment is requested.
                        case 8: // convert to BGRA below...                                
                            if (maskPresent && !componentsSwapped)
                            {
                                image = ConvertRgbToRgba(image, swapToBgra);
                            }
                            else if (alignStride)
                            {
                                image = AlignRgbStride(image, swapToBgra);
                            }
                            break;
                        case 4: //convert an to BGRA below...
                            // Packed 4-bit RGB is expanded to 8 bits, and the swap and alignment
                            // are applied during that conversion.
                            image = ConvertRgb4ToRgb8(image, swapToBgra, alignStride);
                            break;
                        case 16: // convert to BGRA below...
                            // With a mask, the swap and alignment are deferred: the data is first
                            // reduced to 8-bit RGB and then widened to four-byte pixels, which
                            // swaps during widening. Four-byte rows need no padding to reach a
                            // multiple of 4 bytes.
                            image =
                                ConvertRgb16ToRgb8(image,
                                swapToBgra && !maskPresent, alignStride && !maskPresent);

                            if (maskPresent)
                            {
                                image = ConvertRgbToRgba(image, swapToBgra);
                            }
                            break;
                        default:
                            // RGB at any other bit depth is not handled, and the whole call
                            // returns null.
                            image = null;
                            break;
                    }

                    break;
                case PDFColorSpaceType.Cmyk:
                    if (image.BitsPerComponent == 8)
                    {
                        // Only 8-bit CMYK is converted; it gets a fourth byte per pixel when a
                        // mask is present. Other CMYK depths return null.
                        image = ConvertCmykToRgb(image, maskPresent,
                            swapToBgra, alignStride);
                    }
                    else
                    {
                        image = null;
                    }
                    break;
                case PDFColorSpaceType.Gray:
                case PDFColorSpaceType.CalGray:
                    switch (image.BitsPerComponent)
                    {
                        case 1:// convert to GRAY8, then 8 ==> BGRA
                            // The two-entry palette holds black and then white, each as four bytes
                            // with an opaque fourth byte.
                            palette = new byte[]{
								           0, 0, 0, 0xFF,
								           0xFF,0xFF,0xFF , 0xFF};
                            if (newMask != null)
                            {
                                if (newMask.Length >= 2)
                                {
                                    for (int entry = 0; entry < 2; entry++)
                                    {
                                        // Each palette index inside the color-key range gets a
                                        // fourth byte of 0. For example, Mask [1 1] makes the
                                        // white entry transparent and leaves black opaque.
                                        if (entry >= newMask[0] && entry <= newMask[1])
                                        {
                                            palette[entry * 4 + 3] = 0;
                                        }
                                    }
                                }
                                newMask = null;//it's in the alpha channel now
                            }

                            // With a mask the 1-bit samples are expanded to four bytes per pixel
                            // through the palette. Otherwise the palette is attached and the
                            // packed bits stay as they are.
                            if (maskPresent)
                            {
                                image =
                                    ExpandIndexed1Bpp(image, palette);
                            }
                            else
                            {
                                image.Palette = palette;
                                if (alignStride)
                                {
                                    image = AlignStride(image);
                                }
                            }

                            break;
                        case 2:// convert to GRAY8, then 8 ==> BGRA
                            // The four-level gray ramp is evenly spaced, in steps of 0x55 from 0
                            // to 0xFF.
                            palette = new byte[]{
								    0, 0, 0, 0xFF,
									0x55, 0x55, 0x55 , 0xFF,
									0xAA, 0xAA, 0xAA , 0xFF,
									0xFF, 0xFF, 0xFF , 0xFF};
                            image.Palette = palette;
                            if (alignStride)
                            {
                                image = AlignStride(image);
                            }
                            break;
                        case 4:// convert to GRAY8, then 8 ==> BGRA
                            // The sixteen-level gray ramp is evenly spaced, in steps of 0x11 from
                            // 0 to 0xFF.
                            palette = new byte[]{
								    0, 0, 0, 0xFF,
									0x11, 0x11, 0x11, 0xFF,
							        0x22, 0x22, 0x22, 0xFF,
									0x33, 0x33, 0x33, 0xFF,
									0x44, 0x44, 0x44, 0xFF,
									0x55, 0x55, 0x55, 0xFF,
									0x66, 0x66, 0x66, 0xFF,
									0x77, 0x77, 0x77, 0xFF,
									0x88, 0x88, 0x88, 0xFF,
									0x99, 0x99, 0x99, 0xFF,
									0xAA, 0xAA, 0xAA, 0xFF,
									0xBB, 0xBB, 0xBB, 0xFF,
									0xCC, 0xCC, 0xCC, 0xFF,
									0xDD, 0xDD, 0xDD, 0xFF,
									0xEE, 0xEE, 0xEE, 0xFF,
									0xFF, 0xFF, 0xFF, 0xFF
								};

                            image.Palette = palette;
                            if (alignStride)
                            {
                                image = AlignStride(image);
                            }
                            break;
                        case 8:
                        case 16:
                            if (image.BitsPerComponent == 16)
                            {
                                // 16-bit gray is reduced to 8 bits first, and both depths then
                                // share the 256-entry gray palette built below.
                                image = ConvertGray16ToGray8(
                                               image, false);
                            }

                            palette = new byte[1024];
                            int paletteOffset = 0;
                            // Entry i is (i, i, i, 0xFF), giving an identity gray ramp where a
                            // sample value maps to the same gray level.
                            for (int i = 0; i < 256; i++)
                            {
                                paletteOffset = 4 * i;
                                palette[paletteOffset] = palette[paletteOffset + 1] =
                                    palette[paletteOffset + 2] = (byte)i;
                                palette[paletteOffset + 3] = 0xFF;
                            }
                            if (maskPresent)
                            {
                                image =
                                    ExpandIndexed8Bpp(image, palette);

                                if (newMask != null && newMask.Length >= 2)
                                {
                                    // A gray color key range is repeated for all three channels so
                                    // that the three-channel test in ApplyColorKeyMask uses it.
                                    // For example, [10 20] becomes [10 20 10 20 10 20].
                                    newMask = new int[] { newMask[0], newMask[1], newMask[0],
                                                       newMask[1], newMask[0], newMask[1] };
                                }
                            }
                            else
                            {
                                image.Palette = palette;
                                if (alignStride)
                                {
                                    image = AlignStride(image);
                                }
                            }
                            break;
                        default:
                            image = null;
                            break;
                    }
                    break;
                case PDFColorSpaceType.Indexed:
                    {
                        // A color key is remembered here because it will be baked into the
                        // palette. In that case the image is not expanded to four-byte pixels,
                        // even when a mask is also present.
                        bool processedTransparency = (newMask != null);

                        if (newMask == null || newMask.Length < 2)
                        {
                            // The fallback range [256 256] lies outside the index range 0–255, so
                            // every palette entry stays opaque.
                            newMask = new int[] { 256, 256 };
                        }

                        //first use of palettes in a 32bpp image...
                        int index = 0;
                        PDFIndexedColorSpace iCS = actualColorSpace as PDFIndexedColorSpace;
                        //initialize the color space...
                        iCS.Init();
                        byte[] colorTable = iCS.RgbColorTable;
                        int tableOffset = 0;
                        // The palette covers at most 256 colors, limited further by the color
                        // count and by the number of full RGB triples in the table. The 1024-byte
                        // local palette leaves any unused entries as zero, which is transparent
                        // black.
                        int maxColors = Math.Min(iCS.ColorCount, 256);
                        maxColors = Math.Min(maxColors, colorTable.Length / 3);
                        palette = new byte[1024];//it's local copy
                        maxColors *= 4;

                        for (int i = 0; i < maxColors; i += 4)
                        {
                            Buffer.BlockCopy(colorTable, tableOffset, palette, i, 3);
                            // An index inside the color-key range gets a fourth byte of 0. For
                            // example, Mask [0 0] makes index 0 transparent and all other entries
                            // opaque.
                            palette[i + 3] = (byte)((index >= newMask[0]) && (index <= newMask[1]) ? 0x0 : 0xFF);
                            tableOffset += 3;
                            index++;
                        }

                        if (maskPresent && !processedTransparency)
                        {
                            // Expansion is handled only for 1, 2, 4 and 8 bits; any other depth
                            // leaves the image unchanged.
                            switch (image.BitsPerComponent)
                            {
                                case 1:
                                    image = ExpandIndexed1Bpp(image, palette);
                                    break;
                                case 2:
                                    image = ExpandIndexed2Bpp(image, palette);
                                    break;
                                case 4:
                                    image = ExpandIndexed4Bpp(image, palette);
                                    break;
                                case 8:
                                    image = ExpandIndexed8Bpp(image, palette);
                                    break;
                            }
                        }
                        else
                        {
                            // The color key now lives in the palette, so it is cleared from the
                            // image. maskPresent is reset, which also skips the mask-application
                            // block at the end of this method.
                            image.ChromaKeyMask = null;                            
                            maskPresent = false;
                            image.Palette = palette;
                            if (alignStride)
                            {
                                image = AlignStride(image);
                            }
                        }
                        break;
                    }
                case PDFColorSpaceType.Separation:
                    {
                        //assumes 1 or 8 bpc
                        PDFSeparationColorSpace scS = actualColorSpace as PDFSeparationColorSpace;

                        double[] source = new double[1];

                        switch (image.BitsPerComponent)
                        {
                            case 1:
                                // At 1 bit, the palette holds the RGB results for tints 0 and 1,
                                // with their fourth bytes set to 0xFF.
                                palette = new byte[8];
                                source[0] = 0;
                                scS.ConvertToRgb(source, 0, palette, 0);
                                palette[3] = 0xFF;
                                source[0] = 1;
                                scS.ConvertToRgb(source, 0, palette, 4);
                                palette[7] = 0xFF;
                                break;
                            case 8:
                                // At 8 bits, entry i is the RGB result for tint i / 255, with an
                                // opaque fourth byte.
                                palette = new byte[1024];
                                for (int i = 0; i < 256; i++)
                                {
                                    source[0] = i / 255.0;
                                    scS.ConvertToRgb(source, 0, palette, i * 4);
                                    palette[i * 4 + 3] = 0xFF;

                                }
                                break;
                        }
                        if (maskPresent)
                        {
                            // A mask expands the samples to four-byte pixels through the palette,
                            // choosing the 1-bit or 8-bit expander from the bit depth. Otherwise
                            // the palette is attached as it is.
                            image = image.BitsPerComponent == 1 ?
                                ExpandIndexed1Bpp(image, palette) :
                                ExpandIndexed8Bpp(image, palette);
                        }
                        else
                        {
                            image.Palette = palette;
                            if (alignStride)
                            {
                                image = AlignStride(image);
                            }
                        }
                        break;
                    }
                case PDFColorSpaceType.DeviceN:
                    {
                        PDFDeviceNColorSpace dcS = actualColorSpace as PDFDeviceNColorSpace;

                        double[] colorants = new double[dcS.ColorComponentCount];

                        palette = new byte[1024];

                        // A single colorant is treated like 8-bit Separation, with a 256-entry
                        // palette covering tints 0 to 1.
                        if (dcS.ColorComponentCount == 1)
                        {
                            for (int i = 0; i < 256; i++)
                            {
                                colorants[0] = i / 255.0;
                                dcS.ConvertToRgb(colorants, 0, palette, i * 4);
                                palette[i * 4 + 3] = 0xFF;
                            }

                            if (maskPresent)
                            {
                                image =
                                       ExpandIndexed8Bpp(image, palette);
                            }
                            else
                            {
                                image.Palette = palette;

                                if (alignStride)
                                {
                                    image = AlignStride(image);
                                }
                            }
                        }
                        else
                        {
                            int width = image.Width;
                            int height = image.Height;
                            // Several colorants are read from the first strip as one contiguous
                            // block of width × height × colorantCount bytes. The first strip is
                            // then replaced with packed pixels of 3 or 4 bytes each.
                            byte[] colorantValues = (image.ImageStream as PDFImageStream).Strips[0];
                            int bytesPerPixel = maskPresent ? 4 : 3;
                            byte[] bGRA = new byte[width * height * bytesPerPixel];

                            int colorantCount = dcS.ColorComponentCount;

                            for (int j = 0; j < height; j++)
                            {
                                for (int i = 0; i < width; i++)
                                {
                                    int valueOffset = (j * width + i) * colorantCount;

                                    for (int k = 0; k < colorantCount; k++)
                                    {
                                        colorants[k] = colorantValues[valueOffset + k] / 255.0;
                                    }

                                    // The last byte of each pixel is set to 255 before
                                    // ConvertToRgb fills the pixel's leading bytes from the
                                    // normalized colorants.
                                    bGRA[(j * width + i) * bytesPerPixel + bytesPerPixel - 1] = 255;//alpha channel

                                    dcS.ConvertToRgb(colorants, 0, bGRA, (j * width + i) * bytesPerPixel);
                                }
                            }

                            (image.ImageStream as PDFImageStream).Strips[0] = bGRA;
                        }
                    }

                    break;

                default:
                    image = null;
                    break;
            }

            // This is skipped when the conversion above returned null, or when the Indexed branch
            // has already absorbed the color key.
            if (maskPresent && (image != null))
            {
                if (image.Mask != null)
                {
                    // The mask is merged according to its bit depth. Masks of any other depth are
                    // left attached and not merged.
                    switch (image.Mask.BitsPerComponent)
                    {
                        case 1:
                            image = Apply1BitMask(image, nativeEngine);
                            break;
                        case 8:
                            image = Apply8BitMask(image);
                            break;
                        case 16:
                            image = Apply16BitMask(image);
                            break;
                    }
                }
                else   //new mask detected
                {
                    if (newMask != null)
                    {
                        // Color-key ranges arrive in R, G, B order but are tested against byte
                        // order, so with BGRA output they are reversed to B, G, R. For example,
                        // [r0 r1 g0 g1 b0 b1] becomes [b0 b1 g0 g1 r0 r1].
                        if (swapToBgra && newMask.Length >= 6)
                        {
                            newMask = new int[] { newMask[4], newMask[5], newMask[2], newMask[3],
                                               newMask[0], newMask[1] };
                        }
                        image = ApplyColorKeyMask(image, newMask);
                    }
                }
            }

            return image;
        }

        private static PDFVisualImage ConvertRgbToRgba(PDFVisualImage image,
            bool swapToBgra)
        {
            PDFImageStream imageStream = image.ImageStream as PDFImageStream;
            byte[] rgbBytes = imageStream.Strips[0];

            // The output has four bytes per pixel and no row padding. Each input triple is copied
            // and followed by 0xFF, and the input is read as one run of tightly packed three-byte
            // pixels.
            byte[] bgraBytes = new byte[image.Width * image.Height * 4];

            int j = 0;

            for (int i = 0; i < rgbBytes.Length; i += 3)
            {
                Buffer.BlockCopy(rgbBytes, i, bgraBytes, j, 3);
                bgraBytes[j + 3] = 0xFF;
                j += 4;
            }

            imageStream.Strips[0] = bgraBytes;

            if (swapToBgra)
            {
                // Swapping bytes 0 and 2 of each pixel turns (10, 20, 30, 255) into (30, 20, 10,
                // 255).
                for (int i = 0; i < bgraBytes.Length; i += 4)
                {
                    byte t = bgraBytes[i];
                    bgraBytes[i] = bgraBytes[i + 2];
                    bgraBytes[i + 2] = t;
                }
            }
            return image;
        }

        private static PDFVisualImage ConvertRgb16ToRgb8(
            PDFVisualImage image, bool swapToBgra,
            bool alignStride)
        {
            PDFImageStream imageStream = image.ImageStream as PDFImageStream;
            byte[] rrggbbBytes = imageStream.Strips[0];

            int inStride = image.Width * 6;

            int outStride = image.Width * 3;

            // When alignment is requested, the output row is rounded up to a multiple of 4. For
            // example, width 5 gives 15 bytes, which becomes 16, and the padding bytes stay zero.
            if (alignStride)
            {
                outStride = ((outStride + 3) / 4) * 4;
            }
            byte[] rgbBytes = new byte[outStride * image.Height];

            for (int j = 0; j < image.Height; j++)
            {
                for (int i = 0; i < image.Width; i++)
                {
                    int InOffset = j * inStride + 6 * i;
                    int OutOffset = j * outStride + 3 * i;

                    // PDF stores 16-bit samples high byte first, so keeping bytes 0, 2 and 4 of
                    // each six-byte pixel keeps the high byte of R, G and B. For example, 0x12
                    // 0x34 becomes 0x12.
                    rgbBytes[OutOffset] = rrggbbBytes[InOffset];
                    rgbBytes[OutOffset + 1] = rrggbbBytes[InOffset + 2];
                    rgbBytes[OutOffset + 2] = rrggbbBytes[InOffset + 4];
                }
            }
            imageStream.Strips[0] = rgbBytes;
            image.BitsPerComponent = 8;
            if (swapToBgra)
            {
                for (int j = 0; j < image.Height; j++)
                {
                    for (int i = 0; i < image.Width; i++)
                    {
                        int offset = j * outStride + 3 * i;
                        byte t = rgbBytes[offset];
                        rgbBytes[offset] = rgbBytes[offset + 2];
                        rgbBytes[offset + 2] = t;
                    }
                }
            }
            return image;
        }

        private static PDFVisualImage ConvertRgb4ToRgb8(PDFVisualImage image,
            bool swapToBgra, bool alignStride)
        {
            PDFImageStream imageStream = image.ImageStream as PDFImageStream;
            byte[] rggbBytes = imageStream.Strips[0];

            // Each pixel has three 4-bit samples, so two pixels fill three bytes. For example,
            // width 3 is 9 nibbles, which rounds up to 5 bytes per input row.
            int inStride = (image.Width * 3 + 1) / 2;

            int outStride = image.Width * 3;

            if (alignStride)
            {
                outStride = ((outStride + 3) / 4) * 4;
            }
            byte[] rgbBytes = new byte[outStride * image.Height];

            for (int j = 0; j < image.Height; j++)
            {
                int i = 0;
                bool highNibble = false;

                for (int iOutRgb = 0; iOutRgb < image.Width; iOutRgb++)
                {
                    byte red;
                    byte green;
                    byte blue;

                    // Pixels alternate between two nibble layouts. An even pixel takes the high
                    // and low nibbles of byte i plus the high nibble of byte i + 1. An odd pixel
                    // takes the low nibble of byte i plus both nibbles of byte i + 1. i therefore
                    // advances by 1 and then by 2.
                    if (highNibble)
                    {
                        // Multiplying a nibble by 0x11 repeats it into both halves of the byte.
                        // For example, 0xA becomes 0xAA, so 0..15 spans 0..255.
                        red = (byte)((rggbBytes[j * inStride + i] & 0xf) * 0x11);
                        green = (byte)(((rggbBytes[j * inStride + (i + 1)] >> 4) & 0xf) * 0x11);
                        blue = (byte)((rggbBytes[j * inStride + (i + 1)] & 0xf) * 0x11);
                        i++;
                    }
                    else
                    {
                        red = (byte)(((rggbBytes[j * inStride + i] >> 4) & 0xf) * 0x11);
                        green = (byte)((rggbBytes[j * inStride + i] & 0xf) * 0x11);
                        blue = (byte)(((rggbBytes[j * inStride + (i + 1)] >> 4) & 0xf) * 0x11);
                    }

                    i++;
                    highNibble = !highNibble;

                    int outOffset = j * outStride + 3 * iOutRgb;

                    rgbBytes[outOffset] = red;
                    rgbBytes[outOffset + 1] = green;
                    rgbBytes[outOffset + 2] = blue;
                }
            }

            imageStream.Strips[0] = rgbBytes;
            image.BitsPerComponent = 8;

            if (swapToBgra)
            {
                for (int j = 0; j < image.Height; j++)
                {
                    for (int i = 0; i < image.Width; i++)
                    {
                        int offset = j * outStride + 3 * i;
                        byte t = rgbBytes[offset];
                        rgbBytes[offset] = rgbBytes[offset + 2];
                        rgbBytes[offset + 2] = t;
                    }
                }
            }
            return image;
        }

        private static PDFVisualImage AlignRgbStride(PDFVisualImage image,
            bool swapToBgra)
        {
            PDFImageStream imageStream = image.ImageStream as PDFImageStream;

            // Rows are padded to a multiple of 4 bytes. For example, width 5 gives an old stride
            // of 15 and a new stride of 16. When the two already match, the strip is kept as it
            // is.
            int newStride = ((image.Width * 3 + 3) / 4) * 4;
            int oldStride = image.Width * 3;

            if (newStride != oldStride)
            {
                byte[] rgbBytes = imageStream.Strips[0];

                byte[] newBytes = new byte[newStride * image.Height];

                for (int j = 0; j < image.Height; j++)
                {
                    Buffer.BlockCopy(rgbBytes,
                        j * oldStride, newBytes, j * newStride, oldStride);
                }

                imageStream.Strips[0] = newBytes;
            }

            if (swapToBgra)
            {
                byte[] rgbBytes = imageStream.Strips[0];

                for (int j = 0; j < image.Height; j++)
                {
                    // The swap walks only the oldStride data bytes of each row and starts rows at
                    // newStride, so padding bytes are not touched.
                    for (int i = 0; i < oldStride; i += 3)
                    {
                        int offset = j * newStride + i;
                        byte t = rgbBytes[offset];
                        rgbBytes[offset] = rgbBytes[offset + 2];
                        rgbBytes[offset + 2] = t;
                    }
                }
            }

            return image;
        }

        private static PDFVisualImage ConvertGray16ToGray8(
            PDFVisualImage image, bool alignStride)
        {
            PDFImageStream imageStream = image.ImageStream as PDFImageStream;
            // The high byte of each 16-bit sample is kept. This is called with alignStride false,
            // so output rows are exactly Width bytes long.
            byte[] iBytes = imageStream.Strips[0];

            int inStride = image.Width * 2;

            int outStride = image.Width;

            if (alignStride)
            {
                outStride = ((outStride + 3) / 4) * 4;
            }
            byte[] oBytes = new byte[outStride * image.Height];

            for (int j = 0; j < image.Height; j++)
            {
                for (int i = 0; i < image.Width; i++)
                {
                    int InOffset = j * inStride + 2 * i;
                    int OutOffset = j * outStride + i;

                    oBytes[OutOffset] = iBytes[InOffset];
                }
            }

            imageStream.Strips[0] = oBytes;
            image.BitsPerComponent = 8;

            return image;
        }

        private static PDFVisualImage ExpandIndexed1Bpp(
            PDFVisualImage image, byte[] palette)
        {
            PDFImageStream imageStream = image.ImageStream as PDFImageStream;
            byte[] oneBppBits = imageStream.Strips[0];
            byte[] BGRA = new byte[(image.Width * image.Height * 4)];

            // Input rows are packed bits, rounded up to whole bytes. The output has four bytes per
            // pixel with no padding, each pixel copied from a four-byte palette entry.
            int inStride = (image.Width + 7) / 8;

            int index = 0;

            for (int j = 0; j < image.Height; j++)
            {
                for (int i = 0; i < image.Width; i++)
                {
                    // Bits are read most significant first. For example, with width 10, pixel 9 of
                    // a row is in byte 1 of that row, shifted right by 7 - 1 = 6.
                    index = (oneBppBits[(j * inStride) + (i / 8)] >> (7 - (i % 8))) & 1;
                    Buffer.BlockCopy(palette, 4 * index,
                        BGRA, 4 * (j * image.Width + i), 4);
                }
            }

            imageStream.Strips[0] = BGRA;

            return image;
        }

        private static PDFVisualImage ExpandIndexed2Bpp(
            PDFVisualImage image, byte[] palette)
        {
            PDFImageStream imageStream = image.ImageStream as PDFImageStream;
            byte[] twoBppBits = imageStream.Strips[0];
            byte[] BGRA = new byte[image.Width * image.Height * 4];
            int inStride = (image.Width + 3) / 4;

            int index = 0;

            for (int j = 0; j < image.Height; j++)
            {
                for (int i = 0; i < image.Width; i++)
                {
                    // Four 2-bit indices share each byte, high pair first. For example, pixel 5 is
                    // in byte 1, shifted right by 6 - 2 = 4.
                    index = (twoBppBits[j * inStride + i / 4] >> (6 - (2 * (i % 4)))) & 3;
                    Buffer.BlockCopy(palette, 4 * index,
                        BGRA, 4 * (j * image.Width + i), 4);
                }
            }

            imageStream.Strips[0] = BGRA;

            return image;
        }

        private static PDFVisualImage ExpandIndexed4Bpp(
            PDFVisualImage image, byte[] palette)
        {
            PDFImageStream imageStream = image.ImageStream as PDFImageStream;
            byte[] fourBppBits = imageStream.Strips[0];
            byte[] BGRA = new byte[image.Width * image.Height * 4];
            int inStride = (image.Width + 1) / 2;

            int index = 0;

            for (int j = 0; j < image.Height; j++)
            {
                for (int i = 0; i < image.Width; i++)
                {
                    // Two 4-bit indices share each byte, high nibble first. Even pixels shift by 4
                    // and odd pixels by 0.
                    index = (fourBppBits[j * inStride + i / 2] >> (4 - (4 * (i % 2)))) & 0xf;
                    Buffer.BlockCopy(palette, 4 * index,
                        BGRA, 4 * (j * image.Width + i), 4);
                }
            }

            imageStream.Strips[0] = BGRA;

            return image;
        }

        private static PDFVisualImage ExpandIndexed8Bpp(PDFVisualImage image,
            byte[] palette)
        {
            PDFImageStream imageStream = image.ImageStream as PDFImageStream;
            byte[] index8bppgBytes = imageStream.Strips[0];
            byte[] BGRA = new byte[image.Width * image.Height * 4];

            // Every strip byte is one palette index, and its four-byte entry is copied to the
            // matching output pixel.
            for (int i = 0; i < index8bppgBytes.Length; i++)
            {
                Buffer.BlockCopy(palette,
                    4 * index8bppgBytes[i], BGRA, 4 * i, 4);
            }

            imageStream.Strips[0] = BGRA;

            return image;
        }

        private static PDFVisualImage AlignStride(PDFVisualImage image)
        {
            int inStride = 0;

            // The input row length comes from the bit depth. At any other depth it stays 0, and
            // then outStride is also 0, so the image is returned unchanged.
            switch (image.BitsPerComponent)
            {
                case 8: inStride = image.Width;
                    break;
                case 4: inStride = (image.Width + 1) / 2;
                    break;
                case 2: inStride = (image.Width + 3) / 4;
                    break;
                case 1: inStride = (image.Width + 7) / 8;
                    break;
            }

            // The row is rounded up to a multiple of 4 bytes. For example, width 10 at 1 bit gives
            // 2 bytes, which become 4, and the new padding bytes are zero.
            int outStride = ((inStride + 3) / 4) * 4;

            if (inStride != outStride)
            {
                PDFImageStream imageStream = image.ImageStream as PDFImageStream;

                byte[] grays = imageStream.Strips[0];

                byte[] newBytes = new byte[outStride * image.Height];

                for (int j = 0; j < image.Height; j++)
                {
                    Buffer.BlockCopy(grays, j * inStride, newBytes, j * outStride, inStride);
                }

                imageStream.Strips[0] = newBytes;
            }

            return image;
        }

        private static PDFVisualImage ConvertCalRgbToRgb(
            PDFVisualImage image, bool addAlpha,
            bool swapToBgra, bool alignStride)
        {
            PDFImageStream imageStream = image.ImageStream as PDFImageStream;
            int width = image.Width;
            int height = image.Height;
            // Each pixel becomes 4 bytes with alpha, or 3 without. rgb[3] is set to 0xFF once
            // before the loop, and each copy of bytesPerPixel bytes carries it into the output.
            int bytesPerPixel = addAlpha ? 4 : 3;

            //re-create this buffer to avoid decoding color issues and corruptions
            byte[] rgb = new byte[bytesPerPixel];

            if (addAlpha)
            {
                rgb[3] = 0xFF;
            }

            //prepare a more convenient output image
            int newStride = width * bytesPerPixel;

            // Row padding applies only to three-byte pixels, since four-byte rows are already a
            // multiple of 4.
            if (alignStride && !addAlpha)
            {
                newStride =
                    (((width * 3) + 3) / 4) * 4;
            }

            byte[] decodedBytes = new byte[newStride * height];

            int oldStride = width * 3;

            byte[] underlyingBytes = imageStream.Strips[0];

            double[] components = new double[3];

            // The conversion uses a newly constructed PDFCalRgbColorSpace, not the image's own
            // color space object.
            PDFCalRgbColorSpace calRgbCS =
                new PDFCalRgbColorSpace();

            int j, oldOffset, newOffset;
            //convert pixel colors from images with CalRGB color space..
            for (j = 0; j < height; j++)
            {
                oldOffset = j * oldStride;
                newOffset = j * newStride;

                int col = 0;
                int idx = 0;
                for (col = 0; col < oldStride; col += 3)
                {
                    components[0] = underlyingBytes[oldOffset + col] / 255.0;
                    components[1] = underlyingBytes[oldOffset + col + 1] / 255.0;
                    components[2] = underlyingBytes[oldOffset + col + 2] / 255.0;

                    calRgbCS.ConvertToRgb(components, 0, rgb, 0);

                    Buffer.BlockCopy(rgb, 0, decodedBytes, (newOffset + idx), bytesPerPixel);

                    idx += bytesPerPixel;
                }
            }

            if (swapToBgra)
            {
                // Only width × bytesPerPixel bytes of each row are swapped, so any row padding is
                // left alone.
                int tweak = width * bytesPerPixel;

                for (int i = 0; i < height; i++)
                {
                    newOffset = i * newStride;
                    int columnOffset = 0;

                    while (columnOffset < tweak)
                    {
                        int offset = newOffset + columnOffset;
                        byte t = decodedBytes[offset];
                        decodedBytes[offset] = decodedBytes[offset + 2];
                        decodedBytes[offset + 2] = t;
                        columnOffset += bytesPerPixel;
                    }
                }
            }

            imageStream.Strips[0] = decodedBytes;

            //done!
            return image;
        }

        private static PDFVisualImage ConvertCmykToRgb(
            PDFVisualImage image, bool addAlpha,
            bool swapToBgra, bool alignStride)
        {
            PDFImageStream imageStream = image.ImageStream as PDFImageStream;
            int width = image.Width;
            int height = image.Height;
            // The output has 4 bytes per pixel when a mask will be merged, and 3 otherwise. In the
            // four-byte case the last byte, set once to 0xFF, is opaque alpha.
            int bytesPerPixel = addAlpha ? 4 : 3;

            //re-creating this buffer to avoid decoding weirdness
            byte[] rgb = new byte[bytesPerPixel];

            if (addAlpha)
            {
                rgb[3] = 0xFF;
            }

            //prepare a way more convenient output image
            int newStride = width * bytesPerPixel;

            if (alignStride && !addAlpha)
            {
                newStride =
                    (((width * 3) + 3) / 4) * 4;
            }

            byte[] decodedBytes = new byte[newStride * height];

            int oldStride = width * 4;

            byte[] underlyingBytes = imageStream.Strips[0];

            double[] components = new double[4];

            double r = 0;
            double g = 0;
            double b = 0;

            int j, oldOffset, newOffset;
            //convert pixel colors from CMYK images...
            for (j = 0; j < height; j++)
            {
                oldOffset = j * oldStride;
                newOffset = j * newStride;

                int c = 0, idx = 0;
                for (; c < oldStride; c += 4)
                {
                    components[0] = underlyingBytes[oldOffset + c] / 255.0;
                    components[1] = underlyingBytes[oldOffset + c + 1] / 255.0;
                    components[2] = underlyingBytes[oldOffset + c + 2] / 255.0;
                    components[3] = underlyingBytes[oldOffset + c + 3] / 255.0;

                    // Each CMYK byte is scaled to 0..1 and converted to RGB values, which are then
                    // scaled to bytes with rounding. For example, r = 0.5 gives 127.5 + 0.5 = 128.
                    PDFColorUtility.ConvertCmykToRgb(
                        components, 0, ref r, ref g, ref b);

                    rgb[0] = (byte)((r * 255.0f) + 0.5);
                    rgb[1] = (byte)((g * 255.0f) + 0.5);
                    rgb[2] = (byte)((b * 255.0f) + 0.5);

                    Buffer.BlockCopy(rgb, 0, decodedBytes, (newOffset + idx), bytesPerPixel);
                    idx += bytesPerPixel;
                }
            }

            if (swapToBgra)
            {
                int rowSize = width * bytesPerPixel;
                for (int i = 0; i < height; i++)
                {
                    newOffset = i * newStride;
                    int column = 0;
                    while (column < rowSize)
                    {
                        int offset = newOffset + column;
                        byte t = decodedBytes[offset];
                        decodedBytes[offset] = decodedBytes[offset + 2];
                        decodedBytes[offset + 2] = t;
                        column += bytesPerPixel;
                    }
                }
            }

            imageStream.Strips[0] = decodedBytes;

            return image;
        }

        private static PDFVisualImage ApplyColorKeyMask(PDFVisualImage image, int[] colorKeyMask)
        {
            byte[] BGRA = (image.ImageStream as PDFImageStream).Strips[0];

            // Fewer than six entries, meaning fewer than three channel ranges, leaves the image
            // unchanged.
            if (colorKeyMask.Length < 6)
            {
                return image;
            }

            for (int i = 0; i + 3 < BGRA.Length; i += 4)
            {
                // A pixel becomes fully transparent only when each of its first three bytes falls
                // inside its own inclusive range. The ranges must already be in the buffer's byte
                // order.
                if ((BGRA[i] >= colorKeyMask[0] && BGRA[i] <= colorKeyMask[1])
                    && (BGRA[i + 1] >= colorKeyMask[2] && BGRA[i + 1] <= colorKeyMask[3])
                    && (BGRA[i + 2] >= colorKeyMask[4] && BGRA[i + 2] <= colorKeyMask[5]))
                {
                    BGRA[i + 3] = 0;
                }
            }

            return image;
        }

        private static PDFVisualImage Apply1BitMask(
            PDFVisualImage image, bool composeMask)
        {
            PDFImageStream imageStreamData = image.ImageStream as PDFImageStream;
            PDFImageStream smask =
                image.Mask.ImageStream as PDFImageStream;

            byte[] imageBytes = imageStreamData.Strips[0];
            byte[] mask = smask.Strips[0];
            int height = image.Height;
            int width = image.Width;
            bool resize = false;

            // composeMask carries the native-engine flag. A mask with different dimensions is
            // handled in one of two ways: if the image is larger in either direction, the mask is
            // scaled to the image's size as 8-bit data; if the image is smaller in either
            // direction, the image is resized to the mask's size instead.
            if (composeMask)//has non-hijacked smask, compose mask bytes and remove it once done!
            {
                if (width != image.Mask.Width || height != image.Mask.Height)
                {
                    if (width > image.Mask.Width ||
                        height > image.Mask.Height)
                    {
                        mask = ResizeBitMaskBilinear(mask, image.Mask.Width,
                            image.Mask.Height, width, height);

                        resize = true;
                    }
                    else if (width < image.Mask.Width ||
                        height < image.Mask.Height)
                    {
                        // An image below 16 pixels in either direction is resized by bilinear
                        // interpolation. A larger one is resized by nearest-neighbor sampling.
                        // Either way the image takes on the mask's width and height.
                        if (width < 16 || height < 16)
                        {
                            //use an interpolation routine
                            imageBytes = ResizeRgbaBilinear(imageBytes, width,
                                height, image.Mask.Width, image.Mask.Height);
                        }
                        else
                        {
                            //use a simple (faster!) sampling method
                            imageBytes = ResizeRgbaNearest(imageBytes, width,
                                height, image.Mask.Width, image.Mask.Height);
                        }

                        imageStreamData.Strips[0] = imageBytes;

                        width = image.Width = image.Mask.Width;
                        height = image.Height = image.Mask.Height;
                    }
                    else
                    {
                        mask = ResizeBitMaskBilinear(mask, image.Mask.Width,
                            image.Mask.Height, width, height);
                        resize = true;
                    }
                }

                //apply the hijacked(or resized) mask
                if (resize)
                {
                    // A resized mask is already one byte per pixel with values 0..255 and is
                    // copied straight into the alpha bytes.
                    for (int j = 0; j < height; j++)//next-gen engine always uses 8 bit for masks!
                    {
                        int oX = j * width;
                        for (int i = 0; i < width; i++)
                        {
                            imageBytes[4 * (oX + i) + 3] =
                            mask[oX + i];//alpha channel
                        }
                    }
                }
                else
                {
                    //re-usable stuff
                    int maskStride = (width + 7) / 8;
                    for (int j = 0; j < height; j++)
                    {
                        int oX = j * width;
                        int maskOffset = j * maskStride;
                        for (int i = 0; i < width; i++)
                        {
                            // Bits of unresized masks are read most significant first. Each bit
                            // becomes alpha 0 or 255.
                            int maskByte = mask[maskOffset + (i / 8)];
                            imageBytes[4 * (oX + i) + 3] =
                                (byte)((((maskByte >> (7 - (i % 8))) & 1) * 0xFF));
                        }
                    }
                }
            }

            // When the dimensions match at this point, the 1-bit mask is written into the alpha
            // channel and detached from the image. A mask whose size still differs stays attached.
            if (width == image.Mask.Width)
            {
                if (height == image.Mask.Height)
                {
                    //re-usable stuff
                    int maskStride = (width + 7) / 8;

                    for (int j = 0; j < height; j++)
                    {
                        int oX = j * width;
                        int maskOffset = j * maskStride;

                        for (int i = 0; i < width; i++)
                        {
                            int maskByte = mask[maskOffset + (i / 8)];
                            imageBytes[4 * (oX + i) + 3] =
                                (byte)((((maskByte >> (7 - (i % 8))) & 1) * 0xFF));
                        }
                    }

                    image.Mask = null;
                }
            }

            return image;
        }

        private static PDFVisualImage Apply8BitMask(PDFVisualImage image)
        {
            PDFImageStream imageStreamData = image.ImageStream as PDFImageStream;
            PDFImageStream smask =
                image.Mask.ImageStream as PDFImageStream;

            byte[] imageBytes = imageStreamData.Strips[0];
            byte[] mask = smask.Strips[0];
            int height = image.Height;
            int width = image.Width;

            // A larger image gets the mask scaled up to the image's size. A smaller image is
            // scaled up to the mask's size when either dimension is below 16; otherwise the mask
            // is scaled down to the image's size.
            if (width != image.Mask.Width || height != image.Mask.Height)
            {
                if (width > image.Mask.Width ||
                    height > image.Mask.Height)
                {
                    mask = ResizeGrayBilinear(mask, image.Mask.Width,
                        image.Mask.Height, width, height);
                }
                else if (width < image.Mask.Width ||
                    height < image.Mask.Height)
                {
                    //image width or height is very small, so scale the image up to the mask size
                    if ((width < 16) || (height < 16))
                    {
                        imageBytes = ResizeRgbaBilinear(imageBytes, width,
                            height, image.Mask.Width, image.Mask.Height);
                        //update image info
                        imageStreamData.Strips[0] = imageBytes;
                        width = image.Width = image.Mask.Width;
                        height = image.Height = image.Mask.Height;
                    }
                    else
                    {
                        mask = ResizeGrayBilinear(mask, image.Mask.Width,
                             image.Mask.Height, width, height);
                    }
                }
                else
                {
                    mask = ResizeGrayBilinear(mask, image.Mask.Width,
                          image.Mask.Height, width, height);
                }
            }

            //apply the hijacked(or resized) mask
            for (int j = 0; j < height; j++)//next-gen engine always uses 8 bit for masks!
            {
                int offset = j * width;
                for (int i = 0; i < width; i++)
                {
                    // Each mask byte becomes the alpha byte of its pixel. The mask is then
                    // detached, so later steps see an image that carries its transparency itself.
                    imageBytes[4 * (offset + i) + 3] =
                    mask[offset + i];//alpha channel
                }
            }

            image.Mask = null;

            return image;
        }

        private static PDFVisualImage Apply16BitMask(PDFVisualImage image)
        {
            PDFImageStream imageStream =
                image.Mask.ImageStream as PDFImageStream;
            byte[] sixteenToEight = imageStream.Strips[0];
            byte[] eightBpcData = new byte[image.Mask.Width * image.Mask.Height];
            // Each mask sample keeps its high byte; for example, 0xAB 0xCD becomes 0xAB. The mask
            // strip is replaced before the 8-bit path runs.
            for (int i = 0; i < sixteenToEight.Length / 2; i++)
            {
                eightBpcData[i] = sixteenToEight[2 * i];
            }
            imageStream.Strips[0] = eightBpcData;
            return Apply8BitMask(image);
        }

        private static byte[] ResizeRgbaNearest(byte[] source, int sourceWidth,
            int sourceHeight, int targetWidth, int targetHeight)
        {
            byte[] result = new byte[targetWidth * targetHeight * 4];
            double xGain = targetWidth / (double)sourceWidth;
            double yGain = targetHeight / (double)sourceHeight;
            for (int j = 0; j < targetHeight; j++)
            {
                for (int i = 0; i < targetWidth; i++)
                {
                    // Each target pixel takes the source pixel at the truncated scaled position.
                    // For example, scaling 4 to 10 pixels gives a gain of 2.5, so target 7 reads
                    // source 2. The source's fourth byte is discarded and set to 0xFF.
                    int originalX = (int)(i / xGain);
                    int originalY = (int)(j / yGain);
                    result[4 * (j * targetWidth + i)] =
                        source[(4 * (originalY * sourceWidth + originalX))];
                    result[4 * (j * targetWidth + i) + 1] =
                        source[(4 * (originalY * sourceWidth + originalX) + 1)];
                    result[4 * (j * targetWidth + i) + 2] =
                        source[(4 * (originalY * sourceWidth + originalX) + 2)];
                    result[4 * (j * targetWidth + i) + 3] = 0xff;
                }
            }
            return result;
        }

        private static byte[] ResizeRgbaBilinear(byte[] source, int sourceWidth,
            int sourceHeight, int targetWidth, int targetHeight)
        {
            byte[] result = new byte[targetWidth * targetHeight * 4];
            double xGain = targetWidth / (double)sourceWidth;
            double yGain = targetHeight / (double)sourceHeight;
            for (int j = 0; j < targetHeight; j++)
            {
                for (int i = 0; i < targetWidth; i++)
                {
                    double originalXf = i / xGain;
                    double originalYf = j / yGain;
                    int minOriginalX = (int)Math.Floor(i / xGain);
                    int minOriginalY = (int)Math.Floor(j / yGain);
                    // At the last column or row, the neighbor index is clamped, so edge pixels
                    // blend with themselves.
                    int maxOriginalX = minOriginalX >= sourceWidth - 1 ? minOriginalX : minOriginalX + 1;
                    int maxOriginalY = minOriginalY >= sourceHeight - 1 ? minOriginalY : minOriginalY + 1;
                    // The fractional position weights the four neighbors. For example, with a gain
                    // of 2, target 3 maps to 1.5, blending source pixels 1 and 2 at 0.5 each.
                    double xFactor = originalXf - minOriginalX;
                    double yFactor = originalYf - minOriginalY;
                    //R Color
                    byte originalColor00R = source[4 * (minOriginalY * sourceWidth + minOriginalX)];
                    byte originalColor01R = source[4 * (minOriginalY * sourceWidth + maxOriginalX)];
                    byte originalColor11R = source[4 * (maxOriginalY * sourceWidth + maxOriginalX)];
                    byte originalColor10R = source[4 * (maxOriginalY * sourceWidth + minOriginalX)];
                    byte newColorR = (byte)Math.Round(originalColor00R * (1 - xFactor) * (1 - yFactor) +
                                                                                    originalColor01R * xFactor * (1 - yFactor) +
                                                                                    originalColor10R * (1 - xFactor) * yFactor +
                                                                                    originalColor11R * xFactor * yFactor);
                    //G Color
                    byte originalColor00G = source[4 * (minOriginalY * sourceWidth + minOriginalX) + 1];
                    byte originalColor01G = source[4 * (minOriginalY * sourceWidth + maxOriginalX) + 1];
                    byte originalColor11G = source[4 * (maxOriginalY * sourceWidth + maxOriginalX) + 1];
                    byte originalColor10G = source[4 * (maxOriginalY * sourceWidth + minOriginalX) + 1];
                    byte newColorG = (byte)Math.Round(originalColor00G * (1 - xFactor) * (1 - yFactor) +
                                                                                    originalColor01G * xFactor * (1 - yFactor) +
                                                                                    originalColor10G * (1 - xFactor) * yFactor +
                                                                                    originalColor11G * xFactor * yFactor);
                    //B Color
                    byte originalColor00B = source[4 * (minOriginalY * sourceWidth + minOriginalX) + 2];
                    byte originalColor01B = source[4 * (minOriginalY * sourceWidth + maxOriginalX) + 2];
                    byte originalColor11B = source[4 * (maxOriginalY * sourceWidth + maxOriginalX) + 2];
                    byte originalColor10B = source[4 * (maxOriginalY * sourceWidth + minOriginalX) + 2];
                    byte newColorB = (byte)Math.Round(originalColor00B * (1 - xFactor) * (1 - yFactor) +
                                                                                    originalColor01B * xFactor * (1 - yFactor) +
                                                                                    originalColor10B * (1 - xFactor) * yFactor +
                                                                                    originalColor11B * xFactor * yFactor);

                    result[4 * (j * targetWidth + i)] = newColorR;
                    result[4 * (j * targetWidth + i) + 1] = newColorG;
                    result[4 * (j * targetWidth + i) + 2] = newColorB;
                    // The result is fully opaque; the source's fourth byte does not take part in
                    // the blend.
                    result[4 * (j * targetWidth + i) + 3] = 255;
                }
            }
            return result;
        }

        private static byte[] ResizeGrayBilinear(byte[] source, int sourceWidth,
            int sourceHeight, int targetWidth, int targetHeight)
        {
            byte[] result = new byte[targetWidth * targetHeight];
            double xGain = targetWidth / (double)sourceWidth;
            double yGain = targetHeight / (double)sourceHeight;
            for (int j = 0; j < targetHeight; j++)
            {
                for (int i = 0; i < targetWidth; i++)
                {
                    double originalXf = i / xGain;
                    double originalYf = j / yGain;
                    int minOriginalX = (int)Math.Floor(i / xGain);
                    int minOriginalY = (int)Math.Floor(j / yGain);
                    int maxOriginalX = minOriginalX < sourceWidth - 1 ? minOriginalX + 1 : minOriginalX;
                    int maxOriginalY = minOriginalY < sourceHeight - 1 ? minOriginalY + 1 : minOriginalY;
                    double xFactor = originalXf - minOriginalX;
                    double yFactor = originalYf - minOriginalY;
                    byte originalColor00 = source[(minOriginalY * sourceWidth) + minOriginalX];
                    byte originalColor01 = source[(minOriginalY * sourceWidth) + maxOriginalX];
                    byte originalColor11 = source[(maxOriginalY * sourceWidth) + maxOriginalX];
                    byte originalColor10 = source[(maxOriginalY * sourceWidth) + minOriginalX];
                    // The four single-byte neighbors are blended by their bilinear weights and
                    // then rounded.
                    byte newColor = (byte)Math.Round(originalColor00 * (1 - xFactor) * (1 - yFactor) +
                                                                                    originalColor01 * xFactor * (1 - yFactor) +
                                                                                    originalColor10 * (1 - xFactor) * yFactor +
                                                                                    originalColor11 * xFactor * yFactor);
                    result[j * targetWidth + i] = newColor;
                }
            }
            return result;
        }

        private static byte[] ResizeBitMaskBilinear(byte[] source, int sourceWidth,
            int sourceHeight, int targetWidth, int targetHeight)
        {
            byte[] result = new byte[targetWidth * targetHeight];
            double xGain = targetWidth / (double)sourceWidth;
            double yGain = targetHeight / (double)sourceHeight;
            // The source is a packed 1-bit mask whose rows are rounded up to whole bytes. The
            // result is an 8-bit mask at the target size.
            int step = (sourceWidth + 7) / 8;
            for (int j = 0; j < targetHeight; j++)
            {
                for (int i = 0; i < targetWidth; i++)
                {
                    double originalXf = i / xGain;
                    double originalYf = j / yGain;
                    int minOriginalX = (int)Math.Floor(i / xGain);
                    int minOriginalY = (int)Math.Floor(j / yGain);
                    int maxOriginalX = minOriginalX < sourceWidth - 1 ? minOriginalX + 1 : minOriginalX;
                    int maxOriginalY = minOriginalY >= sourceHeight - 1 ? minOriginalY : minOriginalY + 1;
                    double xFactor = originalXf - minOriginalX;
                    double yFactor = originalYf - minOriginalY;
                    //0
                    byte oneBppData = source[minOriginalY * step + minOriginalX / 8];
                    // Each neighbor bit is read most significant first and widened to 0 or 255
                    // before blending.
                    byte data = (byte)(((oneBppData >> ((7 - (minOriginalX % 8)))) & 1) * 0xFF);
                    //1                        
                    oneBppData = source[minOriginalY * step + maxOriginalX / 8];
                    byte data1 = (byte)(((oneBppData >> ((7 - (maxOriginalX % 8)))) & 1) * 0xFF);
                    //maxOriginalY                        
                    oneBppData = source[maxOriginalY * step + maxOriginalX / 8];
                    byte data2 = (byte)(((oneBppData >> ((7 - (maxOriginalX % 8)))) & 1) * 0xFF);
                    //2                        
                    oneBppData = source[maxOriginalY * step + minOriginalX / 8];
                    byte data3 = (byte)(((oneBppData >> ((7 - (minOriginalX % 8)))) & 1) * 0xFF);
                    // The weights match the other bilinear resizers. For example, a point halfway
                    // between a 0 bit and a 1 bit gives 127.5, which Math.Round turns into 128.
                    byte originalColor = (byte)Math.Round(data * (1 - xFactor) * (1 - yFactor) +
                                                                                   data1 * xFactor * (1 - yFactor) +
                                                                                   data3 * (1 - xFactor) * yFactor +
                                                                                   data2 * xFactor * yFactor);
                    result[j * targetWidth + i] = originalColor;
                }
            }
            return result;
        }
    }
}
