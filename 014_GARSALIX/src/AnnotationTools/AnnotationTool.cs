/*
 * Holds the state of an interactive page-drawing tool: a list of page points, interior and border
 * colours, border width, the renderer it works against, a visibility flag and a zoom value.
 * CreateTool is the entry point: it maps a work mode to a tool subclass, seeds colours and widths
 * from the page view's defaults where the mode has them, and attaches the renderer. Drawing goes
 * through Draw, which calls the overridable OnDraw only while the tool is visible. The base class
 * keeps at most one point, because AddPoint and SetStartPoint only ever write index 0; subclasses
 * that need more points must override AddPoint.
 */
using System.Collections.Generic;
using System.Drawing;
using AnnotationEditing;
using GARSALIX.Components.EvmeLix;

namespace AnnotationTools
{
	internal class AnnotationTool
	{
		/// <summary>
		/// Index 0 is the start point; the rest of the list is left to subclasses.
		/// </summary>
		protected List<PDFPoint> points;

		private Color interiorColor;

		private Color borderColor;

		private double borderWidth;

		private PageRenderer interactionContext;

		private bool isVisible;

		/// <summary>
		/// Starts at 1.0, and since the field is private and nothing in this class assigns it
		/// again, Zoom always reports 1.0 here.
		/// </summary>
		private double zoom;

		internal List<PDFPoint> Points
		{
			get
			{
				return this.points;
			}
		}

		/// <summary>
		/// Reading this before any point is set throws ArgumentOutOfRangeException from the list
		/// indexer.
		/// </summary>
		internal PDFPoint StartPoint
		{
			get
			{
				return this.points[0];
			}
		}

		internal Color InteriorColor
		{
			get
			{
				return this.interiorColor;
			}
			set
			{
				this.interiorColor = value;
			}
		}

		public double Zoom
		{
			get
			{
				return this.zoom;
			}
		}

		internal AnnotationTool()
		{
			this.points = new List<PDFPoint>();
			this.isVisible = true;
			this.zoom = 1.0;
		}

		internal void SetStartPoint(PDFPoint point)
		{
			// An empty list gets the point appended; otherwise only slot 0 is overwritten and any
			// later points stay as they are.
			if (this.points.Count == 0)
			{
				this.points.Add(point);
				return;
			}
			this.points[0] = point;
		}

		internal Color GetBorderColor()
		{
			return this.borderColor;
		}

		internal void SetBorderColor(Color color)
		{
			this.borderColor = color;
		}

		internal double GetBorderWidth()
		{
			return this.borderWidth;
		}

		internal void SetBorderWidth(double width)
		{
			this.borderWidth = width;
		}

		internal PageRenderer GetInteractionContext()
		{
			return this.interactionContext;
		}

		internal void SetInteractionContext(PageRenderer renderer)
		{
			this.interactionContext = renderer;
		}

		internal bool GetIsVisible()
		{
			return this.isVisible;
		}

		internal void SetIsVisible(bool visible)
		{
			this.isVisible = visible;
		}

		/// <summary>
		/// The base behaviour replaces the start point, so repeated calls still leave a single
		/// point in the list.
		/// </summary>
		internal virtual void AddPoint(PDFPoint point)
		{
			this.SetStartPoint(point);
		}

		internal void Draw(Graphics graphics)
		{
			// A hidden tool skips OnDraw entirely, so subclasses need no visibility check of their
			// own.
			if (this.isVisible)
			{
				this.OnDraw(graphics);
			}
		}

		/// <summary>
		/// Empty in the base class, so a plain AnnotationTool (text, stamp, file attachment and
		/// barcode modes) draws nothing.
		/// </summary>
		protected virtual void OnDraw(Graphics graphics)
		{
		}

