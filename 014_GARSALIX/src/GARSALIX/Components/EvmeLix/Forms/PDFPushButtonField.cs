/*
 * Creates push-button fields, either new with default grey styling and a "Button" caption, or
 * wrapped around an existing dictionary. The caption is read back from the first widget's /MK and
 * serves as the fallback tooltip.
 */
namespace GARSALIX.Components.EvmeLix.Forms
{
	using FormFieldBindings;
	using GARSALIX.Components.PDFEngine.PDFObjects;
	using System;

	public class PDFPushButtonField : PDFField
	{
		/// <summary>
		/// The dictionary is both the field and its widget annotation. Widgets[0] must exist from
		/// CreateWidgets before any styling is applied.
		/// </summary>
		public PDFPushButtonField(string name) : base(name)
		{
			base.ValidateName(name);
			this.Type = PDFFieldType.PushButton;
			base.GetCosObject().Dictionary.SetNameEntry("/FT", "/Btn");
			base.GetCosObject().Dictionary.SetString("/T", name);
			base.GetCosObject().Dictionary.SetNameEntry("/Type", "/Annot");
			base.GetCosObject().Dictionary.SetNameEntry("/Subtype", "/Widget");
			// /H /I selects invert highlighting, /F 4 is the Print flag, and /Ff 65536 is the PDF
			// push-button field flag.
			base.GetCosObject().Dictionary.SetNameEntry("/H", "/I");
			PDFArray pdfarray = new PDFArray(new double[4]);
			base.GetCosObject().Dictionary.SetArray("/Rect", pdfarray);
			base.GetCosObject().Dictionary.SetInt("/F", 4);
			base.GetCosObject().Dictionary.SetInt("/Ff", 65536);
			base.SetShadowCosObject(FormFieldUtilities.BuildFieldHierarchy(base.GetCosObject()));
			base.CreateWidgets();
			base.Widgets[0].Font = new GARSALIX.Components.EvmeLix.Graphics.Fonts.PDFFont(GARSALIX.Components.EvmeLix.Graphics.Fonts.PDFFontFace.Helvetica, 10.0);
			// White text on a grey background with a black 1-unit solid border.
			base.Widgets[0].TextColor = new GARSALIX.Components.EvmeLix.Graphics.PDFRgbColor(255, 255, 255);
			base.Widgets[0].BackColor = new GARSALIX.Components.EvmeLix.Graphics.PDFRgbColor(192, 192, 192);
			base.Widgets[0].BorderColor = new GARSALIX.Components.EvmeLix.Graphics.PDFRgbColor(0, 0, 0);
			base.Widgets[0].BorderWidth = 1.0;
			base.Widgets[0].BorderStyle = GARSALIX.Components.EvmeLix.Annotations.PDFBorderStyle.Solid;
			(base.Widgets[0] as PDFPushButtonWidget).Caption = "Button";
		}

		internal PDFPushButtonField(string fieldName, PDFCosObject cosObject, bool buildHierarchy) : base(fieldName)
		{
			this.Type = PDFFieldType.PushButton;
			base.AttachCosObject(cosObject);
			// The name and shadow hierarchy are set only when buildHierarchy is true; widgets are
			// created either way.
			if (buildHierarchy) {
				this.name = fieldName;
				base.SetShadowCosObject(FormFieldUtilities.BuildFieldHierarchy(base.GetCosObject()));
			}
			base.CreateWidgets();
		}

		/// <summary>
		/// Read from /MK /CA of the first widget only; empty when /MK or /CA is missing. There is
		/// no setter here.
		/// </summary>
		public string Caption {
			get {
				string result = "";
				PDFFieldWidget pdffieldWidget = base.Widgets[0];
				PDFDictionary pdfdictionary = pdffieldWidget.GetAnnotationDictionary().GetDictionary("/MK", null);
				if (pdfdictionary != null) {
					result = pdfdictionary.GetText("/CA", "");
				}
				return result;
			}
		}

		/// <summary>
		/// Falls back to Caption only when the base tooltip is exactly empty. The setter passes the
		/// value to the base unchanged.
		/// </summary>
		public override string Tooltip {
			get {
				string result = base.Tooltip;
				if (result == "") {
					result = this.Caption;
				}
				return result;
			}
			set {
				base.Tooltip = value;
			}
		}
	}
}
