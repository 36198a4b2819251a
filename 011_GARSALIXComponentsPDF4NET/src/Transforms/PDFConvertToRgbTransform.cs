/*
 * Rewrites a page's content stream so that its colours are expressed in DeviceRGB. Operators
 * arrive one at a time in TransformOperator. It tracks the current stroke and fill colour spaces
 * across save/restore, replaces colour-space selections with DeviceRGB, and converts later colour
 * operands through the tracked space. Images go through ConvertImageStream. That method either
 * renames calibrated spaces, rebuilds an indexed palette, or decodes the pixels and hands them to
 * CreateRgbImageStream to be rewritten as 8-bit RGB. Resolved colour spaces are cached per
 * context, so a repeated name is resolved from resources once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Imaging;

namespace GARSALIX.Components.PDF4NET.Transforms
{
    public class PDFConvertToRgbTransform : PDFPageTransform
    {
        /// <summary>
        /// Stack of stroke colour spaces, one entry per open save level, whose last entry is the
        /// current space. It starts with one gray entry and a restore never removes that entry, so
        /// reading the last element always finds one.
        /// </summary>
        private List<PDFColorSpace> strokeColorSpaces;
        /// <summary>
        /// Fill counterpart of strokeColorSpaces, pushed and popped in the same branches so both
        /// lists always have equal counts.
        /// </summary>
        private List<PDFColorSpace> fillColorSpaces;
        /// <summary>
        /// Resolved colour spaces keyed first by the Context in effect when the name was seen, then
        /// by the operator's name. The same name under different containers therefore resolves
        /// against each container's own resources.
        /// </summary>
        private Dictionary<PDFContentStreamContainer, Dictionary<PDFCosName, PDFColorSpace>> colorSpaceCache;
        /// <summary>
        /// Set only here and cleared once the RGB prelude has been emitted, so the prelude appears
        /// once for the life of the instance.
        /// </summary>
        private bool isFirstOperator;

        public PDFConvertToRgbTransform()
        {
            // The gray bottom entries stand for the state before any colour-space operator has
            // been seen.
            this.strokeColorSpaces = new List<PDFColorSpace>();
            this.strokeColorSpaces.Add(new PDFGrayColorSpace());
            this.fillColorSpaces = new List<PDFColorSpace>();
            this.fillColorSpaces.Add(new PDFGrayColorSpace());
            this.colorSpaceCache = new Dictionary<PDFContentStreamContainer, Dictionary<PDFCosName, PDFColorSpace>>();
            this.isFirstOperator = true;
        }

        /// <summary>
        /// Each call emits the prelude (first call only) and then exactly one operator: the input,
        /// or a replacement built from it. Branches are picked by operator type, and types with no
        /// branch pass through unchanged.
        /// </summary>
        protected override void TransformOperator(PDFContentStreamOperator input, List<PDFContentStreamOperator> output)
        {
            // The tracked stacks assume gray while the emitted stream is in RGB. Converted SC/sc
            // operators carry three components, which only fit if the output's current spaces are
            // DeviceRGB, so both are set to DeviceRGB black first.
            if (this.isFirstOperator)
            {
                PDFSetStrokeColorSpaceOperator strokeColorSpaceOperator = new PDFSetStrokeColorSpaceOperator(PDFNames.DeviceRGB);
                output.Add(strokeColorSpaceOperator);
                PDFSetStrokeColorOperator strokeColorOperator = new PDFSetStrokeColorOperator(new double[] { 0.0, 0.0, 0.0 });
                output.Add(strokeColorOperator);
                PDFSetFillColorSpaceOperator fillColorSpaceOperator = new PDFSetFillColorSpaceOperator(PDFNames.DeviceRGB);
                output.Add(fillColorSpaceOperator);
                PDFSetFillColorOperator fillColorOperator = new PDFSetFillColorOperator(new double[] { 0.0, 0.0, 0.0 });
                output.Add(fillColorOperator);
                this.isFirstOperator = false;
            }
            if (input.Type == PDFContentStreamOperatorType.SaveGraphicsState)
            {
                // A save duplicates the top entry, so a space selected inside the save level is
                // dropped again by the matching restore.
                this.strokeColorSpaces.Add(this.strokeColorSpaces[this.strokeColorSpaces.Count - 1]);
                this.fillColorSpaces.Add(this.fillColorSpaces[this.fillColorSpaces.Count - 1]);
            }
            else if (input.Type == PDFContentStreamOperatorType.RestoreGraphicsState)
            {
                // Each restore pops one entry. An unbalanced restore keeps the bottom entry.
                if (this.strokeColorSpaces.Count > 1)
                {
                    this.strokeColorSpaces.RemoveAt(this.strokeColorSpaces.Count - 1);
                    this.fillColorSpaces.RemoveAt(this.fillColorSpaces.Count - 1);
                }
            }
            else if ((input.Type == PDFContentStreamOperatorType.SetStrokeColorSpace) || (input.Type == PDFContentStreamOperatorType.SetFillColorSpace))
            {
                PDFColorSpace item = null;
                PDFCosName colorSpaceName = null;
                if ((input as PDFSetStrokeColorSpaceOperator) != null)
                {
                    colorSpaceName = (input as PDFSetStrokeColorSpaceOperator).ColorSpaceID;
                }
                else
                {
                    colorSpaceName = (input as PDFSetFillColorSpaceOperator).ColorSpaceID;
                }
                // Each new context gets its own empty name map on first use.
                if (!this.colorSpaceCache.ContainsKey(base.Context))
                {
                    this.colorSpaceCache[base.Context] = new Dictionary<PDFCosName, PDFColorSpace>();
                }
                Dictionary<PDFCosName, PDFColorSpace> dictionary = this.colorSpaceCache[base.Context];
                if (dictionary.ContainsKey(colorSpaceName))
                {
                    item = dictionary[colorSpaceName];
                }
                else if (((colorSpaceName.Value == "/DeviceCMYK") || (colorSpaceName.Value == "/DeviceGray")) || (colorSpaceName.Value == "/DeviceRGB") || (colorSpaceName.Value == "/Pattern"))
                {
                    item = PDFColorSpace.CreateFromCosColorSpace(colorSpaceName);
                }
                else
                {
                    PDFCosDictionary resources = base.Context.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
                    if (resources != null)
                    {
                        PDFCosDictionary colorSpaces = resources[PDFNames.ColorSpace] as PDFCosDictionary;
                        if (colorSpaces != null)
                        {
                            PDFCosObject cosColorSpace = colorSpaces[colorSpaceName];
                            if (cosColorSpace != null)
                            {
                                item = PDFColorSpace.CreateFromCosColorSpace(cosColorSpace);
                            }
                        }
                    }
                }
                if (item != null)
                {
                    // Init runs every time an Indexed space is selected, cache hits included.
                    if (item.Type == PDFColorSpaceType.Indexed)
                    {
                        item.Init();
                    }
                    if (input.Type == PDFContentStreamOperatorType.SetStrokeColorSpace)
                    {
                        // The stack keeps the real space, used to convert later operands, while
                        // the emitted operator selects DeviceRGB. Pattern selections are emitted
                        // as they were so that pattern operands stay valid.
                        this.strokeColorSpaces[this.strokeColorSpaces.Count - 1] = item;
                        if (item.Type != PDFColorSpaceType.Pattern)
                        {
                            input = new PDFSetStrokeColorSpaceOperator(PDFNames.DeviceRGB);
                        }
                    }
                    else
                    {
                        this.fillColorSpaces[this.fillColorSpaces.Count - 1] = item;
                        if (item.Type != PDFColorSpaceType.Pattern)
                        {
                            input = new PDFSetFillColorSpaceOperator(PDFNames.DeviceRGB);
                        }
                    }
                    dictionary[colorSpaceName] = item;
                }
            }
            else if (input.Type == PDFContentStreamOperatorType.SetStrokeColor)
            {
                // Operands in an RGB space are already valid. Otherwise ConvertToRgb writes 0–255
                // values into workBuffer and each is scaled back to 0–1; for example buffer values
                // 255, 128, 0 become 1.0, about 0.502 and 0.0.
                if (this.strokeColorSpaces[this.strokeColorSpaces.Count - 1].Type != PDFColorSpaceType.Rgb)
                {
                    PDFSetStrokeColorOperator strokeColorOperator = input as PDFSetStrokeColorOperator;
                    this.strokeColorSpaces[this.strokeColorSpaces.Count - 1].ConvertToRgb(strokeColorOperator.ColorComponents, 0, this.workBuffer, 0);
                    double[] colorComponents = new double[3];
                    for (int i = 0; i < 3; i++)
                    {
                        colorComponents[i] = this.workBuffer[i] / 255.0;
                    }
                    input = new PDFSetStrokeColorOperator(colorComponents);
                }
            }
            else if (input.Type == PDFContentStreamOperatorType.SetFillColor)
            {
                if (this.fillColorSpaces[this.fillColorSpaces.Count - 1].Type != PDFColorSpaceType.Rgb)
                {
                    PDFSetFillColorOperator fillColorOperator = input as PDFSetFillColorOperator;
                    this.fillColorSpaces[this.fillColorSpaces.Count - 1].ConvertToRgb(fillColorOperator.ColorComponents, 0, this.workBuffer, 0);
                    double[] rgbComponents = new double[3];
                    for (int j = 0; j < 3; j++)
                    {
                        rgbComponents[j] = this.workBuffer[j] / 255.0;
                    }
                    input = new PDFSetFillColorOperator(rgbComponents);
                }
            }
            else if (input.Type == PDFContentStreamOperatorType.SetStrokeColorN)
            {
                // A converted SCN is emitted as SC with three components. Under a Pattern or RGB
                // space it is left as is, so pattern names and their operands survive.
                if (this.strokeColorSpaces[this.strokeColorSpaces.Count - 1].Type != PDFColorSpaceType.Rgb)
                {
                    if (this.strokeColorSpaces[this.strokeColorSpaces.Count - 1].Type != PDFColorSpaceType.Pattern)
                    {
                        PDFSetStrokeColorNOperator strokeColorNOperator = input as PDFSetStrokeColorNOperator;
                        this.strokeColorSpaces[this.strokeColorSpaces.Count - 1].ConvertToRgb(strokeColorNOperator.ColorComponents, 0, this.workBuffer, 0);
                        double[] rgbComponents = new double[3];
                        for (int m = 0; m < 3; m++)
                        {
                            rgbComponents[m] = this.workBuffer[m] / 255.0;
                        }
                        input = new PDFSetStrokeColorOperator(rgbComponents);
                    }
                }
            }
            else if (input.Type == PDFContentStreamOperatorType.SetFillColorN)
            {
                // Same two checks as the stroke branch, in the other order; the outcome is the
                // same.
                if (this.fillColorSpaces[this.fillColorSpaces.Count - 1].Type != PDFColorSpaceType.Pattern)
                {
                    if (this.fillColorSpaces[this.fillColorSpaces.Count - 1].Type != PDFColorSpaceType.Rgb)
                    {
                        PDFSetFillColorNOperator fillColorNOperator = input as PDFSetFillColorNOperator;
                        this.fillColorSpaces[this.fillColorSpaces.Count - 1].ConvertToRgb(fillColorNOperator.ColorComponents, 0, this.workBuffer, 0);
                        double[] rgbComponents = new double[3];
                        for (int k = 0; k < 3; k++)
                        {
                            rgbComponents[k] = this.workBuffer[k] / 255.0;
                        }
                        input = new PDFSetFillColorOperator(rgbComponents);
                    }
                }
            }
            else if (input.Type == PDFContentStreamOperatorType.SetGrayStroke)
            {
                // The gray level is copied into all three channels, so G = 0.3 becomes RG 0.3 0.3
                // 0.3.
                PDFSetGrayStrokeOperator grayStrokeOperator = input as PDFSetGrayStrokeOperator;
                input = new PDFSetRgbStrokeOperator(grayStrokeOperator.G, grayStrokeOperator.G, grayStrokeOperator.G);
            }
            else if (input.Type == PDFContentStreamOperatorType.SetGrayFill)
            {
                PDFSetGrayFillOperator grayFillOperator = input as PDFSetGrayFillOperator;
                input = new PDFSetRgbFillOperator(grayFillOperator.G, grayFillOperator.G, grayFillOperator.G);
            }
            else if (input.Type == PDFContentStreamOperatorType.SetCmykStroke)
            {
                // CMYK operands are converted through a new CMYK space, independent of the tracked
                // stacks. They are then scaled by 255 as above and emitted as an RGB operator.
                PDFSetCmykStrokeOperator cmykStrokeOperator = input as PDFSetCmykStrokeOperator;
                double[] items = new double[] { cmykStrokeOperator.C, cmykStrokeOperator.M, cmykStrokeOperator.Y, cmykStrokeOperator.K };
                new PDFCmykColorSpace().ConvertToRgb(items, 0, this.workBuffer, 0);
                double[] rgbComponents = new double[3];
                for (int n = 0; n < 3; n++)
                {
                    rgbComponents[n] = this.workBuffer[n] / 255.0;
                }
                input = new PDFSetRgbStrokeOperator(rgbComponents[0], rgbComponents[1], rgbComponents[2]);
            }
            else if (input.Type == PDFContentStreamOperatorType.SetCmykFill)
            {
                PDFSetCmykFillOperator cmykFillOperator = input as PDFSetCmykFillOperator;
                double[] source = new double[] { cmykFillOperator.C, cmykFillOperator.M, cmykFillOperator.Y, cmykFillOperator.K };
                new PDFCmykColorSpace().ConvertToRgb(source, 0, this.workBuffer, 0);
                double[] rgbComponents = new double[3];
                for (int index = 0; index < 3; index++)
                {
                    rgbComponents[index] = this.workBuffer[index] / 255.0;
                }
                input = new PDFSetRgbFillOperator(rgbComponents[0], rgbComponents[1], rgbComponents[2]);
            }
            else if (input.Type == PDFContentStreamOperatorType.BeginImageData)
            {
                PDFBeginImageDataOperator imageDataOperator = input as PDFBeginImageDataOperator;
                // The inline image's colour space comes from its own dictionary. Unresolved
                // spaces, gray images and images without data are left as they are.
                PDFColorSpace imageColorSpace = PDFColorSpace.CreateFromCosColorSpace(imageDataOperator.ImageDictionary[PDFNames.ColorSpace]);
                if (imageColorSpace != null)
                {
                    if (imageColorSpace.Type != PDFColorSpaceType.Gray)
                    {
                        if (imageDataOperator.ImageData != null)
                        {
                            // A temporary stream built on the inline dictionary's ListMemory
                            // carries the raw bytes, so ConvertImageStream can treat the inline
                            // image like an XObject.
                            PDFCosStream innerStream = new PDFCosStream(imageDataOperator.ImageDictionary.ListMemory) {
                                InternalStream = new PDFBlockStream()
                            };
                            innerStream.InternalStream.Write(imageDataOperator.ImageData, 0, imageDataOperator.ImageData.Length);
                            PDFCosStream convertedStream = this.ConvertImageStream(innerStream, imageColorSpace, false);
                            // The converted bytes are taken from DecodedStream, which is cast to
                            // PDFBlockStream.
                            imageDataOperator.ImageData = (convertedStream.DecodedStream as PDFBlockStream).ToArray();
                            // The inline dictionary gets the converted colour space, bit depth and
                            // decode entries, and loses its filter, so the rewritten bytes are read
                            // as they are.
                            imageDataOperator.ImageDictionary[PDFNames.ColorSpace] = convertedStream[PDFNames.ColorSpace];
                            imageDataOperator.ImageDictionary[PDFNames.BitsPerComponent] = convertedStream[PDFNames.BitsPerComponent];
                            imageDataOperator.ImageDictionary[PDFNames.Decode] = convertedStream[PDFNames.Decode];
                            imageDataOperator.ImageDictionary[PDFNames.Filter] = null;
                        }
                    }
                }
            }
            else if (input.Type == PDFContentStreamOperatorType.DisplayXObject)
            {
                // Only image XObject operators are handled here. The image is found by name in the
                // current container's Resources/XObject dictionary, and gray or RGB images are
                // skipped.
                PDFDisplayImageXObjectOperator imageOperator = input as PDFDisplayImageXObjectOperator;
                if (imageOperator != null)
                {
                    PDFCosDictionary resources = base.Context.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
                    if (resources != null)
                    {
                        PDFCosDictionary xObjects = resources[PDFNames.XObject] as PDFCosDictionary;
                        if (xObjects != null)
                        {
                            PDFCosStream imageStream = xObjects[imageOperator.ImageID] as PDFCosStream;
                            if (imageStream != null)
                            {
                                PDFColorSpace imageColorSpace = PDFColorSpace.CreateFromCosColorSpace(imageStream[PDFNames.ColorSpace]);
                                if (imageColorSpace != null)
                                {
                                    if ((imageColorSpace.Type != PDFColorSpaceType.Gray) && (imageColorSpace.Type != PDFColorSpaceType.Rgb))
                                    {
                                        PDFCosStream convertedStream = this.ConvertImageStream(imageStream, imageColorSpace, false);
                                        // The converted stream replaces the resource entry, so the
                                        // unchanged operator now names the RGB image.
                                        xObjects[imageOperator.ImageID] = convertedStream;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            output.Add(input);
        }

        protected override void CleanUp()
        {
            PDFCosDictionary dictionary = base.Context.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
        }

        /// <summary>
        /// Returns the same stream with an adjusted colour space, or a new stream built from
        /// decoded pixels. Both callers in this class pass compress as false.
        /// </summary>
        private PDFCosStream ConvertImageStream(PDFCosStream imageStream, PDFColorSpace colorSpace, bool compress)
        {
            // Calibrated spaces are only renamed to their device equivalents, and the pixel data
            // is left unchanged.
            if (colorSpace.Type == PDFColorSpaceType.CalGray)
            {
                imageStream[PDFNames.ColorSpace] = PDFNames.DeviceGray;
            }
            else if (colorSpace.Type == PDFColorSpaceType.CalRgb)
            {
                imageStream[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
            }
            else if (colorSpace.Type == PDFColorSpaceType.Indexed)
            {
                // Indexed images with a gray or RGB base are kept. Otherwise the palette is
                // replaced by its RGB form and the base becomes RGB, so the index bytes stay
                // valid. These changes are made on the colour-space object.
                PDFIndexedColorSpace space = colorSpace as PDFIndexedColorSpace;
                if (space.BaseColorSpace.Type != PDFColorSpaceType.Gray)
                {
                    if (space.BaseColorSpace.Type != PDFColorSpaceType.Rgb)
                    {
                        space.Init();
                        byte[] rgbColorTable = space.RgbColorTable;
                        space.BaseColorSpace = new PDFRgbColorSpace();
                        space.ColorTable = rgbColorTable;
                    }
                }
            }
            else
            {
                // Every other space is decoded through ShowPane and rebuilt as a new 8-bit RGB
                // stream.
                PDFVisualImage image = PDFImageDecoder.ShowPane(imageStream);
                imageStream = this.CreateRgbImageStream(image, compress);
            }
            return imageStream;
        }

        /// <summary>
        /// Builds a new image stream holding 3 bytes per pixel, converting each pixel through the
        /// decoded image's colour space.
        /// </summary>
        private PDFCosStream CreateRgbImageStream(PDFVisualImage image, bool compress)
        {
            // 8-bit images are read pixel by pixel. Other depths are unpacked row by row, each
            // row starting on a byte boundary.
            PDFBlockStream rgbData = new PDFBlockStream();
            int colorComponentCount = image.ColorSpace.ColorComponentCount;
            if (image.BitsPerComponent == 8)
            {
                double[] colorComponents = new double[colorComponentCount];
                // Each pixel is colorComponentCount bytes, and the loop ends at the first short
                // read, so a partial trailing pixel is dropped. For example, 4 CMYK bytes become 4
                // components in 0–1 and 3 RGB bytes are written.
                while (image.ImageStream.Read(this.workBuffer, 0, colorComponentCount) == colorComponentCount)
                {
                    int index = 0;
                    while (index < colorComponentCount)
                    {
                        colorComponents[index] = this.workBuffer[index] / 255.0;
                        index++;
                    }
                    image.ColorSpace.ConvertToRgb(colorComponents, 0, this.workBuffer, 0);
                    rgbData.Write(this.workBuffer, 0, 3);
                }
            }
            else
            {
                int bits = image.BitsPerComponent;
                // For example, a width of 10 with 3 components at 4 bits gives (120 + 7) / 8 = 15
                // bytes. A width of 3 with 1 component at 1 bit gives 1 byte, and its 5 padding
                // bits are never read.
                int rowLength = (image.Width * colorComponentCount * bits + 7) / 8;
                byte[] row = new byte[rowLength];
                double[] pixelComponents = new double[colorComponentCount];
                // Scales a component to 0–1; at 4 bits maxValue is 15, so 15 becomes 1.0 and 7
                // about 0.467.
                double maxValue = (1 << bits) - 1;
                for (int y = 0; y < image.Height; y++)
                {
                    int read = 0;
                    // A Read can return fewer bytes than asked, so reading repeats until the row
                    // is full or the stream ends. An incomplete row stops the conversion and keeps
                    // only the rows already written.
                    while (read < rowLength)
                    {
                        int n = image.ImageStream.Read(row, read, rowLength - read);
                        if (n <= 0)
                        {
                            break;
                        }
                        read += n;
                    }
                    if (read < rowLength)
                    {
                        break;
                    }
                    int bitPos = 0;
                    for (int x = 0; x < image.Width; x++)
                    {
                        for (int c = 0; c < colorComponentCount; c++)
                        {
                            int value = 0;
                            for (int b = 0; b < bits; b++, bitPos++)
                            {
                                // Bits are taken most significant first and a component may span
                                // two bytes. For example, bitPos 9 reads byte 1 shifted right by
                                // 6.
                                value = (value << 1) | ((row[bitPos >> 3] >> (7 - (bitPos & 7))) & 1);
                            }
                            pixelComponents[c] = value / maxValue;
                        }
                        image.ColorSpace.ConvertToRgb(pixelComponents, 0, this.workBuffer, 0);
                        rgbData.Write(this.workBuffer, 0, 3);
                    }
                }
            }
            // Rewinds the data so the stream's consumer reads it from the start.
            rgbData.Position = 0L;
            // The new stream's dictionary holds only the entries set below.
            PDFCosStream imageStream = new PDFCosStream();
            imageStream[PDFNames.Type] = PDFNames.XObject;
            imageStream[PDFNames.Subtype] = PDFNames.Image;
            imageStream[PDFNames.Width] = new PDFCosNumber((double) image.Width);
            imageStream[PDFNames.Height] = new PDFCosNumber((double) image.Height);
            imageStream[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
            imageStream[PDFNames.BitsPerComponent] = new PDFCosNumber(8.0);
            // When compress is set, the FlateDecode filter entry is added and the data is passed
            // through UncheckAspect; otherwise the raw RGB bytes are stored.
            if (compress)
            {
                imageStream[PDFNames.Filter] = PDFNames.FlateDecode;
                imageStream.InternalStream = GARSALIX.Components.PDF4NET.Core.Filters.Filter.UncheckAspect(rgbData);
                return imageStream;
            }
            imageStream.InternalStream = rgbData;
            return imageStream;
        }
    }
}
