using System;
using GARSALIX.Components.PDFEngine.PDFObjects;
using PdfForms;
using Annotations.Handles;

namespace GARSALIX.Components.EvmeLix.Annotations
{
	/// <summary>
	/// The normal (or rollover/down) appearance of an annotation or widget: a form XObject whose
	/// content the appearance builders write. Written from its callers.
	/// </summary>
	public class PDFAnnotationAppearance : PDFGraphicsContainer
	{
		internal FormXObject formXObject;

		private PDFRotationMode rotation;

		/// <summary>
		/// Raised when a property that changes the drawn appearance is set.
		/// </summary>
		internal event EventHandler AppearanceChanged;

		public PDFAnnotationAppearance()
			: this(new FormXObject())
		{
		}

		public PDFAnnotationAppearance(double width, double height)
			: this()
		{
			this.Width = width;
			this.Height = height;
		}

		internal PDFAnnotationAppearance(PDFCosObject cosObject)
			: this(new FormXObject(cosObject))
		{
		}

		private PDFAnnotationAppearance(FormXObject form)
			: base(form.GetCosObject())
		{
			this.formXObject = form;
		}

		public double Width
		{
			get { return this.formXObject.Width; }
			set { this.formXObject.Width = value; }
		}

		public double Height
		{
			get { return this.formXObject.Height; }
			set { this.formXObject.Height = value; }
		}

		internal virtual PDFRotationMode Rotation
		{
			get { return this.rotation; }
			set { this.rotation = value; }
		}

		internal FormXObject GetContent()
		{
			return this.formXObject;
		}

		internal ContentWriter GetContentWriter()
		{
			return this.formXObject.GetContentWriter();
		}

		internal void NotifyPropertyChanged(string propertyName)
		{
			if (this.formXObject != null)
			{
				this.pdfObject = this.formXObject.GetCosObject();
			}
			if (this.AppearanceChanged != null)
			{
				this.AppearanceChanged(this, EventArgs.Empty);
			}
		}
	}
}
