/*
 * Walks a page or form content stream operator by operator and turns drawing operators into a flat
 * list of visual objects: paths, clipping paths, images, shadings, text runs and form groups. Each
 * object carries copies of the current transform, clipping path, alpha values and graphics-state
 * resource name, plus the marked-content id and optional content group in effect. Graphics-state
 * operators change the state on top of the inherited stack. Path operators collect untransformed
 * items in currentPath until a painting or clipping operator converts them. Form XObjects are
 * parsed by a child instance that shares the ActivityManager context, whose resource dictionary is
 * swapped during the child parse and then restored.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	using System;
	using System.Collections.Generic;

	using GARSALIX.Components.PDF4NET.Content;
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Core.Cos;
	using GARSALIX.Components.PDF4NET.Graphics;
	using GARSALIX.Components.PDF4NET.Graphics.OptionalContent;
	using GARSALIX.Components.PDF4NET.Graphics.Operators;
	using GARSALIX.Components.PDF4NET.Imaging;

	/// <summary>
	/// Holds the parsing state for one content stream. A nested form gets its own instance, linked
	/// back through parentSelection, so ids, groups and paths do not leak between levels.
	/// </summary>
	internal class Selection : PDFContentParser
	{
		/// <summary>
		/// The constructor pushes the starting group, which may be null, each marked-content begin
		/// pushes one entry and each end pops one, and the top entry is what every new object
		/// records.
		/// </summary>
		private System.Collections.Generic.Stack<PDFOptionalContentGroup> optionalContentGroups;
		private PDFContentStreamContainer contentContainer;
		/// <summary>
		/// Text sub-parser built on the same starting graphics state; it receives font and show
		/// operators, and its BuildGroup is drained after each show.
		/// </summary>
		private ActivatorQueue textParser;
		/// <summary>
		/// Path items in user space, not yet transformed; painting and end-path operators replace
		/// it with a new empty list, but setting a clip does not.
		/// </summary>
		private List<PDFPathItem> currentPath;
		private List<PDFVisualObject> visualObjects;
		/// <summary>
		/// Id stamped on every emitted object, with -1 meaning none; an id from a property list is
		/// adopted only while this is -1, so an outer id wins over nested ones.
		/// </summary>
		private int markedContentId;
		/// <summary>
		/// Counts nested marked-content sequences, but only while an id is active; reaching zero
		/// restores the inherited id.
		/// </summary>
		private int markedContentDepth;
		/// <summary>
		/// The id this instance was created with, used to reset markedContentId when the outermost
		/// id-carrying sequence closes.
		/// </summary>
		private int inheritedMarkedContentId;
		/// <summary>
		/// Parent parser and the form stream being parsed; both stay null for a top-level instance
		/// and are set only on children created for form XObjects.
		/// </summary>
		private Selection parentSelection;
		private PDFCosStream formStream;

		/// <summary>
		/// Starts from a fresh graphics state with no enclosing optional content group.
		/// </summary>
		internal Selection(PDFContentStreamContainer container, int mcid) : this(new PDFGraphicsState(), container, mcid, null) { }

		/// <summary>
		/// The same id starts as both current and inherited. The group is pushed even when null, so
		/// ShowDomain has an entry before any marked content begins.
		/// </summary>
		internal Selection(PDFGraphicsState state, PDFContentStreamContainer container, int mcid, PDFOptionalContentGroup group)
			: base(state)
		{
			visualObjects = new List<PDFVisualObject>();
			textParser = new ActivatorQueue(state);
			currentPath = new List<PDFPathItem>();
			markedContentId = mcid;
			inheritedMarkedContentId = mcid;
			markedContentDepth = 0;
			contentContainer = container;
			optionalContentGroups = new System.Collections.Generic.Stack<PDFOptionalContentGroup>();
			optionalContentGroups.Push(group);
		}

		/// <summary>
		/// Returns the top of the group stack, or null once unmatched end operators have popped
		/// every entry, including the constructor's.
		/// </summary>
		internal PDFOptionalContentGroup ShowDomain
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
		/// Returns the live list, not a snapshot, so objects added by later operators appear in it
		/// too.
		/// </summary>
		internal List<PDFVisualObject> CleanTemplate
		{
			get
			{
				return visualObjects;
			}
		}

		/// <summary>
		/// Dispatches through a chain of checks, and each handled branch returns. state is the top
		/// of the graphics-state stack itself, so setters change it directly. The text sub-parser's
		/// context is refreshed on every call because the context can be replaced between calls.
		/// </summary>
		public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
		{
			ActivityManager manager = context as ActivityManager;
			textParser.Context = manager;
			PDFGraphicsState state = graphicsState.Peek();
			// Property-list form of begin marked content: the group defaults to the one already in
			// effect and changes only when the tag matches and a named resource resolves.
			if (op == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
			{
				bool isOptionalContent = false;
				PDFOptionalContentGroup group = ShowDomain;
				if (objectOperands.Count > 0)
				{
					PDFCosName tagName = objectOperands[0] as PDFCosName;
					// Only a name operand equal to this one fixed resource string marks the
					// sequence as optional content; any other tag keeps the current group.
					isOptionalContent = tagName != null && tagName.Value == FileAttribute.DisablePackage(414363);
				}
				if (objectOperands.Count > 1)
				{
					PDFCosDictionary properties = objectOperands[1] as PDFCosDictionary;
					int mcid;
					if (properties != null)
					{
						// Reads the id from an inline property dictionary, with -1 when absent.
						// Example: inherited -1, an MCID of 5 gives id 5 and depth 1; a nested
						// MCID of 7 keeps 5 at depth 2; two end operators bring depth to 0 and the
						// id back to -1.
						mcid = properties.RebuildContext(PDFNames.MCID, -1);
						if (mcid != -1 && markedContentId == -1)
						{
							markedContentId = mcid;
						}
					}
					PDFCosName propertyName = objectOperands[1] as PDFCosName;
					// When the second operand is a resource name rather than an inline dictionary
					// and the tag matched, the group is looked up by that name in the container's
					// resources.
					if (propertyName != null & isOptionalContent)
					{
						string resourceName = propertyName.Value;
						group = contentContainer.RemoveToolbox(resourceName);
					}
				}
				// The depth grows only while some id is active, so sequences outside any id are
				// not counted and cannot trigger the reset.
				if (markedContentId != -1)
				{
					markedContentDepth++;
				}
				// Pushed on every begin, even when the group did not change, so that each end
				// operator pops exactly the entry its begin added.
				optionalContentGroups.Push(group);
                return;
            }
            if (op == PDFContentStreamOperatorType.BeginMarkedContent)
			{
				// The plain begin form has no properties; it repeats the current group and deepens
				// the count only inside an id-carrying sequence.
				if (markedContentDepth > 0)
				{
					markedContentDepth++;
				}
				optionalContentGroups.Push(ShowDomain);
                return;
            }
            if (op == PDFContentStreamOperatorType.EndMarkedContent)
			{
				if (markedContentDepth > 0)
				{
					markedContentDepth--;
				}
				// Leaving the outermost id-carrying sequence restores the id this parser started
				// with, so later objects get the inherited id, or -1 when there is none.
				if (markedContentDepth == 0)
				{
					markedContentId = inheritedMarkedContentId;
				}
				if (optionalContentGroups.Count > 0)
				{
					optionalContentGroups.Pop();
				}
                return;
            }
            if (op == PDFContentStreamOperatorType.SaveGraphicsState)
			{
				// Pushes a copy, so later changes land on the copy and are discarded by the
				// matching restore, which brings back the earlier clip, colours and transform.
				graphicsState.Push(new PDFGraphicsState(state));
                return;
            }
            if (op == PDFContentStreamOperatorType.RestoreGraphicsState)
			{
				graphicsState.Pop();
                return;
            }
            if (op == PDFContentStreamOperatorType.SetGraphicsState)
			{
				PDFCosName extGStateName = objectOperands[0] as PDFCosName;
				// The resource name is kept on the state and later copied to each object's
				// ReduceStore.
				state.DisconnectCondition = extGStateName.Value;
				// Resolved through the resource dictionary currently set on the manager, which is
				// the form's own dictionary while a form is being parsed.
				PDFCosDictionary extGState = PDFContentStreamContainer.AllocateMethod((context as ActivityManager).AddAspect, PDFNames.ExtGState, extGStateName) as PDFCosDictionary;
				if (extGState != null)
				{
					// Missing keys keep the previous alpha, so a dictionary without them leaves
					// transparency as it was.
					state.FillAlpha = extGState.GetKeyValueAsNumber(PDFNames.ca, state.FillAlpha);
					state.StrokeAlpha = extGState.GetKeyValueAsNumber(PDFNames.CA, state.StrokeAlpha);
					try
					{
						// The first character of the name string is dropped before the
						// case-insensitive enum parse; a missing, unknown or non-name value is
						// swallowed by the empty catch and the blend mode stays unchanged.
						string blendModeName = extGState.GetKeyValueAsString(PDFNames.BM, FileAttribute.DisablePackage(20436));
						state.BlendMode = (PDFBlendMode)Enum.Parse(typeof(PDFBlendMode), blendModeName.Substring(1), true);
					}
					catch
					{
					}
				}
                return;
            }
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
            if (op == PDFContentStreamOperatorType.MoveTo || op == PDFContentStreamOperatorType.LineTo)
			{
				// Coordinates are read starting at operand index 1, and the point is stored in
				// user space; TransformCurrentPath maps it later.
				PDFPathItem lineItem = new PDFPathItem((op == PDFContentStreamOperatorType.MoveTo ? PDFPathItemType.MoveTo : PDFPathItemType.LineTo));
				lineItem.Points = new PDFPoint[] { new PDFPoint(doubleOperands[1], doubleOperands[2]) };
				currentPath.Add(lineItem);
                return;
            }
            if (op == PDFContentStreamOperatorType.CCurveTo)
			{
				PDFPathItem curveItem = new PDFPathItem(PDFPathItemType.CCurveTo);
				// Three points in order, the two control points and the end point, taken from
				// operands 1 to 6.
				curveItem.Points = new PDFPoint[]{new PDFPoint(doubleOperands[1], doubleOperands[2]), new PDFPoint(doubleOperands[3], doubleOperands[4]), new PDFPoint(doubleOperands[5],
																												  doubleOperands[6])};
				currentPath.Add(curveItem);
                return;
            }
            if (op == PDFContentStreamOperatorType.VCurveTo || op == PDFContentStreamOperatorType.YCurveTo)
			{
				// Shortened curves store only the two points given, and the item type records
				// which control point is implied.
				PDFPathItem shortCurveItem = new PDFPathItem((op == PDFContentStreamOperatorType.VCurveTo ? PDFPathItemType.VCurveTo : PDFPathItemType.YCurveTo));
				shortCurveItem.Points = new PDFPoint[]{new PDFPoint(doubleOperands[1], doubleOperands[2]), new PDFPoint(doubleOperands[3],
												   doubleOperands[4])};
				currentPath.Add(shortCurveItem);
                return;
            }
            if (op == PDFContentStreamOperatorType.Rectangle)
			{
				PDFPathItem rectangleItem = new PDFPathItem(PDFPathItemType.Rectangle);
				// Stored as two opposite corners: x=10, y=20, w=30, h=40 gives (10,20) and
				// (40,60).
				rectangleItem.Points = new PDFPoint[]{new PDFPoint(doubleOperands[1], doubleOperands[2]), new PDFPoint(doubleOperands[1] + doubleOperands[3],
												   doubleOperands[2] + doubleOperands[4])};
				currentPath.Add(rectangleItem);
                return;
            }
            if (op == PDFContentStreamOperatorType.CloseSubpath)
			{
				PDFPathItem closeItem = new PDFPathItem(PDFPathItemType.CloseSubpath);
				currentPath.Add(closeItem);
                return;
            }
            if (op == PDFContentStreamOperatorType.Stroke)
			{
				AddStrokePath(state);
                return;
            }
            if (op == PDFContentStreamOperatorType.CloseStroke)
			{
				// The close item is appended before stroking, so the stored path carries the
				// closing segment.
				PDFPathItem closeStrokeItem = new PDFPathItem(PDFPathItemType.CloseSubpath);
				currentPath.Add(closeStrokeItem);
				AddStrokePath(state);
                return;
            }
            // Both non-zero fill operators map to non-zero mode; only the odd-even one changes the
            // fill mode in AddFillPath.
            if (op == PDFContentStreamOperatorType.FillNonZero || op == PDFContentStreamOperatorType.FillNonZero2 || op == PDFContentStreamOperatorType.FillOddEven)
			{
				AddFillPath(state, op);
                return;
            }
            if (op == PDFContentStreamOperatorType.FillNonZeroStroke || op == PDFContentStreamOperatorType.FillEvenOddStroke)
			{
				AddFillStrokePath(state, op);
                return;
            }
            if (op == PDFContentStreamOperatorType.CloseFillNonZeroStroke || op == PDFContentStreamOperatorType.CloseFillEvenOddStroke)
			{
				// Same order as close-stroke: close the subpath, then build a single object that
				// both fills and strokes.
				PDFPathItem closeFillItem = new PDFPathItem(PDFPathItemType.CloseSubpath);
				currentPath.Add(closeFillItem);
				AddFillStrokePath(state, op);
                return;
            }
            if (op == PDFContentStreamOperatorType.EndPath)
			{
				AddEndPath(state);
                return;
            }
            if (op == PDFContentStreamOperatorType.SetClipNonZero || op == PDFContentStreamOperatorType.SetClipEvenOdd)
			{
				AddClippingPath(state, op);
                return;
            }
            if (op == PDFContentStreamOperatorType.DisplayXObject)
			{
				PDFCosName xObjectName = objectOperands[0] as PDFCosName;
				// A name that does not resolve to a stream adds nothing and leaves the state
				// unchanged.
				PDFCosStream xObject = PDFContentStreamContainer.AllocateMethod(manager.AddAspect, PDFNames.XObject, xObjectName) as PDFCosStream;
				if (xObject != null)
				{
					// The subtype is read with an empty default and compared with two fixed
					// strings; a subtype matching neither falls through without adding an object.
					string subtype = xObject.CheckDrive(FileAttribute.DisablePackage(484), "");
					if (subtype == FileAttribute.DisablePackage(12964))
					{
						PDFVisualImage image;
						// The manager decides whether pixel data is decoded; otherwise an empty
						// image still records placement, size and colour space.
						if (manager.LoadBookmark)
						{
							image = PDFImageDecoder.Decode(xObject, false, true, false, null);
						}
						else
						{
							image = new PDFVisualImage();
						}
						image.ImageID = xObjectName.Value;
						// The unit square is where an image is painted in its own space, so
						// mapping its corners through the CTM gives its four corners on the page.
						PDFPoint[] imageCorners = new PDFPoint[] { new PDFPoint(0, 0), new PDFPoint(1, 0), new PDFPoint(1, 1), new PDFPoint(0, 1) };
						state.CTM.TransformPoints(imageCorners);
						image.ImageCorners = imageCorners;
						image.Width = xObject.RebuildContext(PDFNames.Width, 0);
						image.Height = xObject.RebuildContext(PDFNames.Height, 0);
						// Pixels per display unit times 72 gives dots per inch: Width 300 at
						// DisplayWidth 72 gives 300; a zero display size leaves the dpi unset and
						// avoids dividing by zero.
						if (image.DisplayWidth != 0)
						{
							image.DpiX = image.Width * 72 / image.DisplayWidth;
						}
						if (image.DisplayHeight != 0)
						{
							image.DpiY = image.Height * 72 / image.DisplayHeight;
						}
						image.BitsPerComponent = xObject.RebuildContext(PDFNames.BitsPerComponent, 0);
						if (xObject[PDFNames.ColorSpace] != null)
						{
							image.ColorSpace = PDFColorSpace.CreateFromCosColorSpace(xObject[PDFNames.ColorSpace]);
						}
						PDFVisualObject imageObject = new PDFImageVisualObject(image, contentContainer);
						imageObject.CTM = new PDFMatrix(state.CTM);
						imageObject.GraphicsState = new PDFVisualObjectGraphicsState();
						imageObject.GraphicsState.ClippingPath = state.ListStub;
						imageObject.GraphicsState.FillAlpha = state.FillAlpha;
						imageObject.GraphicsState.StrokeAlpha = state.StrokeAlpha;
						imageObject.GraphicsState.ReduceStore = state.DisconnectCondition;
						imageObject.HideFunction = markedContentId;
						imageObject.OptionalContentGroup = ShowDomain;
						visualObjects.Add(imageObject);
                        return;
                    }
                    if (subtype == FileAttribute.DisablePackage(14008))
					{
						// Skips a form that is already being parsed by this instance or one of its
						// ancestors, which stops a self-referencing form from recursing without
						// end.
						if (IsFormInProgress(xObject))
						{
							return;
						}
						PDFCosArray formMatrixArray = xObject[PDFNames.Matrix] as PDFCosArray;
						if (formMatrixArray != null)
						{
							// The form matrix is applied to a copy, so the state on the caller's
							// stack keeps its CTM after the form.
							PDFMatrix formMatrix = new PDFMatrix(formMatrixArray.DisconnectCondition());
							state = new PDFGraphicsState(state);
							state.CTM.Multiply(formMatrix);
						}
						// The child starts with the current id and group as its inherited values;
						// the parent link and stream are set before parsing so the recursion check
						// can see them.
						Selection formParser = new Selection(state, new PDFFormXObject(xObject), markedContentId, ShowDomain);
						formParser.parentSelection = this;
						formParser.formStream = xObject;
						// The form's Parent entry and the manager's resources are switched to the
						// form for the child parse, so names resolve against the form first, and
						// both are put back right after.
						xObject[PDFNames.Parent] = manager.AddAspect;
						PDFCosDictionary savedResources = manager.AddAspect;
						manager.AddAspect = xObject;
						formParser.Context = manager;
						formParser.ParseContent(xObject.DecodedStream, true, true);
						xObject[PDFNames.Parent] = null;
						manager.AddAspect = savedResources;
						// The manager chooses between keeping the form as one grouped object and
						// flattening its children into this list.
						if (manager.CleanDrive)
						{
							PDFPoint[] formCorners = null;
							double left = 0.0, bottom = 0.0, right = 0, top = 0;
							PDFCosArray bboxArray = xObject[PDFNames.BBox] as PDFCosArray;
							if (bboxArray != null)
							{
								double[] bbox = bboxArray.DisconnectCondition();
								// Min and max normalise a reversed box: [100,50,0,0] gives left 0,
								// bottom 0, right 100, top 50, so width 100 and height 50. Without
								// a box the corners stay null and the size is 0 by 0.
								left = Math.Min(bbox[0], bbox[2]);
								bottom = Math.Min(bbox[1], bbox[3]);
								right = Math.Max(bbox[0], bbox[2]);
								top = Math.Max(bbox[1], bbox[3]);
								formCorners = new PDFPoint[] { new PDFPoint(left, bottom), new PDFPoint(right, bottom), new PDFPoint(right, top), new PDFPoint(left, top) };
								state.CTM.TransformPoints(formCorners);
							}
							List<PDFVisualObject> formObjects = new List<PDFVisualObject>();
							// Copies the child's objects into a new list that backs the group's
							// collection.
							for (int j = 0; j < formParser.CleanTemplate.Count; j++)
							{
								formObjects.Add(formParser.CleanTemplate[j]);
							}
							PDFFormXObjectVisualObject formObject = new PDFFormXObjectVisualObject(contentContainer);
							formObject.FormXObjectID = xObjectName.Value;
							formObject.VisualObjects = new PDFVisualObjectCollection(formObjects);
							formObject.CTM = new PDFMatrix(state.CTM);
							formObject.GraphicsState = new PDFVisualObjectGraphicsState();
							formObject.GraphicsState.FillAlpha = state.FillAlpha;
							formObject.GraphicsState.StrokeAlpha = state.StrokeAlpha;
							formObject.GraphicsState.ClippingPath = state.ListStub;
							formObject.GraphicsState.ReduceStore = state.DisconnectCondition;
							formObject.FormXObjectCorners = formCorners;
							formObject.Width = right - left;
							formObject.Height = top - bottom;
							PDFCosDictionary groupDictionary = xObject[PDFNames.Group] as PDFCosDictionary;
							if (groupDictionary != null)
							{
								formObject.TransparencyGroup = PDFGroupXObject.ConnectBuilder(groupDictionary);
							}
							formObject.HideFunction = markedContentId;
							formObject.OptionalContentGroup = ShowDomain;
							visualObjects.Add(formObject);
                            return;
                        }
                        // Flattened mode: the child's objects join this list directly, in their
                        // original order, with no group object around them.
                        for (int k = 0; k < formParser.CleanTemplate.Count; k++)
						{
							visualObjects.Add(formParser.CleanTemplate[k]);
						}
                        return;
                    }
				}
            }
            else
			{
				if (op == PDFContentStreamOperatorType.BeginImage)
				{
					// The inline image dictionary is parsed from the base parser's work buffer.
					PDFCosDictionary inlineDictionary = optionsDisposed.PrintQueue(workBuffer, 0, 0);
					PDFVisualImage inlineImage = new PDFVisualImage();
					inlineImage.ImageID = null;
					PDFPoint[] inlineCorners = new PDFPoint[] { new PDFPoint(0, 0), new PDFPoint(1, 0), new PDFPoint(1, 1), new PDFPoint(0, 1) };
					state.CTM.TransformPoints(inlineCorners);
					inlineImage.ImageCorners = inlineCorners;
					// Width and height are each read from one key, with a second key tried when
					// the first gives 0.
					inlineImage.Width = inlineDictionary.RebuildContext(FileAttribute.DisablePackage(25193), 0);
					if (inlineImage.Width == 0)
					{
						inlineImage.Width = inlineDictionary.RebuildContext(FileAttribute.DisablePackage(13157), 0);
					}
					inlineImage.Height = inlineDictionary.RebuildContext(FileAttribute.DisablePackage(25206), 0);
					if (inlineImage.Height == 0)
					{
						inlineImage.Height = inlineDictionary.RebuildContext(FileAttribute.DisablePackage(23732), 0);
					}
					if (inlineImage.DisplayWidth != 0)
					{
						inlineImage.DpiX = inlineImage.Width * 72 / inlineImage.DisplayWidth;
					}
					if (inlineImage.DisplayHeight != 0)
					{
						inlineImage.DpiY = inlineImage.Height * 72 / inlineImage.DisplayHeight;
					}
					// Decodes against the current resources; only the stream, colour space and bit
					// depth are copied over, and a null result leaves them unset.
					PDFVisualImage decodedImage = HandleInlineImage(new PDFContentStreamContainer(manager.AddAspect as PDFCosDictionaryContainer), inlineDictionary, manager.LoadBookmark, null);
					if (decodedImage != null)
					{
						inlineImage.ImageStream = decodedImage.ImageStream;
						inlineImage.ColorSpace = decodedImage.ColorSpace;
						inlineImage.BitsPerComponent = decodedImage.BitsPerComponent;
					}
					PDFVisualObject inlineObject = new PDFImageVisualObject(inlineImage, contentContainer);
					inlineObject.CTM = new PDFMatrix(state.CTM);
					inlineObject.GraphicsState = new PDFVisualObjectGraphicsState();
					inlineObject.GraphicsState.ClippingPath = state.ListStub;
					inlineObject.GraphicsState.FillAlpha = state.FillAlpha;
					inlineObject.GraphicsState.StrokeAlpha = state.StrokeAlpha;
					inlineObject.GraphicsState.ReduceStore = state.DisconnectCondition;
					inlineObject.HideFunction = markedContentId;
					inlineObject.OptionalContentGroup = ShowDomain;
					visualObjects.Add(inlineObject);
                    return;
                }
                if (op == PDFContentStreamOperatorType.SetStrokeColorSpace)
				{
					HandleSetStrokeColorSpace(state, manager.AddAspect, objectOperands[0] as PDFCosName);
                    return;
                }
                if (op == PDFContentStreamOperatorType.SetFillColorSpace)
				{
					HandleSetFillColorSpace(state, manager.AddAspect, objectOperands[0] as PDFCosName);
                    return;
                }
                if (op == PDFContentStreamOperatorType.SetStrokeColor)
				{
					HandleSetStrokeColor(state, doubleOperands);
                    return;
                }
                if (op == PDFContentStreamOperatorType.SetStrokeColorN)
				{
					HandleSetStrokeColor(state, doubleOperands);
					// With a pattern colour space, the name operand replaces the space with a
					// pattern space that records the pattern name but no resolved pattern object.
					if (objectOperands.Count > 0)
					{
						if (state.StrokeColorSpace.Type == PDFColorSpaceType.Pattern)
						{
							PDFCosName strokePatternName = objectOperands[0] as PDFCosName;
							state.StrokePatternColorID = strokePatternName.Value;
							state.StrokeColorSpace = new PDFPatternColorSpace((PDFPattern)null);
							state.StrokeColorSpace.ReduceAction = strokePatternName.Value;
						}
					}
                }
                else
				{
					if (op == PDFContentStreamOperatorType.SetFillColor)
					{
						HandleSetFillColor(state, doubleOperands);
                        return;
                    }
                    if (op == PDFContentStreamOperatorType.SetFillColorN)
					{
						HandleSetFillColor(state, doubleOperands);
						if (objectOperands.Count > 0)
						{
							// Same handling as the stroke side: the pattern name is stored both on
							// the state and on the new pattern colour space.
							if (state.FillColorSpace.Type == PDFColorSpaceType.Pattern)
							{
								PDFCosName fillPatternName = objectOperands[0] as PDFCosName;
								state.FillPatternColorID = fillPatternName.Value;
								state.FillColorSpace = new PDFPatternColorSpace((PDFPattern)null);
								state.FillColorSpace.ReduceAction = fillPatternName.Value;
							}
						}
                    }
                    else
					{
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
                        if (op == PDFContentStreamOperatorType.SetShading)
						{
							// A shading paint is recorded as its own object only when the name
							// resolves to a shading dictionary; otherwise nothing is added.
							if (objectOperands.Count > 0)
							{
								PDFCosName shadingName = objectOperands[0] as PDFCosName;
								PDFCosDictionaryContainer shadingDictionary = PDFContentStreamContainer.AllocateMethod(manager.AddAspect, PDFNames.Shading, shadingName) as PDFCosDictionaryContainer;
								if (shadingDictionary != null)
								{
									PDFShading shading = PDFShading.PrintQueue(shadingDictionary);
									PDFShadingVisualObject shadingObject = new PDFShadingVisualObject(contentContainer);
									shadingObject.Shading = shading;
									shadingObject.ShadingID = shadingName.Value;
									shadingObject.CTM = new PDFMatrix(state.CTM);
									shadingObject.GraphicsState = new PDFVisualObjectGraphicsState();
									shadingObject.GraphicsState.ClippingPath = state.ListStub;
									shadingObject.GraphicsState.FillAlpha = state.FillAlpha;
									shadingObject.GraphicsState.StrokeAlpha = state.StrokeAlpha;
									shadingObject.GraphicsState.ReduceStore = state.DisconnectCondition;
									shadingObject.HideFunction = markedContentId;
									shadingObject.OptionalContentGroup = ShowDomain;
									visualObjects.Add(shadingObject);
                                    return;
                                }
                            }
                        }
                        else
						{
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
                            if (op == PDFContentStreamOperatorType.SetTextFontAndSize)
							{
								// The sub-parser is handed the current state before each font or
								// show operator, because save and restore may have replaced the
								// top state since the last call.
								textParser.ClearProject(state);
								textParser.HandleOperator(op, doubleOperands, objectOperands);
                                return;
                            }
                            if (op == PDFContentStreamOperatorType.ShowText || op == PDFContentStreamOperatorType.ShowText2 || op == PDFContentStreamOperatorType.ShowText3 || op == PDFContentStreamOperatorType.ShowText4)
							{
								textParser.ClearProject(state);
								textParser.HandleOperator(op, doubleOperands, objectOperands);
								// Each run the sub-parser produced becomes a text object with
								// copies of the transform and text matrix plus the spacing,
								// leading, rise and font values in effect.
								for (int t = 0; t < textParser.BuildGroup.Count; t++)
								{
									PDFTextVisualObject textObject = new PDFTextVisualObject(textParser.BuildGroup[t], contentContainer);
									textObject.RenderingMode = state.TextRenderingMode;
									textObject.CTM = new PDFMatrix(state.CTM);
									textObject.TextMatrix = new PDFMatrix(state.Tm);
									textObject.GraphicsState = new PDFVisualObjectGraphicsState();
									textObject.GraphicsState.ClippingPath = state.ListStub;
									textObject.GraphicsState.FillAlpha = state.FillAlpha;
									textObject.GraphicsState.StrokeAlpha = state.StrokeAlpha;
									textObject.GraphicsState.ReduceStore = state.DisconnectCondition;
									textObject.CharacterSpacing = state.CharacterSpacing;
									textObject.WordSpacing = state.WordSpacing;
									textObject.HorizontalScaling = state.HorizontalScaling;
									textObject.TextLeading = state.TextLeading;
									textObject.TextRise = state.TextRise;
									textObject.DisableComponent = state.FontDictionary;
									textObject.InsertProcess = state.FontDictionaryID;
									textObject.HideFunction = markedContentId;
									textObject.OptionalContentGroup = ShowDomain;
									visualObjects.Add(textObject);
								}
								// Cleared so that the next show operator does not emit these runs
								// a second time.
								textParser.BuildGroup.Clear();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Walks from this instance up through its parents comparing stream references; a top-level
		/// instance has a null stream, so it never matches a real form.
		/// </summary>
		private bool IsFormInProgress(PDFCosStream form)
		{
			for (Selection s = this; s != null; s = s.parentSelection)
			{
				if (object.ReferenceEquals(s.formStream, form))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// A pattern stroke space gets a pattern pen from the resolved pattern colour, and any
		/// other space gets a plain pen; cap, join and dash settings come from the state either
		/// way.
		/// </summary>
		private void ApplyPen(PDFGraphicsState state, PDFPathVisualObject pathObject)
		{
			if (state.StrokeColorSpace.Type == PDFColorSpaceType.Pattern)
			{
				pathObject.Pen = new PDFPatternPen(state.StrokeColorSpace.AddAspect(state.StrokeColor) as PDFPatternColor, state.LineWidth);
			}
			else
			{
				pathObject.Pen = new PDFPen(state.StrokeColorSpace.AddAspect(state.StrokeColor), state.LineWidth);
			}
			pathObject.Pen.LineCap = state.LineCap;
			pathObject.Pen.LineJoin = state.LineJoin;
			pathObject.Pen.DashPattern = state.DashPattern;
			pathObject.Pen.DashOffset = state.DashPhase;
		}

		/// <summary>
		/// Copies each item and maps its points through the current CTM, so objects store device
		/// coordinates from the transform in effect when painted; items without points, such as
		/// closes, are copied unchanged.
		/// </summary>
		private List<PDFPathItem> TransformCurrentPath(PDFGraphicsState state)
		{
			List<PDFPathItem> items = new List<PDFPathItem>();
			for (int i = 0; i < currentPath.Count; i++)
			{
				PDFPathItem item = new PDFPathItem(currentPath[i]);
				if (item.Points != null)
				{
					for (int j = 0; j < item.Points.Length; j++)
					{
						item.Points[j] = state.CTM.TransformPoint(item.Points[j]);
					}
				}
				items.Add(item);
			}
			return items;
		}

		/// <summary>
		/// Stroke only: a pen and no brush. Afterwards the path starts empty, so the next path
		/// begins fresh.
		/// </summary>
		private void AddStrokePath(PDFGraphicsState state)
		{
			List<PDFPathItem> items = TransformCurrentPath(state);
			PDFPathVisualObject pathObject = new PDFPathVisualObject(contentContainer);
			pathObject.PathItems = new PDFPathItemCollection(items);
			ApplyPen(state, pathObject);
			pathObject.CTM = new PDFMatrix(state.CTM);
			pathObject.GraphicsState = new PDFVisualObjectGraphicsState();
			pathObject.GraphicsState.ClippingPath = state.ListStub;
			pathObject.GraphicsState.FillAlpha = state.FillAlpha;
			pathObject.GraphicsState.StrokeAlpha = state.StrokeAlpha;
			pathObject.GraphicsState.ReduceStore = state.DisconnectCondition;
			pathObject.HideFunction = markedContentId;
			pathObject.OptionalContentGroup = ShowDomain;
			visualObjects.Add(pathObject);
			currentPath = new List<PDFPathItem>();
		}

		/// <summary>
		/// Fill only: only the odd-even operator selects even-odd mode. The brush is a pattern
		/// brush when the fill space is a pattern and a plain brush otherwise.
		/// </summary>
		private void AddFillPath(PDFGraphicsState state, PDFContentStreamOperatorType operatorType)
		{
			List<PDFPathItem> items = TransformCurrentPath(state);
			PDFPathVisualObject pathObject = new PDFPathVisualObject(contentContainer);
			pathObject.PathItems = new PDFPathItemCollection(items);
			pathObject.FillMode = (operatorType == PDFContentStreamOperatorType.FillOddEven ? PDFFillMode.EvenOdd : PDFFillMode.NonZero);
			if (state.FillColorSpace.Type == PDFColorSpaceType.Pattern)
			{
				pathObject.Brush = new PDFPatternBrush(state.FillColorSpace.AddAspect(state.FillColor) as PDFPatternColor);
			}
			else
			{
				pathObject.Brush = new PDFBrush(state.FillColorSpace.AddAspect(state.FillColor));
			}
			pathObject.CTM = new PDFMatrix(state.CTM);
			pathObject.GraphicsState = new PDFVisualObjectGraphicsState();
			pathObject.GraphicsState.ClippingPath = state.ListStub;
			pathObject.GraphicsState.FillAlpha = state.FillAlpha;
			pathObject.GraphicsState.StrokeAlpha = state.StrokeAlpha;
			pathObject.GraphicsState.ReduceStore = state.DisconnectCondition;
			pathObject.HideFunction = markedContentId;
			pathObject.OptionalContentGroup = ShowDomain;
			visualObjects.Add(pathObject);
			currentPath = new List<PDFPathItem>();
		}

		/// <summary>
		/// One object carries both pen and brush, with even-odd mode only for the even-odd
		/// fill-and-stroke operators.
		/// </summary>
		private void AddFillStrokePath(PDFGraphicsState state, PDFContentStreamOperatorType operatorType)
		{
			List<PDFPathItem> items = TransformCurrentPath(state);
			PDFPathVisualObject pathObject = new PDFPathVisualObject(contentContainer);
			pathObject.PathItems = new PDFPathItemCollection(items);
			pathObject.FillMode = (operatorType == PDFContentStreamOperatorType.FillEvenOddStroke ? PDFFillMode.EvenOdd : PDFFillMode.NonZero);
			ApplyPen(state, pathObject);
			if (state.FillColorSpace.Type == PDFColorSpaceType.Pattern)
			{
				pathObject.Brush = new PDFPatternBrush(state.FillColorSpace.AddAspect(state.FillColor) as PDFPatternColor);
			}
			else
			{
				pathObject.Brush = new PDFBrush(state.FillColorSpace.AddAspect(state.FillColor));
			}
			pathObject.CTM = new PDFMatrix(state.CTM);
			pathObject.GraphicsState = new PDFVisualObjectGraphicsState();
			pathObject.GraphicsState.ClippingPath = state.ListStub;
			pathObject.GraphicsState.FillAlpha = state.FillAlpha;
			pathObject.GraphicsState.StrokeAlpha = state.StrokeAlpha;
			pathObject.GraphicsState.ReduceStore = state.DisconnectCondition;
			pathObject.HideFunction = markedContentId;
			pathObject.OptionalContentGroup = ShowDomain;
			visualObjects.Add(pathObject);
			currentPath = new List<PDFPathItem>();
		}

		/// <summary>
		/// The clip is recorded as an object and then becomes the state's clipping path, so later
		/// objects refer to it until a restore pops this state.
		/// </summary>
		private void AddClippingPath(PDFGraphicsState state, PDFContentStreamOperatorType operatorType)
		{
			List<PDFPathItem> items = TransformCurrentPath(state);
			PDFPathVisualObject pathObject = new PDFPathVisualObject(contentContainer);
			pathObject.PathItems = new PDFPathItemCollection(items);
			pathObject.FillMode = (operatorType == PDFContentStreamOperatorType.SetClipEvenOdd ? PDFFillMode.EvenOdd : PDFFillMode.NonZero);
			pathObject.IsClippingPath = true;
			pathObject.CTM = new PDFMatrix(state.CTM);
			pathObject.GraphicsState = new PDFVisualObjectGraphicsState();
			pathObject.GraphicsState.ClippingPath = state.ListStub;
			pathObject.GraphicsState.FillAlpha = state.FillAlpha;
			pathObject.GraphicsState.StrokeAlpha = state.StrokeAlpha;
			pathObject.GraphicsState.ReduceStore = state.DisconnectCondition;
			pathObject.HideFunction = markedContentId;
			pathObject.OptionalContentGroup = ShowDomain;
			visualObjects.Add(pathObject);
			// currentPath is left intact here, because the painting or end-path operator that
			// follows a clip operator still consumes it.
			state.ListStub = pathObject;
		}

		/// <summary>
		/// An empty path is ignored. After a clip the path is only discarded, since the clip object
		/// already holds it; otherwise an unpainted path object is recorded. For example, a clip
		/// followed by end path gives one clip object, and a rectangle followed by end path gives a
		/// path with no pen or brush.
		/// </summary>
		private void AddEndPath(PDFGraphicsState state)
		{
			if (currentPath.Count == 0)
			{
				return;
			}
			PDFPathVisualObject pathObject = null;
			if (visualObjects.Count > 0)
			{
				pathObject = visualObjects[visualObjects.Count - 1] as PDFPathVisualObject;
				if (pathObject != null)
				{
					if (pathObject.IsClippingPath)
					{
						currentPath = new List<PDFPathItem>();
						return;
					}
				}
			}
			List<PDFPathItem> items = TransformCurrentPath(state);
			pathObject = new PDFPathVisualObject(contentContainer);
			pathObject.PathItems = new PDFPathItemCollection(items);
			pathObject.CTM = new PDFMatrix(state.CTM);
			pathObject.GraphicsState = new PDFVisualObjectGraphicsState();
			pathObject.GraphicsState.ClippingPath = state.ListStub;
			pathObject.GraphicsState.FillAlpha = state.FillAlpha;
			pathObject.GraphicsState.StrokeAlpha = state.StrokeAlpha;
			pathObject.GraphicsState.ReduceStore = state.DisconnectCondition;
			pathObject.HideFunction = markedContentId;
			pathObject.OptionalContentGroup = ShowDomain;
			visualObjects.Add(pathObject);
			currentPath = new List<PDFPathItem>();
		}
	}
}
