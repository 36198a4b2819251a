/*
 * Holds the drawing settings in force while page content is painted: transformation, line and text
 * matrices, stroke and fill color spaces, color values and color objects, alpha, line style, dash,
 * text parameters, font, blend mode, fill pattern and transfer functions. A new instance starts
 * from fixed defaults, and a second instance can be built from an existing one; the copy gets its
 * own matrices and arrays but shares the font, color spaces and transfer function objects. Setters
 * raise a dirty flag, most of them only when the value really changes, and callers read and clear
 * it through GetDirty and SetDirty. CreatePen and CreateBrush turn the state into GDI+ drawing
 * objects, and ApplyTransferFunctions maps color component values through the stored functions.
 */
using System;
using App.Rendering;
using PdfColor = ColorCore.ColorSpace;
using PdfGrayColors;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using GARSALIX.Components.EvmeLix;
using AnnotationAppearance;
using PdfFunctions;
using PdfFonts;
namespace PdfRendering
{
	/// <summary>
	/// Graphics state used while drawing page content.
	/// </summary>
	internal class PdfGraphicsState : IDisposable
	{
		/// <summary>
		/// Set to true by both constructors, SetBlendOverridden and the setters; only SetDirty can
		/// clear it, so a caller can tell whether anything changed since it last reset the flag.
		/// </summary>
		private bool dirty;
		/// <summary>
		/// When true, CreatePen and CreateBrush skip their special handling of the "/Multiply"
		/// blend mode; it is false in a new instance.
		/// </summary>
		private bool blendOverridden;
		private int intGraphicsStackDepth;
		private List<PdfFunction> transferFunctions;
		

		/// <summary>
		/// Added to lineWidth when CreatePen sizes the pen; it is 0 in a new instance.
		/// </summary>
		private double lineWidthOffset;
		private double horizontalScale;
		private double verticalScale;

		private GraphicsState graphicsState;
		private PDFMatrix currentMatrix;
		private PDFMatrix lineMatrix;
		private ColorSpace strokeColorSpace;
		private ColorSpace fillColorSpace;
		/// <summary>
		/// Stroke color component values that go with strokeColor; GetStrokeColorValues returns
		/// this array itself.
		/// </summary>
		private double[] itColor;
		private PdfColor strokeColor;
		private bool brushColorChanged;
		private double[] fillColor;
		private PdfColor fillColorObject;
		private double strokeAlpha;
		private bool brushAlphaChanged;
		private double fillAlpha;
		private double miterLimit;
		private double lineWidth;

