/*
 * Tracks the stroke and fill settings of the page content being written, so that each Apply call
 * writes only the settings that have changed. The default constructor starts from gray colors,
 * width 1, flat caps, miter joins, no dash pattern, unit scale and left-to-right, top-to-bottom
 * axes. The copy constructor clones the colors and copies the dash array. Apply with a pen first
 * resolves the color's space through the container, then compares color, width, cap, join, dash
 * style and dash offset/pattern against the tracked values. It updates each one that differs and
 * writes it to the stream. Apply with a brush does the same for the fill color only.
 */
using System;
using System.IO;
using GARSALIX.Components.EvmeLix;
using GARSALIX.Components.EvmeLix.Graphics;

namespace PdfRendering.State
{
	/// <summary>
	/// The graphics state tracked while writing page content.
	/// </summary>
	internal class GraphicsState
	{
		/// <summary>
		/// Axis directions and scale factors are only stored here and carried over by the copy
		/// constructor; neither Apply overload reads them.
		/// </summary>
		private PDFXAxisDirection xAxisDirection;
		private PDFYAxisDirection yAxisDirection;
		private double scaleX;
		private double scaleY;
		private PDFColor strokeColor;
		private PDFColor fillColor;
		private double lineWidth;
		private evmelix_symbol06.evmelix_symbol061 lineCap;
		private evmelix_symbol041.evmelix_symbol07 lineJoin;
		/// <summary>
		/// The default constructor does not set this, so it holds the enum's default value until a
		/// pen with a different style is applied.
		/// </summary>
		private evmelix_symbol081.evmelix_symbol04 dashStyle;
		private double dashOffset;
		/// <summary>
		/// Null means no custom pattern.
		/// </summary>
		private double[] dashPattern;
		
		internal GraphicsState()
		{
			this.strokeColor = new PDFGrayColor();
			this.fillColor = new PDFGrayColor();
			this.lineWidth = 1.0;
			this.lineCap = evmelix_symbol06.evmelix_symbol061.Flat;
			this.lineJoin = evmelix_symbol041.evmelix_symbol07.Miter;
			this.dashOffset = 0.0;
			this.dashPattern = null;
			this.scaleX = this.scaleY = 1;
			this.xAxisDirection = PDFXAxisDirection.LeftToRight;
			this.yAxisDirection = PDFYAxisDirection.TopToBottom;
		}
		
		internal GraphicsState(GraphicsState source)
		{
			this.strokeColor = (PDFColor)source.StrokeColor.Clone();
			this.fillColor = (PDFColor)source.FillColor.Clone();
			this.lineWidth = source.LineWidth;
			this.lineCap = source.LineCap;
			this.lineJoin = source.LineJoin;
			this.dashStyle = source.DashStyle;
			this.dashOffset = source.DashOffset;
			
			// A null pattern stays null rather than being cloned, because calling Clone on null
			// would throw.
			if (source.DashPattern != null)
				this.dashPattern = (double[])source.DashPattern.Clone();
				
			this.scaleX = source.ScaleX;
			this.scaleY = source.ScaleY;
			this.xAxisDirection = source.XAxisDirection;
			this.yAxisDirection = source.YAxisDirection;
		}
		
		internal PDFXAxisDirection XAxisDirection
		{
			get
			{
				return this.xAxisDirection;
			}
			set
			{
				this.xAxisDirection = value;
			}
		}
		
		internal PDFYAxisDirection YAxisDirection
		{
			get
			{
				return this.yAxisDirection;
			}
			set
			{
				this.yAxisDirection = value;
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
			}
		}
		
		/// <summary>
		/// Current color for stroke operators -- CS operator.
		/// </summary>
		internal PDFColor StrokeColor
		{
			get
			{
				return this.strokeColor;
			}
			set
			{
				this.strokeColor = value;
			}
		}
		
		/// <summary>
		/// Current color for text and non-stroke operations -- cs operator.
		/// </summary>
		internal PDFColor FillColor
		{
			get
			{
				return this.fillColor;
			}
			set
			{
				this.fillColor = value;
			}
		}

		/// <summary>
		/// Width of lines -- w operator.
		/// </summary>
		internal double LineWidth
		{
			get
			{
				return this.lineWidth;
			}
			set
			{
				this.lineWidth = value;
			}
		}
		
		/// <summary>
		/// Types of line cap -- J operator.
		/// </summary>
		internal evmelix_symbol06.evmelix_symbol061 LineCap
		{
			get
			{
				return this.lineCap;
			}
			set
			{
				this.lineCap = value;
			}
		}
		
		/// <summary>
		/// Types of line connect -- j operator.
		/// </summary>
		internal evmelix_symbol041.evmelix_symbol07 LineJoin
		{
			get
			{
				return this.lineJoin;
			}
			set
			{
				this.lineJoin = value;
			}
		}
		
		/// <summary>
		/// Types of line dash -- d operator
		/// </summary>
		internal evmelix_symbol081.evmelix_symbol04 DashStyle
		{
			get
			{
				return this.dashStyle;
			}
			set
			{
				this.dashStyle = value;
			}
		}
		
		/// <summary>
		/// Phase of dash -- d operator.
		/// </summary>
		internal double DashOffset
		{
			get
			{
				return this.dashOffset;
			}
			set
			{
				this.dashOffset = value;
			}
		}
		
