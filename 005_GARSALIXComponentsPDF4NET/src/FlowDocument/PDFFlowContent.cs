using System;
using System.Xml.Serialization;
using GARSALIX.Components.PDF4NET.LogicalStructure;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
	/// <summary>
	/// Base class for all flow content elements. This a base class. Multiple 
	/// implementations of this provide dozens of different types of content.
	/// </summary>
	/// <seealso cref="PDFFlowContentMargins" />
	/// <seealso cref="GARSALIX.Components.PDF4NET.FlowDocument.PDFFlowText" />
	/// <seealso cref="PDFFlowImageContent" />
	public abstract class PDFFlowContent
	{
		/// <summary>
		/// Recorded height of the content.
		/// </summary>
		protected double contentHeight;
		
		/// <summary>
		/// Width of the available area for which the content height was recorded.
		/// </summary>
		protected double widthForContentHeight;
		
		/// <summary>
		/// Member variable backing <see cref="FlowDocument.PDFFlowContent.InnerMargins" /> property.
		/// </summary>
		private PDFFlowContentMargins padding;
		
		/// <summary>
		/// Member variable backing <see cref="FlowDocument.PDFFlowContent.OuterMargins" /> property.
		/// </summary>
		private PDFFlowContentMargins boxMargins;
		
		/// <summary>
		/// Member variable backing <see cref="FlowDocument.PDFFlowContent.Background" /> property.
		/// </summary>
		private PDFBrush background;
		
		/// <summary>
		/// Member variable backing <see cref="FlowDocument.PDFFlowContent.DestinationName" />  property.
		/// </summary>
		private string destinationName;
		
		/// <summary>
		/// Member variable backing <see cref="FlowDocument.PDFFlowContent.Tag" /> property.
		/// </summary>
		private object tag;
		
		/// <summary>
		/// Member variable backing <see cref="FlowDocument.PDFFlowContent.StructureElement" /> property.
		/// </summary>
		protected PDFStructureElement structureElement;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFFlowContent" /> class.
		/// </summary>
		public PDFFlowContent()
		{
			// Both margin collections always exist, because the setters reject null and layout
			// code reads them without checking.
			this.padding = new PDFFlowContentMargins();
			this.boxMargins = new PDFFlowContentMargins();
		}

		/// <summary>
		/// Gets or sets a collection of inner margins. Inner margins are used to distance the content from outer margins. 
		/// If a background color is specified, it's not stretched into inner margins. Default value is empty collection.
		/// </summary>
		/// <seealso cref="FlowDocument.PDFFlowContentMargins" />
		public PDFFlowContentMargins InnerMargins
		{
			get
			{
				return this.padding;
			}
			set
			{
				if (value == null) throw new ArgumentNullException("InnerMargins");
				this.padding = value;
			}
		}

		/// <summary>
		/// Gets or sets a collection of outer margins. Outer margins are used to distance the content from the 
		/// boundary of the containing area. If the background color is specified, it's stretched into outer margins. 
		/// Default value is empty collection.
		/// </summary>
		/// <seealso cref="FlowDocument.PDFFlowContentMargins"/>
		public PDFFlowContentMargins OuterMargins
		{
			get
			{
				return this.boxMargins;
			}
			set
			{
				if (value == null) throw new ArgumentNullException("OuterMargins");
				this.boxMargins = value;
			}
		}

		/// <summary>
		/// Gets or sets a reference to a <see cref="PDFBrush" /> object that specifies the background color and textures of 
		/// inner and outer margins.
		/// </summary>
		/// <seealso cref="FlowDocument.PDFFlowContentMargins"/>
		public PDFBrush Background
		{
			get
			{
				return this.background;
			}
			set
			{
				this.background = value;
			}
		}

		/// <summary>
		/// Gets or sets a string to be used for destination name corresponding to this object.
		/// If destination name isn't specified (<b>null</b> reference), destination for this object is not created.
		/// </summary>
		public string DestinationName
		{
			get
			{
				return this.destinationName;
			}
			set
			{
				this.destinationName = value;
			}
		}

		/// <summary>
		/// Gets or sets an user defined type that expands content's functionality.
		/// </summary>
		/// <remarks>
		/// PDFFlowContent is base class for all flow content elements.
		/// Thus it contains members that are common across most elements.
		/// Tag property is one such member.
		/// Tag property is intended to expand content's functionality. 
		/// For example Tag property can be used to conveniently 
		/// attach user-defined data to a content.
		/// </remarks>
		public object Tag
		{
			get
			{
				return this.tag;
			}
			set
			{
				this.tag = value;
			}
		}

		/// <summary>
		/// Gets or sets a structure element for content.
		/// </summary>
		public PDFStructureElement StructureElement
		{
			get
            {
                return structureElement;
            }
			set
			{
				this.structureElement = value;
			}
		}

		/// <summary>
		/// Occurs before content is starting to be drawn on a page.
		/// </summary>
		public event EventHandler<PDFFlowContentDrawEventArgs> BeforeContentDraw;

		/// <summary>
		/// Occurs after content is drawn on a page.
		/// </summary>
		public event EventHandler<PDFFlowContentDrawEventArgs> AfterContentDraw;

		// Layout and drawing under the names PDFFlowDocument calls.
		internal void PreparePaint() { CloneMethod(); }
		internal int Paint(double x, double y, double width, double height, PDFDisplayRectangle[] bounds, ref double newHeight) { return UpdateTemplate(x, y, width, height, bounds, ref newHeight); }
		internal void Draw(PDFCanvas canvas, double x, double y, double width, double height, PDFDisplayRectangle[] bounds) { UnregisterPlugin(canvas, x, y, width, height, bounds); }
		internal void SetParentStructureElement(PDFStructureElement parent) { ReduceIcon(parent); }
		/// <summary>
		/// Returns the alignment used for the content.
		/// </summary>
		/// <returns>The alignment of the content.</returns>
		/// <remarks>
		/// This method is provided for future extensions of the 
		/// functionality , in particular, for implementing classes derived 
		/// from the class <see cref="FlowDocument.PDFFlowContent" />.
		/// In the base class <see cref="FlowDocument.PDFFlowContent" /> 
		/// this method returns <see cref="PDFGraphicAlign.Near"/>.
		/// </remarks>
		internal virtual PDFGraphicAlign ToggleDrive()
		{
			return PDFGraphicAlign.Near;
		}

		/// <summary>
		/// Prepares prototype for cloning when it is drawn onto the new canvas. 
		/// </summary>
		/// <remarks>
		/// This method is provided for future extensions of the 
		/// functionality , in particular, for implementing classes derived 
		/// from the class <see cref="FlowDocument.PDFFlowContent" />.
		/// In the base class <see cref="FlowDocument.PDFFlowContent" /> this
		/// method does not perform anything.
		/// </remarks>
		internal virtual void CloneMethod()
		{
		}

		/// <summary>
		/// Called from a method PDFFlowContent.UnregisterPlugin() when plugin is about to be drawn on a canvas. 
		/// </summary>
		/// <param name="page">Page on which plugin is drawn.</param>
		/// <param name="contentBounds">Calculated frame, inner and outer margins bounds of plugin.</param>
		protected void OnBeforeContentDraw(PDFPage page, PDFDisplayRectangle[] contentBounds)
		{
			if (this.BeforeContentDraw != null)
			{
				var arguments = new PDFFlowContentDrawEventArgs(page, this);
				// Before drawing, handlers get copies of the boxes, so changing them does not move
				// the content.
				arguments.ContentBounds = new PDFDisplayRectangle(contentBounds[0]);
				arguments.ContentInnerBounds = new PDFDisplayRectangle(contentBounds[1]);
				arguments.ContentOuterBounds = new PDFDisplayRectangle(contentBounds[2]);
				this.BeforeContentDraw(this, arguments);
			}
		}

		/// <summary>
		/// Called from a method PDFFlowContent.UnregisterPlugin() when plugin has been drawn on a canvas. 
		/// </summary>
		/// <param name="page">Page on which plugin is drawn.</param>
		/// <param name="contentBounds">Calculated frame, inner and outer margins bounds of plugin.</param>
		protected void OnAfterContentDraw(PDFPage page, PDFDisplayRectangle[] contentBounds)
		{
			if (this.AfterContentDraw != null)
			{
				var arguments = new PDFFlowContentDrawEventArgs(page, this);
				// After drawing, handlers get the arrays' own rectangles, not copies.
				arguments.ContentBounds = contentBounds[0];
				arguments.ContentInnerBounds = contentBounds[1];
				arguments.ContentOuterBounds = contentBounds[2];
				this.AfterContentDraw(this, arguments);
			}
		}


		/// <summary>
		/// Performs initial providing of content's height and bounds.
		/// </summary>
		/// <param name="x">Position of the page's part.</param>
		/// <param name="y">Position of the page's part.</param>
		/// <param name="width">Position of the page's part.</param>
		/// <param name="height">Position of the page's part.</param>
		/// <param name="bounds">Rectangles' array of the plugin.</param>
		/// <param name="newHeight">Content's new height.</param>
		/// <returns>Operation success indicator (I returns whether template has been drawn at max width).</returns>
		/// <remarks>
		/// This method is provided for future extensions of the 
		/// functionality , in particular, for implementing classes derived 
		/// from the class <see cref="FlowDocument.PDFFlowContent" />.
		/// In the base class <see cref="FlowDocument.PDFFlowContent" /> this method
		/// returns 1.
		/// </remarks>
		internal virtual int UpdateTemplate(double x, double y, double width, double height, PDFDisplayRectangle[] bounds, ref double newHeight)
		{
			// The base class always reports a fit.
			return 1;
		}

		/// <summary>
		/// Returns content height, if available. If content's height is not 
		/// recorded, performs height recording.
		/// </summary>
		/// <param name="width">Current available width.</param>
		/// <returns>Returns a height of the content.</returns>
		/// <remarks>
		/// <para>
		/// For some types of content, it is used to record height, 
		/// so that it after doesn't have to be recalculated for different 
		/// conditions (eg. as a condition for whether there is enough space 
		/// for a content).
		/// </para>
		/// <para>
		/// In the base class <see cref="FlowDocument.PDFFlowContent" />, this method returns 0.
		/// </para>
		/// </remarks>
		public virtual double GetContentHeight(double width)
		{
			return 0;
		}

		/// <summary>
		/// Returns content height, if available. If content's height is not recorded or
		/// recalculate parameter is set to true, performs height recording.
		/// </summary>
		/// <param name="width">Current available width.</param>
		/// <param name="recalculate">If 'true' forces content's height calculation.</param>
		/// <returns>Returns a height of the content.</returns>
		/// <remarks>
		/// <para>
		/// This method performs the same as <see cref="FlowDocument.PDFFlowContent.GetContentHeight(double)" /> overload,
		/// but it discards the recorded height first when recalculate parameter is true.
		/// </para>
		/// </remarks>
		public double GetContentHeight(double width, bool recalculate)
		{
			if (recalculate)
			{
				// Zero is used as "nothing cached", so a real width of zero is also recalculated
				// on every request.
				this.widthForContentHeight = 0;
			}

			return this.GetContentHeight(width);
		}

		/// <summary>
		/// Performs the preparation of the cloning when drawing on a new page, if 
		/// in the current canvas can't fully draw.
		/// </summary>
		/// <param name="x">Position of the page part on which form element needs to be drawn.</param>
		/// <param name="y">Position of the page part on which form element needs to be drawn.</param>
		/// <returns>Two cloned plugins partitioned in new height.</returns>
		/// <remarks>
		/// This method is provided for future extensions of the functionality, 
		/// in particular, for implementing classes derived from the class <see cref="FlowDocument.PDFFlowContent" />.
		/// In the base class <see cref="FlowDocument.PDFFlowContent" />, it returns null.
		/// </remarks>
		internal virtual PDFFlowContent[] DisconnectConfig(double x, double y)
		{
			// Derived classes return two slots: slot 0 holds what stays in the current area and
			// slot 1 what moves to the next one, and either may be null.
			return null;
		}

		/// <summary>
		/// Draws the content on the page.
		/// </summary>
		/// <param name="canvas">Canvas on which the content is drawn.</param>
		/// <param name="x">Position of the page part on which form element needs to be drawn.</param>
		/// <param name="y">Position of the page part on which form element needs to be drawn.</param>
		/// <param name="width">Form element width.</param>
		/// <param name="height">Form element height.</param>
		/// <param name="bounds">Array of rectangles that form plugin.</param>
		/// <remarks>
		/// This method is provided for future extensions of the functionality, 
		/// in particular, for implementing classes derived from the class <see cref="FlowDocument.PDFFlowContent" />.
		/// In the base class <see cref="FlowDocument.PDFFlowContent" />, it does not do anything.
		/// </remarks>
		internal virtual void UnregisterPlugin(PDFCanvas canvas, double x, double y, double width, double height, PDFDisplayRectangle[] bounds)
		{
		}

		/// <summary>
		/// Performs preparing to the update the structure element, if canvas on which part
		/// form element is drawn contains logical structure tree.
		/// </summary>
		/// <param name="reducedElement">Structure element to which form element needs to be added.</param>
		/// <remarks>
		/// This method is provided for future extensions of the functionality, in particular
		/// in order to write own implementation content form element. It is used by other 
		/// implementations of the FlowDocument derived from flowContent.
		/// </remarks>
		internal virtual void ReduceIcon(PDFStructureElement reducedElement)
		{

		}
	}
}
