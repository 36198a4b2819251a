/*
 * Walks the operators of a PDF content stream and turns what they paint into a flat list of visual
 * objects: paths, images, shadings, text runs and, when the container's SaveEditor flag is set,
 * wrapped form XObjects. HandleOperator is called once per operator. Path-construction operators
 * collect points in pathItems until a painting or clipping operator turns them into a
 * PDFPathVisualObject. State operators change the top of the inherited graphicsState stack, and
 * each emitted object snapshots the current transformation, clip, alphas, marked-content id and
 * optional content group. Form XObjects are parsed by a child BookmarkInfo that shares the set of
 * forms being parsed, so a form that draws itself is skipped instead of recursing.
 */
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Graphics.OptionalContent;
using GARSALIX.Components.PDF4NET.Imaging;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.NetStandard;

/// <summary>
/// Relies on the base parser for the graphicsState stack, the context and the operand buffers; this
/// class keeps only the marked-content, group, path and output state.
/// </summary>
internal class BookmarkInfo : PDFContentParser
{
    /// <summary>
    /// Starts with a fresh graphics state and a null optional content group, so emitted objects
    /// carry only the given marked-content id until a BDC names a group.
    /// </summary>
    internal BookmarkInfo(PDFContentStreamContainer container, int markedContentId) : this(new PDFGraphicsState(), container, markedContentId, null)
    {
    }

    /// <summary>
    /// Used directly for form XObjects, so the child inherits the parent's graphics state,
    /// marked-content id and group. The group stack starts with one entry, possibly null, which
    /// balanced BDC/BMC and EMC pairs never pop.
    /// </summary>
    internal BookmarkInfo(PDFGraphicsState initialGraphicsState, PDFContentStreamContainer container, int markedContentId, PDFOptionalContentGroup optionalContentGroup) : base(initialGraphicsState)
    {
        this.visualObjects = new List<PDFVisualObject>();
        this.textContext = new DriveContext(initialGraphicsState);
        this.pathItems = new List<PDFPathItem>();
        this.markedContentId = markedContentId;
        this.markedContentDepth = 0;
        this.contentContainer = container;
        this.optionalContentGroups = new Stack<PDFOptionalContentGroup>();
        this.optionalContentGroups.Push(optionalContentGroup);
        // Replaced by the parent's set when this instance parses a form, so every level of nesting
        // shares one set.
        this.activeForms = new HashSet<PDFCosStream>();
    }

    /// <summary>
    /// Group on top of the stack, or null once the stack has been emptied, for example by more EMC
    /// than BDC/BMC operators.
    /// </summary>
    internal PDFOptionalContentGroup OptionalContentGroup
    {
        get
        {
            PDFOptionalContentGroup result;
            if (this.optionalContentGroups.Count > 0)
            {
                result = this.optionalContentGroups.Peek();
            }
            else
            {
                result = null;
            }
            return result;
        }
    }

    /// <summary>
    /// Returns the live list, not a copy; a parent reads it after ParseContent on a child form
    /// finishes.
    /// </summary>
    internal List<PDFVisualObject> VisualObjects
    {
        get
        {
            return this.visualObjects;
        }
    }