		/// <summary>
		/// Returns null for EditAnnotations and for any mode not listed, so callers must check the
		/// result before using it.
		/// </summary>
		internal static AnnotationTool CreateTool(PDFPageView pageView, UserInteractiveWorkMode workMode, PageRenderer renderer)
		{
			AnnotationTool result = null;
			switch (workMode)
			{
			case UserInteractiveWorkMode.ZoomMarquee:
				result = new SelectionRectShape();
				break;
			case UserInteractiveWorkMode.AddCheckBoxField:
				result = new PenIconShape();
				break;
			case UserInteractiveWorkMode.AddRadioButtonField:
				result = new CircleIconShape();
				break;
			case UserInteractiveWorkMode.AddTextBoxField:
			case UserInteractiveWorkMode.AddListBoxField:
			case UserInteractiveWorkMode.AddDropDownListField:
			case UserInteractiveWorkMode.AddPushButtonField:
			case UserInteractiveWorkMode.AddSignatureField:
			{
				// All form-field modes share one rectangle tool with a black border; interior
				// colour and width keep their defaults.
				FilledRectangleShape fieldShape = new FilledRectangleShape();
				fieldShape.SetBorderColor(Color.Black);
				result = fieldShape;
				break;
			}
			case UserInteractiveWorkMode.TextSelect:
				result = new TextSelectShape(renderer);
				break;
			case UserInteractiveWorkMode.AddRectangleAnnotation:
			{
				FilledRectangleShape rectangleShape = new FilledRectangleShape();
				// The defaults are copied when the tool is made, so later changes to the page view
				// do not affect a tool that already exists.
				rectangleShape.InteriorColor = pageView.DefaultRectangleAnnotationInteriorColor;
				rectangleShape.SetBorderColor(pageView.DefaultRectangleAnnotationBorderColor);
				rectangleShape.SetBorderWidth(pageView.DefaultRectangleAnnotationBorderWidth);
				result = rectangleShape;
				break;
			}
			case UserInteractiveWorkMode.AddEllipseAnnotation:
			{
				FilledEllipseShape ellipseShape = new FilledEllipseShape();
				ellipseShape.InteriorColor = pageView.DefaultEllipseAnnotationInteriorColor;
				ellipseShape.SetBorderColor(pageView.DefaultEllipseAnnotationBorderColor);
				ellipseShape.SetBorderWidth(pageView.DefaultEllipseAnnotationBorderWidth);
				result = ellipseShape;
				break;
			}
			case UserInteractiveWorkMode.AddLineAnnotation:
				result = new LineShape();
				break;
			case UserInteractiveWorkMode.AddHighlightAnnotation:
			{
				// Highlight sets only the interior colour; border colour and width stay at their
				// default values.
				FilledRectangleAnnotation highlightShape = new FilledRectangleAnnotation();
				highlightShape.InteriorColor = pageView.DefaultHighlightAnnotationColor;
				result = highlightShape;
				break;
			}
			case UserInteractiveWorkMode.AddLinkAnnotation:
			case UserInteractiveWorkMode.AddUnderlineAnnotation:
			case UserInteractiveWorkMode.AddStrikeOutAnnotation:
			case UserInteractiveWorkMode.AddSquigglyAnnotation:
			case UserInteractiveWorkMode.AddFreeTextAnnotation:
				// These modes get a rectangle with no colours set, leaving the Color and width
				// fields at their default values.
				result = new FilledRectangleShape();
				break;
			case UserInteractiveWorkMode.AddMeasureAnnotation:
				result = new DimensionArrowShape();
				break;
			case UserInteractiveWorkMode.AddInkAnnotation:
			case UserInteractiveWorkMode.AddPolygonAnnotation:
			case UserInteractiveWorkMode.AddPolylineAnnotation:
			case UserInteractiveWorkMode.AddPolyMeasureAnnotation:
				result = new PolylineAnnotation();
				break;
			case UserInteractiveWorkMode.AddTextAnnotation:
			case UserInteractiveWorkMode.AddStampAnnotation:
			case UserInteractiveWorkMode.AddFileAttachmentAnnotation:
			case UserInteractiveWorkMode.AddBarcodeAnnotation:
				result = new AnnotationTool();
				break;
			case UserInteractiveWorkMode.EditAnnotations:
				break;
			}
			if (result != null)
			{
				// The renderer is attached only when a tool was actually created, which avoids a
				// call on null.
				result.SetInteractionContext(renderer);
			}
			return result;
		}
	}
}
