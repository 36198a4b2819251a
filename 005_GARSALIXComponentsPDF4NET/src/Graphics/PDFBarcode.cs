using System;
using GARSALIX.Components.PDF4NET.Core.Exceptions;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// The abstract base class of all barcode types.
	/// </summary>
	public abstract class PDFBarcode
	{
		/// <summary>
		/// The helper that draws the barcode on the canvas.
		/// </summary>
		internal LineOptions renderer;

		internal LineOptions graphics { get { return renderer; } }

		/// <summary>
		/// The horizontal position of the barcode.
		/// </summary>
		protected double left;

		/// <summary>
		/// The vertical position of the barcode.
		/// </summary>
		internal double top;

		/// <summary>
		/// The background color
		/// </summary>
		protected PDFColor backgroundColor;

		/// <summary>
		/// The bar color
		/// </summary>
		protected PDFColor barColor;

		/// <summary>
		/// The text color
		/// </summary>
		protected PDFColor textColor;

		/// <summary>
		/// The data
		/// </summary>
		protected string data;

		/// <summary>
		/// Quiet zones are counted in modules. The size and render code multiplies them by
		/// xDimension to get points.
		/// </summary>
		private PDFBarcodeQuietZones quietZones;

		/// <summary>
		/// The x dimension
		/// </summary>
		protected double xDimension;

		/// <summary>
		/// The y dimension
		/// </summary>
		protected double yDimension;

		/// <summary>
		/// Initializes a new PDFBarcode instance.
		/// </summary>
		public PDFBarcode()
		{
			this.backgroundColor = new PDFRgbColor(0xff, 0xff, 0xff);
			this.barColor = new PDFRgbColor(0, 0, 0);
			this.textColor = new PDFRgbColor(0, 0, 0);
			this.renderer = new LineOptions();
			this.xDimension = 0.864;
			this.yDimension = 50;
			this.quietZones = new PDFBarcodeQuietZones();
			// Each side defaults to 3 modules. PDF1DBarcode later lowers left and right to 2.
			this.quietZones.Left = this.quietZones.Right = this.quietZones.Top = this.quietZones.Bottom = 3;
		}

		internal double categoryPosition { get { return top; } }
		// Quiet zones and renderer under the names the 2D and postal barcodes use.
		internal double RebuildMenuItem { get { return LeftQuietZone; } }
		internal double JoinNetwork { get { return RightQuietZone; } }
		internal double ExitMethod { get { return TopQuietZone; } }
		internal double ProcessAction { get { return BottomQuietZone; } }
		internal LineOptions syncObjectToken { get { return renderer; } }
		// Position and canvas under the names PDFCanvas.DrawBarcode uses.
		internal double Allocate { get { return left; } set { left = value; } }
		internal double TestPane { get { return top; } set { top = value; } }
		internal PDFCanvas ExitRegistry { get { return Canvas; } set { Canvas = value; } }
		/// <summary>
		/// Gets or sets the canvas the barcode is drawn on.
		/// </summary>
		/// <value>The canvas.</value>
		internal PDFCanvas Canvas
		{
			get
			{
				return this.renderer.CloneServer;
			}
			set
			{
				this.renderer.CloneServer = value;
			}
		}
		/// <summary>
		/// Gets the left quiet zone.
		/// </summary>
		/// <value>The left quiet zone.</value>
		internal double LeftQuietZone
		{
			get
			{
				return this.quietZones.Left;
			}
		}

		/// <summary>
		/// Gets the right quiet zone.
		/// </summary>
		/// <value>The right quiet zone.</value>
		internal double RightQuietZone
		{
			get
			{
				return this.quietZones.Right;
			}
		}

		/// <summary>
		/// Gets the top quiet zone.
		/// </summary>
		/// <value>The top quiet zone.</value>
		internal double TopQuietZone
		{
			get
			{
				return this.quietZones.Top;
			}
		}

		/// <summary>
		/// Gets the bottom quiet zone.
		/// </summary>
		/// <value>The bottom quiet zone.</value>
		internal double BottomQuietZone
		{
			get
			{
				return this.quietZones.Bottom;
			}
		}

		/// <summary>
		/// Gets or sets the x position where the barcode will be drawn.
		/// </summary>
		/// <value>The x position.</value>
		internal double X
		{
			get
			{
				return this.left;
			}
			set
			{
				this.left = value;
			}
		}

		/// <summary>
		/// Gets or sets the y position where the barcode will be drawn.
		/// </summary>
		/// <value>The y position.</value>
		internal double Y
		{
			get
			{
				return this.top;
			}
			set
			{
				this.top = value;
			}
		}

		/// <summary>
		/// Returns the barcode's actual width, including the quiet zones.
		/// </summary>
		/// <value>The width of this barcode in points.</value>
		public double Width
		{
			get
			{
				return this.GetActualWidth();
			}
		}

		/// <summary>
		/// Returns the barcode's actual height, including the quiet zones and the barcode text.
		/// </summary>
		/// <value>The height.</value>
		public double Height
		{
			get
			{
				return this.GetActualHeight();
			}
		}

		/// <summary>
		/// Gets or sets the barcode's background color.
		/// <para/>The background color will be drawn before drawing the barcode.
		/// </summary>
		/// <value>The background color of this barcode.</value>
		public PDFColor BackgroundColor
		{
			get
			{
				return this.backgroundColor;
			}
			set
			{
				this.backgroundColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the color used to draw the barcode's bars.
		/// </summary>
		/// <value>The color of the bar.</value>
		public PDFColor BarColor
		{
			get
			{
				return this.barColor;
			}
			set
			{
				this.barColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the color used to draw the barcode's text.
		/// </summary>
		/// <value>The color of the text.</value>
		public PDFColor TextColor
		{
			get
			{
				return this.textColor;
			}
			set
			{
				this.textColor = value;
			}
		}

		/// <summary>
		/// Gets or sets the data to be encoded into the barcode.
		/// </summary>
		/// <value>The data.</value>
		public string Data
		{
			get
			{
				return this.data;
			}
			set
			{
				// Invalid data throws before assignment, so the previous value is kept.
				if (!ValidateData(value))
				{
					throw new ArgumentOutOfRangeException("Data", "Unsupported characters in barcode data or invalid data length.");
				}
				this.data = value;
			}
		}

		/// <summary>
		/// Gets the barcode's quiet zones, the blank space around the barcode.
		/// </summary>
		/// <value>The quiet zones of the barcode.</value>
		public PDFBarcodeQuietZones QuietZones
		{
			get
			{
				return this.quietZones;
			}
		}

		/// <summary>
		/// Gets or sets the width of the narrowest bar in the barcode.
		/// </summary>
		/// <value>The x dimension.</value>
		public double XDimension
		{
			get
			{
				return this.xDimension;
			}
			set
			{
				// Every width, gap and quiet zone is scaled by this value, so zero or negative
				// values are rejected.
				if (value <= 0)
				{
					throw new ArgumentOutOfRangeException("XDimension", "XDimension cannot be less than or equal to zero.");
				}
				this.xDimension = value;
			}
		}

		/// <summary>
		/// Gets or sets the height of the barcode.
		/// </summary>
		/// <value>The y dimension.</value>
		public virtual double YDimension
		{
			get
			{
				return this.yDimension;
			}
			set
			{
				if (value <= 0)
				{
					throw new ArgumentOutOfRangeException("YDimension", "YDimension cannot be less than or equal to zero.");
				}
				this.yDimension = value;
			}
		}

		/// <summary>
		/// Initializes this instance.
		/// </summary>
		protected virtual void Initialize()
		{
		}

		/// <summary>
		/// Gets the actual width.
		/// </summary>
		/// <returns></returns>
		protected virtual double GetActualWidth()
		{
			return 0;
		}

		/// <summary>
		/// Gets the actual height.
		/// </summary>
		/// <returns></returns>
		protected virtual double GetActualHeight()
		{
			return 0;
		}

		/// <summary>
		/// Validates the data.
		/// </summary>
		/// <param name="rawData">The raw data.</param>
		/// <returns></returns>
		protected internal virtual bool ValidateData(string rawData)
		{
			return true;
		}

		/// <summary>
		/// Renders this instance.
		/// </summary>
		protected internal virtual void Render()
		{
		}

		/// <summary>
		/// Draws a single barcode symbol.
		/// </summary>
		internal virtual double DrawSymbol(char symbol, double x, double y, double barHeight, double moduleWidth)
		{
			return 0;
		}

		/// <summary>
		/// Renders the bars.
		/// </summary>
		protected internal double RenderBars(byte[] bars, double left, double top, double barWidth, double barHeight, bool evenIsBar)
		{
			// Bars and spaces alternate, starting with a bar when evenIsBar is true. Spaces only
			// advance the position. For example, {2,1,3} at barWidth 1 draws bars at 0 (width 2)
			// and at 3 (width 3), and returns 6.
			double startLeft = left;
			bool isBar = evenIsBar;
			for (int i = 0; i < bars.Length; i++)
			{
				if (isBar)
				{
					renderer.ResolvePartition(left, top, bars[i] * barWidth, barHeight, barColor);
				}
				// The position advances for spaces as well as bars, so the return value is the
				// full run width.
				left += bars[i] * barWidth;
				isBar = !isBar;
			}
			return left - startLeft;
		}

		/// <summary>
		/// Gets the bars array.
		/// </summary>
		protected internal byte[] GetBarsArray(int bitCode, byte bitCount, int barCount, byte stopBarWidth)
		{
			// A non-zero stopBarWidth adds one trailing element that holds that width.
			byte[] bars = new byte[stopBarWidth > 0 ? (barCount + 1) : barCount];
			// Bits are read from the lowest bit up, but runs are written from the end of the array
			// backward. The highest bits therefore become the first element.
			int index = bars.Length - 1;
			if (stopBarWidth > 0)
			{
				bars[index] = stopBarWidth;
				index--;
			}
			byte runLength = 0;
			int previousBit = bitCode & 1;
			// barCount must equal the number of runs of equal bits in bitCount bits, or the writes
			// leave the array. For example, 0b0011 with 4 bits and barCount 2 gives {2,2}.
			for (int i = 0; i < bitCount; i++)
			{
				int bit = bitCode >> i & 1;
				if (bit == previousBit)
				{
					runLength = (byte)(runLength + 1);
				}
				else
				{
					bars[index] = runLength;
					index--;
					runLength = 1;
				}
				previousBit = bit;
			}
			// The loop only stores a run when the bit changes, so the last run is stored here.
			bars[index] = runLength;
			return bars;
		}
	}
}
