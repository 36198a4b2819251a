/*
 * Collects every image a content stream draws while the parser steps through its operators,
 * recording each image's page-space corners, pixel size and resolution. HandleOperator keeps a
 * stack of graphics states current through save, restore and matrix operators, and records images
 * for named image XObjects and for inline images. A form XObject is parsed by a child NodeStream
 * that starts from the current state, shares the list of forms being parsed, and hands its images
 * back when done. OrderQueue chooses between decoding image data and reading only image
 * properties.
 */
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Imaging;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class NodeStream : PDFContentParser
    {
        /// <summary>
        /// When true, XObject images are fully decoded; when false, only their dictionary entries
        /// are read. The flag also goes to HandleInlineImage and to every child form parser.
        /// </summary>
        private bool extractImageData;
        /// <summary>
        /// Images in the order their drawing operators are met; a form's images are appended when
        /// its Do finishes, so nesting keeps that order.
        /// </summary>
        private List<PDFVisualImage> images;
        /// <summary>
        /// Forms currently being parsed, outermost first. It stays null until the first form is
        /// met, and one list is shared by reference with every child parser so any form up the
        /// chain can be detected.
        /// </summary>
        private List<PDFCosStream> activeForms;

        internal NodeStream()
        {
            this.images = new List<PDFVisualImage>();
        }

        /// <summary>
        /// Used for form parsing, so the child starts from the parent's state, already multiplied
        /// by the form Matrix when one is present.
        /// </summary>
        internal NodeStream(PDFGraphicsState userDataAvailable)
            : base(userDataAvailable)
        {
            this.images = new List<PDFVisualImage>();
        }

        /// <summary>
        /// Whether image data is decoded or only the image properties are read.
        /// </summary>
        internal bool OrderQueue
        {
            get
            {
                return this.extractImageData;
            }
            set
            {
                this.extractImageData = value;
            }
        }

        /// <summary>
        /// The images found in the parsed content.
        /// </summary>
        internal List<PDFVisualImage> ExtractTreeNode
        {
            get
            {
                return this.images;
            }
        }

        /// <summary>
        /// Only five operators are acted on; a concatenate with fewer than seven numeric operands,
        /// or a Do with no object operand, is ignored.
        /// </summary>
        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            if (op == PDFContentStreamOperatorType.SaveGraphicsState)
            {
                PDFGraphicsState currentState = this.graphicsState.Peek();
                // The new top is a copy of the current state, so matrix changes after a save
                // modify the copy and the matching restore discards them.
                this.graphicsState.Push(new PDFGraphicsState(currentState));
            }
            else if (op == PDFContentStreamOperatorType.RestoreGraphicsState)
            {
                this.graphicsState.Pop();
            }
            else if (op == PDFContentStreamOperatorType.ConcatenateMatrix && doubleOperands != null && doubleOperands.Length >= 7)
            {
                // Matrix values come from operand positions 1 through 6; position 0 is not used.
                PDFMatrix matrix = new PDFMatrix(doubleOperands[1], doubleOperands[2], doubleOperands[3],
                    doubleOperands[4], doubleOperands[5], doubleOperands[6]);
                this.graphicsState.Peek().CTM.Multiply(matrix);
            }
            else if (op == PDFContentStreamOperatorType.DisplayXObject && objectOperands != null && objectOperands.Count > 0)
            {
                PDFCosName xObjectName = objectOperands[0] as PDFCosName;
                // An operand that is not a name, or a name absent from the current context's
                // resources, leaves nothing recorded.
                PDFCosStream xObject = xObjectName != null ? this.FindXObjectInResources(this.context as PDFCosDictionary, xObjectName) : null;
                if (xObject != null)
                {
                    PDFGraphicsState state = this.graphicsState.Peek();
                    string subtype = xObject.AttachAspect(ConditionType.CloneToolbox(494), "");
                    // This branch treats the XObject as an image; the second comparison below
                    // routes it to form parsing.
                    if (subtype == ConditionType.CloneToolbox(12758))
                    {
                        PDFVisualImage image = null;
                        if (this.extractImageData)
                        {
                            image = PDFImageDecoder.Decode(xObject, false, true, null);
                        }
                        else
                        {
                            // Without decoding, the image is built from dictionary entries: bit
                            // depth defaults to 0, color space is set only when present, ImageMask
                            // defaults to false, and the stream is kept in InsertVector.
                            image = new PDFVisualImage();
                            image.BitsPerComponent = xObject.UpdateTemplate(PDFNames.BitsPerComponent, 0);
                            PDFCosObject colorSpace = xObject[PDFNames.ColorSpace];
                            if (colorSpace != null)
                            {
                                image.ColorSpace = PDFColorSpace.CreateFromCosColorSpace(colorSpace);
                            }
                            image.IsImageMask = xObject.GetKeyValueAsBool(PDFNames.ImageMask, false);
                            image.InsertVector = xObject;
                        }
                        image.ImageID = xObjectName.Value;

                        // An image fills the unit square of user space, so transforming its four
                        // corners by the CTM gives its placement; under the PDF convention a CTM
                        // of 200 0 0 100 50 50 yields (50,50), (250,50), (250,150), (50,150).
                        PDFPoint[] corners = new PDFPoint[] 
                        {
                            new PDFPoint(0, 0), new PDFPoint(1, 0), new PDFPoint(1, 1), new PDFPoint(0, 1)
                        };
                        state.CTM.TransformPoints(corners);
                        image.ImageCorners = corners;

                        image.Width = xObject.UpdateTemplate(ConditionType.CloneToolbox(24786), 0);
                        image.Height = xObject.UpdateTemplate(ConditionType.CloneToolbox(24799), 0);
                        // The zero checks skip DPI when the displayed size is zero. For 600 pixels
                        // shown across 144 points, DpiX is 600 * 72 / 144 = 300.
                        if (image.DisplayWidth != 0)
                        {
                            image.DpiX = image.Width * 72 / image.DisplayWidth;
                        }
                        if (image.DisplayHeight != 0)
                        {
                            image.DpiY = image.Height * 72 / image.DisplayHeight;
                        }
                        this.images.Add(image);
                    }
                    else if (subtype == ConditionType.CloneToolbox(13794) && !this.IsActiveForm(xObject))
                    {
                        if (this.activeForms == null)
                        {
                            this.activeForms = new List<PDFCosStream>();
                        }
                        // With a Matrix, the state is copied before multiplying so the parent's
                        // stack is unchanged; without one, the parent's top state object itself is
                        // passed to the child.
                        PDFCosArray matrixArray = xObject[PDFNames.Matrix] as PDFCosArray;
                        if (matrixArray != null)
                        {
                            PDFMatrix formMatrix = new PDFMatrix(matrixArray.AttachPartition());
                            state = new PDFGraphicsState(state);
                            state.CTM.Multiply(formMatrix);
                        }

                        NodeStream formParser = new NodeStream(state);
                        // Sharing the list lets nested children see every ancestor form. The form
                        // becomes the child's context, so its Do names are looked up in the form's
                        // resources, and Parent is set only while the child parses.
                        formParser.activeForms = this.activeForms;
                        xObject[PDFNames.Parent] = this.context as PDFCosDictionary;
                        formParser.Context = xObject;
                        formParser.OrderQueue = this.extractImageData;
                        // Pushed before parsing and removed in finally, even when ParseContent
                        // throws; removing the last entry relies on nested parses pushing and
                        // popping in matching order.
                        this.activeForms.Add(xObject);
                        try
                        {
                            formParser.ParseContent(xObject.DecodedStream, false, true);
                        }
                        finally
                        {
                            this.activeForms.RemoveAt(this.activeForms.Count - 1);
                        }
                        xObject[PDFNames.Parent] = null;

                        for (int i = 0; i < formParser.ExtractTreeNode.Count; i++)
                        {
                            this.images.Add(formParser.ExtractTreeNode[i]);
                        }
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.BeginImage)
            {
                PDFCosDictionary imageDictionary = this.queryInitialized.DisposeRegistry(this.workBuffer, 0L, 0);
                PDFVisualImage inlineImage = new PDFVisualImage();
                inlineImage.ImageID = null;

                PDFPoint[] corners = new PDFPoint[] 
                {
                    new PDFPoint(0, 0), new PDFPoint(1, 0), new PDFPoint(1, 1), new PDFPoint(0, 1)
                };
                this.graphicsState.Peek().CTM.TransformPoints(corners);
                inlineImage.ImageCorners = corners;

                // If the first key yields 0, a second key is tried, so width and height are each
                // read under either of two key spellings.
                inlineImage.Width = imageDictionary.UpdateTemplate(ConditionType.CloneToolbox(24786), 0);
                if (inlineImage.Width == 0)
                {
                    inlineImage.Width = imageDictionary.UpdateTemplate(ConditionType.CloneToolbox(12951), 0);
                }
                inlineImage.Height = imageDictionary.UpdateTemplate(ConditionType.CloneToolbox(24799), 0);
                if (inlineImage.Height == 0)
                {
                    inlineImage.Height = imageDictionary.UpdateTemplate(ConditionType.CloneToolbox(23359), 0);
                }
                if (inlineImage.DisplayWidth != 0)
                {
                    inlineImage.DpiX = inlineImage.Width * 72 / inlineImage.DisplayWidth;
                }
                if (inlineImage.DisplayHeight != 0)
                {
                    inlineImage.DpiY = inlineImage.Height * 72 / inlineImage.DisplayHeight;
                }

                // Skip the end of line that follows the inline image dictionary.
                if (this.queryInitialized.DeployMenu.ReadByte() == 13 && this.queryInitialized.DeployMenu.Peek() == 10)
                {
                    // The first byte is always consumed; this second read happens only for a 13
                    // followed by 10, so a CR LF pair is skipped whole and any other byte alone.
                    this.queryInitialized.DeployMenu.ReadByte();
                }

                // When the helper returns an image, its stream, color space and bit depth are
                // copied; otherwise these come from the dictionary, each trying a second key when
                // the first is absent or 0.
                PDFVisualImage decodedImage = this.HandleInlineImage(
                    new PDFContentStreamContainer(this.context as PDFCosDictionaryContainer), imageDictionary, this.extractImageData);
                if (decodedImage != null)
                {
                    inlineImage.ImageStream = decodedImage.ImageStream;
                    inlineImage.ColorSpace = decodedImage.ColorSpace;
                    inlineImage.BitsPerComponent = decodedImage.BitsPerComponent;
                }
                else
                {
                    PDFCosObject colorSpace = imageDictionary[PDFNames.ColorSpace];
                    if (colorSpace == null)
                    {
                        colorSpace = imageDictionary[ConditionType.CloneToolbox(102135)];
                    }
                    if (colorSpace != null)
                    {
                        inlineImage.ColorSpace = PDFColorSpace.CreateFromCosColorSpace(colorSpace);
                    }
                    inlineImage.BitsPerComponent = imageDictionary.UpdateTemplate(PDFNames.BitsPerComponent, 0);
                    if (inlineImage.BitsPerComponent == 0)
                    {
                        inlineImage.BitsPerComponent = imageDictionary.UpdateTemplate(ConditionType.CloneToolbox(267208), 0);
                    }
                }
                this.images.Add(inlineImage);
            }
        }

        /// <summary>
        /// Compares by reference, so a separate object with equal content counts as a different
        /// form; a null list means no form is open.
        /// </summary>
        private bool IsActiveForm(PDFCosStream form)
        {
            if (this.activeForms != null)
            {
                for (int i = 0; i < this.activeForms.Count; i++)
                {
                    if (object.ReferenceEquals(this.activeForms[i], form))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
