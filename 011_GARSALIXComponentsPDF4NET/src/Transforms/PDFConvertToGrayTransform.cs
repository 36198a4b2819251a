/*
 * Rewrites a page's content stream so that its colors come out in gray. Each operator passes
 * through TransformOperator, which either changes it or keeps it, and then adds it to the output.
 * Two stacks follow the current stroke and fill color space across save and restore operators, so
 * that later color operands can be read in their original space. Color operands become a single
 * gray value built from 0.21 R + 0.72 G + 0.07 B. Inline images and image XObjects are re-encoded
 * as 8-bit DeviceGray. Indexed images instead get their palette rewritten.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Imaging;
using GARSALIX.Components.PDF4NET.Core.Filters;

namespace GARSALIX.Components.PDF4NET.Transforms
{
    /// <summary>
    /// Converts all content of a page to Gray colors.
    /// </summary>
    public class PDFConvertToGrayTransform : PDFPageTransform
    {
    
        #region Fields

        /// <summary>
        /// These work as stacks of the current stroke and fill color space, one entry per open
        /// graphics-state level, with the current space at the last index. The two lists are pushed
        /// and popped together.
        /// </summary>
        private List<PDFColorSpace> strokeColorSpaces;
        private List<PDFColorSpace> fillColorSpaces;
        
        /// <summary>
        /// Resolved color spaces are cached per content stream container and keyed by resource
        /// name. A name such as /CS0 is looked up in each container's own Resources, so the same
        /// name in two containers can resolve differently.
        /// </summary>
        private Dictionary<PDFContentStreamContainer, Dictionary<PDFCosName, PDFColorSpace>> colorSpaceCache;
        /// <summary>
        /// This is a shared scratch buffer with 8 entries. DetachQueue writes converted components
        /// into it, and the gray formulas then read from it. It is reused by every color operator
        /// and by every image pixel.
        /// </summary>
        private double[] colorComponents;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Constructor
        /// </summary>
        public PDFConvertToGrayTransform()
        {
            // Each stack starts with one gray entry, which stands for the initial graphics state
            // before any color space operator has been seen.
            strokeColorSpaces = new List<PDFColorSpace>();
            strokeColorSpaces.Add(new PDFGrayColorSpace());
            fillColorSpaces = new List<PDFColorSpace>();
            fillColorSpaces.Add(new PDFGrayColorSpace());
            colorSpaceCache = new Dictionary<PDFContentStreamContainer, Dictionary<PDFCosName, PDFColorSpace>>();

            // 2 * 4 gives 8 slots. This is enough for four CMYK components with room to spare.
            colorComponents = new double[2 * 4];
        }

        #endregion

        #region PDFContentStreamTransform Methods

        /// <summary>
        /// Transform PDF Content Stream Operator.
        /// </summary>
        /// <param name="input">Input operator for transformation</param>
        /// <param name="output">List of instructions</param>
        protected override void TransformOperator(PDFContentStreamOperator input, List<PDFContentStreamOperator> output)
        {
            // Every branch falls through to the output.Add at the end. A case either leaves input
            // as it is or replaces it with a gray equivalent, so operators are never dropped or
            // duplicated.
            switch (input.Type)
            {
                case PDFContentStreamOperatorType.SaveGraphicsState:
                    // A save pushes a copy of the current top entry. The nested state therefore
                    // starts with the same color spaces as its parent.
                    strokeColorSpaces.Add(strokeColorSpaces[strokeColorSpaces.Count - 1]);
                    fillColorSpaces.Add(fillColorSpaces[fillColorSpaces.Count - 1]);
                    break;
                case PDFContentStreamOperatorType.RestoreGraphicsState:
                    // Both lists must have more than one entry. Because they are always pushed
                    // together, one check keeps them the same length.
                    if (strokeColorSpaces.Count > 1 && fillColorSpaces.Count > 1)
                    {
                        strokeColorSpaces.RemoveAt(strokeColorSpaces.Count - 1);
                        // Pops the state pushed by the matching save operator. An unbalanced
                        // restore on an empty stack is ignored, so the base entry stays.
                        fillColorSpaces.RemoveAt(fillColorSpaces.Count - 1);
                    }
                    break;
                case PDFContentStreamOperatorType.SetStrokeColorSpace:
                case PDFContentStreamOperatorType.SetFillColorSpace:
                    {
                        // CS/cs operands name either a device space, Pattern, or a resource entry.
                        // Resolution tries the cache first, then the device names, then Pattern,
                        // then Resources/ColorSpace.
                        PDFColorSpace colorSpace = null;
                        PDFCosName colorSpaceID = null;
                        PDFSetStrokeColorSpaceOperator opStrokeColorSpace = input as PDFSetStrokeColorSpaceOperator;
                        if (opStrokeColorSpace != null)
                        {
                            colorSpaceID = opStrokeColorSpace.ColorSpaceID;
                        }
                        else
                        {
                            colorSpaceID = (input as PDFSetFillColorSpaceOperator).ColorSpaceID;
                        }

                        // Context is the container being transformed right now. It gets an empty
                        // name table the first time it is seen.
                        if (!colorSpaceCache.ContainsKey(Context))
                        {
                            colorSpaceCache[Context] = new Dictionary<PDFCosName, PDFColorSpace>();
                        }
                        Dictionary<PDFCosName, PDFColorSpace> dic = colorSpaceCache[Context];
                        if (dic.ContainsKey(colorSpaceID))
                        {
                            colorSpace = dic[colorSpaceID];
                        }
                        else
                        {
                            // Device space names need no resource lookup and can be built from the
                            // name itself.
                            if (colorSpaceID.Value == "DeviceGray" || colorSpaceID.Value == "DeviceRGB" || colorSpaceID.Value == "DeviceCMYK")
                            {
                                //Device Color Space
                                colorSpace = PDFColorSpace.CreateFromCosColorSpace(colorSpaceID);
                            }
                            else if(colorSpaceID.Value=="Pattern")
                            {
                                // Pattern is not converted. Keeping it on the stack lets the
                                // SetStrokeColorN and SetFillColorN branches pass pattern operands
                                // through unchanged.
                                colorSpace = new PDFPatternColorSpace(null);
                            }
                            else if (Context.ContentStreamContainer[PDFNames.Resources] is PDFCosDictionary)
                            {
                                // Named spaces are read from the container's Resources/ColorSpace
                                // dictionary. If either dictionary or the entry is missing,
                                // colorSpace stays null.
                                PDFCosDictionary resource = Context.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
                                if (resource[PDFNames.ColorSpace] is PDFCosDictionary)
                                {
                                    //Other Color space e.g; /CS0
                                    PDFCosDictionary factory = resource[PDFNames.ColorSpace] as PDFCosDictionary;
                                    PDFCosObject cos = factory[colorSpaceID];
                                    if (cos != null)
                                    {
                                        colorSpace = PDFColorSpace.CreateFromCosColorSpace(cos);
                                    }
                                }
                            }
                        }
                        // An unresolved name leaves the operator and the stacks unchanged and adds
                        // nothing to the cache.
                        if (colorSpace != null)
                        {
                            if (colorSpace.Type == PDFColorSpaceType.Indexed)
                            {
                                // Indexed spaces call Init before they are stored. Later
                                // DetachQueue calls on this space then work from an initialized
                                // table.
                                colorSpace.Init();
                            }
                            if (input.Type == PDFContentStreamOperatorType.SetStrokeColorSpace)
                            {
                                // The stack keeps the original space, while the emitted operator
                                // selects DeviceGray. Later SC/SCN operands are still in the
                                // original space, and they are converted using this stack entry.
                                strokeColorSpaces[strokeColorSpaces.Count - 1] = colorSpace;
                                if (colorSpace.Type != PDFColorSpaceType.Pattern)
                                {
                                    input = new PDFSetStrokeColorSpaceOperator(PDFNames.DeviceGray);
                                }
                            }
                            else
                            {
                                fillColorSpaces[fillColorSpaces.Count - 1] = colorSpace;
                                if (colorSpace.Type != PDFColorSpaceType.Pattern)
                                {
                                    input = new PDFSetFillColorSpaceOperator(PDFNames.DeviceGray);
                                }
                            }
                            // Only resolved spaces are cached. The next CS/cs with the same name
                            // in this container skips the resource lookup.
                            dic[colorSpaceID] = colorSpace;
                        }
                    }
                    break;
                case PDFContentStreamOperatorType.SetStrokeColor:
                    {
                        PDFSetStrokeColorOperator op = input as PDFSetStrokeColorOperator;
                        // Operands are read in whatever space is current for stroking, which is
                        // the top of the stack.
                        PDFColorSpace colorSpace = strokeColorSpaces[strokeColorSpaces.Count - 1];
                        // After this call, colorComponents holds the values that the HideReference
                        // branches read: three RGB values, four CMYK values or one gray value.
                        colorSpace.DetachQueue(op.ColorComponents, 0, colorComponents, 0);

                        double[] gray = new double[1];
                        if (colorSpace.HideReference == PDFColorSpaceType.Rgb)
                        {
                            // The weights add up to 1.0, so white (1, 1, 1) stays 1. For example,
                            // pure red (1, 0, 0) gives 0.21 and pure green gives 0.72.
                            gray[0] = 0.21 * colorComponents[0] + 0.72 * colorComponents[1] + 0.07 * colorComponents[2];
                        }
                        else if (colorSpace.HideReference == PDFColorSpaceType.Cmyk)
                        {
                            double r = 0;
                            double g = 0;
                            double b = 0;
                            // CMYK is first turned into RGB and then weighted the same way as the
                            // RGB branch.
                            PDFColorUtility.ConvertCmykToRgb(colorComponents, 0, ref r, ref g, ref b);
                            gray[0] = 0.21 * r + 0.72 * g + 0.07 * b;
                        }
                        else if (colorSpace.HideReference == PDFColorSpaceType.Gray)
                        {
                            gray[0] = colorComponents[0];
                        }
                        // A one-component operator matches the DeviceGray space that the rewritten
                        // CS operator selected.
                        input = new PDFSetStrokeColorOperator(gray);
                    }
                    break;
                case PDFContentStreamOperatorType.SetFillColor:
                    {
                        PDFSetFillColorOperator op = input as PDFSetFillColorOperator;
                        PDFColorSpace colorSpace = fillColorSpaces[fillColorSpaces.Count - 1];
                        colorSpace.DetachQueue(op.ColorComponents, 0, colorComponents, 0);
                        double[] gray = new double[1];
                        if (colorSpace.HideReference == PDFColorSpaceType.Rgb)
                        {
                            gray[0] = 0.21 * colorComponents[0] + 0.72 * colorComponents[1] + 0.07 * colorComponents[2];
                        }
                        else if (colorSpace.HideReference == PDFColorSpaceType.Cmyk)
                        {
                            double r = 0;
                            double g = 0;
                            double b = 0;
                            PDFColorUtility.ConvertCmykToRgb(colorComponents, 0, ref r, ref g, ref b);
                            gray[0] = 0.21 * r + 0.72 * g + 0.07 * b;
                        }
                        else if (colorSpace.HideReference == PDFColorSpaceType.Gray)
                        {
                            gray[0] = colorComponents[0];
                        }
                        input = new PDFSetFillColorOperator(gray);
                    }
                    break;
                case PDFContentStreamOperatorType.SetStrokeColorN:
                    {
                        PDFSetStrokeColorNOperator op = input as PDFSetStrokeColorNOperator;
                        PDFColorSpace colorSpace = strokeColorSpaces[strokeColorSpaces.Count - 1];

                        // With a Pattern space current, the operands name a pattern, so the
                        // operator is passed through as it stands.
                        if (colorSpace.Type != PDFColorSpaceType.Pattern)
                        {
                            colorSpace.DetachQueue(op.ColorComponents, 0, colorComponents, 0);

                            double[] gray = new double[1];
                            if (colorSpace.HideReference == PDFColorSpaceType.Rgb)
                            {
                                gray[0] = 0.21 * colorComponents[0] + 0.72 * colorComponents[1] + 0.07 * colorComponents[2];
                            }
                            else if (colorSpace.HideReference == PDFColorSpaceType.Cmyk)
                            {
                                double r = 0;
                                double g = 0;
                                double b = 0;
                                PDFColorUtility.ConvertCmykToRgb(colorComponents, 0, ref r, ref g, ref b);
                                gray[0] = 0.21 * r + 0.72 * g + 0.07 * b;
                            }
                            else if (colorSpace.HideReference == PDFColorSpaceType.Gray)
                            {
                                gray[0] = colorComponents[0];
                            }
                            // The SCN operator is replaced by a plain SC operator that carries the
                            // single gray value.
                            input = new PDFSetStrokeColorOperator(gray);
                        }
                    }
                    break;
                case PDFContentStreamOperatorType.SetFillColorN:
                    {
                        PDFSetFillColorNOperator op = input as PDFSetFillColorNOperator;
                        PDFColorSpace colorSpace = fillColorSpaces[fillColorSpaces.Count - 1];
                        // The fill stack top is tested here, mirroring the stroke branch. Fill
                        // patterns keep their original scn operator.
                        if (colorSpace.Type != PDFColorSpaceType.Pattern)
                        {
                            colorSpace.DetachQueue(op.ColorComponents, 0, colorComponents, 0);
                            double[] gray = new double[1];
                            if (colorSpace.HideReference == PDFColorSpaceType.Rgb)
                            {
                                gray[0] = 0.21 * colorComponents[0] + 0.72 * colorComponents[1] + 0.07 * colorComponents[2];
                            }
                            else if (colorSpace.HideReference == PDFColorSpaceType.Cmyk)
                            {
                                double r = 0;
                                double g = 0;
                                double b = 0;
                                PDFColorUtility.ConvertCmykToRgb(colorComponents, 0, ref r, ref g, ref b);
                                gray[0] = 0.21 * r + 0.72 * g + 0.07 * b;
                            }
                            else if (colorSpace.HideReference == PDFColorSpaceType.Gray)
                            {
                                gray[0] = colorComponents[0];
                            }
                            input = new PDFSetFillColorOperator(gray);
                        }
                    }
                    break;
                case PDFContentStreamOperatorType.SetCmykStroke:
                    {
                        PDFSetCmykStrokeOperator op = input as PDFSetCmykStrokeOperator;
                        // The K operator carries its components as properties. They are packed
                        // into an array so the shared CMYK-to-RGB conversion can read them from
                        // index 0.
                        double[] cmyk = new double[4] { op.C, op.M, op.Y, op.K };
                        double r = 0, g = 0, b = 0;
                        PDFColorUtility.ConvertCmykToRgb(cmyk, 0, ref r, ref g, ref b);
                        input = new PDFSetGrayStrokeOperator(0.21 * r + 0.72 * g + 0.07 * b);
                    }
                    break;
                case PDFContentStreamOperatorType.SetCmykFill:
                    {
                        PDFSetCmykFillOperator op = input as PDFSetCmykFillOperator;
                        double[] cmyk = new double[4] { op.C, op.M, op.Y, op.K };
                        double r = 0, g = 0, b = 0;
                        PDFColorUtility.ConvertCmykToRgb(cmyk, 0, ref r, ref g, ref b);
                        input = new PDFSetGrayFillOperator(0.21 * r + 0.72 * g + 0.07 * b);
                    }
                    break;
                case PDFContentStreamOperatorType.SetRgbStroke:
                    {
                        PDFSetRgbStrokeOperator op = input as PDFSetRgbStrokeOperator;
                        // RG becomes G. For example, (0.5, 0.5, 0.5) gives 0.105 + 0.36 + 0.035 =
                        // 0.5, so neutral grays keep their level.
                        input = new PDFSetGrayStrokeOperator(0.21 * op.R + 0.72 * op.G + 0.07 * op.B);
                    }
                    break;
                case PDFContentStreamOperatorType.SetRgbFill:
                    {
                        PDFSetRgbFillOperator op = input as PDFSetRgbFillOperator;
                        input = new PDFSetGrayFillOperator(0.21 * op.R + 0.72 * op.G + 0.07 * op.B);
                    }
                    break;
                case PDFContentStreamOperatorType.BeginImageData:
                    {
                        PDFBeginImageDataOperator op = input as PDFBeginImageDataOperator;
                        // Inline images declare their color space in their own dictionary. Images
                        // that are already Gray, or whose space cannot be built, are left alone.
                        PDFColorSpace colorSpace = PDFColorSpace.CreateFromCosColorSpace(op.ImageDictionary[PDFNames.ColorSpace]);
                        if (colorSpace != null)
                        {
                            if (colorSpace.Type != PDFColorSpaceType.Gray)
                            {
                                if (op.ImageData != null)
                                {
                                    // The raw inline bytes are wrapped in a stream object so that
                                    // the same ConvertImageToGray path used for XObjects can
                                    // decode them.
                                    PDFCosStream cos = new PDFCosStream(op.ImageDictionary.ListMemory);
                                    cos.InternalStream = new PDFBlockStream();
                                    cos.InternalStream.Write(op.ImageData, 0, op.ImageData.Length);

                                    // Inline images are not compressed here. The raw gray bytes
                                    // replace ImageData directly, so the image's own filter entry
                                    // is dropped.
                                    PDFCosStream cosGray = ConvertImageToGray(cos, colorSpace, false);
                                    // ImageData is replaced with the bytes from the converted
                                    // stream, and the dictionary entries below are copied from it
                                    // to describe those bytes.
                                    op.ImageData = (cosGray.DecodedStream as PDFBlockStream).ToArray();
                                    op.ImageDictionary[PDFNames.ColorSpace] = cosGray[PDFNames.ColorSpace];
                                    op.ImageDictionary[PDFNames.BitsPerComponent] = cosGray[PDFNames.BitsPerComponent];
                                    op.ImageDictionary[PDFNames.Decode] = cosGray[PDFNames.Decode];
                                    op.ImageDictionary[PDFNames.Filter] = null;
                                }
                            }
                        }
                    }
                    break;
                case PDFContentStreamOperatorType.DisplayXObject:
                    {
                        // The cast yields null for XObject operators that are not image operators.
                        // Those pass through untouched.
                        PDFDisplayImageXObjectOperator op = input as PDFDisplayImageXObjectOperator;
                        if (op != null)
                        {
                            PDFCosDictionary resource = Context.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
                            if (resource != null)
                            {
                                PDFCosDictionary resources = resource[PDFNames.XObject] as PDFCosDictionary;
                                if (resources != null)
                                {
                                    // The image is found by its operator ID in the container's
                                    // Resources/XObject dictionary. If any level is missing, the
                                    // operator is passed through unchanged.
                                    PDFCosStream image = resources[op.ImageID] as PDFCosStream;
                                    if (image != null)
                                    {
                                        PDFColorSpace colorSpace = PDFColorSpace.CreateFromCosColorSpace(image[PDFNames.ColorSpace]);
                                        if (colorSpace != null)
                                        {
                                            if (colorSpace.Type != PDFColorSpaceType.Gray)
                                            {
                                                PDFCosStream cosGray = ConvertImageToGray(image, colorSpace, true);
                                                // The resource entry itself is replaced. Later uses
                                                // of the same ID in this container then find a
                                                // DeviceGray stream and skip conversion.
                                                resources[op.ImageID] = cosGray;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
            }
            output.Add(input);
        }

        /// <summary>
        /// Transform PDF Shading Pattern.
        /// </summary>
        /// <param name="shading">Input shading for transformation</param>
        protected override void TransformShading(PDFShading shading)
        {
            // Shadings whose space is already Gray or CalGray are skipped. Every other shading has
            // AddBuilder called on it.
            if (shading.ColorSpace != null)
            {
                if (shading.ColorSpace.Type != PDFColorSpaceType.Gray && shading.ColorSpace.Type != PDFColorSpaceType.CalGray)
                {
                    shading.AddBuilder();
                }
            }
        }

        /// <summary>
        /// Cleaning the context.
        /// </summary>
        protected override void CleanUp()
        {
        }

        #endregion



        #region Private Methods

        private PDFCosStream ConvertImageToGray(PDFCosStream imageStream, PDFColorSpace colorSpace, bool compress)
        {

            // Indexed images keep their index samples. Only the palette and base space of the
            // color space object are rewritten, and the input stream is returned as it is.
            if (colorSpace.Type == PDFColorSpaceType.Indexed)
            {
                PDFIndexedColorSpace idxColorSpace = colorSpace as PDFIndexedColorSpace;
                if (idxColorSpace.BaseColorSpace.HideReference != PDFColorSpaceType.Gray)
                {
                    idxColorSpace.Init();
                    byte[] rgbs = idxColorSpace.RgbColorTable;
                    // RgbColorTable is read as packed RGB triples. For example, a 768-byte table
                    // gives 256 gray entries.
                    int count = rgbs.Length / 3;
                    byte[] gray = new byte[count];
                    for (int i = 0; i < count; i++)
                    {
                        // Adding 0.5 before the byte cast rounds to the nearest value. For
                        // example, (255, 0, 0) gives 53.55 + 0.5, which becomes 54.
                        gray[i] = (byte)(0.21 * rgbs[3 * i] + 0.72 * rgbs[3 * i + 1] + 0.07 * rgbs[3 * i + 2] + 0.5);
                    }
                    // The base space becomes gray, and the table now holds one byte per entry
                    // instead of three.
                    idxColorSpace.BaseColorSpace = new PDFGrayColorSpace();
                    idxColorSpace.ColorTable = gray;
                }
            }
            else
            {
                //Converting to PDFVisualImage
                PDFVisualImage image = PDFImageDecoder.ShowPane(imageStream);
                // Other spaces are decoded into pixels and rebuilt as a new 8-bit DeviceGray
                // stream. That new stream replaces the one returned.
                imageStream = CreateGrayImage(image, compress);
            }
            return imageStream;
        }

        private PDFCosStream CreateGrayImage(PDFVisualImage sourceImage, bool compress)
        {
            PDFBlockStream data = new PDFBlockStream();
            // count is the number of components per pixel in the source space. It sets both the
            // size of the row buffer and the sample index stride.
            int count = sourceImage.ColorSpace.ColorComponentCount;
            int width = sourceImage.Width;
            int height = sourceImage.Height;
            int bits = sourceImage.BitsPerComponent;
            // 8-bit RGB takes a fast path that weights the raw bytes directly. It skips ReadSample
            // and DetachQueue.
            bool isRGB = sourceImage.ColorSpace.Type == PDFColorSpaceType.Rgb && bits == 8;
            // Samples of 1, 2, 4, 8 or 16 bits are converted to 8-bit gray samples.
            if (bits == 1 || bits == 2 || bits == 4 || bits == 8 || bits == 16)
            {
                double[] cs = new double[count];
                double r = 0;
                double g = 0;
                double b = 0;
                double d = 0;
                // Each row is padded to a whole byte. For example, width 10 with 3 components at 4
                // bits gives (120 + 7) / 8, which is 15 bytes.
                byte[] result = new byte[(sourceImage.Width * count * bits + 7) / 8];
                for (int i = 0; i < height; i++)
                {
                    int len = sourceImage.ImageStream.Read(result, 0, result.Length);
                    for (int j = 0; j < width; j++)
                    {
                        if (isRGB)
                        {
                            // The weighted bytes are already in the 0 to 255 range. For example,
                            // (255, 128, 0) gives 53.55 + 92.16 = 145.71, which rounds to 146.
                            d = 0.21 * result[j * 3] + 0.72 * result[j * 3 + 1] + 0.07 * result[j * 3 + 2];
                            data.WriteByte((byte)(d + 0.5));
                        }
                        else
                        {
                            for (int k = 0; k < count; k++)
                            {
                                // The sample index counts components across the row: pixel j,
                                // component k sits at j * count + k. Each sample is scaled to the
                                // 0 to 1 range.
                                cs[k] = ReadSample(result, j * count + k, bits);
                            }
                            sourceImage.ColorSpace.DetachQueue(cs, 0, colorComponents, 0);
                            if (sourceImage.ColorSpace.HideReference == PDFColorSpaceType.Rgb)
                            {
                                d = 0.21 * colorComponents[0] + 0.72 * colorComponents[1] + 0.07 * colorComponents[2];
                            }
                            else if (sourceImage.ColorSpace.HideReference == PDFColorSpaceType.Cmyk)
                            {
                                PDFColorUtility.ConvertCmykToRgb(colorComponents, 0, ref r, ref g, ref b);
                                d = 0.21 * r + 0.72 * g + 0.07 * b;
                            }
                            else if (sourceImage.ColorSpace.HideReference == PDFColorSpaceType.Gray)
                            {
                                d = colorComponents[0];
                            }
                            // d lies in the 0 to 1 range on this path. It is scaled to a byte and
                            // rounded, so 0.5 becomes 128.
                            data.WriteByte((byte)(d * 255 + 0.5));
                        }
                    }
                }
            }

            // The stream is rewound so that compression or later readers start from the first gray
            // byte.
            data.Position = 0;
            PDFCosStream image = new PDFCosStream();
            image[PDFNames.Type] = PDFNames.XObject;
            image[PDFNames.Subtype] = PDFNames.Image;
            image[PDFNames.Width] = new PDFCosNumber(sourceImage.Width);
            image[PDFNames.Height] = new PDFCosNumber(sourceImage.Height);
            image[PDFNames.ColorSpace] = PDFNames.DeviceGray;
            image[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
            // With compress set, Filter is marked FlateDecode and the content comes from
            // Filter.UncheckAspect applied to data. Without it, the raw gray bytes are stored,
            // which is what the inline path reads back.
            if (compress)
            {
                image[PDFNames.Filter] = PDFNames.FlateDecode;
                image.InternalStream = Filter.UncheckAspect(data);
            }
            else
            {
                image.InternalStream = data;
            }
            return image;
        }

        private static double ReadSample(byte[] row, int index, int bits)
        {
            // index counts samples, not bytes. This path and the 16-bit path below read whole
            // bytes directly.
            if (bits == 8)
            {
                return row[index] / 255.0;
            }
            if (bits == 16)
            {
                // Sixteen-bit samples are big-endian byte pairs. For example, 0x80 0x00 gives
                // 32768 / 65535, about 0.5.
                return ((row[2 * index] << 8) | row[2 * index + 1]) / 65535.0;
            }
            // Sub-byte samples are packed with the high bits first. For example, at 4 bits, index
            // 2 is at bit 8, so it is byte 1 shifted right by 8 - 4 - 0 = 4, which is the high
            // nibble. Index 3 uses a shift of 0, which is the low nibble.
            int bitPos = index * bits;
            int max = (1 << bits) - 1;
            // The mask keeps just the sample bits. For example, at 1 bit, index 5 reads byte 0
            // shifted right by 2 and masked with 1.
            int value = (row[bitPos >> 3] >> (8 - bits - (bitPos & 7))) & max;
            return value / (double)max;
        }

        #endregion

    }
}
