using System.IO;
using System.Drawing;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;

namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// Used to manipulate a form field's appearance.
	/// </summary>
	public class PDFFieldAppearance : PDFObject
	{
		/// <summary>
		/// The members that forward to WidgetAnnotation throw if it is null; only Actions and Font
		/// check for null.
		/// </summary>
		internal PDFWidgetAnnotation WidgetAnnotation;
		internal bool formatText = false;

		/// <summary>
		/// Indicates whether background, border and form font size should be overridden when setting default appearance of the form field.
		/// </summary>
		protected bool overrideExistingAppearance;
		
		/// <summary>
		/// Contains the complete appearance of this form field
		/// </summary>
		protected PDFFormXObject appearance;

		/// <summary>
		/// Base field font.
		/// </summary>
		protected PDFFont font = null;

		/// <summary>
		/// Creates a new PDFFieldAppearance object.
		/// </summary>
		public PDFFieldAppearance()
		{
			// Defaults are Helvetica 10 with an explicit size, so automatic font sizing starts
			// off.
			font = new PDFFont(FontFace.Helvetica, 10);
			appearance = new PDFFormXObject();
			overrideExistingAppearance = true;
			formatText = false;
		}

		/// <summary>
		/// Creates a new PDFFieldAppearance object.
		/// </summary>
		/// <param name="widgetAnnotation">Widget annotation associated with this field appearance</param>
		internal PDFFieldAppearance(PDFWidgetAnnotation widgetAnnotation) : this()
		{
			WidgetAnnotation = widgetAnnotation;
		}

		/// <summary>
		/// Gets or sets the widget annotation associated with this field appearance
		/// </summary>
		internal PDFWidgetAnnotation _WidgetAnnotation
		{
			get
			{				
				return WidgetAnnotation;
			}
			set
			{
				WidgetAnnotation = value;
			}
		}

		/// <summary> 
		/// True if the automatic font size should be calculated when saving the form field, false otherwise.
		/// </summary>
		internal bool CalculateFontSize
		{
			get
			{
				return formatText;				
			}
			set
			{
				formatText = value;
			}
		}

		/// <summary>
		/// Represents the set of actions associated with this field.
		/// An action to be performe is identified by a field event trigger in tehe field's additional-action (AA)
		/// dictionary.
		/// </summary>
		public PDFWidgetActions Actions
		{
			get
			{
				if (WidgetAnnotation != null)
					return WidgetAnnotation.Actions;
				else
					return null;
			}
		}

		/// <summary>
		/// Gets or sets the rotation of the widget annotation associated with this field.
		/// </summary>
		/// <exception cref="ObjectException">if you attempt to set this property to any value other than 0, 90, 180 or 270</exception>
		/// <remarks>
		/// <para>
		/// 0 - The widget annotation is upright
		/// </para>
		/// <para>
		///90 - The widget annotation is rotated 90 degree clockwise, i.e., its bottom side is on the left
		///side of the opponent of its text.
		///</para>
		/// <para>
		/// 180 - The widget annotation is rotated by 180 degrees, i.e., its top is at the bottom and its right
		/// side is at the left facing the opponent of its text.
		/// </para>
		/// <para>
		/// 270 - The widget annotation is rotated 270 degrees clockwise (90 degrees anti-clockwise), i.e., its
		/// top side is at the right facing the opponent of its text.
		/// </para>
		/// </remarks>
		public int Rotation
		{
			get
			{
				return WidgetAnnotation.Rotation;
			}
			set
			{
				// Only text box fields mark the appearance to be rebuilt, and only when the value
				// really changes; setting the same value keeps the flag.
				if(WidgetAnnotation._Field is PDFTextBoxField && WidgetAnnotation.Rotation != value)
					overrideExistingAppearance = true;
			
				WidgetAnnotation.Rotation = value;
			}
		}

		/// <summary>
		/// Gets or sets the tab order of this widget annotation
		/// TabOrderIndex specifies the order in which widget annotations should be enumerated when Tab key is pressed.
		/// A value of -1 specifies default behavior, which is the same order as widget annotations are added to the document.
		/// Any other non-negative value overrides the default tab order.
		/// Specifying non-negative values will overrride tab order of the entire page on which this widget annotation resides.
		/// </summary>
		/// <exception cref="ObjectException">if you attempt to set negative value for TabOrderIndex</exception>
		public int TabOrderIndex
		{
			get
			{
				return WidgetAnnotation.TabOrderIndex;
			}
			set
			{
				WidgetAnnotation.TabOrderIndex = value;
			}
		}

		/// <summary>
		/// Determines if default appearance should override the existing appearance.
		/// Default value is true
		/// This property affect the border, background and font of the field.
		/// Setting this property to true will make all of the changes made to form field appearance permanent,
		/// therefore freezing the froms form fields. Setting this property to false can help improve performance as the appearance
		/// stream won't be recalculated if the change occurs in field width, height, position or border.
		/// Recommended usage of this property is to set it to false after you have customized the form fields's appearance.
		/// </summary>
		public bool OverrideExistingAppearance
		{
			get
			{
				return overrideExistingAppearance;
			}
			set
			{
				overrideExistingAppearance = value;
			}
		}

		/// <summary>
		/// Represents the complete appearance of the field.
		/// </summary>
		internal PDFFormXObject _Appearance
		{
			get
			{
				return appearance;
			}
			set
			{
				appearance = value;
			}
		}

		/// <summary>
		/// Retrieves a reference to the <see cref="PDFBasicCanvas">canvas</see> contained in this object, for drawing operations 
		/// </summary>
		public virtual PDFBasicCanvas Canvas
		{
			get
			{
				return appearance.Canvas;
			}
		}

		/// <summary>
		/// Base field font.
		/// A font size of 0 turns on automatic font size calculation.
		/// </summary>
		public GARSALIX.Components.PDF4NET.Graphics.PDFFont Font
		{
			get
			{
				return font;
			}
			set
			{
				// Fonts are compared by reference, so assigning a new object equal to the old one
				// still sets the flag.
				if(WidgetAnnotation != null && WidgetAnnotation._Field is PDFTextBoxField && font != value)
					overrideExistingAppearance = true;

				font = value;
				// Font size 0 turns on automatic sizing; setting a null font leaves formatText as
				// it was.
				if (font != null)
					formatText = (font.Size == 0);
			}
		}

		/// <summary>
		/// Determines the way of presenting the text in form field
		/// </summary>
		public FieldTextAlign Align
		{
			get
			{
				return WidgetAnnotation.Align;
			}
			set
			{
				if(WidgetAnnotation._Field is PDFTextBoxField && WidgetAnnotation.Align != value)
					overrideExistingAppearance = true;

				WidgetAnnotation.Align = value;
			}
		}

		/// <summary>
		/// Determines the distance between the left edge of this form field and the left edge of the page on which this form filed resides
		/// </summary>
		public float Left
		{
			get
			{
				return WidgetAnnotation.Left;
			}
			set
			{
				if(WidgetAnnotation._Field is PDFTextBoxField && WidgetAnnotation.Left != value)
					overrideExistingAppearance = true;

				WidgetAnnotation.Left = value;
			}
		}

		/// <summary>
		/// Determines the distance between the top edge of this field and the top edge of the page on which this form filed resides
		/// </summary>
		public float Top
		{
			get
			{
				return WidgetAnnotation.Top;
			}
			set
			{
				if(WidgetAnnotation._Field is PDFTextBoxField && WidgetAnnotation.Top != value)
					overrideExistingAppearance = true;

				WidgetAnnotation.Top = value;
			}
		}

		/// <summary>
		/// Determines the width of this field
		/// </summary>
		public float Width
		{
			get
			{
				return WidgetAnnotation.Width;
			}
			set
			{
				if(WidgetAnnotation._Field is PDFTextBoxField && WidgetAnnotation.Width != value)
					overrideExistingAppearance = true;

				WidgetAnnotation.Width = value;
			}
		}

		/// <summary>
		/// Determines the height of this field
		/// </summary>
		/// <exception cref="ObjectException">if you attempt to set a negative height.</exception>
		/// <exception cref="ObjectException">if you attempt to set zero height for a visible field which is not a text box.</exception>
		public float Height
		{
			get
			{
				return WidgetAnnotation.Height;
			}
			set
			{
				if(WidgetAnnotation._Field is PDFTextBoxField && WidgetAnnotation.Height != value)
					overrideExistingAppearance = true;

				WidgetAnnotation.Height = value;
			}
		}

		/// <summary>
		/// Represents the coordinates of the left top corner of the annotation's visible rectangle in default
		/// user space.
		/// </summary>
		public PDFPoint Position
		{
			get
			{
				return new PDFPoint(Left, Top);
			}
			set
			{
				// This goes through the Left and Top setters so the override rule is kept; Size
				// and Rectangle do the same.
				Left = value.X;
				Top = value.Y;
			}
		}

		/// <summary>
		/// Represents size of the annotation's visible rectangle in default user space.
		/// </summary>
		public System.Drawing.SizeF Size
		{
			get
			{
				return new SizeF(Width, Height);
			}
			set
			{
				Width = value.Width;
				Height = value.Height;
			}
		}

		/// <summary>
		/// Represents the annotation's visible rectangle in default user space.
		/// </summary>
		public System.Drawing.RectangleF Rectangle
		{
			get
			{
				return new RectangleF(Left, Top, Width, Height);
			}
			set
			{
				Left = value.Left;
				Top = value.Top;
				Width = value.Width;
				Height = value.Height;
			}
		}

		/// <summary>
		/// Determines border settings of the widget annotation
		/// </summary>
		public PDFFieldBorder Border
		{
			// Border, colours and visibility go straight to the widget and never set
			// overrideExistingAppearance.
			get
			{
				return WidgetAnnotation.Border;
			}
			set
			{
				WidgetAnnotation.Border = value;
			}
		}
		
		/// <summary>
		/// Represents the background color of the field annotation. 
		/// Default value is white.
		/// </summary>
		/// <exception cref="ObjectException">If this field is set to unsupported color space, such as <see cref="CMYKColor">CMYKColor</see></exception>
		public GARSALIX.Components.PDF4NET.Graphics.PDFColor BackColor
		{
			get
			{
				return WidgetAnnotation.BackgroundColor;
			}
			set
			{
				WidgetAnnotation.BackgroundColor = value;
			}
		}

		/// <summary>
		/// Represents the foreground color of the field annotation. 
		/// Default value is black.
		/// </summary>
		/// <exception cref="ObjectException">If this field is set to unsupported colorspace, such as <see cref="CMYKColor">CMYKColor</see></exception>
		public GARSALIX.Components.PDF4NET.Graphics.PDFColor ForeColor
		{
			get
			{
				return WidgetAnnotation.ForegroundColor;
			}
			set
			{
				WidgetAnnotation.ForegroundColor = value;
			}
		}

		/// <summary>
		/// Member of the FieldVisibilityStatus enumeration, whose value determines whether the widget annotation is 
		/// visible on screen or printing
		/// </summary>
		/// <exception cref="PDF4NET.ObjectException">If this field is set to visible and both Height and Width are 0.</exception>
		/// <exception cref="PDF4NET.ObjectException">If this field is set to any value other than that described by <see cref="FieldVisibilityStatus"/> enumeration.</exception>
		/// <exception cref="PDF4NET.ObjectException">This field is visible.</exception>
		public FieldVisibilityStatus VisibilityStatus
		{
			get
			{
				return WidgetAnnotation.VisibilityStatus;
			}
			set
			{
				WidgetAnnotation.VisibilityStatus = value;
			}
		}

		/// <summary>
		/// Gets the page that contains this annotation
		/// </summary>
		public PDFPage Page
		{
			get
			{
				return this.WidgetAnnotation.Page;
			}
		}

		/// <summary>
		/// The name of the appearance state used for the field in case the field is on.
		/// </summary>
		internal string AppearanceStateOnName
		{
			// The getter always returns an empty string, so a value that was set cannot be read
			// back through this property.
			get
			{
				return "";
			}
			set
			{
				appearance.OnObject.OnStateName = value;
			}
		}

		/// <summary>
		/// The name of the apprearance state used for the field in case the field is off.
		/// </summary>
		internal string AppearanceStateOffName
		{
			get
			{
				return "";
			}
			set
			{
				appearance.OnObject.OffStateName = value;
			}
		}

		/// <summary>
		/// The page document is set only for the length of the save, so a later save into another
		/// document does not reuse stale encryption settings.
		/// </summary>
		internal override void SaveContent (Stream pdfStream, ref int currentSavedPage)
		{
			// Use the document of the page holding the widget annotation to find the EncryptionManager
			// and manage object encryption appropriately
			appearance.OnObject.MainDocument = WidgetAnnotation.Page.Document;
			// Throws if the widget or its page is null, since Page.Document is read before the
			// save.
			appearance.OnObject.SaveContent(pdfStream, ref currentSavedPage);
			// Reset to null after save (to avoid save conflicts where the current document
			// is inconsistent with the new document)
			appearance.OnObject.MainDocument = null;
		}

		internal override void PostSaveContent (Stream pdfStream)
		{
			appearance.OnObject.PostSaveContent(pdfStream);
		}

		protected internal override void AssignObjectToFirstPage(int firstPageID)
		{
			if (font != null)
				font.AssignObjectToFirstPage(firstPageID);
			appearance.OnObject.AssignObjectToFirstPage(firstPageID);
		}

		/// <summary>
		/// The appearance gets its ID before the font, the same order SaveObject writes them.
		/// </summary>
		protected internal override void AssignObjectID (int saveSessionID, ref long pdfObjectID, int assignMode)
		{
			appearance.OnObject.AssignObjectID (saveSessionID, ref pdfObjectID, assignMode);
			if (font != null)
				font.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
		}

		protected internal override void SaveObject (PDFDocument doc, Stream pdfStream)
		{
			// SaveObject writes only the appearance and font, never a dictionary of its own for
			// this object.
			appearance.OnObject.SaveObject (doc, pdfStream);	
			if (font != null)
				font.SaveObject(doc, pdfStream);
		}
	}
}