		private PdfLineCap lineCapStyle;
		private PdfLineJoin lineJoinStyle;
		/// <summary>
		/// Null or empty means CreatePen draws a solid line; otherwise each entry is a dash or gap
		/// length in user units.
		/// </summary>
		double[] dashPattern;
		double dashPhase;
		private TextRenderingMode textRenderingMode;
		private double characterSpacing;
		private double wordSpacing;
		private double textRise;
		private double textLeading;
		private PdfFont font;
		private double fontSize;
		private string fontName;
		/// <summary>
		/// Text horizontal scaling read through GetTextHorizontalScaling; it starts at 100.
		/// </summary>
		private double hScalingForStandardFont;
		/// <summary>
		/// Rebuilt from textMatrix each time SetTextMatrix stores a different matrix, and returned
		/// as-is by GetTextMatrixCopy.
		/// </summary>
		private PDFMatrix TrueTypeFontMatrix; 
		private PDFMatrix textMatrix;
		private string blendModeName;
		/// <summary>
		/// An empty string means a solid fill; any other name makes CreateBrush return null.
		/// </summary>
		private string fillPatternName;
		private PDFMatrix patternMatrix;
		/// <summary>
		/// Last brush built by CreateBrush; Dispose releases it.
		/// </summary>
		private Brush cachedSolidBrush;
		/// <summary>
		/// Defaults: DeviceGray color spaces with gray 0 for stroke and fill, both alphas 1, line
		/// width 1, butt caps, miter joins, no dash, identity matrices (1,0,0,1,0,0), "/Normal"
		/// blend and no fill pattern; miterLimit keeps its default of 0.
		/// </summary>
		internal PdfGraphicsState()
		{
			this.strokeColorSpace = new AnnotationAppearance.DeviceColorSpace("/DeviceGray");
			this.itColor = new double[]{0};
			this.strokeColor = new PdfGrayColors.GrayColor(0);
			this.fillColorSpace = new AnnotationAppearance.DeviceColorSpace("/DeviceGray");
			this.fillColor = new double[]{0};
			this.fillColorObject = new PdfGrayColors.GrayColor(0);
			this.brushColorChanged = true;
			this.strokeAlpha = 1;
			this.fillAlpha = 1;
			this.brushAlphaChanged = true;
			this.lineWidth = 1;
			this.lineCapStyle = PdfLineCap.Butt;
			this.lineJoinStyle = PdfLineJoin.Miter;
			this.dashPhase = 0;
			this.dashPattern = null;
			this.graphicsState = null;
			this.textRenderingMode = TextRenderingMode.Fill;
			this.font = null;
			this.fontSize = 0;
			this.fontName = "";
			this.hScalingForStandardFont = 100;
			this.currentMatrix = new PDFMatrix(1,0,0,1,0,0);
			this.lineMatrix = new PDFMatrix(1,0,0,1,0,0);
			this.textMatrix = new PDFMatrix(1,0,0,1,0,0);
			this.TrueTypeFontMatrix = new PDFMatrix(1,0,0,1,0,0);
			this.characterSpacing = 0;
			this.wordSpacing = 0;
			this.textRise = 0;
			this.textLeading = 0;
			this.blendModeName = "/Normal";
			this.fillPatternName = "";
			this.patternMatrix = new PDFMatrix(1,0,0,1,0,0);
			this.lineWidthOffset = 0;
			this.horizontalScale = this.verticalScale = 1;

			intGraphicsStackDepth = 0;
			transferFunctions = new List<PdfFunction>();
			dirty = true;
		}
		/// <summary>
		/// Matrices are rebuilt through the PDFMatrix constructor, and color and dash arrays are
		/// copied element by element, so writing into those arrays on the copy leaves the source's
		/// arrays alone.
		/// </summary>
		internal PdfGraphicsState(PdfGraphicsState source)
		{
			this.currentMatrix = new PDFMatrix(source.GetCurrentMatrix());
			this.lineMatrix = new PDFMatrix(source.GetLineMatrix());
			this.itColor = new double[source.GetStrokeColorValues().Length];
			Array.Copy(source.GetStrokeColorValues(),itColor,itColor.Length);
			// The stroke color is cloned with no null check, so the source must hold a stroke
			// color; a null fill color is allowed and stays null.
			this.strokeColor = source.GetStrokeColor().Clone();
			this.fillColor = new double[source.GetFillColorValues().Length];
			Array.Copy(source.GetFillColorValues(),fillColor,fillColor.Length);

			if(source.GetFillColor() != null)
			{
				this.fillColorObject = source.GetFillColor().Clone();
			}
			else
			{
				this.fillColorObject = null;
			}
			this.brushColorChanged = true;
			this.strokeAlpha = source.GetStrokeAlpha();
			this.fillAlpha = source.GetFillAlpha();
			this.brushAlphaChanged = true;
			this.miterLimit = source.GetMiterLimit();
			this.lineWidth = source.LineWidth;
			this.lineCapStyle = source.GetLineCapStyle();
			this.lineJoinStyle = source.GetLineJoinStyle();
			this.dashPhase = source.GetDashPhase();
			// When the source has no dash array, dashPattern stays null and the copy draws solid
			// lines.
			if(source.GetDashArray() != null)
			{
				this.dashPattern = new double[source.GetDashArray().Length];
				Array.Copy(source.GetDashArray(),0,this.dashPattern,0,this.dashPattern.Length);
			}
			this.strokeColorSpace = source.GetStrokeColorSpace();
			this.fillColorSpace = source.GetFillColorSpace();
			this.textRenderingMode = source.GetTextRenderingMode();
			this.font = source.GetFont();

			//character state
            fontSize = source.FontSize;
			this.fontName = source.GetFontName();
			this.characterSpacing = source.GetCharacterSpacing();
			this.wordSpacing = source.GetWordSpacing();
			this.hScalingForStandardFont = source.GetTextHorizontalScaling();
			this.textRise = source.GetTextRise();
			this.textLeading = source.GetTextLeading();
            textMatrix = new PDFMatrix(source.TextMatrix);
            TrueTypeFontMatrix = new PDFMatrix(source.GetTextMatrixCopy());
			this.blendModeName = source.GetBlendModeName();
			this.fillPatternName = source.GetFillPatternName();
			this.patternMatrix = new PDFMatrix(source.GetPatternMatrix());

			this.lineWidthOffset = source.GetLineWidthOffset();
			this.horizontalScale = source.GetHorizontalScale();
			this.verticalScale = source.GetVerticalScale();
			// The list is new, so adding or removing entries on one state does not touch the
			// other, but both lists point at the same function objects.
			this.transferFunctions = new List<PdfFunction>();
			for(int index = 0;index < source.GetTransferFunctions().Count;index++)
			{
				this.transferFunctions.Add(source.GetTransferFunctions()[index]);
			}
			// The copy starts dirty, so a caller using the dirty flag treats it as changed.
			this.dirty = true;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal bool GetDirty()
		{
			return this.dirty;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetDirty(bool value)
		{
			this.dirty = value;
		}
		/// <summary>
		/// Marks the state dirty even if the value is unchanged, because it alters how CreatePen
		/// and CreateBrush treat "/Multiply".
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetBlendOverridden(bool value)
		{
			this.blendOverridden = value;
			this.dirty = true;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal List<PdfFunction> GetTransferFunctions()
		{
			return this.transferFunctions;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal double GetLineWidthOffset()
		{
			return this.lineWidthOffset;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal double GetHorizontalScale()
		{
			return this.horizontalScale;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal double GetVerticalScale()
		{
			return this.verticalScale;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal PDFMatrix GetCurrentMatrix()
		{
			return this.currentMatrix;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal PDFMatrix GetLineMatrix()
		{
			return this.lineMatrix;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetLineMatrix(PDFMatrix matrix)
		{
			this.lineMatrix = matrix;
			this.dirty = true;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal ColorSpace GetStrokeColorSpace()
		{
			return this.strokeColorSpace;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetStrokeColorSpace(ColorSpace colorSpace)
		{
			this.strokeColorSpace = colorSpace;
			this.dirty = true;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal ColorSpace GetFillColorSpace()
		{
			return this.fillColorSpace;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetFillColorSpace(ColorSpace colorSpace)
		{
			this.fillColorSpace = colorSpace;
			this.dirty = true;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal double[] GetStrokeColorValues()
		{
			return this.itColor;
		}
		/// <summary>
		/// Stores the caller's array without copying it and always marks the state dirty, even when
		/// the same array is passed again.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetStrokeColorValues(double[] value)
		{
			this.itColor = value;
			this.dirty = true;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal PdfColor GetStrokeColor()
		{
			return this.strokeColor;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetStrokeColor(PdfColor color)
		{
			this.strokeColor = color;
			this.dirty = true;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal double[] GetFillColorValues()
		{
			return this.fillColor;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetFillColorValues(double[] value)
		{
			this.fillColor = value;
			this.dirty = true;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal PdfColor GetFillColor()
		{
			return this.fillColorObject;
		}
		/// <summary>
		/// The color object is swapped and the brush flag raised only when Equals reports a
		/// different color; a null color leaves a null fill color in place. The state is marked
		/// dirty in every case.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetFillColor(PdfColor color)
		{
			if(this.fillColorObject != null)
			{
				if(!this.fillColorObject.Equals(color))
				{
					this.fillColorObject = color;
					this.brushColorChanged = true;
				}
			}
			else
			{
				if(color != null)
				{
					this.fillColorObject = color;
					this.brushColorChanged = true;
				}
			}
			this.dirty = true;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal double GetStrokeAlpha()
		{
			return this.strokeAlpha;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetStrokeAlpha(double value)
		{
			// Because of the inequality test, setting 0.5 twice marks the state dirty only the
			// first time; most setters below follow the same rule.
			if(this.strokeAlpha != value)
			{
				this.strokeAlpha = value;
				this.dirty = true;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal double GetFillAlpha()
		{
			return this.fillAlpha;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetFillAlpha(double value)
		{
			if(this.fillAlpha != value)
			{
				this.fillAlpha = value;
				this.brushAlphaChanged = true;
				this.dirty = true;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal double GetMiterLimit()
		{
			return this.miterLimit;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetMiterLimit(double value)
		{
			if(this.miterLimit != value)
			{
				this.miterLimit = value;
				this.dirty = true;
			}
		}		
		internal double LineWidth
		{
			get
			{
				return this.lineWidth;
			}
			set
			{
				if(this.lineWidth != value)
				{
					this.lineWidth = value;
					this.dirty = true;
				}
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal PdfLineCap GetLineCapStyle()
		{
			return this.lineCapStyle;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetLineCapStyle(PdfLineCap value)
		{
			if(this.lineCapStyle != value)
			{
				this.lineCapStyle = value;
				this.dirty = true;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal PdfLineJoin GetLineJoinStyle()
		{
			return this.lineJoinStyle;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetLineJoinStyle(PdfLineJoin value)
		{
			if(this.lineJoinStyle != value)
			{
				this.lineJoinStyle = value;
				this.dirty = true;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal double[] GetDashArray()
		{
			return this.dashPattern;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetDashArray(double[] value)
		{
			if(this.dashPattern != value)
			{
				this.dashPattern = value;
				this.dirty = true;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal double GetDashPhase()
		{
			return this.dashPhase;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetDashPhase(double value)
		{
			if(this.dashPhase != value)
			{
				this.dashPhase = value;
				this.dirty = true;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal TextRenderingMode GetTextRenderingMode()
		{
			return this.textRenderingMode;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetTextRenderingMode(TextRenderingMode value)
		{
			if(this.textRenderingMode != value)
			{
				this.textRenderingMode = value;
				this.dirty = true;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal double GetCharacterSpacing()
		{
			return this.characterSpacing;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetCharacterSpacing(double value)
		{
			if(this.characterSpacing != value)
			{
				this.characterSpacing = value;
				this.dirty = true;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal double GetWordSpacing()
		{
			return this.wordSpacing;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetWordSpacing(double value)
		{
			if(this.wordSpacing != value)
			{
				this.wordSpacing = value;
				this.dirty = true;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal double GetTextRise()
		{
			return this.textRise;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetTextRise(double value)
		{
			if(this.textRise != value)
			{
				this.textRise = value;
				this.dirty = true;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal double GetTextLeading()
		{
			return this.textLeading;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetTextLeading(double value)
		{
			if(this.textLeading != value)
			{
				this.textLeading = value;
				this.dirty = true;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal PdfFonts.PdfFont GetFont()
		{
			return this.font;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetFont(PdfFonts.PdfFont value)
		{
			if(this.font != value)
			{
				this.font = value;
				this.dirty = true;
			}
		}

        /// <summary>
        /// Read-only; SetFontSize changes the value and the dirty flag.
        /// </summary>
        internal double FontSize
        {
            get {return this.fontSize;}
        }

		[System.Runtime.CompilerServices.SpecialName]
		internal void SetFontSize(double value)
		{
			if(this.fontSize != value)
			{
				this.fontSize = value;
				this.dirty = true;
			}
		}
        [System.Runtime.CompilerServices.SpecialName]
		internal string GetFontName()
		{
			return this.fontName;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetFontName(string value)
		{
			if(this.fontName != value)
			{
				this.fontName = value;
				this.dirty = true;
			}
		}
        [System.Runtime.CompilerServices.SpecialName]
		internal double GetTextHorizontalScaling()
		{
			return this.hScalingForStandardFont;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetTextHorizontalScaling(double value)
		{
			if(this.hScalingForStandardFont != value)
			{
				this.hScalingForStandardFont = value;
				this.dirty = true;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal PDFMatrix GetTextMatrixCopy()
		{
			return this.TrueTypeFontMatrix;
		}
        internal PDFMatrix TextMatrix
        {
            get
            {
                return textMatrix;
            }
        }

		/// <summary>
		/// The given matrix is stored as a reference, while TrueTypeFontMatrix is rebuilt from it;
		/// passing the same reference again does nothing.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetTextMatrix(PDFMatrix matrix)
		{
			if(this.textMatrix !=matrix)
			{
				this.textMatrix = matrix;
                this.TrueTypeFontMatrix = new PDFMatrix(textMatrix);
				this.dirty = true;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal string GetBlendModeName()
		{
			return this.blendModeName;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetBlendModeName(string value)
		{
			if(this.blendModeName != value)
			{
				this.blendModeName = value;
				this.dirty = true;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal string GetFillPatternName()
		{
			return this.fillPatternName;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetFillPatternName(string value)
		{
			if(this.fillPatternName != value)
			{
				this.fillPatternName = value;
				this.dirty = true;
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal PDFMatrix GetPatternMatrix()
		{
			return this.patternMatrix;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetPatternMatrix(PDFMatrix matrix)
		{
			if(this.patternMatrix !=matrix)
			{
				this.patternMatrix = matrix;
				this.dirty = true;
			}
		}
		/// <summary>
		/// Maps the PDF join style to GDI+; any style outside the three cases falls back to Miter.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal LineJoin GetLineJoin()
		{
			LineJoin lineJoint = LineJoin.Miter;
			switch(this.lineJoinStyle)
			{
				case PdfLineJoin.Miter:
					lineJoint = LineJoin.Miter;
					break;
				case PdfLineJoin.Round:
					lineJoint = LineJoin.Round;
					break;
				case PdfLineJoin.Bevel:
					lineJoint = LineJoin.Bevel;
					break;
			}
			return lineJoint;
		}
		/// <summary>
		/// Maps the PDF cap style to GDI+, with Butt becoming Flat and ProjectingSquare becoming
		/// Square; any other value falls back to Flat.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal LineCap GetLineCap()
		{
			LineCap	lineCap = LineCap.Flat;
			switch(this.lineCapStyle)
			{
				case PdfLineCap.Butt:
					lineCap = LineCap.Flat;
					break;
				case PdfLineCap.Round:
					lineCap = LineCap.Round;
					break;
				case PdfLineCap.ProjectingSquare:
					lineCap = LineCap.Square;
					break;
			}
			return lineCap;
		}
		
		/// <summary>
		/// Builds a new Pen from the stroke color, width, caps, join and dash settings; the caller
		/// owns the pen and must dispose it.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal Pen CreatePen()
		{
			double dbl = this.strokeAlpha;
			
			if(blendOverridden == false && this.blendModeName == "/Multiply")
			{
				this.strokeAlpha = 0;
			}
				Color pdfColor = this.strokeColor.ToColor((float)dbl);

			// Pen width is lineWidth plus lineWidthOffset, so a width of 1 with offset 0.5 gives a
			// 1.5 pen.
			Pen _pen = new Pen(pdfColor, (float)(this.lineWidth + this.lineWidthOffset));
			
			_pen.LineJoin = this.GetLineJoin();
			_pen.StartCap = this.GetLineCap();
			_pen.EndCap   = this.GetLineCap();
			if(this.dashPattern != null && this.dashPattern.Length > 0)
			{
				// GDI+ measures the dash offset in pen widths, so a phase of 4 with a pen 2 wide
				// gives an offset of 2; a zero phase or zero width leaves the offset at its
				// default.
				if(dashPhase > 0 && _pen.Width > 0)
				{
					_pen.DashOffset = (float)this.dashPhase/_pen.Width;
				}
				// GDI+ dash entries are multiples of the pen width, so each PDF length is divided
				// by the width: with a pen 2 wide, [6, 3] becomes [3, 1.5].
				float[] halfPhase = new  float[this.dashPattern.Length];
				for(int i = 0; i < this.dashPattern.Length;i++)
				{
					// A zero-length entry becomes one pen width, since GDI+ does not accept zero
					// entries in a dash pattern.
					if(this.dashPattern[i] == 0)
					{						
						halfPhase[i] = 1;
					}
					else
					{
						if(_pen.Width != 0)
						{
						   halfPhase[i] = (float)Math.Abs(this.dashPattern[i]/_pen.Width);
						}
						else
						{
							// With a zero-width pen the absolute length is used unscaled.
							halfPhase[i] = (float)Math.Abs(this.dashPattern[i]);
						}
						// Very short entries are stretched: with a pen 2 wide, 0.01 gives 0.005,
						// and since 2 / 0.005 = 400 exceeds 100 the entry becomes 0.5.
						if(_pen.Width/halfPhase[i] > 100)
						{
						   halfPhase[i] = halfPhase[i] * 100;
						}
					}
				}
			   _pen.DashPattern = halfPhase;
			}
			return _pen;
			
		}
		/// <summary>
		/// Returns a new solid brush from the fill color and fill alpha and clears both brush
		/// flags; with a fill pattern set it returns null and builds nothing.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal Brush CreateBrush()
		{
			if(this.fillPatternName == "")
			{
				
				double dbl = this.fillAlpha;
				// Under "/Multiply" without an override the brush is half transparent whatever
				// fillAlpha holds, so a fill alpha of 1 still paints at 0.5.
				if(blendOverridden == false && this.blendModeName == "/Multiply")
				{
					dbl = 0.5;
				}

				Color pdfColor = this.fillColorObject.ToColor((float)dbl);
				cachedSolidBrush = new SolidBrush(pdfColor);
				this.brushColorChanged = false;
				this.brushAlphaChanged =false;

				return cachedSolidBrush;
			}
			return null;
		}
		/// <summary>
		/// Passes each component through a transfer function and keeps the first output value. With
		/// as many functions as values each value has its own function; with any other count all
		/// values use the first function, so three values with two functions all go through
		/// function 0.
		/// </summary>
		internal double[] ApplyTransferFunctions(double[] values)
		{
			double[] result = null;
			if(this.transferFunctions.Count > 0)
			{
				result = new double[values.Length];
				for(int i = 0;i < values.Length;i++)
				{
					double[] input = new double[1];
					input[0] = values[i];
					int functionIndex = values.Length == this.transferFunctions.Count ? i : 0;
					input = transferFunctions[functionIndex].Evaluate(input);
					result[i] = input[0];
				}
			}
			else
			{
				// With no functions the input array itself is returned, not a copy, so a caller
				// writing into the result also changes the input.
				result = values;
			}
			return result;
		}

		/// <summary>
		/// Releases only the most recent brush from CreateBrush; pens from CreatePen belong to
		/// their callers.
		/// </summary>
		public void Dispose()
		{
			if(cachedSolidBrush != null)
			{
				cachedSolidBrush.Dispose();
			}
		}
    }
}
