/*
 * Sizes, paginates and draws one table cell that shows a form XObject. CloseNode asks
 * ComputeFormXObjectFrame for the drawn size (frame) at a given cell width and adds margins and
 * half border widths to get the cell height; frame and cellHeight are cached per width.
 * SortCommand then paints the background and borders and places the XObject inside the cell by
 * alignment, reading frame as CloseNode left it. RemoveMenu splits the cell in two when a row
 * breaks, and the copy constructor is the base of every copy it makes. When the cell has a
 * structure element, drawing also adds a tagged figure with a bounding box.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.LogicalStructure;


namespace GARSALIX.Components.PDF4NET.FlowDocument 
{
	public class PDFFlowTableFormXObjectCell : PDFFlowTableCell 
	{
		private PDFFormXObject content;
		private double formXObjectWidth;
		private double formXObjectHeight;

		/// <summary>
		/// Drawn size of the XObject; only ComputeFormXObjectFrame writes it, and SortCommand reads
		/// it, so CloseNode must run for the current width before drawing.
		/// </summary>
		private PDFSize frame = new PDFSize();
		/// <summary>
		/// Cell width that frame was last computed for; starts at 0.
		/// </summary>
		private double lastWidthForFormXObjectFrame;
               
		public PDFFlowTableFormXObjectCell () : this((PDFFormXObject)null) 
		{
		}

		public PDFFlowTableFormXObjectCell (PDFFormXObject content) 
		{
			this.content = content;
		}

		/// <summary>
		/// Content is assigned, not copied, while margins and borders are built as new objects, so
		/// RemoveMenu can zero a copy's margins without touching this cell. EnableOutline is copied
		/// only when the source has borders.
		/// </summary>
		public PDFFlowTableFormXObjectCell (PDFFlowTableFormXObjectCell source) 
		{
			content = source.content;
			formXObjectWidth = source.formXObjectWidth;
			formXObjectHeight = source.formXObjectHeight;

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
                     
			ColSpan = source.ColSpan;
			RowSpan = source.RowSpan;
		}

		/// <summary>
		/// Always false here, so this cell never makes its row's ClearEditor true.
		/// </summary>
		internal override bool DeployAction 
		{ 
			get 
			{ 
				return false; 
			} 
		}

		public PDFFormXObject Content 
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
		/// Zero means no fixed width, and the width then comes from the content's aspect ratio; a
		/// negative value throws.
		/// </summary>
		public double FormXObjectWidth 
		{
			get 
			{
				return formXObjectWidth;
			}
			set 
			{
				if (value < 0) 
				{
					throw new ArgumentOutOfRangeException("FormXObjectWidth");
				}
				formXObjectWidth = value;
			}
		}
      
		public double FormXObjectHeight 
		{
			get 
			{
				return formXObjectHeight;
			}
			set 
			{
				if (value < 0) 
				{
					throw new ArgumentOutOfRangeException("FormXObjectHeight");
				}
				formXObjectHeight = value;
			}
		}
      
		/// <summary>
		/// Subtracts margins and border half-widths from the cell width, then sizes the frame from
		/// whatever fixed width or height was set. Example: width 200, margins 5 and 5, offsets 0.5
		/// and 0.5 give availableWidth 189.
		/// </summary>
		private void ComputeFormXObjectFrame (double width, double leftWidth, double rightWidth) 
		{
			if (width != lastWidthForFormXObjectFrame) 
			{
				lastWidthForFormXObjectFrame = width;
				double availableWidth	= width - InnerMargins.Left - InnerMargins.Right	- leftWidth	- rightWidth;

				// With both sizes set, only the width is clamped to the space, so the aspect ratio
				// can change; content is not needed.
				if (formXObjectWidth > 0 && formXObjectHeight > 0) 
				{
					frame = new PDFSize((formXObjectWidth > availableWidth) ? availableWidth : formXObjectWidth, formXObjectHeight);
				} 
				else 
				{
					// With no content and not both sizes set, frame keeps its earlier value.
					if (content != null) 
					{
						// Example: a 400 by 200 XObject gives ratio 2; a fixed width of 300 clamps
						// to 189 and gets height 94.5.
						double ratio = content.Width/content.Height;
						if (formXObjectWidth > 0) 
						{
							frame = new PDFSize((formXObjectWidth > availableWidth) ? availableWidth : formXObjectWidth, 0);
							frame.Height = frame.Width/ratio;
						} 
						else if (formXObjectHeight > 0) 
						{
							// Fixed height 50 at ratio 2 gives width 100; if that is wider than
							// the space, the width is clamped and the height shrinks to match.
							frame = new PDFSize(formXObjectHeight*ratio, formXObjectHeight);
							if (frame.Width > availableWidth) 
							{
								frame.Width = availableWidth;
								frame.Height = frame.Width/ratio;
							}
						} 
						else 
						{
							// With no size set, the XObject fills the available width.
							frame = new PDFSize(availableWidth, availableWidth/ratio);
						}
					}
				}
			}
		}
              
		internal override PDFFlowTableCell EnableFunction () 
		{
			return new PDFFlowTableFormXObjectCell(this);
		}

		/// <summary>
		/// Returns a clone with the content removed and everything else as Clone leaves it.
		/// </summary>
		internal override PDFFlowTableCell CleanConnection () 
		{
			PDFFlowTableFormXObjectCell emptyCell = Clone() as PDFFlowTableFormXObjectCell;
			emptyCell.content = null;
			return emptyCell;
		}

		/// <summary>
		/// Example: frame height 50, top and bottom margins 2, and 1-point top and bottom borders
		/// give 50 + 2 + 2 + 0.5 + 0.5 = 55.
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
				ComputeFormXObjectFrame(width, leftOffset, rightOffset);
				cellHeight = frame.Height + InnerMargins.Top + InnerMargins.Bottom + topOffset
					+ bottomOffset;
			}
			return cellHeight;
		}
                
		/// <summary>
		/// If the cell fits under maxHeight, the first part keeps the XObject and the second is an
		/// empty continuation. Otherwise the first part is empty and the XObject moves on whole,
		/// because it is never cut. The part without content gets InsertTreeNode. Both parts lose
		/// the margin at the break and share this cell's structure element.
		/// </summary>
		internal override PDFFlowTableCell[] RemoveMenu (double width, double maxHeight) 
		{
			PDFFlowTableFormXObjectCell cell1 = null;
			PDFFlowTableFormXObjectCell cell2 = this;
			if (GetHeight(width) < maxHeight) 
			{
				cell1 = new PDFFlowTableFormXObjectCell(this);
				cell1.InnerMargins.Bottom = 0;
				cell1.ColSpan = ColSpan;
				cell1.RowSpan = RowSpan;
                    
				cell2 = new PDFFlowTableFormXObjectCell (this);
				cell2.content = null;
				cell2.InnerMargins.Top = 0;
				cell2.ColSpan = ColSpan;
				cell2.RowSpan = RowSpan;
                   
				cell2.InsertTreeNode = true;
			} 
			else 
			{
				cell1 = new PDFFlowTableFormXObjectCell (this);
				cell1.content = null;
				cell1.InnerMargins.Bottom = 0;
				cell1.ColSpan = ColSpan;
				cell1.RowSpan = RowSpan;
				cell1.InsertTreeNode = true;
                   
				cell2 = new PDFFlowTableFormXObjectCell(this);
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
				// Near alignment is the default: inside the left and top margins and the border
				// half-widths.
				double xFormXObject = xpos + InnerMargins.Left + leftOffset;
				double yFormXObject = ypos + InnerMargins.Top + topOffset;
                     
				PDFGraphicAlign horizontalAlign = GetHorizontalAlign(rowSpan);
				switch (horizontalAlign) 
				{
					case PDFGraphicAlign.Center:
						// Centering uses the whole cell width and ignores margins. Example: xpos
						// 10, width 200, frame width 100 gives x = 60.
						xFormXObject = xpos + width/2 - frame.Width/2;
						break;
					case PDFGraphicAlign.Far:
						xFormXObject = xpos + width - InnerMargins.Right - rightOffset - frame.Width;
						break;
				}
				PDFGraphicAlign verticalAlign = GetVerticalAlign(rowSpan);
				switch (verticalAlign) 
				{
					case PDFGraphicAlign.Center:
						yFormXObject = ypos + height/2 - frame.Height/2;
						break;
					case PDFGraphicAlign.Far:
						yFormXObject = ypos + height - InnerMargins.Bottom - bottomOffset	- frame.Height;
						break;
				}
				PDFStructureElement cellElement = null;
				// Tagging happens only when the cell itself has a structure element. The XObject's
				// own element is reused when it has one; otherwise a Figure element is opened
				// around the drawing.
				if (structureElement != null) 
				{
					if (content.StructureElement != null) 
					{
						cellElement = content.StructureElement;
					} 
					else 
					{
						cellElement = new PDFStructureElement("Figure");
						cellElement.ActualText = "Form XObject";
						cellElement.AlternateDescription = "Form XObject";
						canvas.BeginStructureElement(cellElement);
					}
					structureElement.AppendChild(cellElement);
				}
                  
				canvas.DrawFormXObject(content, xFormXObject, yFormXObject,frame.Width,frame.Height);
				if (cellElement != null) 
				{
					// The bounding box attribute is added only when drawing onto a page; it
					// converts the display rectangle to standard page coordinates.
					PDFPage page = canvas.Surface as PDFPage;
					if (page != null) 
					{
						PDFStandardRectangle bbox = page.ConvertDisplayRectangleToStandardRectangle(new PDFDisplayRectangle(xFormXObject, yFormXObject, frame.Width, frame.Height));
						PDFStructureElementAttribute attr = new PDFStructureElementAttribute();
						attr.CosDictionary[PDFNames.BBox] = bbox.Clone();
						if (cellElement.Attributes == null) 
						{
							cellElement.Attributes = new PDFStructureElementAttributeCollection();
						}
						cellElement.Attributes.Add(attr);
					}
					// Closes only the element opened above, matching the Begin call.
					if (content.StructureElement == null) 
					{
						canvas.EndStructureElement();
					}
				}
			}
		}
	}
}
