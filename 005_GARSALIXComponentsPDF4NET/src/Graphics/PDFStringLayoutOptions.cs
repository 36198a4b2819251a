namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	///     A <b>PDFStringLayoutOptions</b> object contains information about the placement of the string of characters.
	/// </summary>
	public class PDFStringLayoutOptions
	{
		#region Constructors
		/// <summary>
		///     Initializes a new instance of the PDFStringLayoutOptions class.
		/// </summary>
		public PDFStringLayoutOptions()
		{
			// lineSpacingAdjustment is not set here and stays at its default of 0.
			horizontalAlign = PDFStringHorizontalAlign.Left;
			verticalAlign = PDFStringVerticalAlign.Top;
			x = 0;
			y = 0;
			width = 0;
			height = 0;
			rotation = 0;
			// Long words are not broken unless this is turned on.
			forceLongWordsWrap = false;
		}

		/// <summary>
		///     Initializes a new instance of the PDFStringLayoutOptions class.
		/// </summary>
		/// <param name="source">
		///     A <b>PDFStringLayoutOptions</b> object that specifies the properties to be reproduced in the new instance.
		/// </param>
		public PDFStringLayoutOptions( PDFStringLayoutOptions source )
		{
			// A null source throws NullReferenceException here. All nine settings are copied, so
			// the copy is independent of the source.
			horizontalAlign = source.HorizontalAlign;
			verticalAlign = source.VerticalAlign;
			x = source.X;
			y = source.Y;
			width = source.Width;
			height = source.Height;
			rotation = source.Rotation;
			// This constructor copies the line spacing adjustment, which the parameterless
			// constructor leaves at 0.
			lineSpacingAdjustment = source.LineSpacingAdjustment;
			forceLongWordsWrap = source.ForceLongWordsWrap;
		}
		#endregion

		#region Properties
		/// <summary>
		///     Gets or sets the horizontal alignment for the displayed text.
		/// </summary>
		public PDFStringHorizontalAlign HorizontalAlign
		{
			get	{return horizontalAlign;}
			set	{horizontalAlign = value;}
		}

		/// <summary>
		///     Gets or sets the vertical alignment for the displayed text.
		/// </summary>
		public PDFStringVerticalAlign VerticalAlign
		{
			get	{return verticalAlign;}
			set	{verticalAlign = value;}
		}

		/// <summary>
		///     Gets or sets the x-coordinate of the upper-left corner of text rectangle.
		/// </summary>
		public double X
		{
			get	{return x;}
			set	{x = value;}
		}

		/// <summary>
		///     Gets or sets the y-coordinate of the upper-left corner of the text rectangle.
		/// </summary>
		public double Y
		{
			get	{return y;}
			set	{y = value;}
		}

		/// <summary>
		///     Gets or sets the width of the text rectangle within which the text is displayed.
		/// </summary>
		public double Width
		{
			get	{return width;}
			set	{width = value;}
		}

		/// <summary>
		///     Gets or sets the height of the text rectangle within which the text is displayed.
		/// </summary>
		public double Height
		{
			get	{return height;}
			set	{height = value;}
		}

		/// <summary>
		///     Gets or sets the rotation angle, in degrees (360 is a full rotation).
		/// </summary>
		public double Rotation
		{
			// The angle is in degrees, not radians.
			get	{return rotation;}
			set	{rotation = value;}
		}

		/// <summary>
		///     Gets or sets the value that controls the space between lines of text.
		/// </summary>
		public double LineSpacingAdjustment
		{
			get	{return lineSpacingAdjustment;}
			set	{lineSpacingAdjustment = value;}
		}

		/// <summary>
		///     Gets or sets a value indicating whether to break words that do not fit between the margins.
		/// </summary>
		public bool ForceLongWordsWrap
		{
			get	{return forceLongWordsWrap;}
			set	{forceLongWordsWrap = value;}
		}
		#endregion

		#region Variables
		private PDFStringHorizontalAlign horizontalAlign;
		private PDFStringVerticalAlign verticalAlign;
		private double x;
		private double y;
		private double width;
		private double height;
		private double rotation;
		private double lineSpacingAdjustment;
		private bool forceLongWordsWrap;
		#endregion
	}
}
