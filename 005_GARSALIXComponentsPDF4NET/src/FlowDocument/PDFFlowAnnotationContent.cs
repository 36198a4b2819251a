using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.LogicalStructure;
using System;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
	/// <summary>
	/// Represents a content made from an annotation
	/// </summary>
	public class PDFFlowAnnotationContent : PDFFlowContent
	{
        /// <summary>
        /// The annotation is placed on the page as given, so drawing changes its location or
        /// display rectangle and adds it to the page's annotation list.
        /// </summary>
        PDFAnnotation annotation;
		int result;
		int state;
		bool sizeRelative;
		/// <summary>
		/// Zero in both size fields means natural size; zero in only one means that side follows
		/// the annotation's aspect ratio.
		/// </summary>
		double annotationWidth;
		double annotationHeight;
		PDFGraphicAlign horizontalAlign;
		PDFGraphicAlign verticalAlign;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFFlowAnnotationContent"/> class.
		/// </summary>
		/// <param name="annotation">Annotation to draw.</param>
		public PDFFlowAnnotationContent(PDFAnnotation annotation)
			: this(annotation, 0, 0)
		{
			//empty
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFFlowAnnotationContent"/> class.
		/// </summary>
		/// <param name="annotation">Annotation to draw.</param>
		/// <param name="width">Displayed annotation width.</param>
		/// <param name="height">Displayed annotation height.</param>
		public PDFFlowAnnotationContent(PDFAnnotation annotation, double width, double height)
		{
			if (annotation == null)
				throw new ArgumentNullException("annotation");

            this.annotation = annotation;
			this.annotationWidth = width;
			this.annotationHeight = height;
			this.state = 0;
			this.sizeRelative = false;
			this.horizontalAlign = PDFGraphicAlign.Near;
			this.verticalAlign = PDFGraphicAlign.Near;
		}

		/// <summary>
		/// Indicates whether content's <see cref="PDFFlowAnnotationContent.AnnotationWidth"/>
		/// and <see cref="PDFFlowAnnotationContent.AnnotationHeight"/> is provided in percents relative to 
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
		/// Gets or sets a width of the displayed annotation. Default value is 0.
		/// </summary>
		public double AnnotationWidth
		{
			get
			{
				return this.annotationWidth;
			}
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("AnnotationWidth");

				this.annotationWidth = value;
			}
		}

		/// <summary>
		/// Gets or sets a height of the displayed annotation. Default value is 0.
		/// </summary>
		public double AnnotationHeight
		{
			get
			{
				return this.annotationHeight;
			}
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException("AnnotationHeight");

				this.annotationHeight = value;
			}
		}

		/// <summary>
		/// Gets or sets horizontal align of <see cref="PDFFlowAnnotationContent"/>. Default value is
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
		/// Gets or sets vertical align of <see cref="PDFFlowAnnotationContent"/>. Default value is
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
				// Slot 0 is the content box, slot 1 the box including inner margins, and slot 2
				// the box including outer margins as well.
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
			// The state counter tells a first attempt apart from later ones; only the first
			// attempt can fail to fit.
			this.state++;

			//create annotation size
			double aspectRatio = this.annotation.DisplayRectangle.Width * 1.0 / this.annotation.DisplayRectangle.Height;

			if (this.annotationWidth == 0 && this.annotationHeight == 0)
			{
				pContentSize.Width = this.annotation.DisplayRectangle.Width;
				pContentSize.Height = this.annotation.DisplayRectangle.Height;
			}
			else
			{
				if (this.sizeRelative)
				{
					// Relative sizes are percentages of the available area, for example 50 on a
					// width of 400 gives 200.
					pContentSize.Width = width * this.annotationWidth / 100;
					pContentSize.Height = height * this.annotationHeight / 100;
				}
				else
				{
					pContentSize.Width = this.annotationWidth;
					pContentSize.Height = this.annotationHeight;
				}

				if (this.annotationHeight == 0)
				{
					// Only the width was given, so the height follows the ratio; for example a 100
					// by 50 annotation asked at width 200 gets height 100.
					pContentSize.Height = pContentSize.Width / aspectRatio;
				}
				else if (this.annotationWidth == 0)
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
							// Centering uses the full width without margins and is then clamped so
							// the content never starts inside the left margins.
							pContentLocation.X = (width - pContentSize.Width) / 2;

							if (pContentLocation.X < this.InnerMargins.Left + this.OuterMargins.Left)
							{
								pContentLocation.X = this.InnerMargins.Left + this.OuterMargins.Left;
							}

							break;
						}
					case PDFGraphicAlign.Far:
						{
							// Far alignment can give a negative X when the content is wider than
							// the space, because no clamp is applied.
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
            // The canvas must be a page canvas, otherwise the cast throws.
            this.OnBeforeContentDraw(((PDFPageCanvas)canvas).Page as PDFPage, bounds);

			if (this.Background != null)
			{
				canvas.BeginArtifactMarkedContent();
				canvas.DrawRectangle(this.Background, bounds[1].Left, bounds[1].Top, bounds[1].Width, bounds[1].Height);
				canvas.EndMarkedContent();
			}
            PDFPage page = ((PDFPageCanvas)canvas).Page as PDFPage;
            if (page != null)
            {
                page.Annotations.Add(this.annotation);

                // Text and file attachment annotations are positioned only by their top-left
                // point, so they keep their own size; every other kind is stretched to the content
                // box.
                if(this.annotation is PDFTextAnnotation)
                    ((PDFTextAnnotation)this.annotation).Location = new PDFPoint(bounds[0].Left, bounds[0].Top);
                else if (this.annotation is PDFFileAttachmentAnnotation)
                    ((PDFFileAttachmentAnnotation)this.annotation).Location = new PDFPoint(bounds[0].Left, bounds[0].Top);
                else
                    this.annotation.DisplayRectangle = bounds[0];

                // The reference is recorded only when a structure element was prepared earlier,
                // normally by ReduceIcon.
                if (this.structureElement != null)
                {
                    PDFObjectReference objRef = new PDFObjectReference();
                    objRef.Page = page;
                    objRef.Stream = this.annotation.CosDictionary as PDFCosDictionaryContainer;
                    this.structureElement.AppendChild(objRef);
                }
            }

            this.OnAfterContentDraw(((PDFPageCanvas)canvas).Page as PDFPage, bounds);
		}

		internal override void ReduceIcon(PDFStructureElement reducedElement)
		{
			// The element is created once and reused, so the content appears under the same
			// "Annot" element on each call.
			if (this.structureElement == null)
				this.structureElement = new PDFStructureElement("Annot");

			reducedElement.AppendChild(this.structureElement);
		}
	}
}
