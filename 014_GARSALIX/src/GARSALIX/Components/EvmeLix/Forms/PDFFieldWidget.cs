using System;
using System.Globalization;
using GARSALIX.Components.EvmeLix.Annotations;
using GARSALIX.Components.EvmeLix.Graphics;
using GARSALIX.Components.EvmeLix.Graphics.Fonts;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace GARSALIX.Components.EvmeLix.Forms
{
	/// <summary>
	/// The widget annotation of a form field: the base of the typed widgets, holding the owning
	/// field and the appearance hooks they override. Written from its callers.
	/// </summary>
	public class PDFFieldWidget : PDFAnnotation
	{
		internal PDFField field;

		private PDFFontBase font;

		private PDFDeviceColor textColor;

		public PDFFieldWidget()
		{
			this.InternalDictionary.SetNameValue("/Subtype", "/Widget");
			this.annotationType = PDFAnnotationType.Widget;
		}

		internal PDFFieldWidget(PDFCosObject cosObject)
			: base(cosObject)
		{
			this.annotationType = PDFAnnotationType.Widget;
			this.LoadAppearances();
			// The font and text colour of /DA, read as the free-text annotation reads its own.
			PDFFreeTextAnnotation defaultAppearance = new PDFFreeTextAnnotation(cosObject);
			this.font = defaultAppearance.Font;
			this.textColor = defaultAppearance.TextColor;
		}

		public PDFField Field
		{
			get { return this.field; }
			internal set { this.field = value; }
		}

		internal PDFCosObject GetCosObject()
		{
			return this.cosObject;
		}

		/// <summary>
		/// Puts the widget on another COS object (when a merged field/widget is split).
		/// </summary>
		internal void SetCosObject(PDFCosObject cosObject)
		{
			this.cosObject = cosObject;
		}

		public PDFFontBase Font
		{
			get { return this.font; }
			set
			{
				this.font = value;
				this.NotifyPropertyChanged("Font", true);
			}
		}

		public PDFDeviceColor TextColor
		{
			get { return this.textColor; }
			set
			{
				this.textColor = value;
				this.NotifyPropertyChanged("TextColor", true);
			}
		}

		/// <summary>
		/// Background colour (/MK /BG).
		/// </summary>
		public PDFDeviceColor BackColor
		{
			get { return PDFDeviceColor.FromPdfArray(this.GetCharacteristics().GetArray("/BG", null)); }
			set
			{
				this.GetCharacteristics().SetArray("/BG", ToArray(value));
				this.NotifyPropertyChanged("BackColor", true);
			}
		}

		/// <summary>
		/// Border colour (/MK /BC).
		/// </summary>
		public PDFDeviceColor BorderColor
		{
			get { return PDFDeviceColor.FromPdfArray(this.GetCharacteristics().GetArray("/BC", null)); }
			set
			{
				this.GetCharacteristics().SetArray("/BC", ToArray(value));
				this.NotifyPropertyChanged("BorderColor", true);
			}
		}

		/// <summary>
		/// Border width (/BS /W); 1 when not given.
		/// </summary>
		public double BorderWidth
		{
			get
			{
				PDFNumber width = this.GetBorderStyleDictionary()["/W"] as PDFNumber;
				return width == null ? 1.0 : width.Value;
			}
			set
			{
				this.GetBorderStyleDictionary().SetNumber("/W", value);
				this.NotifyPropertyChanged("BorderWidth", true);
			}
		}

		public PDFBorderStyle BorderStyle
		{
			get { return new PDFAnnotationBorder(this.GetBorderStyleDictionary()).Style; }
			set
			{
				new PDFAnnotationBorder(this.GetBorderStyleDictionary()).Style = value;
				this.NotifyPropertyChanged("BorderStyle", true);
			}
		}

		private PDFDictionary GetCharacteristics()
		{
			PDFDictionary mk = this.InternalDictionary.GetDictionary("/MK", null);
			if (mk == null)
			{
				mk = new PDFDictionary();
				this.InternalDictionary.SetDictionary("/MK", mk);
			}
			return mk;
		}

		private PDFDictionary GetBorderStyleDictionary()
		{
			PDFDictionary bs = this.InternalDictionary.GetDictionary("/BS", null);
			if (bs == null)
			{
				bs = new PDFDictionary();
				this.InternalDictionary.SetDictionary("/BS", bs);
			}
			return bs;
		}

		private static PDFArray ToArray(PDFDeviceColor color)
		{
			if (color == null)
			{
				return null;
			}
			string[] parts = color.ToString().Split(' ');
			double[] components = new double[parts.Length];
			for (int i = 0; i < parts.Length; i++)
			{
				components[i] = double.Parse(parts[i], CultureInfo.InvariantCulture);
			}
			return new PDFArray(components);
		}

		internal virtual void LoadAppearances()
		{
			PDFDictionary ap = this.InternalDictionary.GetDictionary("/AP", null);
			PDFCosObject normal = ap == null ? null : ap["/N"] as PDFCosObject;
			if (normal != null)
			{
				this.appearance = new PDFAnnotationAppearance(normal);
			}
		}

		internal virtual void DrawBackground(PDFAnnotationAppearance annotationAppearance)
		{
		}

		/// <summary>
		/// Draws nothing and returns the whole appearance box as the content area.
		/// </summary>
		internal virtual PDFRectangle DrawBorder(PDFAnnotationAppearance annotationAppearance, bool nValue)
		{
			return new PDFRectangle(0, 0, annotationAppearance.Width, annotationAppearance.Height);
		}

		/// <summary>
		/// The /DA string: the font operator (when a font is given) and the text colour operator,
		/// written as the free-text annotation writes its own.
		/// </summary>
		internal virtual string GetDefaultAppearance(PDFFontBase font, PDFDeviceColor textColor)
		{
			return PDFFreeTextAnnotation.GetDA(font, textColor);
		}
	}
}
