namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	///     A <b>PDFStringAppearanceOptions</b> object contains all the information used to draw a string of characters.
	/// </summary>
	public class PDFStringAppearanceOptions
	{

		#region Constructors
		/// <summary>
		///     Initializes a new instance of the PDFStringAppearanceOptions class.
		/// </summary>
		public PDFStringAppearanceOptions()
		{
			font = null;
			pen = null;
			// By default the text has no font and no pen and is filled in black.
			brush = new PDFBrush(new PDFRgbColor(0, 0, 0));
		}

		/// <summary>
		///     Initializes a new instance of the PDFStringAppearanceOptions class.
		/// </summary>
		/// <param name="font">A <a href="PDFFont.htm">PDFFont</a> object.</param>
		/// <param name="pen">
		///     A <a href="PDFPen.htm">PDFPen</a> object that specifies how to draw the outline of a character.
		/// </param>
		/// <param name="brush">
		///     A <a href="PDFBrush.htm">PDFBrush</a> object that specifies how to fill the interior of a
		///     character.
		/// </param>
		public PDFStringAppearanceOptions(PDFFont font, PDFPen pen, PDFBrush brush)
		{
			// The arguments are stored as given, and null is accepted for any of them.
			this.font = font;
			this.pen = pen;
			this.brush = brush;
		}

		#endregion

		#region Properties

		/// <summary>
		///     Gets or sets the PDFFont object; used for storing font properties.
		/// </summary>
		public PDFFont Font
		{
			get	{return font;}
			set	{font = value;}
		}

		/// <summary>
		///     Gets or sets the PDFPen object; used for drawing glyphs outlines.
		/// </summary>
		public PDFPen Pen
		{
			get	{return pen;}
			set	{pen = value;}
		}

		/// <summary>
		///     Gets or sets the PDFBrush object; used for filling the interior of the glyphs.
		/// </summary>
		public PDFBrush Brush
		{
			get	{return brush;}
			set	{brush = value;}
		}
		#endregion

		private PDFFont font;
		private PDFPen pen;
		private PDFBrush brush;
	}
}
