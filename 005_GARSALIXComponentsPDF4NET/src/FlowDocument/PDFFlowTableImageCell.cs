/*
 * Sizes, paginates and draws one table cell that shows an image, following the same path as the
 * form XObject cell. CloseNode gets the image's drawn size from ComputeImageFrame for a cell
 * width, then adds margins and half border widths; both results are cached by width. SortCommand
 * draws the background, borders and image at the aligned position, using the frame computed last.
 * RemoveMenu uses the copy constructor to build the two parts of a cell split across a break. The
 * copy constructor also copies frame, so a copy can be drawn with the source's last size.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.LogicalStructure;


namespace GARSALIX.Components.PDF4NET.FlowDocument 
{
	public class PDFFlowTableImageCell : PDFFlowTableCell 
	{
		private PDFImage content;
		private double imageWidth;
		private double imageHeight;

		/// <summary>
		/// Drawn image size, written by ComputeImageFrame and read by SortCommand.
		/// </summary>
		private PDFSize frame = new PDFSize();
		/// <summary>
		/// Width the frame was computed for; a matching width skips recomputation.
		/// </summary>
		private double lastWidthForImageFrame;
               
		public PDFFlowTableImageCell () : this((PDFImage)null) 
		{
		}

		public PDFFlowTableImageCell (PDFImage content) 
		{
			this.content = content;
		}

		/// <summary>
		/// The image is shared by reference; margins, borders and frame are new objects, so a
		/// copy's margins can change without affecting the source.
		/// </summary>
		public PDFFlowTableImageCell (PDFFlowTableImageCell source) 
		{
			content = source.content;
			imageWidth = source.ImageWidth;
			imageHeight = source.imageHeight;

			Background = source.Background;
			InnerMargins = new PDFFlowContentMargins(source.InnerMargins);

			if (source.Borders != null) 
			{
				Borders = new PDFFlowContentBorders(source.Borders);
				EnableOutline = source.EnableOutline;
			}

			HorizontalAlign = source.HorizontalAlign;
			CopyCondition = false;
			VerticalAlign = source.VerticalAlign;
			HideFile = false;
                     
			frame = new PDFSize(source.frame.Width, source.frame.Height);
			ColSpan = source.ColSpan;
			RowSpan = source.RowSpan;
		}

		/// <summary>
		/// Always false, so image cells never turn on the row's ClearEditor.
		/// </summary>
		internal override bool DeployAction 
		{ 
			get 
			{ 
				return false; 
			} 
		}

		public PDFImage Content 
		{
			get 
			{
				return content;
			}
			set 
			{
				content = value;
			}
		}
		/// <summary>
		/// Zero leaves the width to the image's aspect ratio; negative values throw.
		/// </summary>
		public double ImageWidth 
		{
			get 
			{
				return imageWidth;
			}
			set 
			{
				if (value < 0) 
				{
					throw new ArgumentOutOfRangeException("ImageWidth");
				}
				imageWidth = value;
			}
		}
      
		public double ImageHeight 
		{
			get 
			{
				return imageHeight;
			}
			set 
			{
				if (value < 0) 
				{
					throw new ArgumentOutOfRangeException("ImageHeight");
				}
				imageHeight = value;
			}
		}
      
		/// <summary>
		/// Example: cell width 150, margins 4 and 4, no borders give availableWidth 142. Fixed
		/// sizes are clamped to that width.
		/// </summary>
		private void ComputeImageFrame (double width, double leftWidth, double rightWidth) 
		{
			if (width != lastWidthForImageFrame) 
			{
				lastWidthForImageFrame = width;
				double availableWidth	= width - InnerMargins.Left - InnerMargins.Right	- leftWidth	- rightWidth;

				// Both sizes fixed: the height stays as given even when the width is clamped, so
				// the image may be stretched.
				if (imageWidth > 0 && imageHeight > 0) 
				{
					frame = new PDFSize((imageWidth > availableWidth) ? availableWidth : imageWidth, imageHeight);
				} 
				else 
				{
					if (content != null) 
					{
						// The double cast keeps the division in floating point. Example: a 300 by
						// 100 image gives ratio 3.
						double ratio = content.Width / (double) content.Height;
						if (imageWidth > 0) 
						{
							// Fixed width 90 at ratio 3 gives height 30; a fixed width of 200
							// clamps to 142 and gives height about 47.3.
							frame = new PDFSize((imageWidth > availableWidth) ? availableWidth : imageWidth, 0);
							frame.Height = frame.Width/ratio;
						} 
						else if (imageHeight > 0) 
						{
							// Fixed height 60 at ratio 3 gives width 180, which exceeds 142, so
							// the frame becomes 142 by about 47.3.
							frame = new PDFSize(imageHeight*ratio, imageHeight);
							if (frame.Width > availableWidth) 
							{
								frame.Width = availableWidth;
								frame.Height = frame.Width/ratio;
							}
						} 
						else 
						{
							// No fixed size: the image spans the full available width at its own
							// ratio.
							frame = new PDFSize(availableWidth, availableWidth/ratio);
						}
					}
				}
			}
		}
              
		internal override PDFFlowTableCell EnableFunction () 
		{
			return new PDFFlowTableImageCell(this);
		}

		/// <summary>
		/// A clone without the image; other settings come from Clone.
		/// </summary>
		internal override PDFFlowTableCell CleanConnection () 
		{
			PDFFlowTableImageCell emptyCell = Clone() as PDFFlowTableImageCell;
			emptyCell.content = null;
			return emptyCell;
		}

		/// <summary>
		/// The height is the frame height plus the top and bottom margins and half of each
		/// horizontal border pen's width; the cached value is returned while the width is
		/// unchanged.
		/// </summary>
		internal override double CloseNode (double width) 
		{
			if (widthForCellHeight != width) 
			{
				widthForCellHeight = width;
				cellHeight = 0;
				PDFPen topBorder = GetTopBorderPen();
				double topOffset = (topBorder != null) ? topBorder.Width/2 : 0;
				PDFPen rightBorder = GetRightBorderPen();
				double rightOffset = (rightBorder != null) ? rightBorder.Width/2 : 0;
				PDFPen bottomBorder = GetBottomBorderPen();
				double bottomOffset = (bottomBorder != null) ? bottomBorder.Width/2 : 0;
				PDFPen leftBorder = GetLeftBorderPen();
				double leftOffset = (leftBorder != null) ? leftBorder.Width/2 : 0;
				ComputeImageFrame(width, leftOffset, rightOffset);
				cellHeight = frame.Height + InnerMargins.Top + InnerMargins.Bottom + topOffset
					+ bottomOffset;
			}
			return cellHeight;
		}
                
		/// <summary>
		/// A cell that fits under maxHeight keeps its image in the first part and leaves an empty
		/// second part. One that does not fit pushes the image whole into the second part. The
		/// empty part is flagged with InsertTreeNode. The margin at the break is set to zero on
		/// each side.
		/// </summary>
		internal override PDFFlowTableCell[] RemoveMenu (double width, double maxHeight) 
		{
			PDFFlowTableImageCell cell1 = null;
			PDFFlowTableImageCell cell2 = this;
			if (GetHeight(width) < maxHeight) 
			{
				cell1 = new PDFFlowTableImageCell(this);
				cell1.InnerMargins.Bottom = 0;
				cell1.ColSpan = ColSpan;
				cell1.RowSpan = RowSpan;
                    
				cell2 = new PDFFlowTableImageCell (this);
				cell2.content = null;
				cell2.InnerMargins.Top = 0;
				cell2.ColSpan = ColSpan;
				cell2.RowSpan = RowSpan;
				cell2.InsertTreeNode = true;
			} 
			else 
			{
				cell1 = new PDFFlowTableImageCell (this);
				cell1.content = null;
				cell1.InnerMargins.Bottom = 0;
				cell1.ColSpan = ColSpan;
				cell1.RowSpan = RowSpan;
				cell1.InsertTreeNode = true;
                   
				cell2 = new PDFFlowTableImageCell(this);
				cell2.InnerMargins.Top = 0;
				cell2.ColSpan = ColSpan;
				cell2.RowSpan = RowSpan;
			}
                                  
			if (cell1 != null) 
			{
				cell1.StructureElement = structureElement;
			}
			if (cell2 != null) 
			{
				cell2.StructureElement = structureElement;
			}
                                  
			return new PDFFlowTableCell[] {cell1, cell2};
		}

		internal override void SortCommand (PDFCanvas canvas, int rowSpan, double xpos, double ypos, double width, double height) 
		{
			this.BackgroundDraw(canvas, rowSpan, xpos, ypos, width, height);

			PDFPen topBorder = GetTopBorderPen();
			double topOffset = (topBorder != null) ? topBorder.Width/2 : 0;
			PDFPen rightBorder = GetRightBorderPen();
			double rightOffset = (rightBorder != null) ? rightBorder.Width/2 : 0;
			PDFPen bottomBorder = GetBottomBorderPen();
			double bottomOffset = (bottomBorder != null) ? bottomBorder.Width/2 : 0;
			PDFPen leftBorder = GetLeftBorderPen();
			double leftOffset = (leftBorder != null) ? leftBorder.Width/2 : 0;
			BorderDraw(canvas, topBorder, rightBorder, bottomBorder, leftBorder, xpos, ypos, width, height);
			if (content != null) 
			{
				// The default position is the top-left corner inside the margins and border
				// half-widths.
				double xImage = xpos + InnerMargins.Left + leftOffset;
				double yImage = ypos + InnerMargins.Top + topOffset;
                     
				PDFGraphicAlign horizontalAlign = GetHorizontalAlign(rowSpan);
				switch (horizontalAlign) 
				{
					case PDFGraphicAlign.Center:
						xImage = xpos + width/2 - frame.Width/2;
						break;
					case PDFGraphicAlign.Far:
						// Far alignment puts the image's right edge at the right margin, inside
						// the border.
						xImage = xpos + width - InnerMargins.Right - rightOffset - frame.Width;
						break;
				}
				PDFGraphicAlign verticalAlign = GetVerticalAlign(rowSpan);
				switch (verticalAlign) 
				{
					case PDFGraphicAlign.Center:
						// Vertical centering uses the full cell height. Example: ypos 0, height
						// 80, frame height 40 gives y = 20.
						yImage = ypos + height/2 - frame.Height/2;
						break;
					case PDFGraphicAlign.Far:
						yImage = ypos + height - InnerMargins.Bottom - bottomOffset	- frame.Height;
						break;
				}
				PDFStructureElement cellElement = null;
				// A Figure element is opened only when the image has no structure element of its
				// own; either way the element becomes a child of the cell's element.
				if (structureElement != null) 
				{
					if (content.StructureElement != null) 
					{
						cellElement = content.StructureElement;
					} 
					else 
					{
						cellElement = new PDFStructureElement("Figure");
						cellElement.ActualText = "Image";
						cellElement.AlternateDescription = "Image";
						canvas.BeginStructureElement(cellElement);
					}
					structureElement.AppendChild(cellElement);
				}
                  
				canvas.DrawImage(content, xImage, yImage,frame.Width,frame.Height);
				if (cellElement != null) 
				{
					// The BBox attribute is written only when the canvas draws onto a page.
					PDFPage page = canvas.Surface as PDFPage;
					if (page != null) 
					{
						PDFStandardRectangle bbox = page.ConvertDisplayRectangleToStandardRectangle(new PDFDisplayRectangle(xImage, yImage, frame.Width, frame.Height));
						PDFStructureElementAttribute attr = new PDFStructureElementAttribute();
						attr.CosDictionary[PDFNames.BBox] = bbox.Clone();
						if (cellElement.Attributes == null) 
						{
							cellElement.Attributes = new PDFStructureElementAttributeCollection();
						}
						cellElement.Attributes.Add(attr);
					}
					if (content.StructureElement == null) 
					{
						canvas.EndStructureElement();
					}
				}
			}
		}
	}
}
