/*
 * Collects every image that a content stream draws, together with where it lands on the page. The
 * base PDFContentParser reports each operator through the HandleOperator override. That override
 * keeps the graphics state stack in step with save, restore and matrix operators, so each image's
 * corners can be mapped through the current transformation matrix. Image XObjects and inline
 * images become PDFVisualImage entries with pixel size and DPI. XObjects of the other handled
 * subtype are parsed by a child FunctionHelper that shares the activeForms list, and its images
 * are appended here. Callers set DecodeImages before parsing and read Images afterwards.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Imaging;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics.Text;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class FunctionHelper : PDFContentParser
    {
        #region Private Fields

        /// <summary>
        /// Images in drawing order; nested parsers' results are appended at the point where their
        /// XObject was drawn.
        /// </summary>
        private List<PDFVisualImage> images;
        /// <summary>
        /// When true, image XObjects go through PDFImageDecoder.Decode; otherwise only their
        /// dictionary entries are read.
        /// </summary>
        private bool decodeImages;
        /// <summary>
        /// XObject streams whose content is being parsed right now, outermost first. One list
        /// object is shared by a parser and all its nested parsers, so a stream that draws itself,
        /// directly or through others, is detected.
        /// </summary>
        private List<PDFCosStream> activeForms;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a parser that collects the images drawn by a content stream.
        /// </summary>
        /// <param name="container">The content stream container.</param>
        /// <param name="content">The byte array to parse.</param>
        internal FunctionHelper(PDFContentStreamContainer container, byte[] content)
            : base(container, content)
        {
            this.images = new List<PDFVisualImage>();
            this.activeForms = new List<PDFCosStream>();
        }

        internal FunctionHelper(PDFContentStreamContainer container, PDFGraphicsState state, byte[] content)
            : base(container, state, content)
        {
            this.images = new List<PDFVisualImage>();
            this.activeForms = new List<PDFCosStream>();
        }

        #endregion

        #region Properties

        internal bool DecodeImages
        {
            get { return this.decodeImages; }
            set { this.decodeImages = value; }
        }

        /// <summary>
        /// Gets the images found in the content stream.
        /// </summary>
        internal List<PDFVisualImage> Images
        {
            get { return this.images; }
        }

        #endregion 
        #region Internal Methods

        /// <summary>
        /// Only save, restore, concatenate-matrix, display-XObject and begin-image operators are
        /// acted on; every other operator returns without effect.
        /// </summary>
        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands,
                                            List<PDFCosObject> objectOperands)
        {
            if (op == PDFContentStreamOperatorType.SaveGraphicsState)
            {
                // The new top is a copy of the current state, so later changes to it are dropped
                // again by the matching restore.
                PDFGraphicsState last = this.graphicsState.Peek();
                this.graphicsState.Push(new PDFGraphicsState(last));

                return;
            }

            if (op == PDFContentStreamOperatorType.RestoreGraphicsState)
            {
                // Discarding the top makes the state saved before it current again for the
                // operators that follow.
                PDFGraphicsState last = this.graphicsState.Pop();

                return;
            }

            if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
            {
                PDFMatrix matrix = new PDFMatrix(doubleOperands[1], doubleOperands[2], doubleOperands[3], doubleOperands[4], doubleOperands[5], doubleOperands[6]);
                // The product is not assigned anywhere, so Multiply must change the top state's
                // CTM object itself for later images to see it.
                this.graphicsState.Peek().CTM.Multiply(matrix);

                return;
            }


            if (op == PDFContentStreamOperatorType.DisplayXObject)
            {
                PDFCosName name = objectOperands[0] as PDFCosName;
                // The name is looked up under XObject in the current context dictionary; anything
                // that is not a stream casts to null and the operator is ignored.
                PDFCosStream xObject = PDFContentStreamContainer.SelectMenuItem(this.context as PDFCosDictionary, 
                    PDFNames.XObject, name) as PDFCosStream;
                if (xObject != null)
                {
                    PDFGraphicsState gsObj = this.graphicsState.Peek();

                    string subtype = xObject.UpdateDevice(TreeNodeStack.SortEmulator(484), "");
                    if (subtype == TreeNodeStack.SortEmulator(12906))
                    {
                        PDFVisualImage image = null;
                        if (this.DecodeImages)
                        {
                            image = PDFImageDecoder.Decode(xObject, false, true, false, null);
                        }
                        else
                        {
                            image = new PDFVisualImage();
                            image.BitsPerComponent = xObject.PrintSolution(PDFNames.BitsPerComponent, 0);
                            
                            PDFCosObject cosColorSpace = xObject[PDFNames.ColorSpace];
                            if (cosColorSpace != null) 
                            {
                                image.ColorSpace = PDFColorSpace.CreateFromCosColorSpace(cosColorSpace);
                            }
                            image.IsImageMask = xObject.GetKeyValueAsBool(PDFNames.ImageMask, false);
                            image.CosStream = xObject;
                        }

                        image.ImageID = name.Value;

                        // The unit square is where the PDF image model places an image before the
                        // CTM. For example, a CTM scaling by 200 and 100 and translating by 50,60
                        // maps the corners to (50,60), (250,60), (250,160) and (50,160).
                        PDFPoint[] imgCorners = new PDFPoint[4];
                        imgCorners[0] = new PDFPoint(0.0, 0.0);
                        imgCorners[1] = new PDFPoint(1.0, 0.0);
                        imgCorners[2] = new PDFPoint(1.0, 1.0);
                        imgCorners[3] = new PDFPoint(0.0, 1.0);
                        gsObj.CTM.TransformPoints(imgCorners);
                        image.ImageCorners = imgCorners;

                        image.Width = xObject.PrintSolution(TreeNodeStack.SortEmulator(25149), 0);
                        image.Height = xObject.PrintSolution(TreeNodeStack.SortEmulator(25162), 0);

                        // DPI is pixels per inch at 72 points per inch; for example, Width 300
                        // over DisplayWidth 150 gives DpiX 144. The zero check avoids dividing by
                        // zero for degenerate placements.
                        if (image.DisplayWidth != 0)
                        {
                            image.DpiX = (image.Width * 72) / image.DisplayWidth;
                        }
                        if (image.DisplayHeight != 0)
                        {
                            image.DpiY = (image.Height * 72) / image.DisplayHeight;
                        }

                        // The mask is not built here, but when one is present it takes the image's
                        // placement and gets its own DPI from its own pixel size.
                        if (image.Mask != null)
                        {
                            image.Mask.DisplayWidth = image.DisplayWidth;
                            image.Mask.DisplayHeight = image.DisplayHeight;
                            image.Mask.ImageCorners = imgCorners;

                            if (image.Mask.DisplayWidth != 0)
                            {
                                image.Mask.DpiX = (image.Mask.Width * 72) / image.Mask.DisplayWidth;
                            }
                            if (image.Mask.DisplayHeight != 0)
                            {
                                image.Mask.DpiY = (image.Mask.Height * 72) / image.Mask.DisplayHeight;
                            }
                        }

                        this.images.Add(image);

                        return;
                    }
                    else if (subtype == TreeNodeStack.SortEmulator(13969))
                    {
                        // Reference equality is used, so only the very same stream object counts
                        // as already active; returning here ends recursion that would otherwise
                        // never stop.
                        if (this.activeForms.Exists(f => object.ReferenceEquals(f, xObject)))
                        {
                            return;
                        }

                        PDFCosArray matrixArray = xObject[PDFNames.Matrix] as PDFCosArray;
                        if (matrixArray != null) 
                        {
                            PDFMatrix matrix = new PDFMatrix(matrixArray.Search());
                            // The state is copied before the stream's matrix is applied, so the
                            // caller's top state is left unchanged.
                            gsObj = new PDFGraphicsState(gsObj);
                            gsObj.CTM.Multiply(matrix); 
                        }

                        FunctionHelper formParser = new FunctionHelper(this.contentStreamContainer, gsObj, this.workBuffer);
                        // The XObject's Parent entry points at the current context only while it
                        // is parsed and is set back to null afterwards.
                        xObject[PDFNames.Parent] = this.context as PDFCosDictionary;
                        formParser.Context = xObject;
                        formParser.DecodeImages = this.decodeImages;
                        // Sharing the list, rather than copying it, lets deeper levels see every
                        // stream that is active above them.
                        formParser.activeForms = this.activeForms;
                        this.activeForms.Add(xObject);
                        try
                        {
                            formParser.ParseContent(xObject.DecodedStream, false, true);
                        }
                        finally
                        {
                            // Nested parses add and remove in last-in, first-out order, so the
                            // last entry is the one added above. Running this in finally keeps the
                            // list balanced even if parsing throws.
                            this.activeForms.RemoveAt(this.activeForms.Count - 1);
                        }
                        xObject[PDFNames.Parent] = null;

                        for(int i = 0 ; i < formParser.Images.Count ; i ++) 
                        {
                            this.images.Add(formParser.Images[i]);
                        }

                        return;
                    }

                }
            }
            else if (op == PDFContentStreamOperatorType.BeginImage)
            {
                // The inline image dictionary is read from lastUrl; inline images have no resource
                // name, so ImageID stays null.
                PDFCosDictionary dict = this.lastUrl.ReduceFunction(this.workBuffer, 0L, 0);
                PDFVisualImage image = new PDFVisualImage();
                image.ImageID = null;
                PDFPoint[] corners = new PDFPoint[4];
                corners[0] = new PDFPoint(0.0, 0.0);
                corners[1] = new PDFPoint(1.0, 0.0);
                corners[2] = new PDFPoint(1.0, 1.0);
                corners[3] = new PDFPoint(0.0, 1.0);
                this.graphicsState.Peek().CTM.TransformPoints(corners);
                image.ImageCorners = corners;

                // When the first key gives 0, the second key is tried, and the same is done for
                // Height below.
                image.Width = dict.PrintSolution(TreeNodeStack.SortEmulator(25149), 0);
                if (image.Width == 0)
                {
                    image.Width = dict.PrintSolution(TreeNodeStack.SortEmulator(13111), 0);
                }

                image.Height = dict.PrintSolution(TreeNodeStack.SortEmulator(25162), 0);
                if (image.Height == 0)
                {
                    image.Height = dict.PrintSolution(TreeNodeStack.SortEmulator(23688), 0);
                }

                if (image.DisplayWidth != 0)
                {
                    image.DpiX = (image.Width * 72) / image.DisplayWidth;
                }
                if (image.DisplayHeight != 0)
                {
                    image.DpiY = (image.Height * 72) / image.DisplayHeight;
                }


                // One byte after the dictionary is always consumed. When it is 13 and the next
                // byte is 10, that byte is consumed too, so a CR LF pair counts as one separator
                // before the image data.
                if (this.lastUrl.ToggleFunction.ReadByte() == 13)
                {
                    if (this.lastUrl.ToggleFunction.Peek() == 10)
                    {
                        int lineFeed = this.lastUrl.ToggleFunction.ReadByte();
                    }
                }
                // When this returns an image, its stream, color space and bit depth are used.
                // Otherwise the same fields are read from the dictionary, each trying a second key
                // when the first is missing or 0.
                PDFVisualImage img = HandleInlineImage(new PDFContentStreamContainer(this.context as PDFCosDictionaryContainer), 
                    dict, this.decodeImages, null);

                if (img != null)
                {
                    image.ImageStream = img.ImageStream;
                    image.ColorSpace = img.ColorSpace;
                    image.BitsPerComponent = img.BitsPerComponent;
                }
                else
                {
                    PDFCosObject cosColorSpace = dict[PDFNames.ColorSpace];
                    if (cosColorSpace == null)
                    {
                        cosColorSpace = dict[TreeNodeStack.SortEmulator(412212)];
                    }

                    if (cosColorSpace != null)
                    {

                        image.ColorSpace = PDFColorSpace.CreateFromCosColorSpace(cosColorSpace);
                    }
                    image.BitsPerComponent = dict.PrintSolution(PDFNames.BitsPerComponent, 0);
                    if (image.BitsPerComponent == 0)
                    {
                        image.BitsPerComponent = dict.PrintSolution(TreeNodeStack.SortEmulator(566636), 0);
                    }
                }
                // The image is added whether or not HandleInlineImage returned a result, so an
                // inline image is still listed with its corners and size.
                this.images.Add(image);
                
            }
            
        }

        #endregion
    }
}
