/*
 * Pushbutton field appearance that holds a caption, an icon size, a layout mode and an optional
 * icon form XObject. Each of the four overridden save hooks first handles the icon's
 * pdf4net_symbol00001() object, but only when that object's pdf4net_symbol00001() returns null,
 * and then calls the base implementation. Because of this order, the icon's object IDs and output
 * come before those of the appearance itself.
 */
using System.Drawing;
using System.IO;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Forms
{	
	/// <summary>
	/// wraps the appearance of pushbutton form element
	/// </summary>
	public partial class PDFPushbuttonAppearance : PDFFieldAppearance
	{
		private string buttonCaption;
		private bool oldIconUsed;
		private PDFFormXObject iconForm;
		private SizeF iconSize;
		private IconLayoutMode iconLayoutMode;

		/// <summary>
		/// Stores the widget in ml and sets Center alignment twice: once through the Align property
		/// of the returned object, and once by passing it to the widget's setter overload.
		/// </summary>
		internal PDFPushbuttonAppearance(PDFWidgetAnnotation widgetAnnotation) : this()
		{
			this.ml = widgetAnnotation;
			widgetAnnotation.pdf4net_symbol00001().Align = FieldTextAlign.Center;
			widgetAnnotation.pdf4net_symbol00001(FieldTextAlign.Center);
		}

		/// <summary>
		/// Gets or sets the caption shown on the button 
		/// </summary>
		public string Caption
		{
			get
			{
				return buttonCaption;
			}
			set
			{
				// A null caption is stored as an empty string, so the getter never returns null.
				buttonCaption = value == null?"":value;
			}
		}

		internal bool OldIconUsed
		{
			get
			{
				return oldIconUsed;
			}
			set
			{
				oldIconUsed = value;
			}
		}

		/// <summary>
		/// Gets the icon form xobject
		/// </summary>
		public PDFFormXObject Icon
		{
			get
			{
				return iconForm;
			}
		}

		/// <summary>
		/// Gets or sets the size of the icon 
		/// </summary>
		public SizeF IconSize
		{
			get
			{
				return iconSize;
			}
			set
			{
				iconSize = value;
			}
		}

		/// <summary>
		/// Gets or sets the layout of the text and icon
		/// </summary>
		public IconLayoutMode IconLayout
		{
			get
			{
				return iconLayoutMode;
			}
			set
			{
				iconLayoutMode = value;
			}
		}

		internal override void pdf4net_symbol00003(Stream pdfStream, ref int flags)
		{
			// The icon is handled here only when its inner object reports no document.
			if(iconForm != null && iconForm.pdf4net_symbol00001().pdf4net_symbol00001() == null)
			{
				// The annotation's document is attached only for this call and set back to null
				// afterwards, so the icon object keeps no document reference.
				iconForm.pdf4net_symbol00001().pdf4net_symbol00001(((PDFAnnotation)ml).pdf4net_symbol00001().Document);
				iconForm.pdf4net_symbol00001().pdf4net_symbol00003(pdfStream, ref flags);
				iconForm.pdf4net_symbol00001().pdf4net_symbol00001((PDFDocument)null);
			}
			
			// Runs after the icon branch, so the icon is processed first.
			base.pdf4net_symbol00003(pdfStream, ref flags);
		}

		internal override void pdf4net_symbol00004(Stream pdfStream)
		{
			if(iconForm != null && iconForm.pdf4net_symbol00001().pdf4net_symbol00001() == null)
			{
				iconForm.pdf4net_symbol00001().pdf4net_symbol00004(pdfStream);
			}

			base.pdf4net_symbol00004 (pdfStream);
		}

		/// <summary>
		/// The icon draws numbers from the same pdfObjectID counter before the base call, so it
		/// receives the lower IDs.
		/// </summary>
		protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
		{
			if(iconForm != null && iconForm.pdf4net_symbol00001().pdf4net_symbol00001() == null)
			{
				iconForm.pdf4net_symbol00001().AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
			}

			base.AssignObjectID (saveSessionID, ref pdfObjectID, assignMode);
		}

		/// <summary>
		/// The icon object is written to the stream before this appearance's own object.
		/// </summary>
		protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
		{
			if(iconForm != null && iconForm.pdf4net_symbol00001().pdf4net_symbol00001() == null)
			{
				iconForm.pdf4net_symbol00001().SaveObject(doc, pdfStream);
			}

			base.SaveObject (doc, pdfStream);
		}

	}
}
