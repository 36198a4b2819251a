/*
 * Holds the state used while walking PDF content streams: shared resource data, an image collector
 * and a text-extraction handler. MemoryToken keeps the resource dictionary, per-font caches,
 * encodings and text options, and ActivityManager adds two flags to it. BookmarkSite keeps a stack
 * of graphics states, applies cm and q/Q to it, and records one PDFVisualImage for each image
 * XObject or inline image. It also parses form XObjects with a nested handler and adds their
 * images to its own list. ActivatorQueue applies color, matrix and line-style operators to the top
 * graphics state and passes the remaining operators to its base class.
 */
#region Using Directives

using System.IO;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Imaging;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Text;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Core.Encodings;

#endregion

namespace GARSALIX.Components.PDF4NET.Win
{
    #region FileInfo
    /// <summary>
    /// Resource context with two extra boolean flags; both start false and are only stored and
    /// returned here.
    /// </summary>
    internal class ActivityManager : MemoryToken
    {
        #region Fields

        private bool firstFlag;
        private bool secondFlag;

        #endregion

        #region Properties

        internal bool LoadBookmark
        {
            get { return firstFlag; }
            set { firstFlag = value; }
        }

        internal bool CleanDrive
        {
            get { return secondFlag; }
            set { secondFlag = value; }
        }

        #endregion

        #region Ctor

        /// <summary>
        /// Passes the resources to MemoryToken, which creates the empty font and metrics caches.
        /// </summary>
        internal ActivityManager(PDFCosDictionary resources)
            :
            base(resources)
        {
        }

        #endregion
    }
    #endregion

    #region FileInfo
    /// <summary>
    /// Content stream handler that collects the images of a content stream:
    /// - Images drawn through XObjects, also inside form XObjects.
    /// - Inline images.
    /// </summary>
    internal class BookmarkSite : PDFContentParser
    {
        #region Fields

        /// <summary>
        /// When true, image XObjects are fully decoded through PDFImageDecoder; when false, only
        /// dictionary properties are copied. Nested form handlers get the same value.
        /// </summary>
        private bool decodeImages;
        /// <summary>
        /// Images in the order their drawing operators are handled; images from a form are appended
        /// when that form's Do operator is handled.
        /// </summary>
        private List<PDFVisualImage> images;
        /// <summary>
        /// Form XObjects on the current nesting path, from the outermost to the innermost. A form
        /// already in this list is not parsed again, so a form that draws itself cannot recurse
        /// forever.
        /// </summary>
        private List<PDFCosStream> openForms;

        #endregion

        #region Ctor

        /// <summary>
        /// Starts with empty lists and with decoding turned off.
        /// </summary>
        internal BookmarkSite()
        {

            images = new List<PDFVisualImage>();
            openForms = new List<PDFCosStream>();
        }

