/*
 * Walks a PDF content stream operator by operator and turns painting operators into a flat list of
 * visual objects (paths, images, shadings, text runs and form wrappers), which Captions exposes.
 * HandleOperator keeps a stack of graphics states: save pushes a copy of the top and restore pops
 * it, so every setter changes only the current top. Path construction operators buffer items in
 * mPathItems until a painting, clipping or end-path operator turns them, with the CTM in effect at
 * that moment, into one path object. Form XObjects are parsed by a nested instance that receives
 * the adjusted state, the same ClientSet context and the same active-form list. Marked-content
 * operators track an identifier and a nesting depth, and every object this instance creates
 * carries that identifier in GenerateClient.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using System;
    using System.IO;
    using GARSALIX.Components.PDF4NET;
    using GARSALIX.Components.PDF4NET.Content;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Graphics;
    using GARSALIX.Components.PDF4NET.Graphics.Operators;
    using GARSALIX.Components.PDF4NET.Win;
    using GARSALIX.Components.PDF4NET.Imaging;
    using GARSALIX.Components.PDF4NET.Core;
    using System.Collections.Generic;

	/// <summary>
	/// Content stream parser used in graph rendering.
	/// </summary>
	internal class MemoryContext : PDFContentParser
	{
		/// <summary>
		/// Content stream passed to the constructor of every visual object this parser creates; for
		/// a nested form it is a PDFFormXObject around the form stream.
		/// </summary>
		private PDFContentStreamContainer mContentStream;
		/// <summary>
		/// Delegate for the font and show-text operators; the text items it produces are read back
		/// from its DeployActivator list.
		/// </summary>
		private ServerSerializer mFcn;
		/// <summary>
		/// Path construction buffer in untransformed coordinates; painting and end-path operators
		/// read it and then replace it with an empty list, while clipping reads it and leaves it in
		/// place.
		/// </summary>
		private List<PDFPathItem> mPathItems;
		/// <summary>
		/// Output list of created visual objects, in content stream order.
		/// </summary>
		private List<PDFVisualObject> mCaptions;
		/// <summary>
		/// Marked-content identifier stamped into GenerateClient on every created object; -1 means
		/// none is in effect.
		/// </summary>
		private int mExtracterId;
		/// <summary>
		/// Nesting depth of marked-content sequences counted since the current identifier was
		/// taken; an end operator that leaves it at zero clears the identifier.
		/// </summary>
		private int mCurrObjConId;
		/// <summary>
		/// Form XObjects currently being parsed along the nesting chain; a nested parser receives
		/// this same list instance, so the check covers every ancestor, not just the direct parent.
		/// </summary>
		private List<PDFCosStream> mActiveForms;

		/// <summary>
		/// Initializes a new instance of the <see cref="MemoryContext"/> class.
		/// </summary>
		/// <param name="contentStream">The base content stream.</param>
		/// <param name="id">The identifier assigned to the extracted objects.</param>
		internal MemoryContext(PDFContentStreamContainer contentStream, int id)
			: this(new PDFGraphicsState(), contentStream, id)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MemoryContext"/> class.
		/// </summary>
		/// <param name="graphicsState">The base graphics state.</param>
		/// <param name="contentStream">The base content stream.</param>
		/// <param name="id">The identifier assigned to the extracted objects.</param>
		internal MemoryContext(PDFGraphicsState graphicsState, PDFContentStreamContainer contentStream, int id)
			: base(graphicsState)
		{
			mCaptions = new List<PDFVisualObject>();
			// The text delegate starts from the same base state; its Context is assigned in
			// HandleOperator, because a nested parser gets its context only after construction.
			mFcn = new ServerSerializer(graphicsState);
			mPathItems = new List<PDFPathItem>();
			mContentStream = contentStream;
			// Seeds the identifier; a nested form parser receives the parent's current value, so
			// its objects inherit the enclosing marked content.
			mExtracterId = id;
			mCurrObjConId = 0;
			mActiveForms = new List<PDFCosStream>();
		}

		/// <summary>
		/// Determines whether the given form XObject is already being parsed in the current chain.
		/// </summary>
		private bool IsFormActive(PDFCosStream form)
		{
			// Compares by reference, so the same stream object reached again through nested forms
			// is detected, while a distinct object with equal content is not.
			for (int i = 0; i < mActiveForms.Count; ++i)
			{
				if (object.ReferenceEquals(mActiveForms[i], form))
					return true;
			}
			return false;
		}


		/// <summary>
		/// Gets the visual objects extracted from parsed content stream.
		/// </summary>
		internal List<PDFVisualObject> Captions
		{
			get
			{
				return mCaptions;
			}
		}

		/// <summary>
		/// Dispatches one operator through a chain of branches; operators with no branch are
		/// ignored. gsCurr is re-read from the stack top on each call, so setters change whatever
		/// state the last save produced, and every object-creating branch copies CTM, alpha, clip
		/// and ListIcon from it.
		/// </summary>
		public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
		{
            ClientSet ex = context as ClientSet;
			// Refreshes the delegate's context on every operator, since the context is assigned
			// after construction, nested parsers included.
			mFcn.Context = ex;
            PDFGraphicsState gsCurr = graphicsState.Peek();

			// Trace starting with the identifier at -1: a property-list begin whose dictionary has
			// MCID 5 sets it to 5 and the depth to 1; a plain begin raises the depth to 2; two end
			// operators bring the depth back to 0 and reset the identifier to -1.
			if (op == PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
			{
				PDFCosDictionary dictOptional = null;
				if (objectOperands.Count > 1)
				{
					dictOptional = objectOperands[1] as PDFCosDictionary;
				}
				if (dictOptional != null)
				{
					// The second operand is the property dictionary; an MCID is adopted only when
					// no identifier is in effect, so an inner tagged sequence does not replace the
					// outer one.
					int findObjId = dictOptional.CloneOptions(PDFNames.MCID, -1);
					if (findObjId != -1 && mExtracterId == -1)
						mExtracterId = findObjId;
				}
				// Depth is counted only while an identifier is set; a property-list begin without
				// an MCID, outside tagged content, leaves the depth at 0.
				if (mExtracterId != -1)
				{
					++mCurrObjConId;
				}
			}
			else if (op == PDFContentStreamOperatorType.BeginMarkedContent)
			{
				// A plain begin only deepens an already tagged sequence, so its matching end does
				// not clear the identifier too early.
				if (mCurrObjConId > 0)
					++mCurrObjConId;
			}
			else if (op == PDFContentStreamOperatorType.EndMarkedContent)
			{
				// An end operator at depth 0 clears the identifier, including one handed to the
				// constructor.
				if (mCurrObjConId > 0)
					mCurrObjConId--;
				if (mCurrObjConId == 0)
					mExtracterId = -1;
			}

			else if (op == PDFContentStreamOperatorType.SaveGraphicsState)
			{
				// Pushes a copy of the current top, so later setters change the copy and the
				// restore brings back the earlier values, including any clipping path set by
				// OpenClipPath.
				graphicsState.Push(new PDFGraphicsState(gsCurr));
			}
			else if (op == PDFContentStreamOperatorType.RestoreGraphicsState)
			{
				PDFGraphicsState gs = graphicsState.Pop();
			}
			else if (op == PDFContentStreamOperatorType.SetGraphicsState)
			{
				// The operand names an ExtGState resource; the name is kept in ListIcon, which
				// every created object copies into PrintDatabase.
				PDFCosName gsName = objectOperands[0] as PDFCosName;
				gsCurr.ListIcon = gsName.Value;

				// Read extended graphics state dictionary from pagecontext resources colection.
				PDFCosDictionary gsDict = FindExtGStateInResources((context as ClientSet).SplitForm, gsName);
				// Only ca, CA and BM are read; each one keeps the current value when its key is
				// absent.
				if (gsDict != null)
				{
					// Fill alpha constant
					gsCurr.FillAlpha = gsDict.GetKeyValueAsNumber(PDFNames.ca, gsCurr.FillAlpha);

					// Stroke alpha constant
					gsCurr.StrokeAlpha = gsDict.GetKeyValueAsNumber(PDFNames.CA, gsCurr.StrokeAlpha);

					// Blend Mode
					try
					{
						// The first character of the name is dropped before the case-insensitive
						// parse; any failure while reading or parsing is swallowed and leaves
						// BlendMode unchanged.
						string blendModeStr = gsDict.GetKeyValueAsString(PDFNames.BM, PDFBlendMode.Normal.ToString());
						gsCurr.BlendMode = (PDFBlendMode)Enum.Parse(typeof(PDFBlendMode), blendModeStr.Substring(1), true);
					}
					catch
					{
					}
				}
			}
			else if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
			{
				HandleConcatenateMatrix(gsCurr, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetLineWidth)
			{
				HandleSetLineWidth(gsCurr, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetLineCap)
			{
				HandleSetLineCap(gsCurr, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetLineJoin)
			{
				HandleSetLineJoin(gsCurr, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetLineDashPattern)
			{
				HandleSetLineDashPattern(gsCurr, doubleOperands, objectOperands);
			}
			else if (op == PDFContentStreamOperatorType.MoveTo || op == PDFContentStreamOperatorType.LineTo)
			{
				// Path operands are read from index 1 onwards, here the x and y of the point; the
				// points stay untransformed until painting.
				PDFPathItem newPathItem = new PDFPathItem((op == PDFContentStreamOperatorType.MoveTo) ? (PDFPathItemType.Move) : (PDFPathItemType.Line));
				newPathItem.Points = new PDFPoint[1] { new PDFPoint(doubleOperands[1], doubleOperands[2]) };
				mPathItems.Add(newPathItem);
			}
			else if (op == PDFContentStreamOperatorType.CCurveTo)
			{
				PDFPathItem newPathItem = new PDFPathItem(PDFPathItemType.CCurveTo);
				// The c operator carries two control points and an end point, six operands at
				// indexes 1 to 6.
				newPathItem.Points = new PDFPoint[3] { new PDFPoint(doubleOperands[1], doubleOperands[2]), new PDFPoint(doubleOperands[3], doubleOperands[4]), new PDFPoint(doubleOperands[5], doubleOperands[6]) };
				mPathItems.Add(newPathItem);
			}
			else if (op == PDFContentStreamOperatorType.VCurveTo || op == PDFContentStreamOperatorType.YCurveTo)
			{
				PDFPathItem newPathItem = new PDFPathItem((op == PDFContentStreamOperatorType.VCurveTo) ? (PDFPathItemType.VCurveTo) : (PDFPathItemType.YCurveTo));
				// v and y each carry two points; the item type is what tells them apart.
				newPathItem.Points = new PDFPoint[2] { new PDFPoint(doubleOperands[1], doubleOperands[2]), new PDFPoint(doubleOperands[3], doubleOperands[4]) };
				mPathItems.Add(newPathItem);
			}
			else if (op == PDFContentStreamOperatorType.Rectangle)
			{
				PDFPathItem newPathItem = new PDFPathItem(PDFPathItemType.Rectangle);
				// Rectangle operands x, y, width, height become two opposite corners: operands 10,
				// 20, 30, 40 give (10,20) and (40,60).
				newPathItem.Points = new PDFPoint[2] { new PDFPoint(doubleOperands[1], doubleOperands[2]), new PDFPoint((doubleOperands[1] + doubleOperands[3]), (doubleOperands[2] + doubleOperands[4])) };
				mPathItems.Add(newPathItem);
			}
			else if (op == PDFContentStreamOperatorType.CloseSubpath)
			{
				PDFPathItem newPathItem = new PDFPathItem(PDFPathItemType.CloseSubpath);
				mPathItems.Add(newPathItem);
			}
			else if (op == PDFContentStreamOperatorType.Stroke)
			{
				ApplyPath(gsCurr);
			}
			else if (op == PDFContentStreamOperatorType.CloseStroke)
			{
				// A CloseSubpath item is added before stroking, so the stroked outline includes
				// the closing segment.
				PDFPathItem newPathItem = new PDFPathItem(PDFPathItemType.CloseSubpath);
				mPathItems.Add(newPathItem);
				ApplyPath(gsCurr);
			}
			else if (op == PDFContentStreamOperatorType.FillNonZero || op == PDFContentStreamOperatorType.FillNonZero2 || op == PDFContentStreamOperatorType.FillOddEven)
			{
				// FillNonZero2 shares the nonzero rule, because FillPath picks odd-even only for
				// FillOddEven.
				FillPath(gsCurr, op);
			}
			else if (op == PDFContentStreamOperatorType.FillNonZeroStroke || op == PDFContentStreamOperatorType.FillEvenOddStroke)
			{
				FillAndStrokePath(gsCurr, op);
			}
			else if (op == PDFContentStreamOperatorType.CloseFillNonZeroStroke || op == PDFContentStreamOperatorType.CloseFillEvenOddStroke)
			{
				// Closes the subpath, then fills and strokes with the rule the operator selects.
				PDFPathItem newPathItem = new PDFPathItem(PDFPathItemType.CloseSubpath);
				mPathItems.Add(newPathItem);
				FillAndStrokePath(gsCurr, op);
			}
			else if (op == PDFContentStreamOperatorType.EndPath)
			{
				// Emits either an unpainted path object or, right after a clip, only clears the
				// buffer.
				EndPath(gsCurr);
			}
			else if (op == PDFContentStreamOperatorType.SetClipNonZero || op == PDFContentStreamOperatorType.SetClipEvenOdd)
			{
				// A clip operator does not clear the buffer, so the painting or end-path operator
				// that follows uses the same items.
				OpenClipPath(gsCurr, op);
			}
			else if (op == PDFContentStreamOperatorType.DisplayXObject)
			{
				// Looked up in the resources of ex.SplitForm, which points to the form being
				// parsed while a nested form runs.
				PDFCosName xObjectName = objectOperands[0] as PDFCosName;
				PDFCosStream xObject = FindXObjectInResources(ex.SplitForm, xObjectName);
				if (xObject != null)
				{
					string subType = xObject.DetachIcon(PDFNames.Subtype, string.Empty);
					// Image XObjects become one image object; form XObjects are parsed recursively
					// unless already active in the chain, which stops self-referencing cycles;
					// other subtypes are ignored.
					if (subType == PDFNames.Image)
					{
						// Handle image xobject here

						PDFVisualImage image = (ex.DetachMenuItem) ? PDFImageDecoder.Decode(xObject, false, true, null) : new PDFVisualImage();
						image.ImageID = xObjectName.Value;

						// The image fills the unit square of its own space, and mapping those
						// corners through the CTM gives its placement: with CTM [200 0 0 100 50
						// 50] the corners are (50,50), (250,50), (250,150), (50,150).
						PDFPoint[] imageCorners = new PDFPoint[4] { new PDFPoint(0, 0), new PDFPoint(1, 0), new PDFPoint(1, 1), new PDFPoint(0, 1) };
						gsCurr.CTM.TransformPoints(imageCorners);
						image.ImageCorners = imageCorners;

						image.Width = xObject.CloneOptions(PDFNames.Width, 0);
						image.Height = xObject.CloneOptions(PDFNames.Height, 0);

						// DPI is pixels per inch of displayed size at 72 units per inch: Width 300
						// shown over a DisplayWidth of 72 gives 300. A zero display size skips the
						// division and leaves the DPI unset.
						if (image.DisplayWidth != 0)
						{
							// image.DisplayWidth is in default user space
							image.DpiX = image.Width * 72 / image.DisplayWidth;
						}
						if (image.DisplayHeight != 0)
						{
							image.DpiY = image.Height * 72 / image.DisplayHeight;
						}

						image.BitsPerComponent = xObject.CloneOptions(PDFNames.BitsPerComponent, 0);
						// ColorSpace stays unset when the dictionary has no ColorSpace entry.
						if (xObject[PDFNames.ColorSpace] != null)
						{
							image.ColorSpace = PDFColorSpace.CreateFromCosColorSpace(xObject[PDFNames.ColorSpace]);
						}

						PDFVisualObject visualImage = new PDFImageVisualObject(image, mContentStream);
						visualImage.CTM = new PDFMatrix(gsCurr.CTM);
						visualImage.GraphicsState = new PDFVisualObjectGraphicsState();
						// ChangeForm is the clip object that OpenClipPath set on this state, or
						// the one inherited through a save.
						visualImage.GraphicsState.ClippingPath = gsCurr.ChangeForm;
						visualImage.GraphicsState.FillAlpha = gsCurr.FillAlpha;
						visualImage.GraphicsState.StrokeAlpha = gsCurr.StrokeAlpha;
						visualImage.GraphicsState.PrintDatabase = gsCurr.ListIcon;
						visualImage.GenerateClient = mExtracterId;

						mCaptions.Add(visualImage);
					}
					else if (subType == PDFNames.Form && !IsFormActive(xObject))
					{
						// Handle form xobject here
						PDFCosArray matrixArray = xObject[PDFNames.Matrix] as PDFCosArray;
						// The form Matrix is applied to a copy of the state, so the stack top the
						// parent keeps using is not changed. From here on gsCurr refers to this
						// copy, which also supplies the wrapper's CTM and corners.
						if (matrixArray != null)
						{
							PDFMatrix formMatrix = new PDFMatrix(matrixArray.ClearDevice());
							gsCurr = new PDFGraphicsState(gsCurr);
							gsCurr.CTM.Multiply(formMatrix);
						}

						// Apply graphics state pass from base state to the new state for processing the stream
						MemoryContext rasterFormContent = new MemoryContext(gsCurr, new PDFFormXObject(xObject), mExtracterId);
						// For the nested parse the form gets a Parent entry pointing at the
						// enclosing resource holder and becomes ex.SplitForm, so lookups inside it
						// start at the form; both changes are undone after parsing.
						xObject[PDFNames.Parent] = ex.SplitForm;
						PDFCosDictionary exParent = ex.SplitForm;
						ex.SplitForm = xObject;

						// Pass the ref for interpretation
						rasterFormContent.Context = ex;
						// Registering before the parse and removing in finally keeps the shared
						// list matching the current chain even when parsing throws.
						mActiveForms.Add(xObject);
						rasterFormContent.mActiveForms = mActiveForms;
						try
						{
							rasterFormContent.ParseContent(xObject.DecodedStream, true, true);
						}
						finally
						{
							mActiveForms.RemoveAt(mActiveForms.Count - 1);
						}
						xObject[PDFNames.Parent] = null;
						ex.SplitForm = exParent;

						// With NavigateLine set, the child's objects are wrapped in one form
						// object; otherwise they are appended to this list directly.
						if (ex.NavigateLine)
						{
							PDFPoint[] formCorners = null;
							double minX = 0, minY = 0, maxX = 0, maxY = 0;

							// Width, height and corners come from BBox after ordering its
							// coordinates: [100 50 0 0] gives min (0,0), max (100,50), width 100
							// and height 50. Without a BBox the corners stay null and the size is
							// zero.
							PDFCosArray bboxArray = xObject[PDFNames.BBox] as PDFCosArray;
							if (bboxArray != null)
							{
								double[] bboxValues = bboxArray.ClearDevice();
								minX = System.Math.Min(bboxValues[0], bboxValues[2]);
								minY = System.Math.Min(bboxValues[1], bboxValues[3]);
								maxX = System.Math.Max(bboxValues[0], bboxValues[2]);
								maxY = System.Math.Max(bboxValues[1], bboxValues[3]);
								formCorners = new PDFPoint[4] { new PDFPoint(minX, minY), new PDFPoint(maxX, minY), new PDFPoint(maxX, maxY), new PDFPoint(minX, maxY) };
								gsCurr.CTM.TransformPoints(formCorners);
							}

							// The child's objects are copied into a new list that the wrapper
							// owns.
							List<PDFVisualObject> list = new List<PDFVisualObject>();
							for (int index = 0; index < rasterFormContent.Captions.Count; ++index)
							{
								list.Add(rasterFormContent.Captions[index]);
							}
							PDFFormXObjectVisualObject formObject = new PDFFormXObjectVisualObject(mContentStream);
							formObject.FormXObjectID = xObjectName.Value;
							formObject.VisualObjects = new PDFVisualObjectCollection(list);
							formObject.CTM = new PDFMatrix(gsCurr.CTM);
							formObject.GraphicsState = new PDFVisualObjectGraphicsState();
							formObject.GraphicsState.FillAlpha = gsCurr.FillAlpha;
							formObject.GraphicsState.StrokeAlpha = gsCurr.StrokeAlpha;
							formObject.GraphicsState.ClippingPath = gsCurr.ChangeForm;
							formObject.GraphicsState.PrintDatabase = gsCurr.ListIcon;
							formObject.FormXObjectCorners = formCorners;
							formObject.Width = maxX - minX;
							formObject.Height = maxY - minY;
							// A Group dictionary, when present, is converted into the wrapper's
							// transparency group.
							PDFCosDictionary groupDict = xObject[PDFNames.Group] as PDFCosDictionary;
							if (groupDict != null)
							{
								formObject.TransparencyGroup = PDFGroupXObject.UpdateLine(groupDict);
							}
							formObject.GenerateClient = mExtracterId;
							mCaptions.Add(formObject);
						}
						else
						{
							// Merged child objects keep the GenerateClient values the child parser
							// assigned.
							for (int index = 0; index < rasterFormContent.Captions.Count; ++index)
							{
								mCaptions.Add(rasterFormContent.Captions[index]);
							}
						}
					}
				}
			}
			else if (op == PDFContentStreamOperatorType.BeginImage)
			{
				// The inline image dictionary is obtained from optionsEnabled.ReduceWindow over
				// workBuffer.
				PDFCosDictionary imgParameters = optionsEnabled.ReduceWindow(workBuffer, 0, 0);

				PDFVisualImage img = new PDFVisualImage();
				img.ImageID = null; // must be null

				PDFPoint[] imageCorners = new PDFPoint[4] { new PDFPoint(0, 0), new PDFPoint(1, 0), new PDFPoint(1, 1), new PDFPoint(0, 1) };
				gsCurr.CTM.TransformPoints(imageCorners);
				img.ImageCorners = imageCorners;

				// Inline images may use the short W and H keys; the full Width and Height names
				// are tried only when the short key yields 0.
				img.Width = imgParameters.CloneOptions(PDFNames.W, 0);
				if (img.Width == 0)
					img.Width = imgParameters.CloneOptions(PDFNames.Width, 0);
				img.Height = imgParameters.CloneOptions(PDFNames.H, 0);
				if (img.Height == 0)
					img.Height = imgParameters.CloneOptions(PDFNames.Height, 0);

				if (img.DisplayWidth != 0)
				{
					// img.DisplayWidth is in default user space
					img.DpiX = img.Width * 72 / img.DisplayWidth;
				}
				if (img.DisplayHeight != 0)
				{
					img.DpiY = img.Height * 72 / img.DisplayHeight;
				}

				// Stream, color space and bit depth come from HandleInlineImage, given a container
				// built from the current resource holder; when it returns null, the image keeps
				// only its geometry and size.
				PDFVisualImage tempImage = HandleInlineImage(new PDFContentStreamContainer(ex.SplitForm as PDFCosDictionaryContainer), imgParameters, ex.DetachMenuItem);
				if (tempImage != null)
				{
					img.ImageStream = tempImage.ImageStream;
					img.ColorSpace = tempImage.ColorSpace;
					img.BitsPerComponent = tempImage.BitsPerComponent;
				}

				PDFVisualObject inlineImage = new PDFImageVisualObject(img, mContentStream);
				inlineImage.CTM = new PDFMatrix(gsCurr.CTM);
				inlineImage.GraphicsState = new PDFVisualObjectGraphicsState();
				inlineImage.GraphicsState.ClippingPath = gsCurr.ChangeForm;
				inlineImage.GraphicsState.FillAlpha = gsCurr.FillAlpha;
				inlineImage.GraphicsState.StrokeAlpha = gsCurr.StrokeAlpha;
				inlineImage.GraphicsState.PrintDatabase = gsCurr.ListIcon;
				inlineImage.GenerateClient = mExtracterId;

				mCaptions.Add(inlineImage);
			}
			else if (op == PDFContentStreamOperatorType.SetStrokeColorSpace)
			{
				// Color space names are resolved in the resources of the current SplitForm.
				HandleSetStrokeColorSpace(gsCurr, ex.SplitForm, objectOperands[0] as PDFCosName);
			}
			else if (op == PDFContentStreamOperatorType.SetFillColorSpace)
			{
				HandleSetFillColorSpace(gsCurr, ex.SplitForm, objectOperands[0] as PDFCosName);
			}
			else if (op == PDFContentStreamOperatorType.SetStrokeColor)
			{
				HandleSetStrokeColor(gsCurr, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetStrokeColorN)
			{
				// Numeric components are set first. When a name operand is present and the space
				// is Pattern, the name goes into StrokePatternColorID, and the space is replaced
				// by a new PDFPatternColorSpace whose SplitForm holds that name.
				HandleSetStrokeColor(gsCurr, doubleOperands);
				if (objectOperands.Count > 0)
				{
					if (gsCurr.StrokeColorSpace.Type == PDFColorSpaceType.Pattern)
					{
						PDFCosName patternColorName = objectOperands[0] as PDFCosName;
						gsCurr.StrokePatternColorID = patternColorName.Value;
						gsCurr.StrokeColorSpace = new PDFPatternColorSpace(null);
						gsCurr.StrokeColorSpace.SplitForm = patternColorName.Value;
					}
				}
			}
			else if (op == PDFContentStreamOperatorType.SetFillColor)
			{
				HandleSetFillColor(gsCurr, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetFillColorN)
			{
				// Same pattern handling as above, on the fill side.
				HandleSetFillColor(gsCurr, doubleOperands);
				if (objectOperands.Count > 0)
				{
					if (gsCurr.FillColorSpace.Type == PDFColorSpaceType.Pattern)
					{
						PDFCosName patternColorName = objectOperands[0] as PDFCosName;
						gsCurr.FillPatternColorID = patternColorName.Value;
						gsCurr.FillColorSpace = new PDFPatternColorSpace(null);
						gsCurr.FillColorSpace.SplitForm = patternColorName.Value;
					}
				}
			}
			else if (op == PDFContentStreamOperatorType.SetRgbStroke)
			{
				HandleSetRgbStroke(gsCurr, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetRgbFill)
			{
				HandleSetRgbFill(gsCurr, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetCmykStroke)
			{
				HandleSetCmykStroke(gsCurr, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetCmykFill)
			{
				HandleSetCmykFill(gsCurr, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetGrayStroke)
			{
				HandleSetGrayStroke(gsCurr, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetGrayFill)
			{
				HandleSetGrayFill(gsCurr, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetShading)
			{
				// A shading operator paints directly, so it is emitted as its own object carrying
				// copies of the CTM and current state; names not found in the resources are
				// skipped.
				if (objectOperands.Count > 0)
				{
					PDFCosName shadingName = objectOperands[0] as PDFCosName;
					PDFCosDictionaryContainer shadingInfo = FindShadingInResources(ex.SplitForm, shadingName) as PDFCosDictionaryContainer;
					if (shadingInfo != null)
					{
						// Create PDFShading Object
						PDFShading shading = PDFShading.RebuildControl(shadingInfo);

						// Create PDFVisualObject
						PDFShadingVisualObject visual = new PDFShadingVisualObject(mContentStream);
						visual.Shading = shading;
						visual.ShadingID = shadingName.Value;
						visual.CTM = new PDFMatrix(gsCurr.CTM);
						visual.GraphicsState = new PDFVisualObjectGraphicsState();
						visual.GraphicsState.ClippingPath = gsCurr.ChangeForm;
						visual.GraphicsState.FillAlpha = gsCurr.FillAlpha;
						visual.GraphicsState.StrokeAlpha = gsCurr.StrokeAlpha;
						visual.GraphicsState.PrintDatabase = gsCurr.ListIcon;
						visual.GenerateClient = mExtracterId;

						mCaptions.Add(visual);
					}
				}
			}
			else if (op == PDFContentStreamOperatorType.BeginText)
			{
				HandleBeginText(gsCurr);
			}
			else if (op == PDFContentStreamOperatorType.SetTextMatrix)
			{
				HandleSetTextMatrix(gsCurr, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.MoveTextPosition)
			{
				HandleMoveTextPosition(gsCurr, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.MoveTextPositionSetLeading)
			{
				HandleMoveTextPositionSetLeading(gsCurr, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.MoveStartNextTextLine)
			{
				HandleMoveStartNextTextLine(gsCurr);
			}
			else if (op == PDFContentStreamOperatorType.SetCharacterSpacing)
			{
				HandleSetCharacterSpacing(gsCurr, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetWordSpacing)
			{
				HandleSetWordSpacing(gsCurr, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetTextHorizontalScaling)
			{
				HandleSetTextHorizontalScaling(gsCurr, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetTextLeading)
			{
				HandleSetTextLeading(gsCurr, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetTextRendering)
			{
				HandleSetTextRendering(gsCurr, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetTextRise)
			{
				HandleSetTextRise(gsCurr, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetTextFontAndSize)
			{
				// SearchView receives the current top state before the operator is forwarded, as
				// in the show-text branch below.
				mFcn.SearchView(gsCurr);
				mFcn.HandleOperator(op, doubleOperands, objectOperands);
			}
			else if (op == PDFContentStreamOperatorType.ShowText || op == PDFContentStreamOperatorType.ShowText2 || op == PDFContentStreamOperatorType.ShowText3 || op == PDFContentStreamOperatorType.ShowText4)
			{
				mFcn.SearchView(gsCurr);
				mFcn.HandleOperator(op, doubleOperands, objectOperands);
				// Each item the delegate collected in DeployActivator becomes one text object with
				// copies of the CTM and the text matrix plus the current text state values.
				for (int j = 0; j < mFcn.DeployActivator.Count; j++)
				{
					PDFTextVisualObject visual = new PDFTextVisualObject(mFcn.DeployActivator[j], mContentStream);
					visual.RenderingMode = gsCurr.TextRenderingMode;
					visual.CTM = new PDFMatrix(gsCurr.CTM);
					visual.TextMatrix = new PDFMatrix(gsCurr.Tm);
					visual.GraphicsState = new PDFVisualObjectGraphicsState();
					visual.GraphicsState.ClippingPath = gsCurr.ChangeForm;
					visual.GraphicsState.FillAlpha = gsCurr.FillAlpha;
					visual.GraphicsState.StrokeAlpha = gsCurr.StrokeAlpha;
					visual.GraphicsState.PrintDatabase = gsCurr.ListIcon;
					visual.CharacterSpacing = gsCurr.CharacterSpacing;
					visual.WordSpacing = gsCurr.WordSpacing;
					visual.HorizontalScaling = gsCurr.HorizontalScaling;
					visual.TextLeading = gsCurr.TextLeading;
					visual.TextRise = gsCurr.TextRise;
					visual.SortActivator = gsCurr.FontDictionary;
					visual.HideVector = gsCurr.FontDictionaryID;
					visual.GenerateClient = mExtracterId;

					mCaptions.Add(visual);
				}
				// Clearing stops the next show-text operator from emitting these items again.
				mFcn.DeployActivator.Clear();
			}
		}

		/// <summary>
		/// Builds a pattern pen when the stroke space is Pattern and a solid pen otherwise, each
		/// from the color NavigateLine returns and from LineWidth; cap, join, dash pattern and dash
		/// offset are copied from the state.
		/// </summary>
		private void SetPathPen(PDFGraphicsState gs, PDFPathVisualObject pathObject)
		{
			if (gs.StrokeColorSpace.Type == PDFColorSpaceType.Pattern)
				pathObject.Pen = new PDFPatternPen(gs.StrokeColorSpace.NavigateLine(gs.StrokeColor) as PDFPatternColor, gs.LineWidth);
			else
				pathObject.Pen = new PDFPen(gs.StrokeColorSpace.NavigateLine(gs.StrokeColor) as PDFColor, gs.LineWidth);

			pathObject.Pen.LineCap = gs.LineCap;
			pathObject.Pen.LineJoin = gs.LineJoin;
			pathObject.Pen.DashPattern = gs.DashPattern;
			pathObject.Pen.DashOffset = gs.DashPhase;
		}

		/// <summary>
		/// Points are mapped through the CTM at paint time, so a matrix change issued between
		/// construction and painting affects the whole path. Each stored item is used to build a
		/// new item whose points are then transformed; items without points, such as CloseSubpath,
		/// pass through in buffer order.
		/// </summary>
		private List<PDFPathItem> TransformPathItems(PDFGraphicsState gs)
		{
			List<PDFPathItem> list = new List<PDFPathItem>();
			for (int pathItemIndex = 0; pathItemIndex < mPathItems.Count; ++pathItemIndex)
			{
				PDFPathItem sourceItem = mPathItems[pathItemIndex];
				PDFPathItem pathItem = new PDFPathItem(sourceItem);
				if (pathItem.Points != null)
				{
					for (int pointIndex = 0; pointIndex < pathItem.Points.Length; ++pointIndex)
						pathItem.Points[pointIndex] = gs.CTM.TransformPoint(pathItem.Points[pointIndex]);
				}
				list.Add(pathItem);
			}
			return list;
		}

		/// <summary>
		/// Strokes path.
		/// </summary>
		/// <param name="gs">The graphics state to be used for.</param>
		void ApplyPath(PDFGraphicsState gs)
		{
			// Stroke only: the object gets a pen and no brush, and the buffer is replaced so the
			// next path starts empty.
			List<PDFPathItem> list = TransformPathItems(gs);

			PDFPathVisualObject pathObject = new PDFPathVisualObject(mContentStream);
			pathObject.PathItems = new PDFPathItemCollection(list);
			SetPathPen(gs, pathObject);
			pathObject.CTM = new PDFMatrix(gs.CTM);
			pathObject.GraphicsState = new PDFVisualObjectGraphicsState();
			pathObject.GraphicsState.ClippingPath = gs.ChangeForm;
			pathObject.GraphicsState.FillAlpha = gs.FillAlpha;
			pathObject.GraphicsState.StrokeAlpha = gs.StrokeAlpha;
			pathObject.GraphicsState.PrintDatabase = gs.ListIcon;
			pathObject.GenerateClient = mExtracterId;
			mCaptions.Add(pathObject);
			mPathItems = new List<PDFPathItem>();
		}

		/// <summary>
		/// Fills path.
		/// </summary>
		/// <param name="gs">The graphics state to be used for fill.</param>
		/// <param name="op">The operator specifying fill rule.</param>
		void FillPath(PDFGraphicsState gs, PDFContentStreamOperatorType op)
		{
			// Fill only: a pattern or solid brush from the fill space, and no pen.
			List<PDFPathItem> list = TransformPathItems(gs);

			PDFPathVisualObject pathObject = new PDFPathVisualObject(mContentStream);
			pathObject.PathItems = new PDFPathItemCollection(list);
			pathObject.FillMode = (op == PDFContentStreamOperatorType.FillOddEven) ? PDFFillMode.FillOddEven : PDFFillMode.FillNonZero;
			if (gs.FillColorSpace.Type == PDFColorSpaceType.Pattern)
				pathObject.Brush = new PDFPatternBrush(gs.FillColorSpace.NavigateLine(gs.FillColor) as PDFPatternColor);
			else
				pathObject.Brush = new PDFBrush(gs.FillColorSpace.NavigateLine(gs.FillColor) as PDFColor);
			pathObject.CTM = new PDFMatrix(gs.CTM);
			pathObject.GraphicsState = new PDFVisualObjectGraphicsState();
			pathObject.GraphicsState.ClippingPath = gs.ChangeForm;
			pathObject.GraphicsState.FillAlpha = gs.FillAlpha;
			pathObject.GraphicsState.StrokeAlpha = gs.StrokeAlpha;
			pathObject.GraphicsState.PrintDatabase = gs.ListIcon;
			pathObject.GenerateClient = mExtracterId;
			mCaptions.Add(pathObject);
			mPathItems = new List<PDFPathItem>();
		}

		/// <summary>
		/// Fills and strokes path.
		/// </summary>
		/// <param name="gs">The graphics state to be used for fill and stroke.</param>
		/// <param name="op">The operator specifying fill rule.</param>
		void FillAndStrokePath(PDFGraphicsState gs, PDFContentStreamOperatorType op)
		{
			List<PDFPathItem> list = TransformPathItems(gs);

			PDFPathVisualObject pathObject = new PDFPathVisualObject(mContentStream);
			pathObject.PathItems = new PDFPathItemCollection(list);
			// Both even-odd variants, with or without closing, select the odd-even rule; every
			// other operator gets nonzero.
			pathObject.FillMode = (op == PDFContentStreamOperatorType.FillEvenOddStroke || op == PDFContentStreamOperatorType.CloseFillEvenOddStroke) ? PDFFillMode.FillOddEven : PDFFillMode.FillNonZero;
			SetPathPen(gs, pathObject);
			if (gs.FillColorSpace.Type == PDFColorSpaceType.Pattern)
				pathObject.Brush = new PDFPatternBrush(gs.FillColorSpace.NavigateLine(gs.FillColor) as PDFPatternColor);
			else
				pathObject.Brush = new PDFBrush(gs.FillColorSpace.NavigateLine(gs.FillColor) as PDFColor);
			pathObject.CTM = new PDFMatrix(gs.CTM);
			pathObject.GraphicsState = new PDFVisualObjectGraphicsState();
			pathObject.GraphicsState.ClippingPath = gs.ChangeForm;
			pathObject.GraphicsState.FillAlpha = gs.FillAlpha;
			pathObject.GraphicsState.StrokeAlpha = gs.StrokeAlpha;
			pathObject.GraphicsState.PrintDatabase = gs.ListIcon;
			pathObject.GenerateClient = mExtracterId;
			mCaptions.Add(pathObject);
			mPathItems = new List<PDFPathItem>();
		}

		/// <summary>
		/// Opens clip path.
		/// </summary>
		/// <param name="gs">The graphics state to be used for open clip path.</param>
		/// <param name="op">The operator specifying clip rule.</param>
		void OpenClipPath(PDFGraphicsState gs, PDFContentStreamOperatorType op)
		{
			// The clip object is added to the output and then becomes the state's ChangeForm, so
			// later objects at this save level reference it as their clipping path; the restore
			// operator drops it together with the popped state.
			List<PDFPathItem> list = TransformPathItems(gs);

			PDFPathVisualObject pathObject = new PDFPathVisualObject(mContentStream);
			pathObject.PathItems = new PDFPathItemCollection(list);
			pathObject.FillMode = (op == PDFContentStreamOperatorType.SetClipEvenOdd) ? PDFFillMode.FillOddEven : PDFFillMode.FillNonZero;
			pathObject.IsClippingPath = true;
			pathObject.CTM = new PDFMatrix(gs.CTM);
			pathObject.GraphicsState = new PDFVisualObjectGraphicsState();
			pathObject.GraphicsState.ClippingPath = gs.ChangeForm;
			pathObject.GraphicsState.FillAlpha = gs.FillAlpha;
			pathObject.GraphicsState.StrokeAlpha = gs.StrokeAlpha;
			pathObject.GraphicsState.PrintDatabase = gs.ListIcon;
			pathObject.GenerateClient = mExtracterId;
			mCaptions.Add(pathObject);
			gs.ChangeForm = pathObject;
		}

		/// <summary>
		/// Just ends path.
		/// </summary>
		void EndPath(PDFGraphicsState gs)
		{
			// Nothing is emitted for an empty buffer.
			if (mPathItems.Count == 0)
				return;

			PDFPathVisualObject lastPathObject = null;
			if (mCaptions.Count > 0)
			{
				// When the previous output object is a clip path, this end operator only completes
				// the clip: the buffer is discarded and no new object is made, which is the case
				// for W followed by n.
				lastPathObject = mCaptions[mCaptions.Count - 1] as PDFPathVisualObject;
				if (lastPathObject != null)
				{
					if (lastPathObject.IsClippingPath == true)
					{
						// Path changes to empty
						mPathItems = new List<PDFPathItem>();
						return;
					}
				}
			}

			// Otherwise the path is emitted with neither pen nor brush, and the buffer is cleared.
			List<PDFPathItem> list = TransformPathItems(gs);

			lastPathObject = new PDFPathVisualObject(mContentStream);
			lastPathObject.PathItems = new PDFPathItemCollection(list);
			lastPathObject.CTM = new PDFMatrix(gs.CTM);
			lastPathObject.GraphicsState = new PDFVisualObjectGraphicsState();
			lastPathObject.GraphicsState.ClippingPath = gs.ChangeForm;
			lastPathObject.GraphicsState.FillAlpha = gs.FillAlpha;
			lastPathObject.GraphicsState.StrokeAlpha = gs.StrokeAlpha;
			lastPathObject.GraphicsState.PrintDatabase = gs.ListIcon;
			lastPathObject.GenerateClient = mExtracterId;
			mCaptions.Add(lastPathObject);
			mPathItems = new List<PDFPathItem>();
		}
	}
}
