/*
 * Collects every image that a page or form content stream draws, with each image's position on the
 * page. The parser base class feeds operators to HandleOperator. The q, Q and cm operators keep a
 * stack of graphics states. Do resolves a named XObject. Images become PDFVisualImage entries, and
 * forms are parsed by a child instance that shares formStack, so a form already being parsed is
 * not entered again. Results build up in OrderMenu in drawing order. SaveConfig is read while
 * parsing and chooses full image decoding (true) or header fields only.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Imaging;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    class MemoryInvoker : PDFContentParser
    {
        /// <summary>
        /// Backing field for SaveConfig; the form branch copies it to each child parser.
        /// </summary>
        private bool firstColor;
        /// <summary>
        /// Images in the order they are drawn; images found inside forms are appended when their
        /// child parser finishes.
        /// </summary>
        List<PDFVisualImage> wrapperHeader;
        /// <summary>
        /// Forms on the current nesting chain. It is shared by reference with child parsers, so a
        /// push at any depth is visible to every level.
        /// </summary>
        private List<PDFCosStream> formStack;
        internal MemoryInvoker()
        {
            wrapperHeader = new List<PDFVisualImage>();
            formStack = new List<PDFCosStream>();
        }

        /// <summary>
        /// The form branch uses this constructor to give the child parser the caller's current
        /// state, with the form Matrix applied if the form has one.
        /// </summary>
        internal MemoryInvoker(PDFGraphicsState activeManager)
         :base(activeManager)
        {
            wrapperHeader = new List<PDFVisualImage>();
            formStack = new List<PDFCosStream>();
        }

        /// <summary>
        /// Compares by reference, so only the very same stream object counts as active.
        /// </summary>
        private bool IsFormActive(PDFCosStream stream)
        {
            foreach (PDFCosStream s in formStack)
            {
                if (ReferenceEquals(s, stream))
                {
                    return true;
                }
            }
            return false;
        }

        internal bool SaveConfig
        {
            get
            {
                return firstColor;
            }
            set
            {
                firstColor = value;
            }
        }

        internal List<PDFVisualImage> OrderMenu
        {
            get
            {
                return wrapperHeader;
            }
        }

        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            if (op == PDFContentStreamOperatorType.SaveGraphicsState)
            {
                // q pushes a copy of the top state, so later cm changes touch only the copy, and Q
                // drops them.
                PDFGraphicsState top = graphicsState.Peek();
                graphicsState.Push(new PDFGraphicsState(top));
            }
            else if (op == PDFContentStreamOperatorType.RestoreGraphicsState)
            {
                // Q with no matching q leaves the bottom state in force.
                if (graphicsState.Count > 1)
                {
                    graphicsState.Pop();
                }
            }
            else if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
            {
                // The six cm operands are read from positions 1 through 6 and multiplied into the
                // current CTM in place.
                PDFMatrix cm = new PDFMatrix(doubleOperands[1], doubleOperands[2], doubleOperands[3], doubleOperands[4], doubleOperands[5], doubleOperands[6]);
                graphicsState.Peek().CTM.Multiply(cm);
            }
            else if (op == PDFContentStreamOperatorType.DisplayXObject)
            {
                PDFCosName e = objectOperands[0] as PDFCosName;
                // Resolves the name in the XObject resources of the current context; a result that
                // is not a stream is ignored.
                PDFCosStream subStream = PDFContentStreamContainer.UpdateTemplate(context as PDFCosDictionary, PDFNames.XObject, e) as PDFCosStream;
                if (subStream != null)
                {
                    PDFGraphicsState top = graphicsState.Peek();
                    // Subtype is compared as a name string that includes its leading slash.
                    string subType = subStream.QuoteContext("/Subtype", "");
                    if (subType == "/Image")
                    {
                        PDFVisualImage is1 = null;
                        // SaveConfig true decodes the image fully; false reads only bits per
                        // component, colour space and the mask flag from the dictionary.
                        if (firstColor)
                        {
                            is1 = PDFImageDecoder.Decode(subStream, false, true, false,null);
                        }
                        else
                        {
                            is1 = new PDFVisualImage();
                            is1.BitsPerComponent = subStream.RegisterWindow(PDFNames.BitsPerComponent, 0);
                            PDFCosObject subTypeObject = subStream[PDFNames.ColorSpace];
                            if (subTypeObject != null)
                            {
                                is1.ColorSpace = PDFColorSpace.CreateFromCosColorSpace(subTypeObject);
                            }
                            is1.IsImageMask = subStream.GetKeyValueAsBool(PDFNames.ImageMask, false);
                            is1.IncreaseDirectory = subStream;
                        }
                        is1.ImageID = e.Value;
                        // Maps the unit square through the CTM to get the image's corners in user
                        // space. For example, CTM [200 0 0 100 50 50] sends (1,1) to (250,150).
                        PDFPoint[] corners = new PDFPoint[] { new PDFPoint(0, 0), new PDFPoint(1, 0), new PDFPoint(1, 1), new PDFPoint(0, 1) };
                        top.CTM.TransformPoints(corners);
                        is1.ImageCorners = corners;
                        is1.Width = subStream.RegisterWindow("/Width", 0);
                        is1.Height = subStream.RegisterWindow("/Height", 0);
                        // Pixels per inch, at 72 points per inch. A 600-pixel width shown at 200
                        // points gives 216 DPI. A zero display size skips this step, which avoids
                        // division by zero.
                        if (is1.DisplayWidth != 0)
                        {
                            is1.DpiX = (is1.Width * 72.0) / is1.DisplayWidth;
                        }                        
                        if (is1.DisplayHeight != 0)
                        {
                            is1.DpiY = (is1.Height * 72.0) / is1.DisplayHeight;
                        }
                        // The mask takes the image's placement and display size, but its DPI comes
                        // from its own pixel size.
                        if (is1.Mask != null)
                        {
                            is1.Mask.DisplayWidth = is1.DisplayWidth;
                            is1.Mask.DisplayHeight = is1.DisplayHeight;
                            is1.Mask.ImageCorners = corners;
                            if (is1.Mask.DisplayWidth != 0)
                            {
                                is1.Mask.DpiX = (is1.Mask.Width * 72.0) / is1.Mask.DisplayWidth;
                            }
                            if (is1.Mask.DisplayHeight != 0)
                            {
                                is1.Mask.DpiY = (is1.Mask.Height * 72.0) / is1.Mask.DisplayHeight;
                            }
                        }
                        wrapperHeader.Add(is1);
                    }
                    else if (subType == "/Form" && !IsFormActive(subStream))
                    {
                        // The form Matrix is applied to a copy of the state, so the caller's top
                        // state keeps its CTM.
                        PDFCosArray xObjMat = subStream[PDFNames.Matrix] as PDFCosArray;
                        if (xObjMat != null)
                        {
                            PDFMatrix matrix = new PDFMatrix(xObjMat.AllocateBuilder());
                            top = new PDFGraphicsState(top);
                            top.CTM.Multiply(matrix);
                        }
                        MemoryInvoker cr = new MemoryInvoker(top);
                        // Sharing the caller's list lets every nested level see all forms above
                        // it.
                        cr.formStack = formStack;
                        // Links the form to the calling context while it is parsed; the link is
                        // cleared after parsing.
                        subStream[PDFNames.Parent] = context as PDFCosDictionary;
                        cr.Context = subStream;
                        cr.SaveConfig = firstColor;
                        // Pushed before parsing and popped in finally, so an exception still
                        // removes this form from the chain.
                        formStack.Add(subStream);
                        try
                        {
                            cr.ParseContent(subStream.DecodedStream, false,true);
                        }
                        finally
                        {
                            formStack.RemoveAt(formStack.Count - 1);
                        }
                        subStream[PDFNames.Parent] = null;
                        // The child's images go after any images this stream drew before the Do,
                        // which keeps drawing order.
                        for (int i = 0; i < cr.OrderMenu.Count; i++)
                        {
                            wrapperHeader.Add(cr.OrderMenu[i]);
                        }
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.BeginImage)
            {
                // Reads the inline image dictionary that follows BI from the parser's buffer.
                PDFCosDictionary info = messageHandle.UncheckForm(workBuffer, 0L, 0);
                PDFVisualImage image = new PDFVisualImage();
                // A null ImageID marks an inline image; XObject images carry their resource name
                // instead.
                image.ImageID = null;
                PDFPoint[] corners = new PDFPoint[] { new PDFPoint(0, 0), new PDFPoint(1, 0), new PDFPoint(1, 1), new PDFPoint(0, 1) };
                graphicsState.Peek().CTM.TransformPoints(corners);
                image.ImageCorners = corners;

                // Inline images may use abbreviated keys. A zero from the full key falls back to
                // /W, and the same applies to /H, /CS and /BPC below.
                image.Width = info.RegisterWindow("/Width", 0);
                if (image.Width == 0)
                {
                    image.Width = info.RegisterWindow("/W", 0);
                }
                image.Height = info.RegisterWindow("/Height", 0);
                if (image.Height == 0)
                {
                    image.Height = info.RegisterWindow("/H", 0);
                }
                if (image.DisplayWidth != 0)
                {
                    image.DpiX = (image.Width * 72.0) / image.DisplayWidth;
                }
                if (image.DisplayHeight != 0)
                {
                    image.DpiY = (image.Height * 72.0) / image.DisplayHeight;
                }
                // When the helper returns an image, its stream, colour space and bit depth are
                // used; otherwise those fields come straight from the dictionary.
                PDFVisualImage image2 = HandleInlineImage(new PDFContentStreamContainer(context as PDFCosDictionaryContainer), info, firstColor, null);
                if (image2 != null)
                {
                    image.ImageStream = image2.ImageStream;
                    image.ColorSpace = image2.ColorSpace;
                    image.BitsPerComponent = image2.BitsPerComponent;

                }
                else
                {
                    PDFCosObject colorSpaceObj = info[PDFNames.ColorSpace];
                    if (colorSpaceObj == null)
                    {
                        colorSpaceObj = info["/CS"];
                    }
                    if (colorSpaceObj != null)
                    {
                        image.ColorSpace = PDFColorSpace.CreateFromCosColorSpace(colorSpaceObj);
                    }
                    image.BitsPerComponent = info.RegisterWindow(PDFNames.BitsPerComponent, 0);
                    if (image.BitsPerComponent == 0)
                    {
                        image.BitsPerComponent = info.RegisterWindow("/BPC", 0);
                    }
                }
                // Inline images are recorded even when no colour space or bit depth was found;
                // those fields then keep their defaults or zero.
                wrapperHeader.Add(image);
            }
        }
    }
}
