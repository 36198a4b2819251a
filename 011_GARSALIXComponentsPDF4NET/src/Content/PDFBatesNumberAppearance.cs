/*
 * Holds the font, brush, position and alignments that WriteBatesNumber reads when it draws a Bates
 * number. The constructor sets the defaults, and the Font, Brush and Location setters reject null.
 */
using System;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Win;


namespace GARSALIX.Components.PDF4NET.Content
{
	/// <summary>Bates number apperances</summary>
	public class PDFBatesNumberAppearance
	{
		private PDFFont font;
		private PDFBrush brush;
		private PDFPoint location;

		private PDFStringHorizontalAlign horizontalAlign;
		private PDFStringVerticalAlign verticalAlign;

		/// <summary>Create PDFBatesNumberAppearance</summary>
		public PDFBatesNumberAppearance()
		{
			// Defaults are Helvetica at size 8, a brush from a default PDFRgbColor and the point
			// (0, 0). Both alignment fields keep their enum default values.
			font = new PDFStandardFont(
				PDFStandardFontFace.Helvetica,
				8);

			brush = new PDFBrush(new PDFRgbColor());
			location = new PDFPoint(0, 0);
		}

		/// <summary>Bates number font</summary>
		public PDFFont Font
		{
			get
			{
				return this.font;
			}
			set
			{
				// Null is refused here because WriteBatesNumber passes this value on without
				// checking it.
				if (value == null)
				{
					throw new ArgumentNullException(TreeNodeStack.SortEmulator(81010));
				}

				this.font = value;
			}
		}

		/// <summary>Bates number brush</summary>
		public PDFBrush Brush
		{
			get
			{
				return this.brush;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(TreeNodeStack.SortEmulator(566289));
				}

				this.brush = value;
			}
		}


		/// <summary>Bates number location</summary>
		public PDFPoint Location
		{
			get
			{
				return this.location;
			}
			set
			{
				// The point is read for its X and Y when drawing, so a null value is rejected up
				// front.
				if (value == null)
				{
					throw new ArgumentNullException(TreeNodeStack.SortEmulator(566300));
				}

				this.location = value;
			}
		}

		/// <summary>Bates number horizontal align</summary>
		public PDFStringHorizontalAlign HorizontalAlign
		{
			get
			{
				return this.horizontalAlign;
			}
			// Any value is accepted and copied unchanged into the string layout options.
			set
			{
				this.horizontalAlign = value;
			}
		}


		/// <summary>Bates number vertical align</summary>
		public PDFStringVerticalAlign VerticalAlign
		{
			get
			{
				return this.verticalAlign;
			}
			set
			{
				this.verticalAlign = value;
			}
		}
	}
}
