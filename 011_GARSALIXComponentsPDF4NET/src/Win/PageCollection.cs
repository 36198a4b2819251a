/*
 * Turns a page or form content stream into a flat list of visual objects (paths, images, shadings,
 * text runs and, optionally, grouped form objects), one operator at a time, as the parser base
 * class calls HandleOperator. Graphics-state operators change the top entry of the inherited
 * graphicsState stack. Path operators collect untransformed points in tempPathItems until a
 * painting or clipping operator turns them into a path object. Each object created here records
 * the CTM, alphas, current clip, last ExtGState name, MCID and optional content group in force at
 * that moment. Form XObjects are parsed by a child PageCollection that shares formStack and the
 * DiskContext, whose NavigatePartition is switched to the form while the child parses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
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
	/// Represents PDF parser.
	/// </summary>
	internal class PageCollection : PDFContentParser
	{
		//------------------------------------------------------------
		#region Fields

		/// <summary>
		/// Declare a stack to store the Optional Content Groups used.
		/// </summary>
		private Stack<PDFOptionalContentGroup> ocgGroups;

		/// <summary>
		/// Holds PDF content stream which is currently processed.
		/// </summary>
		private PDFContentStreamContainer pdfCs;

		/// <summary>
		/// List to store the visual objects.
		/// </summary>
		private List<PDFVisualObject> visualObjects;

		/// <summary>
		/// Index of MCID of parent PDF content marker.
		/// </summary>
		private int mcid;

		/// <summary>
		/// Nesting level of the marked content sequences opened while an MCID is active.
		/// </summary>
		private int ocgLayerFlag;

		/// <summary>
		/// Handles the font and text-show operators. Before each use it is given the current state
		/// through OpenForm, and the items it produces are read from its FreeStore.
		/// </summary>
		private ConfigType options;

		/// <summary>
		/// List to store the items of the current PDF path.
		/// </summary>
		private List<PDFPathItem> tempPathItems;

		/// <summary>
		/// Form XObjects whose content is currently being parsed, outermost first.
		/// </summary>
		private List<PDFCosStream> formStack;

		#endregion

		//------------------------------------------------------------
		#region Constructors

		internal PageCollection(PDFContentStreamContainer pdfCs, int mcid) :
			this(new PDFGraphicsState(), pdfCs, mcid, null)
		{ }

		/// <summary>
		/// Serves both the top-level parse (through the shorter overload, with no parent group) and
		/// each nested form XObject. A nested parse passes in the caller's state, its active MCID
		/// and its current group, so content inside the form inherits them.
		/// </summary>
		internal PageCollection( PDFGraphicsState graphicsState, PDFContentStreamContainer pdfCs,
												int mcid, PDFOptionalContentGroup parentOcg)
			: base(graphicsState)
		{
			visualObjects = new List<PDFVisualObject>();
			options = new ConfigType(graphicsState);
			tempPathItems = new List<PDFPathItem>();
			formStack = new List<PDFCosStream>();
			this.mcid = mcid;
			// An inherited MCID counts as one open marked-content level. Otherwise the count
			// starts at 0, and the first BDC that brings an MCID raises it to 1.
			ocgLayerFlag = (mcid != -1) ? 1 : 0;
			this.pdfCs = pdfCs;
			ocgGroups = new Stack<PDFOptionalContentGroup>();
			// The parent group (possibly null) sits at the bottom of the stack, so CurrentOcg
			// returns it outside any marked content in this stream. An EMC with no matching BDC or
			// BMC can pop it, after which CurrentOcg returns null.
			ocgGroups.Push(parentOcg);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Returns the group on top of ocgGroups, or null when the stack is empty. Every visual
		/// object created here is tagged with this value.
		/// </summary>
		internal PDFOptionalContentGroup CurrentOcg
		{
			get
			{
				PDFOptionalContentGroup ocg = null;
				if (ocgGroups.Count > 0) ocg = ocgGroups.Peek();
				return ocg;
			}
		}

		/// <summary>
		/// Objects in the order their operators appear. After ParseContent, a parent parser reads
		/// this list to merge a form's content into its own list or to wrap it in a form object.
		/// </summary>
		internal List<PDFVisualObject> VisualObjects
		{
			get { return visualObjects; }
		}

		#endregion

		//------------------------------------------------------------
		#region Methods

		public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
		{
			// Each call handles one operator through a single if/else chain. The context is cast
			// to DiskContext on every call and handed to options, so text handling sees the same
			// resource dictionary (NavigatePartition) that the lookups below use.
			DiskContext diskContext = context as DiskContext;
			options.Context = diskContext;

			// Holds a reference to the top state, so changes made through it alter the stack's top
			// entry. The form branch is the exception: it replaces this local with a copy before
			// applying the form matrix.
			PDFGraphicsState graphicsState = this.graphicsState.Peek();
			//BeginMarkedContentPropertyList
			if (op == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
			{
				// flag becomes true only when the tag operand equals the fixed name from
				// TextFileType.RemoveWindow. Only then is a name operand resolved as an optional
				// content group.
				bool flag = false;
				PDFOptionalContentGroup ocg = CurrentOcg;
				if (objectOperands.Count > 0)
				{
					PDFCosName tag = objectOperands[0] as PDFCosName;
					flag = (tag != null && tag.Value == TextFileType.RemoveWindow(412842));
				}
				if (objectOperands.Count > 1)
				{
					PDFCosDictionary dict = objectOperands[1] as PDFCosDictionary;
					if (dict != null) {
						// The MCID is read with a default of -1 and adopted only when none is
						// active, so nested sequences keep the outermost one. Example: a BDC with
						// MCID 5 sets mcid to 5, and a nested BDC with MCID 7 leaves it at 5.
						int m = dict.HideStub(PDFNames.MCID, -1);
						if (m != -1 && mcid == -1) mcid = m;
					}

					// The same second operand is also tested as a name. When the tag matched and
					// the container is a PDFPage, the group is looked up by that name in the
					// page's OptionalContentGroups. In every other case the enclosing group is
					// pushed again.
					PDFCosName name = objectOperands[1] as PDFCosName;
					if (name != null && flag) {
						string ocgName = name.Value;
						PDFPage c = pdfCs as PDFPage;
						if (c != null)
							ocg = c.OptionalContentGroups[ocgName];
					}
				}

				// Counts nesting only while an MCID is active. Trace: with mcid -1 and a count of
				// 0, a BDC with MCID 5 gives a count of 1, a BMC gives 2, an EMC gives 1, and a
				// second EMC gives 0 and clears mcid.
				if (mcid != -1) ocgLayerFlag++;
				ocgGroups.Push(ocg);
			}
			//BeginMarkedContent
			else if (op == PDFContentStreamOperatorType.BeginMarkedContent)
			{
				// BMC carries no properties. It pushes the enclosing group again so that the
				// matching EMC pops a matching entry, and it adds to the count only while an MCID
				// is active.
				if (ocgLayerFlag > 0) ocgLayerFlag++;
				ocgGroups.Push(CurrentOcg);
			}
			//ENDMarkedContent
			else if (op == PDFContentStreamOperatorType.EndMarkedContent)
			{
				// When the count reaches 0 the MCID is dropped, so later objects get -1. An EMC
				// arriving while the count is already 0 also leaves mcid at -1.
				if (ocgLayerFlag > 0)
					ocgLayerFlag--;
				if (ocgLayerFlag == 0)
					mcid = -1;
				if (ocgGroups.Count > 0)
					ocgGroups.Pop();
			}
			//SaveGraphicsState
			else if (op == PDFContentStreamOperatorType.SaveGraphicsState)
			{
				// q pushes a copy of the current top state, so changes made before the matching Q
				// apply to the copy.
				this.graphicsState.Push(new PDFGraphicsState(graphicsState));
			}
			//RestoreGraphicsState
			else if (op == PDFContentStreamOperatorType.RestoreGraphicsState)
			{
				// Q discards the top state object, and with it any values assigned to that object
				// since the matching q, such as a clip set by HandleSetClip.
				this.graphicsState.Pop();
			}
			//SetGraphicsState
			else if (op == PDFContentStreamOperatorType.SetGraphicsState)
			{
				// The ExtGState name is recorded before the lookup, so it is kept even when the
				// resources do not contain it.
				PDFCosName name = objectOperands[0] as PDFCosName;

				//remember the last state set via the ExtGState
				graphicsState.LastAppliedExtGState = name.Value;

				// The dictionary is looked up in the current resources. When it is not found, only
				// the recorded name changes.
				PDFCosDictionary extGState = FindExtGStateInResources((context as DiskContext).NavigatePartition, name);
				if (extGState != null)
				{
					// Missing ca or CA keys fall back to the current values, leaving those alphas
					// unchanged.
					graphicsState.FillAlpha = extGState.GetKeyValueAsNumber(PDFNames.ca, graphicsState.FillAlpha);
					graphicsState.StrokeAlpha = extGState.GetKeyValueAsNumber(PDFNames.CA, graphicsState.StrokeAlpha);

					// The first character of the blend-mode string is dropped, and the rest is
					// parsed case-insensitively into PDFBlendMode. Any failure, such as an unknown
					// mode or an empty string, is swallowed and leaves the previous BlendMode in
					// place.
					try
					{
						string blendMode = extGState.GetKeyValueAsString(PDFNames.BM, TextFileType.RemoveWindow(20317));
						graphicsState.BlendMode = (PDFBlendMode)Enum.Parse(typeof(PDFBlendMode),
							 blendMode.Substring(1), true);
					}
					catch { }
				}
			}
			//ConcatenateMatrix
			else if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
			{
				// Matrix, line-style and colour operators are delegated to inherited helpers,
				// which receive the top state.
				HandleConcatenateMatrix(graphicsState, doubleOperands);
			}
			//SetLineWidth
			else if (op == PDFContentStreamOperatorType.SetLineWidth)
			{
				HandleSetLineWidth(graphicsState, doubleOperands);
			}
			//SetLineCap
			else if (op == PDFContentStreamOperatorType.SetLineCap)
			{
				HandleSetLineCap(graphicsState, doubleOperands);
			}
			//SetLineJoin
			else if (op == PDFContentStreamOperatorType.SetLineJoin)
			{
				HandleSetLineJoin(graphicsState, doubleOperands);
			}
			//SetLineDashPattern
			else if (op == PDFContentStreamOperatorType.SetLineDashPattern)
			{
				HandleSetLineDashPattern(graphicsState, doubleOperands, objectOperands);
			}
			//MoveTo LineTo
			else if (op == PDFContentStreamOperatorType.MoveTo ||
				op == PDFContentStreamOperatorType.LineTo)
			{
				// Path construction only records items; no visual object exists until a painting
				// or clipping operator arrives. Coordinates are read from operand index 1 onward
				// and kept untransformed.
				PDFPathItem pi = new PDFPathItem(
					(op == PDFContentStreamOperatorType.MoveTo) ? PDFPathItemType.MoveTo : PDFPathItemType.LineTo);
				pi.Points = new PDFPoint[]{ new PDFPoint(doubleOperands[1], doubleOperands[2])};
				tempPathItems.Add(pi);
			}
			//CcureveTo
			else if (op == PDFContentStreamOperatorType.CCurveTo)
			{
				// A c segment stores two control points and an end point.
				PDFPathItem pi = new PDFPathItem(PDFPathItemType.CCurveTo);
				pi.Points = new PDFPoint[]{
					new PDFPoint(doubleOperands[1], doubleOperands[2]),
					new PDFPoint(doubleOperands[3], doubleOperands[4]),
					new PDFPoint(doubleOperands[5], doubleOperands[6])};
				tempPathItems.Add(pi);
			}
			//VCcureveTo YCurveTo
			else if (op == PDFContentStreamOperatorType.VCurveTo ||
							op == PDFContentStreamOperatorType.YCurveTo)
			{
				// A v or y segment stores only two points. The item type is kept so that a
				// consumer knows which control point the operator leaves implicit.
				PDFPathItem pi = new PDFPathItem(
					(op == PDFContentStreamOperatorType.VCurveTo) ? PDFPathItemType.VCurveTo : PDFPathItemType.YCurveTo);
				pi.Points = new PDFPoint[]{
					new PDFPoint(doubleOperands[1], doubleOperands[2]),
					new PDFPoint(doubleOperands[3], doubleOperands[4])};
				tempPathItems.Add(pi);
			}
			//Rectangle
			else if (op == PDFContentStreamOperatorType.Rectangle)
			{
				// A rectangle is stored as two opposite corners. Example: x 10, y 20, width 30,
				// height 40 gives (10,20) and (40,60); a negative width or height puts the second
				// corner left of or below the first.
				PDFPathItem pi = new PDFPathItem(PDFPathItemType.Rectangle);
				pi.Points = new PDFPoint[]{
					new PDFPoint(doubleOperands[1], doubleOperands[2]),
					new PDFPoint(doubleOperands[1] + doubleOperands[3], doubleOperands[2] + doubleOperands[4])};
				tempPathItems.Add(pi);
			}
			//Close
			else if (op == PDFContentStreamOperatorType.CloseSubpath)
			{
				// h only appends a close item and paints nothing.
				PDFPathItem pi = new PDFPathItem(PDFPathItemType.CloseSubpath);
				tempPathItems.Add(pi);
			}
			//CloseStroke
			else if (op == PDFContentStreamOperatorType.CloseStroke)
			{
				// The close item is added before stroking so that the stroked path includes the
				// closing segment.
				PDFPathItem pi = new PDFPathItem(PDFPathItemType.CloseSubpath);
				tempPathItems.Add(pi);
				HandleStroke(graphicsState);
			}
			//Stroke
			else if (op == PDFContentStreamOperatorType.Stroke)
			{
				HandleStroke(graphicsState);
			}
			//Fill
			else if (op == PDFContentStreamOperatorType.FillNonZero ||
				op == PDFContentStreamOperatorType.FillNonZero2 || op == PDFContentStreamOperatorType.FillOddEven)
			{
				// Of these three operators, only FillOddEven selects the even-odd rule in
				// HandleFill.
				HandleFill(graphicsState, op);
			}
			//FillStroke and EvenOddStroke
			else if (op == PDFContentStreamOperatorType.FillNonZeroStroke
				 || op == PDFContentStreamOperatorType.FillEvenOddStroke)
			{
				HandleFillStroke(graphicsState, op);
			}
			//CloseFillNonZeroStroke and EvenOddStroke
			else if (op == PDFContentStreamOperatorType.CloseFillNonZeroStroke
				 || op == PDFContentStreamOperatorType.CloseFillEvenOddStroke)
			{
				// The subpath is closed before the fill-and-stroke object is built.
				PDFPathItem pi = new PDFPathItem(PDFPathItemType.CloseSubpath);
				tempPathItems.Add(pi);
				HandleFillStroke(graphicsState, op);
			}
			//EndPath
			else if (op == PDFContentStreamOperatorType.EndPath)
			{
				// n either emits an unpainted path or, right after W or W*, only discards the
				// pending items (see HandleClipOth).
				HandleClipOth(graphicsState);
			}
			//SetClipNonZero and SetClipEvenOdd
			else if (op == PDFContentStreamOperatorType.SetClipNonZero ||
				op == PDFContentStreamOperatorType.SetClipEvenOdd)
			{
				// Clipping builds a clip object but leaves the pending items for the n or painting
				// operator that follows.
				HandleSetClip(graphicsState, op);
			}
			//DisplayXObject
			else if (op == PDFContentStreamOperatorType.DisplayXObject)
			{
				// The name is resolved in the current resource dictionary; names that are not
				// found are ignored.
				PDFCosName name = objectOperands[0] as PDFCosName;
				PDFCosStream xobj = FindXObjectInResources(diskContext.NavigatePartition, name);
				if (xobj != null)
				{
					// The subtype is read with an empty default and compared with fixed names; any
					// other subtype is ignored.
					string subtype = xobj.UpdateServer(TextFileType.RemoveWindow(484), "");
					if (subtype == TextFileType.RemoveWindow(12970))  // image
					{
						//load image from XObject
						PDFVisualImage image = diskContext.HideDevice ? PDFImageDecoder.Decode(xobj, true, null) :
							new PDFVisualImage();
						// Pixels are decoded only when HideDevice is set; otherwise the image
						// carries only metadata. ImageID keeps the resource name.
						image.ImageID = name.Value;
						//ctm
						PDFPoint[] imageCorners = new PDFPoint[] {
					new PDFPoint(0,0),
					new PDFPoint(1,0),
					new PDFPoint(1,1),
					new PDFPoint(0,1)};
						// An image occupies the unit square of its space, so transforming the four
						// corners by the CTM gives its placement. Example: a CTM that scales by
						// 200 and 100 and translates by 50,50 maps corner (1,1) to (250,150).
						graphicsState.CTM.TransformPoints(imageCorners);
						image.ImageCorners = imageCorners;

						//image size
						image.Width = xobj.HideStub(PDFNames.Width, 0);
						image.Height = xobj.HideStub(PDFNames.Height, 0);
						// The DPI is the pixel count per 72 units of displayed size, computed only
						// for a nonzero display size. Example: Width 600 and DisplayWidth 144 give
						// 600*72/144 = 300.
						if (image.DisplayWidth != 0)
							image.DpiX = image.Width * 72 / image.DisplayWidth;
						if (image.DisplayHeight != 0)
							image.DpiY = image.Height * 72 / image.DisplayHeight;

						//bitssPerComponent
						image.BitsPerComponent = xobj.HideStub(PDFNames.BitsPerComponent, 0);

						//ColorSpace
						if (xobj[PDFNames.ColorSpace] != null)
						{
							// The colour space is converted only when the image dictionary has
							// one.
							image.ColorSpace = PDFColorSpace.CreateFromCosColorSpace(xobj[PDFNames.ColorSpace]);
						}

						PDFVisualObject visualObject = new PDFImageVisualObject(image, pdfCs);

						visualObject.CTM = new PDFMatrix(graphicsState.CTM);
						visualObject.GraphicsState = new PDFVisualObjectGraphicsState();
						// The clip recorded here is the path object that HandleSetClip last stored
						// in EnableBitmap on this state.
						visualObject.GraphicsState.ClippingPath = graphicsState.EnableBitmap;
						visualObject.GraphicsState.FillAlpha = graphicsState.FillAlpha;
						visualObject.GraphicsState.StrokeAlpha = graphicsState.StrokeAlpha;
						visualObject.GraphicsState.ExtendedGraphicsStateID = graphicsState.LastAppliedExtGState;
						visualObject.MCID = mcid;
						visualObject.OptionalContentGroup = CurrentOcg;

						visualObjects.Add(visualObject);
					}
					else if (subtype == TextFileType.RemoveWindow(14029) && !formStack.Contains(xobj)) // form
					{
						// A form Matrix is applied to a copy of the state, so the stack's top CTM
						// stays unchanged. Only the child parser and the form object built below
						// see the combined matrix.
						PDFCosArray matrix = xobj[PDFNames.Matrix] as PDFCosArray;
						PDFMatrix colon;
						if (matrix != null) {
							colon = new PDFMatrix(matrix.DeleteAssembly());
							graphicsState = new PDFGraphicsState(graphicsState);
							graphicsState.CTM.Multiply(colon);
						}

						// The child parser inherits the active MCID and current group, so objects
						// inside the form are tagged like the Do operator that drew it.
						PageCollection parser = new PageCollection(graphicsState,
											 new PDFFormXObject(xobj), mcid, CurrentOcg);

						// During the nested parse, resource lookups use the form's own dictionary,
						// and its Parent is pointed at the enclosing dictionary. Both are restored
						// afterwards.
						xobj[PDFNames.Parent] = diskContext.NavigatePartition;
						PDFCosDictionary parentResource = diskContext.NavigatePartition;
						diskContext.NavigatePartition = xobj;

						parser.Context = diskContext;
						// The child shares formStack, so every nested level sees the whole chain
						// of forms being parsed. The Contains check above then skips a form that
						// draws itself directly or through other forms; for example, with A
						// drawing B and B drawing A, the inner A is skipped.
						parser.formStack = formStack;
						formStack.Add(xobj);
						// The finally block removes the entry even when parsing throws, keeping
						// formStack balanced for the caller.
						try
						{
							parser.ParseContent(xobj.DecodedStream, true, true);
						}
						finally
						{
							formStack.RemoveAt(formStack.Count - 1);
						}
						xobj[PDFNames.Parent] = null;
						diskContext.NavigatePartition = parentResource;

						// When CleanToolbox is set, the form's content is wrapped in one form
						// object; otherwise the child objects are appended directly to this list.
						if (diskContext.CleanToolbox)
						{
							//set form xobject corners-bbox
							PDFPoint[] xobjCorners = null;
							double left = 0, right = 0, bottom = 0, top = 0;
							// BBox values are normalized with min/max, so [100 50 0 0] gives left
							// 0, bottom 0, right 100, top 50, for a Width of 100 and a Height of
							// 50.
							PDFCosArray bbox = xobj[PDFNames.BBox] as PDFCosArray;
							if (bbox != null)
							{
								double[] tmp = bbox.DeleteAssembly();

								left = Math.Min(tmp[0], tmp[2]);
								bottom = Math.Min(tmp[1], tmp[3]);
								right = Math.Max(tmp[0], tmp[2]);
								top = Math.Max(tmp[1], tmp[3]);

								xobjCorners = new PDFPoint[]{
									new PDFPoint(left, bottom), 
									new PDFPoint(right, bottom), 
									new PDFPoint(right, top), 
									new PDFPoint(left, top)
								};

								// Only the corners are transformed by the CTM; Width and Height
								// stay in form space. Without a BBox the corners are null and the
								// size is 0 by 0.
								graphicsState.CTM.TransformPoints(xobjCorners);
							}

							// The form object receives its own list holding the child's objects.
							List<PDFVisualObject> list = new List<PDFVisualObject>();
							for (int i = 0; i < parser.VisualObjects.Count; i++)
							{
								list.Add(parser.VisualObjects[i]);
							}

							PDFFormXObjectVisualObject visualObject = new PDFFormXObjectVisualObject(pdfCs);
							visualObject.FormXObjectID = name.Value;
							visualObject.VisualObjects = new PDFVisualObjectCollection(list);
							visualObject.CTM = new PDFMatrix(graphicsState.CTM);
							visualObject.GraphicsState = new PDFVisualObjectGraphicsState();
							visualObject.GraphicsState.FillAlpha = graphicsState.FillAlpha;
							visualObject.GraphicsState.StrokeAlpha = graphicsState.StrokeAlpha;
							visualObject.GraphicsState.ClippingPath = graphicsState.EnableBitmap;
							visualObject.GraphicsState.ExtendedGraphicsStateID = graphicsState.LastAppliedExtGState;
							visualObject.FormXObjectCorners = xobjCorners;

							visualObject.Width = right - left;
							visualObject.Height = top - bottom;

							PDFCosDictionary group = xobj[PDFNames.Group] as PDFCosDictionary;
							if (group != null)
							{
								// A Group dictionary on the form is turned into the object's
								// transparency group.
								visualObject.TransparencyGroup = PDFGroupXObject.UnregisterSolution(group);
							}

							visualObject.MCID = mcid;
							visualObject.OptionalContentGroup = CurrentOcg;
							visualObjects.Add(visualObject);
						}
						else
						{
							// In flat mode, the child's objects are inserted in order at the
							// current position in this list.
							for (int i = 0; i < parser.VisualObjects.Count; i++)
							{
								visualObjects.Add(parser.VisualObjects[i]);
							}
						}
					}
				}
			}
			//BeginImage
			else if (op == PDFContentStreamOperatorType.BeginImage)
			{
				// The inline image dictionary is produced from the inherited dataList and
				// workBuffer.
				PDFCosDictionary d = dataList.ExtractPciture(workBuffer, 0L, 0);
				PDFVisualImage image = new PDFVisualImage();
				// Inline images have no resource name, so ImageID stays null.
				image.ImageID = null;
				PDFPoint[] imageCorners = new PDFPoint[]{new PDFPoint(0, 0), new PDFPoint(1, 0),new PDFPoint(1, 1),new PDFPoint(0, 1)};
				graphicsState.CTM.TransformPoints(imageCorners);
				image.ImageCorners = imageCorners;

				//size
				image.Width = d.HideStub(TextFileType.RemoveWindow(25017), 0);
				// Each dimension is first read under one key and, when that yields 0, under a
				// second key.
				if (image.Width == 0)
					image.Width = d.HideStub(TextFileType.RemoveWindow(13163), 0);
				image.Height = d.HideStub(TextFileType.RemoveWindow(25030), 0);
				if (image.Height == 0)
					image.Height = d.HideStub(TextFileType.RemoveWindow(23564), 0);
				if (image.DisplayWidth != 0)
					image.DpiX = image.Width * 72 / image.DisplayWidth;
				if (image.DisplayHeight != 0)
					image.DpiY = image.Height * 72 / image.DisplayHeight;

				// Decoding runs against the current resource dictionary and decodes pixels only
				// when HideDevice is set. When it returns null, the image keeps only its size and
				// placement.
				PDFVisualImage inlineImage = HandleInlineImage(
					new PDFContentStreamContainer(
					diskContext.NavigatePartition as PDFCosDictionaryContainer), d,   
					diskContext.HideDevice, null);
				if (inlineImage != null)
				{
					image.ImageStream = inlineImage.ImageStream;
					image.ColorSpace = inlineImage.ColorSpace;
					image.BitsPerComponent = inlineImage.BitsPerComponent;
				}

				PDFVisualObject visualObject = new PDFImageVisualObject(image, pdfCs);
				visualObject.CTM = new PDFMatrix(graphicsState.CTM);
				visualObject.GraphicsState = new PDFVisualObjectGraphicsState();
				visualObject.GraphicsState.ClippingPath = graphicsState.EnableBitmap;
				visualObject.GraphicsState.FillAlpha = graphicsState.FillAlpha;
				visualObject.GraphicsState.StrokeAlpha = graphicsState.StrokeAlpha;
				visualObject.GraphicsState.ExtendedGraphicsStateID = graphicsState.LastAppliedExtGState;
				visualObject.MCID = mcid;
				visualObject.OptionalContentGroup = CurrentOcg;
				visualObjects.Add(visualObject);
			}
			//SetStrokeColorSpace
			else if (op == PDFContentStreamOperatorType.SetStrokeColorSpace)
			{
				// The colour-space name is resolved against the current resources.
				HandleSetStrokeColorSpace(graphicsState, diskContext.NavigatePartition, objectOperands[0] as PDFCosName);
			}
			//SetFillColorSpace
			else if (op == PDFContentStreamOperatorType.SetFillColorSpace)
			{
				HandleSetFillColorSpace(graphicsState, diskContext.NavigatePartition, objectOperands[0] as PDFCosName);
			}
			//SetStrokeColor
			else if (op == PDFContentStreamOperatorType.SetStrokeColor)
			{
				HandleSetStrokeColor(graphicsState, doubleOperands);
			}
			//SetStrokeColorN
			else if (op == PDFContentStreamOperatorType.SetStrokeColorN)
			{
				// The numeric components are applied first. A name operand then matters only when
				// the stroke colour space is already Pattern.
				HandleSetStrokeColor(graphicsState, doubleOperands);
				if (objectOperands.Count > 0)
				{
					// The pattern name is recorded, and the colour space is replaced by a new
					// pattern space carrying that name.
					if (graphicsState.StrokeColorSpace.Type == PDFColorSpaceType.Pattern)
					{
						PDFCosName name = objectOperands[0] as PDFCosName;
						graphicsState.StrokePatternColorID = name.Value;
						graphicsState.StrokeColorSpace = new PDFPatternColorSpace(null);       // indicating pattern colorspace
						graphicsState.StrokeColorSpace.Name = name.Value;
					}
				}
			}
			//SetFillColor
			else if (op == PDFContentStreamOperatorType.SetFillColor)
			{
				HandleSetFillColor(graphicsState, doubleOperands);
			}
			//SetFillColorN
			else if (op == PDFContentStreamOperatorType.SetFillColorN)
			{
				// This follows the same rule as SCN, applied to the fill side.
				HandleSetFillColor(graphicsState, doubleOperands);
				if (objectOperands.Count > 0)
				{
					if (graphicsState.FillColorSpace.Type == PDFColorSpaceType.Pattern)
					{
						PDFCosName name = objectOperands[0] as PDFCosName;
						graphicsState.FillPatternColorID = name.Value;
						graphicsState.FillColorSpace = new PDFPatternColorSpace(null);       // indicating pattern colorspace
						graphicsState.FillColorSpace.Name = name.Value;
					}
				}
			}
			//SetRgbStroke
			else if (op == PDFContentStreamOperatorType.SetRgbStroke)
			{
				HandleSetRgbStroke(graphicsState, doubleOperands);
			}
			//SetRgbFill
			else if (op == PDFContentStreamOperatorType.SetRgbFill)
			{
				HandleSetRgbFill(graphicsState, doubleOperands);
			}
			//SetCmykStroke
			else if (op == PDFContentStreamOperatorType.SetCmykStroke)
			{
				HandleSetCmykStroke(graphicsState, doubleOperands);
			}
			//SetCmykFill
			else if (op == PDFContentStreamOperatorType.SetCmykFill)
			{
				HandleSetCmykFill(graphicsState, doubleOperands);
			}
			//SetGrayStroke
			else if (op == PDFContentStreamOperatorType.SetGrayStroke)
			{
				HandleSetGrayStroke(graphicsState, doubleOperands);
			}
			//SetGrayFill
			else if (op == PDFContentStreamOperatorType.SetGrayFill)
			{
				HandleSetGrayFill(graphicsState, doubleOperands);
			}
			//shading
			else if (op == PDFContentStreamOperatorType.SetShading)
			{
				// The shading object records only the shading and its placement. The clip in force
				// limits where it paints.
				if (objectOperands.Count > 0)
				{
					PDFCosName name = objectOperands[0] as PDFCosName;
					PDFCosDictionaryContainer shading = FindShadingInResources(diskContext.NavigatePartition, name) as PDFCosDictionaryContainer;
					if (shading != null)
					{
						// The resolved resource is converted through PDFShading.ExtractPciture,
						// and ShadingID keeps its name.
						PDFShading shadingp = PDFShading.ExtractPciture(shading);

						PDFShadingVisualObject visualObject = new PDFShadingVisualObject(pdfCs);
						visualObject.Shading = shadingp;
						visualObject.ShadingID = name.Value;
						visualObject.CTM = new PDFMatrix(graphicsState.CTM);
						visualObject.GraphicsState = new PDFVisualObjectGraphicsState();
						visualObject.GraphicsState.ClippingPath = graphicsState.EnableBitmap;
						visualObject.GraphicsState.FillAlpha = graphicsState.FillAlpha;
						visualObject.GraphicsState.StrokeAlpha = graphicsState.StrokeAlpha;
						visualObject.GraphicsState.ExtendedGraphicsStateID = graphicsState.LastAppliedExtGState;
						visualObject.MCID = mcid;
						visualObject.OptionalContentGroup = CurrentOcg;
						visualObjects.Add(visualObject);
					}
				}
			}
			//BeginText
			else if (op == PDFContentStreamOperatorType.BeginText)
			{
				// Text-state operators are delegated to inherited helpers and create no objects.
				HandleBeginText(graphicsState);
			}
			//SetTextMatrix
			else if (op == PDFContentStreamOperatorType.SetTextMatrix)
			{
				HandleSetTextMatrix(graphicsState, doubleOperands);
			}
			//MoveTextPosition
			else if (op == PDFContentStreamOperatorType.MoveTextPosition)
			{
				HandleMoveTextPosition(graphicsState, doubleOperands);
			}
			//MoveTextPositionSetLeading
			else if (op == PDFContentStreamOperatorType.MoveTextPositionSetLeading)
			{
				HandleMoveTextPositionSetLeading(graphicsState, doubleOperands);
			}
			//MoveStartNextTextLine
			else if (op == PDFContentStreamOperatorType.MoveStartNextTextLine)
			{
				HandleMoveStartNextTextLine(graphicsState);
			}
			//SetCharacterSpacing
			else if (op == PDFContentStreamOperatorType.SetCharacterSpacing)
			{
				HandleSetCharacterSpacing(graphicsState, doubleOperands);
			}
			//SetWordSpacing
			else if (op == PDFContentStreamOperatorType.SetWordSpacing)
			{
				HandleSetWordSpacing(graphicsState, doubleOperands);
			}
			//SetTextHorizontalScaling
			else if (op == PDFContentStreamOperatorType.SetTextHorizontalScaling)
			{
				HandleSetTextHorizontalScaling(graphicsState, doubleOperands);
			}
			//SetTextLeading
			else if (op == PDFContentStreamOperatorType.SetTextLeading)
			{
				HandleSetTextLeading(graphicsState, doubleOperands);
			}
			//SetTextRendering
			else if (op == PDFContentStreamOperatorType.SetTextRendering)
			{
				HandleSetTextRendering(graphicsState, doubleOperands);
			}
			//SetTextRise
			else if (op == PDFContentStreamOperatorType.SetTextRise)
			{
				HandleSetTextRise(graphicsState, doubleOperands);
			}
			//SetTextFontAndSize
			else if (op == PDFContentStreamOperatorType.SetTextFontAndSize)
			{
				// Tf is handled by options after OpenForm hands it the current state; no object is
				// created.
				options.OpenForm(graphicsState);
				options.HandleOperator(op, doubleOperands, objectOperands);
			}
			//ShowText
			else if (op == PDFContentStreamOperatorType.ShowText ||
				op == PDFContentStreamOperatorType.ShowText2 ||
				op == PDFContentStreamOperatorType.ShowText3 ||
				op == PDFContentStreamOperatorType.ShowText4)
			{
				// The show operators make options produce text items in FreeStore. Each item
				// becomes a separate text object.
				options.OpenForm(graphicsState);
				options.HandleOperator(op, doubleOperands, objectOperands);

				for (int i = 0; i < options.FreeStore.Count; i++)
				{
					PDFTextVisualObject visualObject = new PDFTextVisualObject(options.FreeStore[i], pdfCs);
					// Each text object records the text matrix, spacing, scaling, leading, rise
					// and font as they stand at this operator.
					visualObject.RenderingMode = graphicsState.TextRenderingMode;
					visualObject.CTM = new PDFMatrix(graphicsState.CTM);
					visualObject.TextMatrix = new PDFMatrix(graphicsState.Tm);
					visualObject.GraphicsState = new PDFVisualObjectGraphicsState();
					visualObject.GraphicsState.ClippingPath = graphicsState.EnableBitmap;
					visualObject.GraphicsState.FillAlpha = graphicsState.FillAlpha;
					visualObject.GraphicsState.StrokeAlpha = graphicsState.StrokeAlpha;
					visualObject.GraphicsState.ExtendedGraphicsStateID = graphicsState.LastAppliedExtGState;
					visualObject.CharacterSpacing = graphicsState.CharacterSpacing;
					visualObject.WordSpacing = graphicsState.WordSpacing;
					visualObject.HorizontalScaling = graphicsState.HorizontalScaling;
					visualObject.TextLeading = graphicsState.TextLeading;
					visualObject.TextRise = graphicsState.TextRise;
					visualObject.Font = graphicsState.FontDictionary;
					visualObject.FontID = graphicsState.FontDictionaryID;
					visualObject.MCID = mcid;
					visualObject.OptionalContentGroup = CurrentOcg;
					visualObjects.Add(visualObject);
				}

				// The cleared store prevents the next show operator from emitting these items
				// again.
				options.FreeStore.Clear();
			}
		}

		#region Operators Implementation

		/// <summary>
		/// Builds the stroke pen from the current stroke colour, width, cap, join and dash
		/// settings.
		/// </summary>
		private void GetPenFromGraphicsState(PDFGraphicsState graphicsState, PDFPathVisualObject pathObject)
		{
			// A Pattern stroke space produces a pattern pen. Every other space produces a solid
			// pen, using the colour that NavigatePartition returns from the space.
			if (graphicsState.StrokeColorSpace.Type == PDFColorSpaceType.Pattern)
			{
				pathObject.Pen = new PDFPatternPen(graphicsState.StrokeColorSpace.NavigatePartition(graphicsState.StrokeColor) as PDFPatternColor, graphicsState.LineWidth);
			}
			else
			{
				pathObject.Pen = new PDFPen(graphicsState.StrokeColorSpace.NavigatePartition(graphicsState.StrokeColor), graphicsState.LineWidth);
			}
			pathObject.Pen.LineCap = graphicsState.LineCap;
			pathObject.Pen.LineJoin = graphicsState.LineJoin;
			pathObject.Pen.DashPattern = graphicsState.DashPattern;
			pathObject.Pen.DashOffset = graphicsState.DashPhase;
		}

		/// <summary>
		/// Points are transformed with the CTM in force at paint time rather than when each segment
		/// was added. A cm between construction and painting therefore affects every pending point.
		/// Items without points, such as close items, are copied unchanged.
		/// </summary>
		private List<PDFPathItem> TempPathItemsMatrix(PDFGraphicsState graphicsState)
		{
			List<PDFPathItem> points = new List<PDFPathItem>();
			for (int i = 0; i < tempPathItems.Count; i++)
			{
				PDFPathItem item = new PDFPathItem(tempPathItems[i]);
				if (item.Points != null)
				{
					for (int j = 0; j < item.Points.Length; j++)
					{
						item.Points[j] = graphicsState.CTM.TransformPoint(item.Points[j]);
					}
				}
				points.Add(item);
			}
			return points;
		}

		/// <summary>
		/// A stroked path gets a pen and no brush. Afterwards the pending items start over with a
		/// new list.
		/// </summary>
		private void HandleStroke(PDFGraphicsState graphicsState)
		{
			List<PDFPathItem> points = TempPathItemsMatrix(graphicsState);

			PDFPathVisualObject pathObject = new PDFPathVisualObject(pdfCs);
			pathObject.PathItems = new PDFPathItemCollection(points);
			GetPenFromGraphicsState(graphicsState, pathObject);

			pathObject.CTM = new PDFMatrix(graphicsState.CTM);
			pathObject.GraphicsState = new PDFVisualObjectGraphicsState();
			pathObject.GraphicsState.ClippingPath = graphicsState.EnableBitmap;
			pathObject.GraphicsState.FillAlpha = graphicsState.FillAlpha;
			pathObject.GraphicsState.StrokeAlpha = graphicsState.StrokeAlpha;
			pathObject.GraphicsState.ExtendedGraphicsStateID = graphicsState.LastAppliedExtGState;
			pathObject.MCID = mcid;
			pathObject.OptionalContentGroup = CurrentOcg;
			visualObjects.Add(pathObject);

			tempPathItems = new List<PDFPathItem>();
		}

		/// <summary>
		/// A filled path gets a brush and no pen. Afterwards the pending items start over with a
		/// new list.
		/// </summary>
		private void HandleFill(PDFGraphicsState graphicsState, PDFContentStreamOperatorType op)
		{
			List<PDFPathItem> points = TempPathItemsMatrix(graphicsState);

			PDFPathVisualObject pathObject = new PDFPathVisualObject(pdfCs);
			pathObject.PathItems = new PDFPathItemCollection(points);
			// FillOddEven selects even-odd; FillNonZero and FillNonZero2 select nonzero.
			pathObject.FillMode = (op == PDFContentStreamOperatorType.FillOddEven) ?
				PDFFillMode.EvenOdd : PDFFillMode.NonZero;
			if (graphicsState.FillColorSpace.Type == PDFColorSpaceType.Pattern)
			{
				pathObject.Brush = new PDFPatternBrush(graphicsState.FillColorSpace.NavigatePartition(graphicsState.FillColor) as PDFPatternColor);
			}
			else
			{
				pathObject.Brush = new PDFBrush(graphicsState.FillColorSpace.NavigatePartition(graphicsState.FillColor));
			}

			pathObject.CTM = new PDFMatrix(graphicsState.CTM);
			pathObject.GraphicsState = new PDFVisualObjectGraphicsState();
			pathObject.GraphicsState.ClippingPath = graphicsState.EnableBitmap;
			pathObject.GraphicsState.FillAlpha = graphicsState.FillAlpha;
			pathObject.GraphicsState.StrokeAlpha = graphicsState.StrokeAlpha;
			pathObject.GraphicsState.ExtendedGraphicsStateID = graphicsState.LastAppliedExtGState;
			pathObject.MCID = mcid;
			pathObject.OptionalContentGroup = CurrentOcg;
			visualObjects.Add(pathObject);

			tempPathItems = new List<PDFPathItem>();
		}

		/// <summary>
		/// The object gets both a pen and a brush. The two even-odd variants select the even-odd
		/// rule.
		/// </summary>
		private void HandleFillStroke(PDFGraphicsState graphicsState, PDFContentStreamOperatorType op)
		{
			List<PDFPathItem> points = TempPathItemsMatrix(graphicsState);

			PDFPathVisualObject pathObject = new PDFPathVisualObject(pdfCs);
			pathObject.PathItems = new PDFPathItemCollection(points);
			pathObject.FillMode = (op == PDFContentStreamOperatorType.FillEvenOddStroke ||
				op == PDFContentStreamOperatorType.CloseFillEvenOddStroke) ?
				PDFFillMode.EvenOdd : PDFFillMode.NonZero;

			GetPenFromGraphicsState(graphicsState, pathObject);
			if (graphicsState.FillColorSpace.Type == PDFColorSpaceType.Pattern)
			{
				pathObject.Brush = new PDFPatternBrush(graphicsState.FillColorSpace.NavigatePartition(graphicsState.FillColor) as PDFPatternColor);
			}
			else
			{
				pathObject.Brush = new PDFBrush(graphicsState.FillColorSpace.NavigatePartition(graphicsState.FillColor));
			}

			pathObject.CTM = new PDFMatrix(graphicsState.CTM);
			pathObject.GraphicsState = new PDFVisualObjectGraphicsState();
			pathObject.GraphicsState.ClippingPath = graphicsState.EnableBitmap;
			pathObject.GraphicsState.FillAlpha = graphicsState.FillAlpha;
			pathObject.GraphicsState.StrokeAlpha = graphicsState.StrokeAlpha;
			pathObject.GraphicsState.ExtendedGraphicsStateID = graphicsState.LastAppliedExtGState;
			pathObject.MCID = mcid;
			pathObject.OptionalContentGroup = CurrentOcg;
			visualObjects.Add(pathObject);

			tempPathItems = new List<PDFPathItem>();
		}
		/// <summary>
		/// The clip object is added to the list, marked as a clipping path, and stored in the
		/// state. The pending items are kept so that a following n or painting operator still sees
		/// them.
		/// </summary>
		private void HandleSetClip(PDFGraphicsState graphicsState, PDFContentStreamOperatorType op)
		{
			List<PDFPathItem> points = TempPathItemsMatrix(graphicsState);

			PDFPathVisualObject pathObject = new PDFPathVisualObject(pdfCs);
			pathObject.PathItems = new PDFPathItemCollection(points);
			pathObject.FillMode = (op == PDFContentStreamOperatorType.SetClipEvenOdd) ?
				PDFFillMode.EvenOdd : PDFFillMode.NonZero;
			pathObject.IsClippingPath = true;

			pathObject.CTM = new PDFMatrix(graphicsState.CTM);
			pathObject.GraphicsState = new PDFVisualObjectGraphicsState();
			pathObject.GraphicsState.ClippingPath = graphicsState.EnableBitmap;
			pathObject.GraphicsState.FillAlpha = graphicsState.FillAlpha;
			pathObject.GraphicsState.StrokeAlpha = graphicsState.StrokeAlpha;
			pathObject.GraphicsState.ExtendedGraphicsStateID = graphicsState.LastAppliedExtGState;
			pathObject.MCID = mcid;
			pathObject.OptionalContentGroup = CurrentOcg;
			visualObjects.Add(pathObject);

			// Objects created later on this state record this path as their clip until Q discards
			// the state.
			graphicsState.EnableBitmap = pathObject;
		}

		/// <summary>
		/// With nothing pending, n does nothing. After W or W*, the newest object is a clip path,
		/// so n only clears the items. Otherwise n emits a path object with neither pen nor brush.
		/// </summary>
		private void HandleClipOth(PDFGraphicsState graphicsState)
		{
			if (tempPathItems.Count == 0) return;

			PDFPathVisualObject pathObject = null;
			if (visualObjects.Count > 0)
			{
				pathObject = visualObjects[visualObjects.Count - 1] as PDFPathVisualObject;
				if (pathObject != null && pathObject.IsClippingPath)
					{
						tempPathItems = new List<PDFPathItem>();
						return;
					}
			}
			List<PDFPathItem> points = TempPathItemsMatrix(graphicsState);

			pathObject = new PDFPathVisualObject(pdfCs);
			pathObject.PathItems = new PDFPathItemCollection(points);
			pathObject.CTM = new PDFMatrix(graphicsState.CTM);
			pathObject.GraphicsState = new PDFVisualObjectGraphicsState();
			pathObject.GraphicsState.ClippingPath = graphicsState.EnableBitmap;
			pathObject.GraphicsState.FillAlpha = graphicsState.FillAlpha;
			pathObject.GraphicsState.StrokeAlpha = graphicsState.StrokeAlpha;
			pathObject.GraphicsState.ExtendedGraphicsStateID = graphicsState.LastAppliedExtGState;
			pathObject.MCID = mcid;
			pathObject.OptionalContentGroup = CurrentOcg;
			visualObjects.Add(pathObject);

			tempPathItems = new List<PDFPathItem>();
		}

		#endregion

		#endregion
	}
}
