namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Options used for laying out the string.
	/// </summary>
	public class PDFStringLayoutOptions
	{
		PDFStringHorizontalAlign horizontalAlign;
		PDFStringVerticalAlign verticalAlign;
		double x;
		double y;
		double width;
		double height;
		double rotation;
		double lineSpacingAdjustment;
		bool forceLongWordsWrap;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFStringLayoutOptions"/> class.
		/// </summary>
		public PDFStringLayoutOptions()
		{
			// The default is left and top alignment anchored at 0,0 with a zero-sized box and no
			// rotation. lineSpacingAdjustment is left at its default of 0.
			horizontalAlign = PDFStringHorizontalAlign.Left;
			verticalAlign = PDFStringVerticalAlign.Top;
			x = 0;
			y = 0;
			width = 0;
			height = 0;
			rotation = 0;
			forceLongWordsWrap = false;
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="source">Source structure.</param>
		public PDFStringLayoutOptions( PDFStringLayoutOptions source )
		{
			// This throws NullReferenceException if source is null. Every field is copied,
			// including lineSpacingAdjustment.
			horizontalAlign = source.HorizontalAlign;
			verticalAlign = source.VerticalAlign;
			x = source.X;
			y = source.Y;
			width = source.Width;
			height = source.Height;
			rotation = source.Rotation;
			lineSpacingAdjustment = source.LineSpacingAdjustment;
			forceLongWordsWrap = source.ForceLongWordsWrap;
		}

		/// <summary>
		/// Gets or sets method to align text horizontally.
		/// </summary>
		public PDFStringHorizontalAlign HorizontalAlign
		{
			get
			{
				return horizontalAlign;
			}
			set
			{
				horizontalAlign = value;
			}
		}

		/// <summary>
		/// Gets or sets method to align text vertically.
		/// </summary>
		public PDFStringVerticalAlign VerticalAlign
		{
			get
			{
				return verticalAlign;
			}
			set
			{
				verticalAlign = value;
			}
		}

		/// <summary>
		/// Gets or sets x-point of the anchor.
		/// </summary>
		public double X
		{
			get
			{
				return x;
			}
			set
			{
				x = value;
			}
		}

		/// <summary>
		/// Gets or sets y-point of the anchor.
		/// </summary>
		public double Y
		{
			get
			{
				return y;
			}
			set
			{
				y = value;
			}
		}

		/// <summary>
		/// Gets or sets width of the text wrapping box.
		/// </summary>
		public double Width
		{
			// No range checks are made, so negative or zero sizes are stored as given and are
			// interpreted by the layout code.
			get
			{
				return width;
			}
			set
			{
				width = value;
			}
		}

		/// <summary>
		/// Gets or sets height of the text wrapping box.
		/// </summary>
		public double Height
		{
			get
			{
				return height;
			}
			set
			{
				height = value;
			}
		}

		/// <summary>
		/// Gets or sets text rotation.
		/// </summary>
		public double Rotation
		{
			get
			{
				return rotation;
			}
			set
			{
				rotation = value;
			}
		}

		/// <summary>
		/// Gets or sets coefficient of line spacing between base fonts line spacing and its real value.
		/// </summary>
		public double LineSpacingAdjustment
		{
			get
			{
				return lineSpacingAdjustment;
			}
			set
			{
				lineSpacingAdjustment = value;
			}
		}

		/// <summary>
		/// Gets or sets flag indicating if wrapping of long words is required.
		/// </summary>
		public bool ForceLongWordsWrap
		{
			get
			{
				return forceLongWordsWrap;
			}
			set
			{
				forceLongWordsWrap = value;
			}
		}
	}
}
