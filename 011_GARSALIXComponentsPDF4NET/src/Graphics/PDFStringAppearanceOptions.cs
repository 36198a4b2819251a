using System.Drawing;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Defines options used while string drawing.
	/// </summary>
	public class PDFStringAppearanceOptions
	{
		PDFFont font;
		PDFPen pen;
		PDFBrush brush;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFStringAppearanceOptions"/> class.
		/// </summary>
		public PDFStringAppearanceOptions()
		{
			// Font and pen start null, and the brush defaults to solid black.
			font = null;
			pen = null;
			brush = new PDFBrush( new PDFRgbColor( 0, 0, 0 ) );
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFStringAppearanceOptions"/> class.
		/// </summary>
		/// <param name="font">Font.</param>
		/// <param name="pen">Pen.</param>
		/// <param name="brush">Brush.</param>
		public PDFStringAppearanceOptions( PDFFont font, PDFPen pen, PDFBrush brush )
		{
			// Nothing here is checked for null. A null brush disables fill, as the Brush property
			// describes.
			this.font = font;
			this.pen = pen;
			this.brush = brush;
		}

		/// <summary>
		/// Gets or sets font.
		/// </summary>
		public PDFFont Font
		{
			get
			{
				return font;
			}
			set
			{
				font = value;
			}
		}

		/// <summary>
		/// Gets or sets pen.
		/// </summary>
		public PDFPen Pen
		{
			get
			{
				return pen;
			}
			set
			{
				pen = value;
			}
		}

		/// <summary>
		/// Gets or sets brush or null to disable brush.
		/// </summary>
		public PDFBrush Brush
		{
			get
			{
				return brush;
			}
			set
			{
				brush = value;
			}
		}
	}
}