        /// <summary>
        /// Starts parsing from the given graphics state, so a nested form's content inherits the
        /// caller's CTM.
        /// </summary>
        internal BookmarkSite(PDFGraphicsState state)
            :
            base(state)
        {

            images = new List<PDFVisualImage>();
            openForms = new List<PDFCosStream>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Must be set before parsing starts, because each Do operator reads it at that moment.
        /// </summary>
        internal bool BuildPlugin
        {
            get { return decodeImages; }
            set { decodeImages = value; }
        }

        /// <summary>
        /// Returns the live internal list, not a copy.
        /// </summary>
        internal List<PDFVisualImage> SplitLine
        {
            get { return images; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Compares by object identity, so two distinct stream objects with equal content count as
        /// different forms.
        /// </summary>
        private bool IsFormOpen(PDFCosStream form)
        {
            for (int i = 0; i < openForms.Count; i++)
            {
                if (object.ReferenceEquals(openForms[i], form))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only q, Q, cm, Do and inline-image operators are acted on; every other operator is
        /// ignored.
        /// </summary>
        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            if (op == PDFContentStreamOperatorType.SaveGraphicsState)
            {
                // Push a copy of the current graphics state onto the stack.
                PDFGraphicsState state = graphicsState.Peek();
                // Pushes a copy so that later cm changes do not alter the saved state restored by
                // Q.
                graphicsState.Push(new PDFGraphicsState(state));
            }
            else if (op == PDFContentStreamOperatorType.RestoreGraphicsState)
            {
                // Pop the current graphics state from the stack.
                graphicsState.Pop();
            }
            else if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
            {
                // The six matrix values are read from operand positions 1 through 6.
                PDFMatrix matrix = new PDFMatrix(doubleOperands[1], doubleOperands[2], doubleOperands[3], doubleOperands[4], doubleOperands[5], doubleOperands[6]);
                // Changes the CTM of the top state in place, so it affects only the state pushed
                // by the latest q.
                graphicsState.Peek().CTM.Multiply(matrix);
            }
            else if (op == PDFContentStreamOperatorType.DisplayXObject)
            {
                PDFCosName name = objectOperands[0] as PDFCosName;
                // Looks up the name in the XObject resources of the current context. A result that
                // is not a stream becomes null and the operator is skipped.
                PDFCosStream xobject = PDFContentStreamContainer.AllocateMethod(context as PDFCosDictionary, PDFNames.XObject, name) as PDFCosStream;
                if (xobject != null)
                {
                    PDFGraphicsState state = graphicsState.Peek();

                    // Missing subtypes default to an empty string, which matches neither branch
                    // below, so such XObjects are ignored.
                    string subType = xobject.CheckDrive(FileAttribute.DisablePackage(484), "");
                    if (subType == FileAttribute.DisablePackage(12964))
                    {
                        PDFVisualImage image = null;
                        if (decodeImages)//in CCITT filter case, the returned image in this mode is thumbnail one.
                        {
                            // Full decode; the CCITT thumbnail note above applies to the result.
                            image = PDFImageDecoder.Decode(xobject, false, true, false, null);
                        }
                        else
                        {
                            // Lightweight record with no pixel decoding. It keeps a reference to
                            // the source stream in QuoteSymbol so the data can be read later.
                            image = new PDFVisualImage();
                            image.BitsPerComponent = xobject.RebuildContext(PDFNames.BitsPerComponent, 0);
                            PDFCosObject cosColorSpace = xobject[PDFNames.ColorSpace];
                            if (cosColorSpace != null)
                            {
                                image.ColorSpace = PDFColorSpace.CreateFromCosColorSpace(cosColorSpace);
                            }
                            image.IsImageMask = xobject.GetKeyValueAsBool(PDFNames.ImageMask, false);
                            image.QuoteSymbol = xobject;
                        }
                        image.ImageID = name.Value;
                        // Maps the unit square through the CTM to get where the image lands on the
                        // page. For example, a CTM scaling by 200 by 100 and translating by
                        // (50,50) gives corners (50,50), (250,50), (250,150) and (50,150).
                        PDFPoint[] corners = new PDFPoint[] { new PDFPoint(0.0, 0.0), new PDFPoint(1.0, 0.0), new PDFPoint(1.0, 1.0), new PDFPoint(0.0, 1.0) };
                        state.CTM.TransformPoints(corners);
                        image.ImageCorners = corners;
                        // Pixel dimensions come from the stream dictionary and default to 0 when
                        // the key is absent.
                        image.Width = xobject.RebuildContext(FileAttribute.DisablePackage(25193), 0);
                        image.Height = xobject.RebuildContext(FileAttribute.DisablePackage(25206), 0);
                        if (image.DisplayWidth != 0)
                        {
                            // DPI equals pixels times 72 divided by the display size in points, so
                            // 600 pixels shown over 144 points gives 300. The check on zero avoids
                            // a division by zero and leaves the DPI unset.
                            image.DpiX = image.Width * 72 / image.DisplayWidth;
                        }
                        if (image.DisplayHeight != 0)
                        {
                            image.DpiY = image.Height * 72 / image.DisplayHeight;
                        }
                        // The mask is given the image's display size, so its DPI is computed
                        // against the same page area from its own pixel size.
                        if (image.Mask != null)
                        {
                            image.Mask.DisplayWidth = image.DisplayWidth;
                            image.Mask.DisplayHeight = image.DisplayHeight;
                            image.ImageCorners = corners;
                            if (image.Mask.DisplayWidth != 0)
                            {
                                image.Mask.DpiX = image.Mask.Width * 72 / image.Mask.DisplayWidth;
                            }
                            if (image.Mask.DisplayHeight != 0)
                            {
                                image.Mask.DpiY = image.Mask.Height * 72 / image.Mask.DisplayHeight;
                            }
                        }
                        images.Add(image);
                    }
                    else if (subType == FileAttribute.DisablePackage(14008) && !IsFormOpen(xobject))
                    {
                        // The form's own Matrix is applied to a copy of the state, so the caller's
                        // graphics state is not changed.
                        PDFCosArray matrix = xobject[PDFNames.Matrix] as PDFCosArray;
                        if (matrix != null)
                        {
                            PDFMatrix m = new PDFMatrix(matrix.DisconnectCondition());
                            state = new PDFGraphicsState(state);
                            state.CTM.Multiply(m);
                        }

                        // The nested handler gets the ancestor chain plus this form. The list is
                        // copied, so sibling forms never see each other, only their ancestors.
                        BookmarkSite handler = new BookmarkSite(state);
                        handler.openForms = new List<PDFCosStream>(openForms);
                        handler.openForms.Add(xobject);
                        // The form gets a Parent entry pointing at the current context only while
                        // it is being parsed. The entry is cleared afterwards, so the change does
                        // not stay in the document objects.
                        xobject[PDFNames.Parent] = context as PDFCosDictionary;
                        handler.Context = xobject;
                        handler.BuildPlugin = decodeImages;
                        handler.ParseContent(xobject.DecodedStream, false, true);
                        xobject[PDFNames.Parent] = null;
                        // Images from the form, including its own nested forms, keep their order
                        // and follow the images collected earlier.
                        for (int i = 0; i < handler.SplitLine.Count; i++)
                        {
                            images.Add(handler.SplitLine[i]);
                        }
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.BeginImage)
            {
                // Reads the inline image dictionary that follows the BI operator from the work
                // buffer.
                PDFCosDictionary dictionary = optionsDisposed.PrintQueue(workBuffer, 0, 0);
                PDFVisualImage image = new PDFVisualImage();
                image.ImageID = null;
                PDFPoint[] corners = new PDFPoint[] { new PDFPoint(0.0, 0.0), new PDFPoint(1.0, 0.0), new PDFPoint(1.0, 1.0), new PDFPoint(0.0, 1.0) };
                graphicsState.Peek().CTM.TransformPoints(corners);
                image.ImageCorners = corners;
                // If the first key is absent or zero, the width, and below the height, fall back
                // to an alternate key.
                image.Width = dictionary.RebuildContext(FileAttribute.DisablePackage(25193), 0);
                if (image.Width == 0)
                    image.Width = dictionary.RebuildContext(FileAttribute.DisablePackage(13157), 0);
                image.Height = dictionary.RebuildContext(FileAttribute.DisablePackage(25206), 0);
                if (image.Height == 0)
                    image.Height = dictionary.RebuildContext(FileAttribute.DisablePackage(23732), 0);
                if (image.DisplayWidth != 0)
                {
                    image.DpiX = image.Width * 72 / image.DisplayWidth;
                }
                if (image.DisplayHeight != 0)
                {
                    image.DpiY = image.Height * 72 / image.DisplayHeight;
                }
                // Consumes one byte after the dictionary. If that byte is a carriage return
                // followed by a line feed, the line feed is consumed too, so the image data starts
                // after the line break.
                if (optionsDisposed.FindConnection.ReadByte() == 13)
                {
                    if (optionsDisposed.FindConnection.Peek() == '\n') 
                    {
                        int temp = optionsDisposed.FindConnection.ReadByte();
                    }
                }
                // Uses the current context's resources and the decode flag. When an image is
                // returned, its stream, color space and bits per component replace the values read
                // from the dictionary.
                PDFVisualImage temp3 = (HandleInlineImage(new PDFContentStreamContainer(context as PDFCosDictionaryContainer), dictionary, decodeImages, null));
                if (temp3 != null)
                {
                    image.ImageStream = temp3.ImageStream;
                    image.ColorSpace = temp3.ColorSpace;
                    image.BitsPerComponent = temp3.BitsPerComponent;
                }
                else
                {
                    // Without a decoded image, the color space and bits per component are read
                    // from the dictionary, each with an alternate key used as a fallback.
                    PDFCosObject cosColorSpace = dictionary[PDFNames.ColorSpace];
                    if (cosColorSpace == null)
                    {
                        cosColorSpace = dictionary[FileAttribute.DisablePackage(411637)];
                    }
                    if (cosColorSpace != null)
                    {
                        image.ColorSpace = PDFColorSpace.CreateFromCosColorSpace(cosColorSpace);
                    }
                    image.BitsPerComponent = dictionary.RebuildContext(PDFNames.BitsPerComponent, 0);
                    if (image.BitsPerComponent == 0)
                        image.BitsPerComponent = dictionary.RebuildContext(FileAttribute.DisablePackage(564735), 0);
                }
                // Inline images keep a null ImageID, which tells them apart from XObject images,
                // whose ID is their resource name.
                images.Add(image);
            }
        }

        #endregion

    }
    #endregion

    #region FileInfo
    /// <summary>
    /// Content stream handler thats extracts text from PDF page.
    /// </summary>
    internal class ActivatorQueue : BookmarkDictionary
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the ActivatorQueue class.
        /// </summary>
        public ActivatorQueue()
        {
        }

        internal ActivatorQueue(PDFGraphicsState state)
            :
            base(state)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Operators rejected by IsValidOperator are dropped first. Color, cm and line-style
        /// operators then update the top graphics state, and everything else goes to
        /// BookmarkDictionary.HandleOperator.
        /// </summary>
        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            if (!IsValidOperator(op, doubleOperands, objectOperands))
            {
                return;
            }
            // The context's resource dictionary is used to resolve named color spaces for the CS
            // and cs operators.
            MemoryToken info = context as MemoryToken;
            PDFGraphicsState state = graphicsState.Peek();

            if (op == PDFContentStreamOperatorType.SetStrokeColorSpace)
            {
                HandleSetStrokeColorSpace(state, info.AddAspect, objectOperands[0] as PDFCosName);
            }
            else if (op == PDFContentStreamOperatorType.SetFillColorSpace)
            {
                HandleSetFillColorSpace(state, info.AddAspect, objectOperands[0] as PDFCosName);
            }
            else if (op == PDFContentStreamOperatorType.SetStrokeColor || op == PDFContentStreamOperatorType.SetStrokeColorN)
            {
                HandleSetStrokeColor(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetFillColor || op == PDFContentStreamOperatorType.SetFillColorN)
            {
                HandleSetFillColor(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetRgbStroke)
            {
                HandleSetRgbStroke(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetRgbFill)
            {
                HandleSetRgbFill(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetCmykStroke)
            {
                HandleSetCmykStroke(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetCmykFill)
            {
                HandleSetCmykFill(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetGrayStroke)
            {
                HandleSetGrayStroke(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetGrayFill)
            {
                HandleSetGrayFill(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
            {
                HandleConcatenateMatrix(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetLineWidth)
            {
                HandleSetLineWidth(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetLineCap)
            {
                HandleSetLineCap(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetLineJoin)
            {
                HandleSetLineJoin(state, doubleOperands);
            }
            else
            {
                base.HandleOperator(op, doubleOperands, objectOperands);
            }
        }

        /// <summary>
        /// Fill modes give the run a brush, stroke modes give it a pen, and fill-and-stroke modes
        /// give both; any other mode sets neither. When the color space or the color is null, the
        /// existing brush or pen is left as it is.
        /// </summary>
        protected override void CloneIcon(PDFTextRun textRun, PDFGraphicsState state)
        {
            //Fill Color:
            if (state.TextRenderingMode == PDFTextRenderingMode.FillText
                    || state.TextRenderingMode == PDFTextRenderingMode.FillAndClipText
                    || state.TextRenderingMode == PDFTextRenderingMode.FillStrokeText
                    || state.TextRenderingMode == PDFTextRenderingMode.FillStrokeAndClipText)
            {
                if (state.FillColorSpace != null)
                {
                    if (state.FillColor != null)
                    {
                        if (state.FillColorSpace.Type == PDFColorSpaceType.Pattern)
                        {
                            // A Pattern color space produces a pattern brush built from the
                            // resolved pattern color; every other space produces a plain brush.
                            textRun.Brush = new PDFPatternBrush(state.FillColorSpace.AddAspect(state.FillColor) as PDFPatternColor);
                        }
                        else
                        {
                            textRun.Brush = new PDFBrush(state.FillColorSpace.AddAspect(state.FillColor));
                        }
                    }                    
                }
            }
            //Stroke Color:
            if (state.TextRenderingMode == PDFTextRenderingMode.StrokeText
                    || state.TextRenderingMode == PDFTextRenderingMode.StrokeAndClipText
                    || state.TextRenderingMode == PDFTextRenderingMode.FillStrokeText
                    || state.TextRenderingMode == PDFTextRenderingMode.FillStrokeAndClipText)
            {
                if (state.StrokeColorSpace != null)
                {                    
                    if (state.StrokeColor != null)
                    {
                        if (state.StrokeColorSpace.Type == PDFColorSpaceType.Pattern)
                        {
                            // The pen width comes from the state's LineWidth, which the w operator
                            // above sets.
                            textRun.Pen = new PDFPatternPen(state.StrokeColorSpace.AddAspect(state.StrokeColor) as PDFPatternColor, state.LineWidth);
                        }
                        else
                        {
                            textRun.Pen = new PDFPen(state.StrokeColorSpace.AddAspect(state.StrokeColor), state.LineWidth);
                        }
                        // Keep line cap and line join for stroked text.
                        textRun.Pen.LineCap = state.LineCap;
                        textRun.Pen.LineJoin = state.LineJoin;
                    }
                }
            }
        }

        #endregion
    }
    #endregion

    #region FileInfo
    /// <summary>
    /// Resource context shared by the content stream handlers.
    /// </summary>
    internal class MemoryToken
    {
        #region Fields

        /// <summary>
        /// Resource dictionary used for name lookups; the setter lets the same context be pointed
        /// at other resources.
        /// </summary>
        private PDFCosDictionary resources;
        /// <summary>
        /// Font cache keyed by font dictionary, and the metrics cache below is keyed the same way;
        /// both start empty.
        /// </summary>
        private Dictionary<PDFCosDictionary, ClientAttribute> fonts;
        private Dictionary<PDFCosDictionary, PDFFontMetrics> fontMetrics;
        /// <summary>
        /// Encodings and text options stay null until they are assigned, because the constructor
        /// does not create them.
        /// </summary>
        private PDFEncodingCollection encodings;
        private PDFTextExtractionOptions textExtractionOptions;
        #endregion

        #region Ctor

        /// <summary>
        /// Stores the resources and creates both caches; encodings and options must be set
        /// separately.
        /// </summary>
        internal MemoryToken(PDFCosDictionary resources)
        {

            this.resources = resources;
            fonts = new Dictionary<PDFCosDictionary, ClientAttribute>();
            fontMetrics = new Dictionary<PDFCosDictionary, PDFFontMetrics>();
        }

        #endregion

        #region Properties

        internal PDFCosDictionary AddAspect
        {
            get { return resources; }
            set { resources = value; }
        }

        internal Dictionary<PDFCosDictionary, ClientAttribute> ReduceAction
        {
            get { return fonts; }
        }

        internal Dictionary<PDFCosDictionary, PDFFontMetrics> QuoteSymbol
        {
            get { return fontMetrics; }
        }

        internal PDFEncodingCollection FreeComponent
        {
            get { return encodings; }
            set { encodings = value; }
        }

        internal PDFTextExtractionOptions BatchBuildVector
        {
            get { return textExtractionOptions; }
            set { textExtractionOptions = value; }
        }
        #endregion

    }
    #endregion
}
