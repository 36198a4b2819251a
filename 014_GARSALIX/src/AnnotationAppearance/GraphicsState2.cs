/*
 * Holds one level of PDF graphics state and turns its stroke and fill settings into GDI+ drawing
 * objects. The parameterless constructor gives the starting defaults, and the copy constructor
 * gives an independent copy for each saved level. CreatePen builds a new pen on every call, while
 * GetBrush caches one brush. SetFillColor, SetFillAlpha and SetBlendMode throw that cached brush
 * away so it is rebuilt, and Dispose releases it. Setters store the objects passed in and getters
 * hand back the held instances, so changing a returned matrix or array changes this state too.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using App.Rendering;
using GARSALIX.Components.EvmeLix;
using PdfFonts;
using PdfFunctions;
using PdfColor = ColorCore.ColorSpace;

namespace AnnotationAppearance
{
	/// <summary>
	/// The graphics state that PageRenderer and TextExtractor push and pop for q/Q: matrices,
	/// colours, line and text parameters, and the GDI+ pen and brush built from them.
	/// </summary>
	internal class GraphicsState2 : IDisposable
	{
		/// <summary>
		/// When true, "/Multiply" no longer forces alpha to zero in CreatePen and GetBrush.
		/// </summary>
		private bool ignoreBlendModes;
		/// <summary>
		/// Empty by default, and ApplyTransferFunctions leaves values untouched while it stays
		/// empty.
		/// </summary>
		private List<PdfFunction> transferFunctions = new List<PdfFunction>();
		/// <summary>
		/// Added to LineWidth when CreatePen sizes the pen.
		/// </summary>
		private double strokeAdjustment;
		/// <summary>
		/// Stays null until SetGdiState stores a state taken from a GDI+ Graphics object.
		/// </summary>
		private System.Drawing.Drawing2D.GraphicsState gdiState;
		private PDFMatrix ctm = new PDFMatrix();
		private PDFMatrix gdiMatrix = new PDFMatrix();
		/// <summary>
		/// Both colour spaces start as DeviceGray, which matches the one-element component arrays
		/// below.
		/// </summary>
		private ColorSpace strokeColorSpace = new DeviceColorSpace("/DeviceGray");
		private ColorSpace fillColorSpace = new DeviceColorSpace("/DeviceGray");
		private double[] strokeComponents = new double[1];
		private double[] fillComponents = new double[1];
		/// <summary>
		/// Stroke and fill both start as opaque black.
		/// </summary>
		private PdfColor strokeColor = new App.Primitives.RgbColor(0.0, 0.0, 0.0);
		private PdfColor fillColor = new App.Primitives.RgbColor(0.0, 0.0, 0.0);
		private double strokeAlpha = 1.0;
		private double fillAlpha = 1.0;
		private double miterLimit = 10.0;
		private LineCap lineCap = LineCap.Flat;
		private LineJoin lineJoin = LineJoin.Miter;
		/// <summary>
		/// Null or empty means a solid line, because CreatePen only applies dashes when there is at
		/// least one entry.
		/// </summary>
		private double[] dashPattern;
		private double dashOffset;
		private TextRenderingMode textRenderingMode = TextRenderingMode.Fill;
		private double charSpacing;
		private double wordSpacing;
		private double textRise;
		private double textLeading;
		private PdfFont font;
		private double fontSize;
		private string fontName = "";
		private double horizontalScaling = 100.0;
		private PDFMatrix textDrawMatrix = new PDFMatrix();
		private PDFMatrix textMatrix = new PDFMatrix();
		private string blendMode = "/Normal";
		/// <summary>
		/// An empty string means no pattern, and any other value makes GetBrush return null.
		/// </summary>
		private string patternName = "";
		private PDFMatrix patternMatrix = new PDFMatrix();
		/// <summary>
		/// Built lazily by GetBrush and released by ResetBrush.
		/// </summary>
		private Brush brush;

		internal GraphicsState2()
		{
			// LineWidth is an auto-property, so its default of 1.0 has to be set here.
			this.LineWidth = 1.0;
		}

		/// <summary>
		/// Copies every value; matrices and arrays are copied so the new state can change them
		/// alone. The GDI+ saved state and the cached brush are not carried over.
		/// </summary>
		internal GraphicsState2(GraphicsState2 source)
		{
			this.ignoreBlendModes = source.ignoreBlendModes;
			// A new list, but it holds the same function objects.
			this.transferFunctions = new List<PdfFunction>(source.transferFunctions);
			this.strokeAdjustment = source.strokeAdjustment;
			this.ctm = new PDFMatrix(source.ctm);
			this.gdiMatrix = new PDFMatrix(source.gdiMatrix);
			// Colour spaces, colours and the font are shared by reference, and only the component
			// arrays are cloned.
			this.strokeColorSpace = source.strokeColorSpace;
			this.fillColorSpace = source.fillColorSpace;
			this.strokeComponents = (double[])source.strokeComponents.Clone();
			this.fillComponents = (double[])source.fillComponents.Clone();
			this.strokeColor = source.strokeColor;
			this.fillColor = source.fillColor;
			this.strokeAlpha = source.strokeAlpha;
			this.fillAlpha = source.fillAlpha;
			this.miterLimit = source.miterLimit;
			// Goes through the property, because LineWidth has no backing field to copy.
			this.LineWidth = source.LineWidth;
			this.lineCap = source.lineCap;
			this.lineJoin = source.lineJoin;
			// A missing dash pattern stays null rather than being cloned.
			this.dashPattern = source.dashPattern == null ? null : (double[])source.dashPattern.Clone();
			this.dashOffset = source.dashOffset;
			this.textRenderingMode = source.textRenderingMode;
			this.charSpacing = source.charSpacing;
			this.wordSpacing = source.wordSpacing;
			this.textRise = source.textRise;
			this.textLeading = source.textLeading;
			this.font = source.font;
			this.fontSize = source.fontSize;
			this.fontName = source.fontName;
			this.horizontalScaling = source.horizontalScaling;
			this.textDrawMatrix = new PDFMatrix(source.textDrawMatrix);
			this.textMatrix = new PDFMatrix(source.textMatrix);
			this.blendMode = source.blendMode;
			this.patternName = source.patternName;
			this.patternMatrix = new PDFMatrix(source.patternMatrix);
		}

		internal double LineWidth { get; set; }
		internal double FontSize { get { return this.fontSize; } }
		/// <summary>The text line matrix (Tlm); GetTextDrawMatrix/SetTextDrawMatrix hold the matrix text is drawn with.</summary>
		internal PDFMatrix TextMatrix { get { return this.textMatrix; } }

		internal void SetIgnoreBlendModes(bool value) { this.ignoreBlendModes = value; }
		internal List<PdfFunction> GetTransferFunctions() { return this.transferFunctions; }
		internal double GetStrokeAdjustment() { return this.strokeAdjustment; }
		internal void SetStrokeAdjustment(double value) { this.strokeAdjustment = value; }
		internal System.Drawing.Drawing2D.GraphicsState GetGdiState() { return this.gdiState; }
		internal void SetGdiState(System.Drawing.Drawing2D.GraphicsState value) { this.gdiState = value; }
		internal PDFMatrix GetCtm() { return this.ctm; }
		/// <summary>
		/// Keeps the caller's matrix object itself, so later changes to it show up here.
		/// </summary>
		internal void SetCtm(PDFMatrix value) { this.ctm = value; }
		internal PDFMatrix GetGdiMatrix() { return this.gdiMatrix; }
		internal ColorSpace GetStrokeColorSpace() { return this.strokeColorSpace; }
		internal void SetStrokeColorSpace(ColorSpace value) { this.strokeColorSpace = value; }
		internal ColorSpace GetFillColorSpace() { return this.fillColorSpace; }
		internal void SetFillColorSpace(ColorSpace value) { this.fillColorSpace = value; }
		internal double[] GetStrokeComponents() { return this.strokeComponents; }
		internal void SetStrokeComponents(double[] value) { this.strokeComponents = value; }
		internal PdfColor GetStrokeColor() { return this.strokeColor; }
		internal void SetStrokeColor(PdfColor value) { this.strokeColor = value; }
		internal double[] GetFillComponents() { return this.fillComponents; }
		internal void SetFillComponents(double[] value) { this.fillComponents = value; }
		internal PdfColor GetFillColor() { return this.fillColor; }
		/// <summary>
		/// Dropping the cached brush makes the next GetBrush call use the new colour.
		/// </summary>
		internal void SetFillColor(PdfColor value) { this.fillColor = value; this.ResetBrush(); }
		internal double GetStrokeAlpha() { return this.strokeAlpha; }
		internal void SetStrokeAlpha(double value) { this.strokeAlpha = value; }
		internal double GetFillAlpha() { return this.fillAlpha; }
		/// <summary>
		/// The brush bakes in alpha, so it is rebuilt after this change.
		/// </summary>
		internal void SetFillAlpha(double value) { this.fillAlpha = value; this.ResetBrush(); }
		internal double GetMiterLimit() { return this.miterLimit; }
		internal void SetMiterLimit(double value) { this.miterLimit = value; }
		internal void SetLineCap(LineCap value) { this.lineCap = value; }
		internal void SetLineJoin(LineJoin value) { this.lineJoin = value; }
		internal void SetDashPattern(double[] value) { this.dashPattern = value; }
		internal void SetDashOffset(double value) { this.dashOffset = value; }
		internal TextRenderingMode GetTextRenderingMode() { return this.textRenderingMode; }
		internal void SetTextRenderingMode(TextRenderingMode value) { this.textRenderingMode = value; }
		internal double GetCharSpacing() { return this.charSpacing; }
		internal void SetCharSpacing(double value) { this.charSpacing = value; }
		internal double GetWordSpacing() { return this.wordSpacing; }
		internal void SetWordSpacing(double value) { this.wordSpacing = value; }
		internal double GetTextRise() { return this.textRise; }
		internal void SetTextRise(double value) { this.textRise = value; }
		internal double GetTextLeading() { return this.textLeading; }
		internal void SetTextLeading(double value) { this.textLeading = value; }
		internal PdfFont GetFont() { return this.font; }
		internal void SetFont(PdfFont value) { this.font = value; }
		internal void SetFontSize(double value) { this.fontSize = value; }
		internal string GetFontName() { return this.fontName; }
		internal void SetFontName(string value) { this.fontName = value; }
		/// <summary>Horizontal scaling (Tz) in percent; 100 is unscaled.</summary>
		internal double GetHorizontalScaling() { return this.horizontalScaling; }
		internal void SetHorizontalScaling(double value) { this.horizontalScaling = value; }
		internal PDFMatrix GetTextDrawMatrix() { return this.textDrawMatrix; }
		internal void SetTextDrawMatrix(PDFMatrix value) { this.textDrawMatrix = value; }
		internal void SetTextMatrix(PDFMatrix value) { this.textMatrix = value; }
		internal string GetBlendMode() { return this.blendMode; }
		/// <summary>
		/// The blend mode decides the brush alpha, so the cached brush is dropped here as well.
		/// </summary>
		internal void SetBlendMode(string value) { this.blendMode = value; this.ResetBrush(); }
		internal string GetPatternName() { return this.patternName; }
		internal void SetPatternName(string value) { this.patternName = value; }
		internal PDFMatrix GetPatternMatrix() { return this.patternMatrix; }
		internal void SetPatternMatrix(PDFMatrix value) { this.patternMatrix = value; }

		/// <summary>
		/// A new pen on every call; the caller disposes it. With "/Multiply" active and blend modes
		/// not ignored the pen is fully transparent. Dash lengths are given in pen widths, as GDI+
		/// measures them.
		/// </summary>
		internal Pen CreatePen()
		{
			// For example, blend mode "/Multiply" with ignoreBlendModes false gives alpha 0, and
			// any other mode gives strokeAlpha.
			double alpha = (!this.ignoreBlendModes && this.blendMode == "/Multiply") ? 0.0 : this.strokeAlpha;
			// The width is the line width plus the stroke adjustment, for example 1.0 + 0.5 = 1.5.
			Pen pen = new Pen(this.strokeColor.ToColor(alpha), (float)(this.LineWidth + this.strokeAdjustment));
			pen.LineJoin = this.lineJoin;
			pen.StartCap = this.lineCap;
			pen.EndCap = this.lineCap;
			pen.MiterLimit = (float)this.miterLimit;
			// The width check keeps the divisions below from dividing by zero.
			if (this.dashPattern != null && this.dashPattern.Length != 0 && pen.Width > 0f)
			{
				if (this.dashOffset > 0.0)
				{
					// GDI+ measures the offset in pen widths, so an offset of 3 with width 1.5
					// becomes 2. Offsets of zero or below are left at the pen default.
					pen.DashOffset = (float)this.dashOffset / pen.Width;
				}
				float[] dashes = new float[this.dashPattern.Length];
				// With width 1.5, the pattern [3, 0] becomes [2, 1]. A zero entry becomes one pen
				// width, and negative entries are used by their absolute value.
				for (int i = 0; i < dashes.Length; i++)
				{
					// GDI+ needs dash lengths above zero.
					dashes[i] = this.dashPattern[i] == 0.0 ? 1f : (float)Math.Abs(this.dashPattern[i] / pen.Width);
				}
				pen.DashPattern = dashes;
			}
			return pen;
		}

		/// <summary>
		/// A solid brush that this state caches and owns (callers must not dispose it); null while a
		/// pattern is selected, which the caller paints itself.
		/// </summary>
		internal Brush GetBrush()
		{
			// This check comes before the cache, and SetPatternName does not drop the cached
			// brush, so an old brush returns once the name is cleared.
			if (this.patternName != "")
			{
				return null;
			}
			if (this.brush == null)
			{
				// Uses the same "/Multiply" rule as CreatePen, applied to the fill alpha instead.
				double alpha = (!this.ignoreBlendModes && this.blendMode == "/Multiply") ? 0.0 : this.fillAlpha;
				this.brush = new SolidBrush(this.fillColor.ToColor(alpha));
			}
			return this.brush;
		}

		/// <summary>
		/// Runs each component through the transfer function of the same index (or the only one);
		/// with no functions the values come back unchanged.
		/// </summary>
		internal double[] ApplyTransferFunctions(double[] values)
		{
			// Returns the caller's own array here, whereas the other path returns a new one.
			if (this.transferFunctions.Count == 0)
			{
				return values;
			}
			double[] result = new double[values.Length];
			for (int i = 0; i < values.Length; i++)
			{
				// Components beyond the last function reuse that function, so three functions over
				// four components use indices 0, 1, 2 and 2.
				PdfFunction function = this.transferFunctions[this.transferFunctions.Count == 1 ? 0 : Math.Min(i, this.transferFunctions.Count - 1)];
				// Each function gets a one-element input, and only the first output value is kept.
				result[i] = function.Evaluate(new double[] { values[i] })[0];
			}
			return result;
		}

		private void ResetBrush()
		{
			// The null check makes repeated calls, including after Dispose, do nothing.
			if (this.brush != null)
			{
				this.brush.Dispose();
				this.brush = null;
			}
		}

		public void Dispose()
		{
			// Only the cached brush is owned here, because pens from CreatePen belong to their
			// callers.
			this.ResetBrush();
		}
	}
}
