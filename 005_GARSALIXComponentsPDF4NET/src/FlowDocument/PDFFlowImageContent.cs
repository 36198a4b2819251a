/*
 * Places one image in a flow document and aligns it inside the given box. Its size comes from
 * fixed dimensions, from percentages, or from fitting it to the available space. UpdateTemplate
 * does the layout, filling three rectangles (image; image plus inner margins; that plus outer
 * margins) and returning a status. GetContentHeight and DisconnectConfig reset the pass counter
 * through CloneMethod, run one layout and read those results. UnregisterPlugin draws from the
 * rectangles, and ReduceIcon links the image into the structure tree. An image is never split: it
 * goes whole to the current area or whole to the next.
 */
using System;
using GARSALIX.Components.PDF4NET.FlowDocument;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
	public class PDFFlowImageContent : PDFFlowContent
	{
		private PDFImage image;

		/// <summary>
		/// Holds the last status from UpdateTemplate: 1 when placed, or -1 when it did not fit on a
		/// first pass.
		/// </summary>
		private int layoutResult;

		/// <summary>
		/// Counts UpdateTemplate calls since the last CloneMethod; overflow is reported only while
		/// it is 1.
		/// </summary>
		private int layoutPassCount;

		private bool sizeIsRelative;

		private double imageWidth;

		private double imageHeight;

		private PDFGraphicAlign horizontalAlign;

		private PDFGraphicAlign verticalAlign;

		/// <summary>
		/// Zero width and height make UpdateTemplate fit the image to the available space.
		/// </summary>
		public PDFFlowImageContent(PDFImage image) : this(image, 0.0, 0.0)
		{
		}

		public PDFFlowImageContent(PDFImage image, double imageWidth, double imageHeight)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}
			this.image = image;
			this.imageWidth = imageWidth;
			this.imageHeight = imageHeight;
			this.layoutPassCount = 0;
			this.sizeIsRelative = false;
			this.horizontalAlign = PDFGraphicAlign.Near;
			this.verticalAlign = PDFGraphicAlign.Near;
		}

		public bool SizeIsRelativeToAvailableSpace
		{
			get
			{
				return this.sizeIsRelative;
			}
			set
			{
				this.sizeIsRelative = value;
			}
		}

		public double ImageWidth
		{
			get
			{
				return this.imageWidth;
			}
			set
			{
				if (value < 0.0)
				{
					throw new ArgumentOutOfRangeException("Width");
				}
				this.imageWidth = value;
			}
		}

		public double ImageHeight
		{
			get
			{
				return this.imageHeight;
			}
			set
			{
				if (value < 0.0)
				{
					throw new ArgumentOutOfRangeException("Height");
				}
				this.imageHeight = value;
			}
		}

		public PDFGraphicAlign HorizontalAlign
		{
			get
			{
				return this.horizontalAlign;
			}
			set
			{
				this.horizontalAlign = value;
			}
		}

		public PDFGraphicAlign VerticalAlign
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

		/// <summary>
		/// Recomputes only when width differs from the cached widthForContentHeight. The layout
		/// uses a very large height instead of a real limit and resets the pass counter afterwards.
		/// It returns the outer rectangle's height, which is the image height plus the inner and
		/// outer vertical margins.
		/// </summary>
		public override double GetContentHeight(double width)
		{
			if (this.widthForContentHeight != width)
			{
				this.widthForContentHeight = width;
				double usedHeight = 0.0;
				PDFDisplayRectangle[] rectangles = new PDFDisplayRectangle[]
				{
					new PDFDisplayRectangle(),
					new PDFDisplayRectangle(),
					new PDFDisplayRectangle()
				};
				this.CloneMethod();
				int status = this.UpdateTemplate(0.0, 0.0, width, 9.99999999E+08, rectangles, ref usedHeight);
				this.layoutPassCount = 0;
				this.contentHeight = rectangles[2].Height;
			}
			return this.contentHeight;
		}

		internal override PDFGraphicAlign ToggleDrive()
		{
			return this.horizontalAlign;
		}

		/// <summary>
		/// Returns {this, null} when the image fits in width by height. Returns {null, this} when
		/// UpdateTemplate reports -1, so the caller moves the whole image on.
		/// </summary>
		internal override PDFFlowContent[] DisconnectConfig(double width, double height)
		{
			PDFFlowContent[] result = new PDFFlowContent[2];
			double usedHeight = 0.0;
			PDFDisplayRectangle[] rectangles = new PDFDisplayRectangle[]
			{
				new PDFDisplayRectangle(),
				new PDFDisplayRectangle(),
				new PDFDisplayRectangle()
			};
			this.CloneMethod();
			int status = this.UpdateTemplate(0.0, 0.0, width, height, rectangles, ref usedHeight);
			this.layoutPassCount = 0;
			if (status == 1)
			{
				result[0] = this;
				result[1] = null;
			}
			else
			{
				result[0] = null;
				result[1] = this;
			}
			return result;
		}

		internal override void CloneMethod()
		{
			this.layoutPassCount = 0;
		}

		/// <summary>
		/// With both dimensions zero, the image fills the width minus all horizontal margins and
		/// keeps its aspect ratio, shrinking to the height if needed. Example with no margins and a
		/// 200 by 100 image (ratio 2): in 500 by 400 the fitted height of 250 fits, giving 500 by
		/// 250. In 500 by 200 that height is too tall, so the width becomes 200 * 2 and the size is
		/// 400 by 200.
		/// </summary>
		internal override int UpdateTemplate(double left, double top, double width, double height, PDFDisplayRectangle[] rectangles, ref double usedHeight)
		{
			PDFPoint imagePosition = new PDFPoint();
			PDFSize imageSize = new PDFSize();
			PDFPoint boxPosition = new PDFPoint();
			PDFSize boxSize = new PDFSize();
			usedHeight = 0.0;
			this.layoutPassCount++;
			double aspectRatio = image.Width * 1.0 / image.Height;
			if (this.imageWidth == 0.0 && this.imageHeight == 0.0)
			{
				double availableWidth = width - this.InnerMargins.Left - this.InnerMargins.Right - this.OuterMargins.Left - this.OuterMargins.Right;
				double availableHeight = height - this.InnerMargins.Top - this.InnerMargins.Bottom - this.OuterMargins.Top - this.OuterMargins.Bottom;
				imageSize.Width = availableWidth;
				imageSize.Height = availableHeight;
				double fittedHeight = availableWidth / aspectRatio;
				if (fittedHeight > availableHeight)
				{
					imageSize.Width = availableHeight * aspectRatio;
				}
				else
				{
					imageSize.Height = fittedHeight;
				}
			}
			else
			{
				// When relative, sizes are percentages of the width and height passed in, so width
				// 500 and ImageWidth 50 give 250. A zero ImageHeight is then derived from the
				// width by the aspect ratio (250 / 2 = 125), or a zero ImageWidth from the height.
				if (this.sizeIsRelative)
				{
					imageSize.Width = width * this.imageWidth / 100.0;
					imageSize.Height = height * this.imageHeight / 100.0;
				}
				else
				{
					imageSize.Width = this.imageWidth;
					imageSize.Height = this.imageHeight;
				}
				if (this.imageHeight == 0.0)
				{
					imageSize.Height = imageSize.Width / aspectRatio;
				}
				else if (this.imageWidth == 0.0)
				{
					imageSize.Width = imageSize.Height * aspectRatio;
				}
			}
			// Overflow is checked only on the first pass since CloneMethod; later passes return 1
			// whatever the size. The height test runs only when the width fits, and it adds just
			// the top inner and outer margins to the image height.
			this.layoutResult = 1;
			if (imageSize.Width + this.InnerMargins.Left + this.InnerMargins.Right + this.OuterMargins.Left + this.OuterMargins.Right > width)
			{
				if (this.layoutPassCount == 1)
				{
					this.layoutResult = -1;
				}
			}
			else if (imageSize.Height + this.InnerMargins.Top + this.OuterMargins.Top > height && this.layoutPassCount == 1)
			{
				this.layoutResult = -1;
			}
			boxSize.Width = imageSize.Width + this.InnerMargins.Left + this.InnerMargins.Right;
			boxSize.Height = imageSize.Height + this.InnerMargins.Top + this.InnerMargins.Bottom;
			// Center is clamped so the image never starts left of its left margins. Far is
			// measured back from the right edge and is not clamped.
			switch (this.horizontalAlign)
			{
			case PDFGraphicAlign.Near:
				imagePosition.X = this.OuterMargins.Left + this.InnerMargins.Left;
				break;
			case PDFGraphicAlign.Center:
				imagePosition.X = (width - imageSize.Width) / 2.0;
				if (imagePosition.X < this.InnerMargins.Left + this.OuterMargins.Left)
				{
					imagePosition.X = this.InnerMargins.Left + this.OuterMargins.Left;
				}
				break;
			case PDFGraphicAlign.Far:
				imagePosition.X = width - imageSize.Width - this.InnerMargins.Right - this.OuterMargins.Right;
				break;
			}
			// Near reports the full box with all vertical margins as the used height; Center and
			// Far report the whole height given.
			switch (this.verticalAlign)
			{
			case PDFGraphicAlign.Near:
				imagePosition.Y = this.OuterMargins.Top + this.InnerMargins.Top;
				usedHeight = imageSize.Height + this.InnerMargins.Top + this.InnerMargins.Bottom + this.OuterMargins.Top + this.OuterMargins.Bottom;
				break;
			case PDFGraphicAlign.Center:
				imagePosition.Y = (height - imageSize.Height) / 2.0;
				if (imagePosition.Y < this.InnerMargins.Top + this.OuterMargins.Top)
				{
					imagePosition.Y = this.InnerMargins.Top + this.OuterMargins.Top;
				}
				usedHeight = height;
				break;
			case PDFGraphicAlign.Far:
				imagePosition.Y = height - imageSize.Height - this.InnerMargins.Bottom - this.OuterMargins.Bottom;
				usedHeight = height;
				break;
			}
			// Rectangle 0 is the image, 1 adds the inner margins and is where the background is
			// drawn, and 2 adds the outer margins. All three are offset by left and top.
			boxPosition.X = imagePosition.X - this.InnerMargins.Left;
			boxPosition.Y = imagePosition.Y - this.InnerMargins.Top;
			rectangles[0].Left = left + imagePosition.X;
			rectangles[0].Top = top + imagePosition.Y;
			rectangles[0].Width = imageSize.Width;
			rectangles[0].Height = imageSize.Height;
			rectangles[1].Left = left + boxPosition.X;
			rectangles[1].Top = top + boxPosition.Y;
			rectangles[1].Width = boxSize.Width;
			rectangles[1].Height = boxSize.Height;
			rectangles[2].Left = left + boxPosition.X - this.OuterMargins.Left;
			rectangles[2].Top = top + boxPosition.Y - this.OuterMargins.Top;
			rectangles[2].Width = boxSize.Width + this.OuterMargins.Left + this.OuterMargins.Right;
			rectangles[2].Height = boxSize.Height + this.OuterMargins.Top + this.OuterMargins.Bottom;
			return this.layoutResult;
		}

		/// <summary>
		/// Casts the canvas to PDFPageCanvas and its ResolveDisk to PDFPage. The background goes
		/// into rectangles[1] as artifact content. The image then goes into rectangles[0], wrapped
		/// in the structure element's marked content when GenerateMarkedContentSequence is set. The
		/// before and after handlers receive the same rectangles.
		/// </summary>
		internal override void UnregisterPlugin(PDFCanvas canvas, double x, double y, double width, double height, PDFDisplayRectangle[] rectangles)
		{
			this.OnBeforeContentDraw((canvas as PDFPageCanvas).ResolveDisk as PDFPage, rectangles);
			if (this.Background != null)
			{
				canvas.BeginArtifactMarkedContent();
				canvas.DrawRectangle(this.Background, rectangles[1].Left, rectangles[1].Top, rectangles[1].Width, rectangles[1].Height);
				canvas.EndMarkedContent();
			}
			if (base.structureElement != null)
			{
				if (base.structureElement.GenerateMarkedContentSequence)
				{
					canvas.BeginStructureElement(base.structureElement);
				}
				// When the element's children are an object reference, the image is mapped to the
				// element in the document's structure tree, and the reference is tied to the page
				// being drawn.
				GARSALIX.Components.PDF4NET.LogicalStructure.PDFObjectReference objectReference = base.structureElement.Children as GARSALIX.Components.PDF4NET.LogicalStructure.PDFObjectReference;
				if (objectReference != null)
				{
					(canvas.ResolveDisk as PDFPage).Document.StructureTree.MapObjectReference(this.image, base.structureElement);
					objectReference.Page = (canvas.ResolveDisk as PDFPage);
				}
			}
			PDFSize drawnSize = canvas.DrawImage(this.image, rectangles[0].Left, rectangles[0].Top, rectangles[0].Width, rectangles[0].Height);
			if (base.structureElement != null)
			{
				if (base.structureElement.GenerateMarkedContentSequence)
				{
					canvas.EndStructureElement();
				}
			}
			this.OnAfterContentDraw((canvas as PDFPageCanvas).ResolveDisk as PDFPage, rectangles);
		}

		/// <summary>
		/// Reuses an existing element, else the image's own element, else a new "Figure". If the
		/// image has its own element and it differs from this one, it is nested under this one. The
		/// result is then appended to parentElement.
		/// </summary>
		internal override void ReduceIcon(GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElement parentElement)
		{
			if (base.structureElement == null)
			{
				base.structureElement = this.image.StructureElement;
			}
			if (base.structureElement == null)
			{
				base.structureElement = new GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElement("Figure");
			}
			if (base.structureElement != this.image.StructureElement && this.image.StructureElement != null)
			{
				base.structureElement.AppendChild(this.image.StructureElement);
			}
			parentElement.AppendChild(base.structureElement);
		}
	}
}
