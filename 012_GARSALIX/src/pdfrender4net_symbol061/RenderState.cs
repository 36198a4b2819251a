/*
 * Holds the current graphics and text state used while drawing a PDF page with GDI+: colours and
 * their colour spaces, alpha, line style and dash pattern, font and text spacing, transform and
 * text matrices, blend mode, soft mask and transfer functions. The parameterless constructor
 * builds the starting defaults, and the copy constructor builds a separate state from an existing
 * one. Every property setter can raise the shared Changed flag, which only the Changed setter
 * clears, so a consumer can tell whether anything was altered since it last looked. StrokePen and
 * FillBrush turn the stored values into new GDI+ objects on each read, ApplyTransferFunctions maps
 * colour values through the stored functions, and Dispose releases the brush last built by
 * FillBrush.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace pdfrender4net_symbol061
{
	/// <summary>
	/// Only the fill brush is owned here; pens returned by StrokePen are not stored, so whoever
	/// reads StrokePen must dispose the pen.
	/// </summary>
	internal class RenderState : IDisposable
	{
		/// <summary>
		/// Starts true in both constructors and is raised by setters; nothing in this class clears
		/// it except the Changed setter.
		/// </summary>
		private bool changed;

		/// <summary>
		/// When true, StrokePen and FillBrush use the real alpha values even if the blend mode is
		/// /Multiply.
		/// </summary>
		private bool suppressBlendEmulation;

		private int stateLevel;

		/// <summary>
		/// Order matters: ApplyTransferFunctions picks a function by component index when the
		/// counts match, otherwise always uses the first one.
		/// </summary>
		private List<global::pdfrender4net_symbol041.pdfrender4net_symbol03> transferFunctions;

		/// <summary>
		/// Added to LineWidth when StrokePen sets the pen width, so a width of 1 with an adjustment
		/// of 0.5 gives a 1.5 wide pen.
		/// </summary>
		private double lineWidthAdjustment;

		private double scaleX;

		private double scaleY;

		/// <summary>
		/// Null in every newly built state, including copies; only the setter assigns it.
		/// </summary>
		private GraphicsState savedState;

		/// <summary>
		/// Neither constructor assigns this, so it stays null until BaseMatrix is set.
		/// </summary>
		private global::pdfrender4net_symbol02.pdfrender4net_symbol03 baseMatrix;

		private global::pdfrender4net_symbol02.pdfrender4net_symbol03 transformMatrix;

		private global::pdfrender4net_symbol02.pdfrender4net_symbol03 initialTransformMatrix;

		private global::GARSALIX.Components.PDFRender4NET.al strokeColorSpace;

		private global::GARSALIX.Components.PDFRender4NET.al fillColorSpace;

		private double[] strokeColorComponents;

		private global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol03 strokeColor;

		/// <summary>
		/// Raised when the fill colour is replaced or the state is copied, and cleared when
		/// FillBrush builds a brush.
		/// </summary>
		private bool fillBrushChanged;

		private double[] fillColorComponents;

		private global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol03 fillColor;

		private double strokeAlpha;

		/// <summary>
		/// Raised when FillAlpha takes a new value and cleared by FillBrush, in the same way as
		/// fillBrushChanged.
		/// </summary>
		private bool fillAlphaChanged;

		private double fillAlpha;

		private double flatness;

		private double lineWidth;

		private global::pdfrender4net_symbol06.pdfrender4net_symbol02 lineCapStyle;

		private global::pdfrender4net_symbol00.pdfrender4net_symbol041 lineJoinStyle;

		/// <summary>
		/// Null or empty means StrokePen leaves the pen solid.
		/// </summary>
		private double[] dashArray;

		private double dashPhase;

		private global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol023 textRenderMode;

		private double characterSpacing;

		private double wordSpacing;

		private double leading;

		private double textRise;

		private global::pdfrender4net_symbol021.pdfrender4net_symbol051 currentFont;

		private double fontSize;

		private string fontName;

		private double horizontalScaling;

		private global::pdfrender4net_symbol02.pdfrender4net_symbol03 textMatrix;

		private global::pdfrender4net_symbol02.pdfrender4net_symbol03 textLineMatrix;

		/// <summary>
		/// Stored as a PDF name with its leading slash; StrokePen and FillBrush test it against
		/// "/Multiply".
		/// </summary>
		private string blendMode;

		/// <summary>
		/// The empty string means no soft mask; any other value makes FillBrush return null.
		/// </summary>
		private string softMask;

		private global::pdfrender4net_symbol02.pdfrender4net_symbol03 textRenderingMatrix;

		/// <summary>
		/// Holds only the most recent brush from FillBrush, which is the one Dispose releases.
		/// </summary>
		private Brush fillBrush;

		/// <summary>
		/// Defaults: black in /DeviceGray, opaque stroke and fill, width 1, flat caps, miter joins,
		/// solid line, identity matrices, /Normal blending and no soft mask.
		/// </summary>
		internal RenderState()
		{
			this.strokeColorSpace = new global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol05("/DeviceGray");
			// One component to match the single-channel /DeviceGray space set just above.
			this.strokeColorComponents = new double[1];
			this.strokeColor = new global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol002(0.0, 0.0, 0.0);
			this.fillColorSpace = new global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol05("/DeviceGray");
			this.fillColorComponents = new double[1];
			this.fillColor = new global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol002(0.0, 0.0, 0.0);
			this.fillBrushChanged = true;
			this.strokeAlpha = 1.0;
			this.fillAlpha = 1.0;
			this.fillAlphaChanged = true;
			this.lineWidth = 1.0;
			this.lineCapStyle = global::pdfrender4net_symbol06.pdfrender4net_symbol02.Flat;
			this.lineJoinStyle = global::pdfrender4net_symbol00.pdfrender4net_symbol041.Miter;
			this.dashPhase = 0.0;
			this.dashArray = null;
			this.savedState = null;
			this.textRenderMode = global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol023.Fill;
			this.currentFont = null;
			this.fontSize = 0.0;
			this.fontName = "";
			// 100 is the neutral horizontal scaling; flatness is not assigned here and stays 0.
			this.horizontalScaling = 100.0;
			this.transformMatrix = new global::pdfrender4net_symbol02.pdfrender4net_symbol03(1.0, 0.0, 0.0, 1.0, 0.0, 0.0);
			this.initialTransformMatrix = new global::pdfrender4net_symbol02.pdfrender4net_symbol03(1.0, 0.0, 0.0, 1.0, 0.0, 0.0);
			this.textLineMatrix = new global::pdfrender4net_symbol02.pdfrender4net_symbol03(1.0, 0.0, 0.0, 1.0, 0.0, 0.0);
			this.textMatrix = new global::pdfrender4net_symbol02.pdfrender4net_symbol03(1.0, 0.0, 0.0, 1.0, 0.0, 0.0);
			this.characterSpacing = 0.0;
			this.wordSpacing = 0.0;
			this.leading = 0.0;
			this.textRise = 0.0;
			this.blendMode = "/Normal";
			this.softMask = "";
			this.textRenderingMatrix = new global::pdfrender4net_symbol02.pdfrender4net_symbol03(1.0, 0.0, 0.0, 1.0, 0.0, 0.0);
			this.lineWidthAdjustment = 0.0;
			// Both scale factors start at 1 through a chained assignment.
			this.scaleX = (this.scaleY = 1.0);
			this.stateLevel = 0;
			this.transferFunctions = new List<global::pdfrender4net_symbol041.pdfrender4net_symbol03>();
			// Starts raised so the first consumer treats the whole state as new.
			this.changed = true;
		}

		/// <summary>
		/// Gives this state its own matrix instances and its own component and dash arrays, so
		/// edits here leave the source unchanged. Colour spaces, the font and the transfer function
		/// objects are shared by reference. SuppressBlendEmulation, StateLevel, SavedState,
		/// BaseMatrix and the fill brush are not taken from the source and keep their defaults:
		/// false, 0, null, null and null.
		/// </summary>
		internal RenderState(RenderState source)
		{
			this.transformMatrix = new global::pdfrender4net_symbol02.pdfrender4net_symbol03(source.TransformMatrix);
			this.initialTransformMatrix = new global::pdfrender4net_symbol02.pdfrender4net_symbol03(source.InitialTransformMatrix);
			this.strokeColorComponents = new double[source.StrokeColorComponents.Length];
			Array.Copy(source.StrokeColorComponents, this.strokeColorComponents, this.strokeColorComponents.Length);
			this.strokeColor = source.StrokeColor.pdfrender4net_symbol02();
			this.fillColorComponents = new double[source.FillColorComponents.Length];
			Array.Copy(source.FillColorComponents, this.fillColorComponents, this.fillColorComponents.Length);
			this.fillColor = source.FillColor.pdfrender4net_symbol02();
			// Both flags are raised so the copy builds its own brush rather than relying on the
			// source's.
			this.fillBrushChanged = true;
			this.strokeAlpha = source.StrokeAlpha;
			this.fillAlpha = source.FillAlpha;
			this.fillAlphaChanged = true;
			this.flatness = source.Flatness;
			this.lineWidth = source.LineWidth;
			this.lineCapStyle = source.LineCapStyle;
			this.lineJoinStyle = source.LineJoinStyle;
			this.dashPhase = source.DashPhase;
			// A null dash array in the source stays null here, keeping the line solid.
			if (source.DashArray != null)
			{
				this.dashArray = new double[source.DashArray.Length];
				Array.Copy(source.DashArray, 0, this.dashArray, 0, this.dashArray.Length);
			}
			this.strokeColorSpace = source.StrokeColorSpace;
			this.fillColorSpace = source.FillColorSpace;
			this.textRenderMode = source.TextRenderMode;
			this.currentFont = source.CurrentFont;
			this.fontSize = source.FontSize;
			this.fontName = source.FontName;
			this.characterSpacing = source.CharacterSpacing;
			this.wordSpacing = source.WordSpacing;
			this.horizontalScaling = source.HorizontalScaling;
			this.leading = source.Leading;
			this.textRise = source.TextRise;
			this.textLineMatrix = new global::pdfrender4net_symbol02.pdfrender4net_symbol03(source.TextLineMatrix);
			this.textMatrix = new global::pdfrender4net_symbol02.pdfrender4net_symbol03(source.TextMatrix);
			this.blendMode = source.BlendMode;
			this.softMask = source.SoftMask;
			this.textRenderingMatrix = new global::pdfrender4net_symbol02.pdfrender4net_symbol03(source.TextRenderingMatrix);
			this.lineWidthAdjustment = source.LineWidthAdjustment;
			this.scaleX = source.ScaleX;
			this.scaleY = source.ScaleY;
			// A new list, so adding or removing functions in either state does not affect the
			// other, though the function objects themselves are shared.
			this.transferFunctions = new List<global::pdfrender4net_symbol041.pdfrender4net_symbol03>();
			for (int i = 0; i < source.TransferFunctions.Count; i++)
			{
				this.transferFunctions.Add(source.TransferFunctions[i]);
			}
			this.changed = true;
		}

		/// <summary>
		/// The only way to clear the flag; every setter below sets it to true, never false.
		/// </summary>
		internal bool Changed
		{
			get
			{
				return this.changed;
			}
			set
			{
				this.changed = value;
			}
		}

		/// <summary>
		/// This setter and the ones through StrokeColorComponents raise Changed on every
		/// assignment, even when the value is the same.
		/// </summary>
		internal bool SuppressBlendEmulation
		{
			get
			{
				return this.suppressBlendEmulation;
			}
			set
			{
				this.suppressBlendEmulation = value;
				this.changed = true;
			}
		}

		internal int StateLevel
		{
			get
			{
				return this.stateLevel;
			}
			set
			{
				this.stateLevel = value;
				this.changed = true;
			}
		}

		internal List<global::pdfrender4net_symbol041.pdfrender4net_symbol03> TransferFunctions
		{
			get
			{
				return this.transferFunctions;
			}
		}

		internal double LineWidthAdjustment
		{
			get
			{
				return this.lineWidthAdjustment;
			}
			set
			{
				this.lineWidthAdjustment = value;
				this.changed = true;
			}
		}

		internal double ScaleX
		{
			get
			{
				return this.scaleX;
			}
			set
			{
				this.scaleX = value;
				this.changed = true;
			}
		}

		internal double ScaleY
		{
			get
			{
				return this.scaleY;
			}
			set
			{
				this.scaleY = value;
				this.changed = true;
			}
		}

		internal GraphicsState SavedState
		{
			get
			{
				return this.savedState;
			}
			set
			{
				this.savedState = value;
				this.changed = true;
			}
		}

		internal global::pdfrender4net_symbol02.pdfrender4net_symbol03 BaseMatrix
		{
			get
			{
				return this.baseMatrix;
			}
			set
			{
				this.baseMatrix = value;
				this.changed = true;
			}
		}

		internal global::pdfrender4net_symbol02.pdfrender4net_symbol03 TransformMatrix
		{
			get
			{
				return this.transformMatrix;
			}
			set
			{
				this.transformMatrix = value;
				this.changed = true;
			}
		}

		internal global::pdfrender4net_symbol02.pdfrender4net_symbol03 InitialTransformMatrix
		{
			get
			{
				return this.initialTransformMatrix;
			}
			set
			{
				this.initialTransformMatrix = value;
				this.changed = true;
			}
		}

		internal global::GARSALIX.Components.PDFRender4NET.al StrokeColorSpace
		{
			get
			{
				return this.strokeColorSpace;
			}
			set
			{
				this.strokeColorSpace = value;
				this.changed = true;
			}
		}

		internal global::GARSALIX.Components.PDFRender4NET.al FillColorSpace
		{
			get
			{
				return this.fillColorSpace;
			}
			set
			{
				this.fillColorSpace = value;
				this.changed = true;
			}
		}

		/// <summary>
		/// Returns the stored array itself, so changing its elements in place does not raise
		/// Changed.
		/// </summary>
		internal double[] StrokeColorComponents
		{
			get
			{
				return this.strokeColorComponents;
			}
			set
			{
				this.strokeColorComponents = value;
				this.changed = true;
			}
		}

		internal global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol03 StrokeColor
		{
			get
			{
				return this.strokeColor;
			}
			set
			{
				this.strokeColor = value;
				this.changed = true;
			}
		}

		internal double[] FillColorComponents
		{
			get
			{
				return this.fillColorComponents;
			}
			set
			{
				this.fillColorComponents = value;
				this.changed = true;
			}
		}

		/// <summary>
		/// Replaces the colour and raises fillBrushChanged only when the new value is not Equal to
		/// the old one, or when the old one is null and the new one is not. Changed is raised on
		/// every assignment. A null value over a null colour changes nothing except Changed.
		/// </summary>
		internal global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol03 FillColor
		{
			get
			{
				return this.fillColor;
			}
			set
			{
				if (this.fillColor != null)
				{
					if (!this.fillColor.Equals(value))
					{
						this.fillColor = value;
						this.fillBrushChanged = true;
					}
				}
				else if (value != null)
				{
					this.fillColor = value;
					this.fillBrushChanged = true;
				}
				this.changed = true;
			}
		}

		/// <summary>
		/// From here on, setters raise Changed only when the new value differs, using exact
		/// equality for doubles and enums.
		/// </summary>
		internal double StrokeAlpha
		{
			get
			{
				return this.strokeAlpha;
			}
			set
			{
				if (this.strokeAlpha != value)
				{
					this.strokeAlpha = value;
					this.changed = true;
				}
			}
		}

		internal double FillAlpha
		{
			get
			{
				return this.fillAlpha;
			}
			set
			{
				if (this.fillAlpha != value)
				{
					this.fillAlpha = value;
					this.fillAlphaChanged = true;
					this.changed = true;
				}
			}
		}

		internal double Flatness
		{
			get
			{
				return this.flatness;
			}
			set
			{
				if (this.flatness != value)
				{
					this.flatness = value;
					this.changed = true;
				}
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
				if (this.lineWidth != value)
				{
					this.lineWidth = value;
					this.changed = true;
				}
			}
		}

		internal global::pdfrender4net_symbol06.pdfrender4net_symbol02 LineCapStyle
		{
			get
			{
				return this.lineCapStyle;
			}
			set
			{
				if (this.lineCapStyle != value)
				{
					this.lineCapStyle = value;
					this.changed = true;
				}
			}
		}

		internal global::pdfrender4net_symbol00.pdfrender4net_symbol041 LineJoinStyle
		{
			get
			{
				return this.lineJoinStyle;
			}
			set
			{
				if (this.lineJoinStyle != value)
				{
					this.lineJoinStyle = value;
					this.changed = true;
				}
			}
		}

		/// <summary>
		/// Compares array references, so assigning the same array after editing its elements raises
		/// nothing.
		/// </summary>
		internal double[] DashArray
		{
			get
			{
				return this.dashArray;
			}
			set
			{
				if (this.dashArray != value)
				{
					this.dashArray = value;
					this.changed = true;
				}
			}
		}

		internal double DashPhase
		{
			get
			{
				return this.dashPhase;
			}
			set
			{
				if (this.dashPhase != value)
				{
					this.dashPhase = value;
					this.changed = true;
				}
			}
		}

		internal global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol023 TextRenderMode
		{
			get
			{
				return this.textRenderMode;
			}
			set
			{
				if (this.textRenderMode != value)
				{
					this.textRenderMode = value;
					this.changed = true;
				}
			}
		}

		internal double CharacterSpacing
		{
			get
			{
				return this.characterSpacing;
			}
			set
			{
				if (this.characterSpacing != value)
				{
					this.characterSpacing = value;
					this.changed = true;
				}
			}
		}

		internal double WordSpacing
		{
			get
			{
				return this.wordSpacing;
			}
			set
			{
				if (this.wordSpacing != value)
				{
					this.wordSpacing = value;
					this.changed = true;
				}
			}
		}

		internal double Leading
		{
			get
			{
				return this.leading;
			}
			set
			{
				if (this.leading != value)
				{
					this.leading = value;
					this.changed = true;
				}
			}
		}

		internal double TextRise
		{
			get
			{
				return this.textRise;
			}
			set
			{
				if (this.textRise != value)
				{
					this.textRise = value;
					this.changed = true;
				}
			}
		}

		/// <summary>
		/// The object casts force a reference comparison, so assigning an equal but separate font
		/// object still raises Changed.
		/// </summary>
		internal global::pdfrender4net_symbol021.pdfrender4net_symbol051 CurrentFont
		{
			get
			{
				return this.currentFont;
			}
			set
			{
				if ((object)this.currentFont != (object)value)
				{
					this.currentFont = value;
					this.changed = true;
				}
			}
		}

		internal double FontSize
		{
			get
			{
				return this.fontSize;
			}
			set
			{
				if (this.fontSize != value)
				{
					this.fontSize = value;
					this.changed = true;
				}
			}
		}

		internal string FontName
		{
			get
			{
				return this.fontName;
			}
			set
			{
				if (this.fontName != value)
				{
					this.fontName = value;
					this.changed = true;
				}
			}
		}

		internal double HorizontalScaling
		{
			get
			{
				return this.horizontalScaling;
			}
			set
			{
				if (this.horizontalScaling != value)
				{
					this.horizontalScaling = value;
					this.changed = true;
				}
			}
		}

		/// <summary>
		/// Also a reference comparison: a new matrix with the same values still counts as a change.
		/// </summary>
		internal global::pdfrender4net_symbol02.pdfrender4net_symbol03 TextMatrix
		{
			get
			{
				return this.textMatrix;
			}
			set
			{
				if ((object)this.textMatrix != (object)value)
				{
					this.textMatrix = value;
					this.changed = true;
				}
			}
		}

		/// <summary>
		/// Setting the line matrix also resets the text matrix to a new instance built from it, so
		/// later edits to TextMatrix do not reach the line matrix.
		/// </summary>
		internal global::pdfrender4net_symbol02.pdfrender4net_symbol03 TextLineMatrix
		{
			get
			{
				return this.textLineMatrix;
			}
			set
			{
				if ((object)this.textLineMatrix != (object)value)
				{
					this.textLineMatrix = value;
					this.textMatrix = new global::pdfrender4net_symbol02.pdfrender4net_symbol03(this.textLineMatrix);
					this.changed = true;
				}
			}
		}

		internal string BlendMode
		{
			get
			{
				return this.blendMode;
			}
			set
			{
				if (this.blendMode != value)
				{
					this.blendMode = value;
					this.changed = true;
				}
			}
		}

		internal string SoftMask
		{
			get
			{
				return this.softMask;
			}
			set
			{
				if (this.softMask != value)
				{
					this.softMask = value;
					this.changed = true;
				}
			}
		}

		internal global::pdfrender4net_symbol02.pdfrender4net_symbol03 TextRenderingMatrix
		{
			get
			{
				return this.textRenderingMatrix;
			}
			set
			{
				if ((object)this.textRenderingMatrix != (object)value)
				{
					this.textRenderingMatrix = value;
					this.changed = true;
				}
			}
		}

		/// <summary>
		/// Maps the stored join style to its GDI+ equivalent; any value outside the three cases
		/// falls back to Miter.
		/// </summary>
		internal LineJoin GdiLineJoin
		{
			get
			{
				LineJoin result = LineJoin.Miter;
				switch (this.lineJoinStyle)
				{
				case global::pdfrender4net_symbol00.pdfrender4net_symbol041.Miter:
					result = LineJoin.Miter;
					break;
				case global::pdfrender4net_symbol00.pdfrender4net_symbol041.Bevel:
					result = LineJoin.Bevel;
					break;
				case global::pdfrender4net_symbol00.pdfrender4net_symbol041.Round:
					result = LineJoin.Round;
					break;
				}
				return result;
			}
		}

		/// <summary>
		/// Maps the stored cap style to GDI+, falling back to Flat for any other value.
		/// </summary>
		internal LineCap GdiLineCap
		{
			get
			{
				LineCap result = LineCap.Flat;
				switch (this.lineCapStyle)
				{
				case global::pdfrender4net_symbol06.pdfrender4net_symbol02.Flat:
					result = LineCap.Flat;
					break;
				case global::pdfrender4net_symbol06.pdfrender4net_symbol02.Round:
					result = LineCap.Round;
					break;
				case global::pdfrender4net_symbol06.pdfrender4net_symbol02.Square:
					result = LineCap.Square;
					break;
				}
				return result;
			}
		}

		/// <summary>
		/// Builds a new Pen on each read from colour, alpha, width, caps, join and dash settings.
		/// With /Multiply and no suppression the pen alpha becomes 0.
		/// </summary>
		internal Pen StrokePen
		{
			get
			{
				// Only the local alpha copy goes into the pen colour, so the override below
				// affects the pen built by this call and leaves the stored alpha untouched.
				double value = this.strokeAlpha;
				if (!this.suppressBlendEmulation && this.blendMode == "/Multiply")
				{
					value = 0.0;
				}
				Color color = this.strokeColor.pdfrender4net_symbol01((float)value);
				Pen pen = new Pen(color, (float)(this.lineWidth + this.lineWidthAdjustment));
				pen.LineJoin = this.GdiLineJoin;
				pen.StartCap = this.GdiLineCap;
				pen.EndCap = this.GdiLineCap;
				// The miter limit is fixed at 1 whatever the state holds.
				pen.MiterLimit = 1f;
				if (this.dashArray != null && this.dashArray.Length > 0)
				{
					if (this.dashPhase > 0.0)
					{
						// GDI+ dash offsets are in multiples of the pen width, so the phase is
						// divided by it: a phase of 6 with width 2 gives 3.
						pen.DashOffset = (float)this.dashPhase / pen.Width;
					}
					float[] array = new float[this.dashArray.Length];
					for (int i = 0; i < this.dashArray.Length; i++)
					{
						// A zero-length dash entry becomes one pen width instead of 0.
						if (this.dashArray[i] == 0.0)
						{
							array[i] = 1f;
						}
						else
						{
							// Entries are converted to pen-width units and made positive. If the
							// result is under a hundredth of the pen width, it is scaled up 100
							// times. For example, width 2 and entry 0.01 give 0.005; 2 / 0.005 =
							// 400 > 100, so the entry becomes 0.5.
							array[i] = (float)Math.Abs(this.dashArray[i] / pen.Width);
							if (pen.Width / array[i] > 100f)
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

		/// <summary>
		/// Returns null when a soft mask is set. Otherwise it builds a new SolidBrush from the fill
		/// colour and alpha on every read, replaces the stored brush without disposing the old one,
		/// and clears both change flags.
		/// </summary>
		internal Brush FillBrush
		{
			get
			{
				if (this.softMask == "")
				{
					double value = this.fillAlpha;
					if (!this.suppressBlendEmulation && this.blendMode == "/Multiply")
					{
						// /Multiply without suppression draws the fill at half alpha, while
						// StrokePen drops the stroke to 0.
						value = 0.5;
					}
					Color color = this.fillColor.pdfrender4net_symbol01((float)value);
					this.fillBrush = new SolidBrush(color);
					this.fillBrushChanged = false;
					this.fillAlphaChanged = false;
					return this.fillBrush;
				}
				return null;
			}
		}

		/// <summary>
		/// Runs each value through a transfer function, one value at a time as a one-element array.
		/// When the number of values equals the number of functions, value i uses function i;
		/// otherwise every value uses function 0. For example, 3 values and 1 function apply
		/// function 0 three times, and 4 values with 3 functions also use only function 0.
		/// </summary>
		internal double[] ApplyTransferFunctions(double[] values)
		{
			double[] array = null;
			if (this.transferFunctions.Count > 0)
			{
				array = new double[values.Length];
				for (int i = 0; i < values.Length; i++)
				{
					double[] array2 = new double[]
					{
						values[i]
					};
					// Picks the function index by comparing the value count with the function
					// count, as described above.
					int num = (values.Length == this.transferFunctions.Count) ? i : 0;
					array2 = this.transferFunctions[num].pdfrender4net_symbol00(array2);
					array[i] = array2[0];
				}
			}
			else
			{
				// With no functions, the caller's own array comes back rather than a copy, so
				// editing the result also edits the input.
				array = values;
			}
			return array;
		}

		/// <summary>
		/// Releases only the brush held from the latest FillBrush read; pens and earlier brushes
		/// are not tracked here.
		/// </summary>
		public void Dispose()
		{
			if (this.fillBrush != null)
			{
				this.fillBrush.Dispose();
			}
		}
	}
}
