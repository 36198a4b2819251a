/*
 * Walks content-stream operators and collects a PDFVisualImage for each image it meets, with the
 * image's placement on the page taken from the current transformation matrix. Save, restore and
 * concatenate-matrix operators maintain the graphicsState stack, so each image's corners reflect
 * the nesting in force when it is drawn. Image XObjects and inline images are recorded directly.
 * The second matched XObject kind is parsed recursively by a child GroupLoader that starts from
 * the current state, and its images are appended here. Set CheckXmlFile before parsing to choose
 * between full decoding and metadata only, then read the results through HideContext.
 */
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Imaging;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Class used to parse draw commands from pdf pages
    /// </summary>
    class GroupLoader : PDFContentParser
    {

        /// <summary>
        /// Creates an empty <c>GroupLoader</c>
        /// </summary>
        internal GroupLoader()
        {
            // Within this class the list is only appended to, both here and by merging the lists
            // of nested loaders.
            images = new List<PDFVisualImage>();
        }

        /// <summary>
        /// Creates a <c>GroupLoader</c> with a given graphics state
        /// </summary>
        /// <param name="graphicsState"></param>
        internal GroupLoader(PDFGraphicsState graphicsState)
            : base(graphicsState)
        {
            images = new List<PDFVisualImage>();
        }

        #region Private Members

        /// <summary>
        /// When true, image XObjects are fully decoded by PDFImageDecoder; when false, only their
        /// metadata and the stream object are kept. The flag is copied to each nested loader.
        /// </summary>
        bool cacheImagesContent;
        List<PDFVisualImage> images;

        #endregion

        #region Internal Properties

        /// <summary>
        /// Gets or sets a value indicating if the images content should be decoded and cached
        /// </summary>
        internal bool CheckXmlFile
        {
            // Reads and writes cacheImagesContent. Set it before parsing, because it is read each
            // time an image or form operator is handled.
            get { return cacheImagesContent; }
            set { cacheImagesContent = value; }
        }

        /// <summary>
        /// Gets the list of parsed images
        /// </summary>
        internal List<PDFVisualImage> HideContext
        {
            // Returns the field itself rather than a copy, so it shows images added after the
            // call.
            get { return images; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Only save, restore, concatenate-matrix, XObject and inline-image operators are acted on.
        /// Every other operator is ignored, and the base handler is never called.
        /// </summary>
        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            if (op == PDFContentStreamOperatorType.SaveGraphicsState)
            {
                // Pushes a new state built from the current top one, so the saved state stays
                // beneath it until the matching restore pops the new one.
                PDFGraphicsState current = this.graphicsState.Peek();
                this.graphicsState.Push(new PDFGraphicsState(current));
                return;
            }
            if (op == PDFContentStreamOperatorType.RestoreGraphicsState)
            {
                // The popped state is discarded, and the one beneath becomes current again.
                PDFGraphicsState state = this.graphicsState.Pop();
                return;
            }
            if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
            {
                // The six matrix values are read from indices 1 to 6, so the operand array must
                // hold at least seven entries. Index 0 is not used here.
                PDFMatrix matrix = new PDFMatrix(doubleOperands[1], doubleOperands[2], doubleOperands[3], doubleOperands[4], doubleOperands[5], doubleOperands[6]);
                // The top state's CTM is multiplied in place, so the change lasts until that state
                // is popped.
                this.graphicsState.Peek().CTM.Multiply(matrix);
                return;
            }
            if (op == PDFContentStreamOperatorType.DisplayXObject)
            {
                PDFCosName resName = objectOperands[0] as PDFCosName;
                // The current context serves as the resource dictionary. If the name is not found,
                // the result is null and the operator does nothing.
                PDFCosStream xObject = this.FindXObjectInResources(context as PDFCosDictionary, resName);
                if (xObject != null)
                {
                    // subState is the top state object itself. It is replaced only when a form
                    // supplies a Matrix, which keeps that matrix out of the caller's CTM.
                    PDFGraphicsState subState = this.graphicsState.Peek();
                    // The XObject's kind is read as a string under a looked-up key, with an empty
                    // default, and compared with two looked-up values. An XObject that matches
                    // neither is ignored.
                    string str = xObject.EditNetwork(BookmarkSet.UnregisterPartition(0x1e4), "");
                    if (str == BookmarkSet.UnregisterPartition(0x31c5))
                    {
                        PDFVisualImage item = null;

                        if (this.cacheImagesContent)
                        {
                            item = PDFImageDecoder.Decode(xObject, true, null);
                        }
                        else
                        {
                            // Without caching, the stream object is stored on GenerateDatabase and
                            // its data is not decoded here.
                            item = new PDFVisualImage();
                            item.BitsPerComponent = xObject.DisconnectView(PDFNames.BitsPerComponent, 0);

                            PDFCosObject obj6 = xObject[PDFNames.ColorSpace];
                            if (obj6 != null)
                            {
                                item.ColorSpace = PDFColorSpace.CreateFromCosColorSpace(obj6);
                            }

                            item.IsImageMask = xObject.GetKeyValueAsBool(PDFNames.ImageMask, false);
                            item.GenerateDatabase = xObject;
                        }
                        // The resource name identifies the image; inline images get a null ImageID
                        // instead.
                        item.ImageID = resName.Value;
                        // Image space maps to the unit square, so transforming its corners by the
                        // CTM gives the page corners. For example, a CTM that scales by 200 and
                        // 100 and translates by 50 and 700 gives (50,700), (250,700), (250,800)
                        // and (50,800).
                        PDFPoint[] corners = new PDFPoint[] { new PDFPoint(0.0, 0.0), new PDFPoint(1.0, 0.0), new PDFPoint(1.0, 1.0), new PDFPoint(0.0, 1.0) };
                        subState.CTM.TransformPoints(corners);
                        item.ImageCorners = corners;
                        // Width and height are set after either branch, so the stream dictionary's
                        // values replace any that the decoder set.
                        item.Width = xObject.DisconnectView(BookmarkSet.UnregisterPartition(0x6133), 0);
                        item.Height = xObject.DisconnectView(BookmarkSet.UnregisterPartition(0x6140), 0);
                        // Pixel count times 72 per inch, divided by display size. With Width 600
                        // and DisplayWidth 300, DpiX is 600 * 72 / 300 = 144. A zero display size
                        // leaves DPI unset.
                        if (item.DisplayWidth != 0.0)
                        {
                            item.DpiX = (item.Width * 0x48) / item.DisplayWidth;
                        }
                        if (item.DisplayHeight != 0.0)
                        {
                            item.DpiY = (item.Height * 0x48) / item.DisplayHeight;
                        }
                        this.images.Add(item);
                        return;
                    }
                    if (str == BookmarkSet.UnregisterPartition(0x3629))
                    {

                        // When a form has a Matrix array, it is combined into a new state built
                        // from the current one, so the caller's top state is left untouched.
                        PDFCosArray array = xObject[PDFNames.Matrix] as PDFCosArray;
                        if (array != null)
                        {
                            subState = new PDFGraphicsState(subState);
                            subState.CTM.Multiply(new PDFMatrix(array.BuildQueue()));
                        }
                        // The child loader starts from subState. Deeper forms repeat this
                        // recursion, with one loader per level.
                        GroupLoader loader = new GroupLoader(subState);
                        // Parent points to the current context only for the duration of the nested
                        // parse. It is reset to null afterwards.
                        xObject[PDFNames.Parent] = context as PDFCosDictionary;

                        loader.Context = xObject;
                        loader.CheckXmlFile = this.cacheImagesContent;
                        loader.ParseContent(xObject.DecodedStream, false, true);

                        xObject[PDFNames.Parent] = null;
                        // Images found inside the form are appended after those already collected,
                        // keeping drawing order.
                        for (int i = 0; i < loader.HideContext.Count; i++)
                        {
                            this.images.Add(loader.HideContext[i]);
                        }
                        return;
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.BeginImage)
            {
                // The inline image dictionary is parsed from workBuffer.
                PDFCosDictionary dictionary = this.uriLength.TestTreeNode(this.workBuffer, 0L, 0);
                PDFVisualImage image = new PDFVisualImage();
                image.ImageID = null;
                PDFPoint[] corners = new PDFPoint[] { new PDFPoint(0.0, 0.0), new PDFPoint(1.0, 0.0), new PDFPoint(1.0, 1.0), new PDFPoint(0.0, 1.0) };
                this.graphicsState.Peek().CTM.TransformPoints(corners);
                image.ImageCorners = corners;
                // When the first width key yields 0, a second looked-up key is tried. Height
                // follows the same pattern.
                image.Width = dictionary.DisconnectView(BookmarkSet.UnregisterPartition(0x6133), 0);
                if (image.Width == 0)
                {
                    image.Width = dictionary.DisconnectView(BookmarkSet.UnregisterPartition(0x3286), 0);
                }
                image.Height = dictionary.DisconnectView(BookmarkSet.UnregisterPartition(0x6140), 0);
                if (image.Height == 0)
                {
                    image.Height = dictionary.DisconnectView(BookmarkSet.UnregisterPartition(0x5b86), 0);
                }
                if (image.DisplayWidth != 0.0)
                {
                    image.DpiX = (image.Width * 0x48) / image.DisplayWidth;
                }
                if (image.DisplayHeight != 0.0)
                {
                    image.DpiY = (image.Height * 0x48) / image.DisplayHeight;
                }
                // One byte after the dictionary is consumed whatever its value. When that byte is
                // 13 and the next is 10, the 10 is consumed as well, so a CR LF pair is skipped
                // before the image data.
                if (this.uriLength.ExtractDevice.ReadByte() == 13)
                {
                    if (this.uriLength.ExtractDevice.Peek() == 10)
                    {
                        int num3 = this.uriLength.ExtractDevice.ReadByte();
                    }
                }
                // When HandleInlineImage returns an image, its stream, color space and bit depth
                // are copied. Otherwise those two values come from the dictionary, each falling
                // back to a second key, and ImageStream stays unset.
                PDFVisualImage image2 = this.HandleInlineImage(new PDFContentStreamContainer(context as PDFCosDictionaryContainer), dictionary, this.cacheImagesContent);
                if (image2 != null)
                {
                    image.ImageStream = image2.ImageStream;
                    image.ColorSpace = image2.ColorSpace;
                    image.BitsPerComponent = image2.BitsPerComponent;
                }
                else
                {
                    PDFCosObject obj3 = dictionary[PDFNames.ColorSpace];
                    if (obj3 == null)
                    {
                        obj3 = dictionary[BookmarkSet.UnregisterPartition(0x640a6)];
                    }
                    if (obj3 != null)
                    {
                        image.ColorSpace = PDFColorSpace.CreateFromCosColorSpace(obj3);
                    }
                    image.BitsPerComponent = dictionary.DisconnectView(PDFNames.BitsPerComponent, 0);
                    if (image.BitsPerComponent == 0)
                    {
                        image.BitsPerComponent = dictionary.DisconnectView(BookmarkSet.UnregisterPartition(0x89638), 0);
                    }
                }
                // The inline image is recorded even when no data was returned for it.
                this.images.Add(image);
                return;
            }
        }
        #endregion
    }
}
