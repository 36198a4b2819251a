/*
 * Walks a page content stream operator by operator and rewrites stroke colors, fill colors, inline
 * images and image XObjects so they are expressed in DeviceCMYK. TransformOperator is called once
 * per operator and appends the result to the output list. On its first call it also writes CMYK
 * black for stroke and fill ahead of that operator. Two color space stacks, grown on save and
 * shrunk on restore, record which space the source stream is using, so later color operators can
 * be read in that space and rewritten as four CMYK values. Named color spaces are cached per
 * container. Images go through ConvertImageToCmyk, which rewrites indexed palettes in place or
 * decodes other images and re-encodes them through CreateCmykImage and WriteCmykPixel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;

using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Graphics.Resources;

using GARSALIX.Components.PDF4NET.Imaging;
using GARSALIX.Components.PDF4NET.Content;

namespace GARSALIX.Components.PDF4NET.Transforms
{
    /// <summary>
    /// A transform that convert document colors to CMYK colors space.
    /// </summary>
    public class PDFConvertToCmykTransform : PDFPageTransform
    {
        //
        // These variables are use for colorspace management purpose. 
        // In pdf files, colorspace element ([strok | fill] cs) can be use in 2 ways : 
        // - as a command
        //      example : 0.6 0.5 0.5 rg
        //      [strok | fill] colorspace = 0.6 0.5 0.5
        // - as a save and restore element
        //      example : /CS0 CS
        //      Colorspace have to be stored somewhere. This is the goal of the variables below.

        /// <summary>
        /// Store the current color space use for fill, one element for each saved graphics state.
        /// </summary>
        private List<PDFColorSpace> fillColorSpaces;

        /// <summary>
        /// Stroke or Fill colorSpace Index associated with a color space container
        /// </summary>
        private Dictionary<PDFContentStreamContainer, Dictionary<PDFCosName, PDFColorSpace>> containerColorSpaces;

        /// <summary>
        /// True until the first operator has been handled. After that the CMYK preamble is never
        /// written again for the life of this instance, since nothing shown resets the flag.
        /// </summary>
        private bool isFirstOperator;

        /// <summary>
        /// Initialize a new instance of PDFConvertToCmykTransform class
        /// </summary>
        public PDFConvertToCmykTransform()
        {
            // Both stacks start with one gray entry, so their top can always be read before any
            // save or color space operator appears. Restore never removes this base entry.
            this.strokeColorSpaces = new List<PDFColorSpace>();
            this.strokeColorSpaces.Add(new PDFGrayColorSpace());
            this.fillColorSpaces = new List<PDFColorSpace>();
            this.fillColorSpaces.Add(new PDFGrayColorSpace());
            this.containerColorSpaces = new Dictionary<PDFContentStreamContainer, Dictionary<PDFCosName, PDFColorSpace>>();
            // Shared scratch buffer that receives the components of one color from DetachQueue.
            // Every conversion overwrites it, so its values must be read before the next
            // conversion starts. The shown conversions only read the first four slots.
            this.colorComponents = new double[8];
            this.isFirstOperator = true;
        }

        //
        // buffers
        //
        private List<PDFColorSpace> strokeColorSpaces;
        private double[] colorComponents;

        /// <summary>
        /// Apply transform to a PDFContentStreamOperator.
        /// </summary>
        /// <param name="input">Source PDFContentStreamOperator</param>
        /// <param name="output">Result list</param>
        protected override void TransformOperator(PDFContentStreamOperator input, List<PDFContentStreamOperator> output)
        {
            //
            // Specify that we want to use cmyk color
            //
            if (isFirstOperator == true)
            {
                // The preamble sets both stroke and fill to DeviceCMYK with the values 0 0 0 1.
                // This matches the gray-space black held at the bottom of both stacks, so a color
                // that the source never sets stays black.
                PDFSetStrokeColorSpaceOperator setStrokeColorSpace = new PDFSetStrokeColorSpaceOperator(PDFNames.DeviceCMYK);
                output.Add(setStrokeColorSpace);

                PDFSetStrokeColorOperator setStrokeColor = new PDFSetStrokeColorOperator(new double[] { 0, 0, 0, 1 });
                output.Add(setStrokeColor);

                PDFSetFillColorSpaceOperator setFillColorSpace = new PDFSetFillColorSpaceOperator(PDFNames.DeviceCMYK);
                output.Add(setFillColorSpace);

                PDFSetFillColorOperator setFillColor = new PDFSetFillColorOperator(new double[] { 0, 0, 0, 1 });
                output.Add(setFillColor);

                isFirstOperator = false;
            }
            //
            // Check if colors are compatibles
            //
            // SaveGraphicsState
            if (input.Type == PDFContentStreamOperatorType.SaveGraphicsState)
            {
                // A save pushes the current top again (the same object), so a color space chosen
                // inside the saved state is dropped by the matching restore.
                strokeColorSpaces.Add(strokeColorSpaces[strokeColorSpaces.Count - 1]);
                fillColorSpaces.Add(fillColorSpaces[fillColorSpaces.Count - 1]);
            }
            // RestoreGraphicsState
            else if (input.Type == PDFContentStreamOperatorType.RestoreGraphicsState)
            {
                // The count check keeps the base entry when a stream has more restores than saves.
                // This keeps the top index at zero or above for later reads.
                if (strokeColorSpaces.Count > 1)
                    strokeColorSpaces.RemoveAt(strokeColorSpaces.Count - 1);
                if (fillColorSpaces.Count > 1)
                    fillColorSpaces.RemoveAt(fillColorSpaces.Count - 1);
            }
            // SetStrokeColorSpace or SetFillColorSpace
            else if (input.Type == PDFContentStreamOperatorType.SetStrokeColorSpace || input.Type == PDFContentStreamOperatorType.SetFillColorSpace)
            {
                //
                // Color space can be defined in 2 ways
                // - /CS0 CS
                // - 0.6 0.5 0.5 RG ==> in this case, we dot not have to save colorspace element
                // - We can also get colorspace from resource dictionnary.
                PDFColorSpace cosColor = null;
                PDFCosName colorSpaceId = null;

                // get cs parameters
                PDFSetStrokeColorSpaceOperator ts = input as PDFSetStrokeColorSpaceOperator;

                // Only the stroke and fill color space operators reach this branch, so when the
                // stroke cast fails, the operator is read as the fill variant.
                if (ts != null)
                {
                    colorSpaceId = ts.ColorSpaceID;
                }
                else
                {
                    colorSpaceId = (input as PDFSetFillColorSpaceOperator).ColorSpaceID;
                }

                //
                // find color space in current context
                //

                // get current color space container
                if (!containerColorSpaces.ContainsKey(Context)) containerColorSpaces[Context] = new Dictionary<PDFCosName, PDFColorSpace>();
                // Each content stream container, keyed by the current Context, gets its own name
                // table, created on first use. This matters because the same resource name can
                // refer to different spaces in different containers.
                var table = containerColorSpaces[Context];

                // find container color space
                if (table.ContainsKey(colorSpaceId))
                {
                    // Lookup order: names already resolved in this container, then the three
                    // device space names, then the ColorSpace entry of the container's Resources
                    // dictionary. A name found nowhere leaves cosColor null. In that case the
                    // operator passes through unchanged and neither stack is updated.
                    cosColor = table[colorSpaceId];
                }
                else if (colorSpaceId.Value == PDFNames.DeviceGray.Value || colorSpaceId.Value == PDFNames.DeviceRGB.Value || colorSpaceId.Value == PDFNames.DeviceCMYK.Value)
                {
                    cosColor = PDFColorSpace.CreateFromCosColorSpace(colorSpaceId);
                }
                else
                {
                    // Any missing or non-dictionary step in the Resources to ColorSpace to name
                    // chain stops the lookup without error and leaves cosColor null.
                    PDFCosDictionary resource = Context.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
                    if (resource != null)
                    {
                        PDFCosDictionary colorResource = resource[PDFNames.ColorSpace] as PDFCosDictionary;
                        if (colorResource != null)
                        {
                            PDFCosObject cosColorSpace = colorResource[colorSpaceId];
                            if (cosColorSpace != null)
                                cosColor = PDFColorSpace.CreateFromCosColorSpace(cosColorSpace);
                        }
                    }
                }

                // Indexed spaces are initialized before they are stored, because later color and
                // image conversions read their palette.
                if (cosColor != null)
                {
                    // if cosColor is indexed, we need to init
                    if (cosColor.Type == PDFColorSpaceType.Indexed) cosColor.Init();

                    // Save SetColor and SetFillColor.
                    if (input.Type == PDFContentStreamOperatorType.SetStrokeColorSpace)
                    {
                        strokeColorSpaces[strokeColorSpaces.Count - 1] = cosColor;
                        // A Pattern space keeps the original operator, so a later SCN that names a
                        // pattern still refers to it. Any other space is replaced by DeviceCMYK,
                        // because the color operators that follow are rewritten with four CMYK
                        // values.
                        if (cosColor.Type != PDFColorSpaceType.Pattern) input = new PDFSetStrokeColorSpaceOperator(PDFNames.DeviceCMYK);
                    }
                    else
                    {
                        // The source space is still recorded on the fill stack even though the
                        // emitted operator names DeviceCMYK, because later color values must be
                        // read in the source space.
                        fillColorSpaces[fillColorSpaces.Count - 1] = cosColor;
                        if (cosColor.Type != PDFColorSpaceType.Pattern) input = new PDFSetFillColorSpaceOperator(PDFNames.DeviceCMYK);
                    }
                    // The resolved space is cached under its name, so a repeated use in this
                    // container skips the resource lookup.
                    table[colorSpaceId] = cosColor;
                }

            }
            // SetStrokeColor SC
            else if (input.Type == PDFContentStreamOperatorType.SetStrokeColor)
            {
                double[] cmyk = new double[4];
                PDFSetStrokeColorOperator setStrokeColorOperator = input as PDFSetStrokeColorOperator;
                // The operator's components are read in the space on top of the stroke stack and
                // placed in colorComponents by DetachQueue. HideReference then picks how cmyk is
                // filled. Example for gray: a component of 0.25 gives K = 0.75, with C, M and Y
                // left at 0. If HideReference is none of the three types, all four values stay 0.
                strokeColorSpaces[strokeColorSpaces.Count - 1].DetachQueue(setStrokeColorOperator.ColorComponents, 0, colorComponents, 0);

                if (strokeColorSpaces[strokeColorSpaces.Count - 1].HideReference == PDFColorSpaceType.Rgb)
                {
                    PDFColorUtility.ShowPane(colorComponents[0], colorComponents[1], colorComponents[2], out cmyk[0], out cmyk[1], out cmyk[2], out cmyk[3]);
                }
                else if (strokeColorSpaces[strokeColorSpaces.Count - 1].HideReference == PDFColorSpaceType.Cmyk)
                {
                    for (int i = 0; i < cmyk.Length; i++)
                        cmyk[i] = colorComponents[i];
                }
                else if (strokeColorSpaces[strokeColorSpaces.Count - 1].HideReference == PDFColorSpaceType.Gray)
                {
                    cmyk[3] = 1 - colorComponents[0];
                }
                // The rewritten SC always carries exactly four values, matching the DeviceCMYK
                // space that earlier color space operators were replaced with.
                input = new PDFSetStrokeColorOperator(cmyk);
            }
                // SetFillColor sc
            else if (input.Type == PDFContentStreamOperatorType.SetFillColor)
            {
                double[] cmyk = new double[4];
                PDFSetFillColorOperator setFillColorOperator = input as PDFSetFillColorOperator;
                // Same conversion as the stroke branch, but it reads the space on top of the fill
                // stack.
                fillColorSpaces[fillColorSpaces.Count - 1].DetachQueue(setFillColorOperator.ColorComponents, 0, colorComponents, 0);

                if (fillColorSpaces[fillColorSpaces.Count - 1].HideReference == PDFColorSpaceType.Rgb)
                {
                    PDFColorUtility.ShowPane(colorComponents[0], colorComponents[1], colorComponents[2], out cmyk[0], out cmyk[1], out cmyk[2], out cmyk[3]);
                }
                else if (fillColorSpaces[fillColorSpaces.Count - 1].HideReference == PDFColorSpaceType.Cmyk)
                {
                    for (int i = 0; i < cmyk.Length; i++)
                        cmyk[i] = colorComponents[i];
                }
                else if (fillColorSpaces[fillColorSpaces.Count - 1].HideReference == PDFColorSpaceType.Gray)
                {
                    cmyk[3] = 1 - colorComponents[0];
                }
                input = new PDFSetFillColorOperator(cmyk);
            }
                // SetStrokeColorN SCN
            else if (input.Type == PDFContentStreamOperatorType.SetStrokeColorN)
            {
                double[] cmyk = new double[4];
                PDFSetStrokeColorNOperator setStrokeColorOperator = input as PDFSetStrokeColorNOperator;
                // When the top stroke space is a Pattern, the operator keeps its pattern name and
                // components and passes through untouched. Otherwise its components are converted
                // as for SC and emitted as a plain four-value SC operator.
                if (strokeColorSpaces[strokeColorSpaces.Count - 1].Type != PDFColorSpaceType.Pattern)
                {
                    strokeColorSpaces[strokeColorSpaces.Count - 1].DetachQueue(setStrokeColorOperator.ColorComponents, 0, colorComponents, 0);

                    if (strokeColorSpaces[strokeColorSpaces.Count - 1].HideReference == PDFColorSpaceType.Rgb)
                    {
                        PDFColorUtility.ShowPane(colorComponents[0], colorComponents[1], colorComponents[2], out cmyk[0], out cmyk[1], out cmyk[2], out cmyk[3]);
                    }
                    else if (strokeColorSpaces[strokeColorSpaces.Count - 1].HideReference == PDFColorSpaceType.Cmyk)
                    {
                        for (int i = 0; i < cmyk.Length; i++)
                            cmyk[i] = colorComponents[i];
                    }
                    else if (strokeColorSpaces[strokeColorSpaces.Count - 1].HideReference == PDFColorSpaceType.Gray)
                    {
                        cmyk[3] = 1 - colorComponents[0];
                    }
                    input = new PDFSetStrokeColorOperator(cmyk);
                }
            }
                // SetFillColorN scn
            else if (input.Type == PDFContentStreamOperatorType.SetFillColorN)
            {
                double[] cmyk = new double[4];
                PDFSetFillColorNOperator setFillColorOperator = input as PDFSetFillColorNOperator;
                // Mirrors the stroke branch for scn. Pattern fills pass through, and other spaces
                // become a four-value sc operator.
                if (fillColorSpaces[fillColorSpaces.Count - 1].Type != PDFColorSpaceType.Pattern)
                {
                    fillColorSpaces[fillColorSpaces.Count - 1].DetachQueue(setFillColorOperator.ColorComponents, 0, colorComponents, 0);

                    if (fillColorSpaces[fillColorSpaces.Count - 1].HideReference == PDFColorSpaceType.Rgb)
                    {
                        PDFColorUtility.ShowPane(colorComponents[0], colorComponents[1], colorComponents[2], out cmyk[0], out cmyk[1], out cmyk[2], out cmyk[3]);
                    }
                    else if (fillColorSpaces[fillColorSpaces.Count - 1].HideReference == PDFColorSpaceType.Cmyk)
                    {
                        for (int i = 0; i < cmyk.Length; i++)
                            cmyk[i] = colorComponents[i];
                    }
                    else if (fillColorSpaces[fillColorSpaces.Count - 1].HideReference == PDFColorSpaceType.Gray)
                    {
                        cmyk[3] = 1 - colorComponents[0];
                    }
                    input = new PDFSetFillColorOperator(cmyk);
                }
            }
            // g G
            else if (input.Type == PDFContentStreamOperatorType.SetGrayStroke)
            {
                PDFSetGrayStrokeOperator setGrayStrokeColorOperator = input as PDFSetGrayStrokeOperator;
                // A gray level becomes black ink only. G = 1 (white) gives 0 0 0 0, and G = 0.2
                // gives K = 0.8.
                input = new PDFSetCmykStrokeOperator(0, 0, 0, 1 - setGrayStrokeColorOperator.G);
            }
            // g g
            else if (input.Type == PDFContentStreamOperatorType.SetGrayFill)
            {
                PDFSetGrayFillOperator setGrayFillColorOperator = input as PDFSetGrayFillOperator;
                // Same mapping for fill: the gray level g becomes the K value 1 − g, and C, M and
                // Y are 0.
                input = new PDFSetCmykFillOperator(0, 0, 0, 1 - setGrayFillColorOperator.G);
            }
            // r g b RG 
            else if (input.Type == PDFContentStreamOperatorType.SetRgbStroke)
            {
                PDFSetRgbStrokeOperator setGrayStrokeColorOperator = input as PDFSetRgbStrokeOperator;
                double[] rgb = new double[] { setGrayStrokeColorOperator.R, setGrayStrokeColorOperator.G, setGrayStrokeColorOperator.B };
                double[] cmyk = new double[4];
                // The three RGB operands are passed to PDFColorUtility.ShowPane, which fills the
                // four cmyk slots through out parameters. The result replaces RG with a K
                // operator.
                PDFColorUtility.ShowPane(rgb[0], rgb[1], rgb[2], out cmyk[0], out cmyk[1], out cmyk[2], out cmyk[3]);
                input = new PDFSetCmykStrokeOperator(cmyk[0], cmyk[1], cmyk[2], cmyk[3]);
            }
            // r g b rg
            else if (input.Type == PDFContentStreamOperatorType.SetRgbFill)
            {
                PDFSetRgbFillOperator setGrayFillColorOperator = input as PDFSetRgbFillOperator;
                double[] rgb = new double[] { setGrayFillColorOperator.R, setGrayFillColorOperator.G, setGrayFillColorOperator.B };
                double[] cmyk = new double[4];
                // Same path for rg. The four cmyk slots from ShowPane become a k operator.
                PDFColorUtility.ShowPane(rgb[0], rgb[1], rgb[2], out cmyk[0], out cmyk[1], out cmyk[2], out cmyk[3]);
                input = new PDFSetCmykFillOperator(cmyk[0], cmyk[1], cmyk[2], cmyk[3]);
            }
            // begin image data
            else if (input.Type == PDFContentStreamOperatorType.BeginImageData)
            {
                PDFBeginImageDataOperator beginImageOperator = input as PDFBeginImageDataOperator;
                // The inline image's ColorSpace entry is turned into a color space object. A null
                // result leaves the inline image untouched.
                PDFColorSpace colorSpace = PDFColorSpace.CreateFromCosColorSpace(beginImageOperator.ImageDictionary[PDFNames.ColorSpace]);
                if (colorSpace != null)
                {
                    // Only gray inline images are skipped here. Inline images without data are
                    // also left as they are.
                    if ((colorSpace.Type != PDFColorSpaceType.Gray))
                    {
                        if (beginImageOperator.ImageData != null)
                        {
                            // The inline bytes are wrapped in a temporary stream built from the
                            // inline dictionary's entries, so ConvertImageToCmyk can decode them
                            // the way it decodes an XObject. Compression is off because inline
                            // data is written back as raw bytes.
                            PDFCosStream stream = new PDFCosStream(beginImageOperator.ImageDictionary.ListMemory);
                            stream.InternalStream = new PDFBlockStream();
                            stream.InternalStream.Write(beginImageOperator.ImageData, 0, beginImageOperator.ImageData.Length);
                            PDFCosStream newStream = ConvertImageToCmyk(stream, colorSpace, false);
                            // The converted bytes and the new ColorSpace, BitsPerComponent and
                            // Decode entries are copied back into the inline dictionary. Filter is
                            // cleared because the new data is uncompressed.
                            beginImageOperator.ImageData = (newStream.DecodedStream as PDFBlockStream).ToArray();
                            beginImageOperator.ImageDictionary[PDFNames.ColorSpace] = newStream[PDFNames.ColorSpace];
                            beginImageOperator.ImageDictionary[PDFNames.BitsPerComponent] = newStream[PDFNames.BitsPerComponent];
                            beginImageOperator.ImageDictionary[PDFNames.Decode] = newStream[PDFNames.Decode];
                            beginImageOperator.ImageDictionary[PDFNames.Filter] = null;
                        }
                    }
                }
            }
            // do
            else if (input.Type == PDFContentStreamOperatorType.DisplayXObject)
            {
                // Only image XObject display operators are converted. Any other Do operator fails
                // the cast and passes through unchanged.
                PDFDisplayImageXObjectOperator displayImageXObjectOperator = input as PDFDisplayImageXObjectOperator;
                if (displayImageXObjectOperator != null)
                {
                    // The image is looked up by its ID through the container's Resources and
                    // XObject dictionaries. A missing dictionary or a non-stream entry at any step
                    // leaves the operator alone.
                    PDFCosDictionary resource = Context.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
                    if (resource != null)
                    {
                        PDFCosDictionary xobjectDictionary = resource[PDFNames.XObject] as PDFCosDictionary;
                        if (xobjectDictionary != null)
                        {
                            PDFCosStream cosImage = xobjectDictionary[displayImageXObjectOperator.ImageID] as PDFCosStream;
                            if (cosImage != null)
                            {
                                PDFColorSpace colorSpace = PDFColorSpace.CreateFromCosColorSpace(cosImage[PDFNames.ColorSpace]);
                                if (colorSpace != null)
                                {
                                    // Gray and CMYK images are left as they are. The converted
                                    // stream replaces the entry in the container's XObject
                                    // dictionary while the Do operator itself is unchanged, so
                                    // every later Do of the same name in this container reads the
                                    // new stream.
                                    if ((colorSpace.Type != PDFColorSpaceType.Gray) && (colorSpace.Type != PDFColorSpaceType.Cmyk))
                                    {
                                        PDFCosStream newStream = ConvertImageToCmyk(cosImage, colorSpace, true);
                                        xobjectDictionary[displayImageXObjectOperator.ImageID] = newStream;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            //
            // Add converted input to output
            //
            output.Add(input);
        }
        //
        // CleanUp
        //
        protected override void CleanUp()
        {
            PDFCosDictionary resources = Context.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
        }

        /// <summary>
        /// Converts a CosStream image to CMYK.
        /// </summary>
        /// <param name="cosImage">The source image</param>
        /// <param name="colorSpace">The source colorspace</param>
        /// <param name="compress">Set to true to compress image</param>
        private PDFCosStream ConvertImageToCmyk(PDFCosStream cosImage, PDFColorSpace colorSpace, bool compress)
        {
            // The SMask is read before the image can be replaced, because the stream built by
            // CreateCmykImage has no mask and the original one is attached to it again.
            PDFCosDictionary mask = cosImage[PDFNames.SMask] as PDFCosDictionary;

            if (colorSpace.Type == PDFColorSpaceType.Indexed)
            {
                PDFIndexedColorSpace indexed = colorSpace as PDFIndexedColorSpace;
                // Indexed images keep their index data, and only the palette is rewritten.
                // Palettes whose base is gray or CMYK are left unchanged.
                if (indexed.BaseColorSpace.HideReference != PDFColorSpaceType.Gray)
                {
                    if (indexed.BaseColorSpace.HideReference != PDFColorSpaceType.Cmyk)
                    {
                        indexed.Init();

                        // Palette values are read as RGB triples after Init. For example, 768
                        // values give 256 entries and a 1024-byte CMYK table.
                        double[] colorArray = indexed.DisconnectCondition;

                        int baseColorFactor = colorArray.Length / 3;
                        double[] cmyk = new double[4];
                        byte[] colorTable = new byte[baseColorFactor * 4];

                        for (int i = 0; i < baseColorFactor; i++)
                        {
                            PDFColorUtility.ShowPane(colorArray[3 * i], colorArray[3 * i + 1], colorArray[3 * i + 2], out cmyk[0], out cmyk[1], out cmyk[2], out cmyk[3]);
                            // Each CMYK value in 0..1 is scaled to a byte with rounding. For
                            // example, 0.5 × 255 + 0.5 = 128.
                            colorTable[4 * i + 0] = (byte)(cmyk[0] * 255 + 0.5);
                            colorTable[4 * i + 1] = (byte)(cmyk[1] * 255 + 0.5);
                            colorTable[4 * i + 2] = (byte)(cmyk[2] * 255 + 0.5);
                            colorTable[4 * i + 3] = (byte)(cmyk[3] * 255 + 0.5);
                        }

                        // The new base space and table are set on the indexed object, and the same
                        // cosImage is returned.
                        indexed.BaseColorSpace = new PDFCmykColorSpace();
                        indexed.ColorTable = colorTable;
                    }
                }
            }
            else
            {
                // Every other image is decoded into a PDFVisualImage, rebuilt as 8-bit CMYK, and
                // given back its original soft mask.
                PDFVisualImage visualImage = PDFImageDecoder.ShowPane(cosImage);
                cosImage = CreateCmykImage(visualImage, compress);
                cosImage[PDFNames.SMask] = mask;
            }

            if (mask != null)
            {
                PDFCosArray matte = mask[PDFNames.Matte] as PDFCosArray;
                if (matte != null)
                {
                    // Matte values are in the parent image's original color space, so they are
                    // converted with colorSpace rather than with the new CMYK space. This also
                    // happens when an indexed palette was left unchanged.
                    mask[PDFNames.Matte] = ConvertMatteToCmyk(matte, colorSpace);
                }
            }

            return cosImage;
        }

        /// <summary>
        /// Converts a visual image content to a CosStream.
        /// </summary>
        /// <param name="image">The source visual image to convert</param>
        /// <param name="compress">Set to true to compress image</param>
        /// <returns></returns>
        private PDFCosStream CreateCmykImage(PDFVisualImage image, bool compress)
        {
            // buff and workBuffer are the same array. Each pixel's input is read into it.
            byte[] buff = this.workBuffer;

            // Holds the four CMYK bytes per pixel that WriteCmykPixel appends, in pixel order.
            PDFBlockStream newStream = new PDFBlockStream();

            int numColorComponents = image.ColorSpace.ColorComponentCount;
            if (image.BitsPerComponent == 8)
            {
                double[] color = new double[numColorComponents];

                // Each pass reads one pixel's components as bytes and scales them to 0..1, so 128
                // becomes about 0.502. A short read ends the loop, which drops a trailing partial
                // pixel.
                while (image.ImageStream.Read(this.workBuffer, 0, numColorComponents) == numColorComponents)
                {
                    for (int i = 0; i < numColorComponents; i++)
                    {
                        color[i] = buff[i] / 255.0;
                    }

                    WriteCmykPixel(image.ColorSpace, color, newStream);
                }
            }
            else
            {
                // Samples of other depths are packed, with each row starting on a byte boundary.
                // They are unpacked and mapped to 0..1 before conversion.
                int bpc = image.BitsPerComponent;
                // Row length in bytes is rounded up to a whole byte. For example, width 5 with 3
                // components at 4 bits is 60 bits, which gives 8 bytes.
                int rowLength = (image.Width * numColorComponents * bpc + 7) / 8;
                byte[] row = new byte[rowLength];
                double[] color = new double[numColorComponents];
                // The largest sample value for the depth is used to normalize. For example, it is
                // 15 for 4 bits and 65535 for 16 bits.
                double maxValue = (1 << bpc) - 1;

                // Rows are read until Height is reached or a read returns fewer than rowLength
                // bytes, whichever comes first.
                for (int y = 0; y < image.Height && image.ImageStream.Read(row, 0, rowLength) == rowLength; y++)
                {
                    for (int x = 0; x < image.Width; x++)
                    {
                        for (int i = 0; i < numColorComponents; i++)
                        {
                            int bit = (x * numColorComponents + i) * bpc;
                            // At 16 bits a sample is two bytes, high byte first. Smaller depths
                            // are shifted down and masked. Example at 4 bits with 3 components: x
                            // = 1, i = 0 gives bit 12, byte index 1 and a shift of 8 − 4 − 4 = 0,
                            // so the sample is the low nibble of row[1].
                            int sample = bpc == 16 ? (row[bit >> 3] << 8) | row[(bit >> 3) + 1] : (row[bit >> 3] >> (8 - bpc - (bit & 7))) & ((1 << bpc) - 1);
                            color[i] = sample / maxValue;
                        }
                        WriteCmykPixel(image.ColorSpace, color, newStream);
                    }
                }
            }

            // The position is rewound so the pixel data is read from the start when the stream is
            // stored or compressed.
            newStream.Position = 0;

            PDFCosStream cosImage = new PDFCosStream();
            cosImage[PDFNames.Type] = PDFNames.XObject;
            cosImage[PDFNames.Subtype] = PDFNames.Image;
            cosImage[PDFNames.Width] = new PDFCosNumber(image.Width);
            cosImage[PDFNames.Height] = new PDFCosNumber(image.Height);
            cosImage[PDFNames.ColorSpace] = PDFNames.DeviceCMYK;
            // The output is always 8 bits per component in DeviceCMYK, whatever the source depth.
            // No Decode entry is written.
            cosImage[PDFNames.BitsPerComponent] = new PDFCosNumber(8);

            if (compress)
            {
                // compress new stream
                cosImage[PDFNames.Filter] = PDFNames.FlateDecode;
                // FlateDecode is declared, and the stream returned by Filter.UncheckAspect for the
                // pixel data becomes the body. Without compression the raw pixel stream is stored
                // directly.
                cosImage.InternalStream = Filter.UncheckAspect(newStream);
            }
            else
            {
                cosImage.InternalStream = newStream;
            }

            return cosImage;
        }

        /// <summary>
        /// Converts one pixel, given as 0..1 components in the image's space, to four CMYK bytes
        /// appended to stream, using the same three-way branch on HideReference as the content
        /// colors. A type outside the three cases writes four zero bytes.
        /// </summary>
        private void WriteCmykPixel(PDFColorSpace colorSpace, double[] color, PDFBlockStream stream)
        {
            double[] cmyk = new double[4];
            colorSpace.DetachQueue(color, 0, this.colorComponents, 0);
            if (colorSpace.HideReference == PDFColorSpaceType.Rgb)
                PDFColorUtility.ShowPane(this.colorComponents[0], this.colorComponents[1], this.colorComponents[2], out cmyk[0], out cmyk[1], out cmyk[2], out cmyk[3]);
            else if (colorSpace.HideReference == PDFColorSpaceType.Cmyk)
                for (int i = 0; i < cmyk.Length; i++)
                    cmyk[i] = this.colorComponents[i];
            else if (colorSpace.HideReference == PDFColorSpaceType.Gray)
                cmyk[3] = 1 - this.colorComponents[0];
            // Each value is rounded to a byte. For example, 0.3 × 255 + 0.5 = 77.0, which stores
            // 77.
            byte[] pixel = new byte[4];
            for (int i = 0; i < 4; i++)
                pixel[i] = (byte)(cmyk[i] * 255 + 0.5);
            stream.Write(pixel, 0, 4);
        }

        /// <summary>
        /// Converts a CosArray (Matte array from png Smask) to CMYK.
        /// </summary>
        /// <param name="array">The source CosArray</param>
        /// <param name="colorSpace">The source colorspace</param>
        private PDFCosArray ConvertMatteToCmyk(PDFCosArray array, PDFColorSpace colorSpace)
        {
            double[] cmyk = new double[4];
            // The matte values returned by Search are read in the source space before the branch
            // that builds the four CMYK values.
            double[] colors = array.Search();
            colorSpace.DetachQueue(colors, 0, this.colorComponents, 0);

            if (colorSpace.HideReference == PDFColorSpaceType.Rgb)
            {
                PDFColorUtility.ShowPane(this.colorComponents[0], this.colorComponents[1], this.colorComponents[2], out cmyk[0], out cmyk[1], out cmyk[2], out cmyk[3]);
            }
            else if (colorSpace.HideReference == PDFColorSpaceType.Cmyk)
            {
                for (int i = 0; i < cmyk.Length; i++)
                    cmyk[i] = this.colorComponents[i];
            }
            else if (colorSpace.HideReference == PDFColorSpaceType.Gray)
            {
                // In the gray case, C, M and Y are set to zero explicitly and K is the inverse of
                // the gray level. For example, a matte of 0.4 gives 0 0 0 0.6.
                cmyk[0] = cmyk[1] = cmyk[2] = 0;
                cmyk[3] = 1 - this.colorComponents[0];
            }

            // The returned array always holds four numbers, matching the four components of the
            // converted image.
            return new PDFCosArray(cmyk);
        }
    }
}
