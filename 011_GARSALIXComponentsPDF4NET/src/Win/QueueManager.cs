/*
 * Walks the operators of a PDF content stream and turns them into a list of visual objects in
 * content order: stroked, filled, clipping and ended paths, images, inline images, shadings, text
 * runs and form XObjects. HandleOperator receives each operator from the PDFContentParser base and
 * updates the graphics state on top of the base's graphicsState stack. Path segments collect in
 * pathItems until a painting operator turns them into one path object through the Add...Path
 * helpers. Emitted objects record the current CTM, clipping path, alpha values, marked content id
 * and optional content group. Form XObjects are parsed by a nested QueueManager that shares
 * activeForms and the settings object; their results are either appended directly or wrapped in
 * one form object.
 */
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.OptionalContent;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Imaging;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Driven by the base parser's ParseContent; results are read from AttachOptions once parsing
    /// has returned. Context must hold a DomainSettings before parsing, because HandleOperator
    /// casts it and reads settings.ClearTreeNode as the resource dictionary for graphics state,
    /// XObject, color space and shading lookups.
    /// </summary>
    internal class QueueManager : PDFContentParser
    {
        /// <summary>
        /// One entry for the group passed at construction plus one for each open BDC or BMC
        /// sequence. The top entry is what CloneDomain returns and what new visual objects record
        /// as their OptionalContentGroup. Entries may be null when the content is not optional.
        /// </summary>
        Stack<PDFOptionalContentGroup> optionalContentGroups;
        /// <summary>
        /// Handed to every visual object this parser creates, and queried through CloneCondition to
        /// turn an optional content property name into a group. For a nested form parser it is the
        /// PDFFormXObject built over the form stream.
        /// </summary>
        PDFContentStreamContainer contentContainer;
        /// <summary>
        /// Separate text handler. It receives the current state through QuoteStore and the font and
        /// show-text operators through its own HandleOperator; the items it leaves in PrintProcess
        /// become text visual objects.
        /// </summary>
        BuilderEventArgs textParser;
        /// <summary>
        /// Segments added since the last paint or clip operator, with points still in user space.
        /// The paint helpers transform them at paint time and then start a new empty list.
        /// AddClippingPath does not reset it, so a fill, stroke or n that follows W still sees the
        /// same segments.
        /// </summary>
        private List<PDFPathItem> pathItems;

        /// <summary>
        /// Result list in content order. AttachOptions returns this same list object rather than a
        /// copy, so a parent parser handling a form reads the child's results through it.
        /// </summary>
        private List<PDFVisualObject> visualObjects;
        internal List<PDFVisualObject> AttachOptions
        {
            get
            {
                return visualObjects;
            }
        }

        /// <summary>
        /// MCID in force for objects emitted now, or -1 when none. While an id is active, a nested
        /// BDC carrying a different MCID does not replace it; only the first one seen while the
        /// value is -1 is taken.
        /// </summary>
        private int markedContentId;
        /// <summary>
        /// Number of marked content sequences open since the current MCID became active, so the id
        /// is dropped when the sequence that introduced it closes. It stays 0 while no id is
        /// active.
        /// </summary>
        private int markedContentDepth;
        /// <summary>
        /// Form streams being parsed somewhere up the chain of nested parsers. Each nested parser
        /// is given this same set object after construction. A form that draws itself, directly or
        /// through other forms, is therefore skipped instead of recursing without end.
        /// </summary>
        private HashSet<PDFCosStream> activeForms;

        /// <summary>
        /// Create a parser that extracts the visual objects of a content stream
        /// </summary>
        /// <param name="container">The content stream container to be parsed</param>
        /// <param name="mcid">The marked content identifier of the parsed content, or -1</param>
        internal QueueManager(PDFContentStreamContainer container, int mcid)
            : this(new PDFGraphicsState(), container, mcid, null)
        {
        }

        /// <summary>
        /// The given state seeds both the base parser and the text handler. The given group, which
        /// may be null, becomes the bottom entry of the optional content stack, so CloneDomain
        /// returns it until a marked content operator pushes another. Each instance starts with its
        /// own empty activeForms set, which a parent parser replaces right after construction.
        /// </summary>
        internal QueueManager(PDFGraphicsState initialState, PDFContentStreamContainer container, int mcid, PDFOptionalContentGroup optionalContentGroup)
            : base(initialState)
        {
            visualObjects = new List<PDFVisualObject>();
            textParser = new BuilderEventArgs(initialState);
            pathItems = new List<PDFPathItem>();
            markedContentId = mcid;
            // Example: with mcid 7 the depth starts at 1, so a balanced BMC/EMC pair inside raises
            // it to 2 and back to 1 without clearing 7. With -1 the depth stays 0 until a BDC
            // supplies an MCID.
            markedContentDepth = (mcid != -1 ? 1 : 0);
            contentContainer = container;
            optionalContentGroups = new Stack<PDFOptionalContentGroup>();
            optionalContentGroups.Push(optionalContentGroup);
            activeForms = new HashSet<PDFCosStream>();
        }

        /// <summary>
        /// Reads the top of the optional content stack without removing it. It yields null when the
        /// stack is empty, which happens only if EMC operators outnumber the openings plus the
        /// initial entry.
        /// </summary>
        internal PDFOptionalContentGroup CloneDomain
        {
            get
            {
                PDFOptionalContentGroup group = null;
                if (optionalContentGroups.Count > 0)
                {
                    group = optionalContentGroups.Peek();
                }
                return group;
            }
        }

        /// <summary>
        /// Function that handles an operator that comes from the parsing of the content stream
        /// </summary>
        /// <param name="op">Operator type</param>
        /// <param name="doubleOperands">Array of double operands</param>
        /// <param name="objectOperands">Vector of object operands</param>
        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            // The settings object is handed to the text handler on every call, so a resource
            // dictionary swapped in for a form is seen by both handlers at once.
            DomainSettings settings = context as DomainSettings;
            textParser.Context = settings;
            // Most operators below write directly into this top-of-stack object, so their changes
            // last until the matching RestoreGraphicsState pops it.
            PDFGraphicsState state = graphicsState.Peek();
            // For BDC, operand 0 is the tag and operand 1 is either an inline property dictionary
            // or the name of a property resource.
            if (op == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
            {
                bool isOptionalContent = false;
                PDFOptionalContentGroup group = CloneDomain;
                if (objectOperands.Count > 0)
                {
                    PDFCosName tag = objectOperands[0] as PDFCosName;
                    // Only a tag equal to the string returned by AddinList.ToggleFile(414367) lets
                    // a name operand be resolved as an optional content group; with any other tag
                    // the sequence inherits the enclosing group.
                    isOptionalContent = tag != null && tag.Value == AddinList.ToggleFile(414367);
                }
                if (objectOperands.Count > 1)
                {
                    PDFCosDictionary properties = objectOperands[1] as PDFCosDictionary;
                    int mcid;
                    if (properties != null)
                    {
                        // An MCID is taken from an inline dictionary only when no id is active.
                        // Example: an outer BDC with MCID 3 followed by an inner BDC with MCID 4
                        // keeps 3 for objects in both sequences.
                        mcid = properties.ExitDisk(PDFNames.MCID, -1);
                        if (mcid != -1 && markedContentId == -1)
                        {
                            markedContentId = mcid;
                        }
                    }
                    PDFCosName propertyName = objectOperands[1] as PDFCosName;
                    if (propertyName != null & isOptionalContent)
                    {
                        string name = propertyName.Value;
                        // The property name is resolved through the container, and the resulting
                        // group, possibly null, applies to the content inside this sequence.
                        group = contentContainer.CloneCondition(name);
                    }
                }
                // Depth grows on every BDC while an id is active, including the BDC that just set
                // it. Example: from id -1 and depth 0, a BDC with MCID 5 gives id 5 and depth 1.
                if (markedContentId != -1)
                {
                    markedContentDepth++;
                }
                // A group is pushed for every BDC, even an unchanged one, so each EMC pop stays
                // paired with its opening.
                optionalContentGroups.Push(group);
                return;
            }
            // BMC carries no properties. It only deepens an already active sequence and repeats
            // the current group on the stack, so the next EMC pops back to the same group.
            if (op == PDFContentStreamOperatorType.BeginMarkedContent)
            {
                if (markedContentDepth > 0)
                {
                    markedContentDepth++;
                }
                optionalContentGroups.Push(CloneDomain);
                return;
            }
            if (op == PDFContentStreamOperatorType.EndMarkedContent)
            {
                if (markedContentDepth > 0)
                {
                    markedContentDepth--;
                }
                // When depth reaches zero the id is dropped. An id passed to the constructor
                // starts at depth one, so balanced sequences inside the content keep it.
                if (markedContentDepth == 0)
                {
                    markedContentId = -1;
                }
                // Continuing the earlier example, one EMC takes depth 1 to 0 and drops id 5, while
                // the pop here restores the group that was in force before the BDC.
                if (optionalContentGroups.Count > 0)
                {
                    optionalContentGroups.Pop();
                    return;
                }
            }
            else
            {
                // q pushes a new state built from the current one and Q pops it, so the CTM,
                // clipping path, colors and alpha set in between are discarded together.
                if (op == PDFContentStreamOperatorType.SaveGraphicsState)
                {
                    graphicsState.Push(new PDFGraphicsState(state));
                    return;
                }
                if (op == PDFContentStreamOperatorType.RestoreGraphicsState)
                {
                    graphicsState.Pop();
                    return;
                }
                // gs stores the resource name in state.EnableBookmark, which later goes into each
                // visual object's HideAssistant. It then reads fill alpha (ca) and stroke alpha
                // (CA) from the ExtGState dictionary, passing the current values as fallbacks so
                // absent keys keep them.
                if (op == PDFContentStreamOperatorType.SetGraphicsState)
                {
                    PDFCosName extGStateName = objectOperands[0] as PDFCosName;
                    state.EnableBookmark = extGStateName.Value;
                    PDFCosDictionary extGState = FindExtGStateInResources(settings.ClearTreeNode, extGStateName);
                    if (extGState != null) {
                        state.FillAlpha = extGState.GetKeyValueAsNumber(PDFNames.ca, state.FillAlpha);
                        state.StrokeAlpha = extGState.GetKeyValueAsNumber(PDFNames.CA, state.StrokeAlpha);
                        try {
                            // The BM string loses its first character and is matched
                            // case-insensitively against PDFBlendMode names. When the call throws,
                            // the empty catch leaves the previous blend mode in place.
                            string blendMode = extGState.GetKeyValueAsString(PDFNames.BM, AddinList.ToggleFile(20436));
                            state.BlendMode = (PDFBlendMode)Enum.Parse(typeof(PDFBlendMode), blendMode.Substring(1), true);
                        }
                        catch {
                        }
                    }
                }
                else
                {
                    // The CTM and line style operators are handed to base class helpers that write
                    // into the same state object.
                    if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
                    {
                        HandleConcatenateMatrix(state, doubleOperands);
                        return;
                    }
                    if (op == PDFContentStreamOperatorType.SetLineWidth)
                    {
                        HandleSetLineWidth(state, doubleOperands);
                        return;
                    }
                    if (op == PDFContentStreamOperatorType.SetLineCap)
                    {
                        HandleSetLineCap(state, doubleOperands);
                        return;
                    }
                    if (op == PDFContentStreamOperatorType.SetLineJoin)
                    {
                        HandleSetLineJoin(state, doubleOperands);
                        return;
                    }
                    if (op == PDFContentStreamOperatorType.SetLineDashPattern)
                    {
                        HandleSetLineDashPattern(state, doubleOperands, objectOperands);
                        return;
                    }
                    // Path construction only records points in user space, read from
                    // doubleOperands starting at index 1; the CTM is applied later, when the path
                    // is painted.
                    if (op == PDFContentStreamOperatorType.MoveTo || op == PDFContentStreamOperatorType.LineTo)
                    {
                        PDFPathItem lineItem = new PDFPathItem((op == PDFContentStreamOperatorType.MoveTo ? PDFPathItemType.MoveTo : PDFPathItemType.LineTo));
                        lineItem.Points = new PDFPoint[] {
							new PDFPoint(doubleOperands[1], doubleOperands[2])
						};
                        pathItems.Add(lineItem);
                        return;
                    }
                    // c stores two control points and the end point.
                    if (op == PDFContentStreamOperatorType.CCurveTo)
                    {
                        PDFPathItem curveItem = new PDFPathItem(PDFPathItemType.CCurveTo);
                        curveItem.Points = new PDFPoint[] {
							new PDFPoint(doubleOperands[1], doubleOperands[2]),
							new PDFPoint(doubleOperands[3], doubleOperands[4]),
							new PDFPoint(doubleOperands[5], doubleOperands[6])
						};
                        pathItems.Add(curveItem);
                        return;
                    }
                    // v and y carry only two points. The item type records which form was used,
                    // since the two PDF operators differ in which control point is implied.
                    if (op == PDFContentStreamOperatorType.VCurveTo || op == PDFContentStreamOperatorType.YCurveTo)
                    {
                        PDFPathItem shortCurveItem = new PDFPathItem((op == PDFContentStreamOperatorType.VCurveTo ? PDFPathItemType.VCurveTo : PDFPathItemType.YCurveTo));
                        shortCurveItem.Points = new PDFPoint[] {
							new PDFPoint(doubleOperands[1], doubleOperands[2]),
							new PDFPoint(doubleOperands[3], doubleOperands[4])
						};
                        pathItems.Add(shortCurveItem);
                        return;
                    }
                    // Stored as two opposite corners. Example: operands x 10, y 20, width 30 and
                    // height 40 give the points (10,20) and (40,60). A negative width or height
                    // yields a second corner left of or below the first.
                    if (op == PDFContentStreamOperatorType.Rectangle)
                    {
                        PDFPathItem rectangleItem = new PDFPathItem(PDFPathItemType.Rectangle);
                        rectangleItem.Points = new PDFPoint[] {
							new PDFPoint(doubleOperands[1], doubleOperands[2]),
							new PDFPoint(doubleOperands[1] + doubleOperands[3], doubleOperands[2] + doubleOperands[4])
						};
                        pathItems.Add(rectangleItem);
                        return;
                    }
                    if (op == PDFContentStreamOperatorType.CloseSubpath)
                    {
                        PDFPathItem closeItem = new PDFPathItem(PDFPathItemType.CloseSubpath);
                        pathItems.Add(closeItem);
                        return;
                    }
                    if (op == PDFContentStreamOperatorType.Stroke)
                    {
                        AddStrokedPath(state);
                        return;
                    }
                    // s, b and b* append a close item first and then paint, so the closing segment
                    // is part of the emitted path.
                    if (op == PDFContentStreamOperatorType.CloseStroke)
                    {
                        PDFPathItem closeStrokeItem = new PDFPathItem(PDFPathItemType.CloseSubpath);
                        pathItems.Add(closeStrokeItem);
                        AddStrokedPath(state);
                        return;
                    }
                    // f, F and f* all fill; AddFilledPath selects the even-odd rule only for f*.
                    if (op == PDFContentStreamOperatorType.FillNonZero || op == PDFContentStreamOperatorType.FillNonZero2 || op == PDFContentStreamOperatorType.FillOddEven)
                    {
                        AddFilledPath(state, op);
                        return;
                    }
                    if (op == PDFContentStreamOperatorType.FillNonZeroStroke || op == PDFContentStreamOperatorType.FillEvenOddStroke)
                    {
                        AddFilledStrokedPath(state, op);
                        return;
                    }
                    if (op == PDFContentStreamOperatorType.CloseFillNonZeroStroke || op == PDFContentStreamOperatorType.CloseFillEvenOddStroke)
                    {
                        PDFPathItem closeFillItem = new PDFPathItem(PDFPathItemType.CloseSubpath);
                        pathItems.Add(closeFillItem);
                        AddFilledStrokedPath(state, op);
                        return;
                    }
                    if (op == PDFContentStreamOperatorType.EndPath)
                    {
                        AddEndedPath(state);
                        return;
                    }
                    if (op == PDFContentStreamOperatorType.SetClipNonZero || op == PDFContentStreamOperatorType.SetClipEvenOdd)
                    {
                        AddClippingPath(state, op);
                        return;
                    }
                    // Do looks up the named XObject in the current resources and branches on its
                    // subtype string. A missing resource, or a subtype matching neither branch,
                    // emits nothing.
                    if (op == PDFContentStreamOperatorType.DisplayXObject)
                    {
                        PDFCosName xObjectName = objectOperands[0] as PDFCosName;
                        PDFCosStream xObject = FindXObjectInResources(settings.ClearTreeNode, xObjectName);
                        if (xObject != null)
                        {
                            string subtype = xObject.AllocateVector(AddinList.ToggleFile(484), "");
                            if (subtype == AddinList.ToggleFile(12964))
                            {
                                // When ClearSymbol is false the image is not decoded; an empty
                                // PDFVisualImage then carries only the metadata filled in below.
                                PDFVisualImage image = (settings.ClearSymbol ? PDFImageDecoder.Decode(xObject, false, true, false, null) : new PDFVisualImage());
                                image.ImageID = xObjectName.Value;
                                // An image occupies the unit square in its own space, so mapping
                                // the four unit corners through the CTM gives its placement on the
                                // page. Example: with CTM [200 0 0 100 50 50] the corners become
                                // (50,50), (250,50), (250,150) and (50,150).
                                PDFPoint[] imageCorners = new PDFPoint[] {
									new PDFPoint(0, 0),
									new PDFPoint(1, 0),
									new PDFPoint(1, 1),
									new PDFPoint(0, 1)
								};
                                state.CTM.TransformPoints(imageCorners);
                                image.ImageCorners = imageCorners;
                                image.Width = xObject.ExitDisk(GARSALIX.Components.PDF4NET.Core.PDFNames.Width, 0);
                                image.Height = xObject.ExitDisk(GARSALIX.Components.PDF4NET.Core.PDFNames.Height, 0);
                                // The DPI values are computed only when the display size is
                                // non-zero. Example: 400 pixels across a display width of 200
                                // points gives DpiX 400 * 72 / 200 = 144.
                                if (image.DisplayWidth != 0)
                                {
                                    image.DpiX = image.Width * 72 / image.DisplayWidth;
                                }
                                if (image.DisplayHeight != 0)
                                {
                                    image.DpiY = image.Height * 72 / image.DisplayHeight;
                                }
                                image.BitsPerComponent = xObject.ExitDisk(GARSALIX.Components.PDF4NET.Core.PDFNames.BitsPerComponent, 0);
                                // ColorSpace is set only when the stream has that key, so, for
                                // example, an image without one leaves it unset.
                                if (xObject[GARSALIX.Components.PDF4NET.Core.PDFNames.ColorSpace] != null)
                                {
                                    image.ColorSpace = PDFColorSpace.CreateFromCosColorSpace(xObject[GARSALIX.Components.PDF4NET.Core.PDFNames.ColorSpace]);
                                }
                                PDFVisualObject imageObject = new PDFImageVisualObject(image, contentContainer);
                                imageObject.CTM = new PDFMatrix(state.CTM);
                                imageObject.GraphicsState = new PDFVisualObjectGraphicsState();
                                imageObject.GraphicsState.ClippingPath = state.JoinDatabase;
                                imageObject.GraphicsState.FillAlpha = state.FillAlpha;
                                imageObject.GraphicsState.StrokeAlpha = state.StrokeAlpha;
                                imageObject.GraphicsState.HideAssistant = state.EnableBookmark;
                                imageObject.NavigatePath = markedContentId;
                                imageObject.OptionalContentGroup = CloneDomain;
                                visualObjects.Add(imageObject);
                                return;
                            }
                            if (subtype == AddinList.ToggleFile(14008))
                            {
                                // The form is already being parsed higher up the chain, so this
                                // nested Do is dropped instead of recursing.
                                if (activeForms.Contains(xObject))
                                {
                                    return;
                                }
                                // When the form has a Matrix, it is multiplied into the CTM of a
                                // new PDFGraphicsState built from the current one, rather than
                                // into the object on top of the stack. The form's content and the
                                // wrapper below then use the combined matrix. Without a Matrix the
                                // current state is passed on as it is.
                                PDFCosArray matrixArray = xObject[GARSALIX.Components.PDF4NET.Core.PDFNames.Matrix] as PDFCosArray;
                                PDFMatrix formMatrix;
                                if (matrixArray != null)
                                {
                                    formMatrix = new PDFMatrix(matrixArray.EnableBookmark());
                                    state = new PDFGraphicsState(state);
                                    state.CTM.Multiply(formMatrix);
                                }
                                // The child starts from this state, the active MCID and the
                                // current group, so a marked content id or optional content group
                                // that is open outside applies to everything inside the form.
                                QueueManager formParser = new QueueManager(state, new PDFFormXObject(xObject), markedContentId, CloneDomain);
                                formParser.activeForms = activeForms;
                                // While the child parses, the form's Parent entry refers to the
                                // enclosing resources and settings.ClearTreeNode is the form
                                // stream itself, so lookups inside the form go to the form's own
                                // dictionary. Both are restored after the parse. The child is
                                // given the same settings object, so it sees the swapped value.
                                xObject[GARSALIX.Components.PDF4NET.Core.PDFNames.Parent] = settings.ClearTreeNode;
                                PDFCosDictionary previousResources = settings.ClearTreeNode;
                                settings.ClearTreeNode = xObject;
                                formParser.Context = settings;
                                // The form counts as active only while its own content is parsed.
                                // The finally block removes it even if parsing throws, so a later
                                // sibling Do of the same form is still drawn.
                                activeForms.Add(xObject);
                                try
                                {
                                    formParser.ParseContent(xObject.DecodedStream, true, true);
                                }
                                finally
                                {
                                    activeForms.Remove(xObject);
                                }
                                xObject[GARSALIX.Components.PDF4NET.Core.PDFNames.Parent] = null;
                                settings.ClearTreeNode = previousResources;
                                PDFPoint[] formCorners;
                                double left, bottom, right, top;
                                PDFCosArray bbox;
                                double[] bboxValues;
                                List<PDFVisualObject> formObjects;
                                int childIndex;
                                PDFFormXObjectVisualObject formObject;
                                PDFCosDictionary groupDictionary;
                                // When settings.SearchRegistry is set, the child's objects are
                                // kept together under one PDFFormXObjectVisualObject. Otherwise
                                // they are appended directly to this list, as if they had been
                                // drawn inline.
                                if (settings.SearchRegistry)
                                {
                                    formCorners = null;
                                    left = 0;
                                    bottom = 0;
                                    right = 0;
                                    top = 0;
                                    // The BBox is normalised with Min and Max, so its corners may
                                    // come in either order. Example: [100 50 0 0] gives left 0,
                                    // bottom 0, right 100 and top 50, so Width is 100 and Height
                                    // 50. Without a BBox the corners stay null and the size is 0
                                    // by 0.
                                    bbox = xObject[GARSALIX.Components.PDF4NET.Core.PDFNames.BBox] as PDFCosArray;
                                    if (bbox != null)
                                    {
                                        bboxValues = bbox.EnableBookmark();
                                        left = Math.Min(bboxValues[0], bboxValues[2]);
                                        bottom = Math.Min(bboxValues[1], bboxValues[3]);
                                        right = Math.Max(bboxValues[0], bboxValues[2]);
                                        top = Math.Max(bboxValues[1], bboxValues[3]);
                                        formCorners = new PDFPoint[] {
											new PDFPoint(left, bottom),
											new PDFPoint(right, bottom),
											new PDFPoint(right, top),
											new PDFPoint(left, top)
										};
                                        state.CTM.TransformPoints(formCorners);
                                    }
                                    // The child's results are copied into a new list before being
                                    // wrapped, rather than wrapping the child's own list object.
                                    formObjects = new List<PDFVisualObject>();
                                    childIndex = 0;
                                    while (childIndex < formParser.AttachOptions.Count)
                                    {
                                        formObjects.Add(formParser.AttachOptions[childIndex]);
                                        childIndex++;
                                    }
                                    formObject = new PDFFormXObjectVisualObject(contentContainer);
                                    formObject.FormXObjectID = xObjectName.Value;
                                    formObject.VisualObjects = new PDFVisualObjectCollection(formObjects);
                                    formObject.CTM = new PDFMatrix(state.CTM);
                                    formObject.GraphicsState = new PDFVisualObjectGraphicsState();
                                    formObject.GraphicsState.FillAlpha = state.FillAlpha;
                                    formObject.GraphicsState.StrokeAlpha = state.StrokeAlpha;
                                    formObject.GraphicsState.ClippingPath = state.JoinDatabase;
                                    formObject.GraphicsState.HideAssistant = state.EnableBookmark;
                                    formObject.FormXObjectCorners = formCorners;
                                    formObject.Width = right - left;
                                    formObject.Height = top - bottom;
                                    // A Group dictionary on the form is converted with
                                    // PDFGroupXObject.FreePciture and kept as the wrapper's
                                    // TransparencyGroup; without one the property is not set.
                                    groupDictionary = xObject[GARSALIX.Components.PDF4NET.Core.PDFNames.Group] as PDFCosDictionary;
                                    if (groupDictionary != null)
                                    {
                                        formObject.TransparencyGroup = PDFGroupXObject.FreePciture(groupDictionary);
                                    }
                                    formObject.NavigatePath = markedContentId;
                                    formObject.OptionalContentGroup = CloneDomain;
                                    visualObjects.Add(formObject);
                                    return;
                                }
                                // Flattened form content keeps the CTM, clipping path and ids that
                                // the child recorded on each object, since the child started from
                                // this parser's state.
                                int objectIndex = 0;
                                while (objectIndex < formParser.AttachOptions.Count)
                                {
                                    visualObjects.Add(formParser.AttachOptions[objectIndex]);
                                    objectIndex++;
                                }
                                return;
                            }
                        }
                    }
                    else
                    {
                        // The inline image dictionary is built by idCache.TestDeployment over
                        // workBuffer, both of which come from the base parser. ImageID stays null
                        // because an inline image has no resource name, and its placement is the
                        // unit square mapped through the CTM, as for image XObjects.
                        if (op == PDFContentStreamOperatorType.BeginImage)
                        {
                            PDFCosDictionary inlineDictionary = idCache.TestDeployment(workBuffer, 0, 0);
                            PDFVisualImage inlineImage = new PDFVisualImage();
                            inlineImage.ImageID = null;
                            PDFPoint[] inlineCorners = new PDFPoint[] {
								new PDFPoint(0, 0),
								new PDFPoint(1, 0),
								new PDFPoint(1, 1),
								new PDFPoint(0, 1)
							};
                            state.CTM.TransformPoints(inlineCorners);
                            inlineImage.ImageCorners = inlineCorners;
                            // Width and height are each read under one key and, when that returns
                            // 0, under a second key.
                            inlineImage.Width = inlineDictionary.ExitDisk(AddinList.ToggleFile(25193), 0);
                            if (inlineImage.Width == 0)
                            {
                                inlineImage.Width = inlineDictionary.ExitDisk(AddinList.ToggleFile(13157), 0);
                            }
                            inlineImage.Height = inlineDictionary.ExitDisk(AddinList.ToggleFile(25206), 0);
                            if (inlineImage.Height == 0)
                            {
                                inlineImage.Height = inlineDictionary.ExitDisk(AddinList.ToggleFile(23732), 0);
                            }
                            if (inlineImage.DisplayWidth != 0)
                            {
                                inlineImage.DpiX = inlineImage.Width * 72 / inlineImage.DisplayWidth;
                            }
                            if (inlineImage.DisplayHeight != 0)
                            {
                                inlineImage.DpiY = inlineImage.Height * 72 / inlineImage.DisplayHeight;
                            }
                            // The pixel data, color space and bits per component come from
                            // HandleInlineImage, which is given a container over the current
                            // resource dictionary. When it returns null, those three stay unset
                            // while the placement and size above are kept.
                            PDFVisualImage decodedImage = HandleInlineImage(new PDFContentStreamContainer(settings.ClearTreeNode as PDFCosDictionaryContainer), inlineDictionary, settings.ClearSymbol, null);
                            if (decodedImage != null)
                            {
                                inlineImage.ImageStream = decodedImage.ImageStream;
                                inlineImage.ColorSpace = decodedImage.ColorSpace;
                                inlineImage.BitsPerComponent = decodedImage.BitsPerComponent;
                            }
                            PDFVisualObject inlineImageObject = new PDFImageVisualObject(inlineImage, contentContainer);
                            inlineImageObject.CTM = new PDFMatrix(state.CTM);
                            inlineImageObject.GraphicsState = new PDFVisualObjectGraphicsState();
                            inlineImageObject.GraphicsState.ClippingPath = state.JoinDatabase;
                            inlineImageObject.GraphicsState.FillAlpha = state.FillAlpha;
                            inlineImageObject.GraphicsState.StrokeAlpha = state.StrokeAlpha;
                            inlineImageObject.GraphicsState.HideAssistant = state.EnableBookmark;
                            inlineImageObject.NavigatePath = markedContentId;
                            inlineImageObject.OptionalContentGroup = CloneDomain;
                            visualObjects.Add(inlineImageObject);
                            return;
                        }
                        // Color space names are resolved against the current resource dictionary,
                        // which is the form's own dictionary while a form is being parsed.
                        if (op == PDFContentStreamOperatorType.SetStrokeColorSpace)
                        {
                            HandleSetStrokeColorSpace(state, settings.ClearTreeNode, objectOperands[0] as PDFCosName);
                            return;
                        }
                        if (op == PDFContentStreamOperatorType.SetFillColorSpace)
                        {
                            HandleSetFillColorSpace(state, settings.ClearTreeNode, objectOperands[0] as PDFCosName);
                            return;
                        }
                        if (op == PDFContentStreamOperatorType.SetStrokeColor)
                        {
                            HandleSetStrokeColor(state, doubleOperands);
                            return;
                        }
                        // After the numeric components are applied, a name operand in a Pattern
                        // color space records the pattern name. It also replaces the stroke color
                        // space with a new PDFPatternColorSpace whose RebuildDeployment holds that
                        // name, which ApplyPen later uses to build a pattern pen.
                        if (op == PDFContentStreamOperatorType.SetStrokeColorN)
                        {
                            HandleSetStrokeColor(state, doubleOperands);
                            if (objectOperands.Count > 0 && state.StrokeColorSpace.Type == PDFColorSpaceType.Pattern)
                            {
                                PDFCosName strokePatternName = objectOperands[0] as PDFCosName;
                                state.StrokePatternColorID = strokePatternName.Value;
                                state.StrokeColorSpace = new PDFPatternColorSpace(null);
                                state.StrokeColorSpace.RebuildDeployment = strokePatternName.Value;
                                return;
                            }
                        }
                        else
                        {
                            if (op == PDFContentStreamOperatorType.SetFillColor)
                            {
                                HandleSetFillColor(state, doubleOperands);
                                return;
                            }
                            // Same as the stroke case: a pattern name replaces the fill color
                            // space, which AddFilledPath and AddFilledStrokedPath later turn into
                            // a PDFPatternBrush.
                            if (op == PDFContentStreamOperatorType.SetFillColorN)
                            {
                                HandleSetFillColor(state, doubleOperands);
                                if (objectOperands.Count > 0 && state.FillColorSpace.Type == PDFColorSpaceType.Pattern)
                                {
                                    PDFCosName fillPatternName = objectOperands[0] as PDFCosName;
                                    state.FillPatternColorID = fillPatternName.Value;
                                    state.FillColorSpace = new PDFPatternColorSpace(null);
                                    state.FillColorSpace.RebuildDeployment = fillPatternName.Value;
                                    return;
                                }
                            }
                            else
                            {
                                // The RGB, CMYK and gray operators set the color space and the
                                // color together through base class helpers.
                                if (op == PDFContentStreamOperatorType.SetRgbStroke)
                                {
                                    HandleSetRgbStroke(state, doubleOperands);
                                    return;
                                }
                                if (op == PDFContentStreamOperatorType.SetRgbFill)
                                {
                                    HandleSetRgbFill(state, doubleOperands);
                                    return;
                                }
                                if (op == PDFContentStreamOperatorType.SetCmykStroke)
                                {
                                    HandleSetCmykStroke(state, doubleOperands);
                                    return;
                                }
                                if (op == PDFContentStreamOperatorType.SetCmykFill)
                                {
                                    HandleSetCmykFill(state, doubleOperands);
                                    return;
                                }
                                if (op == PDFContentStreamOperatorType.SetGrayStroke)
                                {
                                    HandleSetGrayStroke(state, doubleOperands);
                                    return;
                                }
                                if (op == PDFContentStreamOperatorType.SetGrayFill)
                                {
                                    HandleSetGrayFill(state, doubleOperands);
                                    return;
                                }
                                // sh paints a named shading directly, without a path. The shading
                                // is built by PDFShading.TestDeployment from its resource
                                // dictionary; an operand that is missing, or a name that is not
                                // found, emits nothing.
                                if (op == PDFContentStreamOperatorType.SetShading)
                                {
                                    if (objectOperands.Count > 0)
                                    {
                                        PDFCosName shadingName = objectOperands[0] as PDFCosName;
                                        PDFCosDictionaryContainer shadingDictionary = FindShadingInResources(settings.ClearTreeNode, shadingName) as PDFCosDictionaryContainer;
                                        if (shadingDictionary != null)
                                        {
                                            PDFShading shading = PDFShading.TestDeployment(shadingDictionary);
                                            PDFShadingVisualObject shadingObject = new PDFShadingVisualObject(contentContainer);
                                            shadingObject.Shading = shading;
                                            shadingObject.ShadingID = shadingName.Value;
                                            shadingObject.CTM = new PDFMatrix(state.CTM);
                                            shadingObject.GraphicsState = new PDFVisualObjectGraphicsState();
                                            shadingObject.GraphicsState.ClippingPath = state.JoinDatabase;
                                            shadingObject.GraphicsState.FillAlpha = state.FillAlpha;
                                            shadingObject.GraphicsState.StrokeAlpha = state.StrokeAlpha;
                                            shadingObject.GraphicsState.HideAssistant = state.EnableBookmark;
                                            shadingObject.NavigatePath = markedContentId;
                                            shadingObject.OptionalContentGroup = CloneDomain;
                                            visualObjects.Add(shadingObject);
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    // Text positioning and text state operators only update the
                                    // state through base class helpers; nothing is emitted until a
                                    // show-text operator.
                                    if (op == PDFContentStreamOperatorType.BeginText)
                                    {
                                        HandleBeginText(state);
                                        return;
                                    }
                                    if (op == PDFContentStreamOperatorType.SetTextMatrix)
                                    {
                                        HandleSetTextMatrix(state, doubleOperands);
                                        return;
                                    }
                                    if (op == PDFContentStreamOperatorType.MoveTextPosition)
                                    {
                                        HandleMoveTextPosition(state, doubleOperands);
                                        return;
                                    }
                                    if (op == PDFContentStreamOperatorType.MoveTextPositionSetLeading)
                                    {
                                        HandleMoveTextPositionSetLeading(state, doubleOperands);
                                        return;
                                    }
                                    if (op == PDFContentStreamOperatorType.MoveStartNextTextLine)
                                    {
                                        HandleMoveStartNextTextLine(state);
                                        return;
                                    }
                                    if (op == PDFContentStreamOperatorType.SetCharacterSpacing)
                                    {
                                        HandleSetCharacterSpacing(state, doubleOperands);
                                        return;
                                    }
                                    if (op == PDFContentStreamOperatorType.SetWordSpacing)
                                    {
                                        HandleSetWordSpacing(state, doubleOperands);
                                        return;
                                    }
                                    if (op == PDFContentStreamOperatorType.SetTextHorizontalScaling)
                                    {
                                        HandleSetTextHorizontalScaling(state, doubleOperands);
                                        return;
                                    }
                                    if (op == PDFContentStreamOperatorType.SetTextLeading)
                                    {
                                        HandleSetTextLeading(state, doubleOperands);
                                        return;
                                    }
                                    if (op == PDFContentStreamOperatorType.SetTextRendering)
                                    {
                                        HandleSetTextRendering(state, doubleOperands);
                                        return;
                                    }
                                    if (op == PDFContentStreamOperatorType.SetTextRise)
                                    {
                                        HandleSetTextRise(state, doubleOperands);
                                        return;
                                    }
                                    // Tf reaches the text handler with the current state first, so
                                    // it knows the font before any show-text operator arrives.
                                    if (op == PDFContentStreamOperatorType.SetTextFontAndSize)
                                    {
                                        textParser.QuoteStore(state);
                                        textParser.HandleOperator(op, doubleOperands, objectOperands);
                                        return;
                                    }
                                    // Each show-text operator runs through the text handler, which
                                    // leaves its results in PrintProcess. Every item becomes one
                                    // text object carrying the text matrix, spacing, scaling,
                                    // leading, rise and font data of the state at this moment.
                                    // Clearing the list afterwards keeps items from being emitted
                                    // twice.
                                    if (op == PDFContentStreamOperatorType.ShowText || op == PDFContentStreamOperatorType.ShowText2 || op == PDFContentStreamOperatorType.ShowText3 || op == PDFContentStreamOperatorType.ShowText4)
                                    {
                                        textParser.QuoteStore(state);
                                        textParser.HandleOperator(op, doubleOperands, objectOperands);
                                        int textIndex = 0;
                                        while (textIndex < textParser.PrintProcess.Count)
                                        {
                                            PDFTextVisualObject textObject = new PDFTextVisualObject(textParser.PrintProcess[textIndex], contentContainer);
                                            textObject.RenderingMode = state.TextRenderingMode;
                                            textObject.CTM = new PDFMatrix(state.CTM);
                                            textObject.TextMatrix = new PDFMatrix(state.Tm);
                                            textObject.GraphicsState = new PDFVisualObjectGraphicsState();
                                            textObject.GraphicsState.ClippingPath = state.JoinDatabase;
                                            textObject.GraphicsState.FillAlpha = state.FillAlpha;
                                            textObject.GraphicsState.StrokeAlpha = state.StrokeAlpha;
                                            textObject.GraphicsState.HideAssistant = state.EnableBookmark;
                                            textObject.CharacterSpacing = state.CharacterSpacing;
                                            textObject.WordSpacing = state.WordSpacing;
                                            textObject.HorizontalScaling = state.HorizontalScaling;
                                            textObject.TextLeading = state.TextLeading;
                                            textObject.TextRise = state.TextRise;
                                            textObject.Navigate = state.FontDictionary;
                                            textObject.ProcessBuilder = state.FontDictionaryID;
                                            textObject.NavigatePath = markedContentId;
                                            textObject.OptionalContentGroup = CloneDomain;
                                            visualObjects.Add(textObject);
                                            textIndex++;
                                        }
                                        textParser.PrintProcess.Clear();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the stroke pen from the stroke color space and color: a PDFPatternPen when the
        /// space is a Pattern, a plain PDFPen otherwise. Both take the line width; line cap, join,
        /// dash pattern and dash phase are then copied from the state.
        /// </summary>
        private void ApplyPen(PDFGraphicsState state, PDFPathVisualObject path)
        {
            if (state.StrokeColorSpace.Type == PDFColorSpaceType.Pattern) {
                path.Pen = new PDFPatternPen(state.StrokeColorSpace.ClearTreeNode(state.StrokeColor) as PDFPatternColor, state.LineWidth);
            }
            else {
                path.Pen = new PDFPen(state.StrokeColorSpace.ClearTreeNode(state.StrokeColor), state.LineWidth);
            }
            path.Pen.LineCap = state.LineCap;
            path.Pen.LineJoin = state.LineJoin;
            path.Pen.DashPattern = state.DashPattern;
            path.Pen.DashOffset = state.DashPhase;
        }

        /// <summary>
        /// Builds a new PDFPathItem from each pending item and maps the points of that new item
        /// through the current CTM; items without points, such as close items, are taken over
        /// unchanged. Example: with CTM [2 0 0 2 10 0] a stored point (5,5) becomes (20,10).
        /// </summary>
        private List<PDFPathItem> TransformPathItems(PDFGraphicsState state)
        {
            List<PDFPathItem> items = new List<PDFPathItem>();
            int itemIndex = 0;
            while (itemIndex < pathItems.Count)
            {
                PDFPathItem item = new PDFPathItem(pathItems[itemIndex]);
                if (item.Points != null)
                {
                    int pointIndex = 0;
                    while (pointIndex < item.Points.Length)
                    {
                        item.Points[pointIndex] = state.CTM.TransformPoint(item.Points[pointIndex]);
                        pointIndex++;
                    }
                }
                items.Add(item);
                itemIndex++;
            }
            return items;
        }

        /// <summary>
        /// Emits the pending segments as a stroked path with a pen and no brush. The CTM used is
        /// the one at paint time, so a cm between construction and painting moves every point. The
        /// pending list is then reset.
        /// </summary>
        private void AddStrokedPath(PDFGraphicsState state)
        {
            List<PDFPathItem> items = TransformPathItems(state);
            PDFPathVisualObject path = new PDFPathVisualObject(contentContainer);
            path.PathItems = new PDFPathItemCollection(items);
            ApplyPen(state, path);
            path.CTM = new PDFMatrix(state.CTM);
            path.GraphicsState = new PDFVisualObjectGraphicsState();
            path.GraphicsState.ClippingPath = state.JoinDatabase;
            path.GraphicsState.FillAlpha = state.FillAlpha;
            path.GraphicsState.StrokeAlpha = state.StrokeAlpha;
            path.GraphicsState.HideAssistant = state.EnableBookmark;
            path.NavigatePath = markedContentId;
            path.OptionalContentGroup = CloneDomain;
            visualObjects.Add(path);
            pathItems = new List<PDFPathItem>();
        }

        /// <summary>
        /// Emits a filled path with a brush and no pen. The brush is a PDFPatternBrush for a
        /// Pattern fill space and a PDFBrush otherwise; the pending list is reset afterwards.
        /// </summary>
        private void AddFilledPath(PDFGraphicsState state, PDFContentStreamOperatorType op)
        {
            List<PDFPathItem> items = TransformPathItems(state);
            PDFPathVisualObject path = new PDFPathVisualObject(contentContainer);
            path.PathItems = new PDFPathItemCollection(items);
            path.FillMode = (op == PDFContentStreamOperatorType.FillOddEven ? PDFFillMode.EvenOdd : PDFFillMode.NonZero);
            if (state.FillColorSpace.Type == PDFColorSpaceType.Pattern) {
                path.Brush = new PDFPatternBrush(state.FillColorSpace.ClearTreeNode(state.FillColor) as PDFPatternColor);
            }
            else {
                path.Brush = new PDFBrush(state.FillColorSpace.ClearTreeNode(state.FillColor));
            }
            path.CTM = new PDFMatrix(state.CTM);
            path.GraphicsState = new PDFVisualObjectGraphicsState();
            path.GraphicsState.ClippingPath = state.JoinDatabase;
            path.GraphicsState.FillAlpha = state.FillAlpha;
            path.GraphicsState.StrokeAlpha = state.StrokeAlpha;
            path.GraphicsState.HideAssistant = state.EnableBookmark;
            path.NavigatePath = markedContentId;
            path.OptionalContentGroup = CloneDomain;
            visualObjects.Add(path);
            pathItems = new List<PDFPathItem>();
        }

        /// <summary>
        /// Emits one path object with both a pen from ApplyPen and a brush from the fill color
        /// space, used by B, B*, b and b*. The pending list is reset afterwards.
        /// </summary>
        private void AddFilledStrokedPath(PDFGraphicsState state, PDFContentStreamOperatorType op)
        {
            List<PDFPathItem> items = TransformPathItems(state);
            PDFPathVisualObject path = new PDFPathVisualObject(contentContainer);
            path.PathItems = new PDFPathItemCollection(items);
            // FillEvenOddStroke and CloseFillEvenOddStroke select the even-odd rule, the others
            // use non-zero.
            path.FillMode = (op == PDFContentStreamOperatorType.FillEvenOddStroke || op == PDFContentStreamOperatorType.CloseFillEvenOddStroke ? PDFFillMode.EvenOdd : PDFFillMode.NonZero);
            ApplyPen(state, path);
            if (state.FillColorSpace.Type == PDFColorSpaceType.Pattern) {
                path.Brush = new PDFPatternBrush(state.FillColorSpace.ClearTreeNode(state.FillColor) as PDFPatternColor);
            }
            else {
                path.Brush = new PDFBrush(state.FillColorSpace.ClearTreeNode(state.FillColor));
            }
            path.CTM = new PDFMatrix(state.CTM);
            path.GraphicsState = new PDFVisualObjectGraphicsState();
            path.GraphicsState.ClippingPath = state.JoinDatabase;
            path.GraphicsState.FillAlpha = state.FillAlpha;
            path.GraphicsState.StrokeAlpha = state.StrokeAlpha;
            path.GraphicsState.HideAssistant = state.EnableBookmark;
            path.NavigatePath = markedContentId;
            path.OptionalContentGroup = CloneDomain;
            visualObjects.Add(path);
            pathItems = new List<PDFPathItem>();
        }

        /// <summary>
        /// Emits the pending segments as a path marked IsClippingPath, with a fill rule but neither
        /// pen nor brush. Its own ClippingPath is the previous clip, read before the state is
        /// updated below.
        /// </summary>
        private void AddClippingPath(PDFGraphicsState state, PDFContentStreamOperatorType op)
        {
            List<PDFPathItem> items = TransformPathItems(state);
            PDFPathVisualObject path = new PDFPathVisualObject(contentContainer);
            path.PathItems = new PDFPathItemCollection(items);
            path.FillMode = (op == PDFContentStreamOperatorType.SetClipEvenOdd ? PDFFillMode.EvenOdd : PDFFillMode.NonZero);
            path.IsClippingPath = true;
            path.CTM = new PDFMatrix(state.CTM);
            path.GraphicsState = new PDFVisualObjectGraphicsState();
            path.GraphicsState.ClippingPath = state.JoinDatabase;
            path.GraphicsState.FillAlpha = state.FillAlpha;
            path.GraphicsState.StrokeAlpha = state.StrokeAlpha;
            path.GraphicsState.HideAssistant = state.EnableBookmark;
            path.NavigatePath = markedContentId;
            path.OptionalContentGroup = CloneDomain;
            visualObjects.Add(path);
            // From here on, every object emitted until Q pops this state records this path as its
            // clipping path. Pending items are kept, so the paint operator or n that follows W
            // still sees the same segments.
            state.JoinDatabase = path;
        }

        /// <summary>
        /// Handles n. With no pending segments nothing happens. Otherwise it emits a path with
        /// neither pen nor brush, unless the clip step has already emitted those segments.
        /// </summary>
        private void AddEndedPath(PDFGraphicsState state)
        {
            if (pathItems.Count == 0)
            {
                return;
            }
            PDFPathVisualObject path = null;
            if (visualObjects.Count > 0)
            {
                path = visualObjects[visualObjects.Count - 1] as PDFPathVisualObject;
                if (path != null)
                {
                    // In the usual W n sequence the clipping path was just emitted, so the pending
                    // items are only discarded here instead of producing a second, unpainted copy
                    // of the same path.
                    if (path.IsClippingPath)
                    {
                        pathItems = new List<PDFPathItem>();
                        return;
                    }
                }
            }
            List<PDFPathItem> items = TransformPathItems(state);
            path = new PDFPathVisualObject(contentContainer);
            path.PathItems = new PDFPathItemCollection(items);
            path.CTM = new PDFMatrix(state.CTM);
            path.GraphicsState = new PDFVisualObjectGraphicsState();
            path.GraphicsState.ClippingPath = state.JoinDatabase;
            path.GraphicsState.FillAlpha = state.FillAlpha;
            path.GraphicsState.StrokeAlpha = state.StrokeAlpha;
            path.GraphicsState.HideAssistant = state.EnableBookmark;
            path.NavigatePath = markedContentId;
            path.OptionalContentGroup = CloneDomain;
            visualObjects.Add(path);
            pathItems = new List<PDFPathItem>();
        }
    }
}
