/*
 * Holds one level of drawing state for rendering onto GDI+: colours, alpha, line style, dash
 * pattern, text parameters, transforms, blend mode, pattern and transfer functions. GdiPen builds
 * a new Pen from the stroke fields on every read. GdiBrush instead caches one SolidBrush and
 * rebuilds it only when the FillColor, FillAlpha, BlendMode or IgnoreBlendModes setters have
 * raised a dirty flag. The copy constructor makes a nested state that owns its own matrices,
 * colour arrays and dash array. It shares colour spaces, font data and transfer-function objects
 * with the source. Disposing the state releases the cached brush.
 */
using App.Rendering;
using Imaging.Tiff;
using App.Functions;
using PdfAppearance;
using CMapMapping;
using PathOperations;
using App.Primitives;
using Compression.Symbols;
using ColorCore;
using ColorSpaces;
using GARSALIX.Components.PDFEngine.PDFObjects;
using System.Reflection;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CMapMapping
{
	internal class GdiGraphicsState : IDisposable
	{
		private bool ignoreBlendModes;

		private int openXamlTags;

		private List<TransferFunction> transferFunctions;

		private double strokeAdjustment;

		private double scaleX;

		private double scaleY;

		private GraphicsState gdiGraphicState;

		private AffineMatrix gdiMatrix;

		private AffineMatrix currentTransformationMatrix;

		private PdfAppearance.ColorSpace strokeColorSpace;

		private PdfAppearance.ColorSpace fillColorSpace;

		private double[] strokeColorComponents;

		private ColorCore.ColorSpace strokeColor;

		/// <summary>
		/// Set when the fill colour really changes; GdiBrush clears it after rebuilding.
		/// </summary>
		private bool fillColorChanged;

		private double[] fillColorComponents;

		private ColorCore.ColorSpace fillColor;

		private double strokeAlpha;

		/// <summary>
		/// Set by changes to fill alpha, blend mode or IgnoreBlendModes, since each of these alters
		/// the brush's alpha.
		/// </summary>
		private bool fillAlphaChanged;

		private double fillAlpha;

		private double miterLimit;

		private double lineWidth;

		private LineCap lineCap;

		private LineJoin lineJoin;

		private double[] dashPattern;

		private double dashOffset;

		private TextRenderingMode textRenderingMode;

		private double charSpacing;

		private double wordSpacing;

		private double textRise;

		private double textLeading;

		private FontDefinition fontDefinition;

		private List<GlyphData> currentTextRun;

		private FontInfo fontData;

		private double fontSize;

		private string fontLabel;

		private PDFDictionary fontDictionary;

		private double textScaling;

		private AffineMatrix textDrawMatrix;

		private AffineMatrix textRenderingMatrix;

		private AffineMatrix textMatrix;

		private string blendMode;

		private string patternName;

		private AffineMatrix patternMatrix;

		/// <summary>
		/// Cached fill brush, owned by this state. GdiBrush disposes it before replacing it, and
		/// Dispose releases it.
		/// </summary>
		private Brush brush;

		internal bool IgnoreBlendModes
		{
			get
			{
				return ignoreBlendModes;
			}
			set
			{
				// Toggling this changes whether "/Multiply" zeroes the brush alpha, so the cached
				// brush must be rebuilt.
				if (ignoreBlendModes != value)
				{
					fillAlphaChanged = true;
				}
				ignoreBlendModes = value;
			}
		}

		internal int OpenXamlTags
		{
			get
			{
				return openXamlTags;
			}
			set
			{
				openXamlTags = value;
			}
		}

		internal List<TransferFunction> TransferFunctions
		{
			get
			{
				return transferFunctions;
			}
		}

		internal double StrokeAdjustment
		{
			get
			{
				return strokeAdjustment;
			}
			set
			{
				strokeAdjustment = value;
			}
		}

		internal double ScaleX
		{
			get
			{
				return scaleX;
			}
			set
			{
				scaleX = value;
			}
		}

		internal double ScaleY
		{
			get
			{
				return scaleY;
			}
			set
			{
				scaleY = value;
			}
		}

		internal GraphicsState GdiGraphicState
		{
			get
			{
				return gdiGraphicState;
			}
			set
			{
				gdiGraphicState = value;
			}
		}

		internal AffineMatrix GdiMatrix
		{
			get
			{
				return gdiMatrix;
			}
			set
			{
				gdiMatrix = value;
			}
		}

		internal AffineMatrix CurrentTransformationMatrix
		{
			get
			{
				return currentTransformationMatrix;
			}
			set
			{
				currentTransformationMatrix = value;
			}
		}

		internal PdfAppearance.ColorSpace StrokeColorSpace
		{
			get
			{
				return strokeColorSpace;
			}
			set
			{
				strokeColorSpace = value;
			}
		}

		internal PdfAppearance.ColorSpace FillColorSpace
		{
			get
			{
				return fillColorSpace;
			}
			set
			{
				fillColorSpace = value;
			}
		}

		internal double[] StrokeColorComponents
		{
			get
			{
				return strokeColorComponents;
			}
			set
			{
				strokeColorComponents = value;
			}
		}

		internal ColorCore.ColorSpace StrokeColor
		{
			get
			{
				return strokeColor;
			}
			set
			{
				strokeColor = value;
			}
		}

		internal double[] FillColorComponents
		{
			get
			{
				return fillColorComponents;
			}
			set
			{
				fillColorComponents = value;
			}
		}

		internal ColorCore.ColorSpace FillColor
		{
			get
			{
				return fillColor;
			}
			set
			{
				// The flag is raised only for a value that is not Equal to the current colour, so
				// setting the same colour keeps the cached brush.
				if (fillColor != null)
				{
					if (!fillColor.Equals(value))
					{
						fillColor = value;
						fillColorChanged = true;
					}
				}
				else if (value != null)
				{
					fillColor = value;
					fillColorChanged = true;
				}
			}
		}

		internal double StrokeAlpha
		{
			get
			{
				return strokeAlpha;
			}
			set
			{
				strokeAlpha = value;
			}
		}

		internal double FillAlpha
		{
			get
			{
				return fillAlpha;
			}
			set
			{
				// Plain inequality: the flag is raised only when the value differs exactly.
				if (fillAlpha != value)
				{
					fillAlpha = value;
					fillAlphaChanged = true;
				}
			}
		}

		internal double MitterLimit
		{
			get
			{
				return miterLimit;
			}
			set
			{
				miterLimit = value;
			}
		}

		internal double LineWidth
		{
			get
			{
				return lineWidth;
			}
			set
			{
				lineWidth = value;
			}
		}

		internal LineCap LineCap
		{
			get
			{
				return lineCap;
			}
			set
			{
				lineCap = value;
			}
		}

		internal LineJoin LineJoin
		{
			get
			{
				return lineJoin;
			}
			set
			{
				lineJoin = value;
			}
		}

		internal double[] DashPattern
		{
			get
			{
				return dashPattern;
			}
			set
			{
				dashPattern = value;
			}
		}

		internal double DashOffset
		{
			get
			{
				return dashOffset;
			}
			set
			{
				dashOffset = value;
			}
		}

		internal TextRenderingMode TextRenderingMode
		{
			get
			{
				return textRenderingMode;
			}
			set
			{
				textRenderingMode = value;
			}
		}

		internal double CharSpacing
		{
			get
			{
				return charSpacing;
			}
			set
			{
				charSpacing = value;
			}
		}

		internal double WordSpacing
		{
			get
			{
				return wordSpacing;
			}
			set
			{
				wordSpacing = value;
			}
		}

		internal double TextRise
		{
			get
			{
				return textRise;
			}
			set
			{
				textRise = value;
			}
		}

		internal double TextLeading
		{
			get
			{
				return textLeading;
			}
			set
			{
				textLeading = value;
			}
		}

		internal FontDefinition FontDefinition
		{
			get
			{
				return fontDefinition;
			}
			set
			{
				fontDefinition = value;
			}
		}

		internal List<GlyphData> CurrentTextRun
		{
			get
			{
				return currentTextRun;
			}
			set
			{
				currentTextRun = value;
			}
		}

		internal FontInfo FontData
		{
			get
			{
				return fontData;
			}
			set
			{
				fontData = value;
			}
		}

		internal double FontSize
		{
			get
			{
				return fontSize;
			}
			set
			{
				fontSize = value;
			}
		}

		internal string FontLabel
		{
			get
			{
				return fontLabel;
			}
			set
			{
				fontLabel = value;
			}
		}

		internal PDFDictionary FontDictionary
		{
			get
			{
				return fontDictionary;
			}
			set
			{
				fontDictionary = value;
			}
		}

		internal double TextScaling
		{
			get
			{
				return textScaling;
			}
			set
			{
				textScaling = value;
			}
		}

		internal AffineMatrix TextDrawMatrix
		{
			get
			{
				return textDrawMatrix;
			}
			set
			{
				textDrawMatrix = value;
			}
		}

		internal AffineMatrix TextRenderingMatrix
		{
			get
			{
				return textRenderingMatrix;
			}
			set
			{
				textRenderingMatrix = value;
			}
		}

		internal AffineMatrix TextMatrix
		{
			get
			{
				return textMatrix;
			}
			set
			{
				textMatrix = value;
			}
		}

		internal string BlendMode
		{
			get
			{
				return blendMode;
			}
			set
			{
				// A blend-mode change can switch the "/Multiply" alpha override on or off, so the
				// brush is marked dirty.
				if (blendMode != value)
				{
					fillAlphaChanged = true;
				}
				blendMode = value;
			}
		}

		internal string PatternName
		{
			get
			{
				return patternName;
			}
			set
			{
				patternName = value;
			}
		}

		internal AffineMatrix PatternMatrix
		{
			get
			{
				return patternMatrix;
			}
			set
			{
				patternMatrix = value;
			}
		}

		internal Pen GdiPen
		{
			get
			{
				// Under "/Multiply", unless blend modes are ignored, the pen's alpha is forced to
				// 0.
				double num = strokeAlpha;
				if (!ignoreBlendModes && blendMode == "/Multiply")
				{
					num = 0.0;
				}
				// The pen width is the line width plus the stroke adjustment, e.g. 1.0 + 0.5 gives
				// a 1.5 pen.
				Pen pen = new Pen(strokeColor.ToColor(num), (float)(lineWidth + strokeAdjustment));
				pen.LineJoin = lineJoin;
				pen.StartCap = lineCap;
				pen.EndCap = lineCap;
				pen.MiterLimit = 1f;
				if (dashPattern != null && dashPattern.Length != 0)
				{
					if (dashOffset > 0.0)
					{
						// GDI+ measures dash lengths and offset in multiples of the pen width, so
						// the offset is divided by the width. For example, an offset of 6 with a
						// width of 2 gives 3.
						pen.DashOffset = (float)dashOffset / pen.Width;
					}
					float[] array = new float[dashPattern.Length];
					for (int i = 0; i < dashPattern.Length; i++)
					{
						// A zero-length dash entry becomes 1, i.e. one pen width.
						if (dashPattern[i] == 0.0)
						{
							array[i] = 1f;
						}
						else
						{
							// Each entry becomes |entry| / width, e.g. 4 with width 2 gives 2. If
							// width / entry exceeds 100, the entry is multiplied by 100: width 50
							// with entry 0.2 gives 0.004, 50 / 0.004 = 12500 > 100, so the entry
							// becomes 0.4.
							array[i] = (float)Math.Abs(dashPattern[i] / (double)pen.Width);
							if ((double)(pen.Width / array[i]) > 100.0)
							{
								array[i] *= 100f;
							}
						}
					}
					pen.DashPattern = array;
				}
				return pen;
			}
		}

		internal Brush GdiBrush
		{
			get
			{
				// A non-empty pattern name means the fill comes from a pattern, so null is
				// returned and the cached brush is left untouched.
				if (patternName == "")
				{
					if (fillColorChanged || fillAlphaChanged)
					{
						if (brush != null)
						{
							brush.Dispose();
						}
						double alpha = fillAlpha;
						// Same "/Multiply" rule as GdiPen: the fill alpha is forced to 0.
						if (!ignoreBlendModes && blendMode == "/Multiply")
						{
							alpha = 0.0;
						}
						Color color = fillColor.ToColor(alpha);
						brush = new SolidBrush(color);
						fillColorChanged = false;
						fillAlphaChanged = false;
					}
					// The same instance is returned until a flag is raised again. Callers see a
					// brush that this state will later dispose.
					return brush;
				}
				return null;
			}
		}

		/// <summary>
		/// Defaults: gray colour spaces with one zero component, black stroke and fill, opacity 1,
		/// width 1, flat caps, miter joins, no dashes, identity matrices, "/Normal" blend mode and
		/// no pattern.
		/// </summary>
		internal GdiGraphicsState()
		{
			strokeColorSpace = new DeviceColorSpace("/DeviceGray");
			strokeColorComponents = new double[1];
			strokeColor = new RgbColor(0.0, 0.0, 0.0);
			fillColorSpace = new DeviceColorSpace("/DeviceGray");
			fillColorComponents = new double[1];
			fillColor = new RgbColor(0.0, 0.0, 0.0);
			// Both flags start set, so the first GdiBrush read creates the brush.
			fillColorChanged = true;
			strokeAlpha = 1.0;
			fillAlpha = 1.0;
			fillAlphaChanged = true;
			lineWidth = 1.0;
			lineCap = LineCap.Flat;
			lineJoin = LineJoin.Miter;
			gdiGraphicState = null;
			dashOffset = 0.0;
			dashPattern = null;
			textRenderingMode = TextRenderingMode.Fill;
			fontData = null;
			fontSize = 0.0;
			fontLabel = "";
			textScaling = 1.0;
			gdiMatrix = new AffineMatrix(1.0, 0.0, 0.0, 1.0, 0.0, 0.0);
			currentTransformationMatrix = new AffineMatrix(1.0, 0.0, 0.0, 1.0, 0.0, 0.0);
			textMatrix = new AffineMatrix(1.0, 0.0, 0.0, 1.0, 0.0, 0.0);
			textDrawMatrix = new AffineMatrix(1.0, 0.0, 0.0, 1.0, 0.0, 0.0);
			charSpacing = 0.0;
			wordSpacing = 0.0;
			textRise = 0.0;
			textLeading = 0.0;
			blendMode = "/Normal";
			patternName = "";
			patternMatrix = new AffineMatrix(1.0, 0.0, 0.0, 1.0, 0.0, 0.0);
			strokeAdjustment = 0.0;
			scaleY = (scaleX = 1f);
			openXamlTags = 0;
			transferFunctions = new List<TransferFunction>();
		}

		/// <summary>
		/// Requires the source's colour component arrays and stroke and fill colours to be
		/// non-null. The brush is not copied, and the raised flags make this copy build its own.
		/// </summary>
		internal GdiGraphicsState(GdiGraphicsState other)
		{
			gdiMatrix = new AffineMatrix(other.GdiMatrix);
			currentTransformationMatrix = new AffineMatrix(other.CurrentTransformationMatrix);
			strokeColorComponents = new double[other.StrokeColorComponents.Length];
			Array.Copy(other.StrokeColorComponents, strokeColorComponents, strokeColorComponents.Length);
			strokeColor = other.StrokeColor.Clone();
			fillColorComponents = new double[other.FillColorComponents.Length];
			Array.Copy(other.FillColorComponents, fillColorComponents, fillColorComponents.Length);
			fillColor = other.FillColor.Clone();
			fillColorChanged = true;
			strokeAlpha = other.StrokeAlpha;
			fillAlpha = other.FillAlpha;
			fillAlphaChanged = true;
			miterLimit = other.MitterLimit;
			lineWidth = other.LineWidth;
			lineCap = other.LineCap;
			lineJoin = other.LineJoin;
			dashOffset = other.DashOffset;
			// A null dash pattern stays null here.
			if (other.DashPattern != null)
			{
				dashPattern = new double[other.DashPattern.Length];
				Array.Copy(other.DashPattern, 0, dashPattern, 0, dashPattern.Length);
			}
			// Colour spaces, font data and font label are shared by reference rather than copied.
			strokeColorSpace = other.StrokeColorSpace;
			fillColorSpace = other.FillColorSpace;
			textRenderingMode = other.TextRenderingMode;
			fontData = other.FontData;
			fontSize = other.FontSize;
			fontLabel = other.FontLabel;
			charSpacing = other.CharSpacing;
			wordSpacing = other.WordSpacing;
			textScaling = other.TextScaling;
			textRise = other.TextRise;
			textLeading = other.TextLeading;
			textMatrix = new AffineMatrix(other.TextMatrix);
			textDrawMatrix = new AffineMatrix(other.TextDrawMatrix);
			blendMode = other.BlendMode;
			patternName = other.PatternName;
			patternMatrix = new AffineMatrix(other.PatternMatrix);
			strokeAdjustment = other.StrokeAdjustment;
			scaleX = other.ScaleX;
			scaleY = other.ScaleY;
			// Only the list is new; its TransferFunction objects are shared with the source.
			transferFunctions = new List<TransferFunction>();
			for (int i = 0; i < other.TransferFunctions.Count; i++)
			{
				transferFunctions.Add(other.TransferFunctions[i]);
			}
		}

		/// <summary>
		/// With no transfer functions, the input array itself is returned. Otherwise each value
		/// goes through a one-element Evaluate call into a new array. With 4 values and 4
		/// functions, value i uses function i. With any other count, e.g. 3 values and 1 function,
		/// every value uses function 0.
		/// </summary>
		internal double[] ApplyTransferFunctions(double[] values)
		{
			double[] result = null;
			if (transferFunctions.Count > 0)
			{
				result = new double[values.Length];
				for (int i = 0; i < values.Length; i++)
				{
					double[] array = new double[1];
					array[0] = values[i];
					int num = (values.Length == transferFunctions.Count) ? i : 0;
					array = transferFunctions[num].Evaluate(array);
					result[i] = array[0];
				}
			}
			else
			{
				result = values;
			}
			return result;
		}

		/// <summary>
		/// Disposes only the cached brush. Pens from GdiPen are not tracked here.
		/// </summary>
		[Obfuscation(Exclude = true)]
		void IDisposable.Dispose()
		{
			if (brush != null)
			{
				brush.Dispose();
			}
		}
	}
}