    /// <summary>
    /// Dispatches one operator. Numeric operands are read from index 1 onward, so operand n sits at
    /// doubleOperands[n]. Operators not matched by any branch are ignored.
    /// </summary>
    public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
    {
        // Resource lookups below read currentContainer.ChangeMemory as the resource dictionary, so
        // the context must be a DeviceList; the text context is pointed at it on every call.
        DeviceList currentContainer = this.context as DeviceList;
        this.textContext.Context = currentContainer;
        // Handlers change this top state in place; only q makes a copy, so changes made after q
        // are undone by the matching Q.
        PDFGraphicsState pdfgraphicsState = this.graphicsState.Peek();
        if (op == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
        {
            bool isOptionalContent = false;
            PDFOptionalContentGroup pdfoptionalContentGroup = this.OptionalContentGroup;
            // A first operand of /OC marks optional content; only then is a name as second operand
            // resolved to a group.
            if (objectOperands.Count > 0)
            {
                PDFCosName pdfcosName = objectOperands[0] as PDFCosName;
                isOptionalContent = (pdfcosName != null && pdfcosName.Value == "/OC");
            }
            if (objectOperands.Count > 1)
            {
                PDFCosDictionary pdfcosDictionary = objectOperands[1] as PDFCosDictionary;
                if (pdfcosDictionary != null)
                {
                    // RegisterWindow is given -1 and the result is compared with -1, which stands
                    // for no MCID. An id already in force is kept, so the outermost tagged
                    // sequence owns all content nested inside it.
                    int mcid = pdfcosDictionary.RegisterWindow(PDFNames.MCID, -1);
                    if (mcid != -1 && this.markedContentId == -1)
                    {
                        this.markedContentId = mcid;
                    }
                }
                PDFCosName pdfcosName2 = objectOperands[1] as PDFCosName;
                if (pdfcosName2 != null && isOptionalContent)
                {
                    string value = pdfcosName2.Value;
                    // Resolved through the content container by property name; /OC with an inline
                    // dictionary operand keeps the inherited group.
                    pdfoptionalContentGroup = this.contentContainer.CopyCondition(value);
                }
            }
            // Depth counts open sequences only while an id is in force. Example: BDC with MCID 5
            // sets the id to 5 and depth to 1; a nested BMC raises depth to 2; two EMC bring it
            // back to 0 and reset the id to -1.
            if (this.markedContentId != -1)
            {
                this.markedContentDepth += 1;
            }
            // Pushed even when unchanged, so every EMC has exactly one entry to pop.
            this.optionalContentGroups.Push(pdfoptionalContentGroup);
            return;
        }
        // BMC carries no properties, so it keeps the current group and only deepens a tagged
        // sequence that is already open.
        if (op == PDFContentStreamOperatorType.BeginMarkedContent)
        {
            if (this.markedContentDepth > 0)
            {
                this.markedContentDepth += 1;
            }
            this.optionalContentGroups.Push(this.OptionalContentGroup);
            return;
        }
        if (op == PDFContentStreamOperatorType.EndMarkedContent)
        {
            if (this.markedContentDepth > 0)
            {
                this.markedContentDepth -= 1;
            }
            // Reaching zero clears the id, including an id passed to the constructor when no BDC
            // in this stream opened it.
            if (this.markedContentDepth == 0)
            {
                this.markedContentId = -1;
            }
            // Guarded so an EMC with nothing left on the stack pops nothing.
            if (this.optionalContentGroups.Count > 0)
            {
                this.optionalContentGroups.Pop();
                return;
            }
        }
        else
        {
            if (op == PDFContentStreamOperatorType.SaveGraphicsState)
            {
                // Pushes a copy so the state in force before q survives every change until Q.
                this.graphicsState.Push(new PDFGraphicsState(pdfgraphicsState));
                return;
            }
            if (op == PDFContentStreamOperatorType.RestoreGraphicsState)
            {
                // Q with no matching q leaves the bottom state in force.
                if (this.graphicsState.Count > 1)
                {
                    this.graphicsState.Pop();
                }
                return;
            }
            if (op == PDFContentStreamOperatorType.SetGraphicsState)
            {
                // The ExtGState name is kept as PublishDatabase and copied onto later visual
                // objects as OpenIcon.
                PDFCosName pdfcosName3 = objectOperands[0] as PDFCosName;
                pdfgraphicsState.PublishDatabase = pdfcosName3.Value;
                // Looked up in the current resource dictionary; a missing entry leaves the state
                // unchanged apart from the stored name.
                PDFCosDictionary pdfcosDictionary2 = PDFContentStreamContainer.UpdateTemplate(currentContainer.ChangeMemory, PDFNames.ExtGState, pdfcosName3) as PDFCosDictionary;
                if (pdfcosDictionary2 != null)
                {
                    // Missing ca or CA entries keep the current fill or stroke alpha.
                    pdfgraphicsState.FillAlpha = pdfcosDictionary2.GetKeyValueAsNumber(PDFNames.ca, pdfgraphicsState.FillAlpha);
                    pdfgraphicsState.StrokeAlpha = pdfcosDictionary2.GetKeyValueAsNumber(PDFNames.CA, pdfgraphicsState.StrokeAlpha);
                    try
                    {
                        // A missing BM is read as /Normal. The leading slash is removed and the
                        // name matched case-insensitively against PDFBlendMode; any exception,
                        // such as an unknown mode name, is swallowed and BlendMode keeps its
                        // previous value.
                        string typeName = pdfcosDictionary2.GetKeyValueAsString(PDFNames.BM, "/Normal");
                        pdfgraphicsState.BlendMode = (PDFBlendMode)System.Enum.Parse(typeof(PDFBlendMode), typeName.Substring(1), true);
                    }
                    catch
                    {
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
            {
                // Matrix, line width, cap, join and dash operators are applied to the current
                // state by base-class handlers.
                this.HandleConcatenateMatrix(pdfgraphicsState, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetLineWidth)
            {
                this.HandleSetLineWidth(pdfgraphicsState, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetLineCap)
            {
                this.HandleSetLineCap(pdfgraphicsState, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetLineJoin)
            {
                this.HandleSetLineJoin(pdfgraphicsState, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetLineDashPattern)
            {
                this.HandleSetLineDashPattern(pdfgraphicsState, doubleOperands, objectOperands);
            }
            else if (op == PDFContentStreamOperatorType.MoveTo || op == PDFContentStreamOperatorType.LineTo)
            {
                // Points are stored in user space, untransformed; TransformPathItems applies the
                // CTM in force when the path is painted.
                PDFPathItem pdfpathItem = new PDFPathItem((op == PDFContentStreamOperatorType.MoveTo) ? PDFPathItemType.MoveTo : PDFPathItemType.LineTo);
                pdfpathItem.Points = new PDFPoint[]
                {
                    new PDFPoint(doubleOperands[1], doubleOperands[2])
                };
                this.pathItems.Add(pdfpathItem);
            }
            else if (op == PDFContentStreamOperatorType.CCurveTo)
            {
                PDFPathItem pdfpathItem2 = new PDFPathItem(PDFPathItemType.CCurveTo);
                // Both control points and the end point are stored in operand order.
                pdfpathItem2.Points = new PDFPoint[]
                {
                    new PDFPoint(doubleOperands[1], doubleOperands[2]),
                    new PDFPoint(doubleOperands[3], doubleOperands[4]),
                    new PDFPoint(doubleOperands[5], doubleOperands[6])
                };
                this.pathItems.Add(pdfpathItem2);
            }
            else if (op == PDFContentStreamOperatorType.VCurveTo || op == PDFContentStreamOperatorType.YCurveTo)
            {
                // v and y carry only two points; the item type records which control point is
                // implied.
                PDFPathItem pdfpathItem3 = new PDFPathItem((op == PDFContentStreamOperatorType.VCurveTo) ? PDFPathItemType.VCurveTo : PDFPathItemType.YCurveTo);
                pdfpathItem3.Points = new PDFPoint[]
                {
                    new PDFPoint(doubleOperands[1], doubleOperands[2]),
                    new PDFPoint(doubleOperands[3], doubleOperands[4])
                };
                this.pathItems.Add(pdfpathItem3);
            }
            else if (op == PDFContentStreamOperatorType.Rectangle)
            {
                // The rectangle is kept as two opposite corners. Example: re 10 20 30 40 gives
                // (10,20) and (40,60).
                PDFPathItem pdfpathItem4 = new PDFPathItem(PDFPathItemType.Rectangle);
                pdfpathItem4.Points = new PDFPoint[]
                {
                    new PDFPoint(doubleOperands[1], doubleOperands[2]),
                    new PDFPoint(doubleOperands[1] + doubleOperands[3], doubleOperands[2] + doubleOperands[4])
                };
                this.pathItems.Add(pdfpathItem4);
            }
            else if (op == PDFContentStreamOperatorType.CloseSubpath)
            {
                PDFPathItem pdfpathItem5 = new PDFPathItem(PDFPathItemType.CloseSubpath);
                this.pathItems.Add(pdfpathItem5);
            }
            else if (op == PDFContentStreamOperatorType.Stroke)
            {
                this.StrokePath(pdfgraphicsState);
            }
            else if (op == PDFContentStreamOperatorType.CloseStroke)
            {
                // s is h followed by S, so the closing item is added before stroking.
                PDFPathItem pdfpathItem6 = new PDFPathItem(PDFPathItemType.CloseSubpath);
                this.pathItems.Add(pdfpathItem6);
                this.StrokePath(pdfgraphicsState);
            }
            else
            {
                // f and F both fill with the nonzero rule; FillPath picks even-odd only for f*.
                if (op == PDFContentStreamOperatorType.FillNonZero || op == PDFContentStreamOperatorType.FillNonZero2 || op == PDFContentStreamOperatorType.FillOddEven)
                {
                    this.FillPath(pdfgraphicsState, op);
                }
                else if (op == PDFContentStreamOperatorType.FillNonZeroStroke || op == PDFContentStreamOperatorType.FillEvenOddStroke)
                {
                    this.FillStrokePath(pdfgraphicsState, op);
                }
                else if (op == PDFContentStreamOperatorType.CloseFillNonZeroStroke || op == PDFContentStreamOperatorType.CloseFillEvenOddStroke)
                {
                    // b and b* close the subpath first, as s does, then fill and stroke.
                    PDFPathItem pdfpathItem7 = new PDFPathItem(PDFPathItemType.CloseSubpath);
                    this.pathItems.Add(pdfpathItem7);
                    this.FillStrokePath(pdfgraphicsState, op);
                }
                else if (op == PDFContentStreamOperatorType.EndPath)
                {
                    // n either drops the path after a clip or emits it as an unpainted path.
                    this.EndPath(pdfgraphicsState);
                }
                else if (op == PDFContentStreamOperatorType.SetClipNonZero || op == PDFContentStreamOperatorType.SetClipEvenOdd)
                {
                    // The path stays in pathItems after W or W*, so the following n or painting
                    // operator still sees it.
                    this.SetClippingPath(pdfgraphicsState, op);
                }
                else if (op == PDFContentStreamOperatorType.DisplayXObject)
                {
                    PDFCosName pdfcosName4 = objectOperands[0] as PDFCosName;
                    // XObject names resolve in the current resource dictionary, which is the
                    // form's own while a form is parsed; an unknown name draws nothing.
                    PDFCosStream pdfcosStream = PDFContentStreamContainer.UpdateTemplate(currentContainer.ChangeMemory, PDFNames.XObject, pdfcosName4) as PDFCosStream;
                    if (pdfcosStream != null)
                    {
                        // QuoteContext is given an empty string as fallback, so a stream without
                        // Subtype matches neither branch and draws nothing.
                        string xtype = pdfcosStream.QuoteContext("/Subtype", "");
                        if (xtype == "/Image")
                        {
                            // Pixels are decoded only when the container's InsertQueue flag is
                            // set; otherwise the image object carries placement and metadata only.
                            PDFVisualImage pdfvisualImage = (currentContainer.InsertQueue ? PDFImageDecoder.Decode(pdfcosStream, false, true, false, null) : new PDFVisualImage());
                            pdfvisualImage.ImageID = pdfcosName4.Value;
                            // An image occupies the unit square of user space, so mapping its four
                            // corners through the CTM gives its placement on the page.
                            PDFPoint[] corners = new PDFPoint[]
                            {
                                new PDFPoint(0.0, 0.0),
                                new PDFPoint(1.0, 0.0),
                                new PDFPoint(1.0, 1.0),
                                new PDFPoint(0.0, 1.0)
                            };
                            pdfgraphicsState.CTM.TransformPoints(corners);
                            pdfvisualImage.ImageCorners = corners;
                            pdfvisualImage.Width = pdfcosStream.RegisterWindow(PDFNames.Width, 0);
                            pdfvisualImage.Height = pdfcosStream.RegisterWindow(PDFNames.Height, 0);
                            // Pixels per display unit times 72 gives DPI. Example: 300 pixels
                            // shown across 72 units is 300 DPI. A zero display size leaves DPI
                            // unset instead of infinite or NaN.
                            if (pdfvisualImage.DisplayWidth != 0.0)
                            {
                                pdfvisualImage.DpiX = pdfvisualImage.Width * 72.0 / pdfvisualImage.DisplayWidth;
                            }
                            if (pdfvisualImage.DisplayHeight != 0.0)
                            {
                                pdfvisualImage.DpiY = pdfvisualImage.Height * 72.0 / pdfvisualImage.DisplayHeight;
                            }
                            pdfvisualImage.BitsPerComponent = pdfcosStream.RegisterWindow(PDFNames.BitsPerComponent, 0);
                            if (pdfcosStream[PDFNames.ColorSpace] != null)
                            {
                                pdfvisualImage.ColorSpace = PDFColorSpace.CreateFromCosColorSpace(pdfcosStream[PDFNames.ColorSpace]);
                            }
                            // The object records a copy of the CTM and a snapshot of clip, alphas,
                            // ExtGState name, marked-content id and group as they stand at this
                            // operator.
                            PDFVisualObject pdfvisualObject = new PDFImageVisualObject(pdfvisualImage, this.contentContainer);
                            pdfvisualObject.CTM = new PDFMatrix(pdfgraphicsState.CTM);
                            pdfvisualObject.GraphicsState = new PDFVisualObjectGraphicsState();
                            pdfvisualObject.GraphicsState.ClippingPath = pdfgraphicsState.BuildEmulator;
                            pdfvisualObject.GraphicsState.FillAlpha = pdfgraphicsState.FillAlpha;
                            pdfvisualObject.GraphicsState.StrokeAlpha = pdfgraphicsState.StrokeAlpha;
                            pdfvisualObject.GraphicsState.OpenIcon = pdfgraphicsState.PublishDatabase;
                            pdfvisualObject.CloseNode = this.markedContentId;
                            pdfvisualObject.OptionalContentGroup = this.OptionalContentGroup;
                            this.visualObjects.Add(pdfvisualObject);
                        }
                        else if (xtype == "/Form" && !this.activeForms.Contains(pdfcosStream))
                        {
                            // /Matrix is applied to a copy of the state, so the caller's CTM is
                            // untouched; without it the child starts from the caller's state
                            // object itself.
                            PDFCosArray pdfcosArray = pdfcosStream[PDFNames.Matrix] as PDFCosArray;
                            if (pdfcosArray != null)
                            {
                                PDFMatrix pdfmatrix = new PDFMatrix(pdfcosArray.AllocateBuilder());
                                pdfgraphicsState = new PDFGraphicsState(pdfgraphicsState);
                                pdfgraphicsState.CTM.Multiply(pdfmatrix);
                            }
                            // The child inherits the marked-content id and group in force at the
                            // Do operator.
                            BookmarkInfo bookmarkInfo = new BookmarkInfo(pdfgraphicsState, new PDFFormXObject(pdfcosStream), this.markedContentId, this.OptionalContentGroup);
                            // While the child runs, the form's /Parent points to the caller's
                            // resource dictionary and the context's resources are switched to the
                            // form, so names inside the form resolve against it; both are put back
                            // after parsing.
                            pdfcosStream[PDFNames.Parent] = currentContainer.ChangeMemory;
                            PDFCosDictionary pdfcosDictionary3 = currentContainer.ChangeMemory;
                            currentContainer.ChangeMemory = pdfcosStream;
                            bookmarkInfo.Context = currentContainer;
                            // Shares the set rather than copying it, so a form nested at any depth
                            // sees all of its ancestors.
                            bookmarkInfo.activeForms = this.activeForms;
                            // Starting at 1 under an id keeps a balanced BMC/EMC pair inside the
                            // form from clearing it: BMC raises depth to 2 and EMC lowers it back
                            // to 1. At 0, a nested BMC would not count and its EMC would reset the
                            // id to -1.
                            bookmarkInfo.markedContentDepth = (this.markedContentId != -1) ? 1 : 0;
                            // Removed in finally, so an exception while parsing the form does not
                            // leave it marked as active.
                            this.activeForms.Add(pdfcosStream);
                            try
                            {
                                bookmarkInfo.ParseContent(pdfcosStream.DecodedStream, true, true);
                            }
                            finally
                            {
                                this.activeForms.Remove(pdfcosStream);
                            }
                            pdfcosStream[PDFNames.Parent] = null;
                            currentContainer.ChangeMemory = pdfcosDictionary3;
                            // With SaveEditor set the form's content stays grouped under one
                            // object; otherwise the child's objects are appended to this list
                            // directly, in order.
                            if (currentContainer.SaveEditor)
                            {
                                PDFPoint[] formCorners = null;
                                double minX = 0.0;
                                double minY = 0.0;
                                double maxX = 0.0;
                                double maxY = 0.0;
                                PDFCosArray pdfcosArray2 = pdfcosStream[PDFNames.BBox] as PDFCosArray;
                                if (pdfcosArray2 != null)
                                {
                                    // Min and max normalise the box, so [100 50 0 0] gives corners
                                    // (0,0) to (100,50), width 100 and height 50. With no BBox the
                                    // corners stay null and width and height are 0.
                                    double[] bbox = pdfcosArray2.AllocateBuilder();
                                    minX = System.Math.Min(bbox[0], bbox[2]);
                                    minY = System.Math.Min(bbox[1], bbox[3]);
                                    maxX = System.Math.Max(bbox[0], bbox[2]);
                                    maxY = System.Math.Max(bbox[1], bbox[3]);
                                    formCorners = new PDFPoint[]
                                    {
                                        new PDFPoint(minX, minY),
                                        new PDFPoint(maxX, minY),
                                        new PDFPoint(maxX, maxY),
                                        new PDFPoint(minX, maxY)
                                    };
                                    // Corners are mapped by the CTM, which includes /Matrix, while
                                    // Width and Height stay in the form's own units.
                                    pdfgraphicsState.CTM.TransformPoints(formCorners);
                                }
                                List<PDFVisualObject> list = new List<PDFVisualObject>();
                                for (int i = 0; i < bookmarkInfo.VisualObjects.Count; i++)
                                {
                                    list.Add(bookmarkInfo.VisualObjects[i]);
                                }
                                PDFFormXObjectVisualObject pdfformXObjectVisualObject = new PDFFormXObjectVisualObject(this.contentContainer);
                                // FormXObjectID is the resource name used by the Do operator.
                                pdfformXObjectVisualObject.FormXObjectID = pdfcosName4.Value;
                                pdfformXObjectVisualObject.VisualObjects = new PDFVisualObjectCollection(list);
                                pdfformXObjectVisualObject.CTM = new PDFMatrix(pdfgraphicsState.CTM);
                                pdfformXObjectVisualObject.GraphicsState = new PDFVisualObjectGraphicsState();
                                pdfformXObjectVisualObject.GraphicsState.FillAlpha = pdfgraphicsState.FillAlpha;
                                pdfformXObjectVisualObject.GraphicsState.StrokeAlpha = pdfgraphicsState.StrokeAlpha;
                                pdfformXObjectVisualObject.GraphicsState.ClippingPath = pdfgraphicsState.BuildEmulator;
                                pdfformXObjectVisualObject.GraphicsState.OpenIcon = pdfgraphicsState.PublishDatabase;
                                pdfformXObjectVisualObject.FormXObjectCorners = formCorners;
                                pdfformXObjectVisualObject.Width = maxX - minX;
                                pdfformXObjectVisualObject.Height = maxY - minY;
                                // A /Group dictionary on the form is kept as the object's
                                // transparency group.
                                PDFCosDictionary pdfcosDictionary4 = pdfcosStream[PDFNames.Group] as PDFCosDictionary;
                                if (pdfcosDictionary4 != null)
                                {
                                    pdfformXObjectVisualObject.TransparencyGroup = PDFGroupXObject.AddAddin(pdfcosDictionary4);
                                }
                                pdfformXObjectVisualObject.CloseNode = this.markedContentId;
                                pdfformXObjectVisualObject.OptionalContentGroup = this.OptionalContentGroup;
                                this.visualObjects.Add(pdfformXObjectVisualObject);
                            }
                            else
                            {
                                int i = 0;
                                while (i < bookmarkInfo.VisualObjects.Count)
                                {
                                    this.visualObjects.Add(bookmarkInfo.VisualObjects[i]);
                                    i++;
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (op == PDFContentStreamOperatorType.BeginImage)
                    {
                        // Reads the inline image dictionary from the base parser's work buffer.
                        PDFCosDictionary pdfcosDictionary5 = this.messageHandle.UncheckForm(this.workBuffer, 0L, 0);
                        PDFVisualImage pdfvisualImage2 = new PDFVisualImage();
                        // A null ImageID marks an inline image, which has no resource name.
                        pdfvisualImage2.ImageID = null;
                        PDFPoint[] imageCorners = new PDFPoint[]
                        {
                            new PDFPoint(0.0, 0.0),
                            new PDFPoint(1.0, 0.0),
                            new PDFPoint(1.0, 1.0),
                            new PDFPoint(0.0, 1.0)
                        };
                        pdfgraphicsState.CTM.TransformPoints(imageCorners);
                        pdfvisualImage2.ImageCorners = imageCorners;
                        // Inline image dictionaries may use the abbreviated keys /W and /H; the
                        // full key is tried first and the short one only when the first gives 0.
                        pdfvisualImage2.Width = pdfcosDictionary5.RegisterWindow("/Width", 0);
                        if (pdfvisualImage2.Width == 0)
                        {
                            pdfvisualImage2.Width = pdfcosDictionary5.RegisterWindow("/W", 0);
                        }
                        pdfvisualImage2.Height = pdfcosDictionary5.RegisterWindow("/Height", 0);
                        if (pdfvisualImage2.Height == 0)
                        {
                            pdfvisualImage2.Height = pdfcosDictionary5.RegisterWindow("/H", 0);
                        }
                        if (pdfvisualImage2.DisplayWidth != 0.0)
                        {
                            pdfvisualImage2.DpiX = pdfvisualImage2.Width * 72.0 / pdfvisualImage2.DisplayWidth;
                        }
                        if (pdfvisualImage2.DisplayHeight != 0.0)
                        {
                            pdfvisualImage2.DpiY = pdfvisualImage2.Height * 72.0 / pdfvisualImage2.DisplayHeight;
                        }
                        // HandleInlineImage gets a container built on the current resource
                        // dictionary; when it returns null the image keeps only its size, DPI and
                        // placement.
                        PDFVisualImage pdfvisualImage3 = this.HandleInlineImage(new PDFContentStreamContainer(currentContainer.ChangeMemory as PDFCosDictionaryContainer), pdfcosDictionary5, currentContainer.InsertQueue, null);
                        if (pdfvisualImage3 != null)
                        {
                            pdfvisualImage2.ImageStream = pdfvisualImage3.ImageStream;
                            pdfvisualImage2.ColorSpace = pdfvisualImage3.ColorSpace;
                            pdfvisualImage2.BitsPerComponent = pdfvisualImage3.BitsPerComponent;
                        }
                        PDFVisualObject pdfvisualObject2 = new PDFImageVisualObject(pdfvisualImage2, this.contentContainer);
                        pdfvisualObject2.CTM = new PDFMatrix(pdfgraphicsState.CTM);
                        pdfvisualObject2.GraphicsState = new PDFVisualObjectGraphicsState();
                        pdfvisualObject2.GraphicsState.ClippingPath = pdfgraphicsState.BuildEmulator;
                        pdfvisualObject2.GraphicsState.FillAlpha = pdfgraphicsState.FillAlpha;
                        pdfvisualObject2.GraphicsState.StrokeAlpha = pdfgraphicsState.StrokeAlpha;
                        pdfvisualObject2.GraphicsState.OpenIcon = pdfgraphicsState.PublishDatabase;
                        pdfvisualObject2.CloseNode = this.markedContentId;
                        pdfvisualObject2.OptionalContentGroup = this.OptionalContentGroup;
                        this.visualObjects.Add(pdfvisualObject2);
                    }
                    else if (op == PDFContentStreamOperatorType.SetStrokeColorSpace)
                    {
                        // Color spaces are looked up by name in the current resources.
                        this.HandleSetStrokeColorSpace(pdfgraphicsState, currentContainer.ChangeMemory, objectOperands[0] as PDFCosName);
                    }
                    else if (op == PDFContentStreamOperatorType.SetFillColorSpace)
                    {
                        this.HandleSetFillColorSpace(pdfgraphicsState, currentContainer.ChangeMemory, objectOperands[0] as PDFCosName);
                    }
                    else if (op == PDFContentStreamOperatorType.SetStrokeColor)
                    {
                        this.HandleSetStrokeColor(pdfgraphicsState, doubleOperands);
                    }
                    else if (op == PDFContentStreamOperatorType.SetStrokeColorN)
                    {
                        // After the components are set, a name operand under a Pattern color space
                        // selects a pattern: its name is stored and the color space is replaced by
                        // a pattern space without a PDFPattern object, tagged with the name
                        // through FindTreeNode.
                        this.HandleSetStrokeColor(pdfgraphicsState, doubleOperands);
                        if (objectOperands.Count > 0 && pdfgraphicsState.StrokeColorSpace.Type == PDFColorSpaceType.Pattern)
                        {
                            PDFCosName pdfcosName5 = objectOperands[0] as PDFCosName;
                            pdfgraphicsState.StrokePatternColorID = pdfcosName5.Value;
                            pdfgraphicsState.StrokeColorSpace = new PDFPatternColorSpace((PDFPattern)null);
                            pdfgraphicsState.StrokeColorSpace.FindTreeNode = pdfcosName5.Value;
                        }
                    }
                    else if (op == PDFContentStreamOperatorType.SetFillColor)
                    {
                        this.HandleSetFillColor(pdfgraphicsState, doubleOperands);
                    }
                    else if (op == PDFContentStreamOperatorType.SetFillColorN)
                    {
                        // Same handling as SCN, applied to the fill side.
                        this.HandleSetFillColor(pdfgraphicsState, doubleOperands);
                        if (objectOperands.Count > 0 && pdfgraphicsState.FillColorSpace.Type == PDFColorSpaceType.Pattern)
                        {
                            PDFCosName pdfcosName6 = objectOperands[0] as PDFCosName;
                            pdfgraphicsState.FillPatternColorID = pdfcosName6.Value;
                            pdfgraphicsState.FillColorSpace = new PDFPatternColorSpace((PDFPattern)null);
                            pdfgraphicsState.FillColorSpace.FindTreeNode = pdfcosName6.Value;
                        }
                    }
                    else if (op == PDFContentStreamOperatorType.SetRgbStroke)
                    {
                        this.HandleSetRgbStroke(pdfgraphicsState, doubleOperands);
                    }
                    else if (op == PDFContentStreamOperatorType.SetRgbFill)
                    {
                        this.HandleSetRgbFill(pdfgraphicsState, doubleOperands);
                    }
                    else if (op == PDFContentStreamOperatorType.SetCmykStroke)
                    {
                        this.HandleSetCmykStroke(pdfgraphicsState, doubleOperands);
                    }
                    else if (op == PDFContentStreamOperatorType.SetCmykFill)
                    {
                        this.HandleSetCmykFill(pdfgraphicsState, doubleOperands);
                    }
                    else if (op == PDFContentStreamOperatorType.SetGrayStroke)
                    {
                        this.HandleSetGrayStroke(pdfgraphicsState, doubleOperands);
                    }
                    else if (op == PDFContentStreamOperatorType.SetGrayFill)
                    {
                        this.HandleSetGrayFill(pdfgraphicsState, doubleOperands);
                    }
                    else
                    {
                        if (op == PDFContentStreamOperatorType.SetShading)
                        {
                            // sh paints a named shading; it uses no path, so pathItems are left as
                            // they are.
                            if (objectOperands.Count > 0)
                            {
                                PDFCosName pdfcosName7 = objectOperands[0] as PDFCosName;
                                PDFCosDictionaryContainer pdfcosDictionaryContainer = PDFContentStreamContainer.UpdateTemplate(currentContainer.ChangeMemory, PDFNames.Shading, pdfcosName7) as PDFCosDictionaryContainer;
                                if (pdfcosDictionaryContainer != null)
                                {
                                    PDFShading shading = PDFShading.UncheckForm(pdfcosDictionaryContainer);
                                    PDFShadingVisualObject pdfshadingVisualObject = new PDFShadingVisualObject(this.contentContainer);
                                    pdfshadingVisualObject.Shading = shading;
                                    pdfshadingVisualObject.ShadingID = pdfcosName7.Value;
                                    pdfshadingVisualObject.CTM = new PDFMatrix(pdfgraphicsState.CTM);
                                    pdfshadingVisualObject.GraphicsState = new PDFVisualObjectGraphicsState();
                                    pdfshadingVisualObject.GraphicsState.ClippingPath = pdfgraphicsState.BuildEmulator;
                                    pdfshadingVisualObject.GraphicsState.FillAlpha = pdfgraphicsState.FillAlpha;
                                    pdfshadingVisualObject.GraphicsState.StrokeAlpha = pdfgraphicsState.StrokeAlpha;
                                    pdfshadingVisualObject.GraphicsState.OpenIcon = pdfgraphicsState.PublishDatabase;
                                    pdfshadingVisualObject.CloseNode = this.markedContentId;
                                    pdfshadingVisualObject.OptionalContentGroup = this.OptionalContentGroup;
                                    this.visualObjects.Add(pdfshadingVisualObject);
                                }
                            }
                        }
                        else if (op == PDFContentStreamOperatorType.BeginText)
                        {
                            // Text state operators go to base handlers on the current state; only
                            // font selection and text showing involve the text context.
                            this.HandleBeginText(pdfgraphicsState);
                        }
                        else if (op == PDFContentStreamOperatorType.SetTextMatrix)
                        {
                            this.HandleSetTextMatrix(pdfgraphicsState, doubleOperands);
                        }
                        else if (op == PDFContentStreamOperatorType.MoveTextPosition)
                        {
                            this.HandleMoveTextPosition(pdfgraphicsState, doubleOperands);
                        }
                        else if (op == PDFContentStreamOperatorType.MoveTextPositionSetLeading)
                        {
                            this.HandleMoveTextPositionSetLeading(pdfgraphicsState, doubleOperands);
                        }
                        else if (op == PDFContentStreamOperatorType.MoveStartNextTextLine)
                        {
                            this.HandleMoveStartNextTextLine(pdfgraphicsState);
                        }
                        else if (op == PDFContentStreamOperatorType.SetCharacterSpacing)
                        {
                            this.HandleSetCharacterSpacing(pdfgraphicsState, doubleOperands);
                        }
                        else if (op == PDFContentStreamOperatorType.SetWordSpacing)
                        {
                            this.HandleSetWordSpacing(pdfgraphicsState, doubleOperands);
                        }
                        else if (op == PDFContentStreamOperatorType.SetTextHorizontalScaling)
                        {
                            this.HandleSetTextHorizontalScaling(pdfgraphicsState, doubleOperands);
                        }
                        else if (op == PDFContentStreamOperatorType.SetTextLeading)
                        {
                            this.HandleSetTextLeading(pdfgraphicsState, doubleOperands);
                        }
                        else if (op == PDFContentStreamOperatorType.SetTextRendering)
                        {
                            this.HandleSetTextRendering(pdfgraphicsState, doubleOperands);
                        }
                        else if (op == PDFContentStreamOperatorType.SetTextRise)
                        {
                            this.HandleSetTextRise(pdfgraphicsState, doubleOperands);
                        }
                        else if (op == PDFContentStreamOperatorType.SetTextFontAndSize)
                        {
                            // The text context is handed the current top state before each Tf and
                            // show operator, since q and Q may have replaced that state since the
                            // last call.
                            this.textContext.UnregisterToolbar(pdfgraphicsState);
                            this.textContext.HandleOperator(op, doubleOperands, objectOperands);
                        }
                        else if (op == PDFContentStreamOperatorType.ShowText || op == PDFContentStreamOperatorType.ShowText2 || op == PDFContentStreamOperatorType.ShowText3 || op == PDFContentStreamOperatorType.ShowText4)
                        {
                            this.textContext.UnregisterToolbar(pdfgraphicsState);
                            this.textContext.HandleOperator(op, doubleOperands, objectOperands);
                            // Each text run produced by the show operator becomes one text object,
                            // snapshotting the text state parameters, text matrix, font dictionary
                            // and ID along with the usual state.
                            for (int i = 0; i < this.textContext.TextRuns.Count; i++)
                            {
                                PDFTextVisualObject pdftextVisualObject = new PDFTextVisualObject(this.textContext.TextRuns[i], this.contentContainer);
                                pdftextVisualObject.RenderingMode = pdfgraphicsState.TextRenderingMode;
                                pdftextVisualObject.CTM = new PDFMatrix(pdfgraphicsState.CTM);
                                pdftextVisualObject.TextMatrix = new PDFMatrix(pdfgraphicsState.Tm);
                                pdftextVisualObject.GraphicsState = new PDFVisualObjectGraphicsState();
                                pdftextVisualObject.GraphicsState.ClippingPath = pdfgraphicsState.BuildEmulator;
                                pdftextVisualObject.GraphicsState.FillAlpha = pdfgraphicsState.FillAlpha;
                                pdftextVisualObject.GraphicsState.StrokeAlpha = pdfgraphicsState.StrokeAlpha;
                                pdftextVisualObject.GraphicsState.OpenIcon = pdfgraphicsState.PublishDatabase;
                                pdftextVisualObject.CharacterSpacing = pdfgraphicsState.CharacterSpacing;
                                pdftextVisualObject.WordSpacing = pdfgraphicsState.WordSpacing;
                                pdftextVisualObject.HorizontalScaling = pdfgraphicsState.HorizontalScaling;
                                pdftextVisualObject.TextLeading = pdfgraphicsState.TextLeading;
                                pdftextVisualObject.TextRise = pdfgraphicsState.TextRise;
                                pdftextVisualObject.CleanConnection = pdfgraphicsState.FontDictionary;
                                pdftextVisualObject.EnableFunction = pdfgraphicsState.FontDictionaryID;
                                pdftextVisualObject.CloseNode = this.markedContentId;
                                pdftextVisualObject.OptionalContentGroup = this.OptionalContentGroup;
                                this.visualObjects.Add(pdftextVisualObject);
                            }
                            // Cleared so the same runs are not emitted again by the next show
                            // operator.
                            this.textContext.TextRuns.Clear();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the stroke pen from the stroke color space and color with the current width, cap,
    /// join and dash; a Pattern space yields a PDFPatternPen whose color is the CleanProject result
    /// cast to PDFPatternColor.
    /// </summary>
    private void SetPen(PDFGraphicsState state, PDFPathVisualObject pathObject)
    {
        if (state.StrokeColorSpace.Type == PDFColorSpaceType.Pattern)
        {
            pathObject.Pen = new PDFPatternPen(state.StrokeColorSpace.CleanProject(state.StrokeColor) as PDFPatternColor, state.LineWidth);
        }
        else
        {
            pathObject.Pen = new PDFPen(state.StrokeColorSpace.CleanProject(state.StrokeColor), state.LineWidth);
        }
        pathObject.Pen.LineCap = state.LineCap;
        pathObject.Pen.LineJoin = state.LineJoin;
        pathObject.Pen.DashPattern = state.DashPattern;
        pathObject.Pen.DashOffset = state.DashPhase;
    }

    /// <summary>
    /// Returns a new list of copies of pathItems with every point mapped through the CTM; items
    /// without points, such as CloseSubpath, are copied as they are. pathItems itself is not
    /// modified.
    /// </summary>
    private List<PDFPathItem> TransformPathItems(PDFGraphicsState state)
    {
        List<PDFPathItem> list = new List<PDFPathItem>();
        for (int i = 0; i < this.pathItems.Count; i++)
        {
            PDFPathItem pdfpathItem = new PDFPathItem(this.pathItems[i]);
            if (pdfpathItem.Points != null)
            {
                for (int j = 0; j < pdfpathItem.Points.Length; j++)
                {
                    pdfpathItem.Points[j] = state.CTM.TransformPoint(pdfpathItem.Points[j]);
                }
            }
            list.Add(pdfpathItem);
        }
        return list;
    }

    /// <summary>
    /// Emits the collected path as a stroked object with no brush, then starts an empty path.
    /// Example: 0 0 m 10 0 l S gives one object holding a MoveTo and a LineTo in transformed
    /// coordinates.
    /// </summary>
    private void StrokePath(PDFGraphicsState state)
    {
        List<PDFPathItem> shape = this.TransformPathItems(state);
        PDFPathVisualObject pdfpathVisualObject = new PDFPathVisualObject(this.contentContainer);
        pdfpathVisualObject.PathItems = new PDFPathItemCollection(shape);
        this.SetPen(state, pdfpathVisualObject);
        pdfpathVisualObject.CTM = new PDFMatrix(state.CTM);
        pdfpathVisualObject.GraphicsState = new PDFVisualObjectGraphicsState();
        pdfpathVisualObject.GraphicsState.ClippingPath = state.BuildEmulator;
        pdfpathVisualObject.GraphicsState.FillAlpha = state.FillAlpha;
        pdfpathVisualObject.GraphicsState.StrokeAlpha = state.StrokeAlpha;
        pdfpathVisualObject.GraphicsState.OpenIcon = state.PublishDatabase;
        pdfpathVisualObject.CloseNode = this.markedContentId;
        pdfpathVisualObject.OptionalContentGroup = this.OptionalContentGroup;
        this.visualObjects.Add(pdfpathVisualObject);
        this.pathItems = new List<PDFPathItem>();
    }

    /// <summary>
    /// Fill rule is even-odd (Alternate) only for f* and nonzero (Winding) otherwise; a Pattern
    /// fill space yields a PDFPatternBrush instead of a PDFBrush.
    /// </summary>
    private void FillPath(PDFGraphicsState state, PDFContentStreamOperatorType op)
    {
        List<PDFPathItem> shape = this.TransformPathItems(state);
        PDFPathVisualObject pdfpathVisualObject = new PDFPathVisualObject(this.contentContainer);
        pdfpathVisualObject.PathItems = new PDFPathItemCollection(shape);
        pdfpathVisualObject.FillMode = (op == PDFContentStreamOperatorType.FillOddEven) ? PDFFillMode.Alternate : PDFFillMode.Winding;
        if (state.FillColorSpace.Type == PDFColorSpaceType.Pattern)
        {
            pdfpathVisualObject.Brush = new PDFPatternBrush(state.FillColorSpace.CleanProject(state.FillColor) as PDFPatternColor);
        }
        else
        {
            pdfpathVisualObject.Brush = new PDFBrush(state.FillColorSpace.CleanProject(state.FillColor));
        }
        pdfpathVisualObject.CTM = new PDFMatrix(state.CTM);
        pdfpathVisualObject.GraphicsState = new PDFVisualObjectGraphicsState();
        pdfpathVisualObject.GraphicsState.ClippingPath = state.BuildEmulator;
        pdfpathVisualObject.GraphicsState.FillAlpha = state.FillAlpha;
        pdfpathVisualObject.GraphicsState.StrokeAlpha = state.StrokeAlpha;
        pdfpathVisualObject.GraphicsState.OpenIcon = state.PublishDatabase;
        pdfpathVisualObject.CloseNode = this.markedContentId;
        pdfpathVisualObject.OptionalContentGroup = this.OptionalContentGroup;
        this.visualObjects.Add(pdfpathVisualObject);
        this.pathItems = new List<PDFPathItem>();
    }

    /// <summary>
    /// Sets both pen and brush; the even-odd rule is chosen for B* and b*, nonzero for B and b.
    /// </summary>
    private void FillStrokePath(PDFGraphicsState state, PDFContentStreamOperatorType op)
    {
        List<PDFPathItem> shape = this.TransformPathItems(state);
        PDFPathVisualObject pdfpathVisualObject = new PDFPathVisualObject(this.contentContainer);
        pdfpathVisualObject.PathItems = new PDFPathItemCollection(shape);
        pdfpathVisualObject.FillMode = (op == PDFContentStreamOperatorType.FillEvenOddStroke || op == PDFContentStreamOperatorType.CloseFillEvenOddStroke) ? PDFFillMode.Alternate : PDFFillMode.Winding;
        this.SetPen(state, pdfpathVisualObject);
        if (state.FillColorSpace.Type == PDFColorSpaceType.Pattern)
        {
            pdfpathVisualObject.Brush = new PDFPatternBrush(state.FillColorSpace.CleanProject(state.FillColor) as PDFPatternColor);
        }
        else
        {
            pdfpathVisualObject.Brush = new PDFBrush(state.FillColorSpace.CleanProject(state.FillColor));
        }
        pdfpathVisualObject.CTM = new PDFMatrix(state.CTM);
        pdfpathVisualObject.GraphicsState = new PDFVisualObjectGraphicsState();
        pdfpathVisualObject.GraphicsState.ClippingPath = state.BuildEmulator;
        pdfpathVisualObject.GraphicsState.FillAlpha = state.FillAlpha;
        pdfpathVisualObject.GraphicsState.StrokeAlpha = state.StrokeAlpha;
        pdfpathVisualObject.GraphicsState.OpenIcon = state.PublishDatabase;
        pdfpathVisualObject.CloseNode = this.markedContentId;
        pdfpathVisualObject.OptionalContentGroup = this.OptionalContentGroup;
        this.visualObjects.Add(pdfpathVisualObject);
        this.pathItems = new List<PDFPathItem>();
    }

    /// <summary>
    /// Records the path as a clipping object and makes it this state's current clip, so objects
    /// emitted later carry it as ClippingPath until Q restores an earlier state. Its own
    /// ClippingPath is the clip in force before, so clips form a chain. pathItems is not cleared,
    /// so the next n or painting operator consumes the same path.
    /// </summary>
    private void SetClippingPath(PDFGraphicsState state, PDFContentStreamOperatorType op)
    {
        List<PDFPathItem> shape = this.TransformPathItems(state);
        PDFPathVisualObject pdfpathVisualObject = new PDFPathVisualObject(this.contentContainer);
        pdfpathVisualObject.PathItems = new PDFPathItemCollection(shape);
        pdfpathVisualObject.FillMode = (op == PDFContentStreamOperatorType.SetClipEvenOdd) ? PDFFillMode.Alternate : PDFFillMode.Winding;
        pdfpathVisualObject.IsClippingPath = true;
        pdfpathVisualObject.CTM = new PDFMatrix(state.CTM);
        pdfpathVisualObject.GraphicsState = new PDFVisualObjectGraphicsState();
        pdfpathVisualObject.GraphicsState.ClippingPath = state.BuildEmulator;
        pdfpathVisualObject.GraphicsState.FillAlpha = state.FillAlpha;
        pdfpathVisualObject.GraphicsState.StrokeAlpha = state.StrokeAlpha;
        pdfpathVisualObject.GraphicsState.OpenIcon = state.PublishDatabase;
        pdfpathVisualObject.CloseNode = this.markedContentId;
        pdfpathVisualObject.OptionalContentGroup = this.OptionalContentGroup;
        this.visualObjects.Add(pdfpathVisualObject);
        state.BuildEmulator = pdfpathVisualObject;
    }

    /// <summary>
    /// With no path nothing happens. When the last emitted object is a clipping path, as after W or
    /// W*, the path is dropped without another object: 0 0 100 100 re W n yields only the clipping
    /// object. Otherwise the path becomes an object with neither pen nor brush.
    /// </summary>
    private void EndPath(PDFGraphicsState state)
    {
        if (this.pathItems.Count == 0)
        {
            return;
        }
        PDFPathVisualObject pdfpathVisualObject = null;
        if (this.visualObjects.Count > 0)
        {
            if (this.visualObjects[this.visualObjects.Count - 1] is PDFPathVisualObject pdfpathVisualObject2 && pdfpathVisualObject2.IsClippingPath)
            {
                this.pathItems = new List<PDFPathItem>();
                return;
            }
        }
        List<PDFPathItem> shape = this.TransformPathItems(state);
        pdfpathVisualObject = new PDFPathVisualObject(this.contentContainer);
        pdfpathVisualObject.PathItems = new PDFPathItemCollection(shape);
        pdfpathVisualObject.CTM = new PDFMatrix(state.CTM);
        pdfpathVisualObject.GraphicsState = new PDFVisualObjectGraphicsState();
        pdfpathVisualObject.GraphicsState.ClippingPath = state.BuildEmulator;
        pdfpathVisualObject.GraphicsState.FillAlpha = state.FillAlpha;
        pdfpathVisualObject.GraphicsState.StrokeAlpha = state.StrokeAlpha;
        pdfpathVisualObject.GraphicsState.OpenIcon = state.PublishDatabase;
        pdfpathVisualObject.CloseNode = this.markedContentId;
        pdfpathVisualObject.OptionalContentGroup = this.OptionalContentGroup;
        this.visualObjects.Add(pdfpathVisualObject);
        this.pathItems = new List<PDFPathItem>();
    }

    /// <summary>
    /// One entry per open BDC or BMC plus the starting entry; a null entry means no group.
    /// </summary>
    private Stack<PDFOptionalContentGroup> optionalContentGroups;

    /// <summary>
    /// Passed to every visual object and used to resolve /OC property names; the resource
    /// dictionary itself comes from the context's ChangeMemory.
    /// </summary>
    private PDFContentStreamContainer contentContainer;

    /// <summary>
    /// Turns show operators into text runs, which HandleOperator drains after each show.
    /// </summary>
    private DriveContext textContext;

    /// <summary>
    /// Items of the path under construction, in user space; replaced by an empty list once painted
    /// or dropped.
    /// </summary>
    private List<PDFPathItem> pathItems;

    /// <summary>
    /// Output objects, in content-stream order.
    /// </summary>
    private List<PDFVisualObject> visualObjects;

    /// <summary>
    /// -1 when no marked-content id is in force; otherwise copied onto each emitted object as
    /// CloseNode.
    /// </summary>
    private int markedContentId;

    /// <summary>
    /// Open marked-content sequences, counted only while an id is in force.
    /// </summary>
    private int markedContentDepth;

    /// <summary>
    /// Form streams currently being parsed along this chain of parent and child parsers.
    /// </summary>
    private HashSet<PDFCosStream> activeForms;
}
