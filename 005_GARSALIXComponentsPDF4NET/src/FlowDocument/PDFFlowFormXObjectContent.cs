using System;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.LogicalStructure;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
	/// <summary>
	/// Represents a PDF form XObject.
	/// </summary>
	public class PDFFlowFormXObjectContent : PDFFlowContent
	{
		/// <summary>
		/// The form XObject is drawn by reference, and its own structure element may be nested
		/// under this content's element.
		/// </summary>
		PDFFormXObject formXObject;
		int result;
		int state;
		bool sizeRelative;
		/// <summary>
		/// Zero in both size fields means natural size; zero in only one means that side follows
		/// the form's aspect ratio.
		/// </summary>
		double xObjectWidth;
		double xObjectHeight;
		PDFGraphicAlign horizontalAlign;
		PDFGraphicAlign verticalAlign;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFFlowFormXObjectContent"/> class.
		/// </summary>
		/// <param name="formXObject">FormXObject to draw.</param>
		public PDFFlowFormXObjectContent(PDFFormXObject formXObject)
			: this(formXObject, 0, 0)
		{
			//empty
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFFlowFormXObjectContent"/> class.
		/// </summary>
		/// <param name="formXObject">FormXObject to draw.</param>
		/// <param name="width">Displayed form xobject width.</param>
		/// <param name="height">Displayed form xobject height.</param>
		public PDFFlowFormXObjectContent(PDFFormXObject formXObject, double width, double height)
		{
			if (formXObject == null)
				throw new ArgumentNullException("formXObject");

			this.formXObject = formXObject;
			this.xObjectWidth = width;
			this.xObjectHeight = height;
			this.state = 0;
			this.sizeRelative = false;
			this.horizontalAlign = PDFGraphicAlign.Near;
			this.verticalAlign = PDFGraphicAlign.Near;
		}

		/// <summary>
		/// Indicates whether content's <see cref="PDFFlowFormXObjectContent.FormXObjectWidth"/>
		/// and <see cref="PDFFlowFormXObjectContent.FormXObjectHeight"/> is provided in percents relative to 
		/// available space when drawing on <see cref="PDFCanvas"/> surface. Default
		/// value is false.
		/// </summary>
		public bool SizeIsRelativeToAvailableSpace
		{
			get
			{
				return this.sizeRelative;
			}
			set
			{
				this.sizeRelative = value;
			}
		}

		/// <summary>
		/// Gets or sets a width of the displayed form XObject. 
		/// Default value is 0, it will result in PDFFormXObject displayed at its natural size.
		/// </summary>
		public double FormXObjectWidth
		{
			get
			{
				return this.xObjectWidth;
			}
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("FormXObjectWidth");

				this.xObjectWidth = value;
			}
		}

		/// <summary>
		/// Gets or sets a height of the displayed form XObject. 
		/// Default value is 0, it will result in PDFFormXObject displayed at its natural size. 
		/// </summary>
		public double FormXObjectHeight
		{
			get
			{
				return this.xObjectHeight;
			}
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("FormXObjectHeight");

				this.xObjectHeight = value;
			}
		}

		/// <summary>
		/// Gets or sets horizontal align of <see cref="PDFFlowFormXObjectContent"/>. Default value is
		/// <see cref="PDFGraphicAlign.Near"/>.
		/// </summary>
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

		/// <summary>
		/// Gets or sets vertical align of <see cref="PDFFlowFormXObjectContent"/>. Default value is
		/// <see cref="PDFGraphicAlign.Near"/>.
		/// </summary>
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
		/// Records or recalculates content's height when a width of 
		/// of available area is changed. 
		/// </summary>
		/// <param name="width">Final width of the available area.</param>
		/// <returns>Returns a height of the content.</returns>
		public override double GetContentHeight(double width)
		{
			if (this.widthForContentHeight != width)
			{
				//record height for new width
				this.widthForContentHeight = width;

				double unused = 0;
				PDFDisplayRectangle[] bounds = { new PDFDisplayRectangle(), new PDFDisplayRectangle(), new PDFDisplayRectangle() };

				//prepare
				this.CloneMethod();

				//calculate
				int res = this.UpdateTemplate(0, 0, width, 999999999, bounds, ref unused);

				//cleanup
				this.state = 0;

				//record height
				this.contentHeight = bounds[2].Height;
			}

			return this.contentHeight;
		}

		internal override PDFFlowContent[] DisconnectConfig(double x, double y)
		{
			PDFFlowContent[] mirroredImage = new PDFFlowContent[2];

			double unused = 0;
			PDFDisplayRectangle[] bounds = { new PDFDisplayRectangle(), new PDFDisplayRectangle(), new PDFDisplayRectangle() };

			//prepare
			this.CloneMethod();

			//calculate
			int res = this.UpdateTemplate(0, 0, x, y, bounds, ref unused);

			//cleanup
			this.state = 0;

			//process result
			if (res == 1)
			{
				//drawn in max width
				mirroredImage[0] = this;
				mirroredImage[1] = null;
			}
			else
			{
				//drawn in new height
				mirroredImage[0] = null;
				mirroredImage[1] = this;
			}

			return mirroredImage;
		}

		internal override void CloneMethod()
		{
			this.state = 0;
		}

		internal override int UpdateTemplate(double x, double y, double width, double height, PDFDisplayRectangle[] bounds, ref double newHeight)
		{
			PDFPoint pContentLocation = new PDFPoint();
			PDFSize pContentSize = new PDFSize();

			PDFPoint pInnerLocation = new PDFPoint();
			PDFSize pInnerSize = new PDFSize();

			newHeight = 0;
			this.state++;

			//create xobject size
			double aspectRatio = this.formXObject.Width * 1.0 / this.formXObject.Height;

			if (this.xObjectWidth == 0 && this.xObjectHeight == 0)
			{
				pContentSize.Width = this.formXObject.Width;
				pContentSize.Height = this.formXObject.Height;
			}
			else
			{
				if (this.sizeRelative)
				{
					pContentSize.Width = width * this.xObjectWidth / 100;
					pContentSize.Height = height * this.xObjectHeight / 100;
				}
				else
				{
					pContentSize.Width = this.xObjectWidth;
					pContentSize.Height = this.xObjectHeight;
				}

				if (this.xObjectHeight == 0)
				{
					pContentSize.Height = pContentSize.Width / aspectRatio;
				}
				else if (this.xObjectWidth == 0)
				{
					pContentSize.Width = pContentSize.Height * aspectRatio;
				}
			}

			this.result = 1;


			// Width counts both margins on both sides, while height counts only the top margins,
			// so the bottom margins may run past the available height.
			if (pContentSize.Width + this.InnerMargins.Left + this.InnerMargins.Right +
				this.OuterMargins.Left + this.OuterMargins.Right > width)
			{
				// After the first attempt the content is accepted even when it does not fit, so it
				// is drawn oversized instead of being moved on forever.
				if (this.state == 1)
				{
					this.result = -1;
				}
			}
			else if (pContentSize.Height + this.InnerMargins.Top + this.OuterMargins.Top > height)
			{
				if (this.state == 1)
				{
					this.result = -1;
				}
			}

			//process result
			if (this.result == 1)
			{
				//new height
				pInnerSize.Width = pContentSize.Width + this.InnerMargins.Left + this.InnerMargins.Right;
				pInnerSize.Height = pContentSize.Height + this.InnerMargins.Top + this.InnerMargins.Bottom;

				//locate content
				switch (this.horizontalAlign)
				{
					case PDFGraphicAlign.Near:
						{
							pContentLocation.X = this.OuterMargins.Left + this.InnerMargins.Left;
							break;
						}
					case PDFGraphicAlign.Center:
						{
							pContentLocation.X = (width - pContentSize.Width) / 2;

							if (pContentLocation.X < this.InnerMargins.Left + this.OuterMargins.Left)
							{
								pContentLocation.X = this.InnerMargins.Left + this.OuterMargins.Left;
							}

							break;
						}
					case PDFGraphicAlign.Far:
						{
							// Far alignment can give a negative X when the form is wider than the
							// space, because no clamp is applied.
							pContentLocation.X = width - pContentSize.Width -
								this.InnerMargins.Right - this.OuterMargins.Right;
							break;
						}
				}

				switch (this.verticalAlign)
				{
					case PDFGraphicAlign.Near:
						{
							pContentLocation.Y = this.OuterMargins.Top + this.InnerMargins.Top;

							// Near alignment takes only the space it needs; Center and Far take
							// the whole available height.
							newHeight = pContentSize.Height + this.InnerMargins.Top + this.InnerMargins.Bottom +
								this.OuterMargins.Top + this.OuterMargins.Bottom;
							break;
						}
					case PDFGraphicAlign.Center:
						{
							pContentLocation.Y = (height - pContentSize.Height) / 2;

							if (pContentLocation.Y < this.InnerMargins.Top + this.OuterMargins.Top)
							{
								pContentLocation.Y = this.InnerMargins.Top + this.OuterMargins.Top;
							}

							newHeight = height;
							break;
						}
					case PDFGraphicAlign.Far:
						{
							pContentLocation.Y = height - pContentSize.Height - this.InnerMargins.Bottom -
								this.OuterMargins.Bottom;

							newHeight = height;
							break;
						}
				}

				//calculate inner margins location
				pInnerLocation.X = pContentLocation.X - this.InnerMargins.Left;
				pInnerLocation.Y = pContentLocation.Y - this.InnerMargins.Top;
			}

			//save results
			bounds[0].Left = x + pContentLocation.X;
			bounds[0].Top = y + pContentLocation.Y;
			bounds[0].Width = pContentSize.Width;
			bounds[0].Height = pContentSize.Height;

			bounds[1].Left = x + pInnerLocation.X;
			bounds[1].Top = y + pInnerLocation.Y;
			bounds[1].Width = pInnerSize.Width;
			bounds[1].Height = pInnerSize.Height;

			bounds[2].Left = x + pInnerLocation.X - this.OuterMargins.Left;
			bounds[2].Top = y + pInnerLocation.Y - this.OuterMargins.Top;
			bounds[2].Width = pInnerSize.Width + this.OuterMargins.Left + this.OuterMargins.Right;
			bounds[2].Height = pInnerSize.Height + this.OuterMargins.Top + this.OuterMargins.Bottom;

			//return
			return this.result;
		}

		internal override void UnregisterPlugin(PDFCanvas canvas, double x, double y, double width, double height, PDFDisplayRectangle[] bounds)
		{
			this.OnBeforeContentDraw(((PDFPageCanvas)canvas).Page as PDFPage, bounds);

			if (this.Background != null)
			{
				canvas.BeginArtifactMarkedContent();
				canvas.DrawRectangle(this.Background, bounds[1].Left, bounds[1].Top, bounds[1].Width, bounds[1].Height);
				canvas.EndMarkedContent();
			}

			// A marked content sequence is opened only when the element asks for one, and it is
			// closed after drawing under the same condition.
			if (this.structureElement != null)
			{
				if (this.structureElement.GenerateMarkedContentSequence)
				{
					canvas.BeginStructureElement(this.structureElement);
				}

				// An object reference child links the form to this element in the structure tree
				// and gets its page filled in.
				PDFObjectReference objRef = this.structureElement.Children as PDFObjectReference;
				if (objRef != null)
				{
					(((PDFPageCanvas)canvas).Page as PDFPage).Document.StructureTree.MapObjectReference(this.formXObject, this.structureElement);
					objRef.Page = ((PDFPageCanvas)canvas).Page as PDFPage;
				}
			}

			canvas.DrawFormXObject(this.formXObject, bounds[0].Left, bounds[0].Top, bounds[0].Width, bounds[0].Height);

			if (structureElement != null && this.structureElement.GenerateMarkedContentSequence)
			{
				canvas.EndStructureElement();
			}

			this.OnAfterContentDraw(((PDFPageCanvas)canvas).Page as PDFPage, bounds);
		}

		internal override void ReduceIcon(PDFStructureElement reducedElement)
		{
			// The form's own structure element is preferred, and a new "Figure" element is used
			// only when none exists.
			if (this.structureElement == null)
				this.structureElement = formXObject.StructureElement;

			if (this.structureElement == null)
				this.structureElement = new PDFStructureElement("Figure");

			// When a separate element is used, the form's own element is nested beneath it, so it
			// is attached only once.
			if (!object.ReferenceEquals(this.structureElement, this.formXObject.StructureElement) 
				&& this.formXObject.StructureElement != null) 
			{
				structureElement.AppendChild(this.formXObject.StructureElement); 
			}

			reducedElement.AppendChild(this.structureElement);
		}
	}
}
