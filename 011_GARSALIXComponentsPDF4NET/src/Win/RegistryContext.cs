/*
 * Turns the operators of a PDF content stream into a flat list of visual objects: paths, images,
 * shadings, text runs and form containers. Operators arrive through HandleOperator one at a time.
 * State operators change the graphics state at the top of the base class's stack. Path
 * construction operators add items to a pending list, and painting, clipping or end-path operators
 * turn that list into a path object in device coordinates. Each object records a snapshot of the
 * CTM, the alpha values, the current clipping path, the marked-content id and the optional content
 * group. Form XObjects are parsed by a nested instance that shares the same TemplateConverter
 * context and swaps its resources in and out around the nested parse.
 */
using System;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Graphics.OptionalContent;
using GARSALIX.Components.PDF4NET.Imaging;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// HandleOperator casts Context to TemplateConverter, so a caller must set Context before
    /// parsing; the branches that read te's members do so without a null check.
    /// </summary>
    internal class RegistryContext : PDFContentParser
    {
        #region Member Variables

        
        /// <summary>
        /// Optional content groups, one entry per open marked-content section on top of the outer
        /// group pushed by the constructor; the top entry is the current group, and entries may be
        /// null.
        /// </summary>
        private Stack<PDFOptionalContentGroup> namesInstance;
        /// <summary>
        /// Text helper that receives the font and show-text operators; after each show-text its
        /// BuildTreeNode list is drained into visual objects and cleared.
        /// </summary>
        private RegistryDictionary outputList;
        /// <summary>
        /// Path items in user space collected since the last painting or end-path operator; a new
        /// empty list replaces it after each one.
        /// </summary>
        private List<PDFPathItem> addressInstance; //path items
        /// <summary>
        /// Every visual object produced by this parser, in content order; LoadLine exposes this
        /// same list.
        /// </summary>
        private List<PDFVisualObject> pathAvailable;
        /// <summary>
        /// Marked-content id stamped on each visual object; -1 means no id. A BDC operand sets it
        /// only while it is -1, so an id already active or inherited from the caller wins.
        /// </summary>
        private int @lock;
        private int urlMap;
        private int inheritedLock; //marked-content id inherited from the caller
        /// <summary>
        /// Reference to each form stream on the current recursion path; each nested parser receives
        /// a copy of this list with its own form added.
        /// </summary>
        private List<PDFCosStream> activeForms; //forms being parsed

        #endregion

        #region Constructor

        /// <summary>
        /// Starts from a new default graphics state and a null outer optional content group;
        /// managerMap becomes the initial marked-content id, and -1 starts with none.
        /// </summary>
        internal RegistryContext(PDFContentStreamContainer lastHandler, int managerMap, byte[] messageCount)
            : this(new PDFGraphicsState(), lastHandler, managerMap, null, messageCount)
        {
        }

        internal RegistryContext(PDFGraphicsState lastHandler, PDFContentStreamContainer managerMap,
                                         int messageCount, PDFOptionalContentGroup managerPosition, byte[] activeWindow)
                : base(managerMap, lastHandler,activeWindow)
        {
            pathAvailable = new List<PDFVisualObject>();
            // The text helper gets the same container, the same graphics state object and the same
            // byte array that go to the base parser.
            outputList = new RegistryDictionary(managerMap, lastHandler, messageCount, activeWindow);
            addressInstance = new List<PDFPathItem>();
            @lock = messageCount;
            inheritedLock = messageCount;
            urlMap = 0;
            activeForms = new List<PDFCosStream>();

            // The outer group is pushed here, so an EMC that matches a BDC or BMC pops only the
            // entry that operator pushed.
            namesInstance = new Stack<PDFOptionalContentGroup>();
            namesInstance.Push(managerPosition);
        }

        #endregion

        #region Properties

       
        /// <summary>
        /// Top of the group stack, or null when the stack is empty; an EMC with no matching opener
        /// can pop the outer entry, and after that this returns null.
        /// </summary>
        internal PDFOptionalContentGroup JoinCondition
        {
            get
            {
                PDFOptionalContentGroup action = null;

                if (namesInstance.Count > 0)
                {
                    action = namesInstance.Peek();
                }
                return action;
            }
        }

      
        /// <summary>
        /// Returns the live list and not a copy; the form handling reads a nested parser's objects
        /// through this property once its parse has finished.
        /// </summary>
        internal List<PDFVisualObject> LoadLine
        {
            get
            {
                return pathAvailable;
            }
        }

        #endregion         

        #region PDFContentStreamContainer Members

        /// <summary>
        /// A chain of type checks in which each handled branch returns; an operator that none of
        /// the branches matches changes nothing. lastHandler is the state object on top of the
        /// stack, so the state operators change it in place.
        /// </summary>
        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands,
                                            List<PDFCosObject> objectOperands)
        {
            // The context is handed to the text helper on every call so that its font lookups use
            // the same resources, which change while a form is being parsed.
            TemplateConverter te = context as TemplateConverter;
            outputList.Context = te;
            PDFGraphicsState lastHandler = graphicsState.Peek();

            // BDC. Two operand forms are read: a dictionary second operand with an MCID can set
            // the marked-content id, and the tag OC with a name second operand selects an optional
            // content group through SaveDirectory. Example: the inherited id is -1 and BDC carries
            // MCID 5, so @lock becomes 5 and the depth 1. A nested BMC makes the depth 2, and two
            // EMCs bring it to 0 and @lock back to -1.
            if (op == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
            {
                bool createAction = false;
                // Defaults to the enclosing group, so a section that is not OC content inherits
                // the outer group.
                PDFOptionalContentGroup jointCondition = JoinCondition;

                // check the operands
                if (objectOperands.Count > 0)
                {
                    PDFCosName name = objectOperands[0] as PDFCosName;
                    createAction = name != null && name.Value == "OC";
                }

                if (objectOperands.Count > 1)
                {
                    PDFCosDictionary properties = objectOperands[1] as PDFCosDictionary;

                    int mcid;
                    if (properties != null)
                    {
                        // -1 is the fallback passed in and is treated as no MCID.
                        mcid = properties.PrintSolution(PDFNames.MCID, -1);
                        if (mcid != -1 && @lock == -1)
                        {
                            @lock = mcid;
                        }
                    }

                    PDFCosName oclName = objectOperands[1] as PDFCosName;
                    if (oclName != null & createAction)
                    {
                        string name = oclName.Value;
                        jointCondition = contentStreamContainer.SaveDirectory(name);
                    }
                }


                // Depth is counted only while an id is active. With an inherited id every BDC
                // counts, so that the matching EMC can bring the depth back to zero.
                if (@lock != -1)
                {
                    urlMap++;
                }

                // Pushed on every BDC, even when the group is unchanged, so that the pop on EMC
                // stays paired with this push.
                namesInstance.Push(jointCondition);
                return;
            }

            // BMC carries no properties. It adds depth only inside a counted section, and it
            // pushes the current group again so that its EMC has an entry to pop.
            if (op == PDFContentStreamOperatorType.BeginMarkedContent)
            {
                if (urlMap > 0)
                {
                    urlMap++;
                }

                namesInstance.Push(JoinCondition);
                return;
            }

            // EMC undoes one BDC or BMC: it lowers the depth, restores the inherited id once the
            // depth is zero, and pops the group pushed by the opener.
            if (op == PDFContentStreamOperatorType.EndMarkedContent)
            {
                if (urlMap > 0)
                {
                    --urlMap;

                }

                if (urlMap == 0)
                {
                    @lock = inheritedLock;
                }

                if (namesInstance.Count > 0)
                {
                    PDFOptionalContentGroup jointCondition = namesInstance.Pop();
                }
                return;
            }

            if (op == PDFContentStreamOperatorType.SaveGraphicsState)
            {
                // q pushes a copy of the current state, so later changes go to the copy and Q
                // drops them; the pending path items are not part of this state and survive both
                // operators.
                graphicsState.Push(new PDFGraphicsState(lastHandler));
                return;
            }

            if (op == PDFContentStreamOperatorType.RestoreGraphicsState)
            {
                // Q discards the top state, which brings back the CTM, colours and clipping path
                // saved by the matching q.
                PDFGraphicsState gscore = graphicsState.Pop();
                return;
            }

            // gs. The resource name is kept in ExtractDrive, which is later copied into each
            // object's SaveConfig. The dictionary is looked up under ExtGState in the current
            // resources, and when a key is missing the current alpha is passed as the default, so
            // it is left as it was.
            if (op == PDFContentStreamOperatorType.SetGraphicsState)
            {
                PDFCosName extGState = objectOperands[0] as PDFCosName;
                lastHandler.ExtractDrive = extGState.Value;

                PDFCosDictionary extDic = PDFContentStreamContainer.SelectMenuItem(te.DeleteToolbar, PDFNames.ExtGState, extGState) as PDFCosDictionary;
                if (extDic != null)
                {
                    lastHandler.FillAlpha = extDic.GetKeyValueAsNumber(PDFNames.ca, lastHandler.FillAlpha);
                    lastHandler.StrokeAlpha = extDic.GetKeyValueAsNumber(PDFNames.CA, lastHandler.StrokeAlpha);

                    try
                    {
                        // The stored name keeps its leading slash, which Substring(1) removes
                        // before a case-insensitive enum parse; for example "/Multiply" becomes
                        // "Multiply". A name the enum does not define throws, the exception is
                        // swallowed, and the previous BlendMode stays.
                        String blendMode = extDic.GetKeyValueAsString(PDFNames.BM, "/Normal");
                        lastHandler.BlendMode = (PDFBlendMode)Enum.Parse(typeof(PDFBlendMode), blendMode.Substring(1), true);
                    }
                    catch { }
                }
                return;
            }

            if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
            {
                // The matrix and line-style operators update lastHandler through helpers in the
                // base class.
                HandleConcatenateMatrix(lastHandler, doubleOperands);
                return;
            }

            if (op == PDFContentStreamOperatorType.SetLineWidth)
            {
                HandleSetLineWidth(lastHandler, doubleOperands);
                return;
            }

            if (op == PDFContentStreamOperatorType.SetLineCap)
            {
                HandleSetLineCap(lastHandler, doubleOperands);
                return;
            }

            if (op == PDFContentStreamOperatorType.SetLineJoin)
            {
                HandleSetLineJoin(lastHandler, doubleOperands);
                return;
            }

            if (op == PDFContentStreamOperatorType.SetLineDashPattern)
            {
                HandleSetLineDashPattern(lastHandler, doubleOperands, objectOperands);
                return;
            }

            // The coordinates are read from positions 1 and 2 of doubleOperands and stay in user
            // space; InsertBuilder maps them with the CTM in effect when the path is painted.
            if (op == PDFContentStreamOperatorType.MoveTo || op == PDFContentStreamOperatorType.LineTo)
            {
                PDFPathItem item = new PDFPathItem(op == PDFContentStreamOperatorType.MoveTo ?
                    PDFPathItemType.MoveTo : PDFPathItemType.LineTo);

                item.Points = new[] { new PDFPoint(doubleOperands[1], doubleOperands[2]) };

                addressInstance.Add(item);
                return;
            }
                                
            if (op == PDFContentStreamOperatorType.CCurveTo)
            {
                // c stores all three points: two control points and the end point.
                PDFPathItem item = new PDFPathItem(PDFPathItemType.CCurveTo);

                item.Points = new[] { new PDFPoint(doubleOperands[1], doubleOperands[2]), new PDFPoint(doubleOperands[3], doubleOperands[4]),
                        new PDFPoint(doubleOperands[5], doubleOperands[6]) };

                addressInstance.Add(item);
                return;
            }

            if (op == PDFContentStreamOperatorType.VCurveTo || op == PDFContentStreamOperatorType.YCurveTo)
            {
                // v and y give only two points; the item type records which of the two control
                // points is left out.
                PDFPathItem item = new PDFPathItem(op == PDFContentStreamOperatorType.VCurveTo ?
                    PDFPathItemType.VCurveTo : PDFPathItemType.YCurveTo);

                item.Points = new[] {new PDFPoint(doubleOperands[1], doubleOperands[2]), 
                    new PDFPoint(doubleOperands[3], doubleOperands[4])};

                addressInstance.Add(item);
                return;
            }
                                
            if (op == PDFContentStreamOperatorType.Rectangle)
            {
                PDFPathItem item = new PDFPathItem(PDFPathItemType.Rectangle);

                // re is stored as two opposite corners, (x, y) and (x + w, y + h); for example 10
                // 20 30 40 re gives (10,20) and (40,60).
                item.Points = new[] { new PDFPoint(doubleOperands[1], doubleOperands[2]),
                    new PDFPoint(doubleOperands[1] + doubleOperands[3], doubleOperands[2] + doubleOperands[4])};

                addressInstance.Add(item);
                return;
            }
                                
            if (op == PDFContentStreamOperatorType.CloseSubpath)
            {
                // h carries no points; InsertBuilder copies items with null Points without
                // transforming them.
                PDFPathItem item = new PDFPathItem(PDFPathItemType.CloseSubpath);

                addressInstance.Add(item);
                return;
            }

            if (op == PDFContentStreamOperatorType.Stroke)
            {
                // stroke path
                LoadDevice(lastHandler);
                // S strokes the pending path and then clears it.
                return;
            }

            if (op == PDFContentStreamOperatorType.CloseStroke)
            {
                // add close subpath to figure to close and stroke path
                PDFPathItem item = new PDFPathItem(PDFPathItemType.CloseSubpath);

                addressInstance.Add(item);

                // close and stroke path
                LoadDevice(lastHandler);
                return;
            }

            if (op == PDFContentStreamOperatorType.FillNonZero || op == PDFContentStreamOperatorType.FillNonZero2 ||
                op == PDFContentStreamOperatorType.FillOddEven)
            {
                // fill path
                FreeGroup(lastHandler, op);
                return;
            }

            if (op == PDFContentStreamOperatorType.FillNonZeroStroke || op == PDFContentStreamOperatorType.FillEvenOddStroke)
            {
                // fill and stroke path
                CopySolution(lastHandler, op);
                return;
            }

            if (op == PDFContentStreamOperatorType.CloseFillNonZeroStroke || op == PDFContentStreamOperatorType.CloseFillEvenOddStroke)
            {
                // add close subpath to figure to close and stroke path
                PDFPathItem item = new PDFPathItem(PDFPathItemType.CloseSubpath);

                addressInstance.Add(item);

                // close, fill and stroke path
                CopySolution(lastHandler, op);
                return;

            }

            if (op == PDFContentStreamOperatorType.EndPath)
            {
                // no filling or stroking is performed
                // this operator is used to define the clipping path
                AttachTreeNode(lastHandler);
                return;
            }
                                
            if (op == PDFContentStreamOperatorType.SetClipNonZero || op == PDFContentStreamOperatorType.SetClipEvenOdd)
            {
                // define the clipping path
                RegisterNode(lastHandler, op);
                return;
            }
            
            if (op == PDFContentStreamOperatorType.DisplayXObject)
            {
                // Do. The stream is looked up by name under XObject in the current resources; a
                // name that is missing and any subtype other than Image or Form add nothing.
                PDFCosName xObjectName = objectOperands[0] as PDFCosName;
                PDFCosStream xObject = PDFContentStreamContainer.SelectMenuItem(te.DeleteToolbar, PDFNames.XObject, xObjectName) as PDFCosStream;
                
                if (xObject != null)
                {
                    String subtype = xObject.UpdateDevice(PDFNames.Subtype, string.Empty);

                    if (subtype == "Image")
                    {
                        // With HideReference set the image data is decoded; otherwise an empty
                        // PDFVisualImage only carries the metadata filled in below.
                        PDFVisualImage image = te.HideReference ? PDFImageDecoder.Decode(xObject, false, true, false, null) :
                         new PDFVisualImage();

                        image.ImageID = xObjectName.Value;
                        // An image occupies the unit square in user space, so transforming its
                        // four corners by the CTM gives its placement on the page.
                        PDFPoint[] points = new[] { new PDFPoint(0, 0), new PDFPoint(1, 0),
                            new PDFPoint(1, 1), new PDFPoint(0, 1) };

                        lastHandler.CTM.TransformPoints(points);

                        image.ImageCorners = points;
                        image.Width = xObject.PrintSolution(PDFNames.Width, 0);
                        image.Height = xObject.PrintSolution(PDFNames.Height, 0);

                        // Resolution is pixels times 72 over displayed size, so an image 300
                        // pixels wide shown across 72 units gets DpiX 300; a zero display size
                        // leaves the DPI unset and avoids a division by zero.
                        if (image.DisplayWidth != 0)
                        {
                            image.DpiX = ((image.Width) * 72) / image.DisplayWidth;
                        }
                        if (image.DisplayHeight != 0)
                        {
                            image.DpiY = ((image.Height) * 72) / image.DisplayHeight;
                        }

                        image.BitsPerComponent = xObject.PrintSolution(PDFNames.BitsPerComponent, 0);
                        // A color space is built only when the stream has one; the image's
                        // ColorSpace is otherwise left as created.
                        if (xObject[PDFNames.ColorSpace] != null)
                        {
                            image.ColorSpace = PDFColorSpace.CreateFromCosColorSpace(xObject[PDFNames.ColorSpace]);
                        }

                        PDFVisualObject imageVisualObject = new PDFImageVisualObject(image, contentStreamContainer);
                        // The CTM is copied because lastHandler's matrix keeps changing after this
                        // object is stored; the clipping path is a reference to the current clip
                        // object.
                        imageVisualObject.CTM = new PDFMatrix(lastHandler.CTM);
                        imageVisualObject.GraphicsState = new PDFVisualObjectGraphicsState();
                        imageVisualObject.GraphicsState.ClippingPath = lastHandler.SelectMenuItem;
                        imageVisualObject.GraphicsState.FillAlpha = lastHandler.FillAlpha;
                        imageVisualObject.GraphicsState.StrokeAlpha = lastHandler.StrokeAlpha;
                        imageVisualObject.GraphicsState.SaveConfig = lastHandler.ExtractDrive;
                        imageVisualObject.MarkedContentIdentifier = @lock;
                        imageVisualObject.OptionalContentGroup = JoinCondition;

                        pathAvailable.Add(imageVisualObject);
                        return;
                    }

                    if (subtype == "Form")
                    {
                        // A form already on the recursion path is skipped, so a form that draws
                        // itself, directly or through another form, cannot recurse without end.
                        if (IsFormActive(xObject))
                        {
                            return;
                        }

                        PDFCosArray matrix = xObject[PDFNames.Matrix] as PDFCosArray;
                        PDFMatrix matrix2 = new PDFMatrix();

                        // The state is copied before the form matrix is applied, so the caller's
                        // state on the stack keeps its CTM; from here on lastHandler is the local
                        // copy.
                        if (matrix != null)
                        {
                            matrix2 = new PDFMatrix(matrix.Search());
                            lastHandler = new PDFGraphicsState(lastHandler);
                            lastHandler.CTM.Multiply(matrix2);
                        }

                        // The nested parser inherits the current marked-content id and optional
                        // content group, and it gets the same byte buffer.
                        RegistryContext forcase = new RegistryContext(lastHandler,
                                                            new PDFFormXObject(xObject), @lock, JoinCondition, workBuffer);
                        // A copy is made so that forms drawn one after another at the same level
                        // do not see each other as active.
                        forcase.activeForms = new List<PDFCosStream>(activeForms);
                        forcase.activeForms.Add(xObject);

                        // For the length of the nested parse the form stream records the caller's
                        // resources under Parent, and that entry is removed once the parse is
                        // done.
                        xObject[PDFNames.Parent] = te.DeleteToolbar;

                        PDFCosDictionary oldXObject = te.DeleteToolbar;
                        // The form stream becomes the resource dictionary in the shared context,
                        // so lookups during the nested parse resolve against the form; the
                        // caller's resources are put back afterward.
                        te.DeleteToolbar = xObject;

                        forcase.Context = te;
                        forcase.ParseContent(xObject.DecodedStream, true, true);

                        xObject[PDFNames.Parent] = null;

                        te.DeleteToolbar = oldXObject;

                        // apply bounding box clipping
                        if (te.DetachQueue)
                        {
                            PDFPoint[] bboxClipping = null;

                            double bboxMinX = 0;
                            double bboxMinY = 0;
                            double bboxMaxX = 0;
                            double bboxMaxY = 0;

                            PDFCosArray bbox = xObject[PDFNames.BBox] as PDFCosArray;
                            if (bbox != null)
                            {
                                double[] bboxComponents = bbox.Search();

                                // Min and Max accept the BBox corners in either order; for example
                                // [100 50 0 0] gives a minimum of (0,0), a maximum of (100,50), a
                                // width of 100 and a height of 50.
                                bboxMinX = Math.Min(bboxComponents[0], bboxComponents[2]);
                                bboxMinY = Math.Min(bboxComponents[1], bboxComponents[3]);
                                bboxMaxX = Math.Max(bboxComponents[0], bboxComponents[2]);
                                bboxMaxY = Math.Max(bboxComponents[1], bboxComponents[3]);

                                bboxClipping = new[] { new PDFPoint(bboxMinX, bboxMinY), new PDFPoint(bboxMaxX, bboxMinY),
													   new PDFPoint(bboxMaxX, bboxMaxY), new PDFPoint(bboxMinX, bboxMaxY) };
                       
                                // The corners are mapped with the CTM that includes the form
                                // matrix, while Width and Height below stay in form space.
                                lastHandler.CTM.TransformPoints(bboxClipping);
                            }

                            // get visual objects for recursive call
                            List<PDFVisualObject> visualObjects = new List<PDFVisualObject>();
                            for (int z = 0; z < forcase.LoadLine.Count; z++)
                            {
                                visualObjects.Add(forcase.LoadLine[z]);
                            }

                            PDFFormXObjectVisualObject formObject = new PDFFormXObjectVisualObject(contentStreamContainer);
							formObject.FormXObjectID = xObjectName.Value;
                            formObject.VisualObjects = new PDFVisualObjectCollection(visualObjects);
                            formObject.CTM = new PDFMatrix(lastHandler.CTM);
                            formObject.GraphicsState = new PDFVisualObjectGraphicsState();
                            formObject.GraphicsState.FillAlpha = lastHandler.FillAlpha;
                            formObject.GraphicsState.StrokeAlpha = lastHandler.StrokeAlpha;
                            formObject.GraphicsState.ClippingPath = lastHandler.SelectMenuItem;
                            formObject.GraphicsState.SaveConfig = lastHandler.ExtractDrive;

                            // Without a BBox the corners stay null and the width and height are 0.
                            formObject.FormXObjectCorners = bboxClipping;
                            formObject.Width = bboxMaxX - bboxMinX;
                            formObject.Height = bboxMaxY - bboxMinY;

                            // When a Group dictionary is present it is converted and attached to
                            // the container object.
                            PDFCosDictionary transparencyGroup = xObject[PDFNames.Group] as PDFCosDictionary;

                            if (transparencyGroup != null)
                            {
                                formObject.TransparencyGroup = PDFGroupXObject.FindProject(transparencyGroup);
                            }
                            
                            formObject.MarkedContentIdentifier = @lock;
                            formObject.OptionalContentGroup = JoinCondition;

                            pathAvailable.Add(formObject);
                        }
                        else
                        {
                            for (int z = 0; z < forcase.LoadLine.Count; z++)
                            {
                                pathAvailable.Add((forcase.LoadLine)[z]);
                            }
                        }                              
                    }
                }                   
            }
                                
            if (op == PDFContentStreamOperatorType.BeginImage)
            {
                // BI. The inline image dictionary is obtained from lastUrl.ReduceFunction over
                // workBuffer; the image has no resource name, so ImageID is null.
                PDFCosDictionary iInfo = lastUrl.ReduceFunction(workBuffer, 0, 0);

                PDFVisualImage bi = new PDFVisualImage();
                bi.ImageID = null;

                PDFPoint[] points = new[] { new PDFPoint(0, 0), new PDFPoint(1, 0),
						    new PDFPoint(1, 1), new PDFPoint(0, 1)};

                lastHandler.CTM.TransformPoints(points);
                
                bi.ImageCorners = points;
                // The abbreviated key is read first, and the full key is used when the first read
                // gives 0.
                bi.Width = iInfo.PrintSolution(PDFNames.W, 0);
                if (bi.Width == 0)
                {
                    bi.Width = iInfo.PrintSolution(PDFNames.Width, 0);
                }

                bi.Height = iInfo.PrintSolution(PDFNames.H, 0);
                if (bi.Height == 0)
                {
                    bi.Height = iInfo.PrintSolution(PDFNames.Height, 0);
                }

                if (bi.DisplayWidth != 0)
                {
                    bi.DpiX = ((bi.Width) * 72) / bi.DisplayWidth;
                }
                if (bi.DisplayHeight != 0)
                {
                    bi.DpiY = ((bi.Height) * 72) / bi.DisplayHeight;
                }

                // The base helper decodes the inline data against the current resources; only its
                // stream, color space and bits per component are copied, and only when it returns
                // an image.
                PDFVisualImage image = HandleInlineImage(new PDFContentStreamContainer(te.DeleteToolbar as PDFCosDictionaryContainer), iInfo, te.HideReference, null);
                if (image != null)
                {
                    bi.ImageStream = image.ImageStream;
                    bi.ColorSpace = image.ColorSpace;
                    bi.BitsPerComponent = image.BitsPerComponent;
                }

                PDFVisualObject imageVisualObject = new PDFImageVisualObject(bi, contentStreamContainer);
                imageVisualObject.CTM = new PDFMatrix(lastHandler.CTM);
                imageVisualObject.GraphicsState = new PDFVisualObjectGraphicsState();
                imageVisualObject.GraphicsState.ClippingPath = lastHandler.SelectMenuItem;
                imageVisualObject.GraphicsState.FillAlpha = lastHandler.FillAlpha;
                imageVisualObject.GraphicsState.StrokeAlpha = lastHandler.StrokeAlpha;
                imageVisualObject.GraphicsState.SaveConfig = lastHandler.ExtractDrive;
                imageVisualObject.MarkedContentIdentifier = @lock;
                imageVisualObject.OptionalContentGroup = JoinCondition;           

                pathAvailable.Add(imageVisualObject);
                return;
            }

            if (op == PDFContentStreamOperatorType.SetStrokeColorSpace)
            {
                // The color space operand is resolved against the current resources by the base
                // helpers.
                HandleSetStrokeColorSpace(lastHandler, te.DeleteToolbar, objectOperands[0] as PDFCosName);
                return;
            }

            if (op == PDFContentStreamOperatorType.SetFillColorSpace)
            {
                HandleSetFillColorSpace(lastHandler, te.DeleteToolbar, objectOperands[0] as PDFCosName);
                return;
            }

            if (op == PDFContentStreamOperatorType.SetStrokeColor)
            {
                HandleSetStrokeColor(lastHandler, doubleOperands);
                return;
            }

            if (op == PDFContentStreamOperatorType.SetStrokeColorN)
            {
                // The numeric components are applied first. If the stroke color space is then
                // Pattern and a name operand is present, it is replaced by a PDFPatternColorSpace
                // that records the pattern name.
                HandleSetStrokeColor(lastHandler, doubleOperands);

                if (objectOperands.Count > 0 && lastHandler.StrokeColorSpace.Type == PDFColorSpaceType.Pattern)
                {
                    PDFCosName patternName = objectOperands[0] as PDFCosName;

                    lastHandler.StrokePatternColorID = patternName.Value;
                    lastHandler.StrokeColorSpace = new PDFPatternColorSpace(null);
                    lastHandler.StrokeColorSpace.OrderNetwork = patternName.Value;
                }
                return;
            }

            if (op == PDFContentStreamOperatorType.SetFillColor)
            {
                HandleSetFillColor(lastHandler, doubleOperands);
                return;
            }

            if (op == PDFContentStreamOperatorType.SetFillColorN)
            {
                // The same steps as SCN, for the fill color.
                HandleSetFillColor(lastHandler, doubleOperands);

                if (objectOperands.Count > 0 && lastHandler.FillColorSpace.Type == PDFColorSpaceType.Pattern)
                {
                    PDFCosName patternName = objectOperands[0] as PDFCosName;
                    lastHandler.FillPatternColorID = patternName.Value;
                    lastHandler.FillColorSpace = new PDFPatternColorSpace(null);
                    lastHandler.FillColorSpace.OrderNetwork = patternName.Value;
                }
                return;
            }

            if (op == PDFContentStreamOperatorType.SetRgbStroke)
            {
                HandleSetRgbStroke(lastHandler, doubleOperands);
                return;
            }

            if (op == PDFContentStreamOperatorType.SetRgbFill)
            {
                HandleSetRgbFill(lastHandler, doubleOperands);
                return;
            }

            if (op == PDFContentStreamOperatorType.SetCmykStroke)
            {
                HandleSetCmykStroke(lastHandler, doubleOperands);
                return;
            }

            if (op == PDFContentStreamOperatorType.SetCmykFill)
            {
                HandleSetCmykFill(lastHandler, doubleOperands);
                return;
            }

            if (op == PDFContentStreamOperatorType.SetGrayStroke)
            {
                HandleSetGrayStroke(lastHandler, doubleOperands);
                return;
            }

            if (op == PDFContentStreamOperatorType.SetGrayFill)
            {
                HandleSetGrayFill(lastHandler, doubleOperands);
                return;
            }

            // sh paints a shading as its own object, with no path; an operand that is missing or
            // an unknown name adds nothing.
            if (op == PDFContentStreamOperatorType.SetShading)
            {
                if (objectOperands.Count > 0)
                {
                    PDFCosName shadingName = objectOperands[0] as PDFCosName;
                    PDFCosDictionaryContainer shadingObject = PDFContentStreamContainer.SelectMenuItem(te.DeleteToolbar,
                        PDFNames.Shading, shadingName) as PDFCosDictionaryContainer;

                    if (shadingObject != null)
                    {
                        PDFShading shading = PDFShading.ReduceFunction(shadingObject);
                        PDFShadingVisualObject shadingVisualObject = new PDFShadingVisualObject(contentStreamContainer);
                        shadingVisualObject.Shading = shading;
                        shadingVisualObject.ShadingID = shadingName.Value;
                        shadingVisualObject.CTM = new PDFMatrix(lastHandler.CTM);
                        shadingVisualObject.GraphicsState = new PDFVisualObjectGraphicsState();
                        shadingVisualObject.GraphicsState.ClippingPath = lastHandler.SelectMenuItem;
                        shadingVisualObject.GraphicsState.FillAlpha = lastHandler.FillAlpha;
                        shadingVisualObject.GraphicsState.StrokeAlpha = lastHandler.StrokeAlpha;
                        shadingVisualObject.GraphicsState.SaveConfig = lastHandler.ExtractDrive;
                        shadingVisualObject.MarkedContentIdentifier = @lock;
                        shadingVisualObject.OptionalContentGroup = JoinCondition;

                        pathAvailable.Add(shadingVisualObject);
                    }
                }

                return;
            }
                                
            if (op == PDFContentStreamOperatorType.BeginText)
            {
                // The text object, matrix and text-state operators only update lastHandler through
                // helpers in the base class.
                HandleBeginText(lastHandler);
                return;
            }

            if (op == PDFContentStreamOperatorType.SetTextMatrix)
            {
                HandleSetTextMatrix(lastHandler, doubleOperands);
                return;
            }

            if (op == PDFContentStreamOperatorType.MoveTextPosition)
            {
                HandleMoveTextPosition(lastHandler, doubleOperands);
                return;
            }

            if (op == PDFContentStreamOperatorType.MoveTextPositionSetLeading)
            {
                HandleMoveTextPositionSetLeading(lastHandler, doubleOperands);
                return;
            }

            if (op == PDFContentStreamOperatorType.MoveStartNextTextLine)
            {
                HandleMoveStartNextTextLine(lastHandler);
                return;
            }

            if (op == PDFContentStreamOperatorType.SetCharacterSpacing)
            {
                HandleSetCharacterSpacing(lastHandler, doubleOperands);
                return;
            }

            if (op == PDFContentStreamOperatorType.SetWordSpacing)
            {
                HandleSetWordSpacing(lastHandler, doubleOperands);
                return;
            }

            if (op == PDFContentStreamOperatorType.SetTextHorizontalScaling)
            {
                HandleSetTextHorizontalScaling(lastHandler, doubleOperands);
                return;
            }

            if (op == PDFContentStreamOperatorType.SetTextLeading)
            {
                HandleSetTextLeading(lastHandler, doubleOperands);
                return;
            }

            if (op == PDFContentStreamOperatorType.SetTextRendering)
            {
                HandleSetTextRendering(lastHandler, doubleOperands);
                return;
            }

            if (op == PDFContentStreamOperatorType.SetTextRise)
            {
                HandleSetTextRise(lastHandler, doubleOperands);
                return;
            }

            if (op == PDFContentStreamOperatorType.SetTextFontAndSize)
            {
                // The helper is given the current state before the operator is forwarded, so the
                // font it records is stored on that state.
                outputList.RegisterTextFile(lastHandler);
                outputList.HandleOperator(op, doubleOperands, objectOperands);
                return;
            }

            if (op == PDFContentStreamOperatorType.ShowText || op == PDFContentStreamOperatorType.ShowText2 ||
                op == PDFContentStreamOperatorType.ShowText3 || op == PDFContentStreamOperatorType.ShowText4)
            {
                // The helper fills BuildTreeNode with the text it produced, and each entry is
                // wrapped with a snapshot of the current state, text matrix and font.
                outputList.RegisterTextFile(lastHandler);
                outputList.HandleOperator(op, doubleOperands, objectOperands);

                for (int z = 0; z < outputList.BuildTreeNode.Count; z++)
                {
                    PDFTextVisualObject v = new PDFTextVisualObject(outputList.BuildTreeNode[z], contentStreamContainer);
                    v.RenderingMode = lastHandler.TextRenderingMode;
                    v.CTM = new PDFMatrix(lastHandler.CTM);
                    v.TextMatrix = new PDFMatrix(lastHandler.Tm);
                    v.GraphicsState = new PDFVisualObjectGraphicsState();
                    v.GraphicsState.ClippingPath = lastHandler.SelectMenuItem;
                    v.GraphicsState.FillAlpha = lastHandler.FillAlpha;
                    v.GraphicsState.StrokeAlpha = lastHandler.StrokeAlpha;
                    v.GraphicsState.SaveConfig = lastHandler.ExtractDrive;
                    v.CharacterSpacing = lastHandler.CharacterSpacing;
                    v.WordSpacing = lastHandler.WordSpacing;
                    v.HorizontalScaling = lastHandler.HorizontalScaling;
                    v.TextLeading = lastHandler.TextLeading;
                    v.TextRise = lastHandler.TextRise;
                    v.NavigateDomain = lastHandler.FontDictionary;
                    v.CheckAssembly = lastHandler.FontDictionaryID;
                    v.MarkedContentIdentifier = @lock;
                    v.OptionalContentGroup = JoinCondition;

                    pathAvailable.Add(v);
                }
                // Cleared so that the next show-text operator does not emit these entries again.
                outputList.BuildTreeNode.Clear();
                return;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Identity comparison finds the same stream object even when it is reached through a
        /// different resource name; the list holds one entry per nesting level, so the linear scan
        /// stays short.
        /// </summary>
        private bool IsFormActive(PDFCosStream form)
        {
            for (int i = 0; i < activeForms.Count; i++)
            {
                if (ReferenceEquals(activeForms[i], form))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the pen from the current stroke color space and StrokeColor, using a pattern pen
        /// when that space is Pattern, and copies the line width, cap, join, dash pattern and
        /// phase.
        /// </summary>
        private void BuildAssistant(PDFGraphicsState lastHandler, PDFPathVisualObject mapValue)
        {
            if (lastHandler.StrokeColorSpace.Type == PDFColorSpaceType.Pattern)
            {
                mapValue.Pen = new PDFPatternPen(lastHandler.StrokeColorSpace.DeleteToolbar(lastHandler.StrokeColor) as PDFPatternColor,
                    lastHandler.LineWidth);
            }
            else
            {
                mapValue.Pen = new PDFPen(lastHandler.StrokeColorSpace.DeleteToolbar(lastHandler.StrokeColor), lastHandler.LineWidth);
            }

            mapValue.Pen.LineCap = lastHandler.LineCap;
            mapValue.Pen.LineJoin = lastHandler.LineJoin;
            mapValue.Pen.DashPattern = lastHandler.DashPattern;
            mapValue.Pen.DashOffset = lastHandler.DashPhase;
        }

		/// <summary>
		/// Returns transformed clones and leaves the pending list unchanged, because the caller
		/// clears it itself. The CTM in effect at painting time is used; for example a CTM scaling
		/// by 2 maps the point (10,20) to (20,40).
		/// </summary>
		private List<PDFPathItem> InsertBuilder(PDFGraphicsState lastHandler) 
		{ 
            List<PDFPathItem> list = new List<PDFPathItem>(); 

            for (int i = 0; i < addressInstance.Count; i++) 
            { 
                // clone path items since we manipulate coordinates of some path items here 
                PDFPathItem pathItem = new PDFPathItem(addressInstance[i]); 

                if (pathItem.Points != null) 
                { 
                    for (int j = 0; j < pathItem.Points.Length; j++) 
                    { 
                        // Each point is replaced in the clone's array, which the clone constructor
                        // is relied on to keep separate from the original.
                        pathItem.Points[j] = lastHandler.CTM.TransformPoint(pathItem.Points[j]); 
                    } 
                } 

                list.Add(pathItem); 
            } 

            return list; 
		}
                               
        /// <summary>
        /// Stroke only: the path gets a pen but no brush, and its FillMode is left unset.
        /// </summary>
        private void LoadDevice(PDFGraphicsState lastHandler) 
		{ 
            List<PDFPathItem> list = InsertBuilder(lastHandler); 

            PDFPathVisualObject pathVisualObject = new PDFPathVisualObject(contentStreamContainer); 
            pathVisualObject.PathItems = new PDFPathItemCollection(list); 

            BuildAssistant(lastHandler, pathVisualObject); 

            pathVisualObject.CTM = new PDFMatrix(lastHandler.CTM); 
            pathVisualObject.GraphicsState = new PDFVisualObjectGraphicsState(); 
            pathVisualObject.GraphicsState.ClippingPath = lastHandler.SelectMenuItem; 
            pathVisualObject.GraphicsState.FillAlpha = lastHandler.FillAlpha; 
            pathVisualObject.GraphicsState.StrokeAlpha = lastHandler.StrokeAlpha; 
            pathVisualObject.GraphicsState.SaveConfig = lastHandler.ExtractDrive; 

            pathVisualObject.MarkedContentIdentifier = @lock; 
            pathVisualObject.OptionalContentGroup = JoinCondition; 

            pathAvailable.Add(pathVisualObject); 

            // A new list replaces the pending one, so the next path starts empty.
            addressInstance = new List<PDFPathItem>(); 
		}
                               
        /// <summary>
        /// Fill only: the path gets a brush but no pen, with a pattern brush when the fill color
        /// space is Pattern.
        /// </summary>
        private void FreeGroup(PDFGraphicsState lastHandler, PDFContentStreamOperatorType managerMap)
        {
			List<PDFPathItem> list = InsertBuilder(lastHandler); 

            PDFPathVisualObject pathVisualObject = new PDFPathVisualObject(contentStreamContainer); 
            pathVisualObject.PathItems = new PDFPathItemCollection(list); 

            pathVisualObject.FillMode = (managerMap == PDFContentStreamOperatorType.FillOddEven) ? 
                PDFFillMode.EvenOdd : PDFFillMode.NonZero; 

            if (lastHandler.FillColorSpace.Type == PDFColorSpaceType.Pattern) 
            { 
                pathVisualObject.Brush = new PDFPatternBrush( 
                    lastHandler.FillColorSpace.DeleteToolbar(lastHandler.FillColor) as PDFPatternColor); 
            } 
            else 
            { 
                pathVisualObject.Brush = new PDFBrush(lastHandler.FillColorSpace.DeleteToolbar(lastHandler.FillColor)); 
            } 

            pathVisualObject.CTM = new PDFMatrix(lastHandler.CTM); 
            pathVisualObject.GraphicsState = new PDFVisualObjectGraphicsState(); 
            pathVisualObject.GraphicsState.ClippingPath = lastHandler.SelectMenuItem; 
            pathVisualObject.GraphicsState.FillAlpha = lastHandler.FillAlpha; 
            pathVisualObject.GraphicsState.StrokeAlpha = lastHandler.StrokeAlpha; 
            pathVisualObject.GraphicsState.SaveConfig = lastHandler.ExtractDrive; 

            pathVisualObject.MarkedContentIdentifier = @lock; 
            pathVisualObject.OptionalContentGroup = JoinCondition; 

            pathAvailable.Add(pathVisualObject); 

            addressInstance = new List<PDFPathItem>(); 
        }

        /// <summary>
        /// Fill and stroke: the pen is built before the brush, and even-odd filling is chosen only
        /// for FillEvenOddStroke.
        /// </summary>
        private void CopySolution(PDFGraphicsState lastHandler, PDFContentStreamOperatorType managerMap)
        {
			List<PDFPathItem> list = InsertBuilder(lastHandler); 

            PDFPathVisualObject pathVisualObject = new PDFPathVisualObject(contentStreamContainer); 
            pathVisualObject.PathItems = new PDFPathItemCollection(list); 

            pathVisualObject.FillMode = (managerMap == PDFContentStreamOperatorType.FillEvenOddStroke) ? 
                PDFFillMode.EvenOdd : PDFFillMode.NonZero; 

            BuildAssistant(lastHandler, pathVisualObject); 

            if (lastHandler.FillColorSpace.Type == PDFColorSpaceType.Pattern) 
            { 
                pathVisualObject.Brush = new PDFPatternBrush( 
                    lastHandler.FillColorSpace.DeleteToolbar(lastHandler.FillColor) as PDFPatternColor); 
            } 
            else 
            { 
                pathVisualObject.Brush = new PDFBrush(lastHandler.FillColorSpace.DeleteToolbar(lastHandler.FillColor)); 
            } 

            pathVisualObject.CTM = new PDFMatrix(lastHandler.CTM); 
            pathVisualObject.GraphicsState = new PDFVisualObjectGraphicsState(); 
            pathVisualObject.GraphicsState.ClippingPath = lastHandler.SelectMenuItem; 
            pathVisualObject.GraphicsState.FillAlpha = lastHandler.FillAlpha; 
            pathVisualObject.GraphicsState.StrokeAlpha = lastHandler.StrokeAlpha; 
            pathVisualObject.GraphicsState.SaveConfig = lastHandler.ExtractDrive; 

            pathVisualObject.MarkedContentIdentifier = @lock; 
            pathVisualObject.OptionalContentGroup = JoinCondition; 

            pathAvailable.Add(pathVisualObject); 

            addressInstance = new List<PDFPathItem>(); 
        }
                               
        /// <summary>
        /// The clipping path is added to the object list and becomes the clip of the current state.
        /// Later objects therefore reference it through SelectMenuItem, and a Q discards it
        /// together with the state it was set on. The pending items are not cleared here.
        /// </summary>
        private void RegisterNode(PDFGraphicsState lastHandler, PDFContentStreamOperatorType managerMap)
        {
			List<PDFPathItem> list = InsertBuilder(lastHandler); 

            PDFPathVisualObject pathVisualObject = new PDFPathVisualObject(contentStreamContainer); 
            pathVisualObject.PathItems = new PDFPathItemCollection(list); 

            pathVisualObject.FillMode = (managerMap == PDFContentStreamOperatorType.SetClipEvenOdd) ? 
                PDFFillMode.EvenOdd : PDFFillMode.NonZero; 

            pathVisualObject.IsClippingPath = true; 

            pathVisualObject.CTM = new PDFMatrix(lastHandler.CTM); 
            pathVisualObject.GraphicsState = new PDFVisualObjectGraphicsState(); 
            pathVisualObject.GraphicsState.ClippingPath = lastHandler.SelectMenuItem; 
            pathVisualObject.GraphicsState.FillAlpha = lastHandler.FillAlpha; 
            pathVisualObject.GraphicsState.StrokeAlpha = lastHandler.StrokeAlpha; 
            pathVisualObject.GraphicsState.SaveConfig = lastHandler.ExtractDrive; 

            pathVisualObject.MarkedContentIdentifier = @lock; 
            pathVisualObject.OptionalContentGroup = JoinCondition; 

            pathAvailable.Add(pathVisualObject); 

            // The clip is set after the object has recorded the previous clip, so a nested clip
            // points to the one it narrows.
            lastHandler.SelectMenuItem = pathVisualObject; 
        }
                               
        /// <summary>
        /// n. With no pending items it does nothing. When the last emitted object is a clipping
        /// path, as after W n, the items are only discarded; otherwise a path with neither pen nor
        /// brush is emitted.
        /// </summary>
        private void AttachTreeNode(PDFGraphicsState lastHandler) 
		{ 
            if (addressInstance.Count == 0) 
            { 
                return; 
            } 

            PDFPathVisualObject pathVisualObject = null; 

            // Check, if the last visual object is a clipping path. If yes, do not append the
            // path items.
            if (pathAvailable.Count > 0) 
            { 
                // Only the last object is checked, so a W that was followed by other objects
                // before n does not count.
                pathVisualObject = pathAvailable[pathAvailable.Count - 1] as PDFPathVisualObject; 
                if (pathVisualObject != null && pathVisualObject.IsClippingPath) 
                { 
                    addressInstance = new List<PDFPathItem>(); 
                    return; 
                } 
            } 

            List<PDFPathItem> list = InsertBuilder(lastHandler); 

            pathVisualObject = new PDFPathVisualObject(contentStreamContainer); 
            pathVisualObject.PathItems = new PDFPathItemCollection(list); 

            pathVisualObject.CTM = new PDFMatrix(lastHandler.CTM); 
            pathVisualObject.GraphicsState = new PDFVisualObjectGraphicsState(); 
            pathVisualObject.GraphicsState.ClippingPath = lastHandler.SelectMenuItem; 
            pathVisualObject.GraphicsState.FillAlpha = lastHandler.FillAlpha; 
            pathVisualObject.GraphicsState.StrokeAlpha = lastHandler.StrokeAlpha; 
            pathVisualObject.GraphicsState.SaveConfig = lastHandler.ExtractDrive; 

            pathVisualObject.MarkedContentIdentifier = @lock; 
            pathVisualObject.OptionalContentGroup = JoinCondition; 

            pathAvailable.Add(pathVisualObject); 

            addressInstance = new List<PDFPathItem>(); 
		}

        #endregion
    }
}
