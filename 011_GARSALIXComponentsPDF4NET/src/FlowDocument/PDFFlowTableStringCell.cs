using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Text;
using GARSALIX.Components.PDF4NET.LogicalStructure;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
	/// <summary>
	/// Class representing cell containing string content in PDF flow document tables.
	/// </summary>
	public class PDFFlowTableStringCell : PDFFlowTableCell
	{
		private string content;
		private bool multiline;
		private bool forceLongWordsWrap;
		private PDFFlowTableStringCellOverflowMode overflowMode;
		private PDFBrush color;
		private PDFFont font;

		/// <overloads>
		/// Initializes new instance of the <see cref="PDFFlowTableStringCell"/> class.
		/// </overloads>
		/// <summary>
		/// Initializes new instance of the <see cref="PDFFlowTableStringCell"/> class.
		/// </summary>
		public PDFFlowTableStringCell()
			: this("")
		{
		}

		/// <summary>
		/// Initializes new instance of the <see cref="PDFFlowTableStringCell"/> class.
		/// </summary>
		/// <param name="content">Cell content.</param>
		public PDFFlowTableStringCell(string content)
			: this(content, false)
		{
		}

		/// <summary>
		/// Initializes new instance of the <see cref="PDFFlowTableStringCell"/> class.
		/// </summary>
		/// <param name="content">Cell string content.</param>
		/// <param name="multiline">Display content in multiline?</param>
		public PDFFlowTableStringCell(string content, bool multiline)
		{
			this.content = content;
			this.multiline = multiline;
			this.overflowMode = PDFFlowTableStringCellOverflowMode.NoOverflow;
			this.font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 10);
			this.color = new PDFBrush(PDFRgbColor.Black);
		}

		/// <summary>
		/// Initializes new instance of the <see cref="PDFFlowTableStringCell"/> class.
		/// </summary>
		/// <param name="source">Source cell.</param>
		public PDFFlowTableStringCell(PDFFlowTableStringCell source)
		{
			this.content = source.content;
			this.multiline = source.multiline;
			this.forceLongWordsWrap = source.forceLongWordsWrap;
			this.overflowMode = source.OverflowMode;
			this.Background = source.Background;
			this.color = source.color;
			this.font = source.font;
			this.InnerMargins = new PDFFlowContentMargins(source.InnerMargins);

			if (source.Borders != null)
			{
				this.Borders = new PDFFlowContentBorders(source.Borders);
				this.BatchBuildMenu = source.BatchBuildMenu;
			}

			this.HorizontalAlign = source.HorizontalAlign;
			this.VerticalAlign = source.VerticalAlign;
			this.CloseMethod = source.CloseMethod;
			this.DisconnectDisk = source.DisconnectDisk;
			this.ColSpan = source.ColSpan;
			this.RowSpan = source.RowSpan;
		}

		/// <summary>
		/// Gets or sets the cell content.
		/// </summary>
		public string Content
		{
			get
			{
				return this.content;
			}
			set
			{
				this.content = value;
			}
		}

		/// <summary>
		/// Determines whether cell content is drawn in single line or multiple lines.
		/// </summary>
		public bool Multiline
		{
			get
			{
				return this.multiline;
			}
			set
			{
				this.multiline = value;
			}
		}

		/// <summary>
		/// Gets or sets whether long words that do not fit in a line are wrapped.
		/// </summary>
		public bool ForceLongWordsWrap
		{
			get
			{
				return this.forceLongWordsWrap;
			}
			set
			{
				this.forceLongWordsWrap = value;
			}
		}

		/// <summary>
		/// Gets or sets the cell overflow mode.
		/// </summary>
		/// <value>
		/// <para>
		/// Default value: <see cref="PDFFlowTableStringCellOverflowMode.NoOverflow"/>.
		/// </para>
		/// </value>
		public PDFFlowTableStringCellOverflowMode OverflowMode
		{
			get
			{
				return this.overflowMode;
			}
			set
			{
				this.overflowMode = value;
			}
		}

		/// <summary>
		/// Gets or sets the color used to draw cell content.
		/// </summary>
		public PDFBrush Color
		{
			get
			{
				return this.color;
			}
			set
			{
				this.color = value;
			}
		}

		/// <summary>
		/// Gets or sets the font used to draw cell content.
		/// </summary>
		public PDFFont Font
		{
			get
			{
				return this.font;
			}
			set
			{
				this.font = value;
			}
		}

		internal override PDFFlowTableCell Clone()
		{
			return new PDFFlowTableStringCell(this);
		}

		internal override PDFFlowTableCell CloneWithoutContent()
		{
			PDFFlowTableStringCell result = (PDFFlowTableStringCell)Clone();

			result.content = "";
			return result;
		}

		// calculates the cell height for the given cell width
		internal override double CalculateCellHeight(double cellWidth)
		{
			// cells height=(text lines height| cell line height)+inner margins heights+ border widths

			if (this.widthForCellHeight != cellWidth)
			{
				this.widthForCellHeight = cellWidth;
				this.cellHeight = 0;

				PDFPen topBorderPen = this.TopBorder;
				// Only half of each border pen is counted, since the cell's measurements and
				// drawing offsets use half the pen width on each side.
				double topBorderHalfWidth = (topBorderPen != null ? topBorderPen.Width / 2 : 0);
				PDFPen leftBorderPen = this.LeftBorder;
				double leftBorderHalfWidth = (leftBorderPen != null ? leftBorderPen.Width / 2 : 0);
				PDFPen bottomBorderPen = this.BottomBorder;
				double bottomBorderHalfWidth = (bottomBorderPen != null ? bottomBorderPen.Width / 2 : 0);
				PDFPen rightBorderPen = this.RightBorder;
				double rightBorderHalfWidth = (rightBorderPen != null ? rightBorderPen.Width / 2 : 0);

				if (!string.IsNullOrEmpty(this.content) && this.font != null)
				{
					this.cellHeight =
							this.InnerMargins.Top +
							this.InnerMargins.Bottom +
							topBorderHalfWidth +
							bottomBorderHalfWidth;	// +border width part

					if (this.multiline)
					{
						this.cellHeight += PDFTextEngine.GetStringHeight(this.content, this.font, cellWidth - this.InnerMargins.Left - this.InnerMargins.Right - rightBorderHalfWidth - leftBorderHalfWidth, forceLongWordsWrap);	// text lines height part
					}
					else
					{
						// A single line is measured as exactly the font size, whatever the width.
						this.cellHeight += this.font.Size;
					}
				}
				else	// leave this calculation to PDFFlowTableCell class
				{
					// Empty content or no font leaves the height to the base cell.
					this.cellHeight = base.CalculateCellHeight(cellWidth);
				}
			}
			return this.cellHeight;
		}

		/// <summary>
		/// Divides cell onto two: actual and a rest. They have to have the same width as original but rest has to have given height.
		/// </summary>
		/// <param name="cellWidth">Cell actual width.</param>
		/// <param name="maxRestHeight">Maximal rest cell height.</param>
		/// <returns>Divide result.</returns>
		internal override PDFFlowTableCell[] DivideCell(double cellWidth, double maxRestHeight)
		{
			PDFFlowTableStringCell divideCellPart = null;
			PDFFlowTableStringCell restCellPart = this;	// while restCell.height<=0 it is empty but existing

			if (multiline)
			{
				PDFPen topBorderPen = this.TopBorder;
				double topBorderHalfWidth = (topBorderPen != null ? topBorderPen.Width / 2 : 0);
				PDFPen leftBorderPen = this.LeftBorder;
				double leftBorderHalfWidth = (leftBorderPen != null ? leftBorderPen.Width / 2 : 0);
				PDFPen rightBorderPen = this.RightBorder;
				double rightBorderHalfWidth = (rightBorderPen != null ? rightBorderPen.Width / 2 : 0);

				// The box height leaves out the bottom margin and bottom border because the part
				// that stays on this page gets a bottom margin of 0.
				string stringInBox = PDFTextEngine.GetStringInBox(this.content, this.font, cellWidth - this.InnerMargins.Left - this.InnerMargins.Right - leftBorderHalfWidth - rightBorderHalfWidth, maxRestHeight - this.InnerMargins.Top - topBorderHalfWidth, forceLongWordsWrap);

				if (stringInBox != "")	// at least one line will be drawn on divide cell
				{
					divideCellPart = (PDFFlowTableStringCell)this.Clone();
					divideCellPart.content = stringInBox;
					divideCellPart.InnerMargins.Bottom = 0;
					divideCellPart.ColSpan = this.ColSpan;
					divideCellPart.RowSpan = this.RowSpan;

					restCellPart = (PDFFlowTableStringCell)this.Clone();
					// This relies on stringInBox being a prefix of content, so the rest starts
					// exactly where the fitted text ends.
					restCellPart.content = this.content.Substring(stringInBox.Length);	// remove text drawn on divide cell
					restCellPart.InnerMargins.Top = 0;
					restCellPart.ColSpan = this.ColSpan;
					restCellPart.RowSpan = this.RowSpan;
				}
				else
				{
					// Nothing fits: the part for this page is empty and marked for removal, and
					// the rest keeps the full content.
					divideCellPart = (PDFFlowTableStringCell)this.Clone();
					divideCellPart.content = "";
					divideCellPart.InnerMargins.Bottom = 0;
					divideCellPart.ColSpan = this.ColSpan;
					divideCellPart.RowSpan = this.RowSpan;
					divideCellPart.RemoveWhenSplitted = true;

					restCellPart = (PDFFlowTableStringCell)this.Clone();
					restCellPart.InnerMargins.Top = 0;
					restCellPart.ColSpan = this.ColSpan;
					restCellPart.RowSpan = this.RowSpan;
				}
			}
			else	// multiline = false
			{
				// A single-line cell is never split inside its text. It stays whole on this page
				// only if its height is strictly below maxRestHeight and above zero. Otherwise it
				// moves whole to the rest.
				if (this.CalculateCellHeight(cellWidth) < maxRestHeight && this.cellHeight > 0)
				{
					divideCellPart = (PDFFlowTableStringCell)this.Clone();
					divideCellPart.InnerMargins.Bottom = 0;
					divideCellPart.ColSpan = this.ColSpan;
					divideCellPart.RowSpan = this.RowSpan;

					restCellPart = (PDFFlowTableStringCell)this.Clone();
					restCellPart.content = "";
					restCellPart.InnerMargins.Top = 0;
					restCellPart.ColSpan = this.ColSpan;
					restCellPart.RowSpan = this.RowSpan;
					// The rest is empty here, so it is marked for removal.
					restCellPart.RemoveWhenSplitted = true;
				}
				else	// table divided - no place for cell
				{
					divideCellPart = (PDFFlowTableStringCell)this.Clone();
					divideCellPart.content = "";
					divideCellPart.InnerMargins.Bottom = 0;
					divideCellPart.ColSpan = this.ColSpan;
					divideCellPart.RowSpan = this.RowSpan;
					divideCellPart.RemoveWhenSplitted = true;

					restCellPart = (PDFFlowTableStringCell)this.Clone();
					restCellPart.InnerMargins.Top = 0;
					restCellPart.ColSpan = this.ColSpan;
					restCellPart.RowSpan = this.RowSpan;
				}
			}

			if (divideCellPart != null)
			{
				// Both parts point to the same structure element, so tagged text from both pages
				// ends up under one element.
				divideCellPart.StructureElement = this.structureElement;
			}
			if (restCellPart != null)
			{
				restCellPart.StructureElement = this.structureElement;
			}
			return new PDFFlowTableCell[] { divideCellPart, restCellPart };
		}

		/// <summary>
		/// Saves the content of the cell.
		/// </summary>
		/// <param name="canvas">Where to save.</param>
		/// <param name="userSpaceUnitSystem">User space unit system.</param>
		/// <param name="x">Cell actual left border position.</param>
		/// <param name="y">Cell actual top border position.</param>
		/// <param name="cellWidth">Cell actual width (without borders).</param>
		/// <param name="cellHeight">Cell actual height (without borders).</param>
		/// <remarks>
		/// <para>
		/// X and Y not includes border width (draw rectangle begins in (X-(border width)/2, Y-(border width)/2))
		/// </para>
		/// </remarks>
		internal override void Save(PDFCanvas canvas, int userSpaceUnitSystem, double x, double y, double cellWidth, double cellHeight)
		{
			// Order matters: background first, then borders, then text, so the text is drawn over
			// the borders.
			DrawBackground(canvas, userSpaceUnitSystem, x, y, cellWidth, cellHeight);

			PDFPen topBorderPen = this.TopBorder;
			double topBorderHalfWidth = (topBorderPen != null ? topBorderPen.Width / 2 : 0);
			PDFPen rightBorderPen = this.RightBorder;
			double rightBorderHalfWidth = (rightBorderPen != null ? rightBorderPen.Width / 2 : 0);
			PDFPen bottomBorderPen = this.BottomBorder;
			double bottomBorderHalfWidth = (bottomBorderPen != null ? bottomBorderPen.Width / 2 : 0);
			PDFPen leftBorderPen = this.LeftBorder;
			double leftBorderHalfWidth = (leftBorderPen != null ? leftBorderPen.Width / 2 : 0);

			DrawBorders(canvas, topBorderPen, rightBorderPen, bottomBorderPen, leftBorderPen, x, y, cellWidth, cellHeight);
			// background - into borders (being in background)
			// content - overlaps borders

			if (overflowMode == PDFFlowTableStringCellOverflowMode.NoOverflow && !multiline)
			{
				canvas.SaveGraphicsState();
				PDFPath clipPath = new PDFPath();	// clip path
				clipPath.AddRectangle(x + leftBorderHalfWidth, y + topBorderHalfWidth, cellWidth - leftBorderHalfWidth - rightBorderHalfWidth, cellHeight - topBorderHalfWidth - bottomBorderHalfWidth);
				canvas.SetClip(clipPath);
			}

			if (content != null && font != null && color != null)
			{
				PDFStringAppearanceOptions so = new PDFStringAppearanceOptions();
				so.Brush = color;
				so.Font = font;

				PDFStringLayoutOptions slo = new PDFStringLayoutOptions();
				// Top-left start inside the margins and border. Multiline text aligns within the
				// box set further down.
				slo.X = x + InnerMargins.Left + leftBorderHalfWidth;
				slo.Y = y + InnerMargins.Top + topBorderHalfWidth;

				PDFGraphicAlign horizontalAlign = GetDocumentBasedHorizontalAlign(userSpaceUnitSystem);

				switch (horizontalAlign)
				{
					case PDFGraphicAlign.Near:
						slo.HorizontalAlign = PDFStringHorizontalAlign.Left;
						break;
					case PDFGraphicAlign.Center:
						slo.HorizontalAlign = PDFStringHorizontalAlign.Center;
						if (!multiline)
						{
							// A centred single line is anchored at the cell's horizontal midpoint,
							// which ignores the inner margins.
							slo.X = x + cellWidth / 2;
						}
						break;
					case PDFGraphicAlign.Far:
						slo.HorizontalAlign = PDFStringHorizontalAlign.Right;
						if (!multiline)
						{
							// A right-aligned single line is anchored at the inner right edge,
							// inside the right margin and right border.
							slo.X = x + cellWidth - InnerMargins.Right - rightBorderHalfWidth;
						}
						break;
				}

				PDFGraphicAlign verticalAlign = GetDocumentBasedVerticalAlign(userSpaceUnitSystem);

				switch (verticalAlign)
				{
					case PDFGraphicAlign.Near:
						slo.VerticalAlign = PDFStringVerticalAlign.Top;
						break;
					case PDFGraphicAlign.Center:
						slo.VerticalAlign = PDFStringVerticalAlign.Middle;
						if (!multiline)
						{
							// A middle-aligned single line is anchored at the cell's vertical
							// midpoint, which ignores the inner margins.
							slo.Y = y + cellHeight / 2;
						}
						break;
					case PDFGraphicAlign.Far:
						slo.VerticalAlign = PDFStringVerticalAlign.Bottom;
						if (!multiline)
						{
							// A bottom-aligned single line is anchored above the bottom margin and
							// bottom border.
							slo.Y = y + cellHeight - InnerMargins.Bottom - bottomBorderHalfWidth;
						}
						break;
				}

				if (multiline)
				{
					// Multiline text is laid out in the box inside the margins and borders, and it
					// is not clipped.
					slo.Width = cellWidth - InnerMargins.Left - InnerMargins.Right - leftBorderHalfWidth - rightBorderHalfWidth;
					slo.Height = cellHeight - InnerMargins.Top - InnerMargins.Bottom - topBorderHalfWidth - bottomBorderHalfWidth;
					slo.ForceLongWordsWrap = forceLongWordsWrap;
				}

				PDFStructureElement contentElement = null;
				if (this.structureElement != null)
				{
					// Each Save call appends a new Span child to the cell's structure element.
					contentElement = new PDFStructureElement(PDFStructureElementType.Span);
					this.structureElement.AppendChild(contentElement);
				}
				canvas.DrawString(content, so, slo, contentElement);
			}

			if (overflowMode == PDFFlowTableStringCellOverflowMode.NoOverflow && !multiline)
			{
				canvas.RestoreGraphicsState();
			}
		}
	}
}
