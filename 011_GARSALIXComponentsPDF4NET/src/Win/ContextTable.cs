/*
 * Walks a PDF content stream and turns each painting operator into a visual object, appended in
 * stream order to one list. Graphics state lives on a stack inherited from the base parser: every
 * operator works on the state at the top, and save and restore push a copy or pop it. Path
 * operators only collect items in currentPath; a paint, clip or end-path operator maps those items
 * through the current CTM, wraps them in a path visual object and, except for clipping, starts a
 * new empty path. Form XObjects are parsed by a child ContextTable that shares formsInProgress, so
 * a form cannot recurse into itself. Text operators are passed to textParser, and the runs it
 * collects are turned into text visual objects.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Imaging;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Only HandleOperator is overridden; graphicsState, context, sessionHeader and workBuffer used
	/// below are inherited from PDFContentParser.
	/// </summary>
	internal class ContextTable : PDFContentParser
	{
        /// <summary>
        /// Receives the font and show-text operators; its EnableStub list is drained into text
        /// visual objects after each show-text operator.
        /// </summary>
        private DialogInvoker textParser;
        /// <summary>
        /// Path items in the order their operators appeared, with untransformed operand
        /// coordinates; replaced by a fresh list after each paint or end-path operator.
        /// </summary>
        private List<PDFPathItem> currentPath;
        /// <summary>
        /// Output list, in content-stream order; ChangeFile exposes this same list.
        /// </summary>
        private List<PDFVisualObject> visualObjects;
        /// <summary>
        /// Form streams currently being parsed on this call chain; the list object is handed to
        /// nested parsers so all levels check and update one set.
        /// </summary>
        private List<PDFCosStream> formsInProgress;

        /// <summary>
        /// Starts from a fresh default graphics state.
        /// </summary>
        internal ContextTable()
			: this(new PDFGraphicsState())
		{
		}

        /// <summary>
        /// The text parser is built with the same initial state, but HandleOperator passes it the
        /// current top state again before each forwarded operator.
        /// </summary>
        internal ContextTable(PDFGraphicsState state)
            : base(state)
        {
            this.visualObjects = new List<PDFVisualObject>();
            this.textParser = new DialogInvoker(state);
            this.currentPath = new List<PDFPathItem>();
            this.formsInProgress = new List<PDFCosStream>();
        }

        /// <summary>
        /// Returns the live list, not a copy, so a caller reading it sees objects added by later
        /// parsing.
        /// </summary>
        internal List<PDFVisualObject> ChangeFile
        {
            get
            {
                return this.visualObjects;
            }
        }

        /// <summary>
        /// Dispatches one parsed operator. Coordinate operands are read from doubleOperands
        /// starting at index 1 in every branch below, so index 0 is not used by them. Operators
        /// that match no branch are ignored.
        /// </summary>
        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            // The context is re-read on every call and handed to the text parser, so a context
            // swapped in for a nested form is also seen by text handling.
            ActionInvoker parserContext = this.context as ActionInvoker;
            this.textParser.Context = parserContext;
            // Taken before any push, so for a save operator this is the state that stays
            // underneath the new copy.
            PDFGraphicsState state = this.graphicsState.Peek();
            if (op == PDFContentStreamOperatorType.SaveGraphicsState)
            {
                // Later operators change the copy; the restore operator pops it and the earlier
                // state is current again.
                this.graphicsState.Push(new PDFGraphicsState(state));
            }
            else if (op == PDFContentStreamOperatorType.RestoreGraphicsState)
            {
                this.graphicsState.Pop();
            }
            else if (op == PDFContentStreamOperatorType.SetGraphicsState)
            {
                // The operand name is stored on the state even when no matching dictionary is
                // found, and every visual object later copies it into PrintPlugin.
                PDFCosName gSName = objectOperands[0] as PDFCosName;
                state.FreeSelection = gSName.Value;
                // Looked up in the resource holder held by the context's SelectVector, which is
                // the form stream itself while a form is being parsed.
                PDFCosDictionary gState = this.FindExtGStateInResources((this.context as ActionInvoker).SelectVector, gSName);
                if (gState != null)
                {
                    // Each alpha keeps its current value when the dictionary lacks the key.
                    state.FillAlpha = gState.GetKeyValueAsNumber(PDFNames.ca, state.FillAlpha);
                    state.StrokeAlpha = gState.GetKeyValueAsNumber(PDFNames.CA, state.StrokeAlpha);
                    try
                    {
                        // The value's first character is dropped and the rest is matched to a
                        // PDFBlendMode name ignoring case; any exception from this leaves the
                        // previous BlendMode in place.
                        string bMValue = gState.GetKeyValueAsString(PDFNames.BM, NetworkStream.PrintReference(20028));
                        state.BlendMode = (PDFBlendMode) Enum.Parse(typeof(PDFBlendMode), bMValue.Substring(1), true);
                    }
                    catch
                    {
                        // skip
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
            {
                this.HandleConcatenateMatrix(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetLineWidth)
            {
                this.HandleSetLineWidth(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetLineCap)
            {
                this.HandleSetLineCap(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetLineJoin)
            {
                this.HandleSetLineJoin(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetLineDashPattern)
            {
                this.HandleSetLineDashPattern(state, doubleOperands, objectOperands);
            }
            else if (op == PDFContentStreamOperatorType.MoveTo || op == PDFContentStreamOperatorType.LineTo)
            {
                // Move and line items hold one point; the first operand pair is the target.
                PDFPathItem pathItem = new PDFPathItem((op == PDFContentStreamOperatorType.MoveTo) 
                    ? PDFPathItemType.MoveTo : PDFPathItemType.LineTo);
                pathItem.Points = new PDFPoint[] { 
                    new PDFPoint(doubleOperands[1], doubleOperands[2]) };
                this.currentPath.Add(pathItem);
            }
            else if (op == PDFContentStreamOperatorType.CCurveTo)
            {
                PDFPathItem pathItem = new PDFPathItem(PDFPathItemType.CCurveTo);
                // Three points for the full cubic form; the two shorter curve forms below store
                // only two.
                pathItem.Points = new PDFPoint[] {
                    new PDFPoint(doubleOperands[1], doubleOperands[2]),
                    new PDFPoint(doubleOperands[3], doubleOperands[4]),
                    new PDFPoint(doubleOperands[5], doubleOperands[6]) };
                this.currentPath.Add(pathItem);
            }
            else if (op == PDFContentStreamOperatorType.VCurveTo || op == PDFContentStreamOperatorType.YCurveTo)
            {
                PDFPathItem pathItem = new PDFPathItem((op == PDFContentStreamOperatorType.VCurveTo)
                    ? PDFPathItemType.VCurveTo : PDFPathItemType.YCurveTo);
                pathItem.Points = new PDFPoint[] {
                    new PDFPoint(doubleOperands[1], doubleOperands[2]),
                    new PDFPoint(doubleOperands[3], doubleOperands[4]) };
                this.currentPath.Add(pathItem);
            }
            else if (op == PDFContentStreamOperatorType.Rectangle)
            {
                PDFPathItem pathItem = new PDFPathItem(PDFPathItemType.Rectangle);
                // Stored as two opposite corners: for operands 10 20 30 40 the points are (10,20)
                // and (10+30, 20+40) = (40,60).
                pathItem.Points = new PDFPoint[] {
                    new PDFPoint(doubleOperands[1], doubleOperands[2]),
                    new PDFPoint(doubleOperands[1] + doubleOperands[3], doubleOperands[2] + doubleOperands[4]) };
                this.currentPath.Add(pathItem);
            }
            else if (op == PDFContentStreamOperatorType.CloseSubpath)
            {
                // A close item has no points, so TransformPathItems leaves it as is.
                PDFPathItem pathItem = new PDFPathItem(PDFPathItemType.CloseSubpath);
                this.currentPath.Add(pathItem);
            }
            else if (op == PDFContentStreamOperatorType.Stroke)
            {
                // Stroking uses only the pen; no brush or fill mode is set.
                this.AddStrokedPath(state);
            }
            else if (op == PDFContentStreamOperatorType.CloseStroke)
            {
                // The close and stroke operator is a close item followed by an ordinary stroke.
                PDFPathItem pathItem = new PDFPathItem(PDFPathItemType.CloseSubpath);
                this.currentPath.Add(pathItem);
                this.AddStrokedPath(state);
            }
            else if (op == PDFContentStreamOperatorType.FillNonZero ||
                op == PDFContentStreamOperatorType.FillNonZero2 ||
                op == PDFContentStreamOperatorType.FillOddEven)
            {
                // Three operators share this branch; only FillOddEven maps to the odd-even rule in
                // AddFilledPath.
                this.AddFilledPath(state, op);
            }
            else if (op == PDFContentStreamOperatorType.FillNonZeroStroke ||
                op == PDFContentStreamOperatorType.FillEvenOddStroke)
            {
                this.AddFilledStrokedPath(state, op);
            }
            else if (op == PDFContentStreamOperatorType.CloseFillNonZeroStroke ||
                op == PDFContentStreamOperatorType.CloseFillEvenOddStroke)
            {
                // Same as the branch above, with the subpath closed first.
                PDFPathItem pathItem = new PDFPathItem(PDFPathItemType.CloseSubpath);
                this.currentPath.Add(pathItem);
                this.AddFilledStrokedPath(state, op);
            }
            else if (op == PDFContentStreamOperatorType.EndPath)
            {
                // The path is only emitted here if it was not just used as a clip; see
                // AddUnpaintedPath.
                this.AddUnpaintedPath(state);
            }
            else if (op == PDFContentStreamOperatorType.SetClipNonZero ||
                op == PDFContentStreamOperatorType.SetClipEvenOdd)
            {
                // currentPath is not cleared here, so the following paint or end-path operator
                // still acts on the same items.
                this.AddClippingPath(state, op);
            }
            else if (op == PDFContentStreamOperatorType.DisplayXObject)
            {
                PDFCosName xObjName = objectOperands[0] as PDFCosName;
                // A name that is not found in the current resources gives null and the operator is
                // skipped.
                PDFCosStream xObjStream = FindXObjectInResources(parserContext.SelectVector, xObjName);
                if (xObjStream != null)
                {
                    string subtype = xObjStream.TestFile(NetworkStream.PrintReference(494), "");
                    // The subtype string is compared with two fixed values; the first builds an
                    // image object, the second parses the stream as nested content, and any other
                    // value does nothing.
                    if (subtype == NetworkStream.PrintReference(12758))
                    {
                        /* Image subtype is Image */
                        PDFVisualImage image = parserContext.ConnectCommand ? PDFImageDecoder.Decode(xObjStream, false, true, null) : new PDFVisualImage();
                        // Pixel data is decoded only when the context's ConnectCommand is set;
                        // otherwise an empty image object is used and only the size and color
                        // fields below are filled.
                        image.ImageID = xObjName.Value;

                        // Image space is the unit square, so mapping its four corners through the
                        // CTM gives the placed corners on the page.
                        PDFPoint[] imageCorners = new PDFPoint[] {
                            new PDFPoint(0, 0), new PDFPoint(1, 0), new PDFPoint(1, 1), new PDFPoint(0, 1) };
                        state.CTM.TransformPoints(imageCorners);
                        image.ImageCorners = imageCorners;
                        image.Width = xObjStream.AllocateMenu(PDFNames.Width, 0);
                        image.Height = xObjStream.AllocateMenu(PDFNames.Height, 0);
                        // Pixels per inch from pixel count over display size in points: 300 pixels
                        // over a display width of 144 gives 300 * 72 / 144 = 150. A zero display
                        // size leaves the DPI unset.
                        if (image.DisplayWidth != 0)
                        {
                            image.DpiX = image.Width * 72 / image.DisplayWidth;
                        }
                        if (image.DisplayHeight != 0)
                        {
                            image.DpiY = image.Height * 72 / image.DisplayHeight;
                        }
                        image.BitsPerComponent = xObjStream.AllocateMenu(PDFNames.BitsPerComponent, 0);
                        // Without a ColorSpace entry the image keeps whatever color space the
                        // decoder or constructor gave it.
                        if (xObjStream[PDFNames.ColorSpace] != null)
                        {
                            image.ColorSpace = PDFColorSpace.CreateFromCosColorSpace(xObjStream[PDFNames.ColorSpace]);
                        }

                        // The image object keeps its own copy of the CTM, so later changes to the
                        // state's matrix do not reach it.
                        PDFVisualObject img = new PDFImageVisualObject(image);
                        img.CTM = new PDFMatrix(state.CTM);
                        img.GraphicsState = new PDFVisualObjectGraphicsState();
                        // SearchQueue holds the clip set by the most recent clip operator on this
                        // state, or whatever the state held before.
                        img.GraphicsState.ClippingPath = state.SearchQueue;
                        img.GraphicsState.FillAlpha = state.FillAlpha;
                        img.GraphicsState.StrokeAlpha = state.StrokeAlpha;
                        img.GraphicsState.PrintPlugin = state.FreeSelection;
                        this.visualObjects.Add(img);
                        return;
                    }
                    else if (subtype == NetworkStream.PrintReference(13740))
                    {
                        // A form that draws itself, directly or through other forms, is skipped
                        // when it is reached again, which keeps the recursion finite.
                        if (this.formsInProgress.Contains(xObjStream))
                        {
                            return;
                        }
                        // With a Matrix entry the state is replaced by a copy whose CTM also holds
                        // the form matrix, so the state on the stack keeps its own CTM; the copy
                        // is what the child parser and the wrapper object below see.
                        PDFCosArray matrixArray = xObjStream[PDFNames.Matrix] as PDFCosArray;
                        if (matrixArray != null)
                        {
                            PDFMatrix matrix = new PDFMatrix(matrixArray.PublishContext());
                            state = new PDFGraphicsState(state);
                            state.CTM.Multiply(matrix);
                        }

                        // The child parser starts from this state and writes into its own visual
                        // object list.
                        ContextTable formObjParser = new ContextTable(state);
                        formObjParser.formsInProgress = this.formsInProgress;
                        // While the child runs, the form stream carries a Parent entry pointing to
                        // the outer resource holder and is itself the context's SelectVector, so
                        // resource lookups inside the form start from the form.
                        xObjStream[PDFNames.Parent] = parserContext.SelectVector;
                        PDFCosDictionary oldResources = parserContext.SelectVector;
                        parserContext.SelectVector = xObjStream;
                        formObjParser.Context = parserContext;
                        // The finally block only takes the stream out of formsInProgress; the
                        // Parent and SelectVector resets below run only after a normal return from
                        // parsing.
                        this.formsInProgress.Add(xObjStream);
                        try
                        {
                            formObjParser.ParseContent(xObjStream.DecodedStream, true, true);
                        }
                        finally
                        {
                            this.formsInProgress.Remove(xObjStream);
                        }
                        xObjStream[PDFNames.Parent] = null;
                        parserContext.SelectVector = oldResources;
                        // When ReplaceProject is set the form's objects are wrapped in one form
                        // object; otherwise they are appended to this list directly.
                        if (parserContext.ReplaceProject)
                        {
                            PDFPoint[] bboxCorners = null;
                            double boundsMinX = 0, boundsMinY = 0,
                                boundsMaxX = 0, boundsMaxY = 0;
                            PDFCosArray bboxArray = xObjStream[PDFNames.BBox] as PDFCosArray;
                            if (bboxArray != null)
                            {
                                // BBox values may come in either corner order, so they are sorted
                                // per axis: [100 50 0 0] gives min (0,0), max (100,50), width 100
                                // and height 50. Without a BBox the corners stay null and the size
                                // stays 0 by 0.
                                double[] bbox = bboxArray.PublishContext();
                                boundsMinX = Math.Min(bbox[0], bbox[2]);
                                boundsMinY = Math.Min(bbox[1], bbox[3]);
                                boundsMaxX = Math.Max(bbox[0], bbox[2]);
                                boundsMaxY = Math.Max(bbox[1], bbox[3]);
                                bboxCorners = new PDFPoint[] { 
                                    new PDFPoint(boundsMinX, boundsMinY), 
                                    new PDFPoint(boundsMaxX, boundsMinY), 
                                    new PDFPoint(boundsMaxX, boundsMaxY), 
                                    new PDFPoint(boundsMinX, boundsMaxY) };
                                // Corners are mapped through the CTM that includes the form
                                // matrix, giving the form's placed outline.
                                state.CTM.TransformPoints(bboxCorners);
                            }
                            // The child's objects are copied into a new list before being wrapped.
                            List<PDFVisualObject> visuals = new List<PDFVisualObject>();
                            for (int i = 0; i < formObjParser.ChangeFile.Count; i++)
                            {
                                visuals.Add(formObjParser.ChangeFile[i]);
                            }
                            PDFFormXObjectVisualObject formObj = new PDFFormXObjectVisualObject();
                            formObj.FormXObjectID = xObjName.Value;
                            formObj.VisualObjects = new PDFVisualObjectCollection(visuals);
                            formObj.CTM = new PDFMatrix(state.CTM);
                            formObj.GraphicsState = new PDFVisualObjectGraphicsState();
                            formObj.GraphicsState.FillAlpha = state.FillAlpha;
                            formObj.GraphicsState.StrokeAlpha = state.StrokeAlpha;
                            formObj.GraphicsState.ClippingPath = state.SearchQueue;
                            formObj.GraphicsState.PrintPlugin = state.FreeSelection;
                            formObj.FormXObjectCorners = bboxCorners;
                            formObj.Width = boundsMaxX - boundsMinX;
                            formObj.Height = boundsMaxY - boundsMinY;
                            PDFCosDictionary groupDic = xObjStream[PDFNames.Group] as PDFCosDictionary;
                            if (groupDic != null)
                            {
                                // Only set when the form has a Group dictionary.
                                formObj.TransparencyGroup = PDFGroupXObject.DetachIcon(groupDic);
                            }
                            this.visualObjects.Add(formObj);
                            return;
                        }
                        // Flattened: the child's objects already carry its CTM, including any form
                        // matrix, so they are added as they are.
                        for (int i = 0; i < formObjParser.ChangeFile.Count; i++)
                        {
                            this.visualObjects.Add(formObjParser.ChangeFile[i]);
                        }
                        return;
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.BeginImage)
            {
                /* inline image (BI / ID / EI): the image properties are read as a dictionary from the content stream */
                PDFCosDictionary imageProperties = this.sessionHeader.QuoteDirectory(this.workBuffer, 0L, 0);

                // An inline image has no resource name, so its ID is null.
                PDFVisualImage image = new PDFVisualImage();
                image.ImageID = null;
                // Same unit-square mapping as for XObject images.
                PDFPoint[] imageCorners = new PDFPoint[] {
                    new PDFPoint(0, 0), new PDFPoint(1, 0), new PDFPoint(1, 1), new PDFPoint(0, 1) };
                state.CTM.TransformPoints(imageCorners);
                image.ImageCorners = imageCorners;
                // The width comes from one key, and a second key is tried only if the first gives
                // 0; the height is found the same way.
                image.Width = imageProperties.AllocateMenu(NetworkStream.PrintReference(24732), 0);
                if (image.Width == 0)
                {
                    image.Width = imageProperties.AllocateMenu(NetworkStream.PrintReference(12966), 0);
                }
                image.Height = imageProperties.AllocateMenu(NetworkStream.PrintReference(24745), 0);
                if (image.Height == 0)
                {
                    image.Height = imageProperties.AllocateMenu(NetworkStream.PrintReference(23305), 0);
                }
                // Same DPI rule as for XObject images: pixels * 72 / display size, skipped when
                // the display size is 0.
                if (image.DisplayWidth != 0)
                {
                    image.DpiX = image.Width * 72 / image.DisplayWidth;
                }
                if (image.DisplayHeight != 0)
                {
                    image.DpiY = image.Height * 72 / image.DisplayHeight;
                }
                
                // HandleInlineImage reads the image data against the current resources;
                // ConnectCommand is passed on as with XObject images.
                PDFVisualImage scratchImage = this.HandleInlineImage(new PDFContentStreamContainer(parserContext.SelectVector as PDFCosDictionaryContainer), imageProperties, parserContext.ConnectCommand);
                // When it returns null the stream, color space and bits per component stay unset,
                // but the image object is still added.
                if (scratchImage != null)
                {
                    image.ImageStream = scratchImage.ImageStream;
                    image.ColorSpace = scratchImage.ColorSpace;
                    image.BitsPerComponent = scratchImage.BitsPerComponent;
                }

                PDFVisualObject img = new PDFImageVisualObject(image);
                img.CTM = new PDFMatrix(state.CTM);
                img.GraphicsState = new PDFVisualObjectGraphicsState();
                img.GraphicsState.ClippingPath = state.SearchQueue;
                img.GraphicsState.FillAlpha = state.FillAlpha;
                img.GraphicsState.StrokeAlpha = state.StrokeAlpha;
                img.GraphicsState.PrintPlugin = state.FreeSelection;
                this.visualObjects.Add(img);
                return;
            }
            else if (op == PDFContentStreamOperatorType.SetStrokeColorSpace)
            {
                // Color spaces are resolved by name against the current resources.
                this.HandleSetStrokeColorSpace(state, parserContext.SelectVector, objectOperands[0] as PDFCosName);
            }
            else if (op == PDFContentStreamOperatorType.SetFillColorSpace)
            {
                this.HandleSetFillColorSpace(state, parserContext.SelectVector, objectOperands[0] as PDFCosName);
            }
            else if (op == PDFContentStreamOperatorType.SetStrokeColor)
            {
                HandleSetStrokeColor(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetStrokeColorN)
            {
                // The numeric components are applied first; a trailing name operand only matters
                // when the stroke color space is a pattern space.
                HandleSetStrokeColor(state, doubleOperands);
                if (objectOperands.Count > 0 && (state.StrokeColorSpace.Type == PDFColorSpaceType.Pattern))
                {
                    PDFCosName name = objectOperands[0] as PDFCosName;
                    state.StrokePatternColorID = name.Value;
                    // The pattern name is kept both as the pattern color ID and as the
                    // SelectVector of a new pattern color space.
                    state.StrokeColorSpace = new PDFPatternColorSpace(null);
                    state.StrokeColorSpace.SelectVector = name.Value;
                }
            }
            else if (op == PDFContentStreamOperatorType.SetFillColor)
            {
                HandleSetFillColor(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetFillColorN)
            {
                // Fill counterpart of the stroke branch above.
                HandleSetFillColor(state, doubleOperands);
                if (objectOperands.Count > 0 && state.FillColorSpace.Type == PDFColorSpaceType.Pattern)
                {
                    PDFCosName name = objectOperands[0] as PDFCosName;
                    state.FillPatternColorID = name.Value;
                    state.FillColorSpace = new PDFPatternColorSpace(null);
                    state.FillColorSpace.SelectVector = name.Value;
                }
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
            else if (op == PDFContentStreamOperatorType.SetShading)
            {
                // Without a name operand, or when the name does not give a
                // PDFCosDictionaryContainer, no shading object is emitted.
                if (objectOperands.Count > 0)
                {
                    PDFCosName name = objectOperands[0] as PDFCosName;
                    PDFCosDictionaryContainer shadingDic = FindShadingInResources(parserContext.SelectVector, name) as PDFCosDictionaryContainer;
                    if (shadingDic != null)
                    {
                        // The shading object is drawn with the state's CTM, clip and alpha, and
                        // has no path of its own.
                        PDFShading shading = PDFShading.ViewSelection(shadingDic);
                        PDFShadingVisualObject obj = new PDFShadingVisualObject();
                        obj.Shading = shading;
                        obj.ShadingID = name.Value;
                        obj.CTM = new PDFMatrix(state.CTM);
                        obj.GraphicsState = new PDFVisualObjectGraphicsState();
                        obj.GraphicsState.ClippingPath = state.SearchQueue;
                        obj.GraphicsState.FillAlpha = state.FillAlpha;
                        obj.GraphicsState.StrokeAlpha = state.StrokeAlpha;
                        obj.GraphicsState.PrintPlugin = state.FreeSelection;
                        this.visualObjects.Add(obj);
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.BeginText)
            {
                // Text-state operators only change the state; no object is emitted until a
                // show-text operator.
                this.HandleBeginText(state);
            }
            else if (op == PDFContentStreamOperatorType.SetTextMatrix)
            {
                this.HandleSetTextMatrix(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.MoveTextPosition)
            {
                this.HandleMoveTextPosition(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.MoveTextPositionSetLeading)
            {
                this.HandleMoveTextPositionSetLeading(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.MoveStartNextTextLine)
            {
                this.HandleMoveStartNextTextLine(state);
            }
            else if (op == PDFContentStreamOperatorType.SetCharacterSpacing)
            {
                this.HandleSetCharacterSpacing(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetWordSpacing)
            {
                this.HandleSetWordSpacing(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetTextHorizontalScaling)
            {
                this.HandleSetTextHorizontalScaling(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetTextLeading)
            {
                this.HandleSetTextLeading(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetTextRendering)
            {
                this.HandleSetTextRendering(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetTextRise)
            {
                this.HandleSetTextRise(state, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetTextFontAndSize)
            {
                // The current top state is handed over first, because save and restore may have
                // changed it since the text parser last ran.
                this.textParser.AllocateMenu(state);
                this.textParser.HandleOperator(op, doubleOperands, objectOperands);
            }
            else if (op == PDFContentStreamOperatorType.ShowText ||
                op == PDFContentStreamOperatorType.ShowText2 ||
                op == PDFContentStreamOperatorType.ShowText3 ||
                op == PDFContentStreamOperatorType.ShowText4)
            {
                // The text parser collects its output runs in EnableStub while handling the
                // operator.
                this.textParser.AllocateMenu(state);
                this.textParser.HandleOperator(op, doubleOperands, objectOperands);

                for (int i = 0; i < this.textParser.EnableStub.Count; i++)
                {
                    // Each collected run gets its own object with a copy of the CTM and text
                    // matrix and the text-state values as they are at this operator.
                    PDFTextVisualObject textObj = new PDFTextVisualObject(this.textParser.EnableStub[i]);
                    textObj.RenderingMode = state.TextRenderingMode;
                    textObj.CTM = new PDFMatrix(state.CTM);
                    textObj.TextMatrix = new PDFMatrix(state.Tm);
                    textObj.GraphicsState = new PDFVisualObjectGraphicsState();
                    textObj.GraphicsState.ClippingPath = state.SearchQueue;
                    textObj.GraphicsState.FillAlpha = state.FillAlpha;
                    textObj.GraphicsState.StrokeAlpha = state.StrokeAlpha;
                    textObj.GraphicsState.PrintPlugin = state.FreeSelection;
                    textObj.CharacterSpacing = state.CharacterSpacing;
                    textObj.WordSpacing = state.WordSpacing;
                    textObj.HorizontalScaling = state.HorizontalScaling;
                    textObj.TextLeading = state.TextLeading;
                    textObj.TextRise = state.TextRise;
                    textObj.FormatStore = state.FontDictionary;
                    textObj.RegisterServer = state.FontDictionaryID;
                    this.visualObjects.Add(textObj);
                }
                // Cleared so the next show-text operator emits only its own runs.
                this.textParser.EnableStub.Clear();
            }
        }

        /// <summary>
        /// Builds the stroking pen from the state's stroke color, line width, cap, join and dash. A
        /// pattern stroke space gives a PDFPatternPen built from the color cast to PDFPatternColor.
        /// </summary>
        private void ApplyPen(PDFGraphicsState state, PDFPathVisualObject path)
        {
            if (state.StrokeColorSpace.Type == PDFColorSpaceType.Pattern)
            {
                path.Pen = new PDFPatternPen(
                    state.StrokeColorSpace.ReplaceProject(state.StrokeColor) as PDFPatternColor,
                    state.LineWidth);
            }
            else
            {
                path.Pen = new PDFPen(
                    state.StrokeColorSpace.ReplaceProject(state.StrokeColor),
                    state.LineWidth);
            }
            path.Pen.LineCap = state.LineCap;
            path.Pen.LineJoin = state.LineJoin;
            path.Pen.DashPattern = state.DashPattern;
            path.Pen.DashOffset = state.DashPhase;
        }

        /// <summary>
        /// Gives the points in page space for the current CTM: each item is rebuilt from the stored
        /// one and its points are mapped through the CTM. Items without points, such as close
        /// items, are added unchanged.
        /// </summary>
        private List<PDFPathItem> TransformPathItems(PDFGraphicsState state)
        {
            List<PDFPathItem> pathItems = new List<PDFPathItem>();
            for (int i = 0; i < this.currentPath.Count; i++)
            {
                PDFPathItem item = new PDFPathItem(this.currentPath[i]);
                if (item.Points != null)
                {
                    for (int j = 0; j < item.Points.Length; j++)
                    {
                        item.Points[j] = state.CTM.TransformPoint(item.Points[j]);
                    }
                }
                pathItems.Add(item);
            }
            return pathItems;
        }

        /// <summary>
        /// Emits the current path with a pen only, then starts a new empty path.
        /// </summary>
        private void AddStrokedPath(PDFGraphicsState state)
        {
            List<PDFPathItem> pathItems = this.TransformPathItems(state);
            PDFPathVisualObject pathObj = new PDFPathVisualObject();
            pathObj.PathItems = new PDFPathItemCollection(pathItems);

            this.ApplyPen(state, pathObj);
            pathObj.CTM = new PDFMatrix(state.CTM);
            pathObj.GraphicsState = new PDFVisualObjectGraphicsState();
            pathObj.GraphicsState.ClippingPath = state.SearchQueue;
            pathObj.GraphicsState.FillAlpha = state.FillAlpha;
            pathObj.GraphicsState.StrokeAlpha = state.StrokeAlpha;
            pathObj.GraphicsState.PrintPlugin = state.FreeSelection;
            this.visualObjects.Add(pathObj);
            // A new list, not a Clear, so the list handed to the transform step is never changed
            // by later path operators.
            this.currentPath = new List<PDFPathItem>();
        }

        /// <summary>
        /// Emits the current path with a brush only; the odd-even rule is used only for
        /// FillOddEven, and every other fill operator uses nonzero.
        /// </summary>
        private void AddFilledPath(PDFGraphicsState state, PDFContentStreamOperatorType op)
        {
            List<PDFPathItem> pathItems = this.TransformPathItems(state);
            PDFPathVisualObject pathObj = new PDFPathVisualObject();
            pathObj.PathItems = new PDFPathItemCollection(pathItems);
            pathObj.FillMode = (op == PDFContentStreamOperatorType.FillOddEven) 
                ? PDFFillMode.FillOddEven : PDFFillMode.FillNonZero;
            // A pattern fill space gives a PDFPatternBrush from the color cast to PDFPatternColor;
            // any other space gives a plain brush.
            if (state.FillColorSpace.Type == PDFColorSpaceType.Pattern)
            {
                pathObj.Brush = new PDFPatternBrush(state.FillColorSpace.ReplaceProject(state.FillColor) as PDFPatternColor);
            }
            else
            {
                pathObj.Brush = new PDFBrush(state.FillColorSpace.ReplaceProject(state.FillColor));
            }
            pathObj.CTM = new PDFMatrix(state.CTM);
            pathObj.GraphicsState = new PDFVisualObjectGraphicsState();
            pathObj.GraphicsState.ClippingPath = state.SearchQueue;
            pathObj.GraphicsState.FillAlpha = state.FillAlpha;
            pathObj.GraphicsState.StrokeAlpha = state.StrokeAlpha;
            pathObj.GraphicsState.PrintPlugin = state.FreeSelection;
            this.visualObjects.Add(pathObj);
            this.currentPath = new List<PDFPathItem>();
        }

        /// <summary>
        /// Emits one path with both pen and brush, used by the fill-and-stroke operators with and
        /// without a close.
        /// </summary>
        private void AddFilledStrokedPath(PDFGraphicsState state, PDFContentStreamOperatorType op)
        {
            List<PDFPathItem> pathItems = this.TransformPathItems(state);
            PDFPathVisualObject pathObj = new PDFPathVisualObject();
            pathObj.PathItems = new PDFPathItemCollection(pathItems);
            // Both even-odd variants, with and without close, choose the odd-even rule.
            pathObj.FillMode = (op == PDFContentStreamOperatorType.FillEvenOddStroke ||
                op == PDFContentStreamOperatorType.CloseFillEvenOddStroke)
                ? PDFFillMode.FillOddEven : PDFFillMode.FillNonZero;
            this.ApplyPen(state, pathObj);
            if (state.FillColorSpace.Type == PDFColorSpaceType.Pattern)
            {
                pathObj.Brush = new PDFPatternBrush(state.FillColorSpace.ReplaceProject(state.FillColor) as PDFPatternColor);
            }
            else
            {
                pathObj.Brush = new PDFBrush(state.FillColorSpace.ReplaceProject(state.FillColor));
            }
            pathObj.CTM = new PDFMatrix(state.CTM);
            pathObj.GraphicsState = new PDFVisualObjectGraphicsState();
            pathObj.GraphicsState.ClippingPath = state.SearchQueue;
            pathObj.GraphicsState.FillAlpha = state.FillAlpha;
            pathObj.GraphicsState.StrokeAlpha = state.StrokeAlpha;
            pathObj.GraphicsState.PrintPlugin = state.FreeSelection;
            this.visualObjects.Add(pathObj);
            this.currentPath = new List<PDFPathItem>();
        }

        /// <summary>
        /// Emits the clip as a path object marked IsClippingPath and makes it the state's current
        /// clip.
        /// </summary>
        private void AddClippingPath(PDFGraphicsState state, PDFContentStreamOperatorType op)
        {
            List<PDFPathItem> pathItems = this.TransformPathItems(state);
            PDFPathVisualObject pathObj = new PDFPathVisualObject();
            pathObj.PathItems = new PDFPathItemCollection(pathItems);
            pathObj.FillMode = (op == PDFContentStreamOperatorType.SetClipEvenOdd)
                ? PDFFillMode.FillOddEven : PDFFillMode.FillNonZero;
            // No pen or brush is set; the flag marks the object as a clip, which AddUnpaintedPath
            // checks.
            pathObj.IsClippingPath = true;
            pathObj.CTM = new PDFMatrix(state.CTM);
            pathObj.GraphicsState = new PDFVisualObjectGraphicsState();
            // Taken before the update below, so the new clip object refers to the clip that was
            // current when it was set.
            pathObj.GraphicsState.ClippingPath = state.SearchQueue;
            pathObj.GraphicsState.FillAlpha = state.FillAlpha;
            pathObj.GraphicsState.StrokeAlpha = state.StrokeAlpha;
            pathObj.GraphicsState.PrintPlugin = state.FreeSelection;
            this.visualObjects.Add(pathObj);
            // Kept on the current state object, so objects emitted later from this state are
            // clipped by it, and a pop of this state discards it.
            state.SearchQueue = pathObj;
        }

        /// <summary>
        /// Handles the end-path operator. An empty path emits nothing. A clip followed by end-path,
        /// the usual pattern for setting a clip alone, only clears the path, because the clip
        /// object was already emitted.
        /// </summary>
        private void AddUnpaintedPath(PDFGraphicsState state)
        {
            if (this.currentPath.Count == 0)
            {
                return;
            }
            // Only the last emitted object is checked, so any end-path that comes right after a
            // clipping path, with nothing emitted in between, is dropped.
            if (this.visualObjects.Count > 0)
            {
                PDFPathVisualObject prevPath = this.visualObjects[this.visualObjects.Count - 1] as PDFPathVisualObject;
                if (prevPath != null && prevPath.IsClippingPath)
                {
                    this.currentPath = new List<PDFPathItem>();
                    return;
                }
            }
            // Otherwise the path is emitted with no pen or brush.
            List<PDFPathItem> pathItems = this.TransformPathItems(state);
            PDFPathVisualObject pathObj = new PDFPathVisualObject();
            pathObj.PathItems = new PDFPathItemCollection(pathItems);
            pathObj.CTM = new PDFMatrix(state.CTM);
            pathObj.GraphicsState = new PDFVisualObjectGraphicsState();
            pathObj.GraphicsState.ClippingPath = state.SearchQueue;
            pathObj.GraphicsState.FillAlpha = state.FillAlpha;
            pathObj.GraphicsState.StrokeAlpha = state.StrokeAlpha;
            pathObj.GraphicsState.PrintPlugin = state.FreeSelection;
            this.visualObjects.Add(pathObj);
            this.currentPath = new List<PDFPathItem>();
        }
	}
}