		/// <summary>
		/// Gets the array of custom dash-dot line pattern.
		/// </summary>
		internal double[] DashPattern
		{
			get
			{
				return this.dashPattern;
			}
			set
			{
				this.dashPattern = value;
			}
		}
		
		/// <summary>
		/// Brings the stroke state up to the pen's settings and writes only the settings that
		/// differ. A null pen or a null pen color writes nothing and leaves the state untouched.
		/// </summary>
		internal void Apply(MemoryStream stream, global::evmelix_symbol061.evmelix_symbol02 pen, PDFGraphicsContainer container)
		{
			if(pen == null || pen.Color == null)
				return;
			
			string n;
			// The resolved color space, and a name when one comes back, is written onto the pen's
			// own color space. This changes the caller's pen even when nothing is written to the
			// stream.
			pen.Color.ColorSpace.RawColorSpace = container.evmelix_symbol02(pen.Color.ColorSpace, out n);

			if(n != null)
				pen.Color.ColorSpace.Name = n;
				
			// Checking against the tracked color keeps an unchanged color out of the stream. The
			// color space is written only when it also differs, and it is written before the
			// color.
			if(pen.Color.Equals(this.StrokeColor) == false)
			{
				if(pen.Color.ColorSpace.Equals(this.StrokeColor.ColorSpace) == false)
					evmelix_symbol09.evmelix_symbol031.evmelix_symbol00(stream, pen.Color);
					
				// The clone, not the pen's instance, becomes the tracked stroke color and is the
				// value that gets written.
				this.StrokeColor = (PDFColor)pen.Color.Clone();
				evmelix_symbol09.evmelix_symbol031.evmelix_symbol02(stream, this.StrokeColor);
			}

			if(pen.Width != this.LineWidth)
			{
				this.LineWidth = pen.Width;
				evmelix_symbol09.evmelix_symbol031.evmelix_symbol00(stream, this.LineWidth);
			}

			if(pen.LineCap != this.LineCap)
			{
				this.LineCap = pen.LineCap;
				evmelix_symbol09.evmelix_symbol031.evmelix_symbol00(stream, this.LineCap);
			}

			if(pen.LineJoin != this.LineJoin)
			{
				this.LineJoin = pen.LineJoin;
				evmelix_symbol09.evmelix_symbol031.evmelix_symbol00(stream, this.LineJoin);
			}
				
			if(pen.DashStyle != this.DashStyle)
			{
				this.DashStyle = pen.DashStyle;

				// Each named style maps to a fixed array, written with phase 0. For example,
				// DashDot gives 3, 3, 1, 3 (dash, gap, dot, gap) and Dot gives 1. Solid gives an
				// empty array, and any other style leaves the array null. This array is not stored
				// in DashPattern.
				double[] dashPattern = null;
				switch(this.DashStyle)
				{
					case evmelix_symbol081.evmelix_symbol04.Dash:
						dashPattern = new double[]{3};
						break;
					case evmelix_symbol081.evmelix_symbol04.DashDot:
						dashPattern = new double[]{3, 3, 1, 3};
						break;
					case evmelix_symbol081.evmelix_symbol04.DashDotDot:
						dashPattern = new double[]{3, 3, 1, 3, 1, 3};
						break;
					case evmelix_symbol081.evmelix_symbol04.Dot:
						dashPattern = new double[]{1};
						break;
					case evmelix_symbol081.evmelix_symbol04.Solid:
						dashPattern = new double[0];
						break;
				}
					
				evmelix_symbol09.evmelix_symbol031.evmelix_symbol00(stream, dashPattern, 0);
			}
				
			// This check runs after the style block. A pen with both a new style and a new offset
			// or pattern therefore writes two dash settings, and the custom pattern is the later
			// one.
			if(pen.DashOffset != this.DashOffset ||
				pen.DashPattern != this.DashPattern)
			{
				this.DashOffset = pen.DashOffset;
				// A null pen pattern is stored as null. Otherwise an array copy is kept, so the
				// state does not share the pen's array.
				this.DashPattern = pen.DashPattern != null ? (double[])pen.DashPattern.Clone() : null;
				evmelix_symbol09.evmelix_symbol031.evmelix_symbol00(stream, this.DashPattern, this.DashOffset);
			}
		}
		
		/// <summary>
		/// Fill counterpart of the pen overload, which tracks only the color. A null brush or null
		/// brush color writes nothing.
		/// </summary>
		internal void Apply(MemoryStream stream, PdfRendering.ColorBrush brush, PDFGraphicsContainer container)
		{
			if(brush == null || brush.Color == null)
				return;

			string cns;
			// As with the pen, resolving the color space updates the brush's color space in place
			// before any comparison.
			brush.Color.ColorSpace.RawColorSpace = container.evmelix_symbol02(brush.Color.ColorSpace, out cns);

			if(cns != null)
				brush.Color.ColorSpace.Name = cns;

			if(brush.Color.Equals(this.FillColor) == false)
			{
				if(brush.Color.ColorSpace.Equals(this.FillColor.ColorSpace.Type) == false)
					evmelix_symbol09.evmelix_symbol031.evmelix_symbol01(stream, brush.Color);

				// The cloned color becomes the tracked fill color and is the value that gets
				// written, after the color space when that was written.
				this.FillColor = (PDFColor)brush.Color.Clone();
				evmelix_symbol09.evmelix_symbol031.evmelix_symbol03(stream, this.FillColor);
			}
		}
	}
}
