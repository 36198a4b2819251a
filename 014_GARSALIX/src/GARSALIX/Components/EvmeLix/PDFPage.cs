/*
 * Wraps one page dictionary of a loaded or newly built PDF and links it to its document,
 * annotations and form fields. LoadAnnotations turns the page's /Annots array into annotation
 * objects and then links replies and popups to their parents. Paired methods map rectangles
 * between PDF user space (origin bottom-left) and display space (origin top-left, after /Rotate).
 * Text extraction, search and rendering pass the page's index in document.Pages to the document's
 * engine. Clone and GetObjectData copy the dictionary without /Parent and /Annots and re-add only
 * annotations that are neither widgets nor popups.
 */
using System;
using GARSALIX.Components.EvmeLix.Graphics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix.Annotations;
using GARSALIX.Components.EvmeLix.Forms;
using GARSALIX.Components.EvmeLix.Printing;
using GARSALIX.Components.EvmeLix.Text;
using AnnotationAppearance;
using PdfTextExtraction;

namespace GARSALIX.Components.EvmeLix;
using Point = System.Drawing.Point; // the renderer declares a global Point

[Serializable]
public class PDFPage : PDFGraphicsContainer, ISerializable, ICloneable, INotifyPropertyChanged, IRawPDFData
{
	/// <summary>
	/// Held for callers in the assembly; nothing in this class reads it.
	/// </summary>
	private PDFAnnotation selectedAnnotation;

	/// <summary>
	/// Page this one was cloned from. ConvertToImage uses it to find a page index when the clone
	/// itself is not in document.Pages.
	/// </summary>
	private PDFPage sourcePage;

	private EventHandler<EventArgs> rotationChanged;

	private PDFDocument document;

	private PDFFieldCollection fields;

	private PDFAnnotationCollection annotations;

	/// <summary>
	/// Backing delegate for PropertyChanged, combined and removed under the instance lock.
	/// </summary>
	private PropertyChangedEventHandler propertyChanged;

	public PDFDocument Document
	{
		get
		{
			return document;
		}
		internal set
		{
			document = value;
		}
	}

	public PDFFieldCollection Fields => fields;

	public PDFPageRotation Rotation
	{
		get
		{
			// /Rotate can be negative or above 360. The loops bring it into 0..359, so -90 becomes
			// 270 and 450 becomes 90.
			int rotation = AnnotationAppearance.PageGeometry.GetRotation(GetPageDictionary());
			while (rotation >= 360)
			{
				rotation -= 360;
			}
			while (rotation < 0)
			{
				rotation += 360;
			}
			return (PDFPageRotation)rotation;
		}
		set
		{
			if (value != Rotation)
			{
				// Enum subtraction gives a signed int in degrees. Going from 90 to 270 gives 180,
				// and from 270 to 0 gives -270.
				int delta = value - Rotation;
				// The enum's int value is written straight back as the /Rotate degrees, so the
				// getter reads the same value back.
				GetPageDictionary().SetInt("/Rotate", (int)value);
				if (rotationChanged != null)
				{
					rotationChanged(this, new EventArgs());
				}
				// Listeners get the turn in the property name, e.g. "Rotation:180", rather than
				// the plain "Rotation".
				NotifyPropertyChanged("Rotation:" + delta);
			}
		}
	}

	internal PDFAnnotation SelectedAnnotation
	{
		get
		{
			return selectedAnnotation;
		}
		set
		{
			selectedAnnotation = value;
		}
	}

	public PDFAnnotationCollection Annotations => annotations;

	public double VisibleWidth
	{
		get
		{
			// At 90 or 270 degrees the page is shown on its side, so the box height becomes the
			// visible width and the width becomes the visible height.
			double[] box = GetMediaBox();
			double result = Math.Abs(box[2] - box[0]);
			if (Rotation == PDFPageRotation.Rotate90Degrees || Rotation == PDFPageRotation.Rotate270Degrees)
			{
				result = Math.Abs(box[3] - box[1]);
			}
			return result;
		}
	}

	public double VisibleHeight
	{
		get
		{
			double[] box = GetMediaBox();
			double result = Math.Abs(box[3] - box[1]);
			if (Rotation == PDFPageRotation.Rotate90Degrees || Rotation == PDFPageRotation.Rotate270Degrees)
			{
				result = Math.Abs(box[2] - box[0]);
			}
			return result;
		}
	}

	public double Width
	{
		get
		{
			double[] box = GetCropBox();
			return Math.Abs(box[2] - box[0]);
		}
	}

