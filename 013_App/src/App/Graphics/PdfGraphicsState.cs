/*
 * Holds one level of a PDF page's graphics state for rendering: transformation matrices, stroke
 * and fill colors with their color spaces, line style, text state, blend mode, patterns, soft mask
 * and transfer functions. Most setters raise the Modified flag so a reader can tell the state has
 * changed, though some do so only when the value really differs. The copy constructor builds a
 * separate snapshot for saving and restoring state. GdiPen and GdiBrush turn the current values
 * into GDI+ drawing objects on demand, and Dispose releases only the brush kept from the last
 * GdiBrush call.
 */
using App.Primitives;
using App.Rendering;
using Compression.Modes;
using Compression.Strategies;
using Compression.Symbols;
using Imaging.Tiff;
using App.Functions;
using ColorSpaces;
using GARSALIX.Components.PDFEngine.PDFObjects;
using PathOperations;
using PdfCMaps;
using PdfEncryption;
using PdfGrayColors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace App.Graphics
{
	internal class PdfGraphicsState : IDisposable
	{
		private int id;

		/// <summary>
		/// Set by most property setters and by both constructors; nothing in this class clears it,
		/// so resetting it is left to the code that reads it.
		/// </summary>
		private bool modified = false;

		private bool ignoreBlendModes = false;

		private int openXamlTags;

		/// <summary>
		/// Null only until a constructor runs; both constructors replace it with a list, which
		/// ApplyTransferFunctions relies on.
		/// </summary>
		private List<TransferFunction> transferFunctions = null;

		/// <summary>
		/// Added to lineWidth when GdiPen works out the pen width.
		/// </summary>
		private double strokeAdjustment;

		/// <summary>
		/// The parameterless constructor sets both scales to 1 and the copy constructor copies
		/// them, so this initial 0 never survives construction.
		/// </summary>
		private double scaleX = 0f;

		private double scaleY = 1f;

		private GraphicsState gdiGraphicState;

		private AffineMatrix positioningTextMatrix;

		private AffineMatrix gdiMatrix = new AffineMatrix(1.0, 0.0, 0.0, 1.0, 0.0, 0.0);

		private AffineMatrix currentTransformationMatrix = new AffineMatrix(1.0, 0.0, 0.0, 1.0, 0.0, 0.0);

		private PdfAppearance.ColorSpace strokeColorSpace = new DeviceColorSpace("/DeviceGray");

		private PdfAppearance.ColorSpace fillColorSpace = new DeviceColorSpace("/DeviceGray");

		private double[] strokeColorComponents = new double[1];

		private ColorCore.ColorSpace strokeColor = new GrayColor(0.0);

		private double[] fillColorComponents = new double[1];

		private ColorCore.ColorSpace fillColor = new GrayColor(0.0);

		/// <summary>
		/// Set whenever the fill color changes or a copy is made, and cleared by GdiBrush when it
		/// builds a new brush.
		/// </summary>
		private bool fillBrushDirty = true;

		private double strokeAlpha = 1.0;

		private double fillAlpha = 1.0;

		/// <summary>
		/// Same lifecycle as fillBrushDirty, but it tracks FillAlpha instead of the color.
		/// </summary>
		private bool fillAlphaDirty = true;

		private double miterLimit = 10.0;

		private double lineWidth = 1.0;

		private LineCapStyle lineCap = LineCapStyle.Butt;

		private LineJoinStyle lineJoin = LineJoinStyle.Miter;

		/// <summary>
		/// Null or empty means GdiPen draws a solid line.
		/// </summary>
		private double[] dashPattern;

		private double dashOffset;

		private TextRenderingMode textRenderingMode = TextRenderingMode.Fill;

		private double charSpacing;

		private double wordSpacing;

		private double textRise;

		private double textLeading;

		private PDFDictionary fontDictionary;

		private FontDefinition fontDefinition;

		private List<GlyphData> currentTextRun;

		private FontInfo fontData;

		private double fontSize;

		private string fontLabel = "";

		private double textScaling = 1.0;

		private AffineMatrix textDrawMatrix = new AffineMatrix(1.0, 0.0, 0.0, 1.0, 0.0, 0.0);

		private AffineMatrix textRunMatrix = new AffineMatrix(1.0, 0.0, 0.0, 1.0, 0.0, 0.0);

		private AffineMatrix textMatrix = new AffineMatrix(1.0, 0.0, 0.0, 1.0, 0.0, 0.0);

		private AffineMatrix trm;

		private string blendMode = "/Normal";

		private string patternName = "";

		private PatternData strokePattern;

		private PatternData fillPattern;

		private AffineMatrix patternMatrix = new AffineMatrix(1.0, 0.0, 0.0, 1.0, 0.0, 0.0);

		/// <summary>
		/// Last brush built by GdiBrush; Dispose releases it.
		/// </summary>
		private Brush brush;

		private SoftMaskData softMask;

		internal int ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		internal bool Modified
		{
			get
			{
				return modified;
			}
			set
			{
				modified = value;
			}
		}

		/// <summary>
		/// When true, GdiPen and GdiBrush keep the real alpha even under the /Multiply blend mode.
		/// </summary>
		internal bool IgnoreBlendModes
		{
			get
			{
				return ignoreBlendModes;
			}
			set
			{
				ignoreBlendModes = value;
				modified = true;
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
				modified = true;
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
				modified = true;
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
				modified = true;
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
				modified = true;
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
				modified = true;
			}
		}

		internal AffineMatrix PositioningTextMatrix
		{
			get
			{
				return positioningTextMatrix;
			}
			set
			{
				positioningTextMatrix = value;
				modified = true;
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
				modified = true;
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
				modified = true;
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
				modified = true;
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
				modified = true;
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
				// Setting a plain stroke color drops any stroke pattern, so whichever of color or
				// pattern was set last wins.
				strokePattern = null;
				modified = true;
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
				strokePattern = null;
				modified = true;
			}
		}

		internal PatternData StrokePattern
		{
			get
			{
				return strokePattern;
			}
			set
			{
				strokePattern = value;
				modified = true;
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
				fillPattern = null;
				modified = true;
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
				// The brush is marked dirty only when the color differs by Equals, and assigning
				// null over null changes nothing. The fill pattern is cleared and Modified is
				// raised in every case.
				if (fillColor != null)
				{
					if (!fillColor.Equals(value))
					{
						fillColor = value;
						fillBrushDirty = true;
					}
				}
				else if (value != null)
				{
					fillColor = value;
					fillBrushDirty = true;
				}
				fillPattern = null;
				modified = true;
			}
		}

		internal PatternData FillPattern
		{
			get
			{
				return fillPattern;
			}
			set
			{
				fillPattern = value;
				modified = true;
			}
		}

		internal SoftMaskData SoftMask
		{
			get
			{
				return softMask;
			}
			set
			{
				softMask = value;
				modified = true;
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
				// Unlike the setters above, these compare with the current value first, so
				// assigning the same value again leaves Modified untouched.
				if (strokeAlpha != value)
				{
					strokeAlpha = value;
					modified = true;
				}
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
				if (fillAlpha != value)
				{
					fillAlpha = value;
					fillAlphaDirty = true;
					modified = true;
				}
			}
		}

		internal double MiterLimit
		{
			get
			{
				return miterLimit;
			}
			set
			{
				if (miterLimit != value)
				{
					miterLimit = value;
					modified = true;
				}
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
				if (lineWidth != value)
				{
					lineWidth = value;
					modified = true;
				}
			}
		}

		internal LineCapStyle LineCap
		{
			get
			{
				return lineCap;
			}
			set
			{
				if (lineCap != value)
				{
					lineCap = value;
					modified = true;
				}
			}
		}

		internal LineJoinStyle LineJoin
		{
			get
			{
				return lineJoin;
			}
			set
			{
				if (lineJoin != value)
				{
					lineJoin = value;
					modified = true;
				}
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
				// Arrays are compared by reference. A new array with equal contents counts as a
				// change, while editing the current array in place does not raise Modified.
				if (dashPattern != value)
				{
					dashPattern = value;
					modified = true;
				}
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
				if (dashOffset != value)
				{
					dashOffset = value;
					modified = true;
				}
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
				if (textRenderingMode != value)
				{
					textRenderingMode = value;
					modified = true;
				}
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
				if (charSpacing != value)
				{
					charSpacing = value;
					modified = true;
				}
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
				if (wordSpacing != value)
				{
					wordSpacing = value;
					modified = true;
				}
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
				if (textRise != value)
				{
					textRise = value;
					modified = true;
				}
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
				if (textLeading != value)
				{
					textLeading = value;
					modified = true;
				}
			}
		}

		/// <summary>
		/// The FontDictionary, FontDefinition, CurrentTextRun and Trm setters do not touch
		/// Modified.
		/// </summary>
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
				if (fontData != value)
				{
					fontData = value;
					modified = true;
				}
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
				if (fontSize != value)
				{
					fontSize = value;
					modified = true;
				}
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
				if (fontLabel != value)
				{
					fontLabel = value;
					modified = true;
				}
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
				if (textScaling != value)
				{
					textScaling = value;
					modified = true;
				}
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
				if (textDrawMatrix != value)
				{
					textDrawMatrix = value;
					modified = true;
				}
			}
		}

		internal AffineMatrix TextRunMatrix
		{
			get
			{
				return textRunMatrix;
			}
			set
			{
				if (textRunMatrix != value)
				{
					textRunMatrix = value;
					modified = true;
				}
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
				// Setting the text matrix also resets the draw matrix to a new AffineMatrix built
				// from it, so whatever TextDrawMatrix held before is discarded.
				if (textMatrix != value)
				{
					textMatrix = value;
					textDrawMatrix = new AffineMatrix(textMatrix);
					modified = true;
				}
			}
		}

		internal AffineMatrix Trm
		{
			get
			{
				return trm;
			}
			set
			{
				trm = value;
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
				if (blendMode != value)
				{
					blendMode = value;
					modified = true;
				}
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
				if (patternName != value)
				{
					patternName = value;
					modified = true;
				}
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
				if (patternMatrix != value)
				{
					patternMatrix = value;
					modified = true;
				}
			}
		}

		internal System.Drawing.Drawing2D.LineJoin GdiLineJoin
		{
			get
			{
				// Any value outside the three known styles falls back to Miter.
				System.Drawing.Drawing2D.LineJoin result = System.Drawing.Drawing2D.LineJoin.Miter;
				switch (lineJoin)
				{
				case LineJoinStyle.Miter:
					result = System.Drawing.Drawing2D.LineJoin.Miter;
					break;
				case LineJoinStyle.Round:
					result = System.Drawing.Drawing2D.LineJoin.Round;
					break;
				case LineJoinStyle.Bevel:
					result = System.Drawing.Drawing2D.LineJoin.Bevel;
					break;
				}
				return result;
			}
		}

		internal System.Drawing.Drawing2D.LineCap GdiLineCap
		{
			get
			{
				System.Drawing.Drawing2D.LineCap result = System.Drawing.Drawing2D.LineCap.Flat;
				switch (lineCap)
				{
				case LineCapStyle.Butt:
					result = System.Drawing.Drawing2D.LineCap.Flat;
					break;
				case LineCapStyle.Round:
					result = System.Drawing.Drawing2D.LineCap.Round;
					break;
				case LineCapStyle.ProjectingSquare:
					result = System.Drawing.Drawing2D.LineCap.Square;
					break;
				}
				return result;
			}
		}

		internal System.Drawing.Drawing2D.DashCap GdiDashCap
		{
			get
			{
				System.Drawing.Drawing2D.DashCap result = System.Drawing.Drawing2D.DashCap.Flat;
				switch (lineCap)
				{
				case LineCapStyle.Butt:
					result = System.Drawing.Drawing2D.DashCap.Flat;
					break;
				case LineCapStyle.Round:
					result = System.Drawing.Drawing2D.DashCap.Round;
					break;
				// GDI+ DashCap has no square cap, so projecting-square dashes are drawn flat.
				case LineCapStyle.ProjectingSquare:
					result = System.Drawing.Drawing2D.DashCap.Flat;
					break;
				}
				return result;
			}
		}

		/// <summary>
		/// Builds a new Pen on every call from the stroke color, alpha, width, join, caps and dash.
		/// The pen is not stored or disposed here.
		/// </summary>
		internal System.Drawing.Pen GdiPen
		{
			get
			{
				double num = strokeAlpha;
				// Under /Multiply the alpha is forced to 0.5 unless IgnoreBlendModes is set; for
				// example, a stroke alpha of 1.0 is drawn at 0.5.
				if (!ignoreBlendModes && blendMode == "/Multiply")
				{
					num = 0.5;
				}
				System.Drawing.Pen pen = new System.Drawing.Pen(strokeColor.ToColor((float)num), (float)(lineWidth + strokeAdjustment));
				pen.LineJoin = GdiLineJoin;
				pen.StartCap = GdiLineCap;
				pen.EndCap = GdiLineCap;
				pen.MiterLimit = (float)miterLimit;
				if (dashPattern != null && dashPattern.Length > 0)
				{
					// GDI+ measures dash offset and dash lengths in multiples of the pen width, so
					// PDF lengths are divided by it. The offset is set only when it is positive
					// and the width is nonzero.
					if (dashOffset > 0.0 && pen.Width > 0f)
					{
						pen.DashOffset = (float)dashOffset / pen.Width;
					}
					float[] array = new float[dashPattern.Length];
					for (int i = 0; i < dashPattern.Length; i++)
					{
						// Zero-length entries become 1 because GDI+ rejects dash elements that are
						// not positive.
						if (dashPattern[i] == 0.0)
						{
							array[i] = 1f;
						}
						else
						{
							if (pen.Width != 0f)
							{
								// Example: a width of 2 and a PDF dash of [6 3] gives [3 1.5].
								array[i] = (float)Math.Abs(dashPattern[i] / pen.Width);
							}
							else
							{
								// A zero-width pen keeps the PDF lengths as they are, only made
								// non-negative.
								array[i] = (float)Math.Abs(dashPattern[i]);
							}
							// Dashes that are very short next to the pen width are scaled up by
							// 100. For example, width 500 and a PDF entry of 1 gives 0.002, a
							// ratio of 250000, so the entry becomes 0.2.
							if (pen.Width / array[i] > 100f)
							{
								array[i] = (float)(array[i] * 100.0);
							}
						}
					}
					pen.DashPattern = array;
					pen.DashCap = GdiDashCap;
				}
				return pen;
			}
		}

		/// <summary>
		/// Builds a solid brush from the fill color and alpha only when no pattern name is set, and
		/// returns null otherwise, so patterned fills must be handled by the caller. Each call
		/// creates a new brush and keeps it in the brush field.
		/// </summary>
		internal System.Drawing.Brush GdiBrush
		{
			get
			{
				if (patternName == "")
				{
					double num = fillAlpha;
					if (!ignoreBlendModes && blendMode == "/Multiply")
					{
						num = 0.5;
					}
					Color color = fillColor.ToColor((float)num);
					brush = new SolidBrush(color);
					fillBrushDirty = false;
					fillAlphaDirty = false;
					return brush;
				}
				return null;
			}
		}

		/// <summary>
		/// Maps each color component through the transfer functions; when there are none, the input
		/// array itself is returned.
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
					// Uses one function per component when the counts match, and otherwise the
					// first function for every component. For example, three values with one
					// function all use function 0, and four values with four functions use one
					// each. A mismatch with several functions also uses only the first.
					int num = (values.Length != transferFunctions.Count) ? 0 : i;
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
		/// Starts from the field defaults: identity matrices, black DeviceGray stroke and fill,
		/// width 1, miter limit 10, butt caps and /Normal blend, plus an empty transfer list and
		/// unit scales.
		/// </summary>
		internal PdfGraphicsState()
		{
			strokeAdjustment = 0.0;
			scaleX = (scaleY = 1f);
			openXamlTags = 0;
			transferFunctions = new List<TransferFunction>();
			modified = true;
		}

		/// <summary>
		/// Snapshot for saving state. Component and dash arrays are copied into new arrays,
		/// matrices are rebuilt through new AffineMatrix(...) and colors through Clone(). Color
		/// spaces, font objects, patterns, soft mask and transfer function objects are shared by
		/// reference. Id, IgnoreBlendModes, OpenXamlTags, GdiGraphicState, PositioningTextMatrix,
		/// FontDictionary, CurrentTextRun, Trm and the cached brush are not taken from the source
		/// and start at their defaults.
		/// </summary>
		internal PdfGraphicsState(PdfGraphicsState source)
		{
			gdiMatrix = new AffineMatrix(source.GdiMatrix);
			currentTransformationMatrix = new AffineMatrix(source.CurrentTransformationMatrix);
			strokeColorComponents = new double[source.StrokeColorComponents.Length];
			Array.Copy(source.StrokeColorComponents, strokeColorComponents, strokeColorComponents.Length);
			// The source stroke color and both component arrays must be non-null here; only the
			// fill color is checked for null.
			strokeColor = source.StrokeColor.Clone();
			fillColorComponents = new double[source.FillColorComponents.Length];
			Array.Copy(source.FillColorComponents, fillColorComponents, fillColorComponents.Length);
			if (source.FillColor != null)
			{
				fillColor = source.FillColor.Clone();
			}
			else
			{
				fillColor = null;
			}
			fillBrushDirty = true;
			strokeAlpha = source.StrokeAlpha;
			fillAlpha = source.FillAlpha;
			fillAlphaDirty = true;
			miterLimit = source.MiterLimit;
			lineWidth = source.LineWidth;
			lineCap = source.LineCap;
			lineJoin = source.LineJoin;
			dashOffset = source.DashOffset;
			if (source.DashPattern != null)
			{
				dashPattern = new double[source.DashPattern.Length];
				Array.Copy(source.DashPattern, 0, dashPattern, 0, dashPattern.Length);
			}
			strokeColorSpace = source.StrokeColorSpace;
			fillColorSpace = source.FillColorSpace;
			textRenderingMode = source.TextRenderingMode;
			fontData = source.FontData;
			fontSize = source.FontSize;
			fontDefinition = source.FontDefinition;
			fontLabel = source.FontLabel;
			charSpacing = source.CharSpacing;
			wordSpacing = source.WordSpacing;
			textScaling = source.TextScaling;
			textRise = source.TextRise;
			textLeading = source.TextLeading;
			textMatrix = new AffineMatrix(source.TextMatrix);
			textDrawMatrix = new AffineMatrix(source.TextDrawMatrix);
			textRunMatrix = new AffineMatrix(source.TextRunMatrix);
			blendMode = source.BlendMode;
			patternName = source.PatternName;
			fillPattern = source.fillPattern;
			strokePattern = source.strokePattern;
			softMask = source.softMask;
			patternMatrix = new AffineMatrix(source.PatternMatrix);
			strokeAdjustment = source.StrokeAdjustment;
			scaleX = source.ScaleX;
			scaleY = source.ScaleY;
			// A new list holding the same function objects, so adding or removing functions on the
			// copy leaves the source list unchanged.
			transferFunctions = new List<TransferFunction>(0);
			for (int i = 0; i < source.TransferFunctions.Count; i++)
			{
				transferFunctions.Add(source.TransferFunctions[i]);
			}
			modified = true;
		}

		/// <summary>
		/// Releases only the brush from the last GdiBrush call; pens from GdiPen are not tracked
		/// here.
		/// </summary>
		[System.Reflection.Obfuscation(Exclude = true)]
		void IDisposable.Dispose()
		{
			if (brush != null)
			{
				((IDisposable)brush).Dispose();
			}
		}
	}
}