	public double Height
	{
		get
		{
			double[] box = GetCropBox();
			return Math.Abs(box[3] - box[1]);
		}
	}

	public event EventHandler<EventArgs> RotationChanged
	{
		// Synchronized locks on this instance, so concurrent subscribers do not lose each other's
		// handlers.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			rotationChanged = (EventHandler<EventArgs>)Delegate.Combine(rotationChanged, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			rotationChanged = (EventHandler<EventArgs>)Delegate.Remove(rotationChanged, value);
		}
	}

	internal PDFPage(PDFCosObject pageObject)
		: base(pageObject)
	{
		// The base constructor already received the object; assigning it again keeps pdfObject set
		// as well.
		base.pdfObject = pageObject;
		annotations = new PDFAnnotationCollection(this);
		// Fields start empty with no parent; LoadAnnotations attaches document fields whose
		// widgets appear on this page.
		fields = new PDFFieldCollection(null);
		fields.Page = this;
	}

	protected PDFPage(SerializationInfo info, StreamingContext context)
		: this((PDFCosObject)null)
	{
		if (info == null)
		{
			throw new ArgumentNullException("info");
		}
		base.pdfObject = (PDFCosObject)info.GetValue("PageObject", typeof(PDFCosObject));
		// GetObjectData numbers the saved annotations 0..count-1 with no gaps, so every key read
		// here exists.
		int count = info.GetInt32("AnnotationCount");
		for (int i = 0; i < count; i++)
		{
			PDFAnnotation annotation = (PDFAnnotation)info.GetValue("Annotation[" + i + "]", typeof(PDFAnnotation));
			Annotations.Add(annotation);
		}
	}

	internal PDFPage(Bitmap bitmap)
		: base(null)
	{
		// Content stream that saves graphics state, scales the unit image square to 612 by 792,
		// draws the /DropImage XObject and restores state. The image thereby fills the MediaBox
		// set below.
		string content = "q 612 0 0 792 0 0 cm /DropImage Do Q\n";
		PDFCosObject contentObject = new PDFCosObject();
		contentObject.Stream = System.Text.Encoding.ASCII.GetBytes(content);
		PDFCosObject imageObject = GARSALIX.Components.PDFRender4NET.BitmapImageFactory.CreateImageXObject(bitmap);
		PDFDictionary xObjects = new PDFDictionary();
		xObjects.SetCosObject("/DropImage", imageObject);
		PDFDictionary resources = new PDFDictionary();
		resources.SetDictionary("/XObject", xObjects);
		PDFArray procSet = new PDFArray();
		// Procedure-set names listed in the page's /ProcSet resource.
		foreach (string name in new string[] { "/PDF", "/Text", "/ImageC", "/ImageB", "/ImageI" })
		{
			procSet.Add(new PDFName(name));
		}
		resources.SetArray("/ProcSet", procSet);
		PDFCosObject pageObject = new PDFCosObject();
		pageObject.Dictionary.SetNameEntry("/Type", "/Page");
		pageObject.Dictionary.SetNumberArray("/MediaBox", new double[4] { 0.0, 0.0, 612.0, 792.0 });
		pageObject.Dictionary.SetDictionary("/Resources", resources);
		pageObject.Dictionary.SetCosObject("/Contents", contentObject);
		base.pdfObject = pageObject;
		annotations = new PDFAnnotationCollection(this);
		fields = new PDFFieldCollection(null);
		fields.Page = this;
	}

	internal double[] GetMediaBox()
	{
		return AnnotationAppearance.PageGeometry.GetCropBox(GetPageDictionary());
	}

	internal double[] GetCropBox()
	{
		return AnnotationAppearance.PageGeometry.GetMediaBox(GetPageDictionary());
	}

	internal PDFDictionary GetPageDictionary()
	{
		return GetPageObject().Dictionary;
	}

	internal PDFCosObject GetPageObject()
	{
		return base.pdfObject as PDFCosObject;
	}

	internal void SetSourcePage(PDFPage page)
	{
		sourcePage = page;
	}

	/// <summary>
	/// Resolves the /Annots array entries, builds one annotation per resolvable entry, then links
	/// replies and popups. It does nothing when the array is null.
	/// </summary>
	internal void LoadAnnotations(PDFArray annotationArray, PDFDocument ownerDocument)
	{
		if (annotationArray == null)
		{
			return;
		}
		for (int i = 0; i < annotationArray.Length; i++)
		{
			PDFCosObject annotationObject = annotationArray[i] as PDFCosObject;
			if (annotationObject == null)
			{
				if (!(annotationArray[i] is PDFIndirectReference reference))
				{
					if (annotationArray[i] is PDFDictionary annotationDictionary)
					{
						annotationObject = new PDFCosObject(annotationDictionary);
						// Writing the resolved object back into the array means later passes and
						// saves see the wrapped or loaded object instead of the reference or bare
						// dictionary.
						annotationArray[i] = annotationObject;
					}
				}
				else
				{
					annotationObject = ownerDocument.GetPdfFile().LoadReference(reference, true) as PDFCosObject;
					annotationArray[i] = annotationObject;
				}
			}
			// Entries that are not objects, references or dictionaries are skipped.
			if (annotationObject == null)
			{
				continue;
			}
			PDFAnnotation annotation = null;
			if (annotationObject.Dictionary.GetText("/Subtype", "") == "/Widget")
			{
				// A widget already attached to this page's fields is reused. Otherwise the
				// document's form is searched, and the field owning that widget is attached to the
				// page.
				annotation = fields.FindWidget(annotationObject);
				// A loaded field's widget: the page lists the document field that holds it.
				PDFFieldWidget widget = annotation == null ? ownerDocument.Form.Fields.FindWidget(annotationObject) : null;
				if (widget != null)
				{
					fields.AttachField(widget.Field);
					annotation = widget;
				}
			}
			if (annotation == null)
			{
				// Non-widgets and widgets matched by no field get a fresh annotation. A null
				// result from the factory drops the entry.
				annotation = PDFAnnotation.CreateAnnotation(annotationObject);
			}
			if (annotation != null)
			{
				// The stored rectangle is replaced by the icon bounds whenever the two differ, so
				// hit tests and display use the icon's extent.
				if (!annotation.GetIconBounds().Equals(annotation.PDFRectangle))
				{
					annotation.PDFRectangle = new PDFRectangle(annotation.GetIconBounds().LLX, annotation.GetIconBounds().LLY, annotation.GetIconBounds().URX, annotation.GetIconBounds().URY);
				}
				annotations.Add(annotation);
			}
		}
		// Linking runs after all annotations are built, so a reply can point to an annotation that
		// appears later in the array.
		for (int j = 0; j < annotations.Count; j++)
		{
			PDFMarkupAnnotation markupAnnotation = annotations[j] as PDFMarkupAnnotation;
			if (markupAnnotation == null)
			{
				continue;
			}
			PDFCosObject replyTarget = markupAnnotation.GetAnnotationDictionary()["/IRT"] as PDFCosObject;
			if (replyTarget == null)
			{
				continue;
			}
			int k;
			// Linear search for the annotation whose cos object is the /IRT target. If none
			// matches, k ends at Count and InReplyTo is left unset.
			for (k = 0; k < annotations.Count && annotations[k].GetAnnotationCosObject() != replyTarget; k++)
			{
			}
			if (k < annotations.Count)
			{
				markupAnnotation.InReplyTo = annotations[k];
			}
		}
		// Same matching for popups: /Parent must be one of this page's annotations and a markup
		// one, or Parent is set to null by the cast.
		for (int l = 0; l < annotations.Count; l++)
		{
			if (!(annotations[l] is PDFPopupAnnotation popupAnnotation))
			{
				continue;
			}
			PDFCosObject parentObject = popupAnnotation.GetAnnotationDictionary()["/Parent"] as PDFCosObject;
			if (parentObject == null)
			{
				continue;
			}
			int m;
			for (m = 0; m < annotations.Count && annotations[m].GetAnnotationCosObject() != parentObject; m++)
			{
			}
			if (m < annotations.Count)
			{
				popupAnnotation.Parent = annotations[m] as PDFMarkupAnnotation;
			}
		}
	}

	internal PDFLinkAnnotation FindLinkAnnotation(double x, double y)
	{
		PDFLinkAnnotation result = null;
		// Scans from the end of the collection, so where links overlap the one added last wins. It
		// returns null when no link contains the point.
		for (int i = annotations.Count - 1; i >= 0; i--)
		{
			if (annotations[i].Type == PDFAnnotationType.Link && annotations[i].HitTest(x, y))
			{
				result = annotations[i] as PDFLinkAnnotation;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Converts a point as a zero-size rectangle and returns its display top-left corner.
	/// </summary>
	internal PDFPoint ToDisplayPoint(PDFPoint point)
	{
		PDFRectangle rectangle = new PDFRectangle(point.X, point.Y, point.X, point.Y);
		DisplayRectangle displayRectangle = ToDisplayRectangle(rectangle);
		return new PDFPoint(displayRectangle.Left, displayRectangle.Top);
	}

	/// <summary>
	/// User space to display space using the normalized Rotation and the GetMediaBox box. With box
	/// [0 0 612 792] at 0 degrees, rectangle (100,700)-(200,750) gives left 100, top 792-750=42,
	/// width 100, height 50.
	/// </summary>
	internal DisplayRectangle ToDisplayRectangle(PDFRectangle rectangle)
	{
		double x1 = rectangle.LLX;
		double y1 = rectangle.LLY;
		double x2 = rectangle.URX;
		double y2 = rectangle.URY;
		double left = 0.0;
		double top = 0.0;
		double width = 0.0;
		double height = 0.0;
		PDFRectangle box = null;
		box = ((GetMediaBox() != null) ? new PDFRectangle(GetMediaBox()) : box);
		double boxLeft = box.LLX;
		double boxBottom = box.LLY;
		double boxHeight = box.Height;
		double boxWidth = box.Width;
		// Each case swaps width and height for sideways rotations and measures from the box edge
		// that becomes the display top-left. A Rotation value outside the four cases leaves a zero
		// rectangle.
		switch (Rotation)
		{
		case PDFPageRotation.Rotate90Degrees:
			width = Math.Abs(y2 - y1);
			height = Math.Abs(x2 - x1);
			left = Math.Min(y1, y2) - boxBottom;
			top = Math.Min(x1, x2) - boxLeft;
			break;
		case PDFPageRotation.Rotate0Degrees:
			left = Math.Min(x1, x2) - boxLeft;
			top = Math.Max(y2, y1) - boxBottom;
			top = boxHeight - top;
			width = Math.Abs(x2 - x1);
			height = Math.Abs(y2 - y1);
			break;
		case PDFPageRotation.Rotate270Degrees:
			width = Math.Abs(y2 - y1);
			height = Math.Abs(x2 - x1);
			left = Math.Max(y1, y2) - boxBottom;
			left = boxHeight - left;
			top = Math.Max(x1, x2) - boxLeft;
			top = boxWidth - top;
			break;
		case PDFPageRotation.Rotate180Degrees:
			left = Math.Max(x1, x2) - boxLeft;
			left = boxWidth - left;
			top = Math.Min(y1, y2) - boxBottom;
			width = Math.Abs(x2 - x1);
			height = Math.Abs(y2 - y1);
			break;
		}
		return new DisplayRectangle(left, top, width, height);
	}

	internal PDFPoint ToPdfPoint(PDFPoint point)
	{
		DisplayRectangle displayRectangle = new DisplayRectangle(point.X, point.Y, 0.0, 0.0);
		PDFRectangle rectangle = ToPdfRectangle(displayRectangle);
		return new PDFPoint(rectangle.LLX, rectangle.LLY);
	}

	/// <summary>
	/// Inverse of ToDisplayRectangle. Taking the min and max of the box corners makes it work for
	/// boxes given in either corner order. The display rectangle (100,42,100,50) on box [0 0 612
	/// 792] at 0 degrees gives lly = 792-42-50 = 700, i.e. (100,700)-(200,750).
	/// </summary>
	internal PDFRectangle ToPdfRectangle(DisplayRectangle displayRectangle)
	{
		double llx = 0.0;
		double lly = 0.0;
		double urx = 0.0;
		double ury = 0.0;
		double[] box = GetMediaBox();
		if (box == null)
		{
			box = GetCropBox();
		}
		double boxLeft = Math.Min(box[0], box[2]);
		double boxBottom = Math.Min(box[1], box[3]);
		double boxRight = Math.Max(box[0], box[2]);
		double boxTop = Math.Max(box[1], box[3]);
		// Uses the raw /Rotate value, so each branch accepts both signs, e.g. 90 or -270. A value
		// such as 360 or 450 matches no branch and yields (0,0,0,0).
		int rotation = AnnotationAppearance.PageGeometry.GetRotation(GetPageDictionary());
		if (rotation == 0)
		{
			llx = boxLeft + displayRectangle.Left;
			lly = boxTop - displayRectangle.Top - displayRectangle.Height;
			urx = llx + displayRectangle.Width;
			ury = lly + displayRectangle.Height;
		}
		if (rotation == 90 || rotation == -270)
		{
			llx = boxLeft + displayRectangle.Top;
			lly = boxBottom + displayRectangle.Left;
			urx = llx + displayRectangle.Height;
			ury = lly + displayRectangle.Width;
		}
		if (rotation == 180 || rotation == -180)
		{
			llx = boxRight - displayRectangle.Left - displayRectangle.Width;
			lly = boxBottom + displayRectangle.Top;
			urx = llx + displayRectangle.Width;
			ury = lly + displayRectangle.Height;
		}
		if (rotation == 270 || rotation == -90)
		{
			llx = boxRight - displayRectangle.Top - displayRectangle.Height;
			lly = boxTop - displayRectangle.Left - displayRectangle.Width;
			urx = llx + displayRectangle.Height;
			ury = lly + displayRectangle.Width;
		}
		return new PDFRectangle(llx, lly, urx, ury);
	}

	/// <summary>
	/// Asks each annotation to write its state for saving, in collection order.
	/// </summary>
	internal void RefreshAnnotations()
	{
		for (int i = 0; i < annotations.Count; i++)
		{
			annotations[i].WriteForSave();
		}
	}

	internal void ClearAnnotations()
	{
		annotations.Clear();
	}

	/// <summary>
	/// Static form of ToDisplayRectangle that reads the raw /Rotate value and falls back to
	/// GetCropBox when GetMediaBox returns null. The box corners are used in their stored order, so
	/// the box height is box[3]-box[1] as written.
	/// </summary>
	internal static DisplayRectangle RectangleToDisplay(PDFRectangle rectangle, PDFPage page)
	{
		double x1 = rectangle.LLX;
		double y1 = rectangle.LLY;
		double x2 = rectangle.URX;
		double y2 = rectangle.URY;
		double left = 0.0;
		double top = 0.0;
		double width = 0.0;
		double height = 0.0;
		int rotation = AnnotationAppearance.PageGeometry.GetRotation(page.GetPageDictionary());
		double[] box = page.GetMediaBox();
		if (box == null)
		{
			box = page.GetCropBox();
		}
		double boxLeft = box[0];
		double boxBottom = box[1];
		double boxRight = box[2];
		double boxTop = box[3];
		double boxHeight = boxTop - boxBottom;
		double boxWidth = boxRight - boxLeft;
		if (rotation == 0)
		{
			left = Math.Min(x1, x2) - boxLeft;
			top = Math.Max(y2, y1) - boxBottom;
			top = boxHeight - top;
			width = Math.Abs(x2 - x1);
			height = Math.Abs(y2 - y1);
		}
		if (rotation == 90 || rotation == -270)
		{
			width = Math.Abs(y2 - y1);
			height = Math.Abs(x2 - x1);
			left = Math.Min(y1, y2) - boxBottom;
			top = Math.Min(x1, x2) - boxLeft;
		}
		if (rotation == 180 || rotation == -180)
		{
			left = Math.Max(x1, x2) - boxLeft;
			left = boxWidth - left;
			top = Math.Min(y1, y2) - boxBottom;
			width = Math.Abs(x2 - x1);
			height = Math.Abs(y2 - y1);
		}
		if (rotation == 270 || rotation == -90)
		{
			width = Math.Abs(y2 - y1);
			height = Math.Abs(x2 - x1);
			left = Math.Max(y1, y2) - boxBottom;
			left = boxHeight - left;
			top = Math.Max(x1, x2) - boxLeft;
			top = boxWidth - top;
		}
		return new DisplayRectangle(left, top, width, height);
	}

	/// <summary>
	/// Display to user space, taking offsets from GetMediaBox, the size from Width and Height, and
	/// a final shift from GetCropBox's lower-left. With both boxes [0 0 612 792] at 0 degrees,
	/// (100,42,100,50) gives lly = 792-42-50-0 = 700 and then adds 0.
	/// </summary>
	internal static PDFRectangle DisplayToPdfRectangle(DisplayRectangle displayRectangle, PDFPage page)
	{
		double llx = 0.0;
		double lly = 0.0;
		double urx = 0.0;
		double ury = 0.0;
		double[] pageBox = page.GetCropBox();
		double pageLeft = pageBox[0];
		double pageBottom = pageBox[1];
		double pageRight = pageBox[2];
		double pageTop = pageBox[3];
		double[] viewBox = page.GetMediaBox();
		double viewLeft = viewBox[0];
		double viewBottom = viewBox[1];
		double viewRight = viewBox[2];
		double viewTop = viewBox[3];
		double height = page.Height;
		double width = page.Width;
		int rotation = AnnotationAppearance.PageGeometry.GetRotation(page.GetPageDictionary());
		if (rotation == 0)
		{
			llx = viewLeft + displayRectangle.Left;
			// The (pageTop - viewTop) term corrects for the two boxes having different top edges
			// before the final shift.
			lly = height - displayRectangle.Top - displayRectangle.Height - (pageTop - viewTop);
			urx = llx + displayRectangle.Width;
			ury = lly + displayRectangle.Height;
		}
		if (rotation == 90 || rotation == -270)
		{
			llx = viewLeft + displayRectangle.Top;
			lly = viewBottom + displayRectangle.Left;
			urx = llx + displayRectangle.Height;
			ury = lly + displayRectangle.Width;
		}
		if (rotation == 180 || rotation == -180)
		{
			llx = width - (displayRectangle.Left + displayRectangle.Width) - (pageRight - viewRight);
			lly = viewBottom + displayRectangle.Top;
			urx = llx + displayRectangle.Width;
			ury = lly + displayRectangle.Height;
		}
		if (rotation == 270 || rotation == -90)
		{
			llx = width - (displayRectangle.Top + displayRectangle.Height) - (pageRight - viewRight);
			lly = height - (displayRectangle.Left + displayRectangle.Width) - (pageTop - viewTop);
			urx = llx + displayRectangle.Height;
			ury = lly + displayRectangle.Width;
		}
		// The GetCropBox lower-left corner is added to all four coordinates last.
		return new PDFRectangle(llx + pageLeft, lly + pageBottom, urx + pageLeft, ury + pageBottom);
	}

	public event PropertyChangedEventHandler PropertyChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			propertyChanged = (PropertyChangedEventHandler)Delegate.Combine(propertyChanged, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			propertyChanged = (PropertyChangedEventHandler)Delegate.Remove(propertyChanged, value);
		}
	}

	public PDFTextRunCollection ExtractTextRuns()
	{
		List<PDFTextRun> textRuns = new List<PDFTextRun>();
		// Text is fetched by this page's position in document.Pages; the engine works by index,
		// not by page object.
		List<TextRun> engineRuns = document.GetEngineDocument().ExtractTextRuns(document.Pages.IndexOf(this));
		int i;
		for (i = 0; i < engineRuns.Count; i++)
		{
			PDFTextRun item = new PDFTextRun(engineRuns[i]);
			textRuns.Add(item);
		}
		for (i = 0; i < textRuns.Count; i++)
		{
			double angle = AnnotationAppearance.MatrixMath.GetRotationAngle(textRuns[i].TextMatrix);
			// The matrix angle is in radians and is stored in degrees, e.g. π/2 becomes 90.
			textRuns[i].Orientation = 180.0 * angle / Math.PI;
			PDFRectangle bounds = textRuns[i].Bounds;
			// Passes the lower-left and upper-right corners with the negated orientation and takes
			// back a new upper-right. The rotated bounds are then mapped to display space.
			AnnotationAppearance.MatrixMath.RotatePoint(bounds.LLX, bounds.LLY, bounds.URX, bounds.URY, 0.0 - textRuns[i].Orientation, out var x, out var y);
			bounds.URX = x;
			bounds.URY = y;
			PDFRectangle rectangle = new PDFRectangle(bounds.LLX, bounds.LLY, bounds.URX, bounds.URY);
			textRuns[i].DisplayBounds = RectangleToDisplay(rectangle, this);
			textRuns[i].DisplayGlyphBounds = new DisplayRectangle[textRuns[i].GlyphBounds.Length];
			// Each glyph box gets the same rotation and mapping, giving one display rectangle per
			// glyph in the same order.
			for (int j = 0; j < textRuns[i].GlyphBounds.Length; j++)
			{
				bounds = textRuns[i].GlyphBounds[j];
				AnnotationAppearance.MatrixMath.RotatePoint(bounds.LLX, bounds.LLY, bounds.URX, bounds.URY, 0.0 - textRuns[i].Orientation, out x, out y);
				bounds.URX = x;
				bounds.URY = y;
				rectangle = new PDFRectangle(bounds.LLX, bounds.LLY, bounds.URX, bounds.URY);
				textRuns[i].DisplayGlyphBounds[j] = RectangleToDisplay(rectangle, this);
			}
		}
		return new PDFTextRunCollection(textRuns);
	}

	public string ExtractText()
	{
		return document.GetEngineDocument().ExtractText(document.Pages.IndexOf(this));
	}

	/// <summary>
	/// Returns null when the page has no document or engine, and also when there are no hits,
	/// rather than an empty collection.
	/// </summary>
	public PDFSearchTextResultCollection SearchText(string text)
	{
		PDFSearchTextResultCollection result = null;
		if (document != null && document.GetEngineDocument() != null)
		{
			List<SearchHitData> hits = null;
			hits = document.GetEngineDocument().SearchText(document.Pages.IndexOf(this), text);
			if (hits.Count > 0)
			{
				List<PDFSearchTextResult> results = new List<PDFSearchTextResult>();
				for (int i = 0; i < hits.Count; i++)
				{
					PDFSearchTextResult item = new PDFSearchTextResult(hits[i], this);
					results.Add(item);
				}
				result = new PDFSearchTextResultCollection(results);
			}
			return result;
		}
		return null;
	}

	/// <summary>
	/// Same as the other overload but searches the caller's runs, unwrapped to the engine's type,
	/// instead of extracting them again.
	/// </summary>
	public PDFSearchTextResultCollection SearchText(PDFTextRunCollection textRuns, string text)
	{
		PDFSearchTextResultCollection result = null;
		if (document != null && document.GetEngineDocument() != null)
		{
			List<TextRun> engineRuns = new List<TextRun>();
			for (int i = 0; i < textRuns.Count; i++)
			{
				engineRuns.Add(textRuns[i].GetTextRun());
			}
			List<SearchHitData> hits = null;
			hits = document.GetEngineDocument().SearchText(engineRuns, document.Pages.IndexOf(this), text);
			if (hits.Count > 0)
			{
				List<PDFSearchTextResult> results = new List<PDFSearchTextResult>();
				for (int j = 0; j < hits.Count; j++)
				{
					PDFSearchTextResult item = new PDFSearchTextResult(hits[j], this);
					results.Add(item);
				}
				result = new PDFSearchTextResultCollection(results);
			}
			return result;
		}
		return null;
	}

	public void Render(System.Drawing.Graphics g, double x, double y)
	{
		// The default draws page content, annotations and form fields together.
		Render(g, x, y, PDFPrintContent.Page | PDFPrintContent.Annotations | PDFPrintContent.FormFields);
	}

	public void Render(System.Drawing.Graphics g, double x, double y, PDFPrintContent printContent)
	{
		if (document != null && document.GetEngineDocument() != null)
		{
			int pageIndex = document.Pages.IndexOf(this);
			// Alternate-pages mode is switched on before each engine draw or render call.
			document.GetEngineDocument().SetAlternatePages(true);
			document.GetEngineDocument().DrawPage(pageIndex, g, x, y, printContent);
		}
	}

	public Bitmap ConvertToImage(double resolution)
	{
		// Null results and an empty colour render the page with no highlights.
		return ConvertToImage(resolution, null, Color.Empty);
	}

	/// <summary>
	/// Temporarily puts convertArea in place of /CropBox, renders, then puts back the earlier
	/// entry. That entry is null if there was none or it was not an array. It returns null when
	/// convertArea is null.
	/// </summary>
	public Bitmap ConvertToImage(double resolution, PDFRectangle convertArea)
	{
		if (document != null && document.GetEngineDocument() != null && convertArea != null)
		{
			document.GetEngineDocument().SetAlternatePages(true);
			PDFArray cropBox = GetPageDictionary()["/CropBox"] as PDFArray;
			GetPageDictionary()["/CropBox"] = convertArea.RawRectArray;
			Bitmap result = document.GetEngineDocument().RenderPageBitmap(document.Pages.IndexOf(this), resolution);
			GetPageDictionary()["/CropBox"] = cropBox;
			return result;
		}
		return null;
	}

	public Bitmap ConvertToImage(double resolution, PDFSearchTextResultCollection searchResults, Color highlightColor)
	{
		if (document != null && document.GetEngineDocument() != null)
		{
			document.GetEngineDocument().SetAlternatePages(true);
			int pageIndex = document.Pages.IndexOf(this);
			// A clone not present in document.Pages renders through its source page's index; it
			// returns null when neither is found.
			if (pageIndex == -1)
			{
				pageIndex = document.Pages.IndexOf(sourcePage);
			}
			if (pageIndex == -1)
			{
				return null;
			}
			Bitmap bitmap = document.GetEngineDocument().RenderPageBitmap(pageIndex, resolution);
			if (searchResults != null)
			{
				System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap);
				// Point units plus the page setup below align the graphics with PDF user space, so
				// text matrices can be applied as they stand.
				graphics.PageUnit = GraphicsUnit.Point;
				graphics.SmoothingMode = SmoothingMode.AntiAlias;
				AnnotationAppearance.PageGeometry.PrepareGraphicsForPage(graphics, new Point(0, 0), 100.0, GetPageDictionary());
				SolidBrush solidBrush = new SolidBrush(highlightColor);
				for (int i = 0; i < searchResults.Count; i++)
				{
					PDFTextRunCollection textRuns = searchResults[i].TextRuns;
					for (int j = 0; j < textRuns.Count; j++)
					{
						// Each run's text matrix is prepended inside a saved state and then
						// restored, so matrices do not stack from one run to the next. The fill
						// starts at the run's own origin.
						GraphicsState gstate = graphics.Save();
						PDFRectangle bounds = textRuns[j].Bounds;
						Matrix matrix = textRuns[j].TextMatrix.ToGdiMatrix();
						graphics.MultiplyTransform(matrix, MatrixOrder.Prepend);
						matrix.Dispose();
						graphics.FillRectangle(solidBrush, 0f, 0f, (float)bounds.Width, (float)bounds.Height);
						graphics.Restore(gstate);
					}
				}
				solidBrush.Dispose();
				graphics.Dispose();
			}
			return bitmap;
		}
		return null;
	}

	public string GetRawValue(string key)
	{
		// The null argument is the value returned when the key is missing.
		return GetPageDictionary().GetText(key, null);
	}

	/// <summary>
	/// The copy shares this page's document and source, but the original's widgets and popups are
	/// not copied. The copy's fields start empty.
	/// </summary>
	public object Clone()
	{
		if (document != null)
		{
			// Asks the engine for this page's contents before the dictionary is copied.
			document.GetEngineDocument().GetPageContents(document.Pages.IndexOf(this));
		}
		PDFDictionary pageDictionary = GetPageDictionary().CloneWithOptions(false) as PDFDictionary;
		// Dropping /Parent detaches the copy from the page tree, and dropping /Annots leaves only
		// the annotations re-added below.
		pageDictionary.RemoveEntry("/Parent");
		pageDictionary.RemoveEntry("/Annots");
		PDFCosObject pageObject = new PDFCosObject(pageDictionary);
		PDFPage page = new PDFPage(pageObject);
		page.document = document;
		if (sourcePage == null)
		{
			// A clone of a clone points at the first page, so sourcePage always names a page that
			// was not itself cloned.
			page.sourcePage = this;
		}
		else
		{
			page.SetSourcePage(sourcePage);
		}
		for (int i = 0; i < Annotations.Count; i++)
		{
			string subtype = Annotations[i].GetAnnotationDictionary().GetText("/Subtype", "");
			if (!(subtype == "/Widget") && !(subtype == "/Popup"))
			{
				PDFAnnotation annotation = Annotations[i].Clone() as PDFAnnotation;
				page.Annotations.Add(annotation);
			}
		}
		return page;
	}

	/// <summary>
	/// Writes the same detached dictionary and filtered annotations as Clone. The serialization
	/// constructor rebuilds the page from them.
	/// </summary>
	public void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		if (document != null)
		{
			document.GetEngineDocument().GetPageContents(document.Pages.IndexOf(this));
		}
		PDFDictionary pageDictionary = GetPageDictionary().CloneWithOptions(false) as PDFDictionary;
		pageDictionary.RemoveEntry("/Parent");
		pageDictionary.RemoveEntry("/Annots");
		PDFCosObject pageObject = new PDFCosObject(pageDictionary);
		info.AddValue("PageObject", pageObject);
		int count = 0;
		for (int i = 0; i < Annotations.Count; i++)
		{
			string subtype = Annotations[i].GetAnnotationDictionary().GetText("/Subtype", "");
			if (!(subtype == "/Widget") && !(subtype == "/Popup"))
			{
				PDFAnnotation annotation = Annotations[i].Clone() as PDFAnnotation;
				// Keys use the running count rather than i, so skipped widgets and popups leave no
				// gaps in the numbering.
				info.AddValue("Annotation[" + count + "]", annotation);
				count++;
			}
		}
		info.AddValue("AnnotationCount", count);
	}

	/// <summary>
	/// Raises PropertyChanged with the given name, e.g. "Rotation:180" from the Rotation setter.
	/// </summary>
	internal void NotifyPropertyChanged(string propertyName)
	{
		if (propertyChanged != null)
		{
			propertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
